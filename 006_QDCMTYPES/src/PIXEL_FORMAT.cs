namespace QDCMTYPES
{
    /// <summary>
    /// Pixel format of a captured frame: 8 or 10 bits per channel.
    /// </summary>
    public enum PIXEL_FORMAT
    {
        PIXEL_FORMAT_RGB080808 = 0,
        PIXEL_FORMAT_RGB101010 = 1,
    }
}
