/*
 * Builds full paths by joining a device, display, mode or correction folder, a backslash and a
 * file name, mostly taken from FileNameBldr. Device and display files carry the current version
 * prefix. DeviceSNFileByAppVersionFromFolder and UpgradeWarnings take an explicit app version, so
 * paths for another version's files can be built. ReferenceRGB_XYZ_GM_Mode chooses a reference
 * file by calibration mode. Extensions folders are placed under the folder that holds the calling
 * assembly.
 */
using System;
using System.IO;
using System.Reflection;

namespace LANROREX {

	public partial class PathFileBldr
	{
		public static String DeviceSNFileFrom(String deviceFolder)
		{
			String strVersionPrefix= FileNameBldr.StringVersionPrefix(QDCMVersion.GetCurrentVersion());
			// Device folder "D" gives "D\<version>.DEVICE_SN.txt".
			String file = deviceFolder+ "\\" + strVersionPrefix + "DEVICE_SN.txt";
			return file;
		}

		public static String DeviceSNFileByAppVersionFromFolder(String appVersion, String deviceFolder)
		{
			// Passing the current version gives the same path as DeviceSNFileFrom.
			String strVersionPrefix= FileNameBldr.StringVersionPrefix(appVersion);
			String file = deviceFolder+ "\\" + strVersionPrefix + "DEVICE_SN.txt";
			return file;
		}

		public static String MdpHwVerFileFrom(String deviceFolder)
		{
			String strVersionPrefix= FileNameBldr.StringVersionPrefix(QDCMVersion.GetCurrentVersion());
			String file = deviceFolder+ "\\" + strVersionPrefix + "MDP_HW_VER.txt";
			return file;
		}

		public static String CustomPanelGammaFileFrom(String displayFolder)
		{
			String strVersionPrefix= FileNameBldr.StringVersionPrefix(QDCMVersion.GetCurrentVersion());
			String file = displayFolder + "\\" + strVersionPrefix + "Custom_Panel_Gamma.txt";
			return file;
		}

		public static String UserModeIDFileFrom(String modeFolder)
		{
			String strVersionPrefix= FileNameBldr.StringVersionPrefix(QDCMVersion.GetCurrentVersion());
			String file = modeFolder + "\\" + strVersionPrefix + "USER_MODE_ID.txt";
			return file;
		}

		public static String WhitePointLut(String displayFolder)
		{
			String file = displayFolder + "\\" + FileNameBldr.WhitePointLut();
			return file;
		}

		public static String WhitePointLut_OLED(String displayFolder)
		{
			// The OLED LUT and its debug copy sit in a WhitePointCalibration_OLED subfolder, not
			// directly in the display folder.
			String file = displayFolder + "\\" + "WhitePointCalibration_OLED" + "\\" + FileNameBldr.WhitePointLut_OLED();
			return file;
		}

		public static String WhitePointLut_OLED_Debug(String displayFolder)
		{
			String file = displayFolder + "\\" + "WhitePointCalibration_OLED" + "\\"  + FileNameBldr.WhitePointLut_OLED_Debug();
			return file;
		}

		public static String ReferenceRGB_XYZ(String displayFolder)
		{

			String file = displayFolder + "\\" + FileNameBldr.ReferenceRGB_XYZ();
			return file;
		}

		public static String GamutMapLUT(String displayFolder)
		{
			String file = displayFolder + "\\" + FileNameBldr.GamutMapLUT();
			return file;
		}

		public static String ReferenceRGB_Wi(String displayFolder)
		{

			String file = displayFolder + "\\" + FileNameBldr.ReferenceRGB_Wi();
			return file;
		}

		public static String ReferenceRGB_XYZ_WPC_OLED(String displayFolder)
		{

			String file = displayFolder + "\\" + FileNameBldr.ReferenceRGB_XYZ_WPC_OLED();
			return file;
		}


		public static String ReferenceRGB_XYZ_GM_Mode(String displayFolder, CalibMode mode)
		{
			// Each mode adds its own suffix, and the three HDR modes share "GM_HDR". For example,
			// WIDE_GAMUT_MAPPING_P3 gives "<displayFolder>\ReferenceRGB_XYZ_GM_P3.txt".
			String file = displayFolder + "\\" + "ReferenceRGB_XYZ_";
			switch (mode) {
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_OLED:
				file += "GM_Mode_3_OLED";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_1:
				file += "GM_Mode_1";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_2:
				file += "GM_Mode_2";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_LCD:
				file += "GM_Mode_3_LCD";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_4:
				file += "GM_Mode_4";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_5:
				file += "GM_Mode_5";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
				file += "GM_sRGB";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_P3:
				file += "GM_P3";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_NTSC:
				file += "GM_NTSC";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3:
				file += "GM_HDR";
				break;
			case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
				file += "GM_Custom_Primary";
				break;
			default:
				DBG.Assert(false, "Unsupported GM Mode");
				// An unsupported mode returns the message text alone, with no folder and no
				// ".txt".
				return ("Unsupported GM mode");
			}
			file += ".txt";
			return file;
		}

