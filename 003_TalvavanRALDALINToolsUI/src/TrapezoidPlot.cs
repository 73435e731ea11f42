/*
 * Draws a range as a trapezoid over configurable axes and lets the user drag its corners.
 * ConfigPlot sets the axis ranges and the base, while LoadData and SetTop set the shape, and each
 * of them invalidates. OnPaint rebuilds everything from the fields through Corners and the Map
 * functions. Mouse down picks the nearest corner, mouse move turns the pointer's x back into a
 * value and updates Min, Max or Offset within limits, and mouse up raises PlotChanged once for the
 * whole drag.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A range with soft edges, drawn as a trapezoid: its feet stand on the base line at Min and
    /// Max, its flat top (at height Top) runs from Min + Offset to Max - Offset. An edge turned
    /// off (LeftEdge/RightEdge false) is a step at the foot instead of a slope. The feet and the
    /// top corners can be dragged while the plot is enabled; PlotChanged is raised when a drag
    /// changed the range.
    /// </summary>
    public class TrapezoidPlot : UserControl
    {
        #region variable
        /// <summary>
        /// Margins around the plot area: 35 on the left for the vertical labels and 20 below for
        /// the horizontal ones.
        /// </summary>
        private Padding mPad = new Padding(35, 10, 10, 20);
        /// <summary>
        /// Only its Y is used, as the height of the base line and the feet.
        /// </summary>
        private Point mBase = new Point(0, 0);
        private int mMinX = 0;
        private int mMaxX = 100;
        private int mMinY = 0;
        private int mMaxY = 100;
        private bool mShowBase = false;
        private int mTop = 100;
        private int mMin = 0;
        private int mMax = 100;
        private int mOffset = 0;
        /// <summary>
        /// The index into Corners of the corner being dragged, or -1 when none is.
        /// </summary>
        private int mDrag = -1;
        /// <summary>
        /// Whether the current drag changed the data, so that PlotChanged is raised only then.
        /// </summary>
        private bool mChanged = false;
        #endregion

        public TrapezoidPlot()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            LeftEdge = true;
            RightEdge = true;
            AxisColor = Color.Silver;
        }

        #region properties
        public event EventHandler PlotChanged;

        public Color AxisColor { get; set; }

        public bool LeftEdge { get; set; }
        public bool RightEdge { get; set; }

        public int Min
        {
            get { return mMin; }
            set { mMin = value; Invalidate(); }
        }

        public int Max
        {
            get { return mMax; }
            set { mMax = value; Invalidate(); }
        }

        public int Offset
        {
            get { return mOffset; }
            set { mOffset = value; Invalidate(); }
        }
        #endregion

        #region public method
        /// <summary>
        /// The axes run between the corners topPt and bottomPt; the feet stand on basePt.Y, and
        /// with showBase the base line is drawn across the plot and labelled.
        /// </summary>
        public void ConfigPlot(Point basePt, Point topPt, Point bottomPt, bool showBase)
        {
            mBase = basePt;
            // Minimum and maximum are taken per axis, so the two corners may be given in either
            // order.
            mMinX = Math.Min(topPt.X, bottomPt.X);
            mMaxX = Math.Max(topPt.X, bottomPt.X);
            mMinY = Math.Min(topPt.Y, bottomPt.Y);
            mMaxY = Math.Max(topPt.Y, bottomPt.Y);
            mShowBase = showBase;
            Invalidate();
        }

        public void LoadData(int offset, int min, int max)
        {
            mOffset = offset;
            mMin = min;
            mMax = max;
            Invalidate();
        }

        /// <summary>
        /// Height of the flat top, on the vertical axis.
        /// </summary>
        public void SetTop(int top)
        {
            mTop = top;
            Invalidate();
        }

        public void UpdatePlot()
        {
            Invalidate();
        }
        #endregion

        #region mapping
        private Rectangle PlotRect
        {
            get
            {
                return new Rectangle(mPad.Left, mPad.Top,
                    ClientRectangle.Width - mPad.Left - mPad.Right,
                    ClientRectangle.Height - mPad.Top - mPad.Bottom);
            }
        }

        private float MapX(double v)
        {
            Rectangle r = PlotRect;
            // A linear map from the value range onto the plot area, with the span kept at least 1
            // so it never divides by zero. With an X range of 0..360 and an area at left 35 and
            // width 350, the value 180 maps to 35 + 0.5 × 350 = 210.
            return r.Left + (float)((v - mMinX) / Math.Max(mMaxX - mMinX, 1) * r.Width);
        }

        private float MapY(double v)
        {
            Rectangle r = PlotRect;
            // Screen y grows downward, so values are measured up from the bottom of the area.
            return r.Bottom - (float)((v - mMinY) / Math.Max(mMaxY - mMinY, 1) * r.Height);
        }

        private int UnmapX(float x)
        {
            Rectangle r = PlotRect;
            return (int)Math.Round(mMinX + (x - r.Left) / Math.Max(r.Width, 1) * (mMaxX - mMinX));
        }

        /// <summary>
        /// Left foot, left top corner, right top corner, right foot.
        /// </summary>
        private PointF[] Corners()
        {
            // The base is clamped into the vertical range so the feet stay in view. With Min 20,
            // Max 80 and Offset 10, the feet are at 20 and 80 and the top runs from 30 to 70. With
            // LeftEdge off, the left top corner sits at 20 instead, which makes a vertical step.
            float yb = MapY(Math.Min(Math.Max(mBase.Y, mMinY), mMaxY));
            float yt = MapY(mTop);
            return new PointF[] {
                new PointF(MapX(mMin), yb),
                new PointF(MapX(LeftEdge ? mMin + mOffset : mMin), yt),
                new PointF(MapX(RightEdge ? mMax - mOffset : mMax), yt),
                new PointF(MapX(mMax), yb) };
        }
        #endregion

        #region paint
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle r = PlotRect;
            if (r.Width <= 0 || r.Height <= 0)
                return;

            g.SmoothingMode = SmoothingMode.AntiAlias;
            PointF[] pts = Corners();
            using (Pen axis = new Pen(AxisColor))
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawLine(axis, r.Left, r.Top, r.Left, r.Bottom);
                // The horizontal axis is drawn at the base height, not at the bottom of the area.
                g.DrawLine(axis, r.Left, pts[0].Y, r.Right, pts[0].Y);

                StringFormat right = new StringFormat();
                right.Alignment = StringAlignment.Far;
                right.LineAlignment = StringAlignment.Center;
                g.DrawString(mMaxY.ToString(), Font, text, new RectangleF(0, r.Top - 10, r.Left - 3, 20), right);
                g.DrawString(mMinY.ToString(), Font, text, new RectangleF(0, r.Bottom - 10, r.Left - 3, 20), right);
                if (mShowBase)
                {
                    g.DrawString(mBase.Y.ToString(), Font, text, new RectangleF(0, pts[0].Y - 10, r.Left - 3, 20), right);
                }
                g.DrawString(mMinX.ToString(), Font, text, r.Left, r.Bottom + 2);
                string maxX = mMaxX.ToString();
                g.DrawString(maxX, Font, text, r.Right - g.MeasureString(maxX, Font).Width, r.Bottom + 2);
            }

            Color color = Color.DodgerBlue;
            using (Brush fill = new SolidBrush(Color.FromArgb(80, color)))
            using (Pen pen = new Pen(color, 2))
            {
                g.FillPolygon(fill, pts);
                // An open polyline through the four corners, so no line is drawn along the base
                // between the feet.
                g.DrawLines(pen, pts);
                if (Enabled)
                {
                    foreach (PointF p in pts)
                    {
                        g.FillRectangle(Brushes.White, p.X - 3, p.Y - 3, 6, 6);
                    }
                }
            }
        }
        #endregion

        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left)
                return;

            PointF[] pts = Corners();
            float best = 8;
            mDrag = -1;
            for (int i = 0; i < pts.Length; i++)
            {
                // Vertical distance counts a quarter, so a click 2 pixels to the side of a corner
                // and 20 below scores 2 + 5 = 7 and still picks it. The nearest corner under 8
                // wins, and on a tie the earlier one is kept.
                float d = Math.Abs(pts[i].X - e.X) + Math.Abs(pts[i].Y - e.Y) / 4;
                if (d < best)
                {
                    best = d;
                    mDrag = i;
                }
            }
            mChanged = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mDrag < 0)
                return;

            int v = UnmapX(e.X);
            int half = (mMax - mMin) / 2;
            int min = mMin, max = mMax, offset = mOffset;
            switch (mDrag)
            {
                case 0:
                    // The left foot moves Min, which stays at or right of the axis start and at
                    // least twice Offset short of Max, so the top never gets a negative width.
                    min = Math.Min(Math.Max(v, mMinX), mMax - 2 * mOffset);
                    break;
                case 1:
                    // Both top corners share one Offset, so dragging either moves the other
                    // symmetrically. Offset is kept from 0 to half the range: Min 20 and Max 80
                    // allow up to 30, where the top shrinks to the point 50.
                    offset = Math.Min(Math.Max(v - mMin, 0), half);
                    break;
                case 2:
                    offset = Math.Min(Math.Max(mMax - v, 0), half);
                    break;
                case 3:
                    // The mirror of the left foot: Max stays within the axis end and at least
                    // twice Offset past Min.
                    max = Math.Max(Math.Min(v, mMaxX), mMin + 2 * mOffset);
                    break;
            }
            // LoadData repaints, and the change is recorded only when a value actually moved.
            if (min != mMin || max != mMax || offset != mOffset)
            {
                LoadData(offset, min, max);
                mChanged = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mDrag = -1;
            if (mChanged && PlotChanged != null)
            {
                // Raised once per drag on release, not on every move.
                PlotChanged(this, EventArgs.Empty);
            }
            mChanged = false;
        }
        #endregion
    }
}
