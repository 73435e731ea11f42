namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Order of the red, green and blue sub-pixels in the panel's sub-pixel layout.
    /// </summary>
    public enum SprColorSelectorType
    {
        kRgb,
        kRbg,
        kGbr,
        kGrb,
        kBgr,
        kBrg
    }
}
