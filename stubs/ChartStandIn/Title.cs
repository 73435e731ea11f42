// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A line of text across the top of the chart, placed left, centre or right as Alignment says.</summary>
    public class Title : ChartElement
    {
        private string _text = "";
        private ContentAlignment _alignment = ContentAlignment.MiddleCenter;
        private Color _foreColor = Color.Black;

        internal RectangleF Bounds;

        public string Text { get { return _text; } set { Set(ref _text, value); } }
        public ContentAlignment Alignment { get { return _alignment; } set { Set(ref _alignment, value); } }
        public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }

        /// <summary>The text with each "\n" written in it (as designer strings hold) as a line break.</summary>
        internal static string Lines(string text)
        {
            return text.Replace("\\n", "\n");
        }

        /// <summary>The horizontal placement of a ContentAlignment.</summary>
        internal static StringAlignment Horizontal(ContentAlignment alignment)
        {
            if ((alignment & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
                return StringAlignment.Near;
            if ((alignment & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                return StringAlignment.Far;
            return StringAlignment.Center;
        }

        internal void Paint(Graphics g)
        {
            using (Brush brush = new SolidBrush(_foreColor))
            using (StringFormat format = new StringFormat { Alignment = Horizontal(_alignment), LineAlignment = StringAlignment.Center })
                g.DrawString(Lines(_text), Control.DefaultFont, brush, Bounds, format);
        }
    }
}
