/*
 * Paints the button itself instead of leaving it to the system. Mouse events and Selected only
 * update three flags and invalidate. OnPaint then reads those flags to pick the gradient pair,
 * swaps the pair while pressed, and draws the optional frame and the centred text. The highlight
 * colours are used only while the control is enabled.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A flat button painted with a vertical gradient from Color1 to Color2; under the mouse, or
    /// while Selected, it uses HLcolor1 to HLcolor2, and pressed it shows the gradient reversed.
    /// </summary>
    public class FlatButton : Button
    {
        private bool mHover = false;
        private bool mPressed = false;
        private bool mSelected = false;

        public FlatButton()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering hands all drawing to
            // OnPaint without flicker. ResizeRedraw repaints on every size change, since the
            // gradient is stretched over the whole client area.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Color1 = Color.Gainsboro;
            Color2 = Color.DimGray;
            HLcolor1 = Color.White;
            HLcolor2 = Color.Silver;
        }

        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Color HLcolor1 { get; set; }
        public Color HLcolor2 { get; set; }

        /// <summary>
        /// Draws a one-pixel frame along the button's bounds.
        /// </summary>
        public bool MarginBound { get; set; }

        /// <summary>
        /// A selected button keeps the highlight colours.
        /// </summary>
        public bool Selected
        {
            get { return mSelected; }
            set
            {
                mSelected = value;
                Invalidate();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mHover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mHover = false;
            // Leaving also drops the pressed state, so dragging out with the button held does not
            // leave the reversed gradient showing.
            mPressed = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mPressed = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A release of any mouse button clears the pressed state, though only a left press
            // sets it.
            mPressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            g.Clear(Parent != null ? Parent.BackColor : BackColor);
            if (rect.Width <= 0 || rect.Height <= 0)
                return;

            bool highlight = Enabled && (mHover || mSelected);
            Color c1 = highlight ? HLcolor1 : Color1;
            Color c2 = highlight ? HLcolor2 : Color2;
            // Pressing swaps the pair, so with the defaults a highlighted White over Silver
            // becomes Silver over White.
            if (mPressed)
            {
                Color t = c1;
                c1 = c2;
                c2 = t;
            }

            using (LinearGradientBrush brush = new LinearGradientBrush(rect, c1, c2, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, rect);
            }

            if (MarginBound)
            {
                using (Pen pen = new Pen(c2))
                {
                    // Width and height are reduced by one because DrawRectangle covers one pixel
                    // more than its size, which would put the right and bottom lines outside the
                    // client area. The frame takes the gradient's end colour.
                    g.DrawRectangle(pen, 0, 0, rect.Width - 1, rect.Height - 1);
                }
            }

            // Disabled text is drawn in the system gray, and WordBreak lets long captions wrap
            // inside the button.
            Color fore = Enabled ? ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(g, Text, Font, rect, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }
}
