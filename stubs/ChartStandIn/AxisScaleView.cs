// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.Generic;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// The part of an axis' scale shown. Zooms stack: ZoomReset(n) goes back n zooms (0: all).
    /// Zoomable lets the user zoom by selecting a range with the mouse (see Cursor).
    /// </summary>
    public class AxisScaleView : ChartElement
    {
        private bool _zoomable = true;
        private readonly Stack<double[]> _zooms = new Stack<double[]>();

        public bool Zoomable { get { return _zoomable; } set { Set(ref _zoomable, value); } }

        internal bool IsZoomed { get { return _zooms.Count > 0; } }
        internal double ViewStart { get { return _zooms.Peek()[0]; } }
        internal double ViewEnd { get { return _zooms.Peek()[1]; } }

        /// <summary>Shows viewStart..viewEnd of the scale.</summary>
        public void Zoom(double viewStart, double viewEnd)
        {
            _zooms.Push(new double[] { Math.Min(viewStart, viewEnd), Math.Max(viewStart, viewEnd) });
            Changed();
        }

        public void ZoomReset(int numberOfViews)
        {
            for (int i = 0; _zooms.Count > 0 && (numberOfViews <= 0 || i < numberOfViews); i++)
                _zooms.Pop();
            Changed();
        }
    }
}
