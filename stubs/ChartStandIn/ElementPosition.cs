// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A chart area's place in percent of the chart; Auto lets the chart place it.</summary>
    public class ElementPosition : ChartElement
    {
        private bool _auto = true;
        private float _x, _y, _width, _height;

        public bool Auto { get { return _auto; } set { Set(ref _auto, value); } }
        public float X { get { return _x; } set { Set(ref _x, value); } }
        public float Y { get { return _y; } set { Set(ref _y, value); } }
        public float Width { get { return _width; } set { Set(ref _width, value); } }
        public float Height { get { return _height; } set { Set(ref _height, value); } }
    }
}
