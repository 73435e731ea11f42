namespace QDCMTYPES
{
    /// <summary>
    /// How the gamma correction LUT is rounded. GC_ROUNDING_OFF keeps the full values,
    /// ROUND_10_BITS_TO_8_BITS rounds them to 8 bits (written as 8 in the call trace, the others
    /// as 10) and GC_ROUNDING_10bit to 10 bits.
    /// </summary>
    public enum GC_ROUNDING
    {
        GC_ROUNDING_OFF = 0,
        ROUND_10_BITS_TO_8_BITS = 1,
        GC_ROUNDING_10bit = 2,
    }
}
