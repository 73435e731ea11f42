/*
 * Hands out the __gm_17x17x17 table as a flat ushort array.
 */
namespace LANROREX
{
    public partial class GAMUTMAP_Vibrant2
    {
        public ushort[] GetLUT() => __gm_17x17x17;
    }
}
