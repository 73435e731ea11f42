/*
 * Serves as a base chromaticity plot control. It paints an optional bitmap into the padded plot
 * area with pure black keyed out as transparent, frames it, and adds a tick and label every 0.1
 * units over [MinX, MaxX] × [MinY, MaxY]. It then calls a curve hook for subclasses and draws two
 * optional marker sets. Markers arrive as flat x, y pairs and are converted to u, v by
 * CieConvertor before MapPoint places them on the same axes. ToImage repeats the paint sequence
 * onto a new bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Talvavan.RALDALIN.Tools.CIE;

namespace Talvavan.RALDALIN.Tools.UI
{
    //Base class
    public class CiePlot : System.Windows.Forms.UserControl
    {
        #region Fields

        /// <summary>
        /// Shared by both axis passes in DrawGrid, which set their own alignment each time.
        /// </summary>
        private StringFormat mStrFormat =null;

        #endregion

        #region Properties

        // Holds a bmp to help the graphs like Cie graphs..
        private Bitmap mBMP = null;

        /// <summary>
        /// The default range is 0–0.65 on x and 0–0.6 on y. Ticks, labels and both mapping methods
        /// read these four values.
        /// </summary>
        private float mMinX = 0.0f;
        private float mMaxX = 0.65f;
        private float mMinY = 0.00f;
        private float mMaxY = 0.6f;

        /// <summary>
        /// Used for the plot frame and the tick marks, drawn 2 px wide.
        /// </summary>
        private Color mAxisColor = Color.Silver;

        // Draw markers on top
        private float[] mBaseMarkers = null;
        /// <summary>
        /// Reference markers are drawn as orange dots in a grey ring, while base markers are
        /// outlined squares.
        /// </summary>
        private float[] mReferenceMarkers = null;

        #endregion

        /// <summary>
        /// Pixel margins (left 30, top 10, right 20, bottom 30) between the client edge and the
        /// plot rectangle.
        /// </summary>
        protected Padding mPad = new Padding(30, 10, 20, 30);


        public CiePlot()
        {
            // it has to be double buffered because we really need a heavy repaint all the time

            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            mStrFormat = new StringFormat();
            // if the text does not fit with wrapping, then render just one line and so on..
            mStrFormat.FormatFlags = StringFormatFlags.NoWrap;


        }

        #region Public Properties

        /// <summary>
        /// Passes straight through to the base text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// None of these range, bitmap or colour setters repaints, so a change shows only after the
        /// next Invalidate or repaint.
        /// </summary>
        public float MaxX
        {
            get { return mMaxX; }
            set { mMaxX = value; }
        }

        public float MinX
        {
            get { return mMinX; }
            set { mMinX = value; }
        }

        public float MaxY
        {
            get { return mMaxY; }
            set { mMaxY = value; }
        }

        public float MinY
        {
            get { return mMinY; }
            set { mMinY = value; }
        }

        public Bitmap BMP
        {
            get { return mBMP; }
            set { mBMP = value; }
        }

        public Color AxisColor
        {
            get { return mAxisColor; }
            set { mAxisColor = value; }
        }

        /// <summary>
        /// Expects x, y pairs in a flat array, so the length must be even because DrawMarker reads
        /// element i + 1. Setting the array repaints.
        /// </summary>
        public float[] BaseMarkers
        {
            set
            {
                mBaseMarkers = value;
                this.Invalidate();
            }
        }

        public float[] ReferenceMarkers
        {
            set
            {
                mReferenceMarkers = value;
                this.Invalidate();
            }
        }

        #endregion

        #region MEMEBER METHOD

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A disabled control ignores clicks.
            if (!this.Enabled)
                return;

            HitTest();
        }

        /// <summary>
        /// process hit test where user click mouse left button on view panel
        /// </summary>
        protected virtual void HitTest()
        {
            PointF pos = (PointF)this.PointToClient(Cursor.Position);

            float x = 0, y = 0;

            MapXY(pos, ref x, ref y);

            //to be implemented in child classes

            this.Invalidate();
        }

        #endregion

        #region PAINT METHODS
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing since we'll do it ourselves
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {

            Graphics g = e.Graphics;

            // fill background with the back color
            g.Clear(this.BackColor);

            // Draws the grid, then the curve hook, then the markers, so each later layer sits on
            // top.
            g.SmoothingMode = SmoothingMode.HighQuality;
             
            DrawGrid(g);
            DrawCurve(g);
            DrawMarkers(g);
        }



        /// <summary>
        /// Stretches the whole bitmap into the plot rectangle, then frames it and adds 6 px ticks
        /// outside the frame. For a 433×287 client, the plot is 383×247, so ScaleX = 383/0.65 ≈ 589
        /// px per unit and the 0.1 tick lands at about x = 30 + 58.9.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            // This rectangle holds the actual area where the graphing will be placed.

            Rectangle PlotRect = new Rectangle(mPad.Left, mPad.Top,
                                this.ClientRectangle.Width - mPad.Left - mPad.Right,
                                this.ClientRectangle.Height - mPad.Top - mPad.Bottom);


            ImageAttributes ia = new ImageAttributes();
            // A key range from black to black makes only pure black pixels of the bitmap
            // transparent.
            ia.SetColorKey(System.Drawing.Color.Black, System.Drawing.Color.Black);


            if (mBMP != null)
            {
                g.DrawImage(mBMP, PlotRect, 0, 0, mBMP.Width, mBMP.Height, GraphicsUnit.Pixel, ia);
            }

        
            // here we produce the markers on the X and Y planes

            Pen pen = new Pen(mAxisColor);


            Brush FontBrush = null;
            if (Enabled)
            {
                FontBrush = new SolidBrush(ForeColor);
            }
            else
            {
                FontBrush = new SolidBrush(Color.Gray);
            }

            pen.Width = 2;


            g.DrawRectangle(pen, PlotRect);

            float ScaleX = PlotRect.Width / (mMaxX - mMinX);
            float ScaleY = PlotRect.Height / (mMaxY - mMinY);

            float XMarkerInc = 0.1f;
            float YMarkerInc = 0.1f;

            RectangleF Mark = new RectangleF();
            Mark.Width = 40;
            Mark.Height = 20;

            float x = mMinX;
            float temp_x = 0;
            float temp_y = 0;
            float temp_yy = PlotRect.Left;
            float temp_yyy = PlotRect.Bottom;

            float y1 = temp_yyy;

            float yPos = 0;

            string sVal = string.Empty;

            mStrFormat.Alignment = StringAlignment.Center;
            mStrFormat.LineAlignment = StringAlignment.Near;

            while (x <= mMaxX)
            {
                temp_x = temp_yy + ScaleX * (x - mMinX);

                yPos = y1 + 6;
                g.DrawLine(pen, temp_x, y1, temp_x, yPos);

                Mark.X = temp_x - Mark.Width / 2;
                Mark.Y = yPos;
                // Values below 0.001, including 0 and any negatives, use default formatting, so
                // the origin reads "0" instead of "0.0".
                if (x < .001)
                {
                    sVal = x.ToString();
                }
                else
                {
                    sVal = x.ToString("F1");
                }
                g.DrawString(sVal, this.Font, FontBrush, Mark, mStrFormat);

                x += XMarkerInc;
            }

            mStrFormat.Alignment = StringAlignment.Far;
            mStrFormat.LineAlignment = StringAlignment.Center;

            x = mMinY;
            y1 = PlotRect.Left;
            while (x <= mMaxY)
            {
                temp_y = temp_yyy - ScaleY * (x - mMinY);

                temp_x = y1 - 6;
                g.DrawLine(pen, y1, temp_y, temp_x, temp_y);

                Mark.X = temp_x - Mark.Width;
                Mark.Y = temp_y - Mark.Height / 2;
                if (x < .001)
                {
                    sVal = x.ToString();
                }
                else
                {
                    sVal = x.ToString("F1");
                }
                g.DrawString(sVal, this.Font, FontBrush, Mark, mStrFormat);

                x += YMarkerInc;
            }

                
            FontBrush.Dispose();
            pen.Dispose();
        }

        /// <summary>
        /// Empty hook for subclasses. It runs after the grid and before the markers, both on screen
        /// and in ToImage.
        /// </summary>
        protected virtual void DrawCurve(Graphics g)
        {
           
        }

        /// <summary>
        /// Base markers are drawn before reference markers, so reference markers appear on top
        /// where they overlap.
        /// </summary>
        protected virtual void DrawMarkers(Graphics g)
        {
            if (mBaseMarkers != null)
            {
                this.DrawMarker(g, mBaseMarkers, 0);
            }

            if (mReferenceMarkers != null)
            {
                this.DrawMarker(g, mReferenceMarkers, 1);
            }
        }

        /// <summary>
        /// Marker size is the client size divided by 45, capped at 14 px. For 433×287 that gives
        /// 9×6. In mode 1 the size becomes max(width/2, 6) on both sides, so 6×6.
        /// </summary>
        private void DrawMarker(Graphics g, float[] ciepts, int mode)
        {
            int count = ciepts.Length;

            Color color = Color.FromArgb(80, 80, 80);
            Color bcolor = Color.FromArgb(200, 200, 200);

            int width = this.ClientRectangle.Width / 45,
                height = this.ClientRectangle.Height / 45;

            width = Math.Min(width, 14);
            height = Math.Min(height, 14);

            Rectangle rect = new Rectangle(0, 0, width, height);

            if (mode == 1)
            {
                rect.Width = Math.Max(rect.Width / 2, 6);
                rect.Height = rect.Width;
            }

            PointF point = new PointF();

            float x = 0, y = 0;

            float u = 0, v = 0; CieConvertor conv = CieConvertor.Get();

            Pen pen = new Pen(color);
            Pen bpen = new Pen(bcolor);
            SolidBrush markPenDarkBrush = new SolidBrush(Color.Orange);
            SolidBrush penBrush = new SolidBrush(color);
            SolidBrush bPenBrush = new SolidBrush(bcolor);

            pen.Width = 1;

            Pen usepen = bpen;
            Brush usebrush = bPenBrush;

            for (int i = 0; i < count; i += 2)
            {
                x = ciepts[i];
                y = ciepts[i + 1];

                conv.XY2UV(x, y, ref u, ref v);

                // Points with v > 0.45 and u < 0.3 get dark grey, and all other points get light
                // grey.
                usepen = ((v > 0.45 && u < 0.3)) ? pen : bpen;
                usebrush = ((v > 0.45 && u < 0.3)) ? penBrush : bPenBrush;

                MapPoint(u, v, ref point);

                rect.X = (int)(point.X - width / 2 - 1);
                rect.Y = (int)(point.Y - height / 2 - 1);

                if (mode == 0)
                {
                    g.DrawRectangle(usepen, rect.X, rect.Y, rect.Width, rect.Height);
                }
                else
                {
                    // Inflate(1, 1) grows the disc by 2 px each way for the grey ring. The orange
                    // disc is then drawn at the original size inside it.
                    rect.Inflate(1, 1);
                    g.FillPie(usebrush, rect.X, rect.Y, rect.Width, rect.Height, 0, 360);

                    rect.Inflate(-1, -1);
                    g.FillPie(markPenDarkBrush, rect.X, rect.Y, rect.Width, rect.Height, 0, 360);
                }

            }

            pen.Dispose();
        }

        /// <summary>
        /// Runs the same grid, curve and marker steps as OnPaint onto a new bitmap the size of the
        /// client area. The caller owns the returned bitmap.
        /// </summary>
        public Bitmap ToImage()
        {
            Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            Graphics g = Graphics.FromImage(bmp);

            g.Clear(this.BackColor);

            g.SmoothingMode = SmoothingMode.HighQuality;
            this.DrawGrid(g);
            this.DrawCurve(g);
            this.DrawMarkers(g);

            return bmp;
        }

        /// <summary>
        /// Frees the StringFormat created in the constructor before the base class disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(mStrFormat!=null) mStrFormat.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region INTERNAL METHODS

        //Map cie point to current view panel position [X, Y]
        protected void MapPoint(float x, float y, ref PointF point)
        {
            // Linear mapping with y flipped. For example, in a 433×287 client with the default
            // range, the point (0.325, 0.3) maps to (30 + 191.5, 287 − 123.5 − 30) = (221.5,
            // 133.5).
            float xlen = (float)(mMaxX - mMinX);
            float ylen = (float)(mMaxY - mMinY);

            float width = ClientRectangle.Width - mPad.Left - mPad.Right;
            float height = ClientRectangle.Height - mPad.Top - mPad.Bottom;

            float dx = width * (x - (float)mMinX) / xlen;
            float dy = height * (y - (float)mMinY) / ylen;

            point.X = mPad.Left + dx;
            point.Y = ClientRectangle.Bottom - dy - mPad.Bottom;
        }

        //Map panel position to point in cie chart
        protected void MapXY(PointF point, ref float x, ref float y)
        {
            // Exact inverse of MapPoint, using the current range and padding.
            float xlen = (float)(mMaxX - mMinX);
            float ylen = (float)(mMaxY - mMinY);

            float width = ClientRectangle.Width - mPad.Left - mPad.Right;
            float height = ClientRectangle.Height - mPad.Top - mPad.Bottom;

            float dx = point.X - mPad.Left;
            float dy = ClientRectangle.Bottom - mPad.Bottom - point.Y;

            float _x = xlen * dx / width;
            float _y = ylen * dy / height;

            x = (float)(mMinX + _x);
            y = (float)(mMinY + _y);
        }

        #endregion

        /// <summary>
        /// Sets a 433×287 size inside a suspended layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CiePlot
            // 
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);

        }
    }
}
