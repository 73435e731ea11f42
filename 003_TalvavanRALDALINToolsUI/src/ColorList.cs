/*
 * Draws a horizontal row of colour swatches for the user to pick from with the left mouse button,
 * plus an item class that holds each swatch's colour, key text, label, label colour and optional
 * image. Items enter one list through the Add overloads. OnPaint walks that list left to right
 * from a fixed offset, and HitTest steps through the same positions to map the cursor to an index.
 * The selected index is shared by painting, SelectedItem and the click handler. Changing it
 * repaints the control and raises SelectedIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace Talvavan.RALDALIN.Tools.UI
{
    [System.ComponentModel.Designer(
        "System.Windows.Forms.Design.ParentControlDesigner, " +
        "System.Design",
        typeof(IDesigner))]

    public class ColorList : UserControl
    {
        /// <summary>
        /// Raised only when SelectedIndex changes to a different valid index, after the repaint is
        /// requested.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Centres each label both ways on a single line; created in the constructor and disposed
        /// in Dispose.
        /// </summary>
        StringFormat m_sf = null;
        Size m_itemsize = new Size(53, 23);
        /// <summary>
        /// Starts at 0 even when the list is empty, which is why SelectedItem checks the range.
        /// </summary>
        int m_select = 0;
        protected Point m_offset = new Point(5, 5);
        /// <summary>
        /// Horizontal gap between swatches; with the default width each swatch starts 58 pixels
        /// after the previous one (53 + 5).
        /// </summary>
        int m_pad = 5;

        List<ColorListItem> m_list = new List<ColorListItem>();

        public ColorList()
        {
            // OptimizedDoubleBuffer together with the empty OnPaintBackground avoids flicker, and
            // ResizeRedraw repaints the whole row on resize.
            SetStyle(ControlStyles.ResizeRedraw |
                   ControlStyles.OptimizedDoubleBuffer, true);

            m_sf = new StringFormat();
            m_sf.Alignment = StringAlignment.Center;
            m_sf.LineAlignment = StringAlignment.Center;
            m_sf.FormatFlags = StringFormatFlags.NoWrap;


        }

        public int ItemWidth
        {
            get
            {
                return m_itemsize.Width;
            }
            set
            {
                m_itemsize.Width = value;
            }
        }

        public int ItemHeight
        {
            get
            {
                return m_itemsize.Height;
            }
            set
            {
                m_itemsize.Height = value;
            }
        }


        public int SelectedIndex
        {
            get
            {
                return m_select;
            }
            set
            {
                int n = value;
                // Out-of-range values are ignored, including the -1 that HitTest returns for a
                // miss, so clicking between or past the swatches keeps the current selection.
                if (n < 0 || n >= m_list.Count) return;

                if (m_select != n)
                {
                    m_select = n;
                    Invalidate();
                    OnSelectedItemChanged();
                }
            }
        }

        public ColorListItem SelectedItem
        {
            get
            {
                ColorListItem item = null;
                // Returns null when the list is empty, because m_select stays 0 with no items.
                if (m_select >= 0 && m_select < m_list.Count)
                {
                    item = m_list[m_select];
                }

                return item;
            }
        }

        /// <summary>
        /// Rebuilds the rectangles OnPaint uses, stepping ItemWidth + m_pad to the right from
        /// m_offset, and returns the index of the swatch that contains the cursor, or -1. With the
        /// defaults, a cursor at (70, 10) misses swatch 0 (x 5 to 57) and hits swatch 1 (x 63 to
        /// 115), so it returns 1; x = 60 lies in the gap and gives -1.
        /// </summary>
        private int HitTest()
        {
            if (m_list == null) return -1;
            Point mouse = this.PointToClient(Cursor.Position);

            int n = -1;
            Rectangle rect = new Rectangle();
            rect.Location = m_offset;
            rect.Size = m_itemsize;

            for (int i = 0; i < m_list.Count; i++)
            {
                if (rect.Contains(mouse))
                {
                    n = i;
                }

                rect.X += ItemWidth + m_pad;
            }

            return n;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Goes through the property so that range checking, the repaint and the change
                // event all apply.
                SelectedIndex = HitTest();
            }
        }

        /// <summary>
        /// Left empty because OnPaint clears the whole client area itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = this.ClientRectangle;

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.Clear(SystemColors.Control);

            if (m_list == null) return;

            Point loc = new Point(m_offset.X, m_offset.Y);
            bool highlight = false;
            
            // In the designer, an empty list gets three sample swatches on first paint so the
            // control is visible while a form is laid out.
            if (this.DesignMode)
            {
                if (m_list.Count == 0)
                {
                    Add(Color.FromArgb(255, 0, 0), "R");
                    Add(Color.FromArgb(0, 255, 0), "G");
                    Add(Color.FromArgb(0, 0, 255), "B");
                }
            }

            for (int i = 0; i < m_list.Count; i++)
            {
                highlight = (i == m_select);
                // Swatch i starts at m_offset.X + i * (ItemWidth + m_pad), the same positions
                // HitTest checks.
                OnPaintListItem(g, loc, m_list[i], highlight);
                loc.X += ItemWidth + m_pad;
            }
        }

        /// <summary>
        /// Paints one swatch at offset with the current item size, then its centred label. Because
        /// it is virtual, a derived control can change the look while keeping the layout HitTest
        /// relies on.
        /// </summary>
        protected virtual void OnPaintListItem(Graphics g, Point offset
            , ColorListItem item, bool highlight)
        {
            Rectangle rect = new Rectangle(offset.X, offset.Y, ItemWidth, ItemHeight);

            Color cc = item.Color;
            Color cHlBack = Color.LightBlue;
            Color cHlBorder = Color.DodgerBlue;

            Brush brush = null;
            Brush TextBrush = null;

            brush = new SolidBrush(cc);

            
            g.FillRectangle(brush, rect);
            Rectangle rect1 = rect;
            if (highlight)
            {
                cc = item.Color;
                // Grows the rectangle by 4 pixels on every side, so the blue gradient frame sticks
                // out around the swatch; the swatch is then painted again over its centre.
                rect1.Inflate(4,4);
                using (LinearGradientBrush b1 = new LinearGradientBrush(rect1, cHlBack, cHlBorder, 90f))
                {
                    brush = b1;
                    g.FillRectangle(brush, rect1);
                }
            }

           

            Image img = item.BackGroundImage;

            if (img != null)
            {
                // An image replaces the colour fill and is stretched to the swatch rectangle.
                g.DrawImage(img, rect);
            }
            else
            { 
                if (highlight)
                    {
                        rect1 = rect;
                        // A selected swatch without an image fades from white to the item colour
                        // over its top half. Its bottom is then filled solid, starting 2 pixels
                        // higher and 3 pixels taller so no seam shows. With height 23 the top half
                        // is 11 pixels, and the solid strip runs from y+9 for 14 pixels.
                        rect1.Height = rect.Height / 2;
                        brush = new LinearGradientBrush(rect1, Color.White, cc, 90f);
                        g.FillRectangle(brush, rect1);
                        TextBrush = new SolidBrush(cc);
                        rect1.Y = rect1.Bottom-2;
                        rect1.Height+=3;
                        g.FillRectangle(TextBrush, rect1);
                    }
                    else
                    {
                        brush = new SolidBrush(cc);
                        g.FillRectangle(brush, rect);

                        rect1.X = rect.X+rect.Width/2-10;
                        rect1.Width=10;
                    }
            }

            TextBrush = new SolidBrush(item.TextColor);
            // The label is drawn in every case, clipped to the swatch and centred by m_sf.
            g.DrawString(item.DisplayText, this.Font, TextBrush, rect, m_sf);

            brush.Dispose();
            TextBrush.Dispose();
        }

        /// <summary>
        /// Skips an item already in the list. ColorListItem does not override Equals, so this
        /// compares instances, and two new items with the same colour and text are both added.
        /// Nothing repaints here; the item appears on the next paint.
        /// </summary>
        public void Add(ColorListItem item)
        {
            if (m_list == null)
            {
                m_list = new List<ColorListItem>();
            }

            if (!m_list.Contains(item))
            {
                m_list.Add(item);
            }
        }

        /// <summary>
        /// The label text defaults to the key text, and the label colour to the control's ForeColor
        /// at the time of the call.
        /// </summary>
        public void Add(Color color, string text)
        {
            ColorListItem item = new ColorListItem(color, text);
            item.TextColor = this.ForeColor;
            Add(item);
        }

        public void Add(Color color, string text, string displaytext)
        {
            ColorListItem item = new ColorListItem(color, text);
            item.TextColor = this.ForeColor;
            item.DisplayText = displaytext;
            Add(item);
        }

        public void Add(Color color, string text, Color textcolor,string displaytext)
        { 
             ColorListItem item = new ColorListItem(color, text);
            item.DisplayText = displaytext;
            item.TextColor = textcolor;
             Add(item);
        }

        public void Add(Image img, string text,Color textcolor ,string displaytext)
        {
            // Light grey is only the stored Color; painting shows the image instead.
            ColorListItem item = new ColorListItem(Color.LightGray, text);
            item.BackGroundImage = img;
            item.DisplayText = displaytext;
            item.TextColor = textcolor;
            Add(item);
        }


        protected override void Dispose(bool disposing)
        {
            if (m_sf != null) m_sf.Dispose();
            base.Dispose(disposing);
        }

        private PathGradientBrush InitBrush()
        {
            PointF[] data = new PointF[5];
            data[0] = new PointF(0, 0);
            data[1] = new PointF(160, 0);
            data[2] = new PointF(160, 200);
            data[3] = new PointF(80, 150);
            data[4] = new PointF(0, 200);

            PathGradientBrush brush1 = new PathGradientBrush(data);
            Color[] c = new Color[5];
            c[0] = Color.FromArgb(255, 255, 0, 0);
            c[1] = Color.FromArgb(255, 0, 255, 0);
            c[2] = Color.FromArgb(255, 0, 255, 0);
            c[3] = Color.FromArgb(255, 0, 0, 255);
            c[4] = Color.FromArgb(255, 255, 0, 0);
            brush1.SurroundColors = c;

            brush1.CenterColor = Color.White;

            return brush1;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ColorList
            this.Name = "ColorList";
            this.Size = new System.Drawing.Size(458, 34);
            this.ResumeLayout(false);

        }

        protected void OnSelectedItemChanged()
        {
            if (SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, EventArgs.Empty); ;
            }
        }
    }

    public class ColorListItem
    {
        private Color m_color = Color.Black;
        private string m_text = string.Empty;


        /// <summary>
        /// DisplayText starts equal to text and TextColor starts black; ColorList's Add overloads
        /// then overwrite them.
        /// </summary>
        public ColorListItem(Color color, string text)
        {
            m_color = color;
            m_text = text;
            this.DisplayText = text;
            this.TextColor = Color.Black;
        }

        public Color Color
        {
            get
            {
                return m_color; ;
            }
        }

        public string Text
        {
            get
            {
                return m_text;
            }
        }

        public string DisplayText { get; set; }

        public Color TextColor { get; set; }
        public Image BackGroundImage { get; set; }
        /// <summary>
        /// Returns the key text, not DisplayText.
        /// </summary>
        public override string ToString()
        {
            return m_text;
        }
    }
}
