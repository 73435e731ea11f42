/*
 * Declares static state shared by every instance of this partial class: a ushort array and a flag
 * that starts false.
 */
using System;
using uint32 = System.UInt32;

namespace LANROREX
{
    public partial class GAMUTMAP_ColorInvert
    {
        static ushort[] __gm_17x17x17;

        static bool __initializedStatics = false;
    }
}
