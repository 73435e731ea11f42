namespace LANROREX
{
    /// <summary>
    /// Panel technology as the calibration database stores it.
    /// </summary>
    public enum displayType
    {
        UNINITIALIZED,
        LCD,
        OLED
    }
}
