/*
 * Declares a calibration sequence driven by one Run call that returns a CalibrationResult.
 */
namespace LANROREX
{
	public interface ICalibrationSequence
	{
		CalibrationResult Run();
		
	}
}
