/*
 * Runs a gamut mapping sequence against a fixed sRGB target. Run checks the common parameters and
 * the calibration mode, fills a new CalibrationConfigContext from the stored settings, and hands
 * it to Calibration.Function_RunGamutMappingSequence with false as the final argument. Only the
 * modes WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION and NATIVE_COLOR_ERROR_ANALYSIS reach that
 * call.
 */
using DCCM;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public class CalibrationSequence_WIDE_GAMUT_MAPPING : ICalibrationSequence
	{
		/// <summary>
		/// Measures the native panel and writes its colour error against the sRGB gamut. The
		/// gamut mapping modes of this sequence (1 to 4) have no caller in the program and are
		/// not run.
		/// </summary>
		public virtual CalibrationResult Run()
		{
			if (__params == null)
				return CalibrationResult.Failed_CommonCalibrationParams_null;
			// Any other calibMode is logged at error level, with its name and the unsupported-mode
			// text, and ends the run with Failed_Run_error before any context is built.
			if (__params.calibMode != CalibMode.WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION && __params.calibMode != CalibMode.NATIVE_COLOR_ERROR_ANALYSIS)
			{
				DBG.Log(SystemLogLevel.Error, "Calibration", Module1.CalibModeToString(__params.calibMode) + ": " + Module1.GetCalibrationResultText(RESULT.UNSUPPORTED_MODE));
				return CalibrationResult.Failed_Run_error;
			}
			// Settings this class does not hold keep the context defaults: nodes per channel
			// _9x9x9, append option APPEND_NONE, data reuse NONE, no colour pattern, and no custom
			// primaries or expansion info.
			CalibrationConfigContext calibrationConfig = new CalibrationConfigContext();
			calibrationConfig.eColorPatchSet = __eColorPatchSet;
			calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
			calibrationConfig.userStrColorPatchSet = __userStrColorPatchSet;
			calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
			calibrationConfig.eCalibPanelGamma = __eCalibPanelGamma;
			calibrationConfig.useNativeWP = __useNativeWP;
			calibrationConfig.targetWP = new ColorData_xy(__targetWP_x, __targetWP_y);
			// Set explicitly to SRGB, which matches the context default, so the target gamut does
			// not depend on that default.
			calibrationConfig.targetColorGamut = Gamut.SRGB;
			calibrationConfig.customPanelGamma = __customPanelGamma;
			calibrationConfig.generatePanelGammaLUT = __generateGammaLUT;
			calibrationConfig.eDisplayTechnology = __eDisplayTechnology;
			calibrationConfig.ditherConfig = __ditherConfig;
			calibrationConfig.igcDitherConfig = __igcDitherConfig;
			// The colour error flag is forwarded as stored, and the sequence's result is returned
			// as is.
			return DCCM.Calibration.Function_RunGamutMappingSequence(__params, calibrationConfig, __enableColorErrorCalculation, false);
		}

		private CommonCalibrationParams __params;
		private ColorPatchSet __eColorPatchSet;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStrColorPatchSet;
		private string __userStringSourceGamma;
		private UserPickCalibPanelGamma __eCalibPanelGamma;
		private bool __enableColorErrorCalculation;
		private bool __useNativeWP;
		private double __targetWP_x;
		private double __targetWP_y;
		private double __customPanelGamma;
		private bool __generateGammaLUT;
		private UserPickDisplayTechnology __eDisplayTechnology;
		private DITHERCONFIG __ditherConfig;
		private IGC_DITHERCONFIG __igcDitherConfig;

		public CalibrationSequence_WIDE_GAMUT_MAPPING(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCalibPanelGamma eCalibPanelGamma, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, [MarshalAs(UnmanagedType.U1)] bool useNativeWP, double targetWP_x, double targetWP_y, double customPanelGamma, [MarshalAs(UnmanagedType.U1)] bool generateGammaLUT, UserPickDisplayTechnology eDisplayTechnology, DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig)
		{
			// Stores a new CommonCalibrationParams built from the argument; Run checks the
			// calibMode of this instance.
			__params = new CommonCalibrationParams(@params);
			__eColorPatchSet = eColorPatchSet;
			__eUserPickSourceGamma = eUserPickGamma;
			__userStrColorPatchSet = userStrColorPatchSet;
			__userStringSourceGamma = userStringSourceGamma;
			__eCalibPanelGamma = eCalibPanelGamma;
			__enableColorErrorCalculation = enableColorErrorCalculation;
			__useNativeWP = useNativeWP;
			__targetWP_x = targetWP_x;
			__targetWP_y = targetWP_y;
			__customPanelGamma = customPanelGamma;
			__generateGammaLUT = generateGammaLUT;
			__eDisplayTechnology = eDisplayTechnology;
			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
		}
	}
}
