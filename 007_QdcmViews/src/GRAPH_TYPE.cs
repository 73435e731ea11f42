namespace QdcmViews
{
    /// <summary>
    /// The graph the panel response plot shows last.
    /// </summary>
    public enum GRAPH_TYPE
    {
        NONE,
        NORMALIZED_GRAYSCALE_Y,
    }
}
