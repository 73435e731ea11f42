namespace QDCMTYPES
{
    /// <summary>
    /// Dynamic range of a saved mode; ModeAttrs.Map turns it into its text key.
    /// </summary>
    public enum MODE_ATTR_DYNAMIC_RANGE
    {
        UNDECLARED = 0,
        SDR = 1,
        HDR = 2,
    }
}
