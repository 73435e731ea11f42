namespace LANROREX
{
    /// <summary>
    /// A flag read from XML that may be absent or unreadable (UNDEFINED).
    /// </summary>
    public enum BOOL_STATE
    {
        UNDEFINED,
        FALSE,
        TRUE
    }
}
