/*
 * Describes a calibration record and stores such records in an XML calibration database file. A
 * record holds the settings it was made with plus the measured and computed data. Calib_data maps
 * between the user's picks and the engine's enums. It also reports which data a record holds for a
 * calib mode and data append option, searching the SDR (gm) or HDR option arrays.
 * CalibrationDatabase reads, updates and deletes records by parsing the whole file into an
 * XDocument, passing it to ANAdapter and writing the result back. It can also save one record
 * alone to a per-correction file and read that record's settings back.
 */
using LANROREX;
using QDCMTYPES;
using System;
using System.Xml.Linq;
using System.IO;
using System.Runtime.InteropServices;
 
namespace LANROREX
{
	/// <summary>
	/// Every input a calibration depends on. Calib_data derives its id from these through
	/// Module1.GetSettingsSignature, and settingsCompare checks each field except
	/// customGamutRGBprimaries.
	/// </summary>
	public class Settings
	{
		public displayType panel_type;
		public UInt16 panel_brightness;
		public GammaType content_gamma;
		public Int16 content_dither_strength;
		public GammaType panel_gamma;
		public Double custom_panel_gamma;
		public UInt16 custom_gamma_mode;
		public CustomGammaPatchSet custom_gamma_patchset;
		public UInt16 test_pattern_bit_depth;
		public UInt16 test_pattern_coverage;
		/// <summary>
		/// Both objects are created with each Settings and, being readonly, are never reassigned
		/// afterwards.
		/// </summary>
		public readonly DITHERCONFIG ditherConfig = new DITHERCONFIG();
		public readonly ColorData_xy target_WP = new ColorData_xy();
		public Boolean useNativeWP;
		public Boolean useNativeGamut;
		public UInt16 red_weighting_factor;
		public UInt16 green_weighting_factor;
		public UInt16 blue_weighting_factor;
		public UInt16 white_weighting_factor;
		public Double onPixelRatio;
		public UInt16 bg_r;
		public UInt16 bg_g;
		public UInt16 bg_b;
		public LANROREX.ColorData_xy[] customGamutRGBprimaries;
	};
 
	/// <summary>
	/// The record's results: gamma LUTs and PCC, plus arrays of option entries for SDR and HDR. The
	/// option and measurement fields are typed as ValueType and unboxed to gm_data_option,
	/// hdr_data_option or calibration_measurements where read, so they must hold those types.
	/// </summary>
	public class Data
	{
		public QDCMTYPES.RGBLUT panel_gamma_luts;
		public QDCMTYPES.PCCM panel_pcc;
		public ValueType[] gm_data_options;
		public ValueType gm_calibration_measurements;
		public QDCMTYPES.RGBLUT hdr_panel_gamma_luts;
		public ValueType[] hdr_data_options;
		public ValueType hdr_gm_calibration_measurements;
	};
 
	public partial class Calib_data
	{
		public string id;
		public Settings settings;
		public Data data;

		/// <summary>
		/// The id is the settings signature, so data calibrated with the same settings share it.
		/// </summary>
		public Calib_data(Settings settings)
		{
			this.settings = settings;
			id = Module1.GetSettingsSignature(settings);
		}
 
		/// <summary>
		/// Any technology other than LCD or OLED maps to UNINITIALIZED.
		/// </summary>
		public displayType mapDisplayType(UserPickDisplayTechnology type)
		{
			switch (type)
			{
				case UserPickDisplayTechnology.LCD:
					return displayType.LCD;
				case UserPickDisplayTechnology.OLED:
					return displayType.OLED;
				default:
					return displayType.UNINITIALIZED;
			}
		}
 
		/// <summary>
		/// Over the four listed values, this and the overload below undo each other. SDTV_REC601
		/// maps to USER_PICK_GAMMA_2P2 and back. Any other gamma gives USER_PICK_GAMMA_UNKNOWN.
		/// </summary>
		public UserPickGamma mapSrcContentGamma(GammaType gamma)
		{
			switch (gamma)
			{
				case GammaType.HDTV_REC709:
					return UserPickGamma.USER_PICK_GAMMA_REC_709;
				case GammaType.PC_INTERNET_SRGB:
					return UserPickGamma.USER_PICK_GAMMA_PC_INTERNET;
				case GammaType.SDTV_REC601:
					return UserPickGamma.USER_PICK_GAMMA_2P2;
				case GammaType.CUSTOM:
					return UserPickGamma.USER_PICK_GAMMA_CUSTOM;
				default:
					DBG.Assert(true);
					return UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
			}
		}
 
