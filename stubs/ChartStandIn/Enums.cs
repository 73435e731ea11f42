// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws: the settings the project's charts use (see README).

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn.</summary>
    public enum SeriesChartType
    {
        /// <summary>A bar from zero to each point.</summary>
        Column,
        /// <summary>The points joined in their order.</summary>
        Line,
    }

    /// <summary>The mark drawn at a point.</summary>
    public enum MarkerStyle
    {
        None,
        Circle,
        /// <summary>An upright cross (+).</summary>
        Cross,
    }

    /// <summary>The line of the chart's border.</summary>
    public enum ChartDashStyle
    {
        /// <summary>No border.</summary>
        NotSet,
        Solid,
    }

    /// <summary>How a chart area's back image fills the plot.</summary>
    public enum ChartImageWrapMode
    {
        /// <summary>Repeated at its own size.</summary>
        Tile,
        /// <summary>Stretched over the plot.</summary>
        Scaled,
    }

    /// <summary>The side a legend stands on.</summary>
    public enum Docking
    {
        Right,
        Bottom,
    }
}
