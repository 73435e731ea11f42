/*
 * Receives calibration progress: status text, measurements given either as separate r, g, b and x,
 * y, z values or as one RGBXYZ, and step and run boundaries.
 */
using System;
namespace LANROREX
{
	public interface IObserverOfCalibrationRun
	{
		void CalibrationStatusOutput(String userStrStatus);

		void CalibrationMeasured(
			uint r, 
			uint g, 
			uint b,
			double x,
			double y,
			double z);
		
		void CalibrationMeasured(RGBXYZ measurement);
		
		void CalibrationStepStarted(String userStrStepName);

		void CalibrationStepEnded(String userStrStepEndStatus);
		
		void CalibrationRunEnded(String userStrRunEndStatus);
	}
}
