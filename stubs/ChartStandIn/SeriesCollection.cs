// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>The series of a chart.</summary>
    public class SeriesCollection : ChartElementCollection<Series>
    {
        /// <summary>Adds and gives a new series named name.</summary>
        public Series Add(string name)
        {
            Series series = new Series();
            series.Name = name;
            Add(series);
            return series;
        }
    }
}
