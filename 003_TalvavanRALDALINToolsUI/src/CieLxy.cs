/*
 * Paints a chromaticity chart of x against y over 0 to 0.86. A bitmap resource is stretched into
 * the chart rectangle, and over it are drawn, in order, the axes with labeled ticks, display
 * primaries as triangles with a white-point cross, an optional legend, and the reference and
 * offset points. All drawing goes through MapToScreen, which turns a data pair into pixels from
 * the current client size and padding; MapToData does the reverse for clicks. OnPaint first
 * recomputes the left and bottom padding from the font and rebuilds the curve path, so the chart
 * rectangle and every mapped point agree within one paint. Callers fill the primary list and the
 * two point lists through public methods, and the two point lists are paired by index when a point
 * is highlighted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.CIE;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class CieLxy : UserControl
    {
        /// <summary>
        /// Shared by the grid and legend painters, and each of them sets the alignment it needs
        /// before drawing. The constructor's near, center and no-wrap values only hold until the
        /// first painter changes them.
        /// </summary>
        StringFormat mFmt;

        string mText = "";
        /// <summary>
        /// Top and right stay as set here or through GraphPadding. OnPaint overwrites left and
        /// bottom on every paint so the axis labels fit.
        /// </summary>
        protected Padding mPadding = new Padding(30, 5, 15, 20);

        bool mAllowClick = false;
        /// <summary>
        /// Area the background bitmap is stretched into. It is set in OnPaint and also forms the
        /// outer edge of PaintPrimaryRGB's dimming mask, so it has to be current before primaries
        /// are painted.
        /// </summary>
        Rectangle mRectChart = new Rectangle();

        public CieLxy()
        {
            InitializeComponent();
            // ResizeRedraw repaints the whole control on resize. The double buffer, together with
            // the empty OnPaintBackground, keeps the full clear-and-redraw in OnPaint from
            // flickering.
            this.SetStyle(
                ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mFmt = new StringFormat();
            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;
            mFmt.FormatFlags = StringFormatFlags.NoWrap;
            // Builds the curve from the default size before the first paint; OnResize and OnPaint
            // rebuild it whenever the size or padding changes.
            InitializeCurve();
        }

        /// <summary>
        /// Text is stored locally and drawn under the X axis by OnPaintGrid; setting it requests a
        /// repaint.
        /// </summary>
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// Write-only. It is read only by HitTest, which returns at once while this is false.
        /// </summary>
        public bool AllowClick
        {
            set { mAllowClick = value; }
        }

        [Browsable(false)]
        public bool ShowLegend { get; set; } = false;

        /// <summary>
        /// Bounds for IsInRange(int), both inclusive; the defaults are 3000 and 10000.
        /// </summary>
        public int MinCT { set { mMinCT = value; } }
        public int MaxCT { set { mMaxCT = value; } }

        #region primary struct

        /// <summary>
        /// One set of display primaries: the red, green and blue vertices of a triangle plus a
        /// white point, drawn in DisplayColor. DrawPrimary finds an entry by Name to update it in
        /// place.
        /// </summary>
        class PrimaryDisplay
        {
            /// <summary>
            /// A 12 by 12 hit box that OnMouseDown tests to toggle Enabled.
            /// </summary>
            public System.Drawing.Rectangle CheckPosition;

            public PrimaryDisplay(CieXYZ red, CieXYZ green, CieXYZ blue, CieXYZ white)
            {
                R = red;
                G = green;
                B = blue;
                W = white;
                DisplayColor = Color.Navy;
                Name = "";

                CheckPosition = new Rectangle();
                CheckPosition.Width = 12;
                CheckPosition.Height = 12;

                Enabled = true;
            }

            public string Name { get; set; }

            public CieXYZ R { get; set; }
            public CieXYZ G { get; set; }
            public CieXYZ B { get; set; }
            public CieXYZ W { get; set; }

            public Color DisplayColor { get; set; }

            /// <summary>
            /// Disabled primaries stay in the list, but OnPaintPrimary skips them.
            /// </summary>
            public bool Enabled { get; set; }
        }
        List<PrimaryDisplay> mPrimaryList = new List<PrimaryDisplay>();
        /// <summary>
        /// Index into mRefPoints and mOffsetPts of the point to emphasize; -1, or any other
        /// out-of-range value, shows nothing.
        /// </summary>
        int mHighLightIdx = -1;

        #endregion


        #region override events and draw
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // MapToScreen reads the current client size, so the cached curve path has to be
            // rebuilt after every size change.
            InitializeCurve();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            
            HitTest();
        }

        /// <summary>
        /// Converts the cursor position, not the event's location, into data coordinates and clamps
        /// them to the axis range. It does nothing while clicking is off or the control is
        /// disabled.
        /// </summary>
        private void HitTest()
        {
            if (!mAllowClick || !this.Enabled)
                return;

            Point screenPt = this.PointToClient(Cursor.Position);

            float x = 0;
            float y = 0;
            MapToData(screenPt, ref x, ref y);

            // Clip mouse click.
            x = (float)Clip(x, mMinX, mMaxX);
            // Example: a click left of the Y axis maps to a negative x, which Clip raises to mMinX
            // = 0.
            y = (float)Clip(y, mMinY, mMaxY);
        }

        [Browsable(false)]
        public Padding GraphPadding
        {
            set { mPadding = value; }
            get { return mPadding; }
        }

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself, so painting the background here
        /// would only add a second fill.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Padding is sized to a typical axis label. With "0.8" measuring 20 by 13 pixels, left
            // becomes 35 and bottom 28.
            SizeF sz = g.MeasureString("0.8", this.Font);
            mPadding.Bottom = (int)(sz.Height + 15);
            mPadding.Left = (int)(sz.Width + 15);
            // Rebuilt here because the padding just changed and the path was mapped with the old
            // values.
            InitializeCurve();

            mRectChart.X = mPadding.Left;
            mRectChart.Y = mPadding.Top;
            mRectChart.Width = this.ClientRectangle.Width - mPadding.Left - mPadding.Right;
            mRectChart.Height = this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom;

            // The bitmap is stretched to the chart rectangle, so the overlays line up with it only
            // if the image spans the same data range as mMinX to mMaxX and mMinY to mMaxY.
            g.DrawImage(mChart, mRectChart);

            OnPaintGrid(g);

            OnPaintPrimary(g);

            if (ShowLegend)
            {
                OnPaintLegend(g);
            }

            // Points are painted last so they sit above the primary triangles and the legend.
            OnPaintPoints(g);
        }
        #endregion

        #region paint grid
        /// <summary>
        /// Draws both axes with a tick every fifth of 0.1 and a label every 0.1, dotted horizontal
        /// grid lines at each labeled Y tick, and the Text caption under the X axis. The colors
        /// turn light gray while the control is disabled.
        /// </summary>
        protected virtual void OnPaintGrid(Graphics g)
        {
            // rectY is the strip left of the chart that holds the Y labels. rectX is the strip
            // below it, starting at rectY's right edge and 2 pixels under the chart bottom, so
            // both axes sit just outside the chart.
            RectangleF rectY = new RectangleF(0, mPadding.Top, mPadding.Left - 2, this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom);
            RectangleF rectX = new RectangleF(rectY.Right, rectY.Bottom + 2, this.ClientRectangle.Width - mPadding.Left - mPadding.Right, mPadding.Bottom);

            float x1 = rectX.Right;
            float y1 = rectY.Top;

            RectangleF r = new RectangleF();
            Brush b = null;
            if (this.Enabled)
            {
                b = new SolidBrush(Color.White);
            }
            else
            {
                b = new SolidBrush(Color.LightGray);
            }
            Pen p = new Pen(b);
            p.Width = 1;

            Pen dashPen = new Pen(Brushes.Gray, 1);
            dashPen.DashStyle = DashStyle.Dot;
            dashPen.DashCap = DashCap.Round;

            // Draw axises
            g.DrawLine(p, rectX.Left, rectX.Y, x1, rectX.Y);
            g.DrawLine(p, rectY.Right, y1, rectY.Right, rectY.Bottom);

            #region Create X coordinate

            double minx = mMinX;
            double maxx = mMaxX;
            double miny = mMinY;
            double maxy = mMaxY;

            double intervalx = 0.1;
            double devided = (maxx - minx) / intervalx;
            // Five ticks per 0.1 step. With the default range, 0.86 / 0.1 = 8.6 steps, so there
            // are 43 ticks and delta is one forty-third of the axis width.
            int coordCountx = (int)(devided * 5);
            float delta = (float)rectX.Width / coordCountx;
            int i = 0;

            float y0 = rectX.Y;
            float lowerPos = rectX.Y;
            float x0 = rectX.Left;

            double labelY = minx;
            r.Width = 40;
            r.Height = 20;

            mFmt.Alignment = StringAlignment.Center;
            mFmt.LineAlignment = StringAlignment.Near;

            string txt = string.Empty;
            // Walks left to right until it passes the axis end; floating error in delta decides
            // whether a last tick lands exactly on that end.
            while (x0 <= x1)
            {
                // Every fifth tick is a major tick 6 pixels tall with a label; the others are 4
                // pixels tall. For i = 15 the label is 0 + 0.1 * 15 / 5 = 0.3, printed as "0.3".
                if (i % 5 == 0)
                {
                    y0 = lowerPos - 6;

                    labelY = minx + intervalx * i / 5;
                    r.X = x0 - r.Width / 2;
                    r.Y = lowerPos;
                    txt = labelY.ToString("F1");
                    g.DrawString(txt, this.Font, b, r, mFmt);
                }
                else
                {
                    y0 = lowerPos - 4;
                }

                g.DrawLine(p, x0, y0, x0, lowerPos);
                x0 += delta;

                i++;
            }

            mFmt.LineAlignment = StringAlignment.Far;
            // The caption is laid out over the whole X strip with far line alignment, so it sits
            // at the strip's bottom, centered horizontally by the alignment set above.
            g.DrawString(Text, this.Font, b, rectX, mFmt);

            #endregion

            #region Create Y coordinate

            i = 0;

            // In this section x0 holds the vertical pixel position, starting at the chart bottom
            // and moving up, and lowerPos is the X position of the Y axis.
            lowerPos = rectY.Right;
            x0 = rectY.Bottom;
            double intervalY = 0.1;
            double countY = (double)(maxy - miny) / intervalY;
            int coordCounty = (int)(countY * 5);
            delta = (float)rectY.Height / coordCounty;
            labelY = miny;

            mFmt.Alignment = StringAlignment.Far;
            mFmt.LineAlignment = StringAlignment.Center;

            while (x0 >= y1)
            {
                // The label at i = 0 is skipped because the X axis already labels the origin. Each
                // labeled tick also gets a dotted line across the chart.
                if (i % 5 == 0 && i > 0)
                {
                    y0 = lowerPos + 6;
                    labelY = miny + intervalY * i / 5;
                    r.X = lowerPos - r.Width;
                    r.Y = x0 - r.Height / 2 + 1;
                    txt = labelY.ToString("F1");
                    g.DrawString(txt, this.Font, b, r, mFmt);

                    g.DrawLine(dashPen, rectX.Left, x0, x1, x0);
                }
                else
                {
                    y0 = lowerPos + 4;
                }

                // These ticks run right from the axis into the chart, just as the X-axis ticks run
                // up into it.
                g.DrawLine(p, y0, x0, lowerPos, x0);

                // Stops after a label at or above maxy; otherwise the loop ends once x0 passes the
                // top of the chart.
                if (labelY >= maxy)
                {
                    break;
                }
                x0 -= delta;

                i++;
            }
            #endregion


            b.Dispose();
            p.Dispose();
            dashPen.Dispose();
        }
        #endregion

        /// <summary>
        /// Toggles every primary whose check box contains the press, then repaints; overlapping
        /// boxes toggle together.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            foreach (PrimaryDisplay pd in mPrimaryList)
            {
                if (pd.CheckPosition.Contains(e.X, e.Y))
                {
                    pd.Enabled = !pd.Enabled;
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Strokes the cached curve path in navy and marks each entry of BlackBodyCurveMarks with
        /// an 8-pixel dot and its first value followed by "K".
        /// </summary>
        void DrawCurve(Graphics g)
        {
            Pen p = new Pen(Brushes.Gray, 1);
            p.Color = System.Drawing.Color.Navy;
            p.Width = 2;
            g.DrawPath(p, mCurve);

            string num = string.Empty;
            PointF pt = new PointF();
            Rectangle rect = new Rectangle();
            int DIA = 8;
            rect.Width = rect.Height = DIA;

            Brush b = new SolidBrush(Color.Navy);

            // The table is flat triples, so Length / 3 is the mark count: 12 / 3 = 4.
            for (int i = 0; i < BlackBodyCurveMarks.Length / 3; i++)
            {
                MapToScreen(BlackBodyCurveMarks[i * 3 + 1], BlackBodyCurveMarks[i * 3 + 2], ref pt);
                rect.X = (int)(pt.X - DIA / 2 + 1);
                rect.Y = (int)(pt.Y - DIA / 2);
                g.FillPie(b, rect, 0, 360);

                num = BlackBodyCurveMarks[i * 3].ToString() + "K";
                g.DrawString(num, this.Font, Brushes.Black, rect.Left, rect.Bottom);
            }

            b.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Dims the chart outside the triangle and outlines the triangle in the primary's color.
        /// The path holds the chart rectangle plus the triangle as a second figure. With the
        /// default alternate fill mode the triangle becomes a hole, so only the area outside it
        /// gets the 80-alpha BackColor.
        /// </summary>
        void PaintPrimaryRGB(Graphics g, PrimaryDisplay rgb)
        {
            PointF r = new PointF();
            PointF gr = new PointF();
            PointF b = new PointF();

            XYZ2Gui(rgb.R, ref r);
            XYZ2Gui(rgb.G, ref gr);
            XYZ2Gui(rgb.B, ref b);

            GraphicsPath p = new GraphicsPath();
            p.AddRectangle(mRectChart);
            p.AddLine(r, gr);
            p.AddLine(gr, b);
            p.AddLine(b, r);

            Color cr = Color.FromArgb(80, this.BackColor);
            Brush bk = new SolidBrush(cr);
            g.FillPath(bk, p);

            Pen pn = new Pen(rgb.DisplayColor);
            pn.Width = 1;

            g.DrawLine(pn, r, gr);
            g.DrawLine(pn, gr, b);
            g.DrawLine(pn, b, r);

            // Paint vertex
            int sz = 10;
            // Marks each vertex with a 10-pixel square centered on it.
            PaintRect(g, Pens.Red, r.X, r.Y, sz);
            PaintRect(g, Pens.Green, gr.X, gr.Y, sz);
            PaintRect(g, Pens.Blue, b.X, b.Y, sz);

            pn.Dispose();
        }


        /// <summary>
        /// Draws a white square of side sz centered on (x, y) and fills a gray disk inset 2 pixels
        /// on each side; for sz = 10 the disk is 6 pixels across.
        /// </summary>
        void PaintRect(Graphics g, Pen p, float x, float y, float sz)
        {
            float left = x - sz / 2;
            float top = y - sz / 2;

            g.DrawRectangle(Pens.White, left, top, sz, sz);
            Rectangle rect = new Rectangle((int)left, (int)top, (int)sz, (int)sz);
            rect.Inflate(-2, -2);
            g.FillPie(Brushes.Gray, rect, 0, 360 + 1);
        }

        /// <summary>
        /// Only the chromaticity pair from the conversion is plotted; the L component is dropped.
        /// </summary>
        void XYZ2Gui(CieXYZ xyz, ref PointF gui)
        {
            CieConvertor cvt = CieConvertor.Get();
            float fL = 0, fx = 0, fy = 0;
            cvt.XYZ2Lxy(xyz.X, xyz.Y, xyz.Z, ref fL, ref fx, ref fy);

            MapToScreen(fx, fy, ref gui);
        }

        /// <summary>
        /// Only enabled primaries are drawn; each gets its triangle and a cross at its white point.
        /// </summary>
        void OnPaintPrimary(Graphics g)
        {
            Brush b = Brushes.Orange;

            RectangleF r = new RectangleF();
            PointF gui = new PointF();
            int sz = 10;
            r.Width = r.Height = sz;

            float fleft = this.ClientRectangle.Left + this.ClientRectangle.Width * 2 / 3;
            float ftop = this.ClientRectangle.Top + 20;

            foreach (PrimaryDisplay s in mPrimaryList)
            {
                b = new SolidBrush(s.DisplayColor);
                Pen p = new Pen(s.DisplayColor, 2);

                if (s.Enabled)
                {
                    PaintPrimaryRGB(g, s);

                    // Paint W point.
                    XYZ2Gui(s.W, ref gui);

                    int len = 7;
                    // Each cross arm runs from 2 to 7 pixels out from the white point, leaving a
                    // 4-pixel gap so the point itself stays visible.
                    g.DrawLine(p, gui.X - len, gui.Y, gui.X - 2, gui.Y);
                    g.DrawLine(p, gui.X + 2, gui.Y, gui.X + len, gui.Y);

                    g.DrawLine(p, gui.X, gui.Y - len, gui.X, gui.Y - 2);
                    g.DrawLine(p, gui.X, gui.Y + 2, gui.X, gui.Y + len);

                }

                p.Dispose();
                b.Dispose();
            }
        }

        /// <summary>
        /// Draws a dark box in the top-right corner, a quarter of the client width wide and 2 * 20
        /// + 20 = 60 pixels tall. It holds one 20-pixel row per mark, starting 10 pixels below the
        /// box's top.
        /// </summary>
        void OnPaintLegend(Graphics g)
        {
            int count = 2;
            int height = 20;
            int width = this.ClientRectangle.Width / 4;

            float fleft = this.ClientRectangle.Right - width - 10;
            float ftop = this.ClientRectangle.Top + 20;
            int fheight = (count) * height + 20;

            RectangleF r = new RectangleF();
            r.Height = height;

            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;

            r.X = fleft;
            r.Y = ftop + 10;
            r.Width = width;

            using (Brush b = new SolidBrush(Color.FromArgb(51, 54, 55)))
            {
                g.FillRectangle(b, fleft, ftop, width, fheight);
            }

            string txt = " - Target Color";
            PaintLegend(g, r, CieMark.Rectangle, txt);

            r.Y += height;
            txt = " - Measured Color";
            PaintLegend(g, r, CieMark.Dot, txt);
        }

        /// <summary>
        /// Draws a mark centered in a 10-pixel slot that starts 10 pixels in from rect's left, then
        /// the text right after the slot. For the 8-pixel rectangle, fLeft = rect.X + 10 + 5 - 4 =
        /// rect.X + 11, and the text starts at rect.X + 21. Cross draws nothing.
        /// </summary>
        void PaintLegend(Graphics g, RectangleF rect, CieMark mark, string txt)
        {
            int mSize = 0;

            float fLeft = rect.X + 10;
            float fTop = (rect.Y + rect.Height / 2) - mSize / 2;

            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;

            int interval = 10;

            switch (mark)
            {
                case CieMark.Rectangle:
                    mSize = 8;
                    fLeft = fLeft + interval / 2 - mSize / 2;
                    fTop = (rect.Y + rect.Height / 2) - mSize / 2;

                    g.DrawRectangle(Pens.White, fLeft, fTop, mSize, mSize);
                    rect.X = fLeft + interval;

                    g.DrawString(txt, this.Font, Brushes.White, rect, mFmt);
                    break;
                case CieMark.Dot:
                    mSize = 6;
                    fLeft = fLeft + interval / 2 - mSize / 2;
                    fTop = (rect.Y + rect.Height / 2) - mSize / 2;

                    g.FillPie(Brushes.Orange, fLeft, fTop, mSize, mSize, 0, 360);
                    rect.X = fLeft + interval;

                    g.DrawString(txt, this.Font, Brushes.White, rect, mFmt);
                    break;
                case CieMark.Cross:
                    break;
            }
        }
        #region paint measurement
        /// <summary>
        /// Stores the index and repaints without a range check; OnPaintHighlight ignores values
        /// outside the reference list.
        /// </summary>
        public void HighlightPoint(int idx)
        {
            mHighLightIdx = idx;
            this.Invalidate();
        }

        /// <summary>
        /// Draws each reference point as a 10-pixel outlined square and each offset point as a
        /// 6-pixel dot, then draws the highlight on top.
        /// </summary>
        void OnPaintPoints(Graphics g)
        {
            RectangleF r = new RectangleF();
            PointF gui = new PointF();
            int mSize = 10;

            r.Height = mSize;
            r.Width = mSize;

            float ftop, fleft;
            fleft = this.ClientRectangle.Left + this.ClientRectangle.Width * 2 / 3;
            ftop = this.ClientRectangle.Top + 20;

            Pen p = new Pen(Color.FromArgb(32, 32, 32));

            // Draw Target
            for (int i = 0; i < mRefPoints.Count; i++)
            {
                PointF pt = mRefPoints[i];
                MapToScreen(pt.X, pt.Y, ref gui);
                r.X = gui.X - 5;
                r.Y = gui.Y - 5;

                // The outline turns white for points with x < 0.32 and y < 0.3 and is dark gray
                // otherwise; for example (0.25, 0.2) is white and (0.4, 0.4) is dark.
                if(pt.X < 0.32 && pt.Y < 0.3)
                {
                    p.Color = Color.White;
                }
                else
                {
                    p.Color = Color.FromArgb(48, 48, 48);
                }

                g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            }
            p.Dispose();

            mSize = 6;
            r.Height = mSize;
            r.Width = mSize;

            Brush brPrimary = new SolidBrush(Color.FromArgb(244, 66, 77));

            // Draw RedTag measure. 
            for (int i = 0; i < mOffsetPts.Count; i++)
            {
                PointF pt = mOffsetPts[i];
                MapToScreen(pt.X, pt.Y, ref gui);

                r.X = gui.X - 3;
                r.Y = gui.Y - 3;

                // A dot is green when x > 0.36 and the point lies below the line y = 1.6878x -
                // 0.1988. For (0.4, 0.4) the line gives about 0.476, so the dot is green; (0.3,
                // 0.3) fails x > 0.36 and is orange.
                if(pt.X > 0.36 && pt.Y < 1.6878 * pt.X - 0.1988)
                {
                    g.FillPie(Brushes.Green, r.X, r.Y, r.Width, r.Height, 0, 360);
                }
                else
                {
                    g.FillPie(Brushes.Orange, r.X, r.Y, r.Width, r.Height, 0, 360);
                }
            }

            brPrimary.Dispose();

            OnPaintHighlight(g);
        }

        /// <summary>
        /// Marks the reference point at mHighLightIdx with a 12-pixel black square 2 pixels wide,
        /// and the offset point at the same index with an 8-pixel purple dot. The two lists are
        /// paired only by position.
        /// </summary>
        void OnPaintHighlight(Graphics g)
        {
            Brush b = Brushes.Orange;

            RectangleF r = new RectangleF();
            PointF gui = new PointF();
            int mSize = 12;

            r.Height = mSize;
            r.Width = mSize;
            Pen p = new Pen(Color.FromArgb(32, 32, 32));
            int idx = mHighLightIdx;

            if (idx < 0 || idx >= mRefPoints.Count)
                return;

            PointF pt = mRefPoints[idx];
            MapToScreen(pt.X, pt.Y, ref gui);
            r.X = gui.X - 6;
            r.Y = gui.Y - 6;
            p.Width = 2;
            p.Color = Color.Black;

            g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            p.Dispose();

            mSize = 8;
            r.Height = mSize;
            r.Width = mSize;

            // The offset list may be shorter than the reference list; then only the square is
            // drawn.
            if (idx >= mOffsetPts.Count)
                return;

            pt = mOffsetPts[idx];
            MapToScreen(pt.X, pt.Y, ref gui);
            r.X = gui.X - 4;
            r.Y = gui.Y - 4;

            b = Brushes.Purple;
            g.FillPie(b, r.X, r.Y, r.Width, r.Height, 0, 360);
        }

        #endregion


        /// <summary>
        /// Disposes the shared StringFormat before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mFmt != null)
                mFmt.Dispose();

            base.Dispose(disposing);
        }

        #region Draw Curve
        /// <summary>
        /// Screen-space path of the curve, valid only for the size and padding it was built with.
        /// </summary>
        GraphicsPath mCurve = new GraphicsPath();
        /// <summary>
        /// Assigned in InitializeComponent from a resource and stretched into mRectChart on every
        /// paint.
        /// </summary>
        Bitmap mChart = null;
        /// <summary>
        /// The curve path is built from the current client size and padding, so it has to be
        /// rebuilt on resize and after OnPaint recomputes the padding.
        /// </summary>
        void InitializeCurve()
        {
            // Reset drops the old segments; without it every resize would append another copy of
            // the curve.
            mCurve.Reset();
            int i = BlackBodyCurve.Length / 3;
            PointF[] p = new PointF[i];
            for (int j = 0; j < i; j++)
            {
                p[j] = new Point();
                MapToScreen(
                    BlackBodyCurve[j * 3 + 1],
                    BlackBodyCurve[j * 3 + 2],
                    ref p[j]);
            }

            // Consecutive table entries are joined by straight segments, so 23 entries give 22
            // lines.
            for (int j = 1; j < i; j++)
            {
                mCurve.AddLine(p[j - 1], p[j]);
            }
        }

        /// <summary>
        /// Linear map from data to pixels, with Y flipped so that larger y goes up. With a 433 by
        /// 287 client and padding (30, 5, 15, 20), w = 388 and h = 262, so (0.43, 0.43) maps to X =
        /// 30 + 194 = 224 and Y = 287 - 131 - 20 = 136.
        /// </summary>
        void MapToScreen(float x, float y, ref PointF point)
        {
            float fx = (float)mMaxX - (float)mMinX;
            float fy = (float)mMaxY - (float)mMinY;

            float w = this.ClientRectangle.Width - mPadding.Left - mPadding.Right;
            float h = this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom;

            float detx = w * (x - (float)mMinX) / fx;
            float dety = h * (y - (float)mMinY) / fy;

            point.X = mPadding.Left + detx;

            // ClientRectangle.Bottom equals the client height here because the client rectangle
            // starts at 0.
            point.Y = this.ClientRectangle.Bottom - dety - mPadding.Bottom;
        }

        /// <summary>
        /// Inverse of MapToScreen for the same size and padding: pixel (224, 136) from that example
        /// maps back to (0.43, 0.43). A zero-sized chart area gives infinity or NaN from the float
        /// division rather than an exception.
        /// </summary>
        void MapToData(PointF point, ref float x, ref float y)
        {
            float fx = (float)mMaxX - (float)mMinX;
            float fy = (float)mMaxY - (float)mMinY;

            float w = this.ClientRectangle.Width - mPadding.Left - mPadding.Right;
            float h = this.ClientRectangle.Height - mPadding.Top - mPadding.Bottom;

            float detx = point.X - mPadding.Left;
            float dety = this.ClientRectangle.Bottom - mPadding.Bottom - point.Y;
            float centX = fx * detx / w;
            float centY = fy * dety / h;

            x = (float)(mMinX + centX);
            y = (float)(mMinY + centY);
        }
        #endregion

        /// <summary>
        /// Inclusive test against the axis range on both axes.
        /// </summary>
        bool IsInRange(float x, float y)
        {
            if (x < mMinX || x > mMaxX || y < mMinY || y > mMaxY)
                return false;

            return true;
        }

        /// <summary>
        /// Null or empty names never match, so DrawPrimary adds a new entry for every unnamed set.
        /// List.Find returns the first entry with an equal name.
        /// </summary>
        PrimaryDisplay FindPrimary(string name)
        {
            // Don't validate name as empty.
            if (name == null || name == string.Empty)
                return null;

            PrimaryDisplay ppd = null;
            lock (mPrimaryList)
            {
                ppd = mPrimaryList.Find(titem => { return titem.Name == name; });
            }

            return ppd;
        }

        /// <summary>
        /// Removes all primaries and repaints.
        /// </summary>
        public void ClearPrimary()
        {
            mPrimaryList.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Updates the named entry in place, keeping its Enabled state, or appends a new enabled
        /// one; either way the control repaints.
        /// </summary>
        public void DrawPrimary(CieXYZ R, CieXYZ G, CieXYZ B, CieXYZ W, Color color, string name = "")
        {
            PrimaryDisplay pd = FindPrimary(name);
            if (pd == null)
            {
                pd = new PrimaryDisplay(R, G, B, W);
                pd.DisplayColor = color;
                pd.Name = name;
                mPrimaryList.Add(pd);
            }
            else
            {
                pd.R = R;
                pd.G = G;
                pd.B = B;
                pd.W = W;
                pd.DisplayColor = color;
                pd.Name = name;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Builds CieXYZ values from each x, y pair with the two-argument constructor and forwards
        /// them to the overload above.
        /// </summary>
        public void DrawPrimary(Cie31xy R, Cie31xy G, Cie31xy B, Cie31xy W, System.Drawing.Color color, string name = "")
        {
            CieXYZ xyzR = new CieXYZ(R.x, R.y);
            CieXYZ xyzG = new CieXYZ(G.x, G.y);
            CieXYZ xyzB = new CieXYZ(B.x, B.y);
            CieXYZ xyzW = new CieXYZ(W.x, W.y);

            DrawPrimary(xyzR, xyzG, xyzB, xyzW, color, name);
        }

        bool IsInRange(int ct)
        {
            return ct >= mMinCT && ct <= mMaxCT;
        }


        /// <summary>
        /// Clamps val into [min, max]; if min is greater than max, the result is max.
        /// </summary>
        double Clip(double val, double min, double max)
        {
            double dmm = Math.Max(val, min);
            dmm = Math.Min(dmm, max);

            return dmm;
        }

        /// <summary>
        /// Drawn as squares; the legend calls them target colors, and the offset point at the same
        /// index is drawn as the measured dot.
        /// </summary>
        List<PointF> mRefPoints = new List<PointF>();
        List<PointF> mOffsetPts = new List<PointF>();

        /// <summary>
        /// Empties both lists without repainting; the change shows at the next paint.
        /// </summary>
        public void ClearPoints()
        {
            mRefPoints.Clear();
            mOffsetPts.Clear();
        }

        /// <summary>
        /// Appends without repainting; the offset point added at the same index is paired with this
        /// one when highlighted.
        /// </summary>
        public void AddRefPoint(float x, float y)
        {
            mRefPoints.Add(new PointF(x, y));
        }

        /// <summary>
        /// Appends without repainting; it pairs with the reference point of the same index.
        /// </summary>
        public void AddOffsetPoint(float x, float y)
        {
            mOffsetPts.Add(new PointF(x, y));
        }

        #region Image
        /// <summary>
        /// Sets the control's name and default size and loads the background bitmap resource into
        /// mChart.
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

            mChart = Talvavan.RALDALIN.Tools.UI.ControlResource.cielxy;
        }
        #endregion

        #region member variables

        /// <summary>
        /// Data range shown on both axes. MapToScreen, MapToData, the grid painter and HitTest's
        /// clipping all read these.
        /// </summary>
        double mMinX = 0;
        double mMaxX = 0.86;
        double mMinY = 0;
        double mMaxY = 0.86;
        int mMinCT = 3000;
        int mMaxCT = 10000;

        /// <summary>
        /// Flat triples: a value that DrawCurve prints with a "K" suffix, then an x, y pair.
        /// InitializeCurve joins them in table order, from 4000 through 20000.
        /// </summary>
        float[] BlackBodyCurve = new float[] {
            4000, 0.3805f ,0.3767f ,
            4500, 0.3612f ,0.3639f ,
            5000, 0.3454f ,0.3519f ,
            5500, 0.3326f ,0.3413f ,
            6000, 0.3221f ,0.3319f ,
            6500, 0.3135f ,0.3237f ,
            7000, 0.3063f ,0.3165f ,
            7500, 0.3003f ,0.3102f ,
            8000, 0.2951f ,0.3047f ,
            8500, 0.2907f ,0.2998f ,
            9000, 0.2869f ,0.2955f ,
            9500, 0.2835f ,0.2916f ,
            9600, 0.2829f ,0.2909f ,
            9700, 0.2823f ,0.2902f ,
            9800, 0.2817f ,0.2895f ,
            9900, 0.2812f ,0.2889f ,
            10000, 0.2807f ,0.2883f ,
            11000,	0.2757f	,0.2824f,
            12000,	0.2718f	,0.2776f,
            13000,	0.2686f	,0.2735f,
            14000,	0.2659f	,0.2702f,
            15000,	0.2637f	,0.2673f,
            20000,	0.2565f	,0.2576f,
        };

        /// <summary>
        /// Subset of the curve entries that DrawCurve marks with a dot and a label.
        /// </summary>
        float[] BlackBodyCurveMarks = new float[] {
            5000, 0.3454f ,0.3519f ,
            6500, 0.3135f ,0.3237f ,
            7000, 0.3063f ,0.3165f ,
            10000, 0.2807f ,0.2883f ,
        };
        #endregion

        #region primary info
        /// <summary>
        /// Flat triples of an index followed by an x, y pair.
        /// </summary>
        float[] Rec709RGB = new float[]
        {
            0, 0.64f, 0.33f,
            1, 0.3f, 0.6f,
            2, 0.15f, 0.06f
        };
        #endregion
    }
}
