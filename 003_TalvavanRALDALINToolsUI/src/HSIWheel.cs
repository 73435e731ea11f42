/*
 * A hue wheel control: it paints a colour square for the current hue inside a ring bitmap, marks
 * the selected hue and its left and right range on the ring, and lets a click on the ring pick a
 * new hue. OnPaint derives the ring geometry (radii, centre, drawing square) from the control size
 * and stores it in fields that HitTest later reads, so clicks are judged against the last painted
 * layout. SetHueRange and SetHSIOffset change the state and repaint. A ring hit or SetHueRange
 * raises HueChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Talvavan.RALDALIN.Tools.CIE;


namespace Talvavan.RALDALIN.Tools.UI
{
    public class HSIWheel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Ring image drawn over the colour square and sampled by HitTest, which assumes it is 400
        /// pixels wide.
        /// </summary>
        private Bitmap mBMP = null;
        /// <summary>
        /// Selected hue in degrees; SetHueRange stores values above 180 as negatives, e.g. 270
        /// becomes -90.
        /// </summary>
        private int mSelHue = 0;
        /// <summary>
        /// Degrees to the left and right of the selected hue; a range line is drawn only when the
        /// value is above zero.
        /// </summary>
        private int mLeft = 0;
        private int mRight = 0;
        /// <summary>
        /// Hue offset added to the selected hue when the colour square is filled.
        /// </summary>
        private int mHue = 0;
        /// <summary>
        /// Marker offsets, kept in -100..100 by SetHSIOffset; OnPaint maps them onto the square.
        /// </summary>
        private int mSat = 50;
        private int mVal = 50;

        /// <summary>
        /// Outer and inner ring radii in pixels, set by OnPaint and used by HitTest to accept only
        /// clicks on the ring.
        /// </summary>
        private float mR1 = 0f;
        private float mR2 = 0f;
        private PointF mCenter = new PointF();
        /// <summary>
        /// Square drawing area; its side is the smaller of the padded width and height.
        /// </summary>
        private Rectangle mRect = new Rectangle(0, 0, 10, 10);
        protected Padding mPad = new Padding(20, 20, 20, 20);

        public HSIWheel()
        {
            // ResizeRedraw repaints on resize so the geometry fields are recomputed; double
            // buffering hides the per-pixel fill.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mBMP = ControlResource.huering;
            
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// 目标色值
        /// </summary>
        public int TargetHue
        {
            get { return mSelHue; }
        }
        /// <summary>
        /// 左侧色环范围
        /// </summary>
        public int HueRangeL
        {
            get { return mLeft; }
        }
        /// <summary>
        /// 右侧色环范围
        /// </summary>
        public int HueRangeR
        {
            get { return mRight; }
        }
        /// <summary>
        /// 色值偏移
        /// </summary>
        public int HueOffset
        {
            get { return mHue; }
        }
        /// <summary>
        /// 饱和度偏移
        /// </summary>
        public int SatOffset
        {
            get { return mSat; }
        }
        /// <summary>
        /// 亮度偏移
        /// </summary>
        public int ValOffset
        {
            get { return mVal; }
        }

        #region Mouse Interact

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (!Enabled)
                return;

            // GetPixel throws when the scaled point falls outside the ring bitmap, so the hit test
            // is wrapped here.
            try
            {
                HitTest();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("HSI", "Out of range" + ex.Message);
            }
        }

        protected virtual void HitTest()
        {
            // The cursor position is read directly rather than taken from the click arguments.
            PointF pt = PointToClient(Cursor.Position);
            float x = pt.X - mCenter.X;
            float y = pt.Y - mCenter.Y;
            float dist = (float)Math.Sqrt(x * x + y * y);
            float x1 = pt.X - mPad.Left;
            float y1 = pt.Y - mPad.Top;
            if (dist > mR2 && dist < mR1)
            {
                //for hue selecion , we must scale the click point
                float w = mRect.Width;
                // Maps the click offset inside mRect onto the 400-pixel bitmap, e.g. mRect width
                // 200 and a click 50 pixels in gives x2 = 100.
                int x2 = (int)(x1 * 400 / w);
                int y2 = (int)(y1 * 400 / w);
                Color c = mBMP.GetPixel(x2, y2);

                Converter converter = Converter.Get();
                int h = 0, s = 0, v = 0;
                // Only the hue of the sampled pixel is kept; the other two components are
                // discarded.
                converter.sRGB2HSV(c.R, c.G, c.B, ref h, ref s, ref v);

                mSelHue = h;

                OnHueChanged();
            }

            Invalidate();
        }

        #endregion

        #region Draw Control

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself, avoiding a second erase.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear( BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Example: a 240x200 control with 20 padding gives w = 160, ring width 16, r1 = 80, r2
            // = 64 and centre (100, 100).
            int w1 = this.Width - mPad.Left - mPad.Right;
            int h1 = this.Height - mPad.Top - mPad.Bottom;
            int w = w1 < h1 ? w1 : h1;
            mRect = new Rectangle(mPad.Left, mPad.Top, w, w);
            int line_w = w / 10;
            int r1 = w / 2;
            int r2 = r1 - line_w;

            Point center_pt = new Point(r1, r1);

            mR1 = r1;
            mR2 = r2;
            mCenter.X = center_pt.X + mPad.Left;
            mCenter.Y = center_pt.Y + mPad.Top;

            Color rect_color = Color.FromArgb(61,64,65);
            // Half side of the square inscribed in the inner circle (0.7071 is about 1/√2), less
            // one pixel; r2 = 64 gives 44, so the square spans 36..124.
            double n_of_tan = (int)(0.7071 * r2) - 1;

            Bitmap src_bmp = new Bitmap(w, w);

            int xmin = (int)((float)r1 - n_of_tan);
            int ymin = xmin;
            int xmax = (int)((float)r1 + n_of_tan);
            int ymax = xmax;

            Converter converter = Converter.Get();
            int hue0 = mSelHue;
            // Wraps sums of 360 or more back into range, e.g. 350 + 20 gives 10.
            int hue = (hue0 + mHue) % 360;
            int h = 100;
            int s = 100;
            int v = 0;
            int R = 0;
            int G = 0;
            int B = 0;
            for (int x = xmin; x <= xmax; x++)
            {
                // Across the square x maps 0..100 onto the second HSV2sRGB argument; y maps onto
                // the third, inverted so the top row is 100.
                h = 100 * (x - xmin) / (xmax - xmin);
                //付值给相应Y坐标位置
                for (int y = ymin; y <= ymax; y++)
                {
                    s = 100 * (ymax - y) / (ymax - ymin);
                    converter.HSV2sRGB(hue, h, s, ref R, ref G, ref B);

                    Color c = Color.FromArgb(R, G, B);
                    //付值给相应像素点
                    src_bmp.SetPixel(x, y, c);
                }
            }

            // src_bmp has mRect's size, so it is drawn 1:1 before the ring bitmap covers it.
            g.DrawImage(src_bmp, mRect);
            src_bmp.Dispose();

            g.DrawImage(mBMP, mRect);
            
            int center_x = center_pt.X + mPad.Left;
            int center_y = center_pt.Y + mPad.Top;
            PointF[] pts = new PointF[3];
            // Pointer triangle: apex on the outer radius at the selected hue, base 16 pixels
            // further out spanning ±3 degrees.
            int ra = r1 + 16;
            pts[0] = GetPointOnRing(center_x, center_y, r1, hue0);
            pts[1] = GetPointOnRing(center_x, center_y, ra , hue0 + 3);
            pts[2] = GetPointOnRing(center_x, center_y, ra , hue0 - 3);

            // Marks the selected hue across the ring; range lines follow at hue0 + mRight and hue0
            // - mLeft.
            DrawLineOnRing(g, center_x, center_y, r1, r2, hue0, 100, 20, 1);
            if (mRight > 0)
            {
                DrawLineOnRing(g, center_x, center_y, r1, r2, hue0 + mRight, 90, 60, 1);
            }
            if (mLeft > 0)
            {
                DrawLineOnRing(g, center_x, center_y, r1, r2, hue0 - mLeft, 90, 60, 1);
            }

            h = 100;
            s = 80;
            converter.HSV2sRGB(hue0, h, s, ref R, ref G, ref B);
            Color clr = Color.FromArgb(R, G, B);
            SolidBrush solidBrush = new SolidBrush(clr);

            g.FillPolygon(solidBrush, pts);

            // Shifts the offsets from -100..100 onto 0..100, e.g. mSat = 50 gives 75.
            h = (mSat + 100) / 2;
            s = (mVal + 100) / 2;

            int d = 5;
            int w2 = xmax - xmin;
            // Positions the marker inside the square with y inverted; with w2 = 88 and h = 75, cx
            // = centre x - 44 + 66, i.e. 22 pixels right of centre.
            int cx = (int)(mCenter.X - w2 / 2 + h * w2 / 100);
            int cy = (int)(mCenter.Y + w2 / 2 - s * w2 / 100);
            // Cyan outline one pixel larger than the dot, which is filled in the selected hue's
            // colour.
            g.DrawPie(Pens.Cyan, cx - d - 1, cy - d - 1, d * 2 + 2, d * 2 + 2, 0, 361);
            g.FillPie(solidBrush, cx - d, cy - d, d * 2, d * 2, 0, 360);

            solidBrush.Dispose();
        }

        /// <summary>
        /// Draws a radial segment between radii r1 and r2; the angle runs clockwise from the top,
        /// so hue 0 is at twelve o'clock and 90 at three.
        /// </summary>
        private void DrawLineOnRing(Graphics g, int center_x, int center_y, int r1, int r2, int h, int s, int v, int w)
        {
            Converter converter = Converter.Get();
            int R = 0, G = 0, B = 0;
            converter.HSV2sRGB(h, s, v, ref R, ref G, ref B);
            Color clr = Color.FromArgb(R, G, B);
            Pen pen = new Pen(clr);
            pen.Width = w;
            double a = h * Math.PI / 180;

            int x1 = center_x + (int)(r1 * Math.Sin(a));
            int y1 = center_y - (int)(r1 * Math.Cos(a));
            int x2 = center_x + (int)(r2 * Math.Sin(a));
            int y2 = center_y - (int)(r2 * Math.Cos(a));

            g.DrawLine(pen, x1, y1, x2, y2);
            pen.Dispose();
        }

        /// <summary>
        /// Same angle convention as DrawLineOnRing, with the coordinates truncated to whole pixels.
        /// </summary>
        private PointF GetPointOnRing(int center_x, int center_y, int r, int h)
        {
            PointF p = new PointF();
            double a = h * Math.PI / 180;

            p.X = center_x + (int)(r * Math.Sin(a));
            p.Y = center_y - (int)(r * Math.Cos(a));
            return p;
        }

        protected virtual void DrawCurve(Graphics g, int[] curve)
        {
            if (curve == null)
                return;
        }

        protected virtual void DrawMarkers(Graphics g)
        {

        }

        /// <summary>
        /// Returns a new bitmap of the client size that the caller owns, holding the background and
        /// whatever DrawMarkers draws.
        /// </summary>
        public Bitmap ToImage()
        {
            Bitmap bmp = new Bitmap(ClientRectangle.Width,ClientRectangle.Height);
            Graphics g2 = Graphics.FromImage(bmp);
            g2.Clear(this.BackColor);
            g2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;			
			
            DrawMarkers(g2);
            
            return bmp;
        }

        #endregion

        #region Coordinate Convert


        /// <summary>
        /// Linear map from the min..max value range into rect with y flipped; min 0, max 100,
        /// height 200, bottom 220 and y = 25 give 170.
        /// </summary>
        protected void Point2Screen(float x, float y, ref PointF point, Rectangle rect, PointF min, PointF max)
        {
            float scale_x = max.X - min.X;
            float scale_y = max.Y - min.Y;
            float width = rect.Width;
            float height = rect.Height;
            float x1 = width * (x - min.X) / scale_x;
            float y1 = height * (y - min.Y) / scale_y;
            point.X = rect.Left + x1;
            point.Y = rect.Bottom - y1;
        }

        /// <summary>
        /// Inverse of Point2Screen, mapping a screen point back into the min..max value range.
        /// </summary>
        protected void Screen2Point(PointF point, ref float x, ref float y, Rectangle rect, PointF min, PointF max)
        {
            float scale_x = max.X - min.X;
            float scale_y = max.Y - min.Y;
            float width = rect.Width;
            float height = rect.Height;
            float dx = point.X - rect.Left;
            float dy = rect.Bottom - point.Y;
            float x1 = scale_x * dx / width;
            float y1 = scale_y * dy / height;
            x = min.X + x1;
            y = min.Y + y1;
        }

        #endregion

        #region Event Handlers

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HSIWheel
            // 
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hue"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        public void SetHueRange(int hue, int left, int right)
        {
            // Hues in 0..360 are stored in -180..180 for drawing; the range values are stored
            // unchanged.
            mSelHue = hue > 180 ? hue - 360 : hue;
            mLeft = left;
            mRight = right;
            // Repaints before notifying, so handlers see the updated properties.
            Invalidate();
            OnHueChanged();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hue"></param>
        /// <param name="sat"></param>
        /// <param name="val"></param>
        public void SetHSIOffset(int hue, int sat, int val)
        {
            mHue = hue;
            // The hue offset is not clipped; saturation and value are limited to -100..100.
            mSat = Clip(sat, -100, 100);
            mVal = Clip(val, -100, 100);
            Invalidate();
        }

        private int Clip(int v, int min, int max)
        {
            // Example: Clip(150, -100, 100) returns 100 and Clip(-150, -100, 100) returns -100.
            int tmp = Math.Max(v, min);
            tmp = Math.Min(tmp, max);
            return tmp;
        }

        public event EventHandler HueChanged;
        protected void OnHueChanged()
        {
            // The check means a control with no handlers raises nothing.
            if (HueChanged != null)
            {
                HueChanged(this, EventArgs.Empty);
            }
        }
        #endregion
    }
}
