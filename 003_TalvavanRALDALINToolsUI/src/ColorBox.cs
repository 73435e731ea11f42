/*
 * Draws a filled rectangle in ForeColor, centred in the control and covering the Coverage
 * percentage of its area, with a border that is sky blue while Selected and gray otherwise. A left
 * click toggles Selected and repaints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class ColorBox : UserControl
    {
        public int Coverage { get; set; } = 100;
        /// <summary>
        /// Only the border colour depends on this; setting it in code does not repaint until the
        /// control is invalidated.
        /// </summary>
        public bool Selected { get; set; } = false;

        private System.ComponentModel.IContainer components = null;

        public ColorBox()
        {
            this.SetStyle(ControlStyles.ResizeRedraw
                | ControlStyles.Selectable
                | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        /// <summary>
        /// Left empty because OnPaint clears the whole client area with BackColor itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Selected = !Selected;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);
            double coverage = 1.0;

            // Coverage is clamped to 0..100, so 150 paints the full area and -5 paints nothing.
            double percent = Math.Max(this.Coverage, 0);
            percent = Math.Min(percent, 100);

            // The square root scales each side so that the area matches the percentage: 25 gives
            // sides at 0.5 of full, a quarter of the area.
            coverage = Math.Sqrt(percent / 100.0);

            int fullWidth = this.ClientRectangle.Width;
            int fullHeight = this.ClientRectangle.Height;

            int width = (int)(fullWidth * coverage);
            int height = (int)(fullHeight * coverage);

            // Halving the leftover space centres the rectangle: width 100 at 25 percent gives
            // width 50 and left 25.
            int left = (fullWidth - width) / 2;
            int top = (fullHeight - height) / 2;

            Rectangle rect = new Rectangle(left, top, width, height);
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                g.FillRectangle(brush, rect);
            }

            rect = this.ClientRectangle;

            if (Selected)
            {
                using (Pen pen = new Pen(Color.SkyBlue, 2))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
            else
            {
                using (Pen pen = new Pen(Color.Gray, 2))
                {
                    g.DrawRectangle(pen, rect);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
