using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
	/// <summary>
	/// Shows a form as a popup of its owner, as the IntelliSense list is shown. It is assigned to
	/// the owner's handle (AssignHandle) to see the owner's messages. The popup closes when the
	/// owner is moved or deactivated, when the popup loses activation, and when a mouse button is
	/// pressed anywhere in the application outside the popup.
	/// </summary>
	public class PopupWindowHelper : NativeWindow, IMessageFilter
	{
		#region Fields ( 8 )

		private const int WM_ACTIVATE = 0x0006;
		private const int WM_WINDOWPOSCHANGED = 0x0047;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_RBUTTONDOWN = 0x0204;
		private const int WM_MBUTTONDOWN = 0x0207;

		private Form m_Popup;
		private Point m_OwnerLocation;
		private Control m_Focused;

		#endregion Fields

		#region Delegates and Events ( 2 )

		/// <summary>
		/// Raised before the popup is shown. Setting Cancel closes the popup instead.
		/// </summary>
		public event PopupCancelEventHandler PopupCancel;

		/// <summary>
		/// Raised after the popup has closed, however it was closed.
		/// </summary>
		public event PopupClosedEventHandler PopupClosed;

		#endregion Delegates and Events

		#region Methods ( 7 )

		/// <summary>
		/// Shows popup at screenLocation, owned by owner, unless a PopupCancel handler cancels it.
		/// </summary>
		public void ShowPopup(Form owner, Form popup, Point screenLocation)
		{
			PopupCancelEventArgs e = new PopupCancelEventArgs(popup, screenLocation);
			if (PopupCancel != null)
				PopupCancel(this, e);
			if (e.Cancel)
			{
				popup.Close();
				return;
			}

			m_Popup = popup;
			m_OwnerLocation = owner.Location;
			// The control that has the focus, within the owner's nested containers.
			m_Focused = owner;
			while (m_Focused is ContainerControl && ((ContainerControl)m_Focused).ActiveControl != null)
				m_Focused = ((ContainerControl)m_Focused).ActiveControl;
			popup.StartPosition = FormStartPosition.Manual;
			popup.Location = screenLocation;
			popup.Deactivate += new EventHandler(popup_Deactivate);
			popup.FormClosed += new FormClosedEventHandler(popup_FormClosed);
			Application.AddMessageFilter(this);
			popup.Show(owner);
		}

		/// <summary>
		/// Closes the popup, if one is shown, and gives the activation back to the owner and the
		/// control that had its focus, as Windows does and Mono does not. PopupClosed is raised as
		/// it closes.
		/// </summary>
		public void ClosePopup()
		{
			ClosePopup(true);
		}

		/// <summary>
		/// Closes the popup, if one is shown. A click elsewhere or another window taking the
		/// activation closes it without giving the focus back.
		/// </summary>
		private void ClosePopup(bool giveFocusBack)
		{
			// Cleared first, as closing deactivates the popup, which calls this again.
			Form popup = m_Popup;
			m_Popup = null;
			if (popup != null)
			{
				popup.Close();
				if (giveFocusBack)
				{
					((Form)Control.FromHandle(Handle)).Activate();
					m_Focused.Focus();
				}
			}
		}

		/// <summary>
		/// A mouse button pressed outside the popup closes it; the click itself goes on.
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if ((m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_MBUTTONDOWN) &&
				m_Popup != null && !m_Popup.Bounds.Contains(Control.MousePosition))
			{
				ClosePopup(false);
			}
			return false;
		}

		/// <summary>
		/// Mono tells a move only by WM_WINDOWPOSCHANGED, which also comes for other changes, so
		/// the owner's location is compared. The owner's deactivation in favour of the popup
		/// (named by LParam on Windows, already active on Mono) leaves the popup open.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			if (m_Popup == null)
				return;
			if (m.Msg == WM_WINDOWPOSCHANGED && Control.FromHandle(Handle).Location != m_OwnerLocation)
			{
				ClosePopup(false);
			}
			else if (m.Msg == WM_ACTIVATE && ((int)(long)m.WParam & 0xFFFF) == 0 &&
				m.LParam != m_Popup.Handle && Form.ActiveForm != m_Popup)
			{
				ClosePopup(false);
			}
		}

		private void popup_Deactivate(object sender, EventArgs e)
		{
			ClosePopup(false);
		}

		private void popup_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_Popup = null;
			Application.RemoveMessageFilter(this);
			if (PopupClosed != null)
				PopupClosed(this, new PopupClosedEventArgs((Form)sender));
		}

		#endregion Methods
	}
}
