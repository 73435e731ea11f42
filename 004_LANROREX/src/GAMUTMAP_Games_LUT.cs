/*
 * Returns the field's array by reference, not a copy, so callers can change its contents.
 */
using System.Windows.Forms;
namespace LANROREX
{
    public partial class GAMUTMAP_Games
    {
        public ushort[] GetLUT()
        { return __gm_17x17x17; }
        static GAMUTMAP_Games()
        {
        }
    }
}
