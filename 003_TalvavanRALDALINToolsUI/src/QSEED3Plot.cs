/*
 * Draws a threshold chart with four rows at data y = 1 to 4 over an x range of 0 to 1023. Each row
 * gets a green band from mThLow[i] to mThHigh[i], a row name, and an orange triangle marking the
 * value in mPoints[i]. LoadPoints copies four values into mPoints and derives part of the band
 * limits from them before a repaint. MapPoint converts data coordinates to pixels inside the
 * padded plot area, and both the grid and the markers go through it. ToImage runs the same two
 * drawing routines onto a bitmap.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Talvavan.RALDALIN.Tools.UI
{
    public class QSEED3Plot : UserControl
    {
        /// <summary>
        /// Shared by both drawing routines, which set its alignment before each use.
        /// </summary>
        private StringFormat mStrFormat;
        private const int CHART_SIZE_X = 500;
        private const int CHART_SIZE_Y = 500;
        private float mMinX = 0;
        private float mMaxX = 1023;
        private float mMinY = 0;
        /// <summary>
        /// The y range is 0 to 5, so rows 1 to 4 fit inside the plot.
        /// </summary>
        private float mMaxY = 5;
        private float mUnitX = 100;
        /// <summary>
        /// These are x values: DrawGrid draws a grid line and a bottom label at each one, and
        /// DrawMarker skips its dashed lines at these values.
        /// </summary>
        private float[] mUnitY = new float[] { 0, 100, 256, 800, 1023 };
        /// <summary>
        /// Exactly four entries; LoadPoints rejects any other length, and the row names and limit
        /// arrays are also four long.
        /// </summary>
        private int[] mPoints = new int[] { 0, 40, 500, 1000 };
        private Color mAxisColor = Color.FromArgb(51, 51, 51);
        /// <summary>
        /// Only low[1], low[3], high[0] and high[2] change, in LoadPoints; the other limits are
        /// fixed.
        /// </summary>
        private int[] mThLow = new int[] { 0, 0, 256, 800 };
        private int[] mThHigh = new int[] { 100, 256, 1023, 1023 };
        /// <summary>
        /// The plot area is inset 10 px at the left and top, 40 px at the right and 25 px at the
        /// bottom.
        /// </summary>
        protected Padding mPad = new Padding(10, 10, 40, 25);

        public QSEED3Plot()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            mStrFormat = new StringFormat();
            mStrFormat.FormatFlags = StringFormatFlags.NoWrap;
            // Passes mPoints to itself, so only the limits are derived. With {0, 40, 500, 1000}
            // this gives low[1] = 0, low[3] = 800, high[0] = 40 and high[2] = 1000.
            LoadPoints(mPoints);
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public int[] Points
        {
            // Hands out the internal array itself; writing to it changes the drawing but not the
            // derived limits.
            get { return mPoints; }
        }

        public void LoadPoints(int[] points)
        {
            // Null or wrong-length input is ignored without notice.
            if (points == null || points.Length != mPoints.Length) return;
            for (int i = 0; i < mPoints.Length; ++i)
            {
                mPoints[i] = points[i];
            }
            // Example with {50, 150, 900, 1000}: low[1] = 51, low[3] = 900 (floored at 800),
            // high[0] = 100 (capped) and high[2] = 1000.
            mThLow[1] = points[0] > 0 ? points[0] + 1 : 0;
            mThLow[3] = points[2] > 800 ? points[2] : 800;
            mThHigh[0] = points[1] > 100 ? 100 : points[1];
            mThHigh[2] = points[3];
            this.Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // The grid is drawn first, so the bands paint over the grid lines.
            DrawGrid(g);
            DrawMarker(g);
        }

        private void DrawGrid(Graphics g)
        {
            Rectangle rect = new Rectangle(mPad.Left, mPad.Top,
                this.ClientRectangle.Width - mPad.Left - mPad.Right,
                this.ClientRectangle.Height - mPad.Top - mPad.Bottom);

            var pen = new Pen(mAxisColor);
            Brush b = null;

            // Labels are drawn in gray when the control is disabled.
            if (this.Enabled)
            {
                b = new SolidBrush(this.ForeColor);
            }
            else
            {
                b = new SolidBrush(Color.Gray);
            }
            pen.Width = 2f;
            #region axix
            g.DrawLine(pen, (float)rect.Left, (float)rect.Top, (float)rect.Left, (float)rect.Bottom);//y axix
            g.DrawLine(pen, (float)rect.Left, (float)rect.Bottom, (float)rect.Right, (float)rect.Bottom);//x axis
            #endregion

            float hRatio = rect.Width / (mMaxX - mMinX);
            float vRatio = rect.Height / (mMaxY - mMinY);

            float xUnit = mUnitX;

            RectangleF rt = new RectangleF();
            rt.Width = 80;
            rt.Height = 20;

            float x = 0;
            float y = 0;

            float originX = rect.Left;
            float originY = rect.Bottom;

            float realY = originY;
            float realY2 = 0;
            string text = string.Empty;

            mStrFormat.Alignment = StringAlignment.Center;
            mStrFormat.LineAlignment = StringAlignment.Near;

            #region Y index
            PointF pd;
            pd = default(PointF);
            mStrFormat.Alignment = StringAlignment.Center;
            mStrFormat.LineAlignment = StringAlignment.Center;
            float yd = 0;
            rt.Width = 50;
            Pen gridPen = new Pen(Color.DarkGray);
            foreach (float y2 in mUnitY)
            {
                yd = y2;
                // Only the mapped X is used; the y argument is a pixel value, and the label row
                // comes from realY, the plot's bottom edge.
                MapPoint(yd, realY, ref pd);
                x = pd.X;
                realY2 = realY;
                // Zero gets a label but no line, because it sits on the y axis.
                if (yd > 0)
                {
                    g.DrawLine(gridPen, (int)x, rect.Top, (int)x, rect.Bottom);
                }
                // A 50 px label box centred on the line, hanging just below the x axis.
                rt.X = x - rt.Width / 2;
                rt.Y = realY2;
                text = yd.ToString();
                g.DrawString(text, this.Font, b, rt, mStrFormat);
            }

            #endregion

            int width = (int)(rect.Width * 0.38);
            int height = (int)(rect.Height * 0.38);
            Rectangle rcXButton = new Rectangle(rect.Right - width, rect.Top, width, height);


            b.Dispose();
            pen.Dispose();
        }

        private void DrawMarker(Graphics g)
        {
            Rectangle rect = new Rectangle(mPad.Left, mPad.Top,
                this.ClientRectangle.Width - mPad.Left - mPad.Right,
                this.ClientRectangle.Height - mPad.Top - mPad.Bottom);

            int[] vps = mPoints;
            int nPs = vps.Length;

            Color color = Color.FromArgb(80, 80, 80);
            Color penColor = Color.FromArgb(200, 200, 200);

            // Marker sizes are one twentieth of the client size, capped at 20 px.
            int markerWidth = (int)this.ClientRectangle.Width / 20;
            int markerHeight = (int)this.ClientRectangle.Height / 20;
            markerWidth = Math.Min(markerWidth, 20);
            markerHeight = Math.Min(markerHeight, 20);

            Rectangle rcMarker = new Rectangle(0, 0, markerWidth, markerHeight);
            Rectangle rcType = new Rectangle(0, 0, 50, 20);
            rcMarker.Width = Math.Max(rcMarker.Width / 2, 6);
            rcMarker.Height = rcMarker.Width;

            PointF pnt;
            pnt = default(PointF);
            PointF low;
            low = default(PointF);
            PointF high;
            high = default(PointF);
            float mx = 0;
            float my = 0;

            var pen = new Pen(Color.DarkGray);
            Pen pen2 = new Pen(penColor);
            SolidBrush lc1 = new SolidBrush(Color.Orange);
            SolidBrush cb1 = new SolidBrush(color);
            SolidBrush cb2 = new SolidBrush(penColor);

            pen.Width = 1f;
            pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            pen.DashPattern = new float[] { 3, 2 };

            var penLi = pen2;

            Brush cb = cb1;
            PointF[] pts = new PointF[nPs];

            float fLow = 0;
            float fHigh = 0;
            int fLowPt = 0;
            int fHighPt = 0;

            // One name per row, shown just right of that row's band.
            string[] bspots = new string[] { "Quiet", "Low", "High", "DieOut" };

            mStrFormat.Alignment = StringAlignment.Near;
            mStrFormat.LineAlignment = StringAlignment.Center;
            int thickness = 20;
            string text;
            PointF[] trips;

            for (int i = 0; i < nPs; ++i)
            {
                mx = vps[i];
                my = i + 1;

                fLow = mThLow[i];
                fHigh = mThHigh[i];

                pts[i] = new PointF();

                MapPoint(mx, my, ref pts[i]);

                int y = (int)pts[i].Y;

                MapPoint(fLow, my, ref low);
                fLowPt = (int)low.X;
                MapPoint(fHigh, my, ref high);
                fHighPt = (int)high.X;

                // A 20 px band centred on the row; its width is the pixel distance from the low
                // limit to the high limit.
                g.FillRectangle(Brushes.LightGreen, fLowPt, y - thickness / 2, fHighPt - fLowPt, thickness);

                rcType.X = fHighPt + 3;
                rcType.Y = y - rcType.Height / 2 - 1;
                g.DrawString(bspots[i], this.Font, Brushes.Black, rcType, mStrFormat);

                // Exact float match through LINQ Contains; limits that coincide with grid values
                // get no dashed line.
                if (!mUnitY.Contains(fLow))
                {
                    g.DrawLine(pen, fLowPt, rect.Top, fLowPt, rect.Bottom);
                }
                if (!mUnitY.Contains(fHigh))
                {
                    g.DrawLine(pen, fHighPt, rect.Top, fHighPt, rect.Bottom);
                }
            }

            text = string.Empty;
            trips = new PointF[3];
            // The second pass draws the markers after every band, so no band covers a marker.
            for (int i = 0; i < nPs; ++i)
            {
                pnt = pts[i];
                rcMarker.X = (int)(pnt.X - markerWidth / 2 + rcMarker.Width / 2);
                rcMarker.Y = (int)(pnt.Y - markerHeight / 2);
                rcMarker.Inflate(1, 1);

                // Triangle with its apex at the band's lower edge, a base 12 px lower and 12 px
                // wide.
                trips[0] = new PointF(pnt.X, pnt.Y + thickness / 2);
                trips[1] = new PointF(pnt.X - 6, pnt.Y + thickness / 2 + 12);
                trips[2] = new PointF(pnt.X + 6, pnt.Y + thickness / 2 + 12);

                g.FillPolygon(lc1, trips);

                text = vps[i].ToString();

                // The value text starts at the triangle's right corner, level with its apex.
                g.DrawString(text, this.Font, Brushes.DarkGreen, trips[2].X, trips[0].Y);
            }

            pen.Dispose();
        }
        /// <summary>
        /// Renders at the current client size; the caller owns the returned bitmap.
        /// </summary>
        public Bitmap ToImage()
        {
            Bitmap image = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            Graphics g = Graphics.FromImage(image);
            g.Clear(this.BackColor);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            DrawGrid(g);
            DrawMarker(g);

            return image;
        }

        protected override void Dispose(bool disposing)
        {
            if (mStrFormat != null) mStrFormat.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Linear mapping with a 0.95 factor that keeps x = 1023 inside the plot. With a 500x300
        /// client the plot is 450x265: x = 1023 gives X = 10 + 427.5 = 437.5, and y = 1 gives Y =
        /// 300 - 50.35 - 25 = 224.65.
        /// </summary>
        protected void MapPoint(float x, float y, ref PointF point)
        {
            float xrange = (float)(mMaxX - mMinX);
            float yrange = (float)(mMaxY - mMinY);
            float width = (float)this.ClientRectangle.Width - mPad.Left - mPad.Right;
            float heigth = (float)this.ClientRectangle.Height - mPad.Top - mPad.Bottom;

            float hRatio = width * (x - (float)mMinX) / xrange;
            float vRatio = heigth * (y - (float)mMinY) / yrange;

            point.X = mPad.Left + hRatio * 0.95f;
            point.Y = this.ClientRectangle.Bottom - vRatio * 0.95f - mPad.Bottom;
        }

        /// <summary>
        /// Converts a pixel point to data values in proportion to its distance from the left and
        /// bottom padding edges, across the full plot width and height.
        /// </summary>
        protected void MapXY(PointF point, ref float x, ref float y)
        {
            float xrange = (float)(mMaxX - mMinX);
            float yrange = (float)(mMaxY - mMinY);
            float width = (float)this.ClientRectangle.Width - mPad.Left - mPad.Right;
            float heigth = (float)this.ClientRectangle.Height - mPad.Top - mPad.Bottom;

            float hDis = point.X - mPad.Left;
            float vDis = this.ClientRectangle.Bottom - mPad.Bottom - point.Y;

            float hvalue = xrange * hDis / width;
            float vvalue = yrange * vDis / heigth;

            x = (float)mMinX + hvalue;
            y = (float)mMinY + vvalue;
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
        }
    }
}
