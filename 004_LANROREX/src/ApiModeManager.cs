/*
 * Keeps display colour modes as folders on disk under a device folder and sends chosen modes to
 * the device. The IApiMDP constructor takes the device from the MDP, records the folder and runs
 * Initialize. Initialize picks a mode populator, the global hardware capabilities, a backlight
 * level and a target white point, and maps the device's SAVEMODES_API version to a
 * SaveModeApiVersion. SaveMode writes display\Modes\<name> with one call-trace file per
 * capability, the white point, the backlight value, the warm/cool LUT text and DESCR.XML. LoadMode
 * reads those files back and uploads the call traces. SaveModesToDevice checks a list of modes and
 * runs one device session, where each mode is opened with its attributes and then loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml;
using QDCMTYPES;
using static LANROREX.Utils;
using DCCM;
using static LANROREX.PathBldr;
namespace LANROREX
{
	public partial class ApiModeManager : IApiModesManagerUsrCtrl, IDisposable
	{
		/// <summary>
		/// Set only by the IApiMDP constructor. Initialize calls it first, so it must be non-null
		/// before any entry point retries Initialize.
		/// </summary>
		private IApiDevice __device = null;
		private IApiMDP __mdp = null;
		private TargetInformation __targetInfo = null;
		private IProviderOfBacklightLevel __providerOfBacklightLevel = null;
		private IProviderOfTargetWhitePoint __providerOfTargetWhitePoint = null;
		/// <summary>
		/// Initialize sets this to 100 when no backlight provider is set, and otherwise asks the
		/// provider.
		/// </summary>
		private uint __BacklightLevel = 0;
		/// <summary>
		/// Written into every saved mode folder as TARGET_WHITE_POINT.txt by SaveNewMode.
		/// </summary>
		private TargetWhitePoint __TargetWhitePoint = null;
		private string __deviceFolder = "";
		/// <summary>
		/// Stays false when the MDP generation is invalid. LoadMode, SaveMode and SaveModesToDevice
		/// call Initialize again while it is false.
		/// </summary>
		private bool __initialized = false;
		/// <summary>
		/// Capabilities whose call traces are saved, checked and uploaded per mode. Its count is
		/// also sent to the device as the mode's feature count.
		/// </summary>
		private List<HWCapability> __globalCapabilitiesToSave = null;
		private IApiModePopulator __modePopulator = null;
		/// <summary>
		/// In SaveNewMode only BACKLIGHT_LEVEL produces a settings file. The warm/cool LUT is
		/// written whatever this list holds, and a null list skips only the settings step.
		/// </summary>
		private List<deviceSetting> __settingsToSave = null;
		/// <summary>
		/// Chooses which MDP SaveMode call SendStartOfModeToDevice makes. It keeps 1.0.0 until
		/// Initialize maps the device's version.
		/// </summary>
		private SaveModeApiVersion __saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_1_0_0;
		/// <summary>
		/// Leaves every field at its default, including a null __device, which Initialize
		/// dereferences.
		/// </summary>
		public ApiModeManager()
		{
		}
		/// <summary>
		/// The MDP supplies the device, and parentFolder is the root that the display and mode
		/// folders are built under.
		/// </summary>
		public ApiModeManager(IApiMDP mdp, String parentFolder)
		{
			__device = mdp.GetDevice();
			__mdp = mdp;
			__deviceFolder = parentFolder;
			Initialize();
		}
		private void Initialize()
		{
			var mdpVer = __device.GetMdpVersion();
			// With an invalid generation nothing else is set, so SaveMode returns 2 and the
			// populator and capability lists stay null.
			if (mdpVer.generation == Generation.MDP_INVALID)
				__initialized = false;
			else
			{
				// Null when the device reports API version 0.0.0, meaning no colour features.
				__modePopulator = CreateModePopulatorFor(mdpVer);
				__globalCapabilitiesToSave = __mdp.GetGlobalHWCapabilities();
				__settingsToSave = new List<deviceSetting>();
				__settingsToSave.Add(deviceSetting.BACKLIGHT_LEVEL);
				__settingsToSave.Add(deviceSetting.WARM_COOL_LUT);
				// The provider fields have no setter in this class, so here the default branches
				// decide the values.
				if (__providerOfBacklightLevel == null)
					__BacklightLevel = 100;
				else
					__BacklightLevel = __providerOfBacklightLevel.GetBacklightLevel();
				if (__providerOfTargetWhitePoint == null)
				{
					var newWP = new TargetWhitePoint();
					__TargetWhitePoint = newWP;
					newWP.target.X = 0.3135F;		//	D65
					__TargetWhitePoint.target.Y = 0.3237F;
				}
				else
					__TargetWhitePoint = __providerOfTargetWhitePoint.GetTargetWhitePoint();

				// For SaveMode calls
				var apisVez = __mdp.GetDevice().GetApisVersions();
				// The version must match exactly. For example, 1.0.4 falls through to
				// SAVEMODE_VER_UNSUPPORTED, and SendStartOfModeToDevice then matches no case and
				// reports a failed save.
				if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(1, 0, 0))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_1_0_0;
				else if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(1, 0, 1))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_1_0_1;
				else if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(1, 0, 2))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_1_0_2;
				else if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(1, 0, 3))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_1_0_3;
				else if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(2, 0, 0))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_2_0_0;
				else if (apisVez[SW_FEATURE.SAVEMODES_API] == new ApiVersion(3, 0, 0))
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_3_0_0;
				else
					__saveModeApiVersion = SaveModeApiVersion.SAVEMODE_VER_UNSUPPORTED;

				__initialized = true;
			}
		}
		public virtual void SetGlobalCapabilitiesToSave(List<HWCapability> capabilities)
		{
			__globalCapabilitiesToSave = capabilities;
		}
		public virtual void SetModePopulator(IBaseModePopulator modePopulator)
		{
			// The cast throws InvalidCastException when the populator does not implement
			// IApiModePopulator.
			__modePopulator = (IApiModePopulator)modePopulator;
		}
		public virtual void SetSettingsToSave(List<deviceSetting> settings)
		{
			__settingsToSave = settings;
		}
		/// <summary>
		/// Only BACKLIGHT_LEVEL is handled: it reads the device value into a dump. Any other
		/// setting asserts and returns null.
		/// </summary>
		public virtual ValUInt32Dump GetValUInt32Dump(IApiDevice target,
													  deviceSetting settingType)
		{
			ValUInt32Dump var;
			switch (settingType)
			{
			case deviceSetting.BACKLIGHT_LEVEL:
				var val = target.GetBacklightLevel();
				var = new ValUInt32Dump();
				var.Write(val);
				return var;
			default:
				DBG.Assert(false,
						   "\n\n\nGetValUInt32Dump(): " +
						   "Unexpected setting type\n\n\n");
				return null;
			}
		}
		public virtual void RefreshControls()
		{
		}
		private void StartUpdateRegistersTransaction()
		{
		}
		private void EndUpdateRegistersTransaction()
		{
		}
        /// <summary>
        /// Builds &lt;device&gt;\&lt;display&gt;\Modes\&lt;mode&gt; and fills it with everything
        /// AreAllModeFilesIn and LoadMode later expect. Directory.CreateDirectory adds missing
        /// parents and does nothing when the folder exists, so saving under an existing name
        /// overwrites its files.
        /// </summary>
        private void SaveNewMode(string mode, uint displayId, DisplayModeDescr descr)
        {
            string displayFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId);
            string innerFolder = displayFolder+"\\"+PathIdentifier() + "\\" + mode;
            Directory.CreateDirectory(innerFolder);
            var fileLocator = new AccessorOfPersistable();
            // Iterated without a null check. Initialize fills the list from the MDP, and
            // SetGlobalCapabilitiesToSave can replace it.
            foreach (var capability in __globalCapabilitiesToSave)
            {
                var callTrace = __mdp.GetGlobalCallTrace(displayId, capability);
                // A blank trace is saved when the device has none, so each capability still gets
                // the file that AreAllModeFilesIn requires.
                if (callTrace == null)
                    callTrace = __mdp.CreateGlobalBlankCallTrace(displayId, capability);
                string description = DescriptionFor(displayId, capability);
                fileLocator.Save(callTrace, innerFolder, description);
            }
            // Save the target white point to file
            ValTargetWhitePointDump twp = new ValTargetWhitePointDump(__TargetWhitePoint);
            string twpDescription = DescriptionForValTargetWhitePoint();
            fileLocator.Save(twp, innerFolder, twpDescription);

            if (__settingsToSave != null)
            {
                foreach (var setting in __settingsToSave)
                {
                    switch (setting)
                    {
                    // Other settings in the list, including WARM_COOL_LUT, write nothing here. The
                    // LUT is handled below.
                    case deviceSetting.BACKLIGHT_LEVEL:
                        var value = GetValUInt32Dump(__device, deviceSetting.BACKLIGHT_LEVEL);
                        string description = DescriptionForValUInt32Setting("UINT32",
                                                                            deviceSetting.
                                                                            BACKLIGHT_LEVEL);
                        fileLocator.Save(value, innerFolder, description);
                        break;
                    default:
                        break;
                    }
                }
            }
            
            // Save warm/cool LUT
            // If neither a .txt nor an encrypted LUT file exists in the
            // display folder, write the default D65 LUT there first
            string lutSourcePath = PathFileBldr.WhitePointLut(displayFolder);
            // The encrypted variant sits next to the LUT path with its extension replaced by
            // ".encrypted".
            var encrLutFileName = Path.GetDirectoryName(lutSourcePath) + "\\" +
                          System.IO.Path.GetFileNameWithoutExtension(lutSourcePath) +
                          ".encrypted";
            // A plain LUT counts only when the built path ends in .txt and that file exists.
            bool isDisplayLutExists = ((Path.GetExtension(lutSourcePath) == ".txt") &&
                                       (File.Exists(lutSourcePath)));
            bool isDisplayEncryptedLutExists = File.Exists(encrLutFileName);
            if (!isDisplayLutExists && !isDisplayEncryptedLutExists)
            {
                // The default LUT is written only when the display has neither form, so an
                // existing display LUT is never replaced.
                var watFull = ValWarmCoolLUTDump.CreateDefaultForD65();
                var numOfEntries = watFull.GetEntriesCount();

                string watString = "";
                // Dequeue empties the default LUT's queue as it goes, one line per entry. For
                // example, an entry of 6500, 1, 1, 1 becomes "6500,\t1,\t1,\t1,\t\r\n". The
                // invariant culture keeps '.' as the decimal point.
                if (0 < numOfEntries)
                    for (uint i = numOfEntries; 0 < i; i--)
                    {
                        var entry = watFull._LUTWritesSequence.Dequeue();
                        watString += Convert.ToString(entry.colorTemp, System.Globalization.CultureInfo.InvariantCulture) + ",\t";
                        watString += Convert.ToString(entry.red, System.Globalization.CultureInfo.InvariantCulture) + ",\t";
                        watString += Convert.ToString(entry.green, System.Globalization.CultureInfo.InvariantCulture) + ",\t";
                        watString += Convert.ToString(entry.blue, System.Globalization.CultureInfo.InvariantCulture) + ",\t";
                        watString += "\r\n";
                    }
                LANROREX.Utils.SaveStringAsFile(watString, PathFileBldr.WhitePointLut(displayFolder), true);
            }
            // The display-level LUT, either existing or just defaulted, is copied into the mode
            // folder. LoadMode copies it back the other way.
            LANROREX.Utils.SaveStringAsFile(
                LANROREX.Utils.GetTextFromFile(PathFileBldr.WhitePointLut(displayFolder), true),
                PathFileBldr.WhitePointLut(innerFolder), true
                );

            // write DESCR.xml to modeFolder
            SaveDisplayModeDescr(innerFolder, descr);

            // copy lut to mode folder if HDR mode
            if (descr.isHDRMode())
            {
                // HDR modes carry a copy of the display's HDR config file for their correction,
                // overwriting any earlier copy. AreAllModeFilesIn later requires this copy.
                string displaylutFile = LANROREX.PathBldr.HDRConfigFilePathFrom(displayFolder, descr.correction);
                string modelutFile = innerFolder + "\\" + Path.GetFileName(displaylutFile);
                File.Copy(displaylutFile, modelutFile, true);
            }
        }
        /// <summary>
        /// A mode is complete when every capability file exists, DESCR.XML reads back, and HDR
        /// modes hold their correction file. A null capability list counts as empty.
        /// </summary>
        bool AreAllModeFilesIn(uint displayId, String folder,
							   [MarshalAs(UnmanagedType.U1)] Boolean withErrorMessages)
		{
			foreach (var capability in __globalCapabilitiesToSave ?? Enumerable.Empty<HWCapability>())
			{
				string description = DescriptionFor(displayId, capability);
				var fileLocator = new AccessorOfPersistable();
				Boolean isInFolder = fileLocator.Exists(folder, description);
				if (!isInFolder)
				{
					if (withErrorMessages)
						ShowMessage("Can't load this mode!\n" +
									"Missing: " + description);
					return false;
				}
			}
			
			// Verify that the HDR correction matrix file is in mode folder
			DisplayModeDescr _descr = LoadDisplayModeDescr(folder);
			// This message is shown even when withErrorMessages is false.
			if (_descr == null)
			{
				ShowMessage("Failed to read DESCR.XML in " + folder);
				return false;
			}
			
			if (_descr.isHDRMode())
			{
				string displayFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId);
				string displaylutFile = PathBldr.HDRConfigFilePathFrom(displayFolder, _descr.correction);
				
				string modelutFile = folder + "\\" + Path.GetFileName(displaylutFile);
				if (!System.IO.File.Exists(modelutFile))
				{
					if (withErrorMessages)
						ShowMessage("Can't load this mode!\n" +
									"Missing: " + modelutFile);
					return false;
				}
			}
			
			return true;
		}
		/// <summary>
		/// Returns null when the device folder is missing, but an empty list when only the Modes
		/// folder is missing.
		/// </summary>
		public List<String> GetModeList(uint displayId)
		{
			if (!Directory.Exists(__deviceFolder))
				return null;
			return GetModeList(displayId, false);
		}
		/// <summary>
		/// Each entry is the folder name, followed by ",intent,isMerge" when DESCR.XML reads back.
		/// With bApplicableOnly, incomplete modes are skipped silently.
		/// </summary>
		List<String> GetModeList(uint displayId,
								 [MarshalAs(UnmanagedType.U1)] Boolean bApplicableOnly)
		{
			var modes = new List<string>();
			var modesFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId) + "\\" + PathIdentifier() + "\\";
			if (!Directory.Exists(modesFolder))
				return modes;
			foreach (var folder in Directory.EnumerateDirectories(modesFolder))
				if (bApplicableOnly && !AreAllModeFilesIn(displayId, folder, false))
					continue;
				else
				{
					// Enumerated folder paths have no trailing separator, so this keeps only the
					// leaf name (whichever separator the platform put before it).
					int ind = folder.Length - Path.GetFileName(folder).Length;
					String ret = null;

					{
						DisplayModeDescr _descr = null;
						_descr = LoadDisplayModeDescr(folder);
						if (_descr != null)
						{
							String delimiter = ",";

							// For example, a folder named Vivid with intent Colorimetric and
							// isMerge true gives "Vivid,Colorimetric,True". A null intent gives
							// "Vivid,,True". RenameMode takes the name back with Split(',')[0].
							ret = folder.Substring(ind) + delimiter + _descr.renderingIntent + delimiter + _descr.isMerge;
						}
						else
							ret = folder.Substring(ind);
					}
					modes.Add(ret);
				}
			return modes;
		}
		private IApiMDP
		CreateMdpFor(MdpVersion mdpVersion, IApiDevice device)
		{
			bool created = (device != null);
			DBG.Assert(created == true);
			return null;
		}
		/// <summary>
		/// Initialize stores the result. It is null when the device's API version is 0.0.0, and
		/// otherwise a new ModePopulatorForApiMDP.
		/// </summary>
		private IApiModePopulator
		CreateModePopulatorFor(MdpVersion mdpVersion)
		{
			bool created = (this.__device != null);
			
			DBG.Assert(created == true);
			ApiVersion _noColorFeatures = new ApiVersion(0, 0, 0);
			
			var versions = this.__device.GetApisVersions();
			if (versions[SW_FEATURE.API] == _noColorFeatures)
				return null;
			return new ModePopulatorForApiMDP();
		}
		/// <summary>
		/// Writes &lt;attributes&gt; with the correction's enum name, an optional renderIntent and
		/// isMerge as "True" or "False". LoadDisplayModeDescr parses exactly these names back, and
		/// an omitted renderIntent reads back as null.
		/// </summary>
		void SaveDisplayModeDescr(String folder, DisplayModeDescr descr)
		{
			XmlWriter xowriter = XmlWriter.Create(folder + "\\" + PathIdentifierModeDescription());
			xowriter.WriteStartElement("attributes");

			xowriter.WriteElementString("correction", descr.correction.ToString());

			if (descr.renderingIntent != null)
				xowriter.WriteElementString("renderIntent", descr.renderingIntent);

			bool isMerge = descr.isMerge;
			xowriter.WriteElementString("isMerge", isMerge.ToString());

			xowriter.WriteEndElement();
			xowriter.Flush();
			xowriter.Close();
		}
		/// <summary>
		/// Opens one mode in an already started save-modes session. Version 1.0.0 sends no
		/// attributes, and every later version first needs readable attributes from DESCR.XML.
		/// </summary>
		bool SendStartOfModeToDevice(uint displayId, String modeName, uint nFeatures, int colorTempLevel)
		{
			Boolean ok = false;

			List<uint> displayIdList = new List<uint>();
			displayIdList.Add(displayId);

			if (__saveModeApiVersion != SaveModeApiVersion.SAVEMODE_VER_1_0_0)
			{
				var mAttrs = this.GetModeAttribute(displayId, modeName);
				if (mAttrs == null)
				{
					LANROREX.Utils.ShowMessage("Failed to save " + modeName + 
						" mode to device. Missing or corrupt DESCR.XML");
					return false;
				}
				
				switch (__saveModeApiVersion)
				{
				// 1.0.1 and 1.0.2 share the 1.0.1 call, and 2.0.0 and 3.0.0 share the 2.0.0 call
				// below.
				case SaveModeApiVersion.SAVEMODE_VER_1_0_1:
				case SaveModeApiVersion.SAVEMODE_VER_1_0_2:
					ok = __mdp.SaveMode_ver_1_0_1(displayIdList, modeName, mAttrs, nFeatures, colorTempLevel);
					break;
				case SaveModeApiVersion.SAVEMODE_VER_1_0_3:
					ok = __mdp.SaveMode_ver_1_0_3(displayIdList, modeName, mAttrs, nFeatures, colorTempLevel);
					break;			
				case SaveModeApiVersion.SAVEMODE_VER_2_0_0:
				case SaveModeApiVersion.SAVEMODE_VER_3_0_0:
					ok = __mdp.SaveMode_ver_2_0_0(displayIdList, modeName, mAttrs, nFeatures, colorTempLevel);
					break;
				}
			}
			else
				ok = __mdp.SaveMode(displayIdList, modeName, nFeatures, colorTempLevel);
			

			// The failure message is shown here for any version, and the caller stops at the first
			// false.
			if (!ok)
				LANROREX.Utils.ShowMessage("Failed to save " + modeName + " mode to device");
			return ok;
		}
		/// <summary>
		/// Derives the device attributes from DESCR.XML, and returns null after a message when it
		/// cannot be read. Windows accepts the mixed '\\' and '/' separators in the path.
		/// </summary>
		QDCMTYPES.ModeAttrs GetModeAttribute(uint displayId, String modeName)
		{
			QDCMTYPES.ModeAttrs _attrs = new QDCMTYPES.ModeAttrs(
				MODE_ATTR_DYNAMIC_RANGE.UNDECLARED,
				MODE_ATTR_GAMUT.UNDECLARED,
				"", 
				false);

			String folder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId) + "\\" + PathIdentifier() + "/" + modeName;
			DisplayModeDescr _descr;
			_descr = LoadDisplayModeDescr(folder);
			if (_descr != null)
			{
				// Any readable DESCR starts as SDR. Only the ST 2084 corrections below can turn it
				// into HDR. Corrections not listed keep the UNDECLARED gamut.
				_attrs.dynamicRange = MODE_ATTR_DYNAMIC_RANGE.SDR;
				if (_descr.renderingIntent != null)
					_attrs.renderingIntent = _descr.renderingIntent;
				_attrs.isMerge = _descr.isMerge;
				
				// For example, HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16 gives SDR with sRGB, while
				// HARDWARE_GM_HDR under HDR calibration VERSION_1 gives HDR with P3.
				switch (_descr.correction)
				{
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
				case Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
				case Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
				case Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
				case Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
				case Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
				case Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
					_attrs.gamut = MODE_ATTR_GAMUT.SRGB;
					break;
				case Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
				case Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
				case Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
					_attrs.gamut = MODE_ATTR_GAMUT.P3;
					break;

				case Correction.HW_AMOLED_3_0_1_3_HDR:
				case Correction.HW_AMOLED_3_2_0_HDR:
				case Correction.HARDWARE_GM_HDR:
				case Correction.HW_AMOLED_1_0_7_4_HDR_V2:
				case Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
				case Correction.HW_AMOLED_1_0_1_3_HDR:
					// get Ver associated with the MDP and set dynamic range and color gamut
					HDRCalibrationSwVer hdrVer = Module1.GetHdrCalibrationSwVersion(FolderAssociator.GetMdpHwVerAssociatedWith(__deviceFolder));
					// HDR calibration versions other than 1 and 2 give UNDECLARED dynamic range, but
					// the gamut is still P3.
					if (hdrVer == HDRCalibrationSwVer.VERSION_1)
						_attrs.dynamicRange = MODE_ATTR_DYNAMIC_RANGE.HDR;
					else if (hdrVer == HDRCalibrationSwVer.VERSION_2)
						_attrs.dynamicRange = MODE_ATTR_DYNAMIC_RANGE.HDR;
					else
						_attrs.dynamicRange = MODE_ATTR_DYNAMIC_RANGE.UNDECLARED;
					
					_attrs.gamut = MODE_ATTR_GAMUT.P3;
					break;
				default:
					break;
				}
			}
			else
			{
				Utils.ShowMessage("Failed to read DESCR.XML in mode " + modeName);
				return null;
			}
				
			return _attrs;
		}
		/// <summary>
		/// Checks the mode folder with messages shown, copies the mode's LUT back to the display
		/// folder, and then loads and uploads each capability's call trace in turn.
		/// </summary>
		public Boolean LoadMode(uint displayId, string mode)
		{
			if (!__initialized)
				Initialize();
            string displayFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId);
            string innerFolder = displayFolder + "\\" + PathIdentifier() + "\\" + mode;
            if (!AreAllModeFilesIn(displayId, innerFolder, true))
                return false;

			// Copy the mode's warm/cool lut file to the display folder. 
			// Does not set the lut in the hardware
			Utils.SaveStringAsFile( 
			                       Utils.GetTextFromFile(PathFileBldr.WhitePointLut(innerFolder), true), 
	                               PathFileBldr.WhitePointLut(displayFolder),
	                               true
	                              );
			
			// Load mode settings from files and upload them to the MDP.
			if (__globalCapabilitiesToSave != null)
			{
				foreach (var capability in __globalCapabilitiesToSave)
				{
					var callTraces = new List<ICallTrace>();
					// Loading fills a blank trace built for this display, so the saved file must
					// match the layout the MDP creates.
					var callTrace = __mdp.CreateGlobalBlankCallTrace(displayId, capability);
					var fileLocator = new AccessorOfPersistable();
					string description = DescriptionFor(displayId, capability);
					Boolean loaded = fileLocator.
										Load(callTrace, innerFolder, description);
					// Capabilities uploaded before a failed load stay uploaded, because each one
					// is sent as soon as it loads.
					if (!loaded)
						return false;
					
					callTraces.Add(callTrace);
					// Each capability is uploaded alone, as a one-element list.
					__mdp.UploadGlobalCallTraces(capability, callTraces);
				}
			}
			return true;
		}
        /// <summary>
        /// Returns 2 when the hardware generation is unknown, 3 when the device folder is missing,
        /// 1 for an invalid name and 0 after saving.
        /// </summary>
        public uint SaveMode(uint displayId, string modeName, DisplayModeDescr descr)
        {
            if (!__initialized)
                Initialize();
            // A second failure means the generation is invalid, so nothing is written.
            if (!__initialized)
                return 2;
			if (!Directory.Exists(__deviceFolder))
				return 3;

			// The trimmed name is both validated and used as the folder name. For example, " Vivid
			// " is saved as Vivid.
			string trimmedName = modeName.Trim();
			if (!IsNameValid(trimmedName))
			{
				ShowWarning("Invalid mode name.");
				return 1;
			}
			SaveNewMode(trimmedName, displayId,  descr);

			return 0;
        }
        /// <summary>
        /// Returns 4 when the new name is taken, 1 when the folder rename fails and 0 otherwise. It
        /// throws after a message when DESCR.XML cannot be read.
        /// </summary>
        public uint RenameMode(uint displayId, string oldMode, string newMode, String newRenderingIntent, bool skipMerge)
		{
			string displayFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId);
			string oldModeFolder = displayFolder + "\\" + PathIdentifier() + "\\" + oldMode;
			
			// Names are compared exactly, so "vivid" does not clash with "Vivid". Keeping the old
			// name skips the check.
			foreach (var _mode in GetModeList(displayId, false))
				if (newMode != oldMode)
					if (newMode == _mode.Split(',')[0])
					{
						ShowWarning(
							"Can't use this name! Mode already in use. " +
							"Please enter new mode name");
						return 4;
					}
					
			string newModeFolder = displayFolder + "\\" + PathIdentifier() + "\\" + newMode;
			if (oldModeFolder != newModeFolder)		//	covers an attempt to edit a mode with no change to the name.
				if (!RenameFolder(oldModeFolder, newModeFolder))
					return 1;
			
			DisplayModeDescr _descr = LoadDisplayModeDescr(newModeFolder);
			if (_descr != null)
			{
				// DESCR.XML is rewritten only when the intent or merge flag changed, and the
				// correction is kept as loaded.
				if (_descr.renderingIntent != newRenderingIntent ||
					_descr.isMerge != skipMerge)
				{
					_descr.renderingIntent = newRenderingIntent;
					_descr.isMerge = skipMerge;
					SaveDisplayModeDescr(newModeFolder, _descr);
				}
				return 0;
			}
			else
			{
				Utils.ShowMessage("Failed to read DESCR.XML in " + newModeFolder);
				throw new Exception("ApiModeManager : RenameMode : Error : Missing or corrupt DESCR.XML");
			}
		}
		public bool SaveModesToDevice(uint displayId, List<string> modes)
		{
			// Uses colour temperature level 0.
			return SaveModesToDevice(displayId, modes, 0);
		}
		public void SetDeviceFolder(string folder)
		{
			__deviceFolder = folder;
		}

		/// <summary>
		/// Every mode must be complete on disk. Under save API 2.0.0 or 3.0.0, no two modes may
		/// share dynamic range, gamut and rendering intent. For example, two SDR sRGB modes both
		/// using intent Colorimetric fail, and the clash is logged.
		/// </summary>
		public Boolean ModesValidationCheck(uint displayId, List<String> modes)
		{
			string displayFolder = DisplayFolderFrom(__deviceFolder, (UInt16)displayId);
			string IdentifierFolder = displayFolder + "\\" + PathIdentifier();
			foreach (var modeName in modes)
			{
				var modeFolder = IdentifierFolder + "/" + modeName;
				if (!AreAllModeFilesIn(displayId, modeFolder, true))
					return false;
				
				switch (__saveModeApiVersion)
				{
				case SaveModeApiVersion.SAVEMODE_VER_2_0_0:
				case SaveModeApiVersion.SAVEMODE_VER_3_0_0:
					QDCMTYPES.ModeAttrs attr1 = this.GetModeAttribute(displayId, modeName);
					if (attr1 == null)
						return false;
					// Each pair is compared from both sides, and any unreadable DESCR fails the
					// whole list.
					foreach (var other in modes)
					{
						if (other == modeName)
							continue;
						QDCMTYPES.ModeAttrs attr2 = this.GetModeAttribute(displayId, other);
						if (attr2 == null)
							return false;
						
						if (attr1.dynamicRange == attr2.dynamicRange &&
						    attr1.gamut == attr2.gamut &&
						    attr1.renderingIntent == attr2.renderingIntent)
						{
							string errTxt = "Modes Validation Error. Cannot save to target modes: (" +
									modeName + " and " + other + 
									") with the same dynamic range (" +
									QDCMTYPES.ModeAttrs.Map(attr1.dynamicRange) +
									"), color space (" +
									QDCMTYPES.ModeAttrs.Map(attr1.gamut) +
									") and rendering intent (" +
									attr1.renderingIntent + ")";
							DBG.Log(SystemLogLevel.Error, "Mode", errTxt);
							return false;
						}
					}
					break;
				}                
			}

			return true;
		}
		/// <summary>
		/// Sends the listed modes to the device in one save-modes session: each mode is opened
		/// with its attributes and the colour temperature level, then its capabilities' call
		/// traces are uploaded from its folder. The session keeps the modes only when every mode
		/// went through; the first listed mode is the default.
		/// </summary>
		public bool SaveModesToDevice(uint displayId, List<string> modes, int colorTempLevel)
		{
			if (!__initialized)
				Initialize();
			// A null, empty or invalid list returns false before any session is opened on the
			// device.
			if (modes == null || modes.Count == 0 || !ModesValidationCheck(displayId, modes))
				return false;
			List<uint> displayIdList = new List<uint>();
			displayIdList.Add(displayId);
			if (!__mdp.StartSaveModesProc(displayIdList, MODES_ORIGIN.DISPLAY_LAB, (uint)modes.Count, 0))
				return false;
			bool ok = true;
			foreach (var modeName in modes)
			{
				// Each mode is opened with the capability count and then receives exactly that
				// many uploads from LoadMode, one per capability.
				ok = SendStartOfModeToDevice(displayId, modeName, (uint)__globalCapabilitiesToSave.Count, colorTempLevel) &&
					 LoadMode(displayId, modeName);
				if (!ok)
					break;
			}
			// Once the session is started it is always stopped, with ok telling the device whether
			// to keep it. The result is true only when both the modes and the stop succeeded.
			return __mdp.StopSaveModesProc(displayIdList, MODES_ORIGIN.DISPLAY_LAB, ok) && ok;
		}
		#region MODE FOLDER LAYOUT
		// The display folder holds the modes in this subfolder, one folder per mode.
		static string PathIdentifier()
		{
			return "Modes";
		}
		static string PathIdentifierModeDescription()
		{
			return "DESCR.XML";
		}
		// One encrypted call-trace file per capability in the mode folder.
		static string DescriptionFor(uint displayId, HWCapability capability)
		{
			// For example, a capability whose name is GAMMA is stored as GAMMA.encrypted.
			return capability.ToString() + ".encrypted";
		}
		static string DescriptionForValTargetWhitePoint()
		{
			return "TARGET_WHITE_POINT.txt";
		}
		static string DescriptionForValUInt32Setting(string valueType, deviceSetting setting)
		{
			// For example, ("UINT32", BACKLIGHT_LEVEL) gives UINT32_BACKLIGHT_LEVEL.txt.
			return valueType + "_" + setting.ToString() + ".txt";
		}
		/// <summary>
		/// Reads the DESCR file SaveDisplayModeDescr writes; null when it is missing or unreadable.
		/// </summary>
		static DisplayModeDescr LoadDisplayModeDescr(String folder)
		{
			string file = folder + "\\" + PathIdentifierModeDescription();
			if (!File.Exists(file))
				return null;
			try
			{
				XElement attributes = XDocument.Load(file).Element("attributes");
				// A missing root or correction element, an unknown correction name or a malformed
				// flag all end in null. A missing isMerge element reads as true.
				if (attributes == null || attributes.Element("correction") == null)
					return null;
				XElement intent = attributes.Element("renderIntent");
				XElement isMerge = attributes.Element("isMerge");
				return new DisplayModeDescr(
					(Correction)Enum.Parse(typeof(Correction), attributes.Element("correction").Value),
					(intent != null) ? intent.Value : null,
					(isMerge != null) ? bool.Parse(isMerge.Value) : true);
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion
        protected virtual void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// The Dispose(bool) overload releases nothing here, and finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
