/*
 * Draws a thin horizontal divider, 120 by 5 pixels by default, as a brown antialiased line with
 * small notches at both ends on a transparent background. The outline is a cached GraphicsPath.
 * OnPaint builds it on first paint if none exists, and OnStyleChanged rebuilds it after disposing
 * the previous one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelraRio
{
    public class NodeSplitter : PictureBox 
    {
        private GraphicsPath m_Path;

        public NodeSplitter() 
            : base()
        {
            this.Width = 120;
            this.Height = 5;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true); 
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Coordinates come from Width at build time. With Width 120, the middle line runs from x 3
        /// to 117 and the right notch spans x 116 to 119, all within the 5-pixel height.
        /// </summary>
        private void CreateShape()
        {
            if (m_Path != null)
                m_Path.Dispose();
            m_Path = new GraphicsPath();
            m_Path.AddLine(0, 0, 3, 2);
            m_Path.AddLine(0, 4, 3, 2);
            m_Path.AddLine(3, 2, this.Width - 3, 2);
            m_Path.AddLine(this.Width - 4, 2, this.Width - 1, 0);
            m_Path.AddLine(this.Width - 4, 2, this.Width - 1, 4);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if(m_Path == null)
            {
                CreateShape();
            }

            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            pe.Graphics.DrawPath(Pens.Brown, m_Path);
            base.OnPaint(pe);
        }

        protected override void OnStyleChanged(EventArgs e)
        {
            CreateShape();
            base.OnStyleChanged(e);
        }
    }
}
