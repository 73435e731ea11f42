// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// How points are drawn, set on a series for all its points or on one point. A setting a
    /// point leaves unset (empty colour, no value) is its series' setting.
    /// </summary>
    public abstract class PointStyle : ChartElement
    {
        private Color _color = Color.Empty;
        private int? _borderWidth;
        private bool _isVisibleInLegend = true;
        private string _label = "";
        private Color _labelForeColor = Color.Empty;
        private string _legendText = "";
        private Color _markerBorderColor = Color.Empty;
        private Color _markerColor = Color.Empty;
        private int? _markerSize;
        private MarkerStyle? _markerStyle;

        /// <summary>Colour of the line, column and (unless MarkerColor is set) marker.</summary>
        public Color Color { get { return _color; } set { Set(ref _color, value); } }

        /// <summary>Width of a line in pixels (1 unless set).</summary>
        public int BorderWidth { get { return _borderWidth ?? 1; } set { Set(ref _borderWidth, value); } }

        /// <summary>Whether a series has an entry in its legend.</summary>
        public bool IsVisibleInLegend { get { return _isVisibleInLegend; } set { Set(ref _isVisibleInLegend, value); } }

        /// <summary>Text written above the point (or above each point of a series).</summary>
        public string Label { get { return _label; } set { Set(ref _label, value); } }

        public Color LabelForeColor { get { return _labelForeColor; } set { Set(ref _labelForeColor, value); } }

        /// <summary>A series' text in its legend; the series' name unless set.</summary>
        public string LegendText { get { return _legendText; } set { Set(ref _legendText, value); } }

        /// <summary>Outline of the marker; none unless set.</summary>
        public Color MarkerBorderColor { get { return _markerBorderColor; } set { Set(ref _markerBorderColor, value); } }

        public Color MarkerColor { get { return _markerColor; } set { Set(ref _markerColor, value); } }

        /// <summary>Marker size in pixels (5 unless set).</summary>
        public int MarkerSize { get { return _markerSize ?? 5; } set { Set(ref _markerSize, value); } }

        public MarkerStyle MarkerStyle { get { return _markerStyle ?? MarkerStyle.None; } set { Set(ref _markerStyle, value); } }

        #region Settings in force for a point of a series

        internal static Color ColorOf(DataPoint point, Color seriesColor)
        {
            return point._color.IsEmpty ? seriesColor : point._color;
        }

        internal static MarkerStyle MarkerStyleOf(DataPoint point, Series series)
        {
            return point._markerStyle ?? series.MarkerStyle;
        }

        internal static int MarkerSizeOf(DataPoint point, Series series)
        {
            return point._markerSize ?? series.MarkerSize;
        }

        internal static Color MarkerColorOf(DataPoint point, Series series, Color pointColor)
        {
            Color color = point._markerColor.IsEmpty ? series._markerColor : point._markerColor;
            return color.IsEmpty ? pointColor : color;
        }

        internal static Color MarkerBorderColorOf(DataPoint point, Series series)
        {
            return point._markerBorderColor.IsEmpty ? series._markerBorderColor : point._markerBorderColor;
        }

        internal static string LabelOf(DataPoint point, Series series)
        {
            return string.IsNullOrEmpty(point._label) ? series._label : point._label;
        }

        internal static Color LabelForeColorOf(DataPoint point, Series series)
        {
            Color color = point._labelForeColor.IsEmpty ? series._labelForeColor : point._labelForeColor;
            return color.IsEmpty ? Color.Black : color;
        }

        #endregion
    }
}
