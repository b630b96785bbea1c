// Stand-in for the DockPanelSuite theme packages (ThemeVS2005, ThemeVS2012, ThemeVS2015), which no
// registry here serves. DockPanelSuite 3.1.1 itself is the real package, but its only theme is
// internal and a DockPanel that keeps it refuses to show any content.
using System.Drawing;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	/// <summary>
	/// A plain theme: the factories of DockPanelSuite's built-in theme, except for the auto-hide
	/// strip, whose default covers the whole panel under Mono and hides the docked windows, and
	/// the pane caption, whose default is 0 px high and leaves a pane without title or close button.
	/// </summary>
	public class PlainTheme : ThemeBase
	{
		#region Constructors ( 1 )

		public PlainTheme()
		{
			using (DockPanel panel = new DockPanel())
			{
				DockPanelExtender from = panel.Theme.Extender;
				Extender.DockPaneFactory = from.DockPaneFactory;
				Extender.DockPaneSplitterControlFactory = from.DockPaneSplitterControlFactory;
				Extender.WindowSplitterControlFactory = from.WindowSplitterControlFactory;
				Extender.FloatWindowFactory = from.FloatWindowFactory;
				Extender.DockWindowFactory = from.DockWindowFactory;
				Extender.DockPaneStripFactory = from.DockPaneStripFactory;
				Extender.AutoHideWindowFactory = from.AutoHideWindowFactory;
				Extender.PaneIndicatorFactory = from.PaneIndicatorFactory;
				Extender.PanelIndicatorFactory = from.PanelIndicatorFactory;
				Extender.DockOutlineFactory = from.DockOutlineFactory;
				Extender.DockIndicatorFactory = from.DockIndicatorFactory;
			}
			Extender.AutoHideStripFactory = new EmptyAutoHideStripFactory();
			Extender.DockPaneCaptionFactory = new PlainDockPaneCaptionFactory();
		}

		#endregion Constructors

		#region Nested Classes ( 4 )

		private class EmptyAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
		{
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
			{
				return new EmptyAutoHideStrip(panel);
			}
		}

		/// <summary>
		/// An auto-hide strip with no tabs that always stays 0×0.
		/// </summary>
		private class EmptyAutoHideStrip : AutoHideStripBase
		{
			public EmptyAutoHideStrip(DockPanel panel) : base(panel)
			{
			}

			protected override Rectangle GetTabBounds(Tab tab)
			{
				return Rectangle.Empty;
			}

			protected override IDockContent HitTest(Point point)
			{
				return null;
			}

			protected override int MeasureHeight()
			{
				return 0;
			}

			protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
			{
				base.SetBoundsCore(x, y, 0, 0, specified);
			}
		}

		private class PlainDockPaneCaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
		{
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
			{
				return new PlainDockPaneCaption(pane);
			}
		}

		/// <summary>
		/// A caption with the active content's TabText and a close button, which closes the content
		/// as DockContent.Close does (a content with HideOnClose is hidden). A Label serves as the
		/// button, since Mono draws no text on a Button this low.
		/// </summary>
		private class PlainDockPaneCaption : DockPaneCaptionBase
		{
			public PlainDockPaneCaption(DockPane pane) : base(pane)
			{
				BackColor = SystemColors.ControlDark;
				ForeColor = SystemColors.ControlLightLight;
				Label close = new Label();
				close.Text = "x";
				close.TextAlign = ContentAlignment.MiddleCenter;
				close.Dock = DockStyle.Right;
				close.Width = MeasureHeight();
				close.Click += delegate
				{
					// Mono leaves the focus in a control it hides, which then gets no Leave before
					// it is shown again (a search box comes back without its placeholder, 0 px
					// wide): the focus goes to the dock panel first.
					if (DockPane.ContainsFocus)
						DockPane.DockPanel.Focus();
					DockPane.CloseActiveContent();
				};
				Controls.Add(close);
			}

			protected override int MeasureHeight()
			{
				return Font.Height + 6;
			}

			protected override void OnRefreshChanges()
			{
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - Height - 4, Height),
					ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		#endregion Nested Classes
	}
}
