// A stand-in for the Fireball code editor (Fireball.Windows.Forms.CodeEditorControl and the
// Fireball.Syntax classes behind it), written for SelraRio because no package registry serves
// Fireball. It was written from SelraRio's callers alone, not from Fireball's source, and holds
// only the members SelraRio uses: a RichTextBox inside a Control, with a line-number gutter, XML
// colouring from the styles of a syntax file and an undo buffer of its own.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Fireball.Syntax;
using Fireball.Syntax.SyntaxDocumentParsers;

namespace Fireball.Syntax
{
	/// <summary>
	/// A place in a document: column X of line Y, both counted from 0.
	/// </summary>
	public class TextPoint
	{
		#region Fields

		private int m_X;
		private int m_Y;
		/// <summary>
		/// Called when X is set. The caret sets it on its live position so that
		/// <c>Caret.Position.X += n</c> moves the caret.
		/// </summary>
		internal EventHandler m_Moved;

		#endregion

		/// <summary>
		/// Creates a point at column x of line y.
		/// </summary>
		public TextPoint(int x, int y)
		{
			m_X = x;
			m_Y = y;
		}

		/// <summary>
		/// Gets or sets the column.
		/// </summary>
		public int X
		{
			get { return m_X; }
			set
			{
				m_X = value;
				if (m_Moved != null)
				{
					m_Moved(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets the line.
		/// </summary>
		public int Y
		{
			get { return m_Y; }
		}

		/// <summary>
		/// Sets both coordinates without calling m_Moved.
		/// </summary>
		internal void Set(int x, int y)
		{
			m_X = x;
			m_Y = y;
		}
	}

	/// <summary>
	/// The text shown by a CodeEditorControl. Text returns exactly the string that was set, line
	/// endings included, and every index and TextPoint refers to that string.
	/// </summary>
	public class SyntaxDocument : Component
	{
		/// <summary>
		/// One change of the text, and one step of the undo buffer.
		/// </summary>
		internal class Edit : EventArgs
		{
			public int Index;
			public string Removed;
			public string Inserted;

			public Edit(int index, string removed, string inserted)
			{
				Index = index;
				Removed = removed;
				Inserted = inserted;
			}
		}

		#region Fields

		private string m_Text = "";
		private DefaultParser m_Parser;
		private Stack<Edit> m_UndoStack = new Stack<Edit>();
		private Stack<Edit> m_RedoStack = new Stack<Edit>();
		/// <summary>
		/// The last change, while it is a stored deletion by Selection.DeleteSelection; an insertion
		/// by InsertText at its index joins it as one step.
		/// </summary>
		internal Edit m_Deletion;

		#endregion

		/// <summary>
		/// Raised after each change of the text, with the change; raised with null when the
		/// parser gets a new language.
		/// </summary>
		internal event EventHandler<Edit> Changed;

		/// <summary>
		/// Creates an empty document and adds it to the container, if one is given.
		/// </summary>
		public SyntaxDocument(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		#region Properties

		/// <summary>
		/// Gets or sets the whole text. Setting it is no user edit: the undo buffer is emptied.
		/// Setting the text it already has changes nothing.
		/// </summary>
		public string Text
		{
			get { return m_Text; }
			set
			{
				if (value == m_Text)
				{
					return;
				}
				// Only the part that differs is replaced, so that the editor redraws and
				// recolours no more than that.
				m_UndoStack.Clear();
				m_RedoStack.Clear();
				int start;
				int end;
				Diff(m_Text, value, out start, out end);
				Replace(start, m_Text.Length - end - start, value.Substring(start, value.Length - end - start), false);
			}
		}

		/// <summary>
		/// Gets or sets the parser whose language colours the text.
		/// </summary>
		public DefaultParser Parser
		{
			get { return m_Parser; }
			set { m_Parser = value; }
		}

		#endregion

		#region Designer-set properties

		/// <summary>Set by the designer; not used.</summary>
		public string[] Lines { get; set; }

		/// <summary>Set by the designer; the stand-in keeps every step.</summary>
		public int MaxUndoBufferSize { get; set; }

		/// <summary>Set by the designer; not kept up to date.</summary>
		public bool Modified { get; set; }

		/// <summary>Set by the designer; not used.</summary>
		public int UndoStep { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Inserts text at column x of line y. The caret is not moved.
		/// </summary>
		/// <param name="storeUndo">Whether the insertion is a step of the undo buffer.</param>
		public void InsertText(string text, int x, int y, bool storeUndo)
		{
			Edit deletion = m_Deletion;
			int index = PointToIntPos(new TextPoint(x, y));
			Replace(index, 0, text, storeUndo);
			// Completion deletes the word at the caret and inserts its item there: one step.
			if (storeUndo && text.Length > 0 && deletion != null && deletion.Index == index)
			{
				m_UndoStack.Pop();
				deletion.Inserted = text;
			}
		}

		/// <summary>
		/// Returns the index in Text of the given point. Line breaks are \r\n, \n or \r.
		/// </summary>
		public int PointToIntPos(TextPoint point)
		{
			int start = 0;
			for (int y = 0; y < point.Y; y++)
			{
				int end = m_Text.IndexOfAny(new char[] { '\r', '\n' }, start);
				if (end < 0)
				{
					return m_Text.Length;
				}
				start = end + (string.CompareOrdinal(m_Text, end, "\r\n", 0, 2) == 0 ? 2 : 1);
			}
			return Math.Min(start + point.X, m_Text.Length);
		}

		/// <summary>
		/// Returns the point of an index in Text.
		/// </summary>
		internal TextPoint IntPosToPoint(int pos)
		{
			int start = 0;
			int y = 0;
			while (true)
			{
				int end = m_Text.IndexOfAny(new char[] { '\r', '\n' }, start);
				if (end < 0 || end >= pos)
				{
					return new TextPoint(pos - start, y);
				}
				start = end + (string.CompareOrdinal(m_Text, end, "\r\n", 0, 2) == 0 ? 2 : 1);
				y++;
			}
		}

		/// <summary>
		/// Replaces length characters at index with text, and raises Changed; returns the change, or
		/// null when there is none.
		/// </summary>
		internal Edit Replace(int index, int length, string text, bool storeUndo)
		{
			if (length == 0 && text.Length == 0)
			{
				return null;
			}
			m_Deletion = null;
			Edit edit = new Edit(index, m_Text.Substring(index, length), text);
			m_Text = m_Text.Remove(index, length).Insert(index, text);
			if (storeUndo)
			{
				m_UndoStack.Push(edit);
				m_RedoStack.Clear();
			}
			OnChanged(edit);
			return edit;
		}

		/// <summary>
		/// Undoes the last stored edit; returns it, or null when there is none.
		/// </summary>
		internal Edit Undo()
		{
			if (m_UndoStack.Count == 0)
			{
				return null;
			}
			Edit edit = m_UndoStack.Pop();
			Replace(edit.Index, edit.Inserted.Length, edit.Removed, false);
			m_RedoStack.Push(edit);
			return edit;
		}

		/// <summary>
		/// Redoes the last undone edit; returns it, or null when there is none.
		/// </summary>
		internal Edit Redo()
		{
			if (m_RedoStack.Count == 0)
			{
				return null;
			}
			Edit edit = m_RedoStack.Pop();
			Replace(edit.Index, edit.Removed.Length, edit.Inserted, false);
			m_UndoStack.Push(edit);
			return edit;
		}

		/// <summary>
		/// Finds where two texts differ: their first start and their last end characters are the
		/// same. A \r\n is never split between the same and the differing part.
		/// </summary>
		internal static void Diff(string before, string after, out int start, out int end)
		{
			int common = Math.Min(before.Length, after.Length);
			start = 0;
			while (start < common && before[start] == after[start])
			{
				start++;
			}
			while (start > 0 && before[start - 1] == '\r')
			{
				start--;
			}
			end = 0;
			while (end < common - start && before[before.Length - 1 - end] == after[after.Length - 1 - end])
			{
				end++;
			}
			while (end > 0 && before[before.Length - end] == '\n'
				&& (At(before, before.Length - end - 1) == '\r' || At(after, after.Length - end - 1) == '\r'))
			{
				end--;
			}
		}

		private static char At(string text, int index)
		{
			return index < 0 ? '\0' : text[index];
		}

		internal void OnChanged(Edit edit)
		{
			if (Changed != null)
			{
				Changed(this, edit);
			}
		}

		#endregion
	}

	/// <summary>
	/// The styles of a syntax file: a &lt;Language&gt; root whose &lt;Style&gt; children have
	/// Name, ForeColor, BackColor (empty for none), Bold, Italic and Underline.
	/// </summary>
	public class Language
	{
		/// <summary>
		/// One &lt;Style&gt; of the file.
		/// </summary>
		internal class Style
		{
			public string Name;
			public Color ForeColor;
			public Color BackColor;
			public FontStyle FontStyle;
		}

		/// <summary>
		/// The styles in the order of the file.
		/// </summary>
		internal List<Style> m_Styles = new List<Style>();

		/// <summary>
		/// Reads a language from a syntax file.
		/// </summary>
		public static Language FromSyntaxFile(Stream stream)
		{
			XmlDocument xml = new XmlDocument();
			xml.Load(stream);
			Language language = new Language();
			foreach (XmlElement element in xml.DocumentElement.SelectNodes("Style"))
			{
				Style style = new Style();
				style.Name = element.GetAttribute("Name");
				style.ForeColor = ColorTranslator.FromHtml(element.GetAttribute("ForeColor"));
				style.BackColor = ColorTranslator.FromHtml(element.GetAttribute("BackColor"));
				style.FontStyle = (IsTrue(element, "Bold") ? FontStyle.Bold : FontStyle.Regular)
					| (IsTrue(element, "Italic") ? FontStyle.Italic : FontStyle.Regular)
					| (IsTrue(element, "Underline") ? FontStyle.Underline : FontStyle.Regular);
				language.m_Styles.Add(style);
			}
			return language;
		}

		private static bool IsTrue(XmlElement element, string name)
		{
			return string.Equals(element.GetAttribute(name), "True", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns the index of the named style; of "Text" when there is no such style, and 0
		/// when there is no "Text" either.
		/// </summary>
		internal int IndexOf(string name)
		{
			for (int i = 0; i < m_Styles.Count; i++)
			{
				if (m_Styles[i].Name == name)
				{
					return i;
				}
			}
			return name == "Text" ? 0 : IndexOf("Text");
		}
	}
}

namespace Fireball.Syntax.SyntaxDocumentParsers
{
	/// <summary>
	/// Colours XML: comments, CDATA sections, and in tags the brackets and the name, the
	/// attribute names and the quoted values. The rest is "Text".
	/// </summary>
	public class DefaultParser
	{
		#region Fields

		private SyntaxDocument m_Document;
		private Language m_Language;

		#endregion

		/// <summary>
		/// Gets or sets the document the parser colours.
		/// </summary>
		public SyntaxDocument Document
		{
			get { return m_Document; }
			set { m_Document = value; }
		}

		/// <summary>
		/// Gets the language given to Init.
		/// </summary>
		internal Language Language
		{
			get { return m_Language; }
		}

		/// <summary>
		/// Colours the document with the styles of the language from now on.
		/// </summary>
		public void Init(Language language)
		{
			m_Language = language;
			if (m_Document != null)
			{
				m_Document.OnChanged(null);
			}
		}

		/// <summary>
		/// Returns, for each character of the text, the index of its style in the language.
		/// </summary>
		internal byte[] Parse(string text)
		{
			byte plain = (byte)m_Language.IndexOf("Text");
			byte tag = (byte)m_Language.IndexOf("HTML Tag");
			byte attrib = (byte)m_Language.IndexOf("HTML Attrib");
			byte value = (byte)m_Language.IndexOf("HTML String");
			byte comment = (byte)m_Language.IndexOf("HTML Comment");
			byte cdata = (byte)m_Language.IndexOf("HTML gnu");
			byte[] styles = new byte[text.Length];
			int i = 0;
			while (i < text.Length)
			{
				if (text[i] != '<')
				{
					styles[i++] = plain;
				}
				else if (string.CompareOrdinal(text, i, "<!--", 0, 4) == 0)
				{
					i = Fill(styles, i, End(text, "-->", i + 4), comment);
				}
				else if (string.CompareOrdinal(text, i, "<![CDATA[", 0, 9) == 0)
				{
					i = Fill(styles, i, End(text, "]]>", i + 9), cdata);
				}
				else
				{
					// A tag runs to its '>', or up to the next '<' when it is not closed. Its
					// first name is the tag name; later names are attribute names.
					styles[i++] = tag;
					bool named = false;
					while (i < text.Length && text[i] != '<')
					{
						char c = text[i];
						if (c == '"' || c == '\'')
						{
							int end = text.IndexOf(c, i + 1);
							i = Fill(styles, i, end < 0 ? text.Length : end + 1, value);
						}
						else if (c == '>')
						{
							styles[i++] = tag;
							break;
						}
						else if (c == '/' || c == '?')
						{
							styles[i++] = tag;
						}
						else if (c == '=' || char.IsWhiteSpace(c))
						{
							styles[i++] = plain;
						}
						else
						{
							while (i < text.Length && "<>/?=\"'".IndexOf(text[i]) < 0 && !char.IsWhiteSpace(text[i]))
							{
								styles[i++] = named ? attrib : tag;
							}
							named = true;
						}
					}
				}
			}
			return styles;
		}

		/// <summary>
		/// Returns the index after the first closing string at or after start, or the text length.
		/// </summary>
		private static int End(string text, string closing, int start)
		{
			int index = start > text.Length ? -1 : text.IndexOf(closing, start, StringComparison.Ordinal);
			return index < 0 ? text.Length : index + closing.Length;
		}

		/// <summary>
		/// Gives the characters from start to end the style; returns end.
		/// </summary>
		private static int Fill(byte[] styles, int start, int end, byte style)
		{
			for (int i = start; i < end; i++)
			{
				styles[i] = style;
			}
			return end;
		}
	}
}

namespace Fireball.Windows.Forms.CodeEditor
{
	/// <summary>
	/// The view pane that has the focus; the stand-in has a single view.
	/// </summary>
	public enum ActiveView
	{
		BottomRight
	}
}

namespace Fireball.Windows.Forms
{
	/// <summary>
	/// Set on the editor by the designer; not used.
	/// </summary>
	public class LineMarginRender
	{
		/// <summary>Set by the designer; not used.</summary>
		public Rectangle Bounds { get; set; }
	}

	/// <summary>
	/// The caret of a CodeEditorControl.
	/// </summary>
	public class Caret
	{
		#region Fields

		private CodeEditorControl m_Editor;
		private TextPoint m_Position = new TextPoint(0, 0);

		#endregion

		internal Caret(CodeEditorControl editor)
		{
			m_Editor = editor;
			m_Position.m_Moved = new EventHandler(Position_Moved);
		}

		/// <summary>
		/// Gets the caret's place. The point is live: setting its X moves the caret.
		/// </summary>
		public TextPoint Position
		{
			get
			{
				TextPoint point = m_Editor.Document.IntPosToPoint(m_Editor.ToDocument(m_Editor.m_TextBox.SelectionStart));
				m_Position.Set(point.X, point.Y);
				return m_Position;
			}
		}

		/// <summary>
		/// Gets the caret's place; the stand-in counts a tab as one column, as Position does.
		/// </summary>
		public TextPoint LogicalPosition
		{
			get { return Position; }
		}

		/// <summary>
		/// Gets where the caret is shown: the top left of its character, in the editor's client
		/// coordinates, the scrolled text and the gutter counted.
		/// </summary>
		public Point ClientPosition
		{
			get
			{
				RichTextBox box = m_Editor.m_TextBox;
				return box.GetPositionFromCharIndex(box.SelectionStart) + (Size)box.Location;
			}
		}

		/// <summary>
		/// Moves the caret one character right; with select, the selection grows by it.
		/// </summary>
		public void MoveRight(bool select)
		{
			RichTextBox box = m_Editor.m_TextBox;
			if (select)
			{
				box.Select(box.SelectionStart, m_Editor.SelectionLength + 1);
			}
			else
			{
				box.Select(box.SelectionStart + 1, 0);
			}
		}

		/// <summary>
		/// Moves the caret one character left; with select, the character is selected.
		/// </summary>
		public void MoveLeft(bool select)
		{
			RichTextBox box = m_Editor.m_TextBox;
			if (box.SelectionStart > 0)
			{
				box.Select(box.SelectionStart - 1, select ? m_Editor.SelectionLength + 1 : 0);
			}
		}

		/// <summary>
		/// Puts the caret at the point.
		/// </summary>
		public void SetPos(TextPoint point)
		{
			m_Editor.m_TextBox.Select(m_Editor.ToView(m_Editor.Document.PointToIntPos(point)), 0);
		}

		private void Position_Moved(object sender, EventArgs e)
		{
			SetPos(m_Position);
		}
	}

	/// <summary>
	/// The selection of a CodeEditorControl. SelStart and SelEnd are indexes in Document.Text.
	/// </summary>
	public class Selection
	{
		private CodeEditorControl m_Editor;

		internal Selection(CodeEditorControl editor)
		{
			m_Editor = editor;
		}

		/// <summary>
		/// Gets the selected text.
		/// </summary>
		public string Text
		{
			get { return m_Editor.Document.Text.Substring(SelStart, SelEnd - SelStart); }
		}

		/// <summary>
		/// Gets or sets the start of the selection; its end stays where it is.
		/// </summary>
		public int SelStart
		{
			get { return m_Editor.ToDocument(m_Editor.m_TextBox.SelectionStart); }
			set
			{
				RichTextBox box = m_Editor.m_TextBox;
				int start = m_Editor.ToView(value);
				box.Select(start, Math.Max(0, box.SelectionStart + m_Editor.SelectionLength - start));
			}
		}

		/// <summary>
		/// Gets or sets the end of the selection; its start stays where it is.
		/// </summary>
		public int SelEnd
		{
			get { return m_Editor.ToDocument(m_Editor.m_TextBox.SelectionStart + m_Editor.SelectionLength); }
			set
			{
				RichTextBox box = m_Editor.m_TextBox;
				int end = m_Editor.ToView(value);
				box.Select(Math.Min(box.SelectionStart, end), Math.Abs(end - box.SelectionStart));
			}
		}

		/// <summary>
		/// Deletes the selected text, as a step of the undo buffer; the caret is left at its start.
		/// </summary>
		public void DeleteSelection()
		{
			int start = SelStart;
			m_Editor.Document.m_Deletion = m_Editor.Document.Replace(start, SelEnd - start, "", true);
		}
	}

	/// <summary>
	/// A text editor with line numbers and syntax colouring. It shows its Document in a
	/// RichTextBox, whose text has each line break of the document as one \n, so that indexes
	/// into it are the same on every platform; ToView and ToDocument convert indexes.
	/// </summary>
	public class CodeEditorControl : Control
	{
		/// <summary>
		/// In m_Applied: no known style.
		/// </summary>
		private const byte UNKNOWN = 255;

		#region Fields

		internal RichTextBox m_TextBox = new RichTextBox();
		private SyntaxDocument m_Document;
		private Caret m_Caret;
		private Selection m_Selection;
		private bool m_ShowLineNumbers = true;
		/// <summary>
		/// The width of the line-number gutter left of the text box.
		/// </summary>
		private int m_GutterWidth = 0;
		/// <summary>
		/// True while the editor itself changes the text box, so that its events are not taken
		/// for the user's.
		/// </summary>
		private bool m_Updating = false;
		/// <summary>
		/// True while a change typed into the text box is stored in the document, which the text
		/// box already shows.
		/// </summary>
		private bool m_FromTextBox = false;
		/// <summary>
		/// The language whose styles the text box shows, or null.
		/// </summary>
		private Language m_Language;
		private Color[] m_ForeColors;
		private Color[] m_BackColors;
		private Font[] m_Fonts;
		/// <summary>
		/// The style index each character of the text box has been given, or UNKNOWN.
		/// </summary>
		private List<byte> m_Applied = new List<byte>();

		#endregion

		/// <summary>
		/// Occurs when the caret or the selection moves.
		/// </summary>
		public event EventHandler SelectionChange;

		/// <summary>
		/// Creates an editor with an empty document.
		/// </summary>
		public CodeEditorControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			m_TextBox.BorderStyle = BorderStyle.None;
			m_TextBox.WordWrap = false;
			m_TextBox.AcceptsTab = true;
			m_TextBox.DetectUrls = false;
			m_TextBox.HideSelection = false;
			m_TextBox.TextChanged += new EventHandler(TextBox_TextChanged);
			m_TextBox.SelectionChanged += new EventHandler(TextBox_SelectionChanged);
			m_TextBox.VScroll += new EventHandler(TextBox_VScroll);
			m_TextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
			m_TextBox.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
			m_TextBox.KeyUp += new KeyEventHandler(TextBox_KeyUp);
			m_TextBox.DragEnter += new DragEventHandler(TextBox_DragEnter);
			m_TextBox.DragDrop += new DragEventHandler(TextBox_DragDrop);
			Controls.Add(m_TextBox);
			m_Caret = new Caret(this);
			m_Selection = new Selection(this);
			Document = new SyntaxDocument(null);
			Font = new Font(FontFamily.GenericMonospace, 10f);
		}

		#region Properties

		/// <summary>
		/// Gets or sets the document shown.
		/// </summary>
		public SyntaxDocument Document
		{
			get { return m_Document; }
			set
			{
				if (m_Document != null)
				{
					m_Document.Changed -= new EventHandler<SyntaxDocument.Edit>(Document_Changed);
				}
				m_Document = value;
				m_Document.Changed += new EventHandler<SyntaxDocument.Edit>(Document_Changed);
				m_Updating = true;
				m_TextBox.Text = ToView(m_Document.Text);
				m_Updating = false;
				m_Applied = new List<byte>(Unknown(m_TextBox.TextLength));
				m_Language = null;
				m_Fonts = null;
				Document_Changed(m_Document, null);
			}
		}

		/// <summary>
		/// Gets the caret.
		/// </summary>
		public Caret Caret
		{
			get { return m_Caret; }
		}

		/// <summary>
		/// Gets the selection.
		/// </summary>
		public Selection Selection
		{
			get { return m_Selection; }
		}

		/// <summary>
		/// Gets or sets whether line numbers are shown beside the text.
		/// </summary>
		public bool ShowLineNumbers
		{
			get { return m_ShowLineNumbers; }
			set
			{
				m_ShowLineNumbers = value;
				UpdateGutter();
			}
		}

		/// <summary>
		/// Gets or sets the name of the font.
		/// </summary>
		public string FontName
		{
			get { return Font.Name; }
			set
			{
				Font font = new Font(value, Font.Size);
				if (!font.Equals(Font))
				{
					Font = font;
				}
			}
		}

		/// <summary>
		/// Gets or sets the size of the font in points.
		/// </summary>
		public float FontSize
		{
			get { return Font.Size; }
			set
			{
				Font font = new Font(Font.Name, value);
				if (!font.Equals(Font))
				{
					Font = font;
				}
			}
		}

		/// <summary>
		/// Gets whether text is selected.
		/// </summary>
		public bool CanCopy
		{
			get { return m_TextBox.SelectionLength > 0; }
		}

		/// <summary>
		/// Gets whether the clipboard holds text.
		/// </summary>
		public bool CanPaste
		{
			get { return Clipboard.ContainsText(); }
		}

		/// <summary>
		/// Gets or sets whether text can be dropped on the editor; a drop raises DragDrop and
		/// inserts nothing.
		/// </summary>
		public override bool AllowDrop
		{
			get { return m_TextBox.AllowDrop; }
			set { m_TextBox.AllowDrop = value; }
		}

		/// <summary>
		/// Gets the length of the text box's selection. Mono's RichTextBox.SelectionLength counts
		/// each line break in the selection twice, so the selected text is measured instead.
		/// </summary>
		internal int SelectionLength
		{
			get { return ToView(m_TextBox.SelectedText).Length; }
		}

		#endregion

		#region Designer-set properties

		/// <summary>Set by the designer; not used.</summary>
		public Fireball.Windows.Forms.CodeEditor.ActiveView ActiveView { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public TextPoint AutoListPosition { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public string AutoListSelectedText { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool AutoListVisible { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool CopyAsRTF { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public int InfoTipCount { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public TextPoint InfoTipPosition { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public int InfoTipSelectedIndex { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool InfoTipVisible { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public LineMarginRender LineMarginRender { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool LockCursorUpdate { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool Saved { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool ShowGutterMargin { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool ShowScopeIndicator { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public bool SmoothScroll { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public int SplitviewH { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public int SplitviewV { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public Color TabGuideColor { get; set; }
		/// <summary>Set by the designer; not used.</summary>
		public Color WhitespaceColor { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Undoes the last edit; the caret goes to the end of the text put back.
		/// </summary>
		public void Undo()
		{
			SyntaxDocument.Edit edit = m_Document.Undo();
			if (edit != null)
			{
				m_TextBox.Select(ToView(edit.Index + edit.Removed.Length), 0);
			}
		}

		/// <summary>
		/// Redoes the last undone edit; the caret goes to the end of the text put back.
		/// </summary>
		public void Redo()
		{
			SyntaxDocument.Edit edit = m_Document.Redo();
			if (edit != null)
			{
				m_TextBox.Select(ToView(edit.Index + edit.Inserted.Length), 0);
			}
		}

		/// <summary>
		/// Moves the selected text to the clipboard.
		/// </summary>
		public void Cut()
		{
			m_TextBox.Cut();
		}

		/// <summary>
		/// Copies the selected text to the clipboard.
		/// </summary>
		public void Copy()
		{
			m_TextBox.Copy();
		}

		/// <summary>
		/// Pastes the clipboard's text over the selection. The text box's own Paste is not used:
		/// under Mono it puts text of several lines in the wrong place.
		/// </summary>
		public void Paste()
		{
			m_TextBox.SelectedText = ToView(Clipboard.GetText());
		}

		/// <summary>
		/// Selects the whole text.
		/// </summary>
		public void SelectAll()
		{
			m_TextBox.SelectAll();
		}

		/// <summary>
		/// Returns the text box text for a document text: each line break as one \n.
		/// </summary>
		internal static string ToView(string text)
		{
			return text.Replace("\r\n", "\n").Replace('\r', '\n');
		}

		/// <summary>
		/// Converts an index in Document.Text into an index in the text box.
		/// </summary>
		internal int ToView(int index)
		{
			string text = m_Document.Text;
			int view = index;
			for (int i = 1; i < index; i++)
			{
				if (text[i] == '\n' && text[i - 1] == '\r')
				{
					view--;
				}
			}
			return view;
		}

		/// <summary>
		/// Converts an index in the text box into an index in Document.Text.
		/// </summary>
		internal int ToDocument(int view)
		{
			string text = m_Document.Text;
			int index = 0;
			for (int i = 0; i < view && index < text.Length; i++)
			{
				index += string.CompareOrdinal(text, index, "\r\n", 0, 2) == 0 ? 2 : 1;
			}
			return index;
		}

		/// <summary>
		/// Moves an index of the text box over a change at start, where removed characters were
		/// replaced by inserted ones: indexes after the change shift, and indexes within it stay
		/// where they are as far as the inserted text reaches.
		/// </summary>
		private static int Adjust(int index, int start, int removed, int inserted)
		{
			if (index > start + removed)
			{
				return index + inserted - removed;
			}
			return index > start ? Math.Min(index, start + inserted) : index;
		}

		/// <summary>
		/// Shows a change of the document in the text box (unless it came from there), colours
		/// it, and raises TextChanged. A null change means the parser has a new language.
		/// </summary>
		private void Document_Changed(object sender, SyntaxDocument.Edit edit)
		{
			m_Updating = true;
			int oldStart = m_TextBox.SelectionStart;
			int oldEnd = oldStart + SelectionLength;
			int selStart = oldStart;
			int selEnd = oldEnd;
			if (edit != null)
			{
				int start = ToView(edit.Index);
				int removed = ToView(edit.Removed).Length;
				string inserted = ToView(edit.Inserted);
				if (!m_FromTextBox)
				{
					m_TextBox.Select(start, removed);
					m_TextBox.SelectedText = inserted;
					selStart = Adjust(oldStart, start, removed, inserted.Length);
					selEnd = Adjust(oldEnd, start, removed, inserted.Length);
				}
				m_Applied.RemoveRange(start, removed);
				m_Applied.InsertRange(start, Unknown(inserted.Length));
				if (m_Language != null)
				{
					// One call gives the new text the "Text" style; Colour then sets the rest.
					ApplyStyle(start, inserted.Length, (byte)m_Language.IndexOf("Text"));
				}
			}
			Language language = m_Document.Parser == null ? null : m_Document.Parser.Language;
			if (language != m_Language)
			{
				m_Language = language;
				ApplyLanguage();
			}
			if (m_Language != null)
			{
				Colour();
			}
			m_TextBox.Select(selStart, selEnd - selStart);
			m_Updating = false;
			// Mono's text box does not repaint every line a change of several lines moves.
			m_TextBox.Invalidate();
			UpdateGutter();
			if (edit != null)
			{
				OnTextChanged(EventArgs.Empty);
			}
			if ((selStart != oldStart || selEnd != oldEnd) && SelectionChange != null)
			{
				SelectionChange(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Takes the colours and fonts of m_Language's styles and, unless they are the ones the
		/// text box already shows, puts the text in the text box afresh with the "Text" style.
		/// m_Fonts is null when the text box shows none.
		/// </summary>
		private void ApplyLanguage()
		{
			if (m_Language == null)
			{
				m_Fonts = null;
				return;
			}
			int count = m_Language.m_Styles.Count;
			Language.Style plain = m_Language.m_Styles[m_Language.IndexOf("Text")];
			Color background = plain.BackColor.IsEmpty ? SystemColors.Window : plain.BackColor;
			Color[] foreColors = new Color[count];
			Color[] backColors = new Color[count];
			Font[] fonts = new Font[count];
			Dictionary<FontStyle, Font> made = new Dictionary<FontStyle, Font>();
			bool same = m_Fonts != null && m_Fonts.Length == count;
			for (int i = 0; i < count; i++)
			{
				Language.Style style = m_Language.m_Styles[i];
				foreColors[i] = !style.ForeColor.IsEmpty ? style.ForeColor
					: !plain.ForeColor.IsEmpty ? plain.ForeColor : SystemColors.WindowText;
				backColors[i] = style.BackColor.IsEmpty ? background : style.BackColor;
				if (!made.ContainsKey(style.FontStyle))
				{
					made[style.FontStyle] = new Font(Font, style.FontStyle);
				}
				fonts[i] = made[style.FontStyle];
				same = same && foreColors[i] == m_ForeColors[i] && backColors[i] == m_BackColors[i]
					&& fonts[i].Equals(m_Fonts[i]);
			}
			if (same)
			{
				return;
			}
			m_ForeColors = foreColors;
			m_BackColors = backColors;
			m_Fonts = fonts;
			m_TextBox.BackColor = background;
			// Mono's text box, given a new font, leaves an empty run after each line break, and a
			// click past that line's end lands there: the text is put in afresh.
			m_TextBox.Clear();
			m_TextBox.Text = ToView(m_Document.Text);
			m_Applied = new List<byte>(Unknown(m_TextBox.TextLength));
			ApplyStyle(0, m_TextBox.TextLength, (byte)m_Language.IndexOf("Text"));
		}

		/// <summary>
		/// Gives every character of the text box the style the parser finds for it, touching only
		/// the characters whose style changes.
		/// </summary>
		private void Colour()
		{
			byte[] wanted = m_Document.Parser.Parse(ToView(m_Document.Text));
			int i = 0;
			while (i < wanted.Length)
			{
				if (wanted[i] == m_Applied[i])
				{
					i++;
					continue;
				}
				int end = i + 1;
				while (end < wanted.Length && wanted[end] == wanted[i] && m_Applied[end] != wanted[end])
				{
					end++;
				}
				ApplyStyle(i, end - i, wanted[i]);
				i = end;
			}
		}

		/// <summary>
		/// Gives characters of the text box a style, setting only what differs from what they had.
		/// </summary>
		private void ApplyStyle(int start, int length, byte style)
		{
			if (length == 0)
			{
				return;
			}
			bool fore = false;
			bool back = false;
			bool font = false;
			for (int i = start; i < start + length; i++)
			{
				byte had = m_Applied[i];
				fore |= had == UNKNOWN || m_ForeColors[had] != m_ForeColors[style];
				back |= had == UNKNOWN || m_BackColors[had] != m_BackColors[style];
				font |= had == UNKNOWN || m_Fonts[had] != m_Fonts[style];
				m_Applied[i] = style;
			}
			// Mono's text box, restyling styled text across a line break, leaves an empty run after
			// the break, and a click past that line's end lands there: each line is styled alone.
			for (int from = start; from < start + length; )
			{
				int next = m_TextBox.GetFirstCharIndexFromLine(m_TextBox.GetLineFromCharIndex(from) + 1);
				int end = next < 0 ? start + length : Math.Min(next - 1, start + length);
				m_TextBox.Select(from, end - from);
				if (fore && end > from)
				{
					m_TextBox.SelectionColor = m_ForeColors[style];
				}
				if (back && end > from)
				{
					m_TextBox.SelectionBackColor = m_BackColors[style];
				}
				if (font && end > from)
				{
					m_TextBox.SelectionFont = m_Fonts[style];
				}
				from = end + 1;
			}
		}

		private static byte[] Unknown(int count)
		{
			byte[] styles = new byte[count];
			for (int i = 0; i < count; i++)
			{
				styles[i] = UNKNOWN;
			}
			return styles;
		}

		/// <summary>
		/// Sizes the line-number gutter and repaints it.
		/// </summary>
		private void UpdateGutter()
		{
			int width = 0;
			if (m_ShowLineNumbers)
			{
				int lines = m_TextBox.GetLineFromCharIndex(m_TextBox.TextLength) + 1;
				width = TextRenderer.MeasureText(new string('0', lines.ToString().Length + 1), Font).Width;
			}
			if (m_GutterWidth != width)
			{
				m_GutterWidth = width;
				PerformLayout();
			}
			Invalidate(new Rectangle(0, 0, width, Height));
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Paints the line numbers of the visible lines in the gutter.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!m_ShowLineNumbers)
			{
				return;
			}
			int line = m_TextBox.GetLineFromCharIndex(m_TextBox.GetCharIndexFromPosition(Point.Empty));
			while (true)
			{
				int index = m_TextBox.GetFirstCharIndexFromLine(line);
				if (index < 0)
				{
					break;
				}
				int y = m_TextBox.Top + m_TextBox.GetPositionFromCharIndex(index).Y;
				if (y > Height)
				{
					break;
				}
				line++;
				TextRenderer.DrawText(e.Graphics, line.ToString(), Font,
					new Rectangle(0, y, m_GutterWidth - 2, Font.Height), SystemColors.GrayText, TextFormatFlags.Right);
			}
		}

		/// <summary>
		/// Puts the text box right of the gutter.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			m_TextBox.SetBounds(m_GutterWidth, 0, Math.Max(0, Width - m_GutterWidth), Height);
		}

		/// <summary>
		/// Gives the text box the new font, and the styles fonts made from it.
		/// </summary>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			m_TextBox.Font = Font;
			m_Language = null;
			m_Fonts = null;
			Document_Changed(m_Document, null);
		}

		/// <summary>
		/// Passes the focus on to the text box.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_TextBox.Focus();
		}

		/// <summary>
		/// Lets the context menu open over the text box too.
		/// </summary>
		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			m_TextBox.ContextMenuStrip = ContextMenuStrip;
		}

		#endregion

		#region Text box events

		/// <summary>
		/// Stores a change typed, pasted or cut in the text box in the document, as one step of
		/// the undo buffer. The change is found by comparing the text box with the document.
		/// </summary>
		private void TextBox_TextChanged(object sender, EventArgs e)
		{
			if (m_Updating)
			{
				return;
			}
			string before = ToView(m_Document.Text);
			string after = m_TextBox.Text;
			int start;
			int end;
			SyntaxDocument.Diff(before, after, out start, out end);
			int removed = before.Length - end - start;
			string inserted = after.Substring(start, after.Length - end - start);
			string text = m_Document.Text;
			string newLine = (text.IndexOf("\r\n") >= 0 || text.IndexOf('\n') < 0) ? "\r\n" : "\n";
			int index = ToDocument(start);
			m_FromTextBox = true;
			m_Document.Replace(index, ToDocument(start + removed) - index, inserted.Replace("\n", newLine), true);
			m_FromTextBox = false;
		}

		private void TextBox_SelectionChanged(object sender, EventArgs e)
		{
			if (!m_Updating && SelectionChange != null)
			{
				SelectionChange(this, EventArgs.Empty);
			}
		}

		private void TextBox_VScroll(object sender, EventArgs e)
		{
			Invalidate(new Rectangle(0, 0, m_GutterWidth, Height));
		}

		/// <summary>
		/// Raises the editor's KeyDown. A key a handler has handled does nothing more, not even
		/// KeyPress. The paste keys go to Paste, and reach KeyPress like other edits.
		/// </summary>
		private void TextBox_KeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled)
			{
				e.SuppressKeyPress = true;
			}
			else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
			{
				Paste();
				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.Z)
			{
				// Undo is the document's, through the tab's Edit > Undo, whose shortcut takes Ctrl+Z
				// while it is enabled; Mono's text box would undo this editor's own writes to it
				// without the document knowing, and throw on a longer history. Its keypress is kept
				// back too, as the tab counts each keypress as an undo step.
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				// Mono's text box puts the caret of a click past a line's end in the line break's own
				// run, and a Return there leaves the empty runs that styling left before the break
				// after the new break, where a click past that line's end or End then lands: the
				// caret is put again by its index, so the Return moves those runs to the new line.
				m_TextBox.Select(m_TextBox.SelectionStart, m_TextBox.SelectionLength);
			}
		}

		private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void TextBox_KeyUp(object sender, KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		private void TextBox_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void TextBox_DragDrop(object sender, DragEventArgs e)
		{
			OnDragDrop(e);
		}

		#endregion
	}
}
