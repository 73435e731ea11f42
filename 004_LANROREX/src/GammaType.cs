namespace LANROREX
{
    /// <summary>
    /// Gamma curves as the calibration database stores them (content and panel gamma).
    /// </summary>
    public enum GammaType
    {
        NONE,
        HDTV_REC709,
        PC_INTERNET_SRGB,
        SDTV_REC601,
        CUSTOM
    }
}
