/*
 * Draws a grid with ticked, labelled X and Y axes inside a WinForms control and overlays any
 * number of named polylines on it. Callers hand in point arrays through Plot, which stores them by
 * name in a dictionary and invalidates the control. OnPaint then clears the surface, paints the
 * grid and axes with OnPaintGrid, and draws each stored curve with OnPaintData. Both painters
 * convert data coordinates to pixels through MapToScreen, which reads the axis Min and Max and the
 * GridPadding from the shared PlotConfig on every call, so edits to Config show on the next
 * repaint. The configuration classes after the control are settings holders read during painting.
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
    /// Subclasses can override OnPaintGrid, OnPaintData and OnPaintNode; rectGrid holds the grid
    /// rectangle computed by the last OnPaintGrid call.
    /// </summary>
    public class LinearPlot : UserControl
    {
        /// <summary>
        /// Shared string format for axis tick labels; OnPaintGrid overwrites its Alignment and
        /// LineAlignment before each group of labels, so the values set in the constructor do not
        /// survive the first paint.
        /// </summary>
        private StringFormat mFmt;
        /// <summary>
        /// Format for the vertical Y axis name; OnPaintGrid sets its direction flags just before
        /// using it.
        /// </summary>
        private StringFormat mFmtV;

        /// <summary>
        /// Plot config
        /// </summary>
        [Browsable(false)]
        public PlotConfig Config { get; set; } = new PlotConfig();

        /// <summary>
        /// Pixel rectangle of the grid, recomputed from the client size and GridPadding at the
        /// start of every OnPaintGrid call.
        /// </summary>
        protected RectangleF rectGrid = new RectangleF();

        /// <summary>
        /// Curves keyed by name, created on the first Plot call; while this is null or empty, only
        /// the grid is drawn.
        /// </summary>
        private Dictionary<String, PlotData> mCurves = null;

        public LinearPlot()
        {
            InitializeComponent();

            // ResizeRedraw repaints the whole control on resize, which is needed because every
            // pixel position depends on the client size; OptimizedDoubleBuffer draws into an
            // off-screen buffer before showing it.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mFmt = new StringFormat()
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                FormatFlags = StringFormatFlags.NoWrap
            };

            mFmtV = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Near,
            };
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            HitTest();
        }

        /// <summary>
        /// Reads the axis bounds straight from Config on each call; no range is cached, and Min
        /// greater than Max is passed through unchanged.
        /// </summary>
        private void GetRange(ref float minX, ref float maxX, ref float minY, ref float maxY)
        {
            minX = Config.AxisX.Min;
            maxX = Config.AxisX.Max;

            minY = Config.AxisY.Min;
            maxY = Config.AxisY.Max;
        }

        private void HitTest()
        {
            float minX = 0, maxX = 0;
            float minY = 0, maxY = 0;
            GetRange(ref minX, ref maxX, ref minY, ref maxY);

            if (!this.Enabled)
                return;
            
            // Mouse position
            PointF pt = (PointF)this.PointToClient(Cursor.Position);

            // Map the mouse point to data coordiantions
            float x = 0, y = 0;
            // MapToData inverts MapToScreen, and Clip then pins the result to the axis range, so a
            // click in the padding left of the grid yields x equal to Min.
            MapToData(pt, ref x, ref y);
            x = (float)Clip(x, minX, maxX);
            y = (float)Clip(y, minY, maxY);
        }

        /// <summary>
        /// Left empty because OnPaint clears the whole surface with BackColor itself; erasing here
        /// as well would paint the area twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Paint the grid
            OnPaintGrid(g);

            // Curves are painted after the grid so they stay on top of the grid fill and the
            // dotted lines.
            OnPaintData(g);
        }

        protected virtual void OnPaintGrid(Graphics g)
        {
            Padding p = Config.GridPadding;

            // The client area
            rectGrid.X = p.Left;
            rectGrid.Y = p.Top;
            // Grid size is the client size minus the padding; with the default padding 40, 20, 15,
            // 30 and a 433 by 287 control, this gives 378 by 237 pixels.
            rectGrid.Width = this.ClientRectangle.Width - p.Left - p.Right;
            rectGrid.Height = this.ClientRectangle.Height - p.Top - p.Bottom;

            Brush bkBrush = new SolidBrush(Config.GridBackColor);
            Brush txBrush = null;
            if(this.Enabled){
                txBrush = new SolidBrush(Config.GridForeColor);
            }else{
                txBrush = new SolidBrush(Color.LightGray);
            }
            
            g.FillRectangle(bkBrush, rectGrid);

            // The rect of the y axis labels
            RectangleF rectAL = new RectangleF(0, p.Top, 
                p.Left - Config.AxisY.TextPadding, rectGrid.Height);

            // The rect of the x axis labels
            RectangleF rectUL = new RectangleF(rectAL.Right, 
                rectGrid.Bottom + Config.AxisX.TextPadding, 
                rectGrid.Width, p.Bottom - Config.AxisX.TextPadding
            );

            // NOTE: The origin may be not located in the grid
            //       We set the X axis at thd bottom of the grid
            //       but allow the Y axis to be located outside the grid
            PointF pt0 = Config.Origin;
            // Origin is mapped through the same axis range as the data. With the default origin
            // (0,0) and axis Min 0, it lands on the grid's bottom-left corner, so X labels sit
            // under the grid and Y labels end just left of it. An origin inside the range moves
            // both label rows into the grid.
            MapToScreen(Config.Origin.X, Config.Origin.Y, ref pt0);
            rectUL.Y = pt0.Y + Config.AxisX.TextPadding;
            rectAL.Width = pt0.X - Config.AxisY.TextPadding;

            // The start point of units
            float start_x = rectUL.Right;
            float start_y = rectAL.Top;

            // The default rect for units
            RectangleF na = new RectangleF();

            Pen bk_pen0 = new Pen(txBrush);
            Pen bk_pen1 = new Pen(Color.Gray)
            {
                Width = 1,
                DashStyle = DashStyle.Dot,
                DashCap = DashCap.Round
            };
            Pen bk_pen2 = new Pen(Color.Gray, 1);

            // Paint the unit list by x axis
            float ax_min = 0;
            float ax_max = 0;
            float ay_min = 0;
            float ay_max = 0;
            GetRange(ref ax_min, ref ax_max, ref ay_min, ref ay_max);

            // cnt indexes the tick: each tick value is Min plus cnt times Unit.
            int cnt = 0;
            float x = rectUL.Y;
            float last_x = x;

            na.Width = 100;
            na.Height = 20;
            mFmt.Alignment = StringAlignment.Center;
            mFmt.LineAlignment = StringAlignment.Near;
            String txt = String.Empty;
            String txt0 = String.Empty;

            PointF ap = new PointF();
            float xmin = Config.AxisX.Min;
            float ymin = Config.AxisY.Min;
            float next_x = rectUL.X;
            float fontSize = this.Font.Size;
            Font fontSmall = new Font(this.Font.FontFamily, fontSize - 1);

            float u = Config.AxisX.Unit;
            AxisConfig ax = Config.AxisX;
            // A MarkInterval of zero or less is replaced by 1 in Config itself, which keeps the
            // modulo below from dividing by zero.
            if (ax.MarkInterval <= 0) ax.MarkInterval = 1;
            // Paint labels from min to max of the X axis
            while (next_x < start_x)
            {
                // Example with Min 0, Max 100 and Unit 30: ticks fall at 0, 30, 60 and 90, then
                // 120 is clamped to 100 and drawn, and the break below ends the loop after five
                // lines.
                float ux = ax_min + u * cnt;
                ux = ux > ax_max ? ax_max : ux;

                MapToScreen(ux, ymin, ref ap);
                next_x = ap.X;

                x = last_x - 6;

                // Each label goes in a 100 by 20 box centred on the tick, starting 2 pixels below
                // the label row, which itself begins TextPadding below the origin.
                na.X = next_x - na.Width / 2;
                na.Y = last_x + 2;

                txt = ux.ToString();

                // Paint the line
                g.DrawLine(bk_pen1, next_x, rectGrid.Top, next_x, rectGrid.Bottom);

                {
                    // Show the unit value
                    if (cnt % ax.MarkInterval == 0 || ux == ax_max)
                    {
                        // Only every MarkInterval-th tick gets a label, plus the clamped last one;
                        // with MarkInterval 2 and the ticks above, labels show at 0, 60 and 100.
                        txt = ux.ToString();
                        g.DrawString(txt, fontSmall, txBrush, na, mFmt);
                    }
                }

                cnt++;
                // Stops after the last tick or on a non-positive Unit, which would otherwise never
                // advance; the while test also stops once a tick reaches the right edge of the
                // label row.
                if (ux >= ax_max || u <= 0) break;
            }

            // The name of x axis
            RectangleF rectLabX = rectUL;
            // The axis name goes half the bottom padding below the tick labels; the integer
            // division turns a padding of 30 into 15.
            rectLabX.Y = rectUL.Y + p.Bottom / 2;
            String name = Config.AxisX.Text;
            g.DrawString(name, fontSmall, txBrush, rectLabX, mFmt);

            // The Y axis

            cnt = 0;

            // Y labels are right-aligned against this edge, which sits TextPadding to the left of
            // the origin's screen X.
            last_x = rectAL.Right;

            mFmt.Alignment = StringAlignment.Far;
            mFmt.LineAlignment = StringAlignment.Center;

            float step = Config.AxisY.Unit;
            xmin = ax_min;
            ymin = ay_min;

            next_x = rectAL.Bottom;
            // Same stepping as the X axis but from bottom to top, and every Y tick is labelled
            // because MarkInterval is not consulted here.
            while (next_x > start_y)
            {
                float uy = ay_min + step * cnt;
                uy = uy > ay_max ? ay_max : uy;

                MapToScreen(xmin, uy, ref ap);
                next_x = ap.Y;

                x = last_x + 6;

                na.X = last_x - na.Width - 1;
                // Centres the 20-pixel label box on the tick, nudged 2 pixels down.
                na.Y = next_x - na.Height / 2 + 2;

                txt = uy.ToString();

                g.DrawLine(bk_pen1, rectGrid.Left, next_x, rectGrid.Right, next_x);

                g.DrawString(txt, fontSmall, txBrush, na, mFmt);

                cnt++;
                if (uy >= ay_max || step <= 0) break;
            }

            // The name of y axis
            RectangleF rectLab = rectAL;
            // Moves the Y axis name half the left padding further left; the flags below draw it
            // vertically along the axis.
            rectLab.X = rectAL.X - p.Left / 2;
            mFmtV.FormatFlags = StringFormatFlags.DirectionRightToLeft |
                StringFormatFlags.DirectionVertical;
            name = Config.AxisY.Text;
            g.DrawString(name, fontSmall, txBrush, rectLab, mFmtV);

            // The grid area
            g.DrawRectangle(bk_pen0, rectGrid.X, rectGrid.Y,
                rectGrid.Width, rectGrid.Height);

            // The brushes, pens and the small font are created on every paint and released here.
            bkBrush.Dispose();
            fontSmall.Dispose();
            txBrush.Dispose();
            bk_pen0.Dispose();
            bk_pen1.Dispose();
            bk_pen2.Dispose();
        }

        protected virtual void OnPaintData(Graphics g)
        {
            // Nothing to draw before the first Plot call.
            if (mCurves == null || mCurves.Count == 0)
                return;
            
            // Get the range of the grid
            float ax_min = 0;
            float ax_max = 0;
            float ay_min = 0;
            float ay_max = 0;
            GetRange(ref ax_min, ref ax_max, ref ay_min, ref ay_max);

            foreach (String key in mCurves.Keys)
            {
                PlotData pd = mCurves[key];
                if (pd == null || pd.Curve == null)
                    continue;

                LineConfig lc = pd.Config;
                // A curve without its own settings falls back to the shared default line settings.
                if (lc == null)
                {
                    lc = Config.LineConfig;
                }

                PointF[] pl = pd.Curve;
                int cntPoints = pl.Length;
                // Screen points go into a fresh array so the caller's data array is not
                // overwritten.
                PointF[] pts = new PointF[cntPoints];

                for (int j = 0; j < cntPoints; j++)
                {
                    // Values outside the axis range are not clipped; they map to pixels beyond the
                    // grid edges.
                    MapToScreen(pl[j].X, pl[j].Y, ref pts[j]);
                }

                using (Pen p = new Pen(lc.LineColor, lc.LineWidth))
                {
                    // Graphics.DrawLines needs at least two points; a single-point curve is shown
                    // only through its node marker.
                    if (cntPoints >= 2)
                        g.DrawLines(p, pts);
                }

                // Show the nodes
                if (lc.ShowPoints)
                {
                    for (int j = 0; j < cntPoints; j++)
                    {
                        OnPaintNode(g, pts[j], lc.PointConfig);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one marker 2*Size pixels wide, centred on the screen point. With Size 6, a node at
        /// (229, 138.5) fills the 12 by 12 box starting at (223, 132.5). Styles other than Square
        /// and Circle draw nothing.
        /// </summary>
        protected virtual void OnPaintNode(Graphics g, PointF node, PointConfig cfg)
        {
            if (cfg == null)
                return;

            // Show the data point
            RectangleF nd = (RectangleF)new Rectangle();
            int r = cfg.Size;
            nd.Width = r * 2;
            nd.Height = r * 2;
            Brush boxBrush = new SolidBrush(cfg.PointColor);

            switch (cfg.Style)
            {
                case PointStyle.Square:
                    r = cfg.Size;
                    nd.Width = nd.Height = r * 2;
                    nd.X = node.X - r;
                    nd.Y = node.Y - r;
                    g.FillRectangle(boxBrush, nd);
                    break;
                case PointStyle.Circle:
                    r = cfg.Size;
                    nd.X = node.X - r;
                    nd.Y = node.Y - r;
                    g.FillEllipse(boxBrush, nd);
                    break;
            }

            boxBrush.Dispose();
        }

        /// <summary>
        /// Maps both data points to pixels and draws a segment between them, without clipping it to
        /// the grid.
        /// </summary>
        private void PaintLine(Graphics g, Pen p, PointF pt0, PointF pt1)
        {
            PointF pcenter0 = new PointF();
            PointF pcenter1 = new PointF();

            MapToScreen(pt0.X, pt0.Y, ref pcenter0);
            MapToScreen(pt1.X, pt1.Y, ref pcenter1);

            g.DrawLine(p, pcenter0, pcenter1);
        }

        /// <summary>
        /// Clamps only top and right to the axis range, then draws the rectangle between the mapped
        /// (left, top) and (right, bottom) corners; because screen Y grows downward, top must be
        /// the larger data Y for the height to be positive.
        /// </summary>
        private void PaintBox(Graphics g, Pen p, float top, float left, float bottom, float right)
        {
            // Get the range of the grid
            float ax_min = 0;
            float ax_max = 0;
            float ay_min = 0;
            float ay_max = 0;
            GetRange(ref ax_min, ref ax_max, ref ay_min, ref ay_max);

            PointF p0 = new PointF();
            PointF p1 = new PointF();

            top = (float)Clip(top, ay_min, ay_max);
            right = (float)Clip(right, ax_min, ax_max);

            MapToScreen(left, top, ref p0);
            MapToScreen(right, bottom, ref p1);

            float width = p1.X - p0.X;
            float height = p1.Y - p0.Y;
            g.DrawRectangle(p, p0.X, p0.Y, width, height);
        }

        protected override void Dispose(bool disposing)
        {
            if (mFmt != null)
                mFmt.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Bounds are inclusive, so a point exactly on Min or Max counts as in range.
        /// </summary>
        private bool IsInRange(float x, float y)
        {
            float minX = 0, maxX = 0;
            float minY = 0, maxY = 0;
            GetRange(ref minX, ref maxX, ref minY, ref maxY);

            if (x < minX || x > maxX || y < minY || y > maxY)
                return false;

            return true;
        }

        /// <summary>
        /// Raises the value to min first, then lowers it to max; if min exceeds max, the result is
        /// max.
        /// </summary>
        private float Clip(float val, float min, float max)
        {
            float ret = Math.Max(val, min);
            ret = Math.Min(ret, max);

            return ret;
        }

        /// <summary>
        /// Linear map from data to pixels, with Y flipped so larger values sit higher. Example with
        /// the default padding, a 433 by 287 control and both axes from 0 to 100: (50, 50) gives X
        /// = 40 + 378*0.5 = 229 and Y = 287 - 118.5 - 30 = 138.5.
        /// </summary>
        private void MapToScreen(float x, float y, ref PointF point)
        {
            Padding p = Config.GridPadding;

            // Get the range of the grid
            float ax_min = 0;
            float ax_max = 0;
            float ay_min = 0;
            float ay_max = 0;
            GetRange(ref ax_min, ref ax_max, ref ay_min, ref ay_max);

            float h = ax_max - ax_min;
            float s = ay_max - ay_min;
            // A span under 1e-6, including Max below Min, sends every point to (0,0) instead of
            // dividing by a zero or negative span.
            if (h < 1e-6 || s < 1e-6)
            {
                point.X = 0;
                point.Y = 0;
            }
            else
            {
                float rw = this.ClientRectangle.Width - p.Left - p.Right;
                float rh = this.ClientRectangle.Height - p.Top - p.Bottom;
                float xr = rw * (x - ax_min) / h;
                float yr = rh * (y - ay_min) / s;

                point.X = p.Left + xr;
                point.Y = this.ClientRectangle.Bottom - yr - p.Bottom;
            }
        }

        /// <summary>
        /// Inverse of MapToScreen: under the same setup, pixel (229, 138.5) returns (50, 50).
        /// </summary>
        private void MapToData(PointF point, ref float x, ref float y)
        {
            Padding p = Config.GridPadding;
            // Get the range of the grid
            float ax_min = 0;
            float ax_max = 0;
            float ay_min = 0;
            float ay_max = 0;
            GetRange(ref ax_min, ref ax_max, ref ay_min, ref ay_max);

            float ar_x = ax_max - ax_min;
            float ar_y = ay_max - ay_min;

            float rw = this.ClientRectangle.Width - p.Left - p.Right;
            float rh = this.ClientRectangle.Height - p.Top - p.Bottom;

            float ox = point.X - p.Left;
            float oy = this.ClientRectangle.Bottom - p.Bottom - point.Y;

            float xr = ar_x * ox / rw;
            float yr = ar_y * oy / rh;

            x = ax_min + xr;
            y = ay_min + yr;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LinearPlot
            // 
            this.Name = "LinearPlot";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Plot a set of points
        /// </summary>
        /// <param name="data"></param>
        /// <param name="name"></param>
        public void Plot(PointF[] data, String name = "")
        {
            // The dictionary is created lazily, so a control that never plots holds no curves.
            if (mCurves == null)
            {
                mCurves = new Dictionary<String, PlotData>();
            }

            PlotData plot = null;
            // Plotting under an existing name replaces that curve's data instead of adding a
            // second curve; the array is stored by reference, so later edits to it show on the
            // next repaint.
            if (mCurves.ContainsKey(name))
            {
                plot = mCurves[name];
            }
            else
            {
                plot = new PlotData();
                mCurves.Add(name, plot);
            }

            plot.Name = name;
            plot.Curve = data;
            // This assigns the shared default LineConfig itself, not a copy. A later call to the
            // colour overload with the same name gives the curve its own LineConfig first.
            plot.Config = Config.LineConfig;

            // Invalidate only queues a repaint; the curve is drawn on the next OnPaint.
            this.Invalidate();
        }

        public void Plot(PointF[] data, String name, Color color, int lineWidth=2)
        {
            if (mCurves == null)
            {
                mCurves = new Dictionary<String, PlotData>();
            }

            PlotData plot = null;
            if (mCurves.ContainsKey(name))
            {
                plot = mCurves[name];
            }
            else
            {
                plot = new PlotData();
                mCurves.Add(name, plot);
            }

            plot.Name = name;
            plot.Curve = data;
            // A curve still using the shared default gets its own LineConfig before the colour and
            // width are set, so the change does not alter the default used by other curves; a
            // curve that already has its own config is reused and updated in place.
            if(plot.Config == null || plot.Config == Config.LineConfig)
            {
                plot.Config = new LineConfig();
            }

            LineConfig cfg = plot.Config;
            cfg.LineColor = color;
            cfg.LineWidth = lineWidth;

            this.Invalidate();
        }

    }

    /// <summary>
    /// One named curve: Curve holds the data-space points that OnPaintData draws, and Config holds
    /// its line settings, or null to use the default.
    /// </summary>
    public class PlotData
    {
        public String Name { get; set; } = String.Empty;

        public PointF[] Curve { get; set; } = null;

        /// <summary>
        /// The points in the curve
        /// </summary>
        public List<PointF> Points { get; set; } = null;

        public LineConfig Config { get; set; } = null;
    }

    /// <summary>
    /// Configuration for a plot
    /// </summary>
    public class PlotConfig
    {
        /// <summary>
        /// The origin only positions the axis label rows in OnPaintGrid; it does not shift the data
        /// mapping.
        /// </summary>
        public void SetOrigin(float x, float y)
        {
            Origin = new PointF(x, y);
        }

        /// <summary>
        /// The padding of the grid area relative to the control
        /// </summary>
        public Padding GridPadding { get; set; } = new Padding(40, 20, 15, 30);
        /// <summary>
        /// The background color of the grid
        /// </summary>
        public Color GridBackColor { get; set; } = Color.FromArgb(51, 54, 55);
        /// <summary>
        /// The foreground color of the grid
        /// </summary>
        public Color GridForeColor { get; set; } = Color.White;
        /// <summary>
        /// The X axis
        /// </summary>
        public AxisConfig AxisX { get; set; } = new AxisConfig();
        /// <summary>
        /// The Y axis
        /// </summary>
        public AxisConfig AxisY { get; set; } = new AxisConfig();
        /// <summary>
        /// The position of the origin of the axies
        /// </summary>
        public PointF Origin { get; set; } = new PointF(0, 0);
        /// <summary>
        /// Default curve configuration
        /// </summary>
        public LineConfig LineConfig { get; set; } = new LineConfig();
    }

    /// <summary>
    /// Configuration of a axis
    /// </summary>
    public class AxisConfig
    {
        /// <summary>
        /// Sets the range and tick spacing together; Unit is the step between ticks, so Set(0, 100,
        /// 10) gives 11 ticks.
        /// </summary>
        public void Set(float min, float max, float unit)
        {
            Min = min;
            Max = max;
            Unit = unit;
        }
        /// <summary>
        /// The label name of the axis
        /// </summary>
        public string Text { get; set; } = String.Empty;
        /// <summary>
        /// The max value of the axis
        /// </summary>
        public float Max { get; set; } = 100;
        /// <summary>
        /// The min value of the axis
        /// </summary>
        public float Min { get; set; } = 0;
        /// <summary>
        /// The units of the axis
        /// </summary>
        public float Unit { get; set; } = 10;
        /// <summary>
        /// The small units of the axis
        /// </summary>
        public float SmallUnit { get; set; } = 0;
        /// <summary>
        /// The padding betwee the axis and the unit
        /// </summary>
        public int TextPadding { get; set; } = 4;
        /// <summary>
        /// The interval paint the mark
        /// </summary>
        public int MarkInterval { get; set; } = 1;
        /// <summary>
        /// Whether show the unit line
        /// </summary>
        public Boolean ShowUnitLine { get; set; } = true;
    }

    /// <summary>
    /// Marker settings; Size is half the marker's side or diameter, in pixels.
    /// </summary>
    public class PointConfig{
        public String Text { get; set; } = String.Empty;

        public Color PointColor { get; set; } = Color.Orange;

        public PointStyle Style { get; set; } = PointStyle.Circle;

        public int Size { get; set; } = 6;

        public Boolean Visible { get; set; } = true;
    }

    /// <summary>
    /// The configuration of a line on the grid
    /// </summary>
    public class LineConfig
    {
        /// <summary>
        /// Its legend in the plot
        /// </summary>
        public String Text { get; set; } = String.Empty;

        public Color LineColor { get; set; } = Color.Blue;

        /// <summary>
        /// Passed to the Pen as its width in pixels.
        /// </summary>
        public int LineWidth { get; set; } = 2;

        public DashStyle Style { get; set; } = DashStyle.Solid;

        public Boolean ShowPoints { get; set; } = true;

        public PointConfig PointConfig { get; set; } = new PointConfig();
    }
}
