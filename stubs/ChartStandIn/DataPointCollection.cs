// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>The points of a series.</summary>
    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        /// <summary>Adds a point (x, y) and gives its index.</summary>
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }
    }
}
