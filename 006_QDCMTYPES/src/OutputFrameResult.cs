namespace QDCMTYPES
{
    /// <summary>
    /// A captured frame: its size, pixel format and pixels (indexed [x, y]). success is false
    /// when the pixel format was not handled.
    /// </summary>
    public class OutputFrameResult
    {
        public uint width;
        public uint height;
        public PIXEL_FORMAT pixelFormat;
        public PixelRGB[,] pixelsRGB;
        public bool success;
    }
}
