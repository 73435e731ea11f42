// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Short marks outside the plot at each interval of its axis.</summary>
    public class TickMark : Grid
    {
        internal const int Length = 4;

        internal TickMark() : base(true)
        {
        }
    }
}
