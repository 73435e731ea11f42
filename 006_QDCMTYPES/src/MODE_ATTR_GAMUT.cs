namespace QDCMTYPES
{
    /// <summary>
    /// Gamut of a saved mode; ModeAttrs.Map turns it into its text key.
    /// </summary>
    public enum MODE_ATTR_GAMUT
    {
        UNDECLARED = 0,
        P3 = 1,
        SRGB = 2,
        CUSTOM_DEFINED_BY_RED_GREEN_BLUE_POINTS = 3,
    }
}
