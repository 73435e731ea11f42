namespace LANROREX
{
    /// <summary>
    /// Calibration mode of a database entry, read from its mode name.
    /// </summary>
    public enum CalibModeType
    {
        MODE_NONE,
        MODE_SRGB,
        MODE_P3,
        MODE_HDR1,
        MODE_HDR2,
        MODE_CUSTOM
    }
}
