using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.CIE;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class CieLuv : UserControl
    {
        [Browsable(false)]
        public bool ShowLegend { get; set; } = false;

        private StringFormat mFmt;
        private string mText = "";

        private List<PointF> mRefPoints = new List<PointF>();
        private List<PointF> mOffsetPts = new List<PointF>();
        private bool mAllowClick = false;
        protected Padding mPadding = new Padding(30, 5, 15, 20);

        private class PrimaryDisplay
        {
            public Rectangle CheckPosition;

            public PrimaryDisplay(CieXYZ red, CieXYZ green, CieXYZ blue, CieXYZ white)
            {
                R = red; G = green; B = blue; W = white;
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

            public bool Enabled { get; set; }
        }

        private List<PrimaryDisplay> mPrimaryList = new List<PrimaryDisplay>();
        private int mHighLightIdx = -1;

        private GraphicsPath mCurve = new GraphicsPath();
        private Bitmap mChart = null;

        private double mMinX = 0;
        private double mMaxX = 0.625;
        private double mMinY = 0;
        private double mMaxY = 0.66;

        private int mMinCT = 3000;
        private int mMaxCT = 10000;

        float[] BlackBodyCurve = {
                4000, 0.3805f, 0.3767f,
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
                9500,  0.2835f, 0.2916f,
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

        float[] BlackBodyCurveMarks = {
                5000, 0.3454f, 0.3519f,
                6500, 0.3135f, 0.3237f,
                7000, 0.3063f, 0.3165f,
                10000,0.2807f, 0.2883f };

		float[] Rec709RGB = new float[] {
			0, 0.64f, 0.33f, 
			1, 0.30f, 0.60f,
			2, 0.15f, 0.06f,
        };

        public CieLuv()
        {
            InitializeComponent();

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            mFmt = new StringFormat();
            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;
            mFmt.FormatFlags = StringFormatFlags.NoWrap;

            InitializeCurve();
        }

        [Browsable(true)]
        public override string Text
        {
            get { return mText; }
            set { mText = value; Invalidate(); }
        }

        public bool AllowClick { set { mAllowClick = value; } }
        public int MinCT { set { mMinCT = value; } }
        public int MaxCT { set { mMaxCT = value; } }
        
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            InitializeCurve();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTest();
        }

        private void HitTest()
        {
            if (!mAllowClick || !Enabled) return;
            PointF pt = PointToClient(Cursor.Position);
            float x = 0;
            float y = 0;
            MapToData(pt, ref x, ref y);
            x = (float)Clip(x, mMinX, mMaxX);
            y = (float)Clip(y, mMinY, mMaxY);
        }

        [Browsable(false)]
        public Padding GraphPadding 
        {
            get { return mPadding; }
            set { mPadding = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            SizeF size = g.MeasureString("0.8", Font);
            mPadding.Bottom = (int)(size.Height + 15);
            mPadding.Left = (int)(size.Width + 15);
            InitializeCurve();

            Rectangle rc = new Rectangle(
                mPadding.Left, mPadding.Top,
                ClientRectangle.Width - mPadding.Left - mPadding.Right,
                ClientRectangle.Height - mPadding.Top - mPadding.Bottom);
            int diffWidth = (int)(rc.Width * 0.04);
            rc.Width += diffWidth;
            int diffHeight = (int)(rc.Height * 0.0055);
            rc.Y += diffHeight;

            float x = 0.625f;
            float y = 0.61f;
            PointF ptRight = new PointF();
            MapToScreen(x, y, ref ptRight);
            rc.Width = (int)ptRight.X;
            rc.Height = (int)(ClientRectangle.Height - ptRight.Y - mPadding.Top - mPadding.Bottom);
            rc.X = mPadding.Left; rc.Y = ClientRectangle.Height - mPadding.Bottom - rc.Height;
            g.DrawImage(mChart, rc);

            OnPaintGrid(g);
            OnPaintPrimary(g);
            if (ShowLegend)
            {
                OnPaintLegend(g);
            }
            OnPaintPoints(g);
        }

        protected virtual void OnPaintGrid(Graphics g)
        {
            RectangleF rcLeft = new RectangleF(0, mPadding.Top, mPadding.Left - 2, ClientRectangle.Height - mPadding.Top - mPadding.Bottom);
            RectangleF rcBottom = new RectangleF(rcLeft.Right, rcLeft.Bottom + 2, ClientRectangle.Width - mPadding.Left - mPadding.Right, mPadding.Bottom);

            float right = rcBottom.Right;
            float top = rcLeft.Top;

            RectangleF rc = new RectangleF();
            Brush brushText = null;
            if (Enabled)
            {
                brushText = new SolidBrush(Color.White);
            }
            else
            {
                brushText = new SolidBrush(Color.LightGray);
            }
            Pen pen = new Pen(brushText);
            pen.Width = 1f;
            Pen penDash = new Pen(Color.Gray);
            penDash.Width = 1f;
            penDash.DashStyle = DashStyle.Dot;
            penDash.DashCap = DashCap.Round;

            g.DrawLine(pen, rcBottom.Left, rcBottom.Y, right, rcBottom.Y);
            g.DrawLine(pen, rcLeft.Right, top, rcLeft.Right, rcLeft.Bottom);

            double min = mMinX;
            double max = mMaxX;
            double minY = mMinY;
            double maxY = mMaxY;
            double valStep = 0.1;
            double sum = (max - min) / valStep;
            int count = (int)(sum * 5);
            float num = (float)rcBottom.Width / count;

            int no = 0;
            float tick = rcBottom.Y;
            float yBottom = rcBottom.Y;
            float x = rcBottom.Left;
            double val = min;
            rc.Width = 40;
            rc.Height = 20;

            mFmt.Alignment = StringAlignment.Center;
            mFmt.LineAlignment = StringAlignment.Near;
            string strNumber = string.Empty;
            while (x <= right)
            {
                if (no % 5 == 0)
                {
                    tick = yBottom - 6;
                    val = min + valStep * no / 5;
                    rc.X = x - rc.Width / 2;
                    rc.Y = yBottom;
                    strNumber = val.ToString("F1");
                    g.DrawString(strNumber, Font, brushText, rc, mFmt);
                }
                else
                {
                    tick = yBottom - 4;
                }
                g.DrawLine(pen, x, tick, x, yBottom);
                x += num;
                no++;
            }

            mFmt.LineAlignment = StringAlignment.Far;
            g.DrawString(Text, Font, brushText, rcBottom, mFmt);

            no = 0;
            yBottom = rcLeft.Right;
            x = rcLeft.Bottom;
            double valYStep = 0.1;
            double sumY = (maxY - minY) / valYStep;
            count = (int)(sumY * 5);
            num = (float)rcLeft.Height / count;
            val = minY;
            mFmt.Alignment = StringAlignment.Far;
            mFmt.LineAlignment = StringAlignment.Center;

            while (x >= top)
            {
                if (no % 5 == 0 && no > 0)
                {
                    tick = yBottom + 6;
                    val = minY + valYStep * no / 5;
                    rc.X = yBottom - rc.Width;
                    rc.Y = x - rc.Height / 2 + 1;
                    strNumber = val.ToString("F1");
                    g.DrawString(strNumber, Font, brushText, rc, mFmt);
                    g.DrawLine(penDash, rcBottom.Left, x, right, x);
                }
                else
                {
                    tick = yBottom + 4;
                }

                g.DrawLine(pen, tick, x, yBottom, x);

                if (val >= maxY) { break; }

                x -= num;
                no++;
            }
            brushText.Dispose();
            pen.Dispose();
            penDash.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            foreach (PrimaryDisplay prim in mPrimaryList)
            {
                if (prim.CheckPosition.Contains(e.X, e.Y))
                {
                    prim.Enabled = !prim.Enabled;
                }
            }
            this.Invalidate();
        }

        private void DrawCurve(Graphics g)
        {
            Pen pen = new Pen(Color.Gray, 1);
            pen.Color = Color.Navy;
            pen.Width = 2;

            g.DrawPath(pen, mCurve);

            string strText = string.Empty;
            PointF pointxy = new PointF();
            Rectangle rcTick = new Rectangle();

            int size = 8;
            rcTick.Width = rcTick.Height = size;

            Brush brush = new SolidBrush(Color.Navy);
            for (int index = 0; index < BlackBodyCurveMarks.Length / 3; index++)
            {
                MapToScreen(BlackBodyCurveMarks[index * 3 + 1], BlackBodyCurveMarks[index * 3 + 2], ref pointxy);
                rcTick.X = (int)(pointxy.X - size / 2 + 1);
                rcTick.Y = (int)(pointxy.Y - size / 2);
                g.FillPie(brush, rcTick, 0, 360);

                strText = BlackBodyCurveMarks[index * 3].ToString() + "K";
                g.DrawString(strText, Font, Brushes.Black, rcTick.Left, rcTick.Bottom);
            }
            brush.Dispose();
            pen.Dispose();
        }

        private void PaintPrimaryRGB(Graphics g, PrimaryDisplay rgb)
        {
            PointF pr = new PointF();
            PointF pg = new PointF();
            PointF pb = new PointF();

            XYZ2Gui(rgb.R, ref pr);
            XYZ2Gui(rgb.G, ref pg);
            XYZ2Gui(rgb.B, ref pb);

            Pen pen = new Pen(rgb.DisplayColor);
            pen.Width = 2;

            g.DrawLine(pen, pr, pg);
            g.DrawLine(pen, pg, pb);
            g.DrawLine(pen, pb, pr);
            pen.Dispose();

        }

        private void XYZ2Gui(CieXYZ xyz, ref PointF gui)
        {
            CieConvertor convertor = CieConvertor.Get();
            float L = 0;
            float x = 0;
            float y = 0;
            convertor.XYZ2Lxy((float)xyz.X, (float)xyz.Y, (float)xyz.Z, ref L, ref x, ref y);
            MapToScreen(x, y, ref gui);
        }

        private void OnPaintPrimary(Graphics g)
        {
            Brush brush = Brushes.Orange;
            RectangleF rcPoint = new RectangleF();
            PointF ptPoint = new PointF();
            int Points = 10; ;
            rcPoint.Width = rcPoint.Height = Points;

            float x = ClientRectangle.Left + ClientRectangle.Width * 2 / 3;
            float y = ClientRectangle.Top + 20;

            foreach (PrimaryDisplay display in mPrimaryList)
            {
                brush = new SolidBrush(display.DisplayColor);
                string strName = " - " + display.Name;

                display.CheckPosition.X = (int)(x);
                display.CheckPosition.Y = (int)(y + 3);
                y += 20;
                if (display.Enabled)
                {
                    PaintPrimaryRGB(g, display);
                    XYZ2Gui(display.W, ref ptPoint);
                    rcPoint.X = ptPoint.X - Points / 2;
                    rcPoint.Y = ptPoint.Y - Points / 2;
                    g.FillPie(brush, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height, 0, 360);
                }
                
                brush.Dispose();
            }
        }
      
        private void OnPaintLegend(Graphics g)
        {
            int lineNum = 2;
            int lineHeight = 20;

            int legendWidth = ClientRectangle.Width / 4;
            float x = ClientRectangle.Right - legendWidth - 10;
            float y = ClientRectangle.Top + 20;
            int legendHeight = (lineNum * lineHeight) + 20;

            RectangleF textRect = new RectangleF();
            textRect.Height = lineHeight;

            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;

            textRect.X = x;
            textRect.Y = y + 10;
            textRect.Width = legendWidth;

            using (Brush brushBack = new SolidBrush(Color.FromArgb(51, 54, 55)))
            {
                g.FillRectangle(brushBack, x, y, legendWidth, legendHeight);

                string text = " - Target Color";
                PaintLegend(g, textRect, CieMark.Rectangle, text);
                textRect.Y += lineHeight;

                text = " - Measured Color";
                PaintLegend(g, textRect, CieMark.Dot, text);
            }
        }

        private void PaintLegend(Graphics g, RectangleF rect, CieMark mark, string txt)
        {
            int draw = 0; 
            float xDraw = rect.X + 10;
            float yDraw = rect.Y + rect.Height / 2 - draw / 2;

            mFmt.Alignment = StringAlignment.Near;
            mFmt.LineAlignment = StringAlignment.Center;

            int available = 10;
            switch (mark)
            {
                case CieMark.Rectangle:
                    {
                        draw = 8;
                        xDraw = xDraw + available / 2 - draw / 2;
                        yDraw = rect.Y + rect.Height / 2 - draw / 2;

                        g.DrawRectangle(Pens.White, xDraw, yDraw, draw, draw);

                        rect.X = xDraw + available;
                        g.DrawString(txt, Font, Brushes.White, rect, mFmt);
                    }
                    break;
                case CieMark.Dot:
                    {
                        draw = 6;
                        xDraw = xDraw + available / 2 - draw / 2;
                        yDraw = rect.Y + rect.Height / 2 - draw / 2;
                        g.FillPie(Brushes.Orange, xDraw, yDraw, draw, draw, 0, 360);

                        rect.X = xDraw + available;
                        g.DrawString(txt, Font, Brushes.White, rect, mFmt);
                    }
                    break;
            }
        }

        public void HighlightPoint(int idx)
        {
            mHighLightIdx = idx;
            this.Invalidate();
        }

        private void OnPaintPoints(Graphics g)
        {
            RectangleF rcPoint = new RectangleF();
            PointF ptPoint = new PointF();

            int w = 10;
            rcPoint.Height = rcPoint.Width = w;
            float x = ClientRectangle.Left + ClientRectangle.Width * 2 / 3;
            float y = ClientRectangle.Top + 20;
            
            Pen pen = new Pen(Color.FromArgb(32, 32, 32));
            
            PointF ptRefPoint = new PointF();
            for (int idx = 0; idx < mRefPoints.Count; idx++)
            {
                ptRefPoint = mRefPoints[idx];
                MapToScreen(ptRefPoint.X, ptRefPoint.Y, ref ptPoint);
                rcPoint.X = ptPoint.X - 5;
                rcPoint.Y = ptPoint.Y - 5;
                if (ptRefPoint.X < 0.3 && ptRefPoint.Y > 0.42)
                {
                    pen.Color = Color.FromArgb(48, 48, 48);
                }
                else
                {
                    pen.Color = Color.White;
                }
                g.DrawRectangle(pen, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height);
            }
            pen.Dispose();

            rcPoint.Height = rcPoint.Width = 6;
            Brush brush = new SolidBrush(Color.FromArgb(244, 66, 77));

            PointF ptOffsetPoint = new PointF();
            for (int idx = 0; idx < mOffsetPts.Count; idx++)
            {
                ptOffsetPoint = mOffsetPts[idx];
                MapToScreen(ptOffsetPoint.X, ptOffsetPoint.Y, ref ptPoint);
                rcPoint.X = ptPoint.X - 3;
                rcPoint.Y = ptPoint.Y - 3;
                if (ptOffsetPoint.X > 0.36 && ptOffsetPoint.Y < 1.6878 * ptOffsetPoint.X - 0.1988)
                {
                    g.FillPie(Brushes.Green, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height, 0, 360);
                }
                else
                {
                    g.FillPie(Brushes.Orange, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height, 0, 360);
                }
            }
            brush.Dispose();

            OnPaintHighlight(g);
        }

        private void OnPaintHighlight(Graphics g)
        {
            Brush brush = Brushes.Orange;
            RectangleF rcPoint = new RectangleF();
            PointF ptPoint = new PointF();

            int Points = 12;
            Pen pen;

            rcPoint.Height = rcPoint.Width = Points;

            pen = new Pen(Color.FromArgb(32, 32, 32));
            int idx = mHighLightIdx;
            if (idx < 0 || idx >= mRefPoints.Count) return;
            PointF point = mRefPoints[idx];
            MapToScreen(point.X, point.Y, ref ptPoint);
            rcPoint.X = ptPoint.X - 6;
            rcPoint.Y = ptPoint.Y - 6;

            pen.Width = 2;
            pen.Color = Color.Black;
            g.DrawRectangle(pen, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height);

            pen.Dispose();

            if (idx >= mOffsetPts.Count) return;
            rcPoint.Height = rcPoint.Width = 8;
            point = mOffsetPts[idx];
            MapToScreen(point.X, point.Y, ref ptPoint);
            rcPoint.X = ptPoint.X - 4;
            rcPoint.Y = ptPoint.Y - 4;

            brush = Brushes.Purple;
            g.FillPie(brush, rcPoint.X, rcPoint.Y, rcPoint.Width, rcPoint.Height, 0, 360);
        }

        protected override void Dispose(bool disposing)
        {
            if (mFmt != null) mFmt.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeCurve()
        {
            mCurve.Reset();
            int len = BlackBodyCurve.Length / 3;
            PointF[] pts = new PointF[len];

            for (int i = 0; i < len; i++)
            {
                pts[i] = new Point();
                MapToScreen(BlackBodyCurve[i * 3 + 1], BlackBodyCurve[i * 3 + 2], ref pts[i]);
            }

            for (int i = 1; i < len; i++)
            {
                mCurve.AddLine(pts[i - 1], pts[i]);
            }
        }

        private void MapToScreen(float x, float y, ref PointF point)
        {
            float dataWidth = (float)(mMaxX - mMinX);
            float dataHeight = (float)(mMaxY - mMinY);
            float clientWidth = (ClientRectangle.Width - mPadding.Left - mPadding.Right);
            float clientHeight = (ClientRectangle.Height - mPadding.Top - mPadding.Bottom);
            float px = clientWidth * (x - (float)mMinX) / dataWidth;
            float py = clientHeight * (y - (float)mMinY) / dataHeight;
            point.X = mPadding.Left + px;
            point.Y = ClientRectangle.Bottom - py - mPadding.Bottom;
        }

        private void MapToData(PointF point, ref float x, ref float y)
        {
            float dataWidth = (float)(mMaxX - mMinX);
            float dataHeight = (float)(mMaxY - mMinY);
            float clientWidth = (ClientRectangle.Width - mPadding.Left - mPadding.Right);
            float clientHeight = (ClientRectangle.Height - mPadding.Top - mPadding.Bottom);

            float pw = point.X - mPadding.Left;
            float ph = ClientRectangle.Bottom - mPadding.Bottom - point.Y;
            float dx = dataWidth * pw / clientWidth;
            float dy = dataHeight * ph / clientHeight;
            x = (float)(mMinX + dx);
            y = (float)(mMinY + dy);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CieChart
            // 
            this.Name = "CieChart";
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
            mChart = ControlResource.cie1976;
        }

        private bool IsInRange(float x, float y)
        {
            if (x < mMinX || x > mMaxX || y < mMinY || y > mMaxY) return false;
            else return true;
        }

        private PrimaryDisplay FindPrimary(string name)
        {
            if (name == null || name == string.Empty) return null;
            else
            {
                PrimaryDisplay display = mPrimaryList.Find((PrimaryDisplay titem) => { return titem.Name == name; });
                return display;
            }
        }

        public void ClearPrimary()
        {
            mPrimaryList.Clear();
            this.Invalidate();
        }

        public void SetPrimary(CieXYZ R, CieXYZ G, CieXYZ B, CieXYZ W, Color color, string name = "")
        {
            PrimaryDisplay display = FindPrimary(name);
            if (display == null)
            {
                display = new PrimaryDisplay(R, G, B, W);
                display.DisplayColor = color;
                display.Name = name;
                mPrimaryList.Add(display);
            }
            else
            {
                display.R = R; display.G = G; display.B = B; display.W = W;
                display.DisplayColor = color;
                display.Name = name;
            }
            this.Invalidate();
        }

        private bool IsInRange(int ct)
        {
            return ct >= mMinCT && ct <= mMaxCT;
        }

        private double Clip(double val, double min, double max)
        {
            double value = Math.Max(val, min);
            value = Math.Min(value, max);
            return value;
        }

        public void ClearPoints()
        {
            mRefPoints.Clear();
            mOffsetPts.Clear();
        }

        public void AddRefPoint(float x, float y)
        {
            mRefPoints.Add(new PointF(x, y));
        }

        public void AddOffsetPoint(float x, float y)
        {
            mOffsetPts.Add(new PointF(x, y));
        }
    }
}