		public GammaType mapSrcContentGamma(UserPickGamma gamma)
		{
			switch (gamma)
			{
				case UserPickGamma.USER_PICK_GAMMA_REC_709:
					return GammaType.HDTV_REC709;
				case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
					return GammaType.PC_INTERNET_SRGB;
				case UserPickGamma.USER_PICK_GAMMA_2P2:
					return GammaType.SDTV_REC601;
				case UserPickGamma.USER_PICK_GAMMA_CUSTOM:
					return GammaType.CUSTOM;
				default:
					DBG.Assert(true);
					return GammaType.CUSTOM + 2;
			}
		}
 
		/// <summary>
		/// Each standard gamma and its _WPC variant map to the same GammaType, so the result cannot
		/// tell them apart.
		/// </summary>
		public GammaType mapPanelGamma(UserPickCalibPanelGamma gamma)
		{
			switch (gamma)
			{
				case UserPickCalibPanelGamma.NONE:
					return GammaType.NONE;
				case UserPickCalibPanelGamma.CUSTOM:
					return GammaType.CUSTOM;
				case UserPickCalibPanelGamma.HDTV_REC709:
				case UserPickCalibPanelGamma.HDTV_REC709_WPC:
					return GammaType.HDTV_REC709;
				case UserPickCalibPanelGamma.PC_INTERNET_SRGB:
				case UserPickCalibPanelGamma.PC_INTERNET_SRGB_WPC:
					return GammaType.PC_INTERNET_SRGB;
				case UserPickCalibPanelGamma.SDTV_REC601:
				case UserPickCalibPanelGamma.SDTV_REC601_WPC:
					return GammaType.SDTV_REC601;
				default:
					DBG.Assert(true);
					return GammaType.CUSTOM + 2;
			}
		}
		/// <summary>
		/// COLOR_PATCH_SET_UNINITIALIZED and any unlisted set both give STANDARD. The 32, 1024 and
		/// 256 gray sets give SMALL, LAEC and FULL.
		/// </summary>
		public CustomGammaPatchSet mapCustomGammaPatchSet(ColorPatchSet patchset)
		{
			switch (patchset)
			{
				case ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED:
					return CustomGammaPatchSet.STANDARD;
				case ColorPatchSet.COLOR_PATCH_SET_32_GRAYS:
					return CustomGammaPatchSet.SMALL;
				case ColorPatchSet.COLOR_PATCH_SET_1024_GRAYS:
					return CustomGammaPatchSet.LAEC;
				case ColorPatchSet.COLOR_PATCH_SET_256_GRAYS:
					return CustomGammaPatchSet.FULL;
				default:
					DBG.Assert(true);
					return CustomGammaPatchSet.STANDARD;
 
			}
		}
 
		/// <summary>
		/// These strings are the ones mapStrToCalibMode and mapStrToModeType accept, so
		/// mapStrToCalibMode(mapCalibModeToStr(m)) returns m for each of the five listed modes.
		/// </summary>
		public string mapCalibModeToStr(CalibMode type)
		{
			switch(type)
			{
				case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
					return "sRGB";
				case CalibMode.WIDE_GAMUT_MAPPING_P3:
					return "P3";
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
					return "HDR1";
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
					return "HDR2";
				case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
					return "CUSTOM";
				default:
					DBG.Assert(true);
					return "Unknown";
			}
		}
 
		/// <summary>
		/// Matching is exact and case-sensitive. For example, "srgb", "P3 " or null all fall
		/// through to UNDEFINED.
		/// </summary>
		public CalibMode mapStrToCalibMode(string txt)
		{
			if(txt == "sRGB")
			{
				return CalibMode.WIDE_GAMUT_MAPPING_sRGB;
			}
			if(txt == "P3")
			{
				return CalibMode.WIDE_GAMUT_MAPPING_P3;
			}
			if(txt == "HDR1")
			{
				return CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1;
			}
			if(txt == "HDR2")
			{
				return CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2;
			}
			if(txt == "CUSTOM")
			{
				return CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY;
			}
			else
			{
				return CalibMode.UNDEFINED;
			}
		}
 
