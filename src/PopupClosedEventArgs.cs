namespace SelraRio
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Event data used for the PopupClosed event.
	/// </summary>
	public class PopupClosedEventArgs : EventArgs 
	{
		/// <summary>
		/// This is the popup form that closed, fixed at construction.
		/// </summary>
		private Form popup;
		public Form Popup {get{return popup;}}

		public PopupClosedEventArgs(Form popup)
		{
			this.popup = popup; 
		}
	}
}
