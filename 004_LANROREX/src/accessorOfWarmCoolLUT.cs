/*
 * Writes white point LUT text to the version-prefixed WhitePointLut file in the display's "Panel
 * <id>" folder under the device folder.
 */
using System;

namespace LANROREX
{
	public partial class AccessorOfWarmCoolLUT
	{
		public static Boolean Save(String deviceFolder, UInt16 displayId, String allEntries)
		{
			return Utils.SaveStringAsFile(allEntries, PathFileBldr.WhitePointLut(PathBldr.DisplayFolderFrom(deviceFolder, displayId)),true);
		}
	}

} // namespace QDCM
