/*
 * Holds only a private copy of the common calibration parameters for a tone response LUT run.
 */
namespace LANROREX
{
    public class CalibrationSequence_TONE_RESPONSE_LUT : ICalibrationSequence
    {
        public CalibrationSequence_TONE_RESPONSE_LUT(CommonCalibrationParams @params)
        {
            __params = new CommonCalibrationParams(@params);
        }
        // Data
        private CommonCalibrationParams __params;
    }
}
