/*
 * Draws a bar chart: a left and a bottom axis inside fixed padding, with the top value and 0
 * written left of the vertical axis. Each added point gets one bar in an equal-width slot,
 * spanning from the point's X to its Y on a scale from 0 to the rounded-up largest value. AddBar,
 * Clear and Highight change the stored state and request a repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Bars side by side in the order added, each reaching on the value axis from its point's X
    /// to its point's Y, in its own colour. The axis runs from 0 to the largest value rounded up.
    /// A highlighted chart is framed.
    /// </summary>
    public class BarChart : UserControl
    {
        /// <summary>
        /// The 35-pixel left padding holds the axis labels.
        /// </summary>
        private Padding mPad = new Padding(35, 10, 10, 10);
        /// <summary>
        /// mBars and mColors always have the same length; the bar at index i is filled with
        /// mColors[i].
        /// </summary>
        private List<PointF> mBars = new List<PointF>();
        private List<Color> mColors = new List<Color>();
        private bool mHighlight = false;

        public BarChart()
        {
            // Double-buffered, self-painted and redrawn on resize, so the whole chart is drawn in
            // OnPaint.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            AxisColor = Color.Silver;
        }

        public Color AxisColor { get; set; }

        public void AddBar(PointF bar, Color color)
        {
            mBars.Add(bar);
            mColors.Add(color);
            Invalidate();
        }

        public void Clear()
        {
            mBars.Clear();
            mColors.Clear();
            Invalidate();
        }

        public void Highight(bool highlight)
        {
            mHighlight = highlight;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle r = new Rectangle(mPad.Left, mPad.Top,
                ClientRectangle.Width - mPad.Left - mPad.Right,
                ClientRectangle.Height - mPad.Top - mPad.Bottom);
            // A control too small for the plot area shows only the cleared background.
            if (r.Width <= 0 || r.Height <= 0)
                return;

            // Starting at 1 keeps the scale above zero when there are no bars or only values below
            // 1. For example, a largest value of 3.2 rounds up to an axis top of 4.
            float max = 1;
            foreach (PointF p in mBars)
            {
                max = Math.Max(max, Math.Max(p.X, p.Y));
            }
            max = (float)Math.Ceiling(max);

            using (Pen axis = new Pen(AxisColor))
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawLine(axis, r.Left, r.Top, r.Left, r.Bottom);
                g.DrawLine(axis, r.Left, r.Bottom, r.Right, r.Bottom);

                StringFormat right = new StringFormat();
                right.Alignment = StringAlignment.Far;
                right.LineAlignment = StringAlignment.Center;
                g.DrawString(max.ToString(), Font, text, new RectangleF(0, r.Top - 10, r.Left - 3, 20), right);
                g.DrawString("0", Font, text, new RectangleF(0, r.Bottom - 10, r.Left - 3, 20), right);
            }

            if (mBars.Count > 0)
            {
                // With r.Width 301 and three bars, each slot is 100 wide and each bar 70, centred
                // with 15 pixels on either side.
                float slot = (float)(r.Width - 1) / mBars.Count;
                float width = Math.Max(slot * 0.7f, 1);
                for (int i = 0; i < mBars.Count; i++)
                {
                    // Negative ends are clamped to 0. With r.Height 200 and max 4, a bar (1, 3)
                    // runs from 50 to 150 pixels above the bottom, a rectangle 100 high.
                    float y0 = r.Bottom - Math.Max(mBars[i].X, 0) / max * r.Height;
                    float y1 = r.Bottom - Math.Max(mBars[i].Y, 0) / max * r.Height;
                    float x = r.Left + 1 + slot * i + (slot - width) / 2;
                    using (Brush b = new SolidBrush(mColors[i]))
                    {
                        g.FillRectangle(b, x, Math.Min(y0, y1), width, Math.Abs(y0 - y1));
                    }
                }
            }

            if (mHighlight)
            {
                using (Pen pen = new Pen(Color.DodgerBlue, 2))
                {
                    g.DrawRectangle(pen, 1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
                }
            }
        }
    }
}
