// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The list of a chart's series (those naming it, or naming no legend when it is the first)
    /// with their colours. It stands at one side of the chart, or of a chart area when
    /// DockedToChartArea names one (inside its plot where IsDockedInsideChartArea); its font
    /// shrinks down to AutoFitMinFontSize points to fit.
    /// </summary>
    public class Legend : ChartElement
    {
        private const float Swatch = 20, Pad = 4;

        private int _autoFitMinFontSize = 7;
        private Color _backColor = Color.Empty;
        private string _dockedToChartArea = "";
        private Docking _docking = Docking.Right;
        private bool _enabled = true;
        private Color _foreColor = Color.Black;
        private bool _isDockedInsideChartArea = true;

        // Laid out by Chart.Arrange.
        internal RectangleF Bounds;
        internal Font Font;
        internal List<Series> Items;

        public int AutoFitMinFontSize { get { return _autoFitMinFontSize; } set { Set(ref _autoFitMinFontSize, value); } }
        public Color BackColor { get { return _backColor; } set { Set(ref _backColor, value); } }
        public string DockedToChartArea { get { return _dockedToChartArea; } set { Set(ref _dockedToChartArea, value); } }
        public Docking Docking { get { return _docking; } set { Set(ref _docking, value); } }
        public bool Enabled { get { return _enabled; } set { Set(ref _enabled, value); } }
        public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }
        public bool IsDockedInsideChartArea { get { return _isDockedInsideChartArea; } set { Set(ref _isDockedInsideChartArea, value); } }

        internal static string TextOf(Series series)
        {
            return string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
        }

        /// <summary>
        /// Picks the items and a font that fits them into room (right: one column at most half
        /// as wide as room; bottom: rows at most half as high), and gives the size needed.
        /// </summary>
        internal SizeF Measure(Graphics g, Chart chart, SizeF room)
        {
            Items = new List<Series>();
            foreach (Series series in chart.Series)
            {
                bool listed = string.IsNullOrEmpty(series.Legend) ? chart.Legends.IndexOf(this) == 0 : series.Legend == Name;
                if (listed && series.Enabled && series.IsVisibleInLegend)
                    Items.Add(series);
            }
            if (Items.Count == 0)
                return SizeF.Empty;

            for (float points = Control.DefaultFont.SizeInPoints; ; points--)
            {
                if (Font == null || Font.SizeInPoints != points)
                    Font = new Font(Control.DefaultFont.FontFamily, points);
                SizeF size = Layout(g, room.Width / (_docking == Docking.Right ? 2 : 1));
                bool fits = _docking == Docking.Right ? size.Height <= room.Height : size.Height <= room.Height / 2;
                if (fits || points - 1 < _autoFitMinFontSize)
                    return size;
            }
        }

        /// <summary>The size of the items laid out in rows no wider than maxWidth (one per row docked right).</summary>
        private SizeF Layout(Graphics g, float maxWidth)
        {
            float line = Font.GetHeight(g) + 2, width = 0, rowWidth = 0, height = line;
            foreach (Series series in Items)
            {
                float item = Swatch + Pad + g.MeasureString(TextOf(series), Font).Width + Pad;
                if (rowWidth > 0 && (_docking == Docking.Right || rowWidth + item > maxWidth))
                {
                    height += line;
                    rowWidth = 0;
                }
                rowWidth += item;
                width = Math.Max(width, rowWidth);
            }
            return new SizeF(Math.Min(maxWidth, width + 2 * Pad), height + 2 * Pad);
        }

        internal void Paint(Graphics g, Chart chart)
        {
            if (!_backColor.IsEmpty)
            {
                using (Brush back = new SolidBrush(_backColor))
                    g.FillRectangle(back, Bounds);
            }
            float line = Font.GetHeight(g) + 2, x = Bounds.Left + Pad, y = Bounds.Top + Pad;
            using (Brush text = new SolidBrush(_foreColor))
            {
                foreach (Series series in Items)
                {
                    string label = TextOf(series);
                    float item = Swatch + Pad + g.MeasureString(label, Font).Width + Pad;
                    if (x > Bounds.Left + Pad && (_docking == Docking.Right || x + item > Bounds.Right))
                    {
                        x = Bounds.Left + Pad;
                        y += line;
                    }
                    Color color = chart.ColorOf(series);
                    float mid = y + line / 2;
                    if (series.ChartType == SeriesChartType.Line)
                    {
                        using (Pen pen = new Pen(color, Math.Min(3, Math.Max(1, series.BorderWidth))))
                            g.DrawLine(pen, x, mid, x + Swatch, mid);
                        SeriesPainter.PaintMarker(g, null, series, new PointF(x + Swatch / 2, mid), color);
                    }
                    else
                    {
                        using (Brush brush = new SolidBrush(color))
                            g.FillRectangle(brush, x + 2, mid - line / 3, Swatch - 4, 2 * line / 3);
                    }
                    g.DrawString(label, Font, text, x + Swatch + Pad, y + 1);
                    x += item;
                }
            }
        }
    }
}
