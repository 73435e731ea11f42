namespace QDCMTYPES
{
    /// <summary>
    /// Which HDR information to read from a display.
    /// </summary>
    public enum HDR_INFO_TYPE
    {
        HDR_INFO_TYPE_CWS_UGST_ENABLE_CURRENTSTATUS = 0,
    }
}
