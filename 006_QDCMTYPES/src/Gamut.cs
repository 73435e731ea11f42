namespace QDCMTYPES
{
    /// <summary>
    /// A colour gamut by its primaries. CUSTOM has no fixed primaries; its conversion is computed
    /// from the primaries the user gives.
    /// </summary>
    public enum Gamut
    {
        SRGB = 0,
        OPENLDR,
        CUSTOM,
        BT601_525,
        DISPLAY_P3,
        DCI_P3,
        BT2020,
    }
}
