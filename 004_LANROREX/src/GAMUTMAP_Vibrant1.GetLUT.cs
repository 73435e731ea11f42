/*
 * Exposes the class's ushort lookup table through one accessor.
 */
namespace LANROREX
{
	public partial class GAMUTMAP_Vibrant1
	{

		public ushort[] GetLUT()
		{
			// Returns the array itself, so callers' writes change the shared table.
			return __gm_17x17x17;
		}

	}
}
