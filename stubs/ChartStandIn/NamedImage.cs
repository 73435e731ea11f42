// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>An image of a chart, found by name (a chart area's BackImage).</summary>
    public class NamedImage : ChartElement
    {
        public NamedImage(string name, Image image)
        {
            Name = name;
            Image = image;
        }

        public Image Image { get; private set; }
    }
}
