/*
 * Declares a partial class's static state: an initialization flag and a ushort array.
 */
namespace LANROREX
{
    public partial class GAMUTMAP_Vibrant1
    {
        private static bool __initializedStatics;
        private static ushort[] __gm_17x17x17;
    }
}