		/// <summary>
		/// Accepts the same five strings as mapStrToCalibMode but yields CalibModeType. Unmatched
		/// or null text gives MODE_NONE.
		/// </summary>
		public CalibModeType mapStrToModeType(string str)
		{
			if(str == "sRGB")
			{
				return CalibModeType.MODE_SRGB;
			}
			if(str == "P3")
			{
				return CalibModeType.MODE_P3;
			}
			if(str == "HDR1")
			{
				return CalibModeType.MODE_HDR1;
			}
			if(str == "HDR2")
			{
				return CalibModeType.MODE_HDR2;
			}
			if(str == "CUSTOM")
			{
				return CalibModeType.MODE_CUSTOM;
			}
			else
			{
				return CalibModeType.MODE_NONE;
			}
		}
 
		/// <summary>
		/// SDR modes (sRGB, P3, custom primary) check the gm measurements, and HDR modes check the
		/// HDR ones. Measurements count only when present with a nonzero size. data must not be
		/// null.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool hasGmMeasuredData(CalibMode calibMode)
		{
		    switch (calibMode)
		    {
		        case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
		        case CalibMode.WIDE_GAMUT_MAPPING_P3:
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
		            // The cast unboxes the stored value; a boxed value of another type throws
		            // InvalidCastException.
		            return ((data.gm_calibration_measurements != null) && ((calibration_measurements)data.gm_calibration_measurements).size != 0);
		        case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
		        case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
		            return ((data.hdr_gm_calibration_measurements != null) && ((calibration_measurements)data.hdr_gm_calibration_measurements).size != 0);
		        default:
		            return false;
		    }
		}
 
		/// <summary>
		/// optionIndex must be a valid index into the option array for the mode, such as a
		/// non-negative result of getGmOptionIndex. The matching option array must exist.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool hasGmMeasuredValidationData(CalibMode calibMode, int optionIndex)
		{
		    switch (calibMode)
		    {
		        case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
		        case CalibMode.WIDE_GAMUT_MAPPING_P3:
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
		            return (((gm_data_option)data.gm_data_options[optionIndex]).gm_validation_measurements != null) && (((gm_data_option)data.gm_data_options[optionIndex]).gm_validation_measurements.Length != 0);
		        case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
		        case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
		            return (((hdr_data_option)data.hdr_data_options[optionIndex]).gm_validation_measurements != null) && (((hdr_data_option)data.hdr_data_options[optionIndex]).gm_validation_measurements.Length != 0);
		        default:
		            return false;
		    }
		}
 
		/// <summary>
		/// Scans linearly for the first option whose mode and append option both match and whose
		/// gm_entries exist. Null slots are skipped, and a null options array gives false.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool hasGmEntries(CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
		{
			bool found = false;
 
			switch (calibMode)
			{
				case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
				case CalibMode.WIDE_GAMUT_MAPPING_P3:
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
					if (data.gm_data_options == null) return false;
					// Length is narrowed to UInt16 to match the loop counter, so a count above
					// 65535 wraps. For example, 65537 entries would be scanned as 1.
					UInt16 numOptions = (UInt16)data.gm_data_options.Length;
					for (UInt16 i = 0; i < numOptions; i++)
					{
						ValueType option = data.gm_data_options[i];
						if (option != null && ((gm_data_option)option).eCalibMode == calibMode && 
							((gm_data_option)option).dataAppendOption == dataOption &&
							((gm_data_option)option).gm_entries != null)
						{
							found = true;
							break;
						}
					}
					break;
 
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
					if (data.hdr_data_options == null) return false;
					numOptions = (UInt16)data.hdr_data_options.Length;
					for (UInt16 ii = 0; ii < numOptions; ii++)
					{
						ValueType option = data.hdr_data_options[ii];
						if (option != null && ((hdr_data_option)option).eCalibMode == calibMode && 
							((hdr_data_option)option).dataAppendOption == dataOption &&
							((hdr_data_option)option).gm_entries != null)
						{
							found = true;
							break;
						}
					}
					break;
 
				default:
					break;
			}
			return found;
		}
 
		/// <summary>
		/// Whether gamma-correction LUTs exist is judged by the red channel alone. HDR_MODE_1 and
		/// unlisted modes return false.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool hasGCEntries(CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption) 
		{
			switch (calibMode)
			{
				case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
				case CalibMode.WIDE_GAMUT_MAPPING_P3:
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
					return (data.panel_gamma_luts != null) && (data.panel_gamma_luts.entriesR.Length != 0);
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
					return (data.hdr_panel_gamma_luts != null) && (data.hdr_panel_gamma_luts.entriesR.Length != 0);
				default:
					break;
			}
			return false;
		}
 
