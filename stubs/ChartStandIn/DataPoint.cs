// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A point: an X value and its Y values (one here), with its own drawing settings. The services
    /// also keep curves and control points as lists of these.
    /// </summary>
    public class DataPoint : PointStyle
    {
        private double _xValue;
        private readonly double[] _yValues;

        public DataPoint(double xValue, double yValue)
        {
            _xValue = xValue;
            _yValues = new double[] { yValue };
        }

        public double XValue { get { return _xValue; } set { Set(ref _xValue, value); } }

        /// <summary>The Y values; writing an element changes the point in place.</summary>
        public double[] YValues { get { return _yValues; } }
    }
}
