using System;

namespace LANROREX
{

public partial class CalibrationSequence_WHITE_POINT
	: ICalibrationSequence
{
	/// <summary>
	/// Entry point for the sequence: it calls the eight-argument Run overload with nulls and zeros,
	/// so any values the caller set up in the constructor are not passed through this call.
	/// </summary>
	public virtual CalibrationResult	Run()
	{	return Run(null, null, null, 0, 0, 0, null, 0);	}


	public CalibrationSequence_WHITE_POINT(
		CommonCalibrationParams @params,
		QDCMTYPES.UserPickGamma eUserPickSourceGamma,
		string userStringSourceGamma,
		QDCMTYPES.UserPickGamma eUserPickPanelGamma,
		UInt16 colorTempWhitePoint,
		double xWhitePoint,
		double yWhitePoint,
		bool estimateGamma
  )
	{
		// Copies the shared settings, so later changes to the caller's object do not reach this
		// sequence.
		__params = new CommonCalibrationParams(@params);
		__eUserPickSourceGamma		= eUserPickSourceGamma;
		__userStringSourceGamma		= userStringSourceGamma;
		__eUserPickPanelGamma			= eUserPickPanelGamma;

		// The white point is kept both as a color temperature and as x/y coordinates.
		__colorTempWhitePoint		= colorTempWhitePoint;
		__xWhitePoint							= xWhitePoint;
		__yWhitePoint							= yWhitePoint;

		__estimateGamma					= estimateGamma;
	}

	CommonCalibrationParams						 __params;
	QDCMTYPES.UserPickGamma				 __eUserPickSourceGamma;
	string												 __userStringSourceGamma;
	QDCMTYPES.UserPickGamma				 __eUserPickPanelGamma;

	UInt16												 __colorTempWhitePoint;
	double												 __xWhitePoint;
	double											 	 __yWhitePoint;

	bool													 __estimateGamma;
};
} // namespace QDCM
