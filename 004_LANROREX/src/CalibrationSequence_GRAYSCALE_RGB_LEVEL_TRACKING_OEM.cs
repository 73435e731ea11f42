/*
 * Stores the inputs of a grayscale tracking sequence: common parameters, colour patch set, an
 * integer pcc order to apply, source gamma as enum and user string, correction type, colour error
 * flag, and a target white point as x and y.
 */
using DCCM;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public class CalibrationSequence_GRAYSCALE_RGB_LEVEL_TRACKING_OEM : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private ColorPatchSet __eColorPatchSet;
		/// <summary>
		/// Taken as given with no range check, so zero or negative values are stored unchanged.
		/// </summary>
		private int __pccOrderToApply;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStrColorPatchSet;
		private string __userStringSourceGamma;
		private UserPickCorrectionType __eCorrectionType;
		private bool __enableColorErrorCalculation;
		private double __targetWP_x;
		private double __targetWP_y;

		public CalibrationSequence_GRAYSCALE_RGB_LEVEL_TRACKING_OEM(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, int pccOrderToApply, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCorrectionType eCorrectionType, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, double targetWP_x, double targetWP_y)
		{
			// The sequence keeps its own instance built from the argument, as the other sequences
			// do.
			__params = new CommonCalibrationParams(@params);
			__eColorPatchSet = eColorPatchSet;
			__pccOrderToApply = pccOrderToApply;
			__eUserPickSourceGamma = eUserPickGamma;
			__userStrColorPatchSet = userStrColorPatchSet;
			__userStringSourceGamma = userStringSourceGamma;
			__eCorrectionType = eCorrectionType;
			__enableColorErrorCalculation = enableColorErrorCalculation;
			__targetWP_x = targetWP_x;
			__targetWP_y = targetWP_y;
		}
	}
}
