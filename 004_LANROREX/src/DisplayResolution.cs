/*
 * Pairs an unsigned width and height into one value-type resolution; a default instance is 0 by 0.
 */
using System;
using INTPTR = System.IntPtr;
using BYTE = System.Byte;
using SHORT = System.Int16;
using USHORT = System.UInt16;
using UINT = System.UInt32;
using DWORD = System.UInt32;
using BOOL = System.Boolean;

namespace LANROREX
{
    public struct DisplayResolution
    {
        public UINT width;
        public UINT height;

        public DisplayResolution(UINT w, UINT h) 
        { 
            width = w; 
            height = h; 
        }
}
}
