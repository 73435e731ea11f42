namespace QDCMTYPES
{
    /// <summary>
    /// Which pixel formats a display can capture a frame in.
    /// </summary>
    public class OutputFramePixelFormatAvailability
    {
        public bool canGetRGB080808;
        public bool canGetRGB101010;
    }
}
