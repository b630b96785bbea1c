/*
 * Holds one syntax style's background and text colors and its bold, italic and underline flags, as
 * stored in a settings style element.
 */
using System.Drawing;

namespace SelraRio
{
  public struct EditorStyle
  {
    public EditorStyle(Color back, Color fore, bool bold, bool italic, bool under)
    {
      this.BackColor = back;
      this.ForeColor = fore;
      this.Bold = bold;
      this.Italic = italic;
      this.Underline = under;
    }

    public Color BackColor;
    public Color ForeColor;
    public bool Bold;
    public bool Italic;
    public bool Underline;
  }
}
