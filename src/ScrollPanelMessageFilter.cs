using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
	/// <summary>
	/// Scrolls a panel with the mouse wheel while the cursor is over it, even when the focus is
	/// elsewhere (the wheel goes to the focused control). Used for the nodes viewer, so the
	/// diagram scrolls without being clicked first.
	/// </summary>
	public class ScrollPanelMessageFilter : IMessageFilter
	{
		#region Fields ( 2 )

		private const int WM_MOUSEWHEEL = 0x020A;

		private ScrollableControl m_Panel;

		#endregion Fields

		#region Constructors ( 1 )

		/// <param name="panel">A ScrollableControl, such as the NodesViewer.</param>
		public ScrollPanelMessageFilter(Control panel)
		{
			m_Panel = (ScrollableControl)panel;
		}

		#endregion Constructors

		#region Methods ( 1 )

		/// <summary>
		/// Scrolls the panel by the wheel delta in pixels, as ScrollableControl does itself, and
		/// swallows the message. A panel that has the focus or is hidden (another tab) is left to
		/// the usual handling.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			// The filter is never removed, so it outlives its tab: a closed tab's panel has no form
			// left and may be disposed.
			if (m.Msg == WM_MOUSEWHEEL && !m_Panel.Focused && m_Panel.Visible && m_Panel.FindForm() != null &&
				m_Panel.RectangleToScreen(m_Panel.ClientRectangle).Contains(Control.MousePosition))
			{
				// The delta is the high word of WParam, 120 for each notch, positive upwards.
				int delta = (short)((long)m.WParam >> 16);
				Point pos = m_Panel.AutoScrollPosition;
				m_Panel.AutoScrollPosition = new Point(-pos.X, -pos.Y - delta);
				return true;
			}
			return false;
		}

		#endregion Methods
	}
}
