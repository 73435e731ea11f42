using System;

namespace LANROREX {

	public class PathBldr
	{
		/// <summary>
		/// For deviceFolder "C:\\dev" and displayId 2, this gives "C:\\dev\\Panel 2".
		/// </summary>
		public static String DisplayFolderFrom(String deviceFolder, UInt16 displayId)
		{
			return deviceFolder+ "\\" + "Panel " + displayId.ToString();
		}

		public static String DeviceFolderFromDisplayFolder(String displayFolder)
		{
			// Cuts at the first "\\Panel ". A path without it makes IndexOf return -1, and
			// Substring then throws.
			Int32 idxDir= displayFolder.IndexOf("\\" + "Panel ");
			String deviceFolder = displayFolder.Substring(0, idxDir);
			return deviceFolder;
		}


		/// <summary>
		/// ExtensionsRootFolder always ends with a backslash, so no separator is added here.
		/// </summary>
		public static String GetExtensionsCECMFolderFrom(String mdpMarketingName)
		{
			return PathFileBldr.ExtensionsRootFolder(mdpMarketingName)+ "Tune\\Destination\\CECM";
		}

		public static String GetExtensionsGamutFolderFrom(String mdpMarketingName)
		{
			return PathFileBldr.ExtensionsRootFolder(mdpMarketingName)+ "Tune\\Destination\\Gamut";
		}

		public static String GetExtensionsPanelGCFolderFrom(String mdpMarketingName)
		{
			return PathFileBldr.ExtensionsRootFolder(mdpMarketingName)+ "Tune\\Destination\\Panel GC";
		}
	}

}; // namespace QDCM
