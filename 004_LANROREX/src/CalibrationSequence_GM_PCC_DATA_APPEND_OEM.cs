/*
 * Keeps the settings of a sequence that combines colour patch, source and panel gamma, white
 * point, data append option, display technology and dither choices; the constructor stores each
 * argument in its matching field. Unlike the gamut mapping sequence, it has no second patch set,
 * node count, pattern configuration or data reuse option.
 */
using DCCM;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public class CalibrationSequence_GM_PCC_DATA_APPEND_OEM : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private ColorPatchSet __eColorPatchSet;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStrColorPatchSet;
		private string __userStringSourceGamma;
		private UserPickCalibPanelGamma __eCalibPanelGamma;
		private bool __enableColorErrorCalculation;
		private bool __useNativeWP;
		/// <summary>
		/// The target white point is held as two separate doubles, x then y, as in the other
		/// sequences, rather than as a ColorData_xy.
		/// </summary>
		private double __targetWP_x;
		private double __targetWP_y;
		private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;
		private double __customPanelGamma;
		private bool __generateGammaLUT;
		private UserPickDisplayTechnology __eDisplayTechnology;
		private DITHERCONFIG __ditherConfig;
		private IGC_DITHERCONFIG __igcDitherConfig;

		public CalibrationSequence_GM_PCC_DATA_APPEND_OEM(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCalibPanelGamma eCalibPanelGamma, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, [MarshalAs(UnmanagedType.U1)] bool useNativeWP, double targetWP_x, double targetWP_y, UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, double customPanelGamma, [MarshalAs(UnmanagedType.U1)] bool generateGammaLUT, UserPickDisplayTechnology eDisplayTechnology, DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig)
		{
			// A new CommonCalibrationParams built from the argument, so the sequence does not hold
			// the caller's instance.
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
			__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
			__customPanelGamma = customPanelGamma;
			__generateGammaLUT = generateGammaLUT;
			__eDisplayTechnology = eDisplayTechnology;
			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
		}
	}
}
