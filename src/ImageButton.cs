using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio {
/// <summary>
/// Picture box that shows OverImage while the pointer is over it and restores the previous image on
/// leave.
/// </summary>
internal class ImageButton : PictureBox {
  private Image _original;

  private Image _overImage;
  private string _url;


  public Image OverImage {
    get { return _overImage; }
    set { _overImage = value; }
  }

  public string Url {
    get { return _url; }
    set { _url = value; }
  }

  protected override void OnMouseEnter(EventArgs e) {
    base.OnMouseEnter(e);

    if (OverImage != null) {
      _original = Image;
      Image = OverImage;
      Cursor = Cursors.Hand;
    }
  }

  protected override void OnMouseLeave(EventArgs e) {
    base.OnMouseLeave(e);

    // Only restores when OverImage was shown on enter, so a button without OverImage keeps its
    // image and cursor.
    if (OverImage != null) {
      Image = _original;
      Cursor = Cursors.Default;
    }
  }
}
}
