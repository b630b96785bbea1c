/*
 * Static helpers for GraphicNode trees: counting descendants, building a backslash-separated path,
 * matching a version against a rule, and drawing one node. The counters recurse down
 * ChildGraphicNodes, and the path builder walks up ParentGraphicNode. Nothing is cached between
 * calls.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace SelraRio {
internal static class NodesUtility {
  public static int GetTotalChildrenCount(GraphicNode parent) {
    int count = 0;
    GetChildrenCount(parent, ref count);

    return count;
  }

  public static int GetTotalVisibleChildrenCount(GraphicNode parent) {
    int count = 0;
    GetVisibleChildrenCount(parent, ref count);

    return count;
  }

  /// <summary>
  /// Counts all descendants, whether visible or not. For a parent with two children, one of which
  /// has three children, the count is 2 + 3 = 5.
  /// </summary>
  private static void GetChildrenCount(GraphicNode parent, ref int count) {
    count += parent.ChildGraphicNodes.Count;

    foreach (GraphicNode node in parent.ChildGraphicNodes)
      GetChildrenCount(node, ref count);
  }

  /// <summary>
  /// A hidden node is not counted, and its whole subtree is skipped even if some children are
  /// visible.
  /// </summary>
  private static void GetVisibleChildrenCount(GraphicNode parent, ref int count) {
    foreach (GraphicNode node in parent.ChildGraphicNodes) {
      if (node.Visible) {
        count++;
        GetVisibleChildrenCount(node, ref count);
      }
    }
  }

  /// <summary>
  /// The root's name is never included, and a root node gives an empty string. For R &gt; A &gt; B,
  /// B gives "A\B" and A gives "A".
  /// </summary>
  public static string GetFullPath(GraphicNode grn) {
    var sb = new StringBuilder();

    if (grn.ParentGraphicNode != null) {
      sb.Append(grn.ElementName);
      grn = grn.ParentGraphicNode;
    }

    while (grn.ParentGraphicNode != null) {
      sb.Insert(0, grn.ElementName + "\\");
      grn = grn.ParentGraphicNode;
    }

    return sb.ToString().TrimStart('\\');
  }

  /// <summary>
  /// Versions are compared as strings with string.Compare, not as numbers. An empty rule matches
  /// any version, "X+" matches aspVer at or above X, and "X-" matches at or below X. For rule
  /// "2.0+" and aspVer "3.5", Compare("2.0", "3.5") is negative, so the method returns true.
  /// </summary>
  public static bool CheckVersion(string aspVer, string ver) {
    if (ver == string.Empty)
      return true;

    if (string.Compare(ver, aspVer) == 0)
      return true;

    if (ver.EndsWith("+")) {
      ver = ver.Substring(0, ver.Length - 1);
      if (string.Compare(ver, aspVer) <= 0)
        return true;
    }

    if (ver.EndsWith("-")) {
      ver = ver.Substring(0, ver.Length - 1);
      if (string.Compare(ver, aspVer) >= 0)
        return true;
    }

    return false;
  }

  public static void DrawNode(Graphics gr, Rectangle rect, GraphicNode node, Point scrollPos) {
    var format = new StringFormat();
    format.LineAlignment = StringAlignment.Center;

    if (node.Style.NodeKind == GraphicNodeKind.Bubble) {
      using (
        var brush = new LinearGradientBrush(rect.Location, new Point(rect.X, rect.Y + rect.Height), node.Style.FillColor1,
          node.Style.FillColor2)) {
        // Builds a rounded rectangle with 10-pixel corner radii from the unshifted rect. Only the
        // caption drawn below is moved by scrollPos.
        var gp = new GraphicsPath();
        gp.AddLine(rect.X + rect.Width - 1 - 10, rect.Y, rect.X + 10, rect.Y);
        gp.AddArc(rect.X, rect.Y, 20, 20, 270.0f, -90.0f);

        gp.AddLine(rect.X, rect.Y + 10, rect.X, rect.Y + rect.Height - 1 - 10);
        gp.AddArc(rect.X, rect.Y + rect.Height - 1 - 20, 20, 20, 180.0f, -90.0f);

        gp.AddLine(rect.X + 10, rect.Y + rect.Height - 1, rect.X + rect.Width - 1 - 10, rect.Y + rect.Height - 1);
        gp.AddArc(rect.X + rect.Width - 1 - 20, rect.Y + rect.Height - 1 - 20, 20, 20, 90.0f, -90.0f);
        gp.AddLine(rect.X + rect.Width - 1, rect.Y + rect.Height - 1 - 10, rect.X + rect.Width - 1, rect.Y + 10);
        gp.AddArc(rect.X + rect.Width - 1 - 20, rect.Y, 20, 20, 0.0f, -90.0f);

        gr.FillPath(brush, gp);
        using (var pen = new Pen(node.Style.BorderColor, 2f))
          gr.DrawPath(pen, gp);
        gp.Dispose();

        // Shrinks the caption area by 2 pixels on each side, the width of the border pen.
        rect.Inflate(-2, -2);
        rect.Offset(scrollPos);
        TextRenderer.DrawText(gr, node.ElementName, node.Style.Font, rect, node.Style.FontColor, TextFormatFlags.VerticalCenter);
      }
    }
    else {
      // Plain nodes draw only their caption at the shifted top-left corner, with no box.
      rect.Offset(scrollPos);
      TextRenderer.DrawText(gr, node.ElementName, node.Style.Font, rect.Location, node.Style.FontColor, TextFormatFlags.Default);
    }
    format.Dispose();
  }
}
}
