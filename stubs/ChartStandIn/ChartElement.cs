// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A part of a chart. It reaches its chart directly (areas, series, legends, titles,
    /// annotations, images) or through its parent (axes, points, ...), so that any change of a
    /// setting repaints the chart.
    /// </summary>
    public abstract class ChartElement
    {
        private string _name = "";
        internal Chart Owner;
        internal ChartElement Parent;

        public string Name { get { return _name; } set { Set(ref _name, value); } }

        internal Chart Chart { get { return Owner ?? (Parent != null ? Parent.Chart : null); } }

        protected void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }

        internal void Changed()
        {
            Chart chart = Chart;
            if (chart != null)
                chart.Invalidate();
        }
    }
}
