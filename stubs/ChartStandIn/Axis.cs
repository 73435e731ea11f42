// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The X or Y axis of a chart area: its scale (set or taken from the data), labels, grid,
    /// tick marks, title, zoomed view, and the conversion between values and pixels of the chart
    /// as last drawn.
    /// </summary>
    public class Axis : ChartElement
    {
        private double _minimum = double.NaN;
        private double _maximum = double.NaN;
        private double _interval = double.NaN;
        private bool _isLabelAutoFit = true;
        private bool _isStartedFromZero = true;
        private Color _lineColor = Color.Black;
        private int _lineWidth = 1;
        private string _title = "";
        private Font _titleFont;
        private Color _titleForeColor = Color.Black;

        internal readonly bool IsX;
        // The scale as last laid out: the data range or set limits, the shown part of it, the
        // interval in force and the pixels of the shown ends.
        internal double ScaleMin, ScaleMax, ViewMin, ViewMax, ViewInterval;
        internal float PixelOfMin, PixelOfMax;

        internal Axis(ChartArea area, bool isX)
        {
            Parent = area;
            IsX = isX;
            LabelStyle = new LabelStyle { Parent = this };
            MajorGrid = new Grid(true) { Parent = this };
            MinorGrid = new Grid(false) { Parent = this };
            MajorTickMark = new TickMark { Parent = this };
            ScaleView = new AxisScaleView { Parent = this };
        }

        /// <summary>The lowest value shown: set, or (NaN set) taken from the data at the last layout.</summary>
        public double Minimum { get { return double.IsNaN(_minimum) ? ScaleMin : _minimum; } set { Set(ref _minimum, value); } }

        public double Maximum { get { return double.IsNaN(_maximum) ? ScaleMax : _maximum; } set { Set(ref _maximum, value); } }

        /// <summary>Step of grid lines, tick marks and labels; chosen from the range unless set.</summary>
        public double Interval { get { return _interval; } set { Set(ref _interval, value); } }

        /// <summary>Leave out labels that would overlap the one before.</summary>
        public bool IsLabelAutoFit { get { return _isLabelAutoFit; } set { Set(ref _isLabelAutoFit, value); } }

        /// <summary>A scale taken from data all above (or all below) zero still reaches zero.</summary>
        public bool IsStartedFromZero { get { return _isStartedFromZero; } set { Set(ref _isStartedFromZero, value); } }

        public Color LineColor { get { return _lineColor; } set { Set(ref _lineColor, value); } }

        public int LineWidth { get { return _lineWidth; } set { Set(ref _lineWidth, value); } }

        public string Title { get { return _title; } set { Set(ref _title, value); } }

        public Font TitleFont { get { return _titleFont ?? Control.DefaultFont; } set { Set(ref _titleFont, value); } }

        public Color TitleForeColor { get { return _titleForeColor; } set { Set(ref _titleForeColor, value); } }

        public LabelStyle LabelStyle { get; private set; }

        public Grid MajorGrid { get; private set; }

        public Grid MinorGrid { get; private set; }

        public TickMark MajorTickMark { get; private set; }

        public AxisScaleView ScaleView { get; private set; }

        /// <summary>The value at a pixel of the chart (X from the left, Y from the top).</summary>
        public double PixelPositionToValue(double position)
        {
            EnsureLayout();
            return ViewMin + (position - PixelOfMin) * (ViewMax - ViewMin) / (PixelOfMax - PixelOfMin);
        }

        /// <summary>The pixel of the chart (X from the left, Y from the top) of a value.</summary>
        public double ValueToPixelPosition(double value)
        {
            EnsureLayout();
            return PixelOfMin + (value - ViewMin) * (PixelOfMax - PixelOfMin) / (ViewMax - ViewMin);
        }

        internal float ToPixel(double value)
        {
            return (float)(PixelOfMin + (value - ViewMin) * (PixelOfMax - PixelOfMin) / (ViewMax - ViewMin));
        }

        private void EnsureLayout()
        {
            Chart chart = Chart;
            if (chart != null)
                chart.EnsureLayout();
        }

        #region Scale

        /// <summary>
        /// Sets the scale from the data range (dataMin > dataMax when there are no data) for an
        /// axis of about length pixels, then the zoomed view, if any.
        /// </summary>
        internal void SetScale(double dataMin, double dataMax, float length)
        {
            bool autoMin = double.IsNaN(_minimum), autoMax = double.IsNaN(_maximum);
            double min = autoMin ? dataMin : _minimum;
            double max = autoMax ? dataMax : _maximum;
            if (dataMin > dataMax)
            {
                if (autoMin) min = autoMax ? 0 : max - 1;
                if (autoMax) max = min + 1;
            }
            if (_isStartedFromZero)
            {
                if (autoMin && min > 0) min = 0;
                if (autoMax && max < 0) max = 0;
            }
            if (max <= min)
            {
                if (autoMax) max = min + 1;
                else min = max - 1;
            }
            double interval = StepFor(min, max, length);
            if (autoMin) min = Math.Floor(min / interval) * interval;
            if (autoMax) max = Math.Ceiling(max / interval) * interval;
            ScaleMin = min;
            ScaleMax = max;

            if (ScaleView.IsZoomed)
            {
                ViewMin = Math.Max(min, ScaleView.ViewStart);
                ViewMax = Math.Min(max, ScaleView.ViewEnd);
                if (ViewMax <= ViewMin)
                {
                    ViewMin = min;
                    ViewMax = max;
                }
            }
            else
            {
                ViewMin = min;
                ViewMax = max;
            }
            ViewInterval = StepFor(ViewMin, ViewMax, length);
        }

        /// <summary>The set interval, or a round step (1, 2 or 5 times a power of ten) about every 60 pixels.</summary>
        private double StepFor(double min, double max, float length)
        {
            if (_interval > 0)
                return _interval;
            double raw = (max - min) / Math.Max(2.0, length / 60.0);
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double factor in new double[] { 1, 2, 5, 10 })
            {
                if (raw <= factor * power)
                    return factor * power;
            }
            return 10 * power;
        }

        /// <summary>
        /// The values first + k * interval in the view, where first is the shown minimum plus
        /// offset for a set interval, and offset itself for a chosen one (round values).
        /// </summary>
        internal List<double> Positions(double interval, double offset, bool intervalSet)
        {
            List<double> positions = new List<double>();
            if (!(interval > 0) || (ViewMax - ViewMin) / interval > 2000)
                return positions;
            double first = (intervalSet ? ViewMin : 0) + (double.IsNaN(offset) ? 0 : offset);
            double epsilon = (ViewMax - ViewMin) * 1e-9;
            for (double k = Math.Ceiling((ViewMin - epsilon - first) / interval); ; k++)
            {
                double value = first + k * interval;
                if (value > ViewMax + epsilon)
                    break;
                positions.Add(value);
            }
            return positions;
        }

        /// <summary>Where grid lines (and tick marks) of grid stand.</summary>
        internal List<double> GridPositions(Grid grid, double interval)
        {
            return Positions(interval, grid.IntervalOffset, _interval > 0);
        }

        internal List<double> LabelPositions()
        {
            if (LabelStyle.Interval > 0)
                return Positions(LabelStyle.Interval, 0, true);
            return Positions(ViewInterval, 0, _interval > 0);
        }

        internal string LabelText(double value)
        {
            if (Math.Abs(value) < (ViewMax - ViewMin) * 1e-9)
                value = 0;
            return value.ToString("G10", CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