		public static String CrosstalkCoordinates(String displayFolder)
		{

			String file = displayFolder + "\\" + FileNameBldr.CrosstalkCoordinates();
			return file;
		}

		public static String CalibrationData(String displayFolder)
		{
			// Calibration data goes in a "Data" subfolder of the display folder.
			String file = displayFolder + "\\" + "Data" + "\\" + FileNameBldr.CalibrationData();
			return file;
		}

		public static String CalibrationFile(String displayFolder, QDCMTYPES.Correction correction)
		{
			// Each correction keeps its own calib file in the subfolder named by
			// CorrectionToString.
			String file = displayFolder + "\\" + CorrectionToString(correction) + "\\" + FileNameBldr.CalibrationFile();
			return file;
		}

		/// <summary>
		/// The name of a correction's subfolder: the correction's member name, the same text
		/// QDCMTYPES.StringToCorrectionMapper maps back to the correction.
		/// </summary>
		public static String CorrectionToString(QDCMTYPES.Correction correction)
		{
			// Enum ToString gives the member name, or the number's digits for a value that has no
			// member.
			return correction.ToString();
		}

		/// <summary>
		/// One channel file of a panel gamma set in folder, from the set's name without the gamma
		/// prefix: "&lt;version&gt;.LUT_&lt;core&gt;_R.txt" and its _G and _B twins, the names
		/// FileNameBldr.WildcardRedGamma finds.
		/// </summary>
		public static String GammaPathFileFromCore(String folder, String core, QDCMTYPES.ColorChannel channel)
		{
			String postfix;
			// Any channel other than GREEN or BLUE, RED included, gets the red postfix. For
			// example, core "X" with GREEN gives "folder\<version>.LUT_X_G.txt".
			switch (channel) {
			case QDCMTYPES.ColorChannel.GREEN:
				postfix = FileNameBldr.PostfixGreenGamma();
				break;
			case QDCMTYPES.ColorChannel.BLUE:
				postfix = FileNameBldr.PostfixBlueGamma();
				break;
			default:
				postfix = FileNameBldr.PostfixRedGamma();
				break;
			}
			return folder + "\\" + FileNameBldr.StringVersionPrefix() + FileNameBldr.PrefixGamma() + core + postfix;
		}

		public static String CalibrationHTML(String displayFolder, String file)
		{
			// No version prefix is added here; the name is used exactly as it is passed in.
			String file2 = displayFolder + "\\" + file;
			return file2;
		}

		public static String GameBlobFile(String displayFolder)
		{
			String file = displayFolder + "\\" + FileNameBldr.GameBlobFile();
			return file;
		}

		public static String UpgradeWarnings(String appVersion, String parentFolder)
		{
			String sep = "\\";

			String result= parentFolder + sep + appVersion + sep;
			// Dots in the version become "p", so version "x.y" gives
			// "parent\x.y\UpgradeToxpyWarnings.txt".
			result+= "UpgradeTo" + appVersion.Replace(".", "p") + "Warnings.txt";

			return result;
		}

		// Defaults to marketing name being a folder under the folder of the calling assembly.
		public static String ExtensionsRootFolder(String marketingName) 
		{
			// GetCallingAssembly names the assembly whose code calls this method, and GetParent of
			// its file location gives the folder that holds that file.
			String parentDir = Directory.GetParent(Assembly.GetCallingAssembly().Location).FullName;

			// A null marketing name gives the Extensions folder itself. Both results end with a
			// backslash, so callers append names without adding a separator.
			if (marketingName == null) {
				return parentDir + "\\Extensions\\";
			}
			return parentDir + "\\Extensions\\" + marketingName + "\\";
		}

		// The tuning folder the text retriever passes over; it bears the name the Extensions
		// folders give tuning data.
		public static String ENLIGHTENMENT_TUNING_FOLDER_NAME()
		{
			return "Tune";
		}

		public static String ExtensionsPanelGCFolder(String marketingName)
		{
			// This gives the same path as PathBldr.GetExtensionsPanelGCFolderFrom, and its "Tune"
			// segment matches ENLIGHTENMENT_TUNING_FOLDER_NAME.
			return ExtensionsRootFolder(marketingName)+ "Tune\\Destination\\Panel GC";
		}
	}

}; // namespace QDCM 
