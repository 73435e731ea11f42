namespace QDCMTYPES
{
    /// <summary>
    /// One channel of a per-channel gamma file.
    /// </summary>
    public enum ColorChannel
    {
        RED = 0,
        GREEN = 1,
        BLUE = 2,
    }
}
