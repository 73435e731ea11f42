using DCCM;
using System;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public partial class CalibrationSequence_WHITE_POINT_OLED : ICalibrationSequence
	{
		/// <summary>
		/// Snapshot of the constructor arguments, kept for running the white-point sequence.
		/// </summary>
		private CommonCalibrationParams __params;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStringSourceGamma;
		private UserPickGamma __eUserPickPanelGamma;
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
			// The parameterless run passes null for both the measured point and the scale factor.
			return Run((PointDouble3D)null, (RgbScaleFactor)null);
		}

		/// <summary>
		/// Builds its own CommonCalibrationParams from the caller's, so later changes to the
		/// caller's object don't reach this sequence. The remaining reference arguments are kept as
		/// given.
		/// </summary>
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
