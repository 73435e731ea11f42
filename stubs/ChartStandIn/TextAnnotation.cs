// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Text at X, Y (percent of the chart's width and height, from its top left corner), its
    /// lines aligned as Alignment says. AnchorAlignment places an annotation against a point it
    /// is anchored to; these annotations are anchored to none, so it is only kept.
    /// </summary>
    public class TextAnnotation : ChartElement
    {
        private string _text = "";
        private double _x = double.NaN, _y = double.NaN;
        private ContentAlignment _alignment = ContentAlignment.MiddleCenter;
        private ContentAlignment _anchorAlignment = ContentAlignment.BottomCenter;
        private Color _foreColor = Color.Black;

        public string Text { get { return _text; } set { Set(ref _text, value); } }
        public double X { get { return _x; } set { Set(ref _x, value); } }
        public double Y { get { return _y; } set { Set(ref _y, value); } }
        public ContentAlignment Alignment { get { return _alignment; } set { Set(ref _alignment, value); } }
        public ContentAlignment AnchorAlignment { get { return _anchorAlignment; } set { Set(ref _anchorAlignment, value); } }
        public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }

        internal void Paint(Graphics g, Rectangle chart)
        {
            if (string.IsNullOrEmpty(_text))
                return;
            string text = Title.Lines(_text);
            float left = chart.Left + (float)((double.IsNaN(_x) ? 0 : _x) * chart.Width / 100);
            float top = chart.Top + (float)((double.IsNaN(_y) ? 0 : _y) * chart.Height / 100);
            SizeF size = g.MeasureString(text, Control.DefaultFont);
            using (Brush brush = new SolidBrush(_foreColor))
            using (StringFormat format = new StringFormat { Alignment = Title.Horizontal(_alignment) })
                g.DrawString(text, Control.DefaultFont, brush, new RectangleF(left, top, size.Width + 1, size.Height + 1), format);
        }
    }
}
