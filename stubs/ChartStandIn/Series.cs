// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A series of points drawn in one chart area as its chart type says.</summary>
    public class Series : PointStyle
    {
        private string _chartArea = "";
        private SeriesChartType _chartType = SeriesChartType.Column;
        private bool _enabled = true;
        private string _legend = "";
        private string _xValueMember = "";
        private string _yValueMembers = "";
        private readonly DataPointCollection _points = new DataPointCollection();

        public Series()
        {
            _points.Parent = this;
        }

        /// <summary>Name of the chart area it is drawn in; the first area unless set.</summary>
        public string ChartArea { get { return _chartArea; } set { Set(ref _chartArea, value); } }

        public SeriesChartType ChartType { get { return _chartType; } set { Set(ref _chartType, value); } }

        /// <summary>Whether it is drawn (and listed in its legend).</summary>
        public bool Enabled { get { return _enabled; } set { Set(ref _enabled, value); } }

        /// <summary>Name of the legend that lists it; the first legend unless set.</summary>
        public string Legend { get { return _legend; } set { Set(ref _legend, value); } }

        /// <summary>The data source's field that gives X when the chart is data-bound.</summary>
        public string XValueMember { get { return _xValueMember; } set { Set(ref _xValueMember, value); } }

        /// <summary>The data source's field(s), comma-separated, that give Y when data-bound.</summary>
        public string YValueMembers { get { return _yValueMembers; } set { Set(ref _yValueMembers, value); } }

        public DataPointCollection Points { get { return _points; } }
    }
}
