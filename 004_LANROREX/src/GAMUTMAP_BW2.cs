/*
 * Holds a static flag and a static ushort array, defaulting to false and null.
 */
namespace LANROREX{
    public partial class GAMUTMAP_BW2 
    {
        private static bool __initializedStatics;
        private static ushort[] __gm_17x17x17;

    }
}