		/// <summary>
		/// Only the two HDR modes can find anything. A null HDR option array returns false before
		/// the mode is checked.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool hasHdrConfigXml(CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
		{
			bool found = false;
			ValueType[] hdrOptions = data.hdr_data_options;
			if (hdrOptions == null) return found;
			switch (calibMode)
			{
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
					UInt16 numOptions = (UInt16)hdrOptions.Length;
					for (UInt16 i = 0; i < numOptions; i++)
					{
						ValueType option = data.hdr_data_options[i];
						if (option != null && ((hdr_data_option)option).eCalibMode == calibMode && 
							((hdr_data_option)option).dataAppendOption == dataOption &&
                            ((hdr_data_option)option).hdrConfigXml != null)
						{
							found = true;
							break;
						}
					}
					break;
 
				default:
					break;
			}
			return found;
		}
 
		/// <summary>
		/// Returns the position of the first option matching both mode and append option, whether
		/// or not its entries exist. Returns -1 when nothing matches, the array is null or the mode
		/// is unlisted. The index refers to gm_data_options for SDR modes and to hdr_data_options
		/// for HDR modes, as hasGmMeasuredValidationData expects.
		/// </summary>
		public int getGmOptionIndex(CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
		{
			switch (calibMode)
			{
				case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
				case CalibMode.WIDE_GAMUT_MAPPING_P3:
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
					if (data.gm_data_options == null) return -1;
					UInt16 numOptions = (UInt16)data.gm_data_options.Length;
					for (UInt16 i = 0; i < numOptions; i++)
					{
						ValueType option = data.gm_data_options[i];
						if (option != null && ((gm_data_option)option).eCalibMode == calibMode && ((gm_data_option)option).dataAppendOption == dataOption)
						{
							return i;
						}
					}
					break;
 
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
				case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
					if (data.hdr_data_options == null) return -1;
					numOptions = (UInt16)data.hdr_data_options.Length;
					for (UInt16 i = 0; i < numOptions; i++)
					{
						ValueType option = data.hdr_data_options[i];
						if (option != null && ((hdr_data_option)option).eCalibMode == calibMode && ((hdr_data_option)option).dataAppendOption == dataOption)
						{
							return i;
						}
					}
					break;
 
				default:
					break;
			}
			return -1;
		}
	}
 
	/// <summary>
	/// Works on the database file named by __file. Each read, write and delete parses the file
	/// again from disk, so one call sees another's changes through the file.
	/// </summary>
	internal class CalibrationDatabase
	{
		/// <summary>
		/// The version, MDP version and device name are written as attributes of the root element
		/// in files made by saveCorrectionInfoToFile.
		/// </summary>
		private float __version;
		private string __mdpVersion;
		private string __deviceName;
		private string __file;
		private unsafe _iobuf* __fp;

        /// <summary>
        /// Checks whether a record holds usable results for the mode. SDR modes need gm entries.
        /// HDR_MODE_1 also needs the HDR config XML, and HDR_MODE_2 also needs gamma-correction
        /// LUTs. Because &amp;&amp; stops at the first false, each later check runs only when the
        /// earlier ones pass. A null record or null data gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]public bool calibDataExists(Calib_data calib_data, CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
		{
			if (calib_data != null && calib_data.data != null)
			{
				switch(calibMode)
				{
					case CalibMode.WIDE_GAMUT_MAPPING_sRGB:
					case CalibMode.WIDE_GAMUT_MAPPING_P3:
                    case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
						return calib_data.hasGmEntries(calibMode, dataOption);
					case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
						return calib_data.hasGmEntries(calibMode, dataOption) && calib_data.hasHdrConfigXml(calibMode, dataOption);
					case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
						return calib_data.hasGmEntries(calibMode, dataOption) && calib_data.hasGCEntries(calibMode, dataOption) && calib_data.hasHdrConfigXml(calibMode, dataOption);
					default:
						break;
				}
			}
			return false;
		}
 
		/// <summary>
		/// Builds a record whose id is the settings signature and lets readCalibData fill it. The
		/// answer is whether the file holds a record ANAdapter.ReadCalibData accepts for those
		/// settings; the data read are then dropped.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool calibDataExists(Settings settings)
		{
			Calib_data calib_data = new Calib_data(settings);
			return readCalibData(calib_data);
		}
 
