/*
 * Holds one pixel's x and y position together with its integer value.
 */
namespace QDCMTYPES
{
    public struct XYPixelValue
    {
        public int x;
        public int y;
        public int pixelValue;
    }
}
