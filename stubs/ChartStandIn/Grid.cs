// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Lines across the plot (grid) at each interval of its axis, moved by IntervalOffset.</summary>
    public class Grid : ChartElement
    {
        private bool _enabled;
        private double _intervalOffset;
        private Color _lineColor = Color.Black;

        internal Grid(bool enabled)
        {
            _enabled = enabled;
        }

        public bool Enabled { get { return _enabled; } set { Set(ref _enabled, value); } }

        public double IntervalOffset { get { return _intervalOffset; } set { Set(ref _intervalOffset, value); } }

        public Color LineColor { get { return _lineColor; } set { Set(ref _lineColor, value); } }
    }
}
