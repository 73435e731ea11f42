/*
 * Draws a log-log chart as a WinForms control. Curves are given as positive linear-domain points
 * under string names; each point is turned into base-10 exponents, and MapPoint scales those
 * exponents linearly into the area left inside the padding, with the y axis flipped so larger
 * values go up. A paint pass clears the background and draws dotted decade grid lines and a
 * border. It then draws the curves with optional per-point markers and a magenta crosshair with a
 * purple dot at the highlight point, and finally refills the padding with the background so
 * anything drawn outside the plot box is hidden. Curve data, curve styling and per-node marker
 * settings can be set in any order, since each public setter creates the named entry if it is
 * missing and requests a repaint. The visible range is held as exponents and changed through
 * ZoomTo, while MapXY inverts MapPoint for mouse clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{

    /// <summary>
    /// Pairs a point in the log domain with where it sits on screen. Rect is a square of side 2 × r
    /// centred on Screen, so a ControlPoint at screen (100, 50) gets the box (92, 42, 16, 16).
    /// </summary>
    internal class ControlPoint
    {
        /// <summary>
        /// Optional owning list; Remove only detaches the point once this has been set.
        /// </summary>
        public List<ControlPoint> Parent = null;

        public int Index = 0;
        public Point Value = new Point(); // it is at LOG domain
        public PointF Screen = new PointF(); // for screen coordicate
        public RectangleF Rect = new RectangleF();
        public String Text = String.Empty;
        /// <summary>
        /// Half the side of the hit box in pixels.
        /// </summary>
        int r = 8;

        public ControlPoint(int x, int y)
        {
            Value.X = x;
            Value.Y = y;
            // Only the size is fixed here; the box position is filled in by SetScreen.
            Rect.Width = r * 2;
            Rect.Height = r * 2;
        }

        public void SetScreen(float x, float y)
        {
            Screen.X = x;
            Screen.Y = y;
            // Offsets by r so the box stays centred on the screen point.
            Rect.X = x - r;
            Rect.Y = y - r;
        }

        public void Remove()
        {
            if (Parent == null) return;
            Parent.Remove(this);
        }

        /// <summary>
        /// Formats Value as "x, y", for example "3, -2".
        /// </summary>
        public String ValueToString()
        {
            String text = Value.X.ToString() + ", " + Value.Y.ToString();
            return text;
        }
    }

    /// <summary>
    /// All geometry is recomputed on every paint from the current client size, padding and exponent
    /// range, so only the curves and the highlight point persist between paints.
    /// </summary>
    public class LogPlot : UserControl
    {
        /// <summary>
        /// Shared string format whose alignment is overwritten for each axis during OnPaintGrid; it
        /// is disposed in Dispose.
        /// </summary>
        StringFormat mFmt;
        String mText = "";
        bool mShowCross = true;
        /// <summary>
        /// Curves and the highlight are only painted once this is true, and InitializeCurve sets it
        /// after the curve dictionary exists.
        /// </summary>
        bool flagRender = false;
        /// <summary>
        /// Checked by HitTest; clicks do nothing until AllowClick sets it.
        /// </summary>
        bool mAllowClick = false; // hit test to show pixel value
        // Padding for labels and titles
        protected Padding mPadding = new Padding(30, 20, 30, 30);
        // Logarithmic values for grid ends
        double mMinLogX = -4.0, mMaxLogX = 4.0;
        /// <summary>
        /// Both ranges are base-10 exponents, so the default -4 to 4 spans 0.0001 to 10000 on each
        /// axis.
        /// </summary>
        double mMinLogY = -4.0, mMaxLogY = 4.0;
        // Data curvers and config
        Dictionary<string, PlotCurve> mCurves = null;
        /// <summary>
        /// Highlight position in the linear domain; the default (0.1, 0.1) sits at exponent -1 on
        /// both axes.
        /// </summary>
        PointF mHightLightPt = new PointF(0.1f, 0.1f);

        public LogPlot()
        {
            TargetLmax = 4f;
            TargetLmin = 4f;
            InitializeComponent();
            // ResizeRedraw repaints the whole control on each size change, which is needed because
            // MapPoint scales to the current client size.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mFmt = new StringFormat();
            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;
            mFmt.FormatFlags = StringFormatFlags.NoWrap;
            // Must run before any UpdateCurve or ConfigCurve call, since those index the
            // dictionary it creates.
            InitializeCurve();
        }
        [Browsable(true)]
        public override String Text
        {
            get
            {
                return mText;
            }

            set
            {
                // The text is stored only in mText; the base Control text is left unchanged.
                mText = value;
                Invalidate();
            }
        }

        // enable click
        public bool AllowClick
        {
            // Write-only; the value is read back only by HitTest.
            set { mAllowClick = value; }
        }

        public bool ShowCross
        {
            set
            {
                mShowCross = value;
                Invalidate();
            }
        }

        float Lmin { get; set; }
        float Lmax { get; set; }
        float TargetLmin { get; set; } // Histogram shifting
        float TargetLmax { get; set; } // Histogram shifting

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        // Click event
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // HitTest reads the cursor position itself rather than taking it from the event
            // arguments.
            base.OnMouseClick(e);
            /// convert to log (x, y)
            HitTest();
        }

        private void HitTest()
        {
            if (!mAllowClick || !Enabled) return;
            // Cursor position in client pixels, the same space MapXY expects.
            PointF mouseP = (PointF)PointToClient(Cursor.Position);
            float log_x = 0f;
            float log_y = 0f;
            MapXY(mouseP, ref log_x, ref log_y);
            // Clamped so a click in the padding resolves to the nearest range edge; for example, a
            // click left of the plot gives log_x = mMinLogX.
            log_x = (float)Clip(log_x, mMinLogX, mMaxLogX);
            log_y = (float)Clip(log_y, mMinLogY, mMaxLogY);
        }




        /// <summary>
        /// Defines the padding between the control boundaries and the inner spectrum
        /// </summary>
        [Browsable(false)]
        public Padding GraphPadding
        {
            get { return mPadding; }
            // The setter does not repaint; the new padding shows at the next paint.
            set { mPadding = value; }
        }

        #region "Paint"
        // Prevent flicker
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing here replaces the skipped background paint.
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            try
            {
                OnPaintGrid(g);
                if (flagRender)
                {
                    OnPaintCurve(g);
                    OnPaintHighlight(g); 
                }
                // Runs last so it overpaints curve segments, markers and crosshair lines that
                // MapPoint placed in the padding, such as points whose exponent lies outside the
                // zoomed range.
                OnCleanGrid(g);
            }
            catch (Exception ex)
            {
                // An exception in any pass ends this paint early and is only written to the
                // console.
                Console.WriteLine("Plot Error: {0}", ex.Message);
            }

        }

        // Clear the unnecessary portions of the graph
        protected virtual void OnCleanGrid(Graphics g)
        {
            // Same three rectangles as in OnPaintGrid: the left label strip, the bottom label
            // strip and the plot box between them.
            RectangleF leftRect = new RectangleF(
                0f,
                mPadding.Top,
                mPadding.Left,
                this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom);

            RectangleF bottomRect = new RectangleF(
                leftRect.Right,
                leftRect.Bottom,
                this.ClientRectangle.Width - mPadding.Left - mPadding.Right,
                mPadding.Bottom);

            RectangleF plotRect = new RectangleF(
                bottomRect.Left,
                leftRect.Top,
                bottomRect.Width,
                leftRect.Height);

            // Each fill stops one pixel short of the plot box so the border drawn by OnPaintGrid
            // stays visible.
            using (SolidBrush brush = new SolidBrush(this.BackColor))
            {
                // Clip the left padding area
                g.FillRectangle(brush,
                    this.ClientRectangle.X,
                    this.ClientRectangle.Y,
                    plotRect.X - 1,
                    this.ClientRectangle.Height);

                // Clip the top padding area
                g.FillRectangle(brush,
                    this.ClientRectangle.X,
                    this.ClientRectangle.Y,
                    this.ClientRectangle.Width,
                    plotRect.Y - 1);

                // Clip the right padding area
                g.FillRectangle(brush,
                    plotRect.Right + 1,
                    this.ClientRectangle.Y,
                    this.ClientRectangle.Right - plotRect.Right - 1,
                    this.ClientRectangle.Height);

                // Clip the bottom padding area
                g.FillRectangle(brush,
                    this.ClientRectangle.X,
                    plotRect.Bottom + 1,
                    this.ClientRectangle.Width,
                    this.ClientRectangle.Bottom - plotRect.Bottom - 1);
            }
        }

        // Paint the grid context
        protected virtual void OnPaintGrid(Graphics g)
        {
            RectangleF leftRect = new RectangleF(
                0f,
                mPadding.Top,
                mPadding.Left,
                this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom);

            RectangleF bottomRect = new RectangleF(
                leftRect.Right,
                leftRect.Bottom,
                this.ClientRectangle.Width - mPadding.Left - mPadding.Right,
                mPadding.Bottom);

            RectangleF plotRect = new RectangleF(
                bottomRect.Left,
                leftRect.Top,
                bottomRect.Width,
                leftRect.Height);

            /// transfer to the screen coordinates
            PointF ptA = new PointF();
            // Exponent (0, 0), the value 1 on both axes, fixes where the bottom and left label
            // strips are anchored.
            MapPoint(0, 0, ref ptA);
            bottomRect.Y = ptA.Y;
            leftRect.Width = ptA.X - 2;

            // Loop limits: the x pass stops at the right edge of the plot box and the y pass at
            // its top.
            float right = bottomRect.Right;
            float top = leftRect.Top;

            RectangleF textRect = new RectangleF();
            Brush brw = null;
            if (Enabled)
            {
                brw = new SolidBrush(Color.White);
            }
            else
            {
                brw = new SolidBrush(Color.LightGray);
            }
            Pen whitePen = new Pen(brw);
            whitePen.Width = 1;
            Pen gridsPen = new Pen(Color.Gray);
            gridsPen.Width = 1;
            gridsPen.DashStyle = DashStyle.Dot;
            gridsPen.DashCap = DashCap.Round;

            Pen axPen = new Pen(Color.Gray);
            axPen.Width = 1;


            // Loop to generate and draw the grid from bottom to top and vice versa
            double Xmin = mMinLogX;
            double Xmax = mMaxLogX;
            double xv = mMinLogX; // start of baseline
            double ymin = mMinLogY;
            double yMul = 1;
            int idx = 0;
            float hOffset = 0;

            /// draw for frst line,
            float yvalue = bottomRect.Y;
            float vOffset = bottomRect.Y;
            double logbase = Xmin;
            textRect.Width = 100;
            textRect.Height = 20;
            mFmt.Alignment = StringAlignment.Center;
            mFmt.LineAlignment = StringAlignment.Near;
            string drawnText = String.Empty;
            string yText = String.Empty;

            PointF tmpPt = new PointF();
            double logxPos = this.mMinLogX;
            double logyPos = this.mMinLogY;

            float xlogPos = bottomRect.X;
            Font numberFont = new Font(this.Font.FontFamily, 8);
            // Steps through each decade from mMinLogX. The range checks keep the loop from
            // spinning forever, because MapPoint returns (0, 0) for an empty or reversed range and
            // xlogPos would then never reach right.
            while (xlogPos < right
                && (float)mMaxLogX - (float)mMinLogX >= 0.000001
                && (float)mMaxLogY - (float)mMinLogY >= 0.000001)
            {
                // yMul is the mantissa and logbase the decade exponent. With the default range,
                // successive values are 0.0001, 0.0001, 0.0002 … 0.0009, then 0.001 at idx 10.
                double value = yMul * Math.Pow(10, logbase);
                logxPos = Math.Log(value, 10);
                MapPoint(logxPos, logyPos, ref tmpPt);
                xlogPos = tmpPt.X;
                // Even line
                if ((idx % 10) == 0)
                {
                    // Every tenth step lands on an exact power of ten and draws a dotted vertical
                    // line across the plot.
                    yvalue = vOffset - 6;

                    textRect.X = xlogPos - (textRect.Width / 2) + 5;
                    textRect.Y = vOffset + 2;
                    // The mantissa has reached 10 by now, so value already equals 10^(Xmin +
                    // idx/10). Integer division makes idx 20 give Xmin + 2, and resetting yMul to
                    // 1 starts the next decade from its base.
                    logbase = Xmin + idx / 10;
                    drawnText = value.ToString();
                    g.DrawLine(gridsPen, xlogPos, leftRect.Top, xlogPos, leftRect.Bottom);
                    yMul = 1;
                }
                else
                {
                    // Steps inside a decade draw nothing; they only advance the mantissa.
                    yvalue = vOffset - 4;
                    yMul++;
                }

                /// go to next point in the log domain!!
                idx++;
            }

            /// vertical axes, from right to left
            idx = 0;
            // The left strip now ends two pixels before exponent 0 on x.
            vOffset = leftRect.Right;

            /// draw for frst line,
            yMul = 1;
            double v_logbase = ymin;
            mFmt.Alignment = StringAlignment.Far;
            mFmt.LineAlignment = StringAlignment.Center;
            logxPos = Xmin;
            logyPos = ymin;
            /// start form the bottom
            float ylogPos = leftRect.Bottom;
            // Same stepping as the x pass but upward from the bottom edge. x is held at Xmin so
            // only the mapped y is used, and the loop stops once a position reaches the top of the
            // plot box.
            while (ylogPos > top)
            {
                double v_value = yMul * Math.Pow(10, v_logbase);
                /// y in the log domain!!!
                logyPos = Math.Log(v_value, 10);
                MapPoint(logxPos, logyPos, ref tmpPt);
                ylogPos = tmpPt.Y;
                // Even line
                if ((idx % 10) == 0)
                {
                    hOffset = vOffset + 6;

                    textRect.X = vOffset - textRect.Width - 1;
                    textRect.Y = ylogPos - (textRect.Height / 2) + 2;
                    v_logbase = ymin + idx / 10;
                    drawnText = v_value.ToString();
                    // The label box for exponent 0 or below (under 0.00001) is lifted two more
                    // pixels.
                    if (v_logbase < 0.00001)
                    {
                        textRect.Y -= 2;
                    }
                    // draw horisontal lines
                    g.DrawLine(gridsPen, bottomRect.Left, ylogPos, right, ylogPos);
                    yMul = 1;
                }
                else
                {
                    hOffset = vOffset + 4;
                    yMul++;
                }

                /// go to next point in the log domain!!
                idx++;
            }

            // Border of the plot box, which the one-pixel gaps in OnCleanGrid leave visible.
            g.DrawRectangle(Pens.Gray, plotRect.X, plotRect.Y, plotRect.Width, plotRect.Height);

            brw.Dispose();
            whitePen.Dispose();
            gridsPen.Dispose();
            axPen.Dispose();
        }

        private void OnPaintCurve(Graphics g)
        {
            if (mCurves.Count == 0) return;
            foreach (String name in mCurves.Keys)
            {
                PlotCurve curve = mCurves[name];
                if (curve == null) continue;
                PointF[] srcPoints = curve.Data;
                if (srcPoints == null)
                {
                    continue;
                }
                int totalpts = srcPoints.Length;
                PointF[] screenPoints = new PointF[totalpts];
                bool validFlag = true;
                for (int i = 0; i < totalpts; i++)
                {
                    // A log needs a positive argument, so any coordinate under 1e-7, including
                    // zero and negatives, rejects the whole curve: neither its line nor its
                    // markers are painted.
                    if (srcPoints[i].X < 0.0000001 || srcPoints[i].Y < 0.0000001)
                    {
                        validFlag = false;
                        break;
                    }

                    double logxpos = Math.Log(srcPoints[i].X, 10);
                    double logypos = Math.Log(srcPoints[i].Y, 10);

                    MapPoint(logxpos, logypos, ref screenPoints[i]);
                }
                // DrawLines needs at least two points; a curve with fewer draws only its markers.
                if (!validFlag) continue;
                Pen pen = new Pen(curve.CurveColor, curve.Width);
                pen.DashStyle = curve.Style;
                if (totalpts > 1) g.DrawLines(pen, screenPoints);
                pen.Dispose();
                // Markers are drawn after the line so they sit on top of it.
                if (curve.ShowPoints)
                {
                    Color defaultColor = Color.SkyBlue;
                    PlotNodeConfig tmpConfig = null;
                    PlotNodeConfig defaultCfg = new PlotNodeConfig(); /// default config
                    RectangleF rect = new Rectangle();
                    int pointSize = 4;
                    for (int j = 0; j < totalpts; j++)
                    {
                        tmpConfig = null;
                        // Configs match points by index. Points beyond a shorter array, or with a
                        // null entry or no array at all, use the default config: sky blue, size 3,
                        // circle.
                        if (curve.NodesConfig != null && curve.NodesConfig.Length > j)
                        {
                            tmpConfig = curve.NodesConfig[j];
                        }
                        if (tmpConfig == null)
                        {
                            tmpConfig = defaultCfg;
                        }
                        Brush brush = new SolidBrush(tmpConfig.Color);
                        Pen tmpPen = new Pen(brush);
                        tmpPen.Width = 2;
                        pointSize = tmpConfig.Size;
                        // Size is half the marker side, so the default size 3 gives a 6 × 6 box
                        // centred on the point.
                        rect.Width = rect.Height = pointSize * 2;
                        rect.X = screenPoints[j].X - pointSize;
                        rect.Y = screenPoints[j].Y - pointSize;
                        // Style 1 fills the box, style 2 draws a plus-shaped cross with a 2-pixel
                        // pen spanning the box, and any other value fills a circle.
                        switch (tmpConfig.Style)
                        {
                            case 1:
                                // rect
                                g.FillRectangle(brush, rect);
                                break;
                            case 2:
                                // cross
                                g.DrawLine(tmpPen,
                                    (float)screenPoints[j].X, rect.Top,
                                    (float)screenPoints[j].X, rect.Bottom);
                                g.DrawLine(tmpPen,
                                    rect.Right, (float)screenPoints[j].Y,
                                    rect.Left, (float)screenPoints[j].Y);
                                break;
                            default:
                                // circle
                                g.FillEllipse(brush, rect);
                                break;
                        }
                        tmpPen.Dispose();
                        brush.Dispose();
                    }
                }
            }

        }


        // Draw the highlighted point
        private void OnPaintHighlight(Graphics g)
        {
            int pointSize = 4;
            PointF pt = mHightLightPt;
            RectangleF hrect = new RectangleF();

            // The highlight is stored in the linear domain and converted to exponents here, in the
            // same way as curve points.
            float log_x = (float)(Math.Log(pt.X, 10));
            float log_y = (float)(Math.Log(pt.Y, 10));

            PointF screenPoint = new PointF(0, 0);
            MapPoint(log_x, log_y, ref screenPoint);

            try
            {
                // Draw highlight lines
                if (mShowCross)
                {
                    // Horizontal and vertical lines through the highlight run across the full
                    // visible exponent range.
                    PaintLine(g, Pens.Magenta,
                        new PointF((float)mMinLogX, log_y),
                        new PointF((float)mMaxLogX, log_y));

                    PaintLine(g, Pens.Magenta,
                        new PointF(log_x, (float)mMinLogY),
                        new PointF(log_x, (float)mMaxLogY));
                }
            }
            catch (Exception ex)
            {
                // A failure while drawing the crosshair is logged, and the dot is still drawn
                // after it.
                Console.WriteLine("Plot Error: {0}", ex.Message);
            }

            // Dot diameter is three times pointSize (12 px), centred by offsetting 1.5 × pointSize
            // (6 px).
            hrect.Width = pointSize * 3;
            hrect.Height = pointSize * 3;
            hrect.X = screenPoint.X - pointSize * 1.5f;
            hrect.Y = screenPoint.Y - pointSize * 1.5f;
            g.FillEllipse(Brushes.Purple, hrect);

        }

        /// <summary>
        /// Draws a straight line between two points given as exponents, mapping each end to screen
        /// first.
        /// </summary>
        private void PaintLine(Graphics g, Pen p, PointF pt0, PointF pt1)
        {
            PointF p0 = new PointF();
            PointF p1 = new PointF();
            MapPoint(pt0.X, pt0.Y, ref p0);
            MapPoint(pt1.X, pt1.Y, ref p1);
            g.DrawLine(p, p0, p1);

        }

        /// <summary>
        /// Draws a rectangle from exponent corners; only top is clamped to the y range and right to
        /// the x range before mapping. Higher exponents map higher on screen, so height is positive
        /// when top is above bottom: top 2 and bottom 0 give a box two decades tall.
        /// </summary>
        private void PaintBox(Graphics g, Pen p, float top, float left, float bottom, float right)
        {
            PointF p0 = new PointF();
            PointF p1 = new PointF();
            top = (float)Clip(top, mMinLogY, mMaxLogY);
            right = (float)Clip(right, mMinLogX, mMaxLogX);
            MapPoint(left, top, ref p0);    // to screen coordicate
            MapPoint(right, bottom, ref p1);
            float width = p1.X - p0.X;
            float height = p1.Y - p0.Y;
            g.DrawRectangle(p, p0.X, p0.Y, width, height);
        }
        #endregion


        protected override void Dispose(bool disposing)
        {
            // mFmt is created in the constructor and owned by the control.
            if (mFmt != null) mFmt.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Linear map from exponents to client pixels. With the default -4..4 range, a 433 × 287
        /// control and padding 30/20/30/30, dw = 373 and dh = 237, so exponent (0, 0) lands at (30
        /// + 186.5, 287 − 118.5 − 30) = (216.5, 138.5).
        /// </summary>
        private void MapPoint(double x, double y, ref PointF point)
        {
            float log_max = (float)mMaxLogX;
            float log_min = (float)mMinLogX;
            float log_ymax = (float)mMaxLogY;
            float log_ymin = (float)mMinLogY;
            float log_width = (float)(log_max - log_min); /// for x
            float log_height = (float)(log_ymax - log_ymin); /// for y
            // A zero, tiny or reversed range maps every point to (0, 0). The x grid loop checks
            // the same condition so it never waits on a position that cannot change.
            if (log_width < 0.000001 || log_height < 0.000001)
            {
                // don't support 
                point.X = 0;
                point.Y = 0;
                return;
            }
            float dw = ClientRectangle.Width - mPadding.Left - mPadding.Right; // device width
            float dh = ClientRectangle.Height - mPadding.Top - mPadding.Bottom; // device height
            float value_x = (float)x;
            float px = dw * (value_x - log_min) / (log_width);
            float value_y = (float)y;
            float py = dh * (value_y - log_ymin) / log_height; /// from bottom to top
            point.X = mPadding.Left + px; /// left to right
            // Screen y grows downward, so py is subtracted from the bottom edge of the plot area.
            point.Y = ClientRectangle.Bottom - py - mPadding.Bottom; /// from bottom to top
        }

        /// <summary>
        /// Turns client pixels back into exponents; the pixel (216.5, 138.5) from the MapPoint
        /// example maps back to (0, 0).
        /// </summary>
        private void MapXY(PointF point, ref float x, ref float y)
        {
            float log_width = (float)(mMaxLogX - mMinLogX);
            float log_height = (float)(mMaxLogY - mMinLogY);
            // map to the log domain
            float dw = ClientRectangle.Width - mPadding.Left - mPadding.Right; // device width
            float dh = ClientRectangle.Height - mPadding.Top - mPadding.Bottom; // device height
            float dx = point.X - mPadding.Left;
            // Measured upward from the bottom edge of the plot area, matching the flip in
            // MapPoint.
            float dy = ClientRectangle.Bottom - mPadding.Bottom - point.Y; /// down is positive direction
            float log_x_delta = log_width * dx / dw;
            float log_y_delta = log_height * dy / dh;
            x = (float)(mMinLogX + log_x_delta);
            y = (float)(mMinLogY + log_y_delta);
        }

    #region "Logarithmic functionality"
    // Determines if the value is inside the minimum and maximum range
    private bool IsInRange(float x, float y)
        {
            // Bounds are inclusive, so a point exactly on a range edge counts as inside.
            if ((x < mMinLogX || x > mMaxLogX) || (y < mMinLogY || y > mMaxLogY)) return false;
            else return true;
        }

        // Bounds the value between the two extremes
        private double Clip(double val, double min, double max)
        {
            // Max is applied before Min, so if min exceeds max the result is max.
            double clip = Math.Max(val, min);
            clip = Math.Min(clip, max);
            return clip;
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LogPlot
            // 
            this.Name = "LogPlot";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);

        }

        private void InitializeCurve()
        {
            mCurves = new Dictionary<String, PlotCurve>();
            // Set only after the dictionary exists, because OnPaintCurve reads mCurves whenever
            // this flag is true.
            flagRender = true; /// for Map Point Evaluation
        }

        /// <summary>
        /// Stores a curve's linear-domain points under name, adding a default-styled curve if the
        /// name is new.
        /// </summary>
        public void UpdateCurve(String name, PointF[] curve)
        {
            PlotCurve c = null;
            if (mCurves.ContainsKey(name))
            {
                c = mCurves[name];
            }
            else
            {
                c = new PlotCurve();
                mCurves.Add(name, c);
            }
            // The array is kept by reference, so later changes to its elements show at the next
            // repaint. A null array leaves the entry in place, but it is skipped when painting.
            c.Data = curve;
            this.Invalidate();
        }

        /// color, width, style
        public void ConfigCurve(String name, Color color, int width = 2, DashStyle style = DashStyle.Solid, bool show_points = true)
        {
            // Either overload may be called before UpdateCurve; a curve that has styling but no
            // data yet is skipped when painting.
            PlotCurve c = null;
            if (mCurves.ContainsKey(name))
            {
                c = mCurves[name];
            }
            else
            {
                c = new PlotCurve();
                mCurves.Add(name, c);
            }
            c.CurveColor = color;
            c.Width = width;
            c.Style = style;
            c.ShowPoints = show_points;
            this.Invalidate();
        }

        /// <summary>
        /// Sets per-point marker settings, where entry j applies to the j-th data point.
        /// </summary>
        public void ConfigCurve(String name, PlotNodeConfig[] configs)
        {
            PlotCurve c = null;
            if (mCurves.ContainsKey(name))
            {
                c = mCurves[name];
            }
            else
            {
                c = new PlotCurve();
                mCurves.Add(name, c);
            }
            c.NodesConfig = configs;
            this.Invalidate();
        }

        public void HighlightPoint(float x, float y)
        {
            // Values are linear, not exponents; they must be positive for the log in
            // OnPaintHighlight to give a finite position.
            mHightLightPt.X = x;
            mHightLightPt.Y = y;
            Invalidate();
        }

        /// <summary>
        /// Arguments are base-10 exponents, not values: ZoomTo(-2, 3, 0, 2) shows x from 0.01 to
        /// 1000 and y from 1 to 100. If a max is not above its min, MapPoint returns (0, 0) for
        /// every point.
        /// </summary>
        public void ZoomTo(double minX, double maxX, double minY, double maxY)
        {
            mMinLogX = minX;
            mMaxLogX = maxX;
            mMinLogY = minY;
            mMaxLogY = maxY;
            Invalidate();
        }
    }

    /// <summary>
    /// Drawing settings for one named curve; new curves start navy, 2 pixels wide and solid, with
    /// markers shown.
    /// </summary>
    public class PlotCurve
    {
        /// <summary>
        /// LogPlot identifies curves by their dictionary key and does not read this field.
        /// </summary>
        public String Name = null;
        public PointF[] Data = null;
        public Color CurveColor = Color.Navy;
        public int Width = 2;
        public DashStyle Style = DashStyle.Solid;
        public bool ShowPoints = true;
        /// <summary>
        /// Optional per-point marker settings, indexed like Data.
        /// </summary>
        public PlotNodeConfig[] NodesConfig = null;

        public PlotCurve()
        {
        }
    }

    /// <summary>
    /// Marker appearance for one data point.
    /// </summary>
    public class PlotNodeConfig
    {
        // style: 0, point, 1:rect  2:cross
        public Color Color = Color.SkyBlue;
        /// <summary>
        /// 1 draws a filled square, 2 a cross, and any other value a filled circle.
        /// </summary>
        public int Style = 0;
        /// <summary>
        /// Half the marker side in pixels.
        /// </summary>
        public int Size = 3;

        public PlotNodeConfig()
        {
        }
    }
}
