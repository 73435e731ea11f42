namespace LANROREX
{
    /// <summary>
    /// Outcome of generating a tone map's HDR configuration.
    /// </summary>
    public enum TMStatus
    {
        SUCCESS = 0,
        FAILURE
    }
}
