namespace LANROREX
{
    /// <summary>
    /// Grid of the measured gamut-mapping cube, in nodes per channel.
    /// </summary>
    public enum GM_NODES_PER_CHANNEL
    {
        _9x9x9
    }
}
