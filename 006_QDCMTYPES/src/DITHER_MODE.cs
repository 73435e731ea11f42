namespace QDCMTYPES
{
    /// <summary>
    /// DYNAMIC_DITHER_NORMAL is 0, the mode a default value gives (written as "INTERLEAVE"),
    /// DYNAMIC_DITHER_NORMAL_ENHANCED is "LUMA". DITHER_MODE_MAX is what an unreadable name maps
    /// to, and UNDEFINED marks an empty DITHERCONFIG.
    /// </summary>
    public enum DITHER_MODE
    {
        DYNAMIC_DITHER_NORMAL = 0,
        DYNAMIC_DITHER_NORMAL_ENHANCED = 1,
        DITHER_MODE_MAX = 2,
        UNDEFINED = 3,
    }
}
