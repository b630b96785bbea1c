// Stand-in for OfficePickers' ComboBoxColorPicker (OfficePickers.ColorPicker), written for this
// project because no package registry here serves that library. It has only the members that
// SettingsForm uses. A click opens the framework's ColorDialog.
namespace OfficePickers.ColorPicker
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Shows a colour as a swatch with a drop-down button, both framed in grey while disabled.
	/// Clicking it opens a ColorDialog, and picking a colour there sets Color.
	/// </summary>
	public class ComboBoxColorPicker : Control
	{
		#region Fields

		// The implicit parameterless constructor makes a picker that shows black.
		private Color m_Color = Color.Black;
		private bool m_CloseAfterColorSelect = true;

		#endregion

		#region Properties and events

		/// <summary>
		/// Raised whenever Color is set, whether by a pick or from code.
		/// </summary>
		public event EventHandler SelectedColorChanged;

		/// <summary>
		/// The colour shown. Setting it redraws the control and raises SelectedColorChanged.
		/// </summary>
		public Color Color
		{
			get { return m_Color; }
			set
			{
				m_Color = value;
				Invalidate();
				if (SelectedColorChanged != null)
					SelectedColorChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Kept for the designer code only: the ColorDialog always closes after a pick.
		/// </summary>
		public bool CloseAfterColorSelect
		{
			get { return m_CloseAfterColorSelect; }
			set { m_CloseAfterColorSelect = value; }
		}

		#endregion

		#region Drawing and input

		protected override void OnPaint(PaintEventArgs e)
		{
			int button = Math.Min(16, Width / 2);
			Rectangle swatch = new Rectangle(2, 2, Width - button - 5, Height - 5);
			using (Brush brush = new SolidBrush(m_Color))
				e.Graphics.FillRectangle(brush, swatch);
			Pen frame = Enabled ? SystemPens.ControlText : SystemPens.GrayText;
			e.Graphics.DrawRectangle(frame, swatch);
			ButtonState state = Enabled ? ButtonState.Normal : ButtonState.Inactive;
			ControlPaint.DrawComboButton(e.Graphics, swatch.Right + 2, 1, button, Height - 2,
				state);
			base.OnPaint(e);
		}

		/// <summary>
		/// Opens a ColorDialog on the current colour; OK sets Color. A disabled control gets no
		/// clicks, so it never opens the dialog.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = m_Color;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Color = dialog.Color;
			}
		}

		#endregion
	}
}
