namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// What the white point calibration aims at: the chosen (x, y), the panel's own white (OLED
    /// panels only) or the black-body point of the chosen colour temperature.
    /// </summary>
    public enum TargetWhiteOption
    {
        Custom,
        UseNativeWP,
        UseBlackBodyWP
    }
}
