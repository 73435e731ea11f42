/*
 * Holds static state shared across the partial class GAMUTMAP_Landscape: an initialization flag
 * and a ushort array.
 */
namespace LANROREX
{
	using System.Runtime.CompilerServices;

	public partial class GAMUTMAP_Landscape
	{
		private static bool __initializedStatics;

		private static ushort[] __gm_17x17x17;
	}
}