		/// <summary>
		/// Updates the whole database in place: the file is parsed, ANAdapter.UpdateCalibData edits
		/// the document in memory, and the full document is written back only if that succeeds. An
		/// empty or null path, or a missing file, returns false. The file is not created here.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool writeCalibData(Calib_data calib_data)
		{
			bool result = true;
 
			if (__file != "" && File.Exists(__file))
			{
				// Get the file content in all XML string format
				string strXml = FileUtils.GetStrFromFile(__file, ".xml");
				// parse the XML string content
				XDocument xmlCalibDatabase = XDocument.Parse(strXml);
				result = LANROREX.ANAdapter.UpdateCalibData(xmlCalibDatabase, calib_data);
				if (result == true)
				{
					// Update the all the XML string content
					strXml = xmlCalibDatabase.ToString();
					// write back the content into file in all XML string format
					result = FileUtils.SaveXMLString(strXml, __file);
				}
			}
			else // the file not exist
				return false;
			return result;
		}
 
		/// <summary>
		/// Fills calib_data from the database file through ANAdapter.ReadCalibData and returns its
		/// result. A missing file gives false and leaves calib_data untouched.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool readCalibData(Calib_data calib_data)
		{
			if (__file != "" && File.Exists(__file))
			{
				// Get the file content in all XML string format
				string strXml = FileUtils.GetStrFromFile(__file, ".xml");
				// parse the XML string content
				XDocument xmlCalibDatabase = XDocument.Parse(strXml);
				return LANROREX.ANAdapter.ReadCalibData(xmlCalibDatabase, calib_data);
			}
			else // the file not exist
				return false;
		}
 
		/// <summary>
		/// Follows the same read, change and write-back steps as writeCalibData, with
		/// ANAdapter.DeleteCalibData removing the record. The file is rewritten only if the delete
		/// succeeds.
		/// </summary>
		[return: MarshalAs (UnmanagedType.U1)]public bool removeCalibData(Calib_data calib_data)
		{
			bool result = true;
 
			if (__file != "" && File.Exists(__file))
			{
				// Get the file content in all XML string format
				string strXml = FileUtils.GetStrFromFile(__file, ".xml");
				// parse the XML string content
				XDocument xmlCalibDatabase = XDocument.Parse(strXml);
				result = LANROREX.ANAdapter.DeleteCalibData(xmlCalibDatabase, calib_data);
				if (result == true)
				{
					// Update the all the XML string content
					strXml = xmlCalibDatabase.ToString();
					// write back the content into file in all XML string format
					result = FileUtils.SaveXMLString(strXml, __file);
				}
			}
			else // the file not exist
				return false;
			return result;
		}
 
		/// <summary>
		/// Writes a new file holding only this record, unlike writeCalibData, which edits the
		/// shared database. PathFileBldr builds the path from the display folder and correction,
		/// and any existing file at that path is replaced.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]public bool saveCorrectionInfoToFile(string displayFolder, LANROREX.Calib_data calib_data, Correction correction)
		{
			// Build calibration data file path
			string calibFilePath = PathFileBldr.CalibrationFile(displayFolder, correction);
 
			// create calibDatabase document
			XDocument xmlCalibDatabase = new XDocument(
				new XDeclaration("1.0", "utf-8", "yes"),
				new XElement("calibration_database")
				);
			{
				XElement xmlroot = xmlCalibDatabase.Root;
				if (xmlroot == null)
				{
					DBG.Assert(true);
					return false;
				}
				// make an XML elemnet for the calibDatabase element with its attributes
				xmlroot.SetAttributeValue("version", __version);
				xmlroot.SetAttributeValue("device_name", __deviceName);
				xmlroot.SetAttributeValue("MDP_version", __mdpVersion);
				// If the record cannot be added, this returns before the existing file is deleted,
				// so that file stays as it was.
				if (!LANROREX.ANAdapter.UpdateCalibData(xmlCalibDatabase, calib_data))
					return false;
				// Delete the existing calibration data file
				if (File.Exists(calibFilePath))
				{
					// Once deleted, the old content is gone even if SaveXMLString then fails.
					File.Delete(calibFilePath);
				}
				return FileUtils.SaveXMLString(xmlCalibDatabase.ToString(), calibFilePath);
			}
		}
 
