/*
 * Builds the bare file names and name fragments that data is stored under; PathFileBldr joins them
 * onto folders. Some names start with a version prefix "<version>.", taken either from QDCMVersion
 * or from a given app version, so different versions get different file names. The reference,
 * gamut map, crosstalk, calibration and game blob names carry no prefix.
 */
using System;

namespace LANROREX {

	public class FileNameBldr
	{
		/// <summary>
		/// Both the text and the XML extension return ".encrypted".
		/// </summary>
		public static String StringFileTxtExtension() { return ".encrypted"; }

		public static String StringFileXmlExtension() { return ".encrypted"; }

		public static String StringVersionPrefix(String appVersion) 
		{
			// An app version string v becomes "v.", which goes in front of a file name.
			return appVersion+ ".";
		}

		public static String StringVersionPrefix() 
		{
			return QDCMVersion.GetCurrentVersion()+ ".";
		}

		public static String PrefixGamma() {
			return "LUT_";
		}

		public static String WildcardRedGamma() {
			String postfix = "_R.txt";
			// The * stands for a gamma set's core name, so a file search with this pattern matches
			// one red channel file per set of the current version.
			String fileName = StringVersionPrefix() + PrefixGamma() + "*" + postfix;

			return fileName;
		}

		public static String PostfixRedGamma() {
			String postfix = "_R.txt";

			return postfix;
		}

		public static String PostfixGreenGamma() {
			String postfix = "_G.txt";

			return postfix;
		}

		public static String PostfixBlueGamma() {
			String postfix = "_B.txt";

			return postfix;
		}

		public static String PostfixCustomAdjustedGamma() {
			// This has no extension; it is a fragment meant to be added to a name.
			String postfix = "_ADJUSTED";

			return postfix;
		}

		public static String WhitePointLut() {
			String fileName = StringVersionPrefix() + "WhitePointLut.txt";

			return fileName;
		}

		public static String WhitePointLut_OLED() {
			String fileName = StringVersionPrefix() + "WhitePointLut_OLED.txt";

			return fileName;
		}

		public static String WhitePointLut_OLED_Debug() {
			String fileName = StringVersionPrefix() + "WhitePointLut_OLED_dbg.txt";

			return fileName;
		}

		public static String ReferenceRGB_XYZ(){
			String fileName = "ReferenceRGB_XYZ.txt";

			return fileName;
		}

		public static String GamutMapLUT(){
			String fileName = "GamutMapLUT.txt";

			return fileName;
		}

		public static String ReferenceRGB_Wi() {
			String fileName = "ReferenceRGB_Wi.txt";

			return fileName;
		}

		public static String ReferenceRGB_XYZ_WPC_OLED() {
			String fileName = "ReferenceRGB_XYZ_WPC_OLED.txt";

			return fileName;
		}

		public static String CrosstalkCoordinates() {
			String fileName = "CrosstalkCoordinates.txt";

			return fileName;
		}

		public static String display_config() {
			String fileName = StringVersionPrefix() + "display_config.h";

			return fileName;
		}

		public static String CalibrationData() {
			// This uses the same ".encrypted" extension that StringFileTxtExtension returns,
			// written out in full.
			String fileName = "calibration_database"+ ".encrypted";

			return fileName;
		}

		public static String CalibrationFile() {
			String fileName = "calib"+ ".encrypted";

			return fileName;
		}

		public static String CalibrationHTML(String file) {
			// Only the version prefix is added here; the folder is joined by
			// PathFileBldr.CalibrationHTML.
			String fileName = StringVersionPrefix() + file;

			return fileName;
		}

		public static String GameBlobFile() {
			String fileName = "GameBlob"+ ".encrypted";

			return fileName;
		}

		public static String PostfixDataAppendAndConstraintOption(UserPickDataAppendAndContstraintOption option_append) 
		{
			String postfix;
			// The four options map in order to "_Option_0" through "_Option_3". Any other value
			// asserts and returns the message text itself in place of a postfix.
			switch (option_append) {
			case UserPickDataAppendAndContstraintOption.APPEND_NONE:
				postfix = "_Option_0";
				break;
			case UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				postfix = "_Option_1";
				break;
			case UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
				postfix = "_Option_2";
				break;
			case UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
				postfix = "_Option_3";
				break;
			default:
				DBG.Assert(false, "Unsupported Append/Contraint Option");
				return ("Unsupported option");
			}

			return postfix;
		}

		public static String PostfixHDRMode(CalibMode calibMode) {
			String postfix;
			// Only the three HDR calibration modes have a postfix. Any other CalibMode asserts and
			// returns the message text.
			switch (calibMode) {
			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
				postfix = "_HDR_Mode_1";
				break;

			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
				postfix = "_HDR_Mode_2";
				break;

			case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3:
				postfix = "_HDR_Mode_3";
				break;
			default:
				DBG.Assert(false, "Unsupported HDR Option");
				return ("Unsupported HDR option");
			}

			return postfix;
		}
	}

}; // namespace QDCM 
