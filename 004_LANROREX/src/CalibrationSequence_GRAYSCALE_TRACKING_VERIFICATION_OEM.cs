/*
 * Stores the inputs of a grayscale tracking verification sequence: its own common parameter
 * instance, the colour patch set, the source gamma as enum and user string, and the correction
 * type.
 */
using DCCM;
using QDCMTYPES;
using System.Collections.Generic;

namespace LANROREX
{
	public class CalibrationSequence_GRAYSCALE_TRACKING_VERIFICATION_OEM : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private ColorPatchSet __eColorPatchSet;
		private UserPickGamma __eUserPickSourceGamma;
		private string __userStrColorPatchSet;
		private string __userStringSourceGamma;
		private UserPickCorrectionType __eCorrectionType;

		public CalibrationSequence_GRAYSCALE_TRACKING_VERIFICATION_OEM(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, List<int> polyOrders, UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma, UserPickCorrectionType eCorrectionType)
		{
			// Each stored argument is assigned once here, and the strings are kept as given,
			// including null.
			__params = new CommonCalibrationParams(@params);
			__eColorPatchSet = eColorPatchSet;
			__eUserPickSourceGamma = eUserPickGamma;
			__userStrColorPatchSet = userStrColorPatchSet;
			__userStringSourceGamma = userStringSourceGamma;
			__eCorrectionType = eCorrectionType;
		}
	}
}
