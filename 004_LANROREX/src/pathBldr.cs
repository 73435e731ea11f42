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
		/// <summary>
		/// The files a correction keeps in its subfolder of the display folder (named by
		/// PathFileBldr.CorrectionToString): its gamut map, its HDR gamut map, its HDR
		/// configuration with a backup copy, and its virtual PCC matrix of a polynomial order.
		/// </summary>
		public static String GMFilePathFrom(String displayFolder, QDCMTYPES.Correction correction)
		{
			return CorrectionFolderFrom(displayFolder, correction) + "\\" + FileNameBldr.GamutMapLUT();
		}

		public static String HDRGMFilePathFrom(String displayFolder, QDCMTYPES.Correction correction)
		{
			return CorrectionFolderFrom(displayFolder, correction) + "\\" + "HDR_" + FileNameBldr.GamutMapLUT();
		}

		public static String HDRConfigFilePathFrom(String displayFolder, QDCMTYPES.Correction correction)
		{
			return CorrectionFolderFrom(displayFolder, correction) + "\\" + "HDRConfig.xml";
		}

		public static String HDRConfigBackupFilePathFrom(String displayFolder, QDCMTYPES.Correction correction)
		{
			return CorrectionFolderFrom(displayFolder, correction) + "\\" + "HDRConfig_Backup.xml";
		}

		public static String VirtualPCCFilePathFrom(String displayFolder, QDCMTYPES.Correction correction, int polynomialOrder)
		{
			return CorrectionFolderFrom(displayFolder, correction) + "\\" + "PCC_Order_" + polynomialOrder + ".txt";
		}

		/// <summary>
		/// The subfolder of a display folder that holds a correction's own panel gamma files, with
		/// its leading separator, so callers append it to the display folder.
		/// </summary>
		public static String GammaSubfolderPath(QDCMTYPES.Correction correction)
		{
			return "\\" + PathFileBldr.CorrectionToString(correction);
		}

		private static String CorrectionFolderFrom(String displayFolder, QDCMTYPES.Correction correction)
		{
			return displayFolder + "\\" + PathFileBldr.CorrectionToString(correction);
		}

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
