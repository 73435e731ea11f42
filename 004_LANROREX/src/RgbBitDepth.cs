/*
 * Stores per-channel bit depths as unsigned values, so negative inputs wrap in the cast.
 * ToRgbDepth writes into caller-owned RgbDepth memory and returns the same pointer.
 */
using System;

namespace LANROREX
{
    public unsafe class RgbBitDepth
    {
        public UInt32 r, g, b;

        public RgbBitDepth(int rVal, int gVal, int bVal)
        {
            r = (UInt32)rVal;
            g = (UInt32)gVal;
            b = (UInt32)bVal;
        }
        public RgbBitDepth()
        {
            r = new UInt32();
            g = new UInt32();
            b = new UInt32();
        }
        public RgbDepth *ToRgbDepth(RgbDepth *a)
        {
            a->r = (Int32)r;
            a->g = (Int32)g;
            a->b = (Int32)b;

            return (a);
        }
    }
}
