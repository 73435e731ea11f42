/*
 * Carries the settings of a gamut mapping calibration. On each Run it copies them into a new
 * CalibrationConfigContext and hands that context, with the common parameters, to
 * Calibration.Function_RunGamutMappingSequence, whose result it returns unchanged. Both
 * constructors take the same settings. The longer one also accepts colour arrays and per-CalibMode
 * tables of predictions; the shorter one sets these to empty arrays and dictionaries. Because each
 * Run builds its context from the fields, a field changed before Run affects only the runs that
 * follow.
 */
using DCCM;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public class CalibrationSequence_GAMUT_MAPPING : ICalibrationSequence
	{
		/// <summary>
		/// Measures the native panel, writes its colour error against the target gamut (when
		/// asked) and makes a gamut map for each data option, saved as that option's correction;
		/// the target gamut comes from the calibration mode (custom: the primaries given, else the
		/// panel's own).
		/// </summary>
		public virtual CalibrationResult Run()
		{
			// A new context starts from the defaults set by the CalibrationConfigContext
			// constructor, and fields not assigned below keep them. For example, eCalibMode stays
			// UNDEFINED and targetColorGamut stays SRGB.
			CalibrationConfigContext calibrationConfig = new CalibrationConfigContext();
			calibrationConfig.eColorPatchSet = __eColorPatchSet;
			calibrationConfig.eGcGtColorPatchSet = __eGcGtColorPatchSet;
			// Comes from the constructor's eUserPickGamma argument; without it, the context
			// default USER_PICK_GAMMA_2P2 would apply.
			calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
			calibrationConfig.userStrColorPatchSet = __userStrColorPatchSet;
			calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
			calibrationConfig.eCalibPanelGamma = __eCalibPanelGamma;
			calibrationConfig.useNativeWP = __useNativeWP;
			// The target white point is rebuilt from the two stored doubles on each run, so x 0.31
			// and y 0.33 give ColorData_xy(0.31, 0.33); useNativeWP is passed alongside it
			// unchanged.
			calibrationConfig.targetWP = new ColorData_xy(__targetWP_x, __targetWP_y);
			calibrationConfig.gamutMappingNodesPerChannel = __nodesPerChannel;
			calibrationConfig.dataAppendAndConstraintOption = __dataAppendAndConstraintOption;
			calibrationConfig.customPanelGamma = __customPanelGamma;
			calibrationConfig.generatePanelGammaLUT = __generateGammaLUT;
			calibrationConfig.enableNativePreservingPGC = __enableNativePreservingPGC;
			calibrationConfig.eDisplayTechnology = __eDisplayTechnology;
			calibrationConfig.ditherConfig = __ditherConfig;
			calibrationConfig.igcDitherConfig = __igcDitherConfig;
			calibrationConfig.colorPatternConfig = __colorPatternConfig;
			calibrationConfig.dataReuse = __dataReuse;
			// The primaries array and the expansion info are the same objects the constructor
			// received, so a caller that changes them after construction changes what Run sends.
			calibrationConfig.customGamutRGBprimaries = __targetChromaticitiesForRGB;
			calibrationConfig.customGamutExpansionInfo = __gamutExpansionInfo;
			// Passes true as the final argument, where the wide gamut sequence passes false, and
			// forwards the stored colour error flag; success and failure results both go straight
			// to the caller.
			return DCCM.Calibration.Function_RunGamutMappingSequence(__params, calibrationConfig, __enableColorErrorCalculation, true);
		}

		/// <summary>
		/// Both constructors set this to a new instance built from the caller's params, not to the
		/// caller's object itself.
		/// </summary>
		private CommonCalibrationParams __params;
		private ColorPatchSet __eColorPatchSet;
		private ColorPatchSet __eGcGtColorPatchSet;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStrColorPatchSet;
		private string __userStringSourceGamma;
		private UserPickCalibPanelGamma __eCalibPanelGamma;
		private bool __enableColorErrorCalculation;
		private bool __useNativeWP;
		/// <summary>
		/// Together with __targetWP_y this holds the target white point chromaticity, which is
		/// combined into a ColorData_xy only when Run builds the context.
		/// </summary>
		private double __targetWP_x;
		private double __targetWP_y;
		/// <summary>
		/// Copied to gamutMappingNodesPerChannel; a context that never receives a value uses
		/// _9x9x9.
		/// </summary>
		private GM_NODES_PER_CHANNEL __nodesPerChannel;
		private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;
		private double __customPanelGamma;
		private bool __generateGammaLUT;
		private bool __enableNativePreservingPGC;
		private UserPickDisplayTechnology __eDisplayTechnology;
		private DITHERCONFIG __ditherConfig;
		private IGC_DITHERCONFIG __igcDitherConfig;
		private ColorPattern __colorPatternConfig;
		private Data_Reuse_Options __dataReuse;
		/// <summary>
		/// The shorter constructor sets this to an empty array, not null; the longer one stores the
		/// caller's array as is.
		/// </summary>
		private ColorData_RGB[] __colorsForDictionariesOfPredictions;
		private Dictionary<CalibMode, Dictionary<ColorData_RGB, XYZandDE00Prediction>> __dictionariesOfPredictions;
		private ColorData_RGB[] __colorsForArraysOfPredictions;
		private Dictionary<CalibMode, ColorPredictionAndDE00[]> __arraysOfPredictions;
		/// <summary>
		/// Not checked here; it is forwarded as is into customGamutRGBprimaries, whose context
		/// default is also null.
		/// </summary>
		private ColorData_xy[] __targetChromaticitiesForRGB;
		private CustomGamutExpansionInfo __gamutExpansionInfo;

		/// <summary>
		/// Builds a sequence without prediction data: the four prediction fields get empty arrays
		/// and dictionaries, so they are non-null after this constructor.
		/// </summary>
		public CalibrationSequence_GAMUT_MAPPING(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, ColorPatchSet eGcGtColorPatchSet, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCalibPanelGamma eCalibPanelGamma, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, [MarshalAs(UnmanagedType.U1)] bool useNativeWP, double targetWP_x, double targetWP_y, GM_NODES_PER_CHANNEL nodesPerChannel, UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, double customPanelGamma, [MarshalAs(UnmanagedType.U1)] bool generateGammaLUT, [MarshalAs(UnmanagedType.U1)] bool enableNativePreservingPGC, UserPickDisplayTechnology eDisplayTechnology, DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig, Data_Reuse_Options dataReuse, ColorPattern colorPatternConfig, ColorData_xy[] targetChromaticitiesForRGB, CustomGamutExpansionInfo gamutExpansionInfo)
		{
			__params = new CommonCalibrationParams(@params);
			__eColorPatchSet = eColorPatchSet;
			__eGcGtColorPatchSet = eGcGtColorPatchSet;
			__eUserPickSourceGamma = eUserPickGamma;
			__userStrColorPatchSet = userStrColorPatchSet;
			__userStringSourceGamma = userStringSourceGamma;
			__eCalibPanelGamma = eCalibPanelGamma;
			__enableColorErrorCalculation = enableColorErrorCalculation;
			__useNativeWP = useNativeWP;
			__targetWP_x = targetWP_x;
			__targetWP_y = targetWP_y;
			__nodesPerChannel = nodesPerChannel;
			__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
			__customPanelGamma = customPanelGamma;
			__generateGammaLUT = generateGammaLUT;
			__enableNativePreservingPGC = enableNativePreservingPGC;
			__eDisplayTechnology = eDisplayTechnology;
			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
			__colorPatternConfig = colorPatternConfig;
			__dataReuse = dataReuse;
			__colorsForDictionariesOfPredictions = new ColorData_RGB[0];
			__dictionariesOfPredictions = new Dictionary<CalibMode, Dictionary<ColorData_RGB, XYZandDE00Prediction>>();
			__colorsForArraysOfPredictions = new ColorData_RGB[0];
			__arraysOfPredictions = new Dictionary<CalibMode, ColorPredictionAndDE00[]>();
			__targetChromaticitiesForRGB = targetChromaticitiesForRGB;
			__gamutExpansionInfo = gamutExpansionInfo;
		}

		/// <summary>
		/// Same as the shorter constructor, but it stores the given prediction arrays and
		/// dictionaries by reference with no null check, so null arguments stay null. Here
		/// dataReuse follows the prediction arguments, whereas in the shorter overload it comes
		/// before colorPatternConfig.
		/// </summary>
		public CalibrationSequence_GAMUT_MAPPING(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, ColorPatchSet eGcGtColorPatchSet, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCalibPanelGamma eCalibPanelGamma, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, [MarshalAs(UnmanagedType.U1)] bool useNativeWP, double targetWP_x, double targetWP_y, GM_NODES_PER_CHANNEL nodesPerChannel, UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, double customPanelGamma, [MarshalAs(UnmanagedType.U1)] bool generateGammaLUT, [MarshalAs(UnmanagedType.U1)] bool enableNativePreservingPGC, UserPickDisplayTechnology eDisplayTechnology, DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig, ColorPattern colorPatternConfig, ColorData_RGB[] colorsForDictionariesOfPredictions, Dictionary<CalibMode, Dictionary<ColorData_RGB, XYZandDE00Prediction>> dictionariesOfPredictions, ColorData_RGB[] colorsForArraysOfPredictions, Dictionary<CalibMode, ColorPredictionAndDE00[]> arraysOfPredictions, Data_Reuse_Options dataReuse, ColorData_xy[] targetChromaticitiesForRGB, CustomGamutExpansionInfo gamutExpansionInfo)
		{
			__params = new CommonCalibrationParams(@params);
			__eColorPatchSet = eColorPatchSet;
			__eGcGtColorPatchSet = eGcGtColorPatchSet;
			__eUserPickSourceGamma = eUserPickGamma;
			__userStrColorPatchSet = userStrColorPatchSet;
			__userStringSourceGamma = userStringSourceGamma;
			__eCalibPanelGamma = eCalibPanelGamma;
			__enableColorErrorCalculation = enableColorErrorCalculation;
			__useNativeWP = useNativeWP;
			__targetWP_x = targetWP_x;
			__targetWP_y = targetWP_y;
			__nodesPerChannel = nodesPerChannel;
			__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
			__customPanelGamma = customPanelGamma;
			__generateGammaLUT = generateGammaLUT;
			__enableNativePreservingPGC = enableNativePreservingPGC;
			__eDisplayTechnology = eDisplayTechnology;
			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
			__colorPatternConfig = colorPatternConfig;
			__dataReuse = dataReuse;
			__colorsForDictionariesOfPredictions = colorsForDictionariesOfPredictions;
			__dictionariesOfPredictions = dictionariesOfPredictions;
			__colorsForArraysOfPredictions = colorsForArraysOfPredictions;
			__arraysOfPredictions = arraysOfPredictions;
			__targetChromaticitiesForRGB = targetChromaticitiesForRGB;
			__gamutExpansionInfo = gamutExpansionInfo;
		}
	}
}
