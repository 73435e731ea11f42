namespace QDCMTYPES
{
    /// <summary>
    /// Which game blob to read from a display; passed through to the device as it is.
    /// </summary>
    public enum GAME_BLOB_TYPE
    {
    }
}
