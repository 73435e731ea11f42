/*
 * Declares two static fields, a flag and a ushort array, shared by every part of the partial
 * class.
 */
using QDCMTYPES;
namespace LANROREX
{
    public partial class GAMUTMAP_Vibrant2
    {
        private static bool __initializedStatics;
        private static ushort[] __gm_17x17x17;
    }
}
