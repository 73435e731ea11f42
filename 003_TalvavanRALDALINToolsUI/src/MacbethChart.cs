/*
 * Paints a 4 by 6 grid of swatches from mChart. When compared colors are present, it draws a
 * smaller centered square in each cell so each pair can be seen together. OnPaint and ToImage
 * share DrawGrid: the first draws on screen, the second into a new bitmap of the client size. The
 * constructor derives the compared colors from mChart. Assigning ComparedChart replaces them and
 * repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class MacbethChart : UserControl
    {
        private Color[] mComparedChart = null;
        private Random ran = new Random();
        protected Padding mPad = new Padding(10, 5, 10, 5);
        private int[] mChart = new int[] {
            7557700,12752514,6453917,5729347,8749233,6798762,14057004,5266342,
            12671587,6175852,10337344,14721838,3685782,4625481,11482684,15189791,
            12277397,558497,15987698,13158600,10526880,8026745,5592405,3421236};

        public MacbethChart()
        {
            Test();
        }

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

        public Color[] ComparedChart
        {
            // Assigning null makes DrawGrid skip the inner squares.
            set { mComparedChart = value; Invalidate(); }
        }

        private void Test()
        {
            mComparedChart = new Color[24];

            for (int i = 0; i < mChart.Length; i++)
            {
                Color c = Color.FromArgb(mChart[i]);

                // Each compared color is 5 lower in red and green and 10 lower in blue.
                // Color.FromArgb rejects components below 0, so each mChart entry needs at least
                // those amounts in those channels.
                mComparedChart[i] = Color.FromArgb(
                    c.R - 5, c.G - 5, c.B - 10);
            }
        }

        //-----------------------------------------------------------------------
        // MouseClick
        //-----------------------------------------------------------------------
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (!this.Enabled) return;

            HitTest();
        }

        /// <summary>
        /// Subclasses can override this to react to a click; here it only repaints.
        /// </summary>
        protected virtual void HitTest()
        {
            Invalidate();
        }

        //-----------------------------------------------------------------------
        // Paint
        //-----------------------------------------------------------------------
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // OnPaintBackground does nothing, so this Clear is what paints the background.
            g.Clear(BackColor);

            DrawGrid(g);
        }

        private void DrawGrid(Graphics g)
        {
            // Padding shrinks the area, and integer division sizes the cells. A 500 by 300 client
            // area gives 480 by 290, so cells are 80 by 72 and 2 pixels at the bottom stay
            // background.
            Rectangle rc = new Rectangle(
                mPad.Left, mPad.Top,
                ClientRectangle.Width - mPad.Left - mPad.Right,
                ClientRectangle.Height - mPad.Top - mPad.Bottom);

            int rowCnt = 4;
            int colCnt = 6;
            int x = rc.Width / 6;
            int y = rc.Height / 4;

            int sY = rc.Top;
            int sX = rc.Left;

            Color c = Color.Empty;
            int idx = 0;

            SolidBrush brush = new SolidBrush(Color.White);

            for (int r = 0; r < rowCnt; r++)
            {
                // Despite the names, sX holds the row's top edge and sY the column's left edge,
                // matching FillRectangle's x, y order.
                sX = rc.Top + (r * y);

                for (int co = 0; co < colCnt; co++)
                {
                    idx = (r * colCnt) + co;
                    c = Color.FromArgb(mChart[idx]);
                    brush.Color = Color.FromArgb(255, c);

                    sY = rc.Left + (co * x);

                    g.FillRectangle(brush, sY, sX, x, y);
                }
            }

            if (mComparedChart == null)
                return;

            // Inner squares are two thirds of a cell and centered. An 80 by 72 cell gives 53 by
            // 48, with offsets of 13 and 12.
            int x2 = x * 2 / 3;
            int y2 = y * 2 / 3;
            int xDiff = (x - x2) / 2;
            int yDiff = (y - y2) / 2;

            for (int r = 0; r < rowCnt; r++)
            {
                sX = rc.Top + (r * y) + yDiff;

                for (int co = 0; co < colCnt; co++)
                {
                    idx = (r * colCnt) + co;
                    // A shorter array leaves the remaining cells without an inner square, and
                    // entries past 24 are never drawn.
                    if (idx >= mComparedChart.Length)
                    {
                        break;
                    }
                    brush.Color = mComparedChart[idx];

                    sY = rc.Left + (co * x) + xDiff;

                    g.FillRectangle(brush, sY, sX, x2, y2);
                }
            }
        }

        public Bitmap ToImage()
        {
            // Bitmap rejects a zero width or height, so the control needs a nonzero client area.
            Bitmap bmp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(BackColor);

            DrawGrid(g);

            return bmp;
        }

        //-------------------------------------------------------------------
        // UI
        //-------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(433, 287);
            this.ResumeLayout(false);
        }
    }
}
