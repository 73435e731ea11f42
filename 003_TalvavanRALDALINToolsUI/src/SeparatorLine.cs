/*
 * A custom-painted control that draws a horizontal two-tone rule: a 2-pixel line in ForeColor at
 * half the control's height, with a 1-pixel darker line one pixel below it. Background erasing is
 * suppressed and OnPaint clears the surface itself, with double buffering, so each repaint is a
 * single pass.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Talvavan.RALDALIN.Tools.CIE;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class SeparatorLine : UserControl
    {
        bool mVertical = false;

        public SeparatorLine()
        {
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
        }

        public bool Vertical
        {
            get
            {
                return mVertical;
            }
            set
            {
                mVertical = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Left empty on purpose: OnPaint fills the whole area with BackColor itself, so a separate
        /// erase here would only add flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            Rectangle r = this.ClientRectangle;
            Color c = this.ForeColor;
            Converter conv = Converter.Get();
            // The shadow colour is ForeColor darkened by the shared Converter, using an amount of
            // 20.
            Color cShadow = conv.Darken(c, 20);

            // Halving the height puts r.Bottom at the vertical middle. For example, a
            // 10-pixel-high control draws the main line at y=5 and the shadow at y=6.
            r.Height = this.Height / 2;
            using (Pen pen = new Pen(c))
            {
                pen.Width = 2.0f;
                g.DrawLine(pen,
                           r.Left, r.Bottom,
                           r.Right, r.Bottom);
            }
            using (Pen shadowPen = new Pen(cShadow))
            {
                shadowPen.Width = 1.0f;
                g.DrawLine(shadowPen,
                          r.Left + 1, r.Bottom + 1,
                          r.Right, r.Bottom + 1);
            }
        }
    }
}
