/*
 * Runs a white point calibration for an OLED panel. It copies the stored settings into a new
 * CalibrationConfigContext and calls Calibration.Function_RunWhitePointSequence with the WPC_OLED
 * correction. The parameterless Run passes null for both outputs, so it only returns the result.
 * The two-argument Run also copies results into caller-supplied objects, but only on OK. The
 * native white XYZ comes from the context the run filled, and the scale factors from the shared
 * WhitePointContext, which is read after the call returns.
 */
using DCCM;
using System;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public partial class CalibrationSequence_WHITE_POINT_OLED : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStringSourceGamma;
		private UserPickGamma __eUserPickPanelGamma;
		/// <summary>
		/// Passed to the white point run as its own argument, not through the context; as an
		/// unsigned 16-bit value it ranges from 0 to 65535.
		/// </summary>
		private UInt16 __colorTempWhitePoint;
		private double __xWhitePoint;
		private double __yWhitePoint;
		private ColorPatchSet __eColorPatchSet;
		private string __userStringColorPatchSet;
		private bool __generateWarmCoolLUT;
		private bool __useNativeWhitePoint;
		private ColorPattern __colorPatternConfig;
		private DITHERCONFIG __ditherConfig;
		private IGC_DITHERCONFIG __igcDitherConfig;

		//interface based run
		public virtual CalibrationResult Run()
		{
			return Run((PointDouble3D)null, (RgbScaleFactor)null);
		}

		/// <summary>
		/// Runs the white point calibration with this sequence's pattern, dither and target
		/// settings. A given point receives the measured native white XYZ and a given scale factor
		/// the computed RGB scale factors.
		/// </summary>
		public virtual CalibrationResult Run(PointDouble3D nativeWhiteXYZ, RgbScaleFactor scaleFactor)
		{
			DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
			calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
			calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
			calibrationConfig.useNativeWP = __useNativeWhitePoint;
			calibrationConfig.targetWP = new ColorData_xy(__xWhitePoint, __yWhitePoint);
			calibrationConfig.colorPatternConfig = __colorPatternConfig;
			calibrationConfig.ditherConfig = __ditherConfig;
			calibrationConfig.igcDitherConfig = __igcDitherConfig;
			// Display technology is fixed to OLED here, and no field holds it.
			calibrationConfig.eDisplayTechnology = UserPickDisplayTechnology.OLED;
			calibrationConfig.eColorPatchSet = __eColorPatchSet;
			calibrationConfig.userStrColorPatchSet = __userStringColorPatchSet;
			CalibrationResult result = Calibration.Function_RunWhitePointSequence(__params, calibrationConfig, __eUserPickPanelGamma, __colorTempWhitePoint, false, Correction.WPC_OLED);
			// calibrationConfig.nativeWP_XYZ starts null in a new context, so these reads rely on
			// the run having set it when it returns OK; a failed run leaves the caller's point
			// untouched.
			if (result == CalibrationResult.OK && nativeWhiteXYZ != null)
			{
				nativeWhiteXYZ.X = calibrationConfig.nativeWP_XYZ.X;
				nativeWhiteXYZ.Y = calibrationConfig.nativeWP_XYZ.Y;
				nativeWhiteXYZ.Z = calibrationConfig.nativeWP_XYZ.Z;
			}
			if (result == CalibrationResult.OK && scaleFactor != null)
			{
				// Read after the run returns, from the context that WhitePointContext.Get()
				// returns rather than from calibrationConfig.
				scaleFactor.Copy(WhitePointContext.Get().ScaleFactor);
			}
			return result;
		}

		public CalibrationSequence_WHITE_POINT_OLED(CommonCalibrationParams @params, UserPickGamma eUserPickSourceGamma, string userStringSourceGamma, UserPickGamma eUserPickPanelGamma, UInt16 colorTempWhitePoint, double xWhitePoint, double yWhitePoint, ColorPatchSet eColorPatchSet, string userStringColorPatchSet, [MarshalAs(UnmanagedType.U1)] bool generateWarmCoolLUT, [MarshalAs(UnmanagedType.U1)] bool useNativeWhitePoint, ColorPattern colorPatternConfig, DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig)
		{
			__params = new CommonCalibrationParams(@params);
			__eUserPickSourceGamma = eUserPickSourceGamma;
			__userStringSourceGamma = userStringSourceGamma;
			__eUserPickPanelGamma = eUserPickPanelGamma;
			__colorTempWhitePoint = colorTempWhitePoint;
			__xWhitePoint = xWhitePoint;
			__yWhitePoint = yWhitePoint;
			__eColorPatchSet = eColorPatchSet;
			__userStringColorPatchSet = userStringColorPatchSet;
			__generateWarmCoolLUT = generateWarmCoolLUT;
			__useNativeWhitePoint = useNativeWhitePoint;
			__colorPatternConfig = colorPatternConfig;
			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
		}
	}
}