		/// <summary>
		/// Reads back the settings of the first calib_data element in the file
		/// saveCorrectionInfoToFile writes for this folder and correction. Returns null when the
		/// path is empty, the file is missing, or there is no calib_data or settings element.
		/// </summary>
		public LANROREX.Settings getSettingsFromFile(string displayFolder, Correction correction)
		{
			// Build calibration data file path
			string calibFilePath = PathFileBldr.CalibrationFile(displayFolder, correction);
 
			if (calibFilePath != "" && File.Exists(calibFilePath))
			{
				// parse calibration data file
				XElement xmlCalibDatabase = XDocument.Parse(FileUtils.GetStrFromFile(calibFilePath, ".xml")).Element("calibration_database")
					.Element("calib_data");
				if (xmlCalibDatabase != null)
				{
					XElement xmlSettings = xmlCalibDatabase.Element("settings");
					if (xmlSettings != null)
					{
						return LANROREX.ANAdapter.LoadXmlSettings(xmlSettings);
					}
				}
			}
			return null;
		}
 
		/// <summary>
		/// Compares the settings field by field and stops at the first difference. Floating values
		/// such as custom_panel_gamma and onPixelRatio must match exactly, so 2.2 and 2.2000001
		/// count as different.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]private bool settingsCompare(Settings foundSettings, Settings settings)
		{
			if (foundSettings.panel_type != settings.panel_type)
				return false;
			if (foundSettings.panel_brightness != settings.panel_brightness)
				return false;
			if (foundSettings.content_gamma != settings.content_gamma)
				return false;
			if (foundSettings.content_dither_strength != settings.content_dither_strength)
				return false;
			if (foundSettings.panel_gamma != settings.panel_gamma)
				return false;
			if (foundSettings.custom_panel_gamma != settings.custom_panel_gamma)
				return false;
			if (foundSettings.custom_gamma_mode != settings.custom_gamma_mode)
				return false;
 
			// The dither config is compared through its six members, so two distinct instances
			// with equal members still match.
			DITHERCONFIG foundSettingsDitherConfig = foundSettings.ditherConfig;
			DITHERCONFIG settingsDitherConfig = settings.ditherConfig;
			if (foundSettingsDitherConfig.enable != settingsDitherConfig.enable)
				return false;
			if (foundSettingsDitherConfig.temporalEnable != settingsDitherConfig.temporalEnable)
				return false;
			if (foundSettingsDitherConfig.redStrength != settingsDitherConfig.redStrength)
				return false;
			if (foundSettingsDitherConfig.greenStrength != settingsDitherConfig.greenStrength)
				return false;
			if (foundSettingsDitherConfig.blueStrength != settingsDitherConfig.blueStrength)
				return false;
			if (foundSettingsDitherConfig.ditherMode != settingsDitherConfig.ditherMode)
				return false;
 
			if (foundSettings.test_pattern_bit_depth != settings.test_pattern_bit_depth)
				return false;
			if (foundSettings.test_pattern_coverage != settings.test_pattern_coverage)
				return false;
 
			// The white point is compared through x and y only, again with exact equality.
			ColorData_xy foundSettingsTargetWhitePoint = foundSettings.target_WP;
			ColorData_xy settingsTargetWhitePoint = settings.target_WP;
			if (foundSettingsTargetWhitePoint.x != settingsTargetWhitePoint.x)
				return false;
			if (foundSettingsTargetWhitePoint.y != settingsTargetWhitePoint.y)
				return false;
 
			if (foundSettings.useNativeWP != settings.useNativeWP)
				return false;
			if (foundSettings.custom_gamma_patchset != settings.custom_gamma_patchset)
				return false;
 
			if (foundSettings.useNativeGamut != settings.useNativeGamut)
				return false;
			if (foundSettings.red_weighting_factor != settings.red_weighting_factor)
				return false;
			if (foundSettings.green_weighting_factor != settings.green_weighting_factor)
				return false;
			if (foundSettings.blue_weighting_factor != settings.blue_weighting_factor)
				return false;
			if (foundSettings.white_weighting_factor != settings.white_weighting_factor)
				return false;
			if (foundSettings.onPixelRatio != settings.onPixelRatio)
				return false;
			if (foundSettings.bg_r != settings.bg_r)
				return false;
			if (foundSettings.bg_g != settings.bg_g)
				return false;
			if (foundSettings.bg_b != settings.bg_b)
				return false;
			return true;
		}
	}
} //ns LANROREX
