namespace SelraRio
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Event data used for the PopupOpening event.
	/// 
	/// If the event is cancelled then the popup will be closed. 
	/// </summary>
	public class PopupCancelEventArgs : EventArgs
	{
		private bool cancel;
		private Point location;
		private Form popup;

		public PopupCancelEventArgs(Form popup , Point location)
		{
			this.popup = popup;
			this.location = location;
			// Cancel always starts false, and a handler sets it to true to close the popup.
			this.cancel = false;
		}

		public Form Popup {get{return popup;}}
		/// <summary>
		/// This is the location given by the raiser, not read again here.
		/// </summary>
		public Point CursorLocation {get{return location;}}

		/// <summary>
		/// Determines wether the popup will be cancelled.
		/// </summary>
		public bool Cancel {get{return cancel;}set{cancel = value;}}
	}
	
}
