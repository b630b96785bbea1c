/*
 * Draws a small expand/collapse box for a graphic node, with a minus sign when expanded and a plus
 * sign when collapsed. The border is dark gray normally and black while the mouse is over the box.
 * Setting Collapsed and moving the mouse in or out both update state and request a repaint. The
 * control holds this state and draws it; it does not react to clicks itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelraRio
{
    public class NodeCollapser : Control
    {
        private GraphicNode nodeToCollapse;
        private bool collapsed;
        private bool isMouseOver;
    
        public GraphicNode NodeToCollapse
        {
            get
            {
                return this.nodeToCollapse;
            }
            set
            {
                this.nodeToCollapse = value;
            }
        }

        public bool Collapsed
        {
            get
            {
                return this.collapsed;
            }
            set
            {
                this.collapsed = value;
                // Without this Invalidate, the plus or minus sign would keep showing the old state
                // until something else caused a repaint.
                this.Invalidate();
            }
        }

        public NodeCollapser()
        {
            // Double buffering prevents flicker, since the whole box is repainted on every hover
            // change.
            this.DoubleBuffered = true;
            this.Width = 9;
            this.Height = 9;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.isMouseOver = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.isMouseOver = false;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            Color penColor = (this.isMouseOver) ? Color.Black : Color.DarkGray;
            Pen p = new Pen(penColor, 1f);
            // The visible area is filled with white first, so the signs from the previous state
            // are erased.
            g.FillRectangle(Brushes.White, g.VisibleClipBounds);
            // The right and bottom border lines sit at Width - 1 and Height - 1, which are the
            // last visible pixel column and row.
            g.DrawLine(p, 0, 0, 0, this.Height);
            g.DrawLine(p, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            g.DrawLine(p, this.Width - 1, this.Height - 1, this.Width - 1, 0);
            g.DrawLine(p, this.Width, 0, 0, 0);

            // The horizontal bar is always drawn. At the default 9 by 9 size, it runs from x 2 to
            // x 6 at y 4. When collapsed, a vertical bar is added from y 2 to y 6 at x 4, which
            // turns the minus into a plus.
            g.DrawLine(p, 2, this.Height / 2, this.Width - 3, this.Height / 2);
            if (this.collapsed)
            {
                g.DrawLine(p, this.Width / 2, 2, this.Width / 2, this.Height - 3);
            }
            // The pen is created on each paint, so it is disposed here; the shared Brushes.White
            // is left alone.
            p.Dispose();
        }
    }
}
