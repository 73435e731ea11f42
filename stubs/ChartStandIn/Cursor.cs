// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A line across the plot at Position (an X value), and, where IsUserSelectionEnabled, the
    /// range (in whole units) the user drags with the mouse, which zooms the X axis if its view
    /// is zoomable.
    /// </summary>
    public class Cursor : ChartElement
    {
        private bool _isUserSelectionEnabled;
        private Color _lineColor = Color.Red;
        private int _lineWidth = 1;
        private double _position = double.NaN;

        internal double SelectionStart = double.NaN, SelectionEnd = double.NaN;

        public bool IsUserSelectionEnabled { get { return _isUserSelectionEnabled; } set { Set(ref _isUserSelectionEnabled, value); } }
        public Color LineColor { get { return _lineColor; } set { Set(ref _lineColor, value); } }
        public int LineWidth { get { return _lineWidth; } set { Set(ref _lineWidth, value); } }
        public double Position { get { return _position; } set { Set(ref _position, value); } }
    }
}
