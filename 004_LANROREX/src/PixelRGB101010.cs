/*
 * Holds one pixel as three 16-bit red, green and blue values, set together by the constructor.
 */
namespace LANROREX
{
    using System;
    using QDCMTYPES;
    public struct PixelRGB101010 {
        public PixelRGB101010(UInt16 valR, UInt16 valG, UInt16 valB)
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
