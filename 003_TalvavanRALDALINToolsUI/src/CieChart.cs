/*
 * Draws a zoomed chromaticity chart over the fixed window [0.25, 0.39] on both axes. It stretches
 * a background image into the padded plot area, then draws tick-marked axes, the black-body locus
 * as a navy polyline with four labelled temperature dots, and up to three points with a legend.
 * MapPoint converts chart coordinates to client pixels and MapXY does the reverse. The locus path
 * holds pixel positions, so it is rebuilt in the constructor and on every resize. When clicks are
 * allowed, a click is mapped back through MapXY, checked against an optional colour-temperature
 * window, clamped into the chart window, stored as the adjust point and reported through
 * PointLocationChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class CieChart : System.Windows.Forms.UserControl
    {
        #region Fields

        /// <summary>
        /// Shared by the constructor and OnPaintGrid; OnPaintGrid changes its alignment between
        /// passes and never restores it, so each use sets the alignment it needs first.
        /// </summary>
        private System.Drawing.StringFormat m_sf = null;

        private string m_text = "";

        /// <summary>
        /// False by default, so clicks do nothing until AllowClick is set to true; the property has
        /// no getter.
        /// </summary>
        private bool m_enclick = false;//allow mouse click

        /// <summary>
        /// Pixel margins (left 30, top 5, right 15, bottom 30) around the plot area. OnPaint,
        /// OnPaintGrid, MapPoint and MapXY all derive the plot rectangle from these margins.
        /// </summary>
        protected Padding m_pad = new Padding(30, 5, 15, 30);

        //store the reference point which is used to draw point
        private PointF m_refpt = new PointF(0.3127f, 0.329f);

        /// <summary>
        /// Starts at (0, 0), outside the window, so neither the green dot nor the Calibration
        /// legend entry appears until SetCalibratePoint moves it inside.
        /// </summary>
        private PointF m_calpt = new PointF(0, 0); //calibrate point

        /// <summary>
        /// Starts at the same chromaticity as the reference point. Clicks change it only after
        /// clamping; SetAdjustPoint stores its arguments as given.
        /// </summary>
        private PointF m_adjpt = new PointF(0.3127f, 0.329f); //adjust point

        /// <summary>
        /// Holds the locus in client pixels, not in chart units, which is why InitializeCurve must
        /// run again whenever the size changes.
        /// </summary>
        private GraphicsPath m_curve = new GraphicsPath();
        /// <summary>
        /// Loaded from resources in InitializeComponent and stretched over the whole plot rectangle
        /// by OnPaint.
        /// </summary>
        private Bitmap mChartImg = null;

        #endregion

        #region Properties

        /// <summary>
        /// The chart window in chromaticity units, 0.14 wide on each axis. Tick labels, MapPoint,
        /// MapXY, IsInRange and the click clamp all read these bounds.
        /// </summary>
        private double m_minx = 0.25,
            m_maxx = 0.39,
            m_miny = 0.25,
            m_maxy = 0.39;

        /// <summary>
        /// When both are zero, IsInCTRange accepts every click.
        /// </summary>
        private int mMinCT=0, mMaxCT=0;

        #endregion

        #region CHECKER SPECIFICS

        /// <summary>
        /// These three are filled by ConfigPoints with positions already converted to client
        /// pixels, using the size the control had at that call.
        /// </summary>
        private PointF m_bb = PointF.Empty;
        private PointF m_mll = PointF.Empty;
        private PointF[] m_points = null;
        #endregion

        #region DEFINE BLACK BODY CURVE

        //Black body curve color as temperature changes.
        private float[] BlackBodyCurve = new float[]{ 4000, 0.3805f, 0.3767f,
                                                                    4500, 0.3612f, 0.3639f,
                                                                    5000, 0.3454f, 0.3519f, 
                                                                    5500, 0.3326f, 0.3413f,
                                                                    6000, 0.3221f, 0.3319f,
                                                                    6500, 0.3135f, 0.3237f,  
                                                                    7000, 0.3063f, 0.3165f,   
                                                                    7500, 0.3003f, 0.3102f,  
                                                                    8000, 0.2951f, 0.3047f,
                                                                    8500, 0.2907f, 0.2998f,
                                                                    9000, 0.2869f, 0.2955f,
                                                                    9500, 0.2835f, 0.2916f,
                                                                    9600, 0.2829f, 0.2909f,
                                                                    9700, 0.2823f, 0.2902f,
                                                                    9800, 0.2817f, 0.2895f,
                                                                    9900, 0.2812f, 0.2889f,
                                                                    10000,0.2807f, 0.2883f, 
                                                                    11000,0.2757f, 0.2824f,  
                                                                    12000,0.2718f, 0.2776f,  
                                                                    13000,0.2686f, 0.2735f,
                                                                    14000,0.2659f, 0.2702f, 
                                                                    15000,0.2637f, 0.2673f,
                                                                    20000,0.2565f, 0.2576f,
                                                                    };

        //Curve marks on the black matrix diagram.
        private float[] BlackBodyCurveMarks  =  new float[]{5000, 0.3454f, 0.3519f,   
                                                                    6500, 0.3135f, 0.3237f,     
                                                                    7000, 0.3063f, 0.3165f,     
                                                                    10000,0.2807f, 0.2883f
                                                                    };

        #endregion

        /// <summary>
        /// InitializeComponent runs first because it sets the size and loads the image;
        /// InitializeCurve needs the client size to map the locus.
        /// </summary>
        public CieChart()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on resize. OptimizedDoubleBuffer works
            // together with the empty OnPaintBackground so the white clear in OnPaint does not
            // flicker.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            m_sf = new StringFormat();
            m_sf.Alignment = StringAlignment.Near;
            m_sf.LineAlignment = StringAlignment.Center;
            m_sf.FormatFlags = StringFormatFlags.NoWrap;

            this.InitializeCurve();
        }

        #region PROPERTIES

        /// <summary>
        /// The text is kept in m_text instead of base.Text. OnPaintGrid draws it centred in the
        /// bottom margin, and setting it triggers a repaint.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                this.Invalidate();
            }
        }

        public PointF AdjustPoint
        {
            get { return m_adjpt; }
        }

        public bool AllowClick
        {
            set { m_enclick = value; }
        }

        #endregion

        /// <summary>
        /// Resizing changes the plot rectangle, so the pixel-space locus path is rebuilt before the
        /// repaint that ResizeRedraw requests.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.InitializeCurve();
        }

        #region MOUSE EVENT

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTest();
        }

        /// <summary>
        /// Reads Cursor.Position at handling time instead of the event's location. For example, in
        /// a 433×287 client the plot is 388×252; a click at (224, 131) maps to x = 0.25 +
        /// 0.14·194/388 = 0.32 and y = 0.25 + 0.14·126/252 = 0.32.
        /// </summary>
        private void HitTest()
        {
            if (!m_enclick || (!Enabled))
                return;

            PointF pos = (PointF)this.PointToClient(Cursor.Position);

            float x = 0, y = 0;

            MapXY(pos, ref x, ref y);

            // The temperature test uses the unclamped coordinates. A click in the margins can
            // therefore pass the test and is then pulled to the nearest window edge.
            if (IsInCTRange(x, y))
            {
                m_adjpt.X = (float)Clip(x, m_minx, m_maxx);
                m_adjpt.Y = (float)Clip(y, m_miny, m_maxy);

                this.Invalidate();

                // Listeners are notified after the repaint is queued, and they can read the new
                // value through AdjustPoint.
                OnPointLocationChanged();
            }
        }

        #endregion

        /// <summary>
        /// Setting the padding neither repaints nor rebuilds the locus path. The path keeps the
        /// margins that applied at the last InitializeCurve call.
        /// </summary>
        [Browsable(false)]
        public Padding GraphPadding
        {
            set
            {
                m_pad = value;
            }
            get { return m_pad; }
        }

        #region PAINT HANDLER

        /// <summary>
        /// Left empty because OnPaint clears the whole surface to white itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //do nothing to avoid flicker caused by change size
        }

        /// <summary>
        /// The layer order is background image, grid, locus, then points and legend, so each layer
        /// is drawn over the previous ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            //draw chart image
            Rectangle rect = new Rectangle(m_pad.Left, m_pad.Top,
                                this.ClientRectangle.Width - m_pad.Left - m_pad.Right,
                                this.ClientRectangle.Height - m_pad.Top - m_pad.Bottom);

            g.DrawImage(mChartImg, rect); 

            this.OnPaintGrid(g);
            this.DrawCurve(g);
            this.DrawPoint(g);
        }

        /// <summary>
        /// The left and bottom margin strips frame the axes, which are drawn along their inner
        /// edges. Each axis has 7 labelled intervals, each split into 5 ticks, which gives 35 tick
        /// steps. Major ticks are 6 px long and minor ticks 4 px. The x labels run 0.25, 0.27, …
        /// 0.39 in steps of (0.39 − 0.25)/7 = 0.02.
        /// </summary>
        protected virtual void OnPaintGrid(Graphics g)
        {
            RectangleF left = new RectangleF(0, m_pad.Top,
                m_pad.Left, ClientRectangle.Height - m_pad.Top - m_pad.Bottom);
            RectangleF bottom = new RectangleF(left.Right, left.Bottom,
                ClientRectangle.Width - m_pad.Left - m_pad.Right, m_pad.Bottom);

            float maxx = bottom.Right;
            float miny = left.Top;

            RectangleF rect = new RectangleF();


            Brush fontBrush = null;
            if (Enabled)
            {
                fontBrush = new SolidBrush(Color.Black);
            }
            else
            {
                fontBrush = new SolidBrush(Color.Gray);
            }

            Pen pen = new Pen(fontBrush);

            pen.Width = 1;

            Pen dotPen = new Pen(Color.Gray, 1);
            dotPen.DashStyle = DashStyle.Dot;
            dotPen.DashCap = DashCap.Round;

            g.DrawLine(pen, bottom.Left, bottom.Y, maxx, bottom.Y);
            g.DrawLine(pen, left.Right, miny, left.Right, left.Bottom);

            int totalMarkCountX = 7;
            int totalMarkCountY = 7;

            int unitCount = totalMarkCountX * 5;
            float unitLength = bottom.Width / unitCount;

            int count = 0;
            float y1, yy = bottom.Y;
            // In this first pass xx is the y pixel of the x axis and xxx the x pixel of the
            // current tick. The second pass reuses yy and x for the y axis.
            float x, xx = bottom.Y;
            float xxx = bottom.Left;

            double minx = this.m_minx;
            double maxx1 = this.m_maxx;
            double miny1 = this.m_miny;
            double maxy1 = this.m_maxy;

            double xinc = (maxx1 - minx) / totalMarkCountX;
            double tempx = minx;

            rect.Width = 40; rect.Height = 20;
            m_sf.Alignment = StringAlignment.Center;
            m_sf.LineAlignment = StringAlignment.Near;

            string sVal = string.Empty;

            while (xxx <= maxx)
            {
                // Every fifth tick (count 0, 5, … 35) is a major tick and gets a label centred
                // under it.
                if (count % 5 == 0)
                {
                    y1 = xx - 6;
                    tempx = minx + xinc * count / 5;

                    rect.X = xxx - rect.Width / 2;
                    rect.Y = xx;
                    sVal = tempx.ToString("F2");

                    g.DrawString(sVal, this.Font, fontBrush, rect, m_sf);
                }
                else
                {
                    y1 = xx - 4;
                }

                g.DrawLine(pen, xxx, y1, xxx, xx);

                xxx += unitLength;
                ++count;
            }

            m_sf.LineAlignment = StringAlignment.Far;
            // Alignment is still Center from the x-axis pass, so the text sits centred in the
            // bottom strip against its lower edge.
            g.DrawString(Text, this.Font, fontBrush, bottom, m_sf);

            count = 0;
            // For the y pass, yy is the axis x pixel and x walks upward from the bottom edge of
            // the plot.
            yy = left.Right;
            x = left.Bottom;
            unitLength = left.Height / unitCount;

            double yinc = (maxy1 - miny1) / totalMarkCountY;
            tempx = miny1;
            m_sf.Alignment = StringAlignment.Far;
            m_sf.LineAlignment = StringAlignment.Center;

            while (x >= miny)
            {
                // The tick at count 0 gets no label or dotted line. Each labelled y tick also
                // draws a dotted horizontal grid line across the plot.
                if ((count % 5 == 0) && (count != 0))
                {
                    y1 = yy + 6;
                    tempx = miny1 + yinc * count / 5;
                    rect.X = yy - rect.Width;
                    rect.Y = x - rect.Height / 2 + 1;
                    sVal = tempx.ToString("F2");

                    g.DrawString(sVal, this.Font, fontBrush, rect, m_sf);
                    g.DrawLine(dotPen, bottom.Left, x, maxx, x);
                }
                else
                {                
                    y1 = yy + 4;
                }

                g.DrawLine(pen, y1, x, yy, x);

                // Stops after the tick whose label has reached the top bound, even if space
                // remains above it.
                if (tempx >= maxy1)
                    break;

                x -= unitLength;
                ++count;
            }

            fontBrush.Dispose();
            pen.Dispose();
            dotPen.Dispose();

        }

        /// <summary>
        /// Draws the cached locus path in 2 px navy. It then places an 8 px navy dot at each marked
        /// temperature and writes a label such as "6500K" at the dot's lower-left corner.
        /// </summary>
        private void DrawCurve(Graphics g)
        {
            Pen pen = new Pen(Color.Gray, 1);

            pen.Color = Color.Navy;
            pen.Width = 2;

            g.DrawPath(pen, m_curve);

            //Mark Specific temperatures
            string mark = string.Empty;
            PointF point = new PointF();
            Rectangle rect = new Rectangle();
            int h = 8;
            rect.Width = rect.Height = h;
            Brush br = new SolidBrush(Color.Navy);
            // Each mark is a triple (kelvin, x, y), so the four triples yield four dots.
            for (int i = 0; i < BlackBodyCurveMarks.Length / 3; i++)
            {
                MapPoint(BlackBodyCurveMarks[i * 3 + 1], BlackBodyCurveMarks[i * 3 + 2], ref point);
                rect.X = (int)(point.X - h / 2 + 1);
                rect.Y = (int)(point.Y - h / 2);

                g.FillPie(br, rect, 0, 360);

                mark = BlackBodyCurveMarks[i * 3].ToString() + "K";

                g.DrawString(mark, Font, Brushes.Black, rect.Left, rect.Bottom);
            }

            br.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Each point is drawn only when it lies inside the window. The native point is a 10 px
        /// orange dot, the calibration point a green dot, and the adjust point a red cross whose
        /// four 5 px arms leave a 4 px gap at the centre.
        /// </summary>
        private void DrawPoint(Graphics g)
        {
            Brush brush = Brushes.Orange;

            RectangleF rect = new RectangleF();
            PointF point = new PointF();

            int h = 10;
            rect.Width = rect.Height = h;

            if (IsInRange(m_refpt.X, m_refpt.Y))
            {
                MapPoint(m_refpt.X, m_refpt.Y, ref point);
                rect.X = point.X - h / 2;
                rect.Y = point.Y - h / 2;

                g.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, 0, 360);
            }

            if (IsInRange(m_calpt.X, m_calpt.Y))
            {
                brush = Brushes.Green;
                MapPoint(m_calpt.X, m_calpt.Y, ref point);
                rect.X = point.X - h / 2;
                rect.Y = point.Y - h / 2;

                g.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, 0, 360);

            }

            Pen pen = new Pen(Color.Red, 3);

            if (IsInRange(m_adjpt.X, m_adjpt.Y))
            {
               
                MapPoint(m_adjpt.X, m_adjpt.Y, ref point);
                h = 7;
                g.DrawLine(pen, point.X - h, point.Y, point.X - 2, point.Y);
                g.DrawLine(pen, point.X + 2, point.Y, point.X + h, point.Y);
                g.DrawLine(pen, point.X, point.Y - h, point.X, point.Y - 2);
                g.DrawLine(pen, point.X, point.Y + 2, point.X, point.Y + h);
            }

            //draw legend
            string message = " - Native - Calibration - Optimized Target";

            // The legend width is the full legend text plus 50 px for the symbols. The legend is
            // centred horizontally and sits 3 px above the bottom of the control.
            SizeF sz = g.MeasureString(message, this.Font);
            rect.Width = sz.Width + 50;
            rect.Height = sz.Height;
            rect.X = this.ClientRectangle.Left + (ClientRectangle.Width - rect.Width) / 2 ;
            rect.Y = this.ClientRectangle.Bottom - 3 - rect.Height;

            h = 8;
            float x = rect.X;
            float y = rect.Y + (rect.Height - h) / 2 - 1;

            message = " - Native";

            // Uses the text colour, unlike the stock Orange and Green brushes, which are shared
            // and therefore not disposed here.
            brush = new SolidBrush(ForeColor);

            //draw orange for reference point
            if (IsInRange(m_refpt.X, m_refpt.Y))
            {
                g.FillPie(Brushes.Orange, x, y, h, h, 0, 360);

                x += 5;

                g.DrawString(message, this.Font, brush, x, rect.Y);
            }

            sz = g.MeasureString(message, this.Font);

            //draw green for calibrate point
            if (IsInRange(m_calpt.X, m_calpt.Y))
            {
                h = 8;
                x += sz.Width + 10;
                g.FillPie(Brushes.Green, x, y, h, h, 0, 360);

                x += 5;

                message = " - Calibration";

                g.DrawString(message, this.Font, brush, x, rect.Y);

                sz = g.MeasureString(message, this.Font);
            }

            //draw red cross for adjust
            x += sz.Width + 10;
            h = 5;
            point.X = x;
            point.Y = y + 4;

            g.DrawLine(pen, point.X - h, point.Y, point.X - 2, point.Y);
            g.DrawLine(pen, point.X + 2, point.Y, point.X + h, point.Y);
            g.DrawLine(pen, point.X, point.Y - h, point.X, point.Y - 2);
            g.DrawLine(pen, point.X, point.Y + 2, point.X, point.Y + h);

            message = " - Optimized Target";


            x += 5;

            g.DrawString(message, this.Font, brush, x, rect.Y);

            brush.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Frees the StringFormat created in the constructor before the base class disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_sf != null) m_sf.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Maps the x, y of each of the 23 (kelvin, x, y) triples to pixels and joins consecutive
        /// points, giving 22 straight segments. Reset clears the segments from any earlier size
        /// first.
        /// </summary>
        private void InitializeCurve()
        {
            m_curve.Reset();

            int count = this.BlackBodyCurve.Length / 3;
            PointF[] points = new PointF[count];

            for (int i = 0; i < count; i++)
            {
                points[i] = new Point();

                MapPoint(BlackBodyCurve[i * 3 + 1], BlackBodyCurve[i * 3 + 2], ref points[i]);
            }

            for (int i = 1; i < count; i++)
            {
                m_curve.AddLine(points[i - 1], points[i]);
            }

        }

        #region INTERNAL METHODS

        /// <summary>
        /// Linear mapping with the y axis flipped so larger y is higher. For example, (0.32, 0.32)
        /// in a 433×287 client gives (30 + 194, 287 − 126 − 30) = (224, 131).
        /// </summary>
        private void MapPoint(float x, float y, ref PointF point)
        {
            //map a chart point to current chart control's point

            float xlen = (float)(m_maxx - m_minx);
            float ylen = (float)(m_maxy - m_miny);

            float width = ClientRectangle.Width - m_pad.Left - m_pad.Right;
            float height = ClientRectangle.Height - m_pad.Top - m_pad.Bottom;

            float dx = width * (x - (float)m_minx) / xlen;
            float dy = height * (y - (float)m_miny) / ylen;

            point.X = m_pad.Left + dx;
            point.Y = ClientRectangle.Bottom - dy - m_pad.Bottom;
        }

        /// <summary>
        /// Exact inverse of MapPoint, so (224, 131) in a 433×287 client maps back to (0.32, 0.32).
        /// </summary>
        private void MapXY(PointF point, ref float x, ref float y)
        {
            //map a chart control's point to a chart point

            float xlen = (float)(m_maxx - m_minx);
            float ylen = (float)(m_maxy - m_miny);

            float width = ClientRectangle.Width - m_pad.Left - m_pad.Right;
            float height = ClientRectangle.Height - m_pad.Top - m_pad.Bottom;

            float dx = point.X - m_pad.Left;
            float dy = ClientRectangle.Bottom - m_pad.Bottom - point.Y;

            float _x = xlen * dx / width;
            float _y = ylen * dy / height;

            x = (float)(m_minx + _x);
            y = (float)(m_miny + _y);
        }

        #endregion

        /// <summary>
        /// Sets the default 433×287 size and loads the chart background that OnPaint draws.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CieChart
            // 
            this.Name = "CieChart";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);

            mChartImg = ControlResource.ciechart;
        }

        /// <summary>
        /// Set native point [0,1] space
        /// </summary>
        /// <param name="x">[0, 1]</param>
        /// <param name="y">[0, 1]</param>
        public void SetNativePoint(float x, float y)
        {
            // Not clamped; a point outside the window is kept but simply not drawn.
            m_refpt.X = x;
            m_refpt.Y = y;
            this.Invalidate();
        }

       
        /// <summary>
        /// Set calibrate point [0,1] space
        /// </summary>
        /// <param name="x">[0, 1]</param>
        /// <param name="y">[0, 1]</param>
        public void SetCalibratePoint(float x, float y)
        {
            m_calpt.X = x;
            m_calpt.Y = y;
            this.Invalidate();

        }

   
        /// <summary>
        /// Set adjust point [0,1] space
        /// </summary>
        /// <param name="x">[0, 1]</param>
        /// <param name="y">[0, 1]</param>
        public void SetAdjustPoint(float x, float y)
        {
            // Unlike a click, this applies no clamp or temperature test, but it still raises
            // PointLocationChanged.
            m_adjpt.X = x;
            m_adjpt.Y = y;
            this.Invalidate();

            OnPointLocationChanged();
        }

        /// <summary>
        /// Validate whether the input [x, y] is in [m_minx, m_maxx],  [m_miny, m_maxy]
        /// </summary>
        /// <param name="x">[0, 1]</param>
        /// <param name="y">[0, 1]</param>
        private bool IsInRange(float x, float y)
        {
            // Both bounds are inclusive, so points exactly on the window edge are drawn.
            if ((x >= m_minx && x <= m_maxx) && ( y >= m_miny && y <= m_maxy) )
                return true;
            else
                return false;
        }


        /// <summary>
        /// Neither checks that min ≤ max nor repaints; passing 0 and 0 turns the click filter off.
        /// </summary>
        public void SetCTRange(int min, int max)
        {
            mMinCT = min;
            mMaxCT = max;
        }

        /// <summary>
        /// Otherwise asks the ColorManagment instance for the temperature at the clicked
        /// chromaticity and accepts it within the inclusive [mMinCT, mMaxCT].
        /// </summary>
        private bool IsInCTRange(float x, float y)
        {
            if (mMinCT == 0 && mMaxCT == 0)
                return true;
            else
            {
                ColorManagment cm = ColorManagment.GetInstance();
                int ct = cm.CalculateCT(x, y);

                return (ct >= mMinCT && ct <= mMaxCT);
            }
        }


        #region Custom Events

        public event EventHandler PointLocationChanged;
        protected void OnPointLocationChanged()
        {
            //Raise  event to inform that current point is changed
            if (PointLocationChanged != null)
            {
                // Handlers run synchronously on the calling thread, during the click or the
                // SetAdjustPoint call.
                PointLocationChanged(this, EventArgs.Empty);
            }
        }

    
        #endregion

        /// <summary>
        /// With fewer than two points, returns and leaves the earlier state untouched. The first
        /// point goes to m_bb and the second to m_mll. Any further points fill a new m_points
        /// array, and exactly two points set m_points to null.
        /// </summary>
        public virtual void ConfigPoints(params PointF[] points)
        {
            int count = points.Length;
            if (count < 2) return;

            MapPoint(points[0].X, points[0].Y, ref m_bb);
            MapPoint(points[1].X, points[1].Y, ref m_mll);

            if (count > 2)
            {
                count -= 2;
                m_points = new PointF[count];
                for (int i = 0; i < count; i++)
                {
                    m_points[i] = new Point();
                    MapPoint(points[i + 2].X, points[i + 2].Y, ref m_points[i]);
                }
            }
            else
            {
                m_points = null;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Clamps into [min, max]; for example, Clip(0.42, 0.25, 0.39) returns 0.39 and Clip(0.3,
        /// 0.25, 0.39) returns 0.3.
        /// </summary>
        private double Clip(double val, double min, double max)
        {
            double mv = Math.Max(val, min);
            mv = Math.Min(mv, max);

            return mv;
        }
    }
}
