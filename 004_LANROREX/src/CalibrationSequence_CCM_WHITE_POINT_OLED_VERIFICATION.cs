/*
 * Holds the inputs of this calibration sequence: its own CommonCalibrationParams instance built
 * from the caller's, whether colour error is calculated, and the colour pattern configuration,
 * which is kept by reference.
 */
using DCCM;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
	public class CalibrationSequence_CCM_WHITE_POINT_OLED_VERIFICATION : ICalibrationSequence
	{
		private CommonCalibrationParams __params;
		private bool __enableColorErrorCalculation;
		private ColorPattern __colorPatternConfig;

		public CalibrationSequence_CCM_WHITE_POINT_OLED_VERIFICATION(CommonCalibrationParams @params, [MarshalAs(UnmanagedType.U1)] bool enableColorErrorCalculation, ColorPattern colorPatternConfig)
		{
			__params = new CommonCalibrationParams(@params);
			__enableColorErrorCalculation = enableColorErrorCalculation;
			__colorPatternConfig = colorPatternConfig;
		}
	}
}
