/*
 * Holds only its own CommonCalibrationParams instance, built from the one passed to the
 * constructor.
 */
using DCCM;

namespace LANROREX
{
	public class CalibrationSequence_TONE_RESPONSE_LUT_VERIFICATION_OEM : ICalibrationSequence
	{
		private CommonCalibrationParams __params;

		public CalibrationSequence_TONE_RESPONSE_LUT_VERIFICATION_OEM(CommonCalibrationParams @params)
		{
			__params = new CommonCalibrationParams(@params);
		}
	}
}
