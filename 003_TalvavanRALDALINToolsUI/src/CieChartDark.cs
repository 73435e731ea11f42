/*
 * Draws a CIE chromaticity chart control over a stretched background bitmap, with axes, the
 * black-body curve and up to three marked points (native, calibrated, adjustable) plus a legend.
 * Chromaticity values are turned into pixels by MapPoint, and pixels back into chromaticity by
 * MapXY. Both use the axis range fields and the padding that OnPaint recomputes on every paint.
 * The curve path is built in pixel space, so it is rebuilt on resize and on each paint. A click
 * can move the adjust point only when clicks are enabled and the colour temperature computed by
 * ColorManagment falls within MinCT..MaxCT. Any change to the adjust point raises
 * PointLocationChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Cie Chart UI component
    /// Draw raw CIE chart
    /// User can move the adjust point by click only when AllowClick is set.
    /// </summary>
    public class CieChartDark : UserControl
    {
        /// <summary>
        /// Plot margins around the chart area. OnPaint overwrites all four values from the font
        /// size before each paint, so values set through GraphPadding last only until the next
        /// paint.
        /// </summary>
        protected Padding m_pad = new Padding(30, 5, 15, 30);
        private PointF m_refpt = new PointF(0.3127f, 0.3290f);  // Native point
        /// <summary>
        /// Starts at (0,0), which is outside the axis range, so no calibrated dot or "Achieved"
        /// legend is drawn until SetCalibratePoint supplies an in-range value.
        /// </summary>
        private PointF m_calpt = new PointF(0, 0); // Calibrated point
        /// <summary>
        /// Drawn as a red cross, clipped to the axis range when painted.
        /// </summary>
        private PointF m_adjpt = new PointF(0.3127f, 0.3290f); // Demo adjust point
        private bool mShowNative = true;
        private bool mShowAchieved = true;
        /// <summary>
        /// Index 0 labels the native point, 1 the adjust cross and 2 the calibrated point;
        /// SetLegends accepts only arrays with at least two entries, and index 2 falls back to
        /// "Achieved" if missing.
        /// </summary>
        private string[] mLegends = new string[] { "D65", "Target", "Achieved" };
        private GraphicsPath m_curve = new GraphicsPath();
        private Bitmap m_chart = null;
        /// <summary>
        /// Visible chromaticity range for both axes (0.25 to 0.39). MapPoint, MapXY, the grid
        /// labels, the clipping and the range tests all depend on these four values.
        /// </summary>
        private double m_minx = 0.25;
        private double m_maxx = 0.39;
        private double m_miny = 0.25;
        private double m_maxy = 0.39;
        private StringFormat m_sf;
        private string mText = "";
        /// <summary>
        /// Inclusive colour-temperature bounds that a click must satisfy before the adjust point
        /// moves.
        /// </summary>
        private int mMinCT = 3000; //default 3000k
        private int mMaxCT = 10000; //default 10000k
        private bool mAllowClick = false;
        /// <summary>
        /// Pixel positions filled by ConfigPoints; they are mapped once at call time and are not
        /// remapped when the control is resized.
        /// </summary>
        private PointF m_bb = PointF.Empty;
        private PointF m_mll = PointF.Empty;
        private PointF[] m_points = null;

        //CIE value
        private float[] BlackBodyCurve = new float[]{
            //Color temperature, x, y
            //4000K
            4000 ,0.3805f ,0.3767f, 
            4500 ,0.3612f ,0.3639f, 
            5000 ,0.3454f ,0.3519f, 
            5500 ,0.3326f ,0.3413f, 
            6000 ,0.3221f ,0.3319f, 
            6500 ,0.3135f ,0.3237f, 
            7000 ,0.3063f ,0.3165f, 
            7500 ,0.3003f ,0.3102f, 
            8000 ,0.2951f ,0.3047f, 
            8500 ,0.2907f ,0.2998f, 
            9000 ,0.2869f ,0.2955f, 
            9500 ,0.2835f ,0.2916f, 
            9600 ,0.2829f ,0.2909f, 
            9700 ,0.2823f ,0.2902f, 
            9800 ,0.2817f ,0.2895f, 
            9900 ,0.2812f ,0.2889f, 
            10000 ,0.2807f ,0.2883f, 
            11000 ,0.2757f ,0.2824f, 
            12000 ,0.2718f ,0.2776f, 
            13000 ,0.2686f ,0.2735f, 
            14000 ,0.2659f ,0.2702f, 
            15000 ,0.2637f ,0.2673f, 
            20000 ,0.2565f ,0.2576f };

        /// <summary>
        /// Subset of curve samples drawn as labelled dots, in the same temperature, x, y triples as
        /// BlackBodyCurve.
        /// </summary>
        private float[] BlackBodyCurveMarks = new float[]{
            //Color temperature, x, y
            5000, 0.3454f, 0.3519f,
            6500, 0.3135f, 0.3237f,
            7000, 0.3063f, 0.3165f,
            10000, 0.2807f, 0.2883f
        };

        private float[] Rec709RGB = new float[]{
            //primary, x, y
            0, 0.64f, 0.3300f,
            1, 0.3000f, 0.6000f,
            2, 0.1500f, 0.0600f
        };

        public CieChartDark()
        {
            // Loads the background bitmap into m_chart; OnPaint draws it, so it must be set before
            // the first paint.
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            m_sf = new StringFormat();
            m_sf.Alignment = StringAlignment.Near;
            m_sf.LineAlignment = StringAlignment.Center;
            m_sf.FormatFlags = StringFormatFlags.NoWrap;

            // Builds the curve with the default padding; OnPaint rebuilds it once the real padding
            // is known.
            InitializeCurve();
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
                // The text is drawn as the x-axis caption in OnPaintGrid, so a change needs a
                // repaint.
                this.Invalidate();
            }
        }
        /// <summary>
        /// Adjusted point
        /// </summary>
        public PointF AdjustPoint
        {
            get { return m_adjpt; }
        }

        public bool AllowClick
        {
            set { mAllowClick = value; }
        }

        public int MinCT
        {
            set { mMinCT = value; }
        }

        public int MaxCT
        {
            set { mMaxCT = value; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The curve path holds pixel coordinates that depend on the client size, so it must be
            // remapped after every resize.
            InitializeCurve();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            //Calculate the x, y, CT first.
            //If is in range, update m_adjpt
            base.OnMouseClick(e);

            HitTest();
        }
        private void HitTest()
        {
            if (!mAllowClick || !this.Enabled) return;

            // Reads the current cursor position rather than the event's location and converts it
            // to client coordinates.
            PointF pt = (PointF)this.PointToClient(Cursor.Position);
            float x = 0;
            float y = 0;
            MapXY(pt, out x, out y);
            // Clicks in the padding map outside the axis range; clipping pins them to the nearest
            // edge, e.g. a click left of the plot gives x = 0.25.
            x = (float)Clip(x, m_minx, m_maxx);
            y = (float)Clip(y, m_miny, m_maxy);

            ColorManagment cm = ColorManagment.GetInstance();
            int ct = cm.CalculateCT(x, y);

            // Only a point whose computed temperature lies within mMinCT..mMaxCT (inclusive) is
            // accepted; otherwise the click is ignored and no event fires.
            if (IsInRange(ct))
            {
                m_adjpt.X = x;
                m_adjpt.Y = y;
                Invalidate();
                OnPointLocationChanged();
            }
        }

        [Browsable(false)]
        public Padding GraphPadding
        {
            get { return m_pad; }
            set { m_pad = value; }
        }
        /// <summary>
        /// Left empty so the background is not erased before OnPaint, which clears with BackColor
        /// itself; this avoids flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Disable the default Paint
            //Turn off flicker
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            SizeF sizef = g.MeasureString("0.37", this.Font);
            // The bottom band holds two text lines (tick labels and the Text caption) plus 10 px.
            // The left band fits the width of a sample tick label plus 15 px.
            m_pad.Bottom = (int)(sizef.Height * 2 + 10);
            m_pad.Left = (int)(sizef.Width + 15);
            m_pad.Top = 15;
            m_pad.Right = 15;
            // Padding may have changed above, so the curve is remapped before drawing.
            InitializeCurve();

            Rectangle rctSrc = new Rectangle(m_pad.Left, m_pad.Top, this.ClientRectangle.Width - m_pad.Left - m_pad.Right, this.ClientRectangle.Height - m_pad.Top - m_pad.Bottom);
            // The bitmap is stretched to fill the plot area. Grid, curve and points are drawn
            // afterwards, so each later layer covers the earlier ones.
            g.DrawImage(m_chart, rctSrc);
            OnPaintGrid(g);
            DrawCurve(g);
            DrawPoint(g);
        }
        protected virtual void OnPaintGrid(Graphics g)
        {
            //Draw default grid

            RectangleF rctL = new RectangleF(0, m_pad.Top, m_pad.Left, this.ClientRectangle.Height - m_pad.Top - m_pad.Bottom);
            // rctL is the left label band and rctB the bottom label band; their shared corner is
            // the plot origin.
            RectangleF rctB = new RectangleF(rctL.Right, rctL.Bottom, this.ClientRectangle.Width - m_pad.Left - m_pad.Right, m_pad.Bottom);
            float rctR = rctB.Right;
            float rctT = rctL.Top;

            RectangleF showedRctf = new RectangleF();

            Brush b = null;
            if (this.Enabled)
            {
                b = new SolidBrush(Color.White);
            }
            else
            {
                b = new SolidBrush(Color.LightGray);
            }
            Pen pen = new Pen(b);
            pen.Width = 1;

            Pen pen1 = new Pen(Color.Gray, 1);
            pen1.DashStyle = DashStyle.Dot;
            pen1.DashCap = DashCap.Round;

            g.DrawLine(pen, rctB.Left, rctB.Y, rctR, rctB.Y);
            g.DrawLine(pen, rctL.Right, rctT, rctL.Right, rctL.Bottom);

            int commonX = 7;
            int commonY = 7;
            int commonlen = commonX * 5;

            // The x axis is split into 35 equal tick steps. Every fifth tick is a longer major
            // tick with a label, which gives 7 labelled intervals.
            float stepx = (float)rctB.Width / commonlen;  //Break into 35 blocks, for 5 steps, draw 7 comment values
            int idx = 0;
            float y0 = rctB.Y;
            float y1 = rctB.Y;
            float x = rctB.Left;

            double minX = m_minx;
            double maxX = m_maxx;
            double minY = m_miny;
            double maxY = m_maxy;

            double stepX = (maxX - minX) / commonX;
            double comX = minX;
            showedRctf.Width = 40;
            showedRctf.Height = 20;
            // m_sf is shared, so each drawing pass sets the alignment it needs before use.
            m_sf.Alignment = StringAlignment.Center;
            m_sf.LineAlignment = StringAlignment.Near;
            string szComment = string.Empty;
            while (x <= rctR)
            {
                if (idx % 5 == 0)
                {
                    y0 = y1 - 6;
                    // Label value for a major tick. With the default range, stepX is 0.14/7 =
                    // 0.02, so idx 10 gives 0.25 + 0.02*2 = 0.29.
                    comX = minX + stepX * idx / 5;
                    showedRctf.X = x - showedRctf.Width / 2;
                    showedRctf.Y = y1;
                    szComment = comX.ToString("F2");
                    g.DrawString(szComment, this.Font, b, showedRctf, m_sf);
                }
                else
                {
                    y0 = y1 - 4;
                }
                g.DrawLine(pen, x, y0, x, y1);
                x += stepx;
                idx++;
            }
            m_sf.LineAlignment = StringAlignment.Far;
            // With Center/Far alignment the caption appears centred at the bottom of the bottom
            // band, below the tick labels.
            g.DrawString(Text, this.Font, b, rctB, m_sf);
            //Draw y Axis
            idx = 0;
            // For the y axis, y1 holds the x pixel of the vertical axis line and x holds the
            // tick's inner end; y0 walks upward from the origin.
            y1 = rctL.Right;
            y0 = rctL.Bottom;
            stepx = rctL.Height / commonlen;
            stepX = (maxY - minY) / commonY;
            comX = minY;
            m_sf.Alignment = StringAlignment.Far;
            m_sf.LineAlignment = StringAlignment.Center;
            while (y0 >= rctT)
            {
                // The major tick at idx 0 is skipped here so it does not overlap the x-axis origin
                // label. Each labelled y tick also draws a dotted horizontal grid line across the
                // plot.
                if (idx % 5 == 0 && idx > 0)
                {
                    x = y1 + 6;
                    comX = minY + stepX * idx / 5;
                    showedRctf.X = y1 - showedRctf.Width;
                    showedRctf.Y = y0 - showedRctf.Height / 2 + 1;
                    szComment = comX.ToString("F2");
                    g.DrawString(szComment, this.Font, b, showedRctf, m_sf);
                    g.DrawLine(pen1, rctB.Left, y0, rctR, y0);
                }
                else
                {
                    x = y1 + 4;
                }
                g.DrawLine(pen, x, y0, y1, y0);
                // comX changes only at major ticks, so the loop stops after the tick whose label
                // reaches maxY (idx 35 by default).
                if (comX >= maxY) break;
                y0 -= stepx;
                idx++;
            }
            b.Dispose();
            pen.Dispose();
            pen1.Dispose();
        }
        private void DrawCurve(Graphics g)
        {
            //Draw blackbody curve
            Pen pen = new Pen(Color.Gray, 1);
            // The pen is created gray and then switched to navy, 2 px wide, for the curve.
            pen.Color = Color.Navy;
            pen.Width = 2;
            g.DrawPath(pen, m_curve);

            string szComment = string.Empty;

            PointF pt = new PointF();
            Rectangle rctf = new Rectangle();
            int len = 8;
            rctf.Width = rctf.Height = len;
            Brush b = new SolidBrush(Color.Navy);
            for (int idx = 0; idx < BlackBodyCurveMarks.Length / 3; idx++)
            {
                // Maps each marked temperature to pixels, draws an 8 px navy dot centred on it,
                // and writes the temperature label with a "K" suffix at the dot's lower-left
                // corner.
                MapPoint(BlackBodyCurveMarks[idx * 3 + 1], BlackBodyCurveMarks[idx * 3 + 2], ref pt);
                rctf.X = (int)(pt.X - len / 2 + 1);
                rctf.Y = (int)(pt.Y - len / 2);
                g.FillPie(b, rctf, 0.0f, 360.0f);
                szComment = ((int)BlackBodyCurveMarks[idx * 3]).ToString() + "K";
                g.DrawString(szComment, this.Font, Brushes.Black, rctf.Left, rctf.Bottom);
            }
            b.Dispose();
            pen.Dispose();
        }
        private void DrawPoint(Graphics g)
        {
            Brush b = Brushes.Orange;
            RectangleF rctsrc = new RectangleF();
            PointF pt = new PointF();
            int len = 10;
            rctsrc.Width = rctsrc.Height = len;

            // The native and calibrated dots are drawn only while inside the axis range. The
            // adjust cross, by contrast, is always drawn, clipped to the edge.
            if (IsInRange(m_refpt.X, m_refpt.Y))
            {
                //draw native point
                MapPoint(m_refpt.X, m_refpt.Y, ref pt);
                rctsrc.X = pt.X - len / 2;
                rctsrc.Y = pt.Y - len / 2;
                g.FillPie(b, rctsrc.X, rctsrc.Y, rctsrc.Width, rctsrc.Height, 0, 360);
            }

            if (IsInRange(m_calpt.X, m_calpt.Y))
            {
                //draw calibrated point
                b = Brushes.Green;
                MapPoint(m_calpt.X, m_calpt.Y, ref pt);
                rctsrc.X = pt.X - len / 2;
                rctsrc.Y = pt.Y - len / 2;
                g.FillPie(b, rctsrc.X, rctsrc.Y, rctsrc.Width, rctsrc.Height, 0, 360);
            }

            ///////////////////////////////////////////////////////
            //show the adjust point 
            Pen p = new Pen(Color.Red, 3);
            float x = (float)Clip(m_adjpt.X, m_minx, m_maxx);
            float y = (float)Clip(m_adjpt.Y, m_miny, m_maxy);
            MapPoint(x, y, ref pt);
            len = 7;
            // The four arms of the cross leave a 4 px gap at its centre, so the exact point stays
            // visible.
            g.DrawLine(p, pt.X - len, pt.Y, pt.X - 2, pt.Y);
            g.DrawLine(p, pt.X + 2, pt.Y, pt.X + len, pt.Y);
            g.DrawLine(p, pt.X, pt.Y - len, pt.X, pt.Y - 2);
            g.DrawLine(p, pt.X, pt.Y + 2, pt.X, pt.Y + len);

            //draw legend
            string szLegend = " - " + mLegends[1];
            SizeF sizef = g.MeasureString(szLegend, this.Font);
            rctsrc.Width = sizef.Width + 50;
            rctsrc.Height = sizef.Height;
            // The legend row is centred horizontally and sits 3 px above the bottom edge. Its
            // width is estimated from the "Target" entry plus 50 px.
            rctsrc.X = this.ClientRectangle.Left + (this.ClientRectangle.Width - rctsrc.Width) / 2;
            rctsrc.Y = this.ClientRectangle.Bottom - 3 - rctsrc.Height;
            
            len = 8;
            x = rctsrc.X;
            y = rctsrc.Y + (rctsrc.Height - len) / 2 + 1;
            szLegend = " - " + mLegends[0];
            b = new SolidBrush(Color.White);
            // The native entry appears only when enabled and the native point is in range; the
            // next entry is still offset by the measured width of the native text.
            if (mShowNative)
            {
                if (IsInRange(m_refpt.X, m_refpt.Y))
                {
                    g.FillPie(Brushes.Orange, x, y, len, len, 0, 360);
                    x += 5;
                    g.DrawString(szLegend, this.Font, b, x, rctsrc.Y);
                }
            }

            sizef = g.MeasureString(szLegend, this.Font);
            x += sizef.Width + 10;
            len = 5;
            pt.X = x;
            pt.Y = y + 4;
            // The target entry is always drawn, as a smaller copy of the adjust cross.
            g.DrawLine(p, pt.X - len, pt.Y, pt.X - 2, pt.Y);
            g.DrawLine(p, pt.X + 2, pt.Y, pt.X + len, pt.Y);
            g.DrawLine(p, pt.X, pt.Y - len, pt.X, pt.Y - 2);
            g.DrawLine(p, pt.X, pt.Y + 2, pt.X, pt.Y + len);
            szLegend = " - " + mLegends[1];
            x += 5;
            g.DrawString(szLegend, this.Font, b, x, rctsrc.Y);

            if (mShowAchieved)
            {
                if (IsInRange(m_calpt.X, m_calpt.Y))
                {
                    len = 8;
                    x += sizef.Width + 10;
                    //draw achieved
                    g.FillPie(Brushes.Green, x, y, len, len, 0, 360);
                    x += 5;
                    // Uses the third legend when present; SetLegends allows two-entry arrays.
                    szLegend = " - " + (mLegends.Length > 2 ? mLegends[2] : "Achieved");
                    g.DrawString(szLegend, this.Font, b, x, rctsrc.Y);
                }
            }
            b.Dispose();
            p.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            // m_sf is owned by this control and released here, before the base disposal.
            if (m_sf != null)
                m_sf.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeCurve()
        {
            //Create cie curve
            int Npoint = BlackBodyCurve.Length / 3;
            // The path is cleared and rebuilt as straight segments between consecutive samples.
            // The curve is a polyline, not a smooth spline.
            m_curve.Reset();
            PointF[] pts = new PointF[Npoint];
            int idx = 0;
            for (idx = 0; idx < Npoint; idx++)
            {
                pts[idx] = new Point();
                MapPoint(BlackBodyCurve[idx * 3 + 1], BlackBodyCurve[idx * 3 + 2], ref pts[idx]);
            }
            for (idx = 1; idx < Npoint; idx++)
            {
                m_curve.AddLine(pts[idx - 1], pts[idx]);
            }
        }
        /// <summary>
        /// Maps linearly from chromaticity to pixels, with y flipped so larger y appears higher.
        /// For example, with a 280 px plot width, x = 0.32 lies halfway along 0.25..0.39 and maps
        /// 140 px right of the left padding.
        /// </summary>
        private void MapPoint(float x, float y, ref PointF point)
        {
            float valx = (float)(m_maxx - m_minx);
            float valy = (float)(m_maxy - m_miny);
            float width = this.ClientRectangle.Width - m_pad.Left - m_pad.Right;
            float height = this.ClientRectangle.Height - m_pad.Top - m_pad.Bottom;

            float xx = (width * (x - (float)m_minx) / valx);
            float yy = (height * (y - (float)m_miny) / valy); //FLIP upside down
            point.X = m_pad.Left + xx;
            point.Y = this.ClientRectangle.Bottom - yy - m_pad.Bottom;
        }
        /// <summary>
        /// Exact inverse of MapPoint using the same padding and range, so a point mapped and then
        /// unmapped returns the same values up to rounding.
        /// </summary>
        private void MapXY(PointF point, out float x, out float y)
        {
            float valx = (float)(m_maxx - m_minx);
            float valy = (float)(m_maxy - m_miny);
            float width = this.ClientRectangle.Width - m_pad.Left - m_pad.Right;
            float height = this.ClientRectangle.Height - m_pad.Top - m_pad.Bottom;

            float imagex = point.X - m_pad.Left;
            float imagey = (this.ClientRectangle.Bottom - m_pad.Bottom) - point.Y;

            float xx = valx * imagex / width;
            float yy = valy * imagey / height;
            x = (float)(m_minx + xx);
            y = (float)(m_miny + yy);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CieChart
            // 
            this.Name = "CieChart";
            this.Size = new Size(433, 287);
            this.ResumeLayout(false);

            m_chart = ControlResource.ciechart;
        }

        /// <summary>
        /// These setters store values without range checks; painting decides whether each point is
        /// shown.
        /// </summary>
        public void SetNativePoint(float x, float y)
        {
            m_refpt.X = x;
            m_refpt.Y = y;
            this.Invalidate();
        }
        public void SetCalibratePoint(float x, float y)
        {
            m_calpt.X = x;
            m_calpt.Y = y;
            this.Invalidate();
        }
        /// <summary>
        /// Unlike a click, this bypasses the colour-temperature and range checks and always raises
        /// PointLocationChanged.
        /// </summary>
        public void SetAdjustPoint(float x, float y)
        {
            m_adjpt.X = x;
            m_adjpt.Y = y;
            this.Invalidate();
            OnPointLocationChanged();
        }
        /// <summary>
        /// Bounds are inclusive, so points exactly on an axis edge count as visible.
        /// </summary>
        private bool IsInRange(float x, float y)
        {
            if (x < m_minx || x > m_maxx || y < m_miny || y > m_maxy)
                return false;
            return true;
        }
        public void SetLegends(string[] legends)
        {
            if (legends == null || legends.Length < 2)
                return;
            mLegends = legends;
        }

        private bool IsInRange(int ct)
        {
            if (ct < mMinCT || ct > mMaxCT)
                return false;
            return true;
        }

        public event EventHandler PointLocationChanged;
        protected void OnPointLocationChanged()
        {
            // Checking for null first means raising with no subscribers does nothing.
            if (PointLocationChanged != null)
            {
                PointLocationChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// The first two points go to m_bb and m_mll, and any remaining points go to m_points.
        /// Fewer than two points leaves everything unchanged, and passing a null array throws a
        /// NullReferenceException at points.Length.
        /// </summary>
        public virtual void ConfigPoints(params PointF[] points)
        {
            int n = points.Length;
            if (n < 2) return;
            MapPoint(points[0].X, points[0].Y, ref m_bb);
            MapPoint(points[1].X, points[1].Y, ref m_mll);
            if (n > 2)
            {
                n = n - 2;
                m_points = new PointF[n];
                for (int idx = 0; idx < n; idx++)
                {
                    m_points[idx] = new Point();
                    MapPoint(points[idx + 2].X, points[idx + 2].Y, ref m_points[idx]);
                }
            }
            else
            {
                m_points = null;
            }
            this.Invalidate();
        }
        /// <summary>
        /// Clamps val into [min, max]; for example, 0.41 in 0.25..0.39 gives 0.39.
        /// </summary>
        private double Clip(double val, double min, double max)
        {
            double x = Math.Max(val, min);
            x = Math.Min(x, max);
            return x;
        }

        /// <summary>
        /// Computes the temperature of the stored adjust point, not the clipped one. A point set
        /// through SetAdjustPoint may therefore yield a value outside MinCT..MaxCT.
        /// </summary>
        public int GetAdjustCT()
        {
            ColorManagment cm = ColorManagment.GetInstance();
            int ct = cm.CalculateCT(AdjustPoint.X, AdjustPoint.Y);
            return ct;
        }
    }
}
