/*
 * Draws a 17-node luminance table as a log-log chart in a WinForms control. Both axes span
 * exponents -4 to 4, so every data coordinate is log10 of a luminance. InitializeCurve builds the
 * nodes from the default table of the HDR class. UpdateCurve copies each node's log values into
 * the target and out point arrays. OnPaint draws the decade grid and, once flagRender is set, the
 * curves, the limit lines and the selected node. Grid and data both go through MapPoint, so
 * changing the range fields or the padding moves them together.
 */
using Talvavan.RALDALIN.Tools.CIE;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class HDRPlot : UserControl
    {
        /// <summary>
        /// This format is shared, and OnPaintGrid rewrites its alignment before each label pass.
        /// The settings made in the constructor therefore only hold until the first paint.
        /// </summary>
        StringFormat mFmt;
        private string mText = "";
        private bool flagRender = false;
        private bool mAllowClick = false;

        /// <summary>
        /// Left, top, right and bottom margins in pixels. MapPoint and MapXY subtract them from the
        /// client size, so the default 433x287 control has a plot area of 373x237.
        /// </summary>
        protected Padding mPadding = new Padding(30, 20, 30, 30);

        //data member
        private double mMinX = -4;
        /// <summary>
        /// The data range is in log10 units on both axes, so -4..4 covers 0.0001 to 10000. The
        /// paint code also hardcodes -4 and 4 for its full-width lines.
        /// </summary>
        private double mMaxX = 4;
        private double mMinY = -4;
        private double mMaxY = 4;

        /// <summary>
        /// mTargetCurve and mOutCurve are index-aligned with mLut. They hold (InLog, TargetLog) and
        /// (InLog, OutLog) for each node after UpdateCurve.
        /// </summary>
        private HDRLutNode[] mLut = null;
        private PointF[] mTargetCurve = null;
        // current LUT
        private PointF[] mOutCurve = null;
        /// <summary>
        /// Starts at 0, so the first node is highlighted until HighlightNode picks another.
        /// </summary>
        private int mSelectedIndex = 0;

        public HDRPlot()
        {
            // InitializeCurve overwrites TargetLmax through SetPanelMaxLumin before any paint, so
            // this 4 never reaches the chart.
            TargetLmax = 4;
            TargetLmin = 4;
            ShowOutCurve = false;

            InitializeComponent();
            // Every pixel position depends on the client size, so ResizeRedraw repaints the whole
            // control on resize instead of only the newly exposed area.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mFmt = new StringFormat();

            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;
            mFmt.FormatFlags = StringFormatFlags.NoWrap;

            InitializeCurve();
        }

        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return mText; }
            set
            {
                mText = value;
                this.Invalidate();
            }
        }

        public bool AllowClick
        {
            set
            {
                mAllowClick = value;
            }
        }

        private float Lmin { get; set; }

        private float Lmax { get; set; }

        private float TargetLmin { get; set; }

        private float TargetLmax { get; set; }

        #region render

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            HitTest();
        }

        private void HitTest()
        {
            if (!mAllowClick || !this.Enabled)
                return;

            PointF pts = PointToClient(Cursor.Position);

            float x = 0;
            float y = 0;

            MapXY(pts, ref x, ref y);
            x = (float)Clip(x, mMinX, mMaxX);
            y = (float)Clip(y, mMinY, mMaxY);
        }

        [System.ComponentModel.Browsable(false)]
        public Padding GraphPadding
        {
            set { mPadding = value; }
            get { return mPadding; }
        }

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself. With double buffering, this
        /// avoids erasing the background twice per frame.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.Clear(this.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            OnPaintGrid(g);

            // flagRender is only set at the end of InitializeCurve. Before that, the point arrays
            // are not filled, and only the grid is drawn.
            if (flagRender)
            {
                OnPaintData(g);
            }
        }

        protected virtual void OnPaintGrid(Graphics g)
        {
            // axisX starts as the left padding strip spanning the plot height. axisY starts as the
            // bottom padding strip beginning at axisX's right edge.
            RectangleF axisX = new RectangleF(0, mPadding.Top, mPadding.Left, ClientRectangle.Height - mPadding.Top - mPadding.Bottom);
            RectangleF axisY = new RectangleF(axisX.Right, axisX.Bottom, ClientRectangle.Width - mPadding.Left - mPadding.Right, mPadding.Bottom);

            PointF zeroPoint;

            zeroPoint = new PointF();

            MapPoint(0, 0, ref zeroPoint);

            // Both strips are moved to the data origin. The horizontal axis sits at log y 0 and
            // the vertical axis 2 px left of log x 0, so tick labels run through the middle of the
            // chart. At the default size the origin maps to (216.5, 138.5), putting the vertical
            // axis line at x 214.5.
            axisY.Y = zeroPoint.Y;
            axisX.Width = zeroPoint.X - 2;

            // draw base
            float rD = axisY.Right;
            float tD = axisX.Top;
            RectangleF rect;

            rect = new RectangleF();

            Brush t = null;

            // This one brush colours both the axis pen and the label text: white while enabled,
            // light gray while disabled.
            if (this.Enabled)
            {
                t = new SolidBrush(Color.White);
            }
            else
            {
                t = new SolidBrush(Color.LightGray);
            }

            Pen penBlack = new Pen(t);
            penBlack.Width = 1;
            Pen penBaseLine = new Pen(Color.Gray, 1);
            penBaseLine.DashStyle = DashStyle.Dot;
            penBaseLine.DashCap = DashCap.Round;

            Pen penBase = new Pen(Color.Gray, 1);
            // horizontal

            double min = mMinX;
            double max = mMaxX;
            double sx = mMinX;
            double sy = mMinY;
            double dp = 1;
            int k = 0;
            float baseline = axisY.Y;
            float textBase = axisY.Y;

            double v = min;

            rect.Width = 100;
            rect.Height = 20;

            mFmt.Alignment = StringAlignment.Center;
            mFmt.LineAlignment = StringAlignment.Near;

            String str = string.Empty;
            String yStr = string.Empty;
            PointF pt = new PointF();
            double nx = mMinX; // x value
            double ny = mMinY; // y value
            float cmp = axisY.X;
            Font fnt = new Font(this.Font.FontFamily, 8);

            // Each decade gets a labelled dotted line at its power of ten, then dotted lines at
            // further multiples of it, giving a log grid. The loop stops once a mapped x reaches
            // the right edge of the plot. MapPoint clips to the client area, so the loop always
            // ends.
            while (cmp < rD)
            {
                // Trace from k=0: v=-4 and dp=1 give 0.0001. Each minor step raises dp. At k=10,
                // dp is 10, so val is 10 x 0.0001 = 0.001, which is labelled, and v then moves to
                // -3 with dp reset to 1.
                double val = dp * Math.Pow(10, v);

                nx = Math.Log(val, 10);
                MapPoint(nx, ny, ref pt);
                cmp = pt.X;
                if (k % 10 == 0)
                {
                    baseline = textBase - 6;
                    rect.X = cmp - rect.Width / 2 + 5;
                    rect.Y = textBase + 2;
                    // v is updated after val has been computed. Ten iterations make one decade, so
                    // k/10 is the exponent offset for the following steps.
                    v = min + k / (double)10;
                    str = val.ToString();
                    g.DrawLine(penBaseLine, cmp, axisX.Top, cmp, axisX.Bottom);
                    g.DrawString(str, fnt, t, rect, mFmt);
                    dp = 1;
                }
                else
                {
                    baseline = textBase - 4;
                    dp += 1;
                    g.DrawLine(penBaseLine, cmp, axisX.Top, cmp, axisX.Bottom);
                }
                k++;
            }

            // vertical

            k = 0;
            textBase = axisX.Right;
            double dp2 = 1;
            v = sx;

            mFmt.Alignment = StringAlignment.Far;
            mFmt.LineAlignment = StringAlignment.Center;
            nx = min;
            ny = sx;
            cmp = axisX.Bottom;
            // Mirrors the horizontal pass, walking up from the bottom. x stays fixed at min
            // because only the mapped Y is used.
            while (cmp > tD)
            {
                double val = dp2 * Math.Pow(10, v);
                ny = Math.Log(val, 10);
                MapPoint(nx, ny, ref pt);
                cmp = pt.Y;
                if (k % 10 == 0)
                {
                    baseline = textBase + 6;
                    rect.X = textBase - rect.Width - 1;
                    rect.Y = cmp - rect.Height / 2 + 2;
                    v = sx + k / (double)10;
                    yStr = val.ToString();
                    // v already holds the next exponent here, so labels for values up to 1 (from
                    // 0.001 through 1) are raised 2 px. Labels from 10 upward are not. The small
                    // threshold lets an exponent of 0 count.
                    if (v < 0.00001)
                    {
                        rect.Y -= 2;
                    }
                    g.DrawLine(penBaseLine, axisY.Left, cmp, rD, cmp);
                    g.DrawString(yStr, fnt, t, rect, mFmt);
                    dp2 = 1;
                }
                else
                {
                    baseline = textBase + 4;
                    dp2 += 1;
                    g.DrawLine(penBaseLine, axisY.Left, cmp, rD, cmp);
                }
                k++;
            }

            // The axes are drawn after the dotted grid so they stay on top of it.
            g.DrawLine(penBlack, axisY.Left, axisY.Y, rD, axisY.Y);
            g.DrawLine(penBlack, axisX.Right, tD, axisX.Right, axisX.Bottom);
            t.Dispose();
            penBlack.Dispose();
            penBaseLine.Dispose();
            penBase.Dispose();
        }

        private void OnPaintData(Graphics g)
        {
            if (mTargetCurve == null)
                return;

            // The out points are indexed by the target count, so mOutCurve must be at least as
            // long as mTargetCurve. InitializeCurve allocates both with 17 entries.
            int count = mTargetCurve.Length;
            PointF[] target = new PointF[count];
            PointF[] outPt = new PointF[count];

            for (int i = 0; i < count; i++)
            {
                MapPoint(mTargetCurve[i].X, mTargetCurve[i].Y, ref target[i]);
                MapPoint(mOutCurve[i].X, mOutCurve[i].Y, ref outPt[i]);
            }

            Pen pMaxLmin = new Pen(Color.OrangeRed, 1);
            // The horizontal limit lines span the full -4..4 width. With the values from
            // InitializeCurve, Lmax is log10(4000) ≈ 3.60 and TargetLmax is log10(540) ≈ 2.73.
            PaintLine(g, pMaxLmin, new PointF(-4, Lmax), new PointF(4, Lmax));
            pMaxLmin.Dispose();

            Pen pTargetMaxLmin = new Pen(Color.Yellow, 1);
            PaintLine(g, pTargetMaxLmin, new PointF(-4, TargetLmax), new PointF(4, TargetLmax));
            pTargetMaxLmin.Dispose();

            Pen pLinear = new Pen(Color.FromArgb(200, 200, 200), 2);
            pLinear.DashStyle = DashStyle.Dash;
            // This diagonal marks output equal to input, so curve points below it are darkened and
            // points above it are raised.
            PaintLine(g, pLinear, new PointF(-4, -4), new PointF(4, 4));
            pLinear.Dispose();

            // The crosshair runs through the selected node's target point in data coordinates. The
            // bounds check keeps an out-of-range index from throwing.
            if (mSelectedIndex >= 0 && mSelectedIndex < target.Length)
            {
                PointF ptHighlight = mTargetCurve[mSelectedIndex];
                PaintLine(g, Pens.Magenta, new PointF(-4, ptHighlight.Y), new PointF(4, ptHighlight.Y));
                PaintLine(g, Pens.Magenta, new PointF(ptHighlight.X, -4), new PointF(ptHighlight.X, 4));
            }

            Pen pCurve = new Pen(Color.LawnGreen, 2);
            g.DrawLines(pCurve, target);
            Pen pOutCurve = new Pen(Color.OrangeRed, 2);
            // The constructor sets ShowOutCurve to false, so only the target curve is drawn until
            // a caller turns this on.
            if (ShowOutCurve)
            {
                g.DrawLines(pOutCurve, outPt);
            }

            RectangleF rt;

            rt = new Rectangle();

            int r = 3;

            rt.Width = r * 2;
            rt.Height = r * 2;

            RectangleF rtBig = new RectangleF();
            rtBig.Width = r * 3;
            rtBig.Height = r * 3;

            // The selected node gets a 9 px purple dot centred on its point. Every other node gets
            // a 6 px sky-blue dot.
            for (int i = 0; i < count; i++)
            {
                if (i == mSelectedIndex)
                {
                    rtBig.X = target[i].X - r * 1.5f;
                    rtBig.Y = target[i].Y - r * 1.5f;
                    g.FillEllipse(Brushes.Purple, rtBig);
                }
                else
                {
                    rt.X = target[i].X - r;
                    rt.Y = target[i].Y - r;
                    g.FillEllipse(Brushes.SkyBlue, rt);
                }
            }

            pCurve.Dispose();
        }

        private void PaintNode(Graphics g, Pen p, HDRLutNode node)
        {
            PointF pt;

            pt = new PointF();

            // for current LUT
            MapPoint(node.InY, node.TargetY, ref pt);

            float r = 3;
            RectangleF rt = new RectangleF(pt.X - r, pt.Y - r, 2 * r, 2 * r);

            g.DrawEllipse(p, rt);
        }

        private void PaintLine(Graphics g, Pen p, PointF pt0, PointF pt1)
        {
            PointF pt;
            PointF pt1N;

            pt = new PointF();
            pt1N = new PointF();

            MapPoint(pt0.X, pt0.Y, ref pt);
            MapPoint(pt1.X, pt1.Y, ref pt1N);

            g.DrawLine(p, pt, pt1N);
        }

        private void PaintBox(Graphics g, Pen p, float top, float left, float bottom, float right)
        {
            PointF pt;
            PointF pt1;

            pt = new PointF();
            pt1 = new PointF();

            top = (float)Clip(top, mMinY, mMaxY);
            right = (float)Clip(right, mMinX, mMaxX);

            MapPoint(left, top, ref pt);
            MapPoint(right, bottom, ref pt1);

            float wt = pt1.X - pt.X;
            float ht = pt1.Y - pt.Y;

            g.DrawRectangle(p, pt.X, pt.Y, wt, ht);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (mFmt != null)
                mFmt.Dispose();
            base.Dispose(disposing);
        }

        // map point with configuration
        private void MapPoint(double x, double y, ref PointF point)
        {
            // for current LUT
            float Xmax = (float)mMaxX;
            float Xmin = (float)mMinX;
            float Ymax = (float)mMaxY;
            float Ymin = (float)mMinY;

            float rangeX = (float)(Xmax - Xmin);
            float rangeY = (float)(Ymax - Ymin);

            // A range of zero or less maps everything to the top-left corner instead of dividing
            // by zero.
            if (rangeX < 1e-6 || rangeY < 1e-6)
            {
                point.X = 0;
                point.Y = 0;
            }
            else
            {
                // graph width
                float graphWidth = ClientRectangle.Width - mPadding.Left - mPadding.Right;
                float graphHeight = ClientRectangle.Height - mPadding.Top - mPadding.Bottom;

                float xd = (float)x;

                // Linear scaling: at the default size, x = 0 gives 373 * (0 - -4) / 8 = 186.5,
                // plus the left padding of 30, so ptx = 216.5.
                float xdif = graphWidth * (xd - Xmin) / rangeX;

                float yd = (float)y;

                // flip Y
                float ydif = graphHeight * (yd - Ymin) / rangeY;

                float ptx = mPadding.Left + xdif;

                // Screen Y grows downward, so the offset is taken from the bottom. At the default
                // size, y = 0 gives ydif 118.5 and pty = 287 - 118.5 - 30 = 138.5.
                float pty = ClientRectangle.Bottom - ydif - mPadding.Bottom;

                // Clipping keeps out-of-range values such as log10 of 0 inside the control.
                ptx = (float)Clip(ptx, 0, ClientRectangle.Right);
                pty = (float)Clip(pty, 0, ClientRectangle.Bottom);

                point.X = ptx;
                point.Y = pty;
            }
        }

        /// <summary>
        /// Inverse of MapPoint for a pixel position. It has no zero-range guard and no clipping, so
        /// callers clamp the result themselves.
        /// </summary>
        private void MapXY(PointF point, ref float x, ref float y)
        {
            // for current LUT
            float xRange = (float)(mMaxX - mMinX);
            float yRange = (float)(mMaxY - mMinY);

            // graph width
            float graphWidth = ClientRectangle.Width - mPadding.Left - mPadding.Right;
            float graphHeight = ClientRectangle.Height - mPadding.Top - mPadding.Bottom;

            float xOff = point.X - mPadding.Left;
            float yOff = ClientRectangle.Bottom - mPadding.Bottom - point.Y;

            float dx = xRange * xOff / graphWidth;

            float dy = yRange * yOff / graphHeight;

            x = (float)(mMinX + dx);
            y = (float)(mMinY + dy);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HDRPlot
            // 
            this.Name = "HDRPlot";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
        }

        bool IsInRange(float x, float y)
        {
            if (x < mMinX || x > mMaxX || y < mMinY || y > mMaxY)
                return false;

            return true;
        }

        /// <summary>
        /// Clamps val into [min, max], for example Clip(5, -4, 4) = 4. If min exceeds max, the
        /// result is max.
        /// </summary>
        double Clip(double val, double min, double max)
        {
            double ret = Math.Max(val, min);
            ret = Math.Min(ret, max);

            return ret;
        }

        public HDRLutNode[] LUT { get { return mLut; } }
        public bool ShowOutCurve { get; set; }

        /// <summary>
        /// Each node reads four ints from TMDefaultLut at i*4: the input code at offset 1, the
        /// output code at offset 2 and the error at offset 3. Offset 0 is not read. The table must
        /// therefore hold at least 68 ints.
        /// </summary>
        private void InitializeCurve()
        {
            mLut = new HDRLutNode[17];
            mTargetCurve = new PointF[17];
            mOutCurve = new PointF[17];

            SetPanelMaxLumin(4000, 540);

            HDR h = new HDR();
            int[] lut = h.TMDefaultLut;

            for (int i = 0; i < mLut.Length; i++)
            {
                int index = i + 1;
                int incode = lut[i * 4 + 1];
                int outcode = lut[i * 4 + 2];

                // The target luminance comes from the output code, while the node's input
                // luminance comes from the input code in SetInCode.
                double y = h.Code2Nits(outcode);
                int error = lut[i * 4 + 3];

                mLut[i] = new HDRLutNode(index, incode);
                mLut[i].SetTarget(y, error);

                mTargetCurve[i] = new PointF();
                mOutCurve[i] = new PointF();
            }

            // flagRender must be set before UpdateCurve, because the Invalidate there triggers a
            // paint that should include the data.
            flagRender = true;
            UpdateCurve();
        }

        /// <summary>
        /// Resets every target to the default table without redrawing. Existing nodes keep their
        /// InCode and achieved values. Call UpdateCurve afterwards so the target curve reflects the
        /// change.
        /// </summary>
        public void InitializeLUT()
        {
            HDR h = new HDR();
            int[] lut = h.TMDefaultLut;

            for (int i = 0; i < mLut.Length; i++)
            {
                int index = i + 1;
                int incode = lut[i * 4 + 1];
                int outcode = lut[i * 4 + 2];

                double y = h.Code2Nits(outcode);
                int error = lut[i * 4 + 3];

                if (mLut[i] == null)
                {
                    mLut[i] = new HDRLutNode(index, incode);
                }

                mLut[i].SetTarget(y, error);
            }
        }

        /// <summary>
        /// Nodes changed through the LUT property are only shown after this runs. Every mLut entry
        /// must be non-null.
        /// </summary>
        public void UpdateCurve()
        {
            for (int i = 0; i < mLut.Length; i++)
            {
                // for current LUT
                mTargetCurve[i].X = (float)mLut[i].InLog;
                mTargetCurve[i].Y = (float)mLut[i].TargetLog;

                mOutCurve[i].X = (float)mLut[i].InLog;
                mOutCurve[i].Y = (float)mLut[i].OutLog;
            }

            Invalidate();
        }

        public void SetPanelMaxLumin(double max, double targetMax)
        {
            // Both limits are stored as log10 so they line up with the log axes. A value of 0
            // gives negative infinity, which MapPoint clips to the control edge.
            Lmax = (float)Math.Log(max, 10);
            TargetLmax = (float)Math.Log(targetMax, 10);
        }

        public void HighlightNode(int index)
        {
            // 0x11 is 17, the node count, so only valid node indices are accepted.
            if (index < 0 || index >= 0x11)
                return;

            // Repaints only when the selection actually changes.
            if (mSelectedIndex != index)
            {
                mSelectedIndex = index;

                this.Invalidate();
            }
        }
    }
}
