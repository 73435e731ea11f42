/*
 * Draws a breadcrumb step as an arrow-shaped button. The same polygon from GetOutline sets the
 * control's Region whenever the size or Flatleft changes, so clicks and overlap follow the arrow.
 * OnPaint fills that polygon with a vertical gradient, outlines it in gray, and centres the text
 * between the notch and the point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A breadcrumb step: a button shaped as an arrow pointing right, with a notch on its left
    /// where the previous step's point fits (no notch when Flatleft). Filled with a vertical
    /// gradient from Color1 to Color2.
    /// </summary>
    public class ArrowButton : Button
    {
        /// <summary>
        /// Depth in pixels of both the right point and the left notch.
        /// </summary>
        private const int ARROW = 10;
        private bool mFlatleft = false;

        public ArrowButton()
        {
            // With UserPaint, OnPaint draws the whole face; ResizeRedraw repaints it after every
            // resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Color1 = Color.Silver;
            Color2 = Color.White;
        }

        public Color Color1 { get; set; }
        public Color Color2 { get; set; }

        public bool Flatleft
        {
            get { return mFlatleft; }
            set
            {
                mFlatleft = value;
                UpdateShape();
                Invalidate();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateShape();
        }

        /// <summary>
        /// For w 100 and h 30 the points are (0,0), (90,0), (100,15), (90,30), (0,30) and (10,15).
        /// With Flatleft the last point is (0,15), on the left edge, so there is no notch.
        /// </summary>
        private GraphicsPath GetOutline(int w, int h)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(new Point[] {
                new Point(0, 0), new Point(w - ARROW, 0), new Point(w, h / 2),
                new Point(w - ARROW, h), new Point(0, h),
                new Point(mFlatleft ? 0 : ARROW, h / 2) });
            return path;
        }

        /// <summary>
        /// The control's region follows the outline, so overlapping steps show through the notch.
        /// </summary>
        private void UpdateShape()
        {
            // A control too small to hold the point keeps its previous region.
            if (Width <= ARROW || Height <= 0)
                return;
            using (GraphicsPath path = GetOutline(Width, Height))
            {
                Region = new Region(path);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            if (rect.Width <= ARROW || rect.Height <= 0)
                return;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The outline is one pixel smaller than the client area so its right and bottom pen
            // strokes stay inside the control.
            using (GraphicsPath path = GetOutline(rect.Width - 1, rect.Height - 1))
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color1, Color2, LinearGradientMode.Vertical))
            {
                g.FillPath(brush, path);
                g.DrawPath(Pens.Gray, path);
            }

            // For width 100 with a notch, the text box starts at x 10 and is 80 wide. With
            // Flatleft it starts at 0 and is 90 wide.
            Rectangle text = new Rectangle(mFlatleft ? 0 : ARROW, 0, rect.Width - ARROW - (mFlatleft ? 0 : ARROW), rect.Height);
            TextRenderer.DrawText(g, Text, Font, text, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
