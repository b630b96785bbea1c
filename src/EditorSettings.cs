/*
 * Keeps an editor syntax definition as an XML document in memory, loaded once from a stream. Style
 * elements under Language are found by their Name attribute and are read into or written from
 * EditorStyle values. ApplyToEditor serializes the current document, builds a language from it and
 * installs a new parser on the editor. Style changes therefore reach an editor only when
 * ApplyToEditor is called again.
 */
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using Fireball.Syntax;
using Fireball.Windows.Forms;

namespace SelraRio
{
  public class EditorSettings
  {
    /// <summary>
    /// Holds every change made by SetStyle; nothing here writes those changes back to the source
    /// stream.
    /// </summary>
    private XmlDocument m_XmlDoc = new XmlDocument();

    public EditorSettings(Stream fileStream)
    {
      this.m_XmlDoc.Load(fileStream);
    }

    /// <summary>
    /// Устанавливает отображение в соответствии с заданным режимом
    /// </summary>
    /// <param name="type">Режим</param>
    public void SetStyle(string type, EditorStyle style)
    {
      string sXPath = "Language/Style[@Name=\"" + type + "\"]";
      XmlElement xmlStyle = this.m_XmlDoc.SelectSingleNode(sXPath) as XmlElement;
      if (xmlStyle != null)
      {
        // A transparent color is stored as an empty attribute, which GetStyle reads back as
        // Color.Empty rather than Transparent. When no style has the given name, the method does
        // nothing.
        xmlStyle.SetAttribute("BackColor", (style.BackColor == Color.Transparent) ? "" : ColorTranslator.ToHtml(style.BackColor));
        xmlStyle.SetAttribute("ForeColor", (style.ForeColor == Color.Transparent) ? "" : ColorTranslator.ToHtml(style.ForeColor));
        xmlStyle.SetAttribute("Bold", style.Bold.ToString());
        xmlStyle.SetAttribute("Italic", style.Italic.ToString());
        xmlStyle.SetAttribute("Underline", style.Underline.ToString());
      }
    }

    /// <summary>
    /// Возвращает параметры отображения заданного режима
    /// </summary>
    /// <param name="type">Режим</param>
    /// <returns>Параметры отображения</returns>
    public EditorStyle GetStyle(string type)
    {
      string sXPath = "Language/Style[@Name=\"" + type + "\"]";
      XmlElement xmlStyle = this.m_XmlDoc.SelectSingleNode(sXPath) as XmlElement;

      EditorStyle result = new EditorStyle();
      result.BackColor = ColorTranslator.FromHtml(xmlStyle.GetAttribute("BackColor"));
      result.ForeColor = ColorTranslator.FromHtml(xmlStyle.GetAttribute("ForeColor"));
      // Accepts the True and False text that SetStyle writes through bool.ToString.
      result.Bold = bool.Parse(xmlStyle.GetAttribute("Bold"));
      result.Italic = bool.Parse(xmlStyle.GetAttribute("Italic"));
      result.Underline = bool.Parse(xmlStyle.GetAttribute("Underline"));

      return result;
    }

    /// <summary>
    /// Сохраняет синтаксис редактора в поток данных
    /// </summary>
    /// <returns>Поток данных</returns>
    public MemoryStream GetSettingsDocumentStream()
    {
      MemoryStream memoryStream = new MemoryStream();
      this.m_XmlDoc.Save(memoryStream);
      // Rewinds the stream so the caller, which owns it, reads from the start.
      memoryStream.Seek(0, SeekOrigin.Begin);

      return memoryStream;
    }

    /// <summary>
    /// Применяет синтаксис к указанному редактору
    /// </summary>
    /// <param name="codeEditor">Редактор</param>
    public void ApplyToEditor(CodeEditorControl codeEditor)
    {
      // Each call builds a new language from the current XML, so it includes all earlier SetStyle
      // changes.
      Language lng = Language.FromSyntaxFile(this.GetSettingsDocumentStream());
      Fireball.Syntax.SyntaxDocumentParsers.DefaultParser syntaxParser = new Fireball.Syntax.SyntaxDocumentParsers.DefaultParser();
      syntaxParser.Document = codeEditor.Document;
      codeEditor.Document.Parser = syntaxParser;
      codeEditor.Document.Parser.Init(lng);
    }
  }
}
