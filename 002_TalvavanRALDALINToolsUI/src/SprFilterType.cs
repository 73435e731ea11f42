namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Sub-pixel layout the SPR filter renders for: Pentile or one of the three delta types.
    /// </summary>
    public enum SprFilterType
    {
        kSprFilterPentile,
        kSprFilterDelta1,
        kSprFilterDelta2,
        kSprFilterDelta3
    }
}
