/*
 * Carries the settings for a calibration run. The sequence classes fill it field by field and pass
 * it to the calibration functions. The constructor gives each field except weightingFactorsRGB a
 * default, and the white point OLED sequence reads nativeWP_XYZ back from the context after a run.
 */
using LANROREX;
using QDCMTYPES;

namespace DCCM
{
	public class CalibrationConfigContext
	{
		public CalibrationConfigContext()
		{
			panelDepth = null;
			lutDepth = null;
			eUserPickSourceGamma = UserPickGamma.USER_PICK_GAMMA_2P2;
			eCalibPanelGamma = UserPickCalibPanelGamma.NONE;
			eDisplayTechnology = UserPickDisplayTechnology.LCD;
			eCalibMode = CalibMode.UNDEFINED;
			eColorPatchSet = ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED;
			eGcGtColorPatchSet = ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED;
			backlightLevel = 0;
			panelResponseTime = 0;
			// The native white point flag starts true, while the other flags start false.
			useNativeWP = true;
			useNativeColorGamut = false;
			usePCCforWPC = false;
			useIterativeWPC = false;
			useHwPCCforGM = false;
			customPanelGamma = 0;
			generatePanelGammaLUT = false;
			enableNativePreservingPGC = false;
			generateWarmCoolLUT = false;
			dataReuse = Data_Reuse_Options.NONE;
			// Reference fields start null, so a caller must set each one a run needs. For example,
			// the white point OLED sequence reads nativeWP_XYZ after a run without setting it
			// first.
			targetWP = null;
			effectiveWP = null;
			nativeWP_XYZ = null;
			customGamutRGBprimaries = null;
			customGamutExpansionInfo = null;
			// These defaults apply when a sequence leaves the fields unset: the gamut mapping
			// sequence sets the node count but not the gamut, and the wide gamut sequence does the
			// reverse.
			targetColorGamut = Gamut.SRGB;
			gamutMappingNodesPerChannel = GM_NODES_PER_CHANNEL._9x9x9;
			colorPatternConfig = null;
			dataAppendAndConstraintOption = UserPickDataAppendAndContstraintOption.APPEND_NONE;
			userStrCalibMode = null;
			userStrPanelPixelFormat = null;
			userStrColorPatchSet = null;
			userStrSourceGamma = null;
			strDeviceSN = null;
			strDisplayFolder = null;
			ditherConfig = null;
			igcDitherConfig = null;
			embedPGCinHDR3DLUT = false;
		}

		public RgbBitDepth panelDepth;
		public RgbBitDepth lutDepth;
		public UserPickGamma eUserPickSourceGamma;
		public UserPickCalibPanelGamma eCalibPanelGamma;
		public UserPickDisplayTechnology eDisplayTechnology;
		public CalibMode eCalibMode;
		public ColorPatchSet eColorPatchSet;
		public ColorPatchSet eGcGtColorPatchSet;
		public int backlightLevel;
		public int panelResponseTime;
		public bool useNativeWP;
		public bool useNativeColorGamut;
		public bool usePCCforWPC;
		public bool useIterativeWPC;
		public bool useHwPCCforGM;
		public double customPanelGamma;
		public bool generatePanelGammaLUT;
		public bool enableNativePreservingPGC;
		public bool generateWarmCoolLUT;
		public Data_Reuse_Options dataReuse;
		public ColorData_xy targetWP;
		public ColorData_xy effectiveWP;
		public ColorData_XYZ nativeWP_XYZ;
		public ColorData_xy[] customGamutRGBprimaries;
		public CustomGamutExpansionInfo customGamutExpansionInfo;
		public Gamut targetColorGamut;
		public GM_NODES_PER_CHANNEL gamutMappingNodesPerChannel;
		public ColorPattern colorPatternConfig;
		public UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption;
		public string userStrCalibMode;
		public string userStrPanelPixelFormat;
		public string userStrColorPatchSet;
		public string userStrSourceGamma;
		public string strDeviceSN;
		public string strDisplayFolder;
		public DITHERCONFIG ditherConfig;
		public IGC_DITHERCONFIG igcDitherConfig;
		public bool embedPGCinHDR3DLUT;
		/// <summary>
		/// Not set by the constructor, so it holds null until assigned.
		/// </summary>
		public int[] weightingFactorsRGB;
	}
}
