using System.Drawing;
using System.Windows.Forms;

namespace SelraRio.GraphicNodes
{
	/// <summary>
	/// Paints one GraphicNode over its whole area: the floating copy of a dragged node in
	/// NodesViewer, and the style preview in SettingsForm.
	/// </summary>
	public class DragNodeControl : Control
	{
		#region Fields

		private GraphicNode m_GraphicNode;

		#endregion

		#region Constructors

		public DragNodeControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public DragNodeControl(GraphicNode node) : this()
		{
			m_GraphicNode = node;
		}

		#endregion

		#region Properties

		public GraphicNode GraphicNode
		{
			get { return m_GraphicNode; }
			set { m_GraphicNode = value; Invalidate(); }
		}

		#endregion

		/// <summary>
		/// Nothing is drawn while there is no node or the node has no style.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_GraphicNode != null && m_GraphicNode.Style != null)
			{
				NodesUtility.DrawNode(e.Graphics, ClientRectangle, m_GraphicNode, Point.Empty);
			}
		}
	}
}
