namespace QDCMTYPES
{
    using System;

    /// <summary>
    /// One captured pixel, 8 or 10 bits per channel in a 16-bit slot.
    /// </summary>
    public struct PixelRGB
    {
        public PixelRGB(UInt16 valR, UInt16 valG, UInt16 valB)
        {
            this.R = valR;
            this.G = valG;
            this.B = valB;
        }

        public UInt16 R;
        public UInt16 G;
        public UInt16 B;
    }
}
