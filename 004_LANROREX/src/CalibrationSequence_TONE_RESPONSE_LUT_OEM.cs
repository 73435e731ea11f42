/*
 * Stores common parameters, as a new instance built from the caller's, and a custom panel gamma
 * value taken without a range check.
 */
using DCCM;

namespace LANROREX
{
	public class CalibrationSequence_TONE_RESPONSE_LUT_OEM : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private double __customPanelGamma;

		public CalibrationSequence_TONE_RESPONSE_LUT_OEM(CommonCalibrationParams @params, double customPanelGamma)
		{
			__params = new CommonCalibrationParams(@params);
			__customPanelGamma = customPanelGamma;
		}
	}
}
