// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>The value labels of an axis.</summary>
    public class LabelStyle : ChartElement
    {
        private bool _enabled = true;
        private Font _font;
        private Color _foreColor = Color.Black;
        private double _interval = double.NaN;

        public bool Enabled { get { return _enabled; } set { Set(ref _enabled, value); } }

        public Font Font { get { return _font ?? Control.DefaultFont; } set { Set(ref _font, value); } }

        public Color ForeColor { get { return _foreColor; } set { Set(ref _foreColor, value); } }

        /// <summary>Step between labels, counted from the shown minimum; the axis' interval unless set.</summary>
        public double Interval { get { return _interval; } set { Set(ref _interval, value); } }
    }
}
