namespace LANROREX
{
    /// <summary>
    /// The six-zone curve an adjustment applies to: hue, saturation or value.
    /// </summary>
    public enum SIX_ZONE_ATTRIBUTE
    {
        HUE,
        SAT,
        VAL
    }
}
