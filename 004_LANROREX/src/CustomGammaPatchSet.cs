namespace LANROREX
{
    /// <summary>
    /// Patch set measured for a custom panel gamma, as the calibration database stores it.
    /// </summary>
    public enum CustomGammaPatchSet
    {
        STANDARD,
        SMALL,
        LAEC,
        FULL
    }
}
