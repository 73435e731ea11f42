/*
 * Returns the class's stored ushort lookup array itself, not a copy.
 */
namespace LANROREX
{
    #region Class Profiles
    public partial class GAMUTMAP_BW2
    {
        public ushort[] GetLUT()
        {
            // Changes a caller makes to the result alter this shared array.
            return __gm_17x17x17;
        }
    }
    #endregion
}
