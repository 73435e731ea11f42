/*
 * Stores a pixel as three public byte fields, R, G and B, each 0–255.
 */
namespace LANROREX
{
    public struct PixelRGB080808
    {
        public byte R;
	    public byte G;
	    public byte B;

	    public PixelRGB080808(byte valR, byte valG, byte valB)
	    {
		    R = valR;
		    G = valG;
		    B = valB;
	    }
    }
}
