/*
 * Draws a button-derived control as a horizontal gradient separator, light in the centre and dark
 * at both edges. Setting Text stores the value and repaints, but OnPaint never draws it. Mouse and
 * visibility overrides call HitTest, which records in m_hoverIndex whether the cursor is over the
 * client area.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class SeparatorEx : Button
    {
        private string m_text = "";
        // Methods
        public SeparatorEx()
        {
            // Double buffering and painting in WM_PAINT avoid flicker, because OnPaint covers the
            // whole client area itself.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

        }

        // Properties
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return this.m_text;
            }
            set
            {
                this.m_text = value;
                this.Invalidate();
            }
        }
        private int m_hoverIndex = 0;

        /// <summary>
        /// Sets m_hoverIndex to 1 while the cursor is inside the client rectangle and to 0
        /// otherwise, from the cursor position converted to client coordinates.
        /// </summary>
        private void HitTest()
        {
            Point ptCur = this.PointToClient(Cursor.Position);
            int hoverIndex = 0;
            if (this.ClientRectangle.Contains(ptCur))
                hoverIndex = 1;
            if (this.m_hoverIndex != hoverIndex)
            {
                this.m_hoverIndex = hoverIndex;
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HitTest();
        }

        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            HitTest();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            HitTest();
        }


        /// <summary>
        /// Left empty on purpose, since the two gradient fills in OnPaint cover every pixel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rcSource = this.ClientRectangle;

            Color begin = Color.FromArgb(50, 50, 50);
            Color end = Color.FromArgb(240, 240, 240);

            Rectangle rcPart1 = rcSource;
            Rectangle rcPart2 = rcSource;

            rcPart2.X = this.Width / 2;
            // The +1 closes the gap on odd widths: with a width of 101 the right half starts at 50
            // and is 51 wide, reaching the last column.
            rcPart2.Width = this.Width / 2 + 1;

            using (LinearGradientBrush brush = new LinearGradientBrush(rcPart2, end, begin, 0f))
            {
                g.FillRectangle(brush, rcPart2);
            }

            rcSource = this.ClientRectangle;
            rcSource.Width = this.Width / 2 + 1;

            // The left half is painted second, so it wins the one column where the two halves
            // overlap.
            using (LinearGradientBrush brush = new LinearGradientBrush(rcSource, begin, end, 0f))
            {
                g.FillRectangle(brush, rcSource);
            }
        }


    }
}
