using System;

namespace LANROREX
{

public partial class CalibrationSequence_WHITE_POINT
	: ICalibrationSequence
{
	/// <summary>
	/// Entry point for the sequence: it calls the eight-argument Run overload with nulls and zeros,
	/// the run's defaults for the settings the constructor does not take.
	/// </summary>
	public virtual CalibrationResult	Run()
	{	return Run(null, null, null, 0, 0, 0, null, 0);	}

	/// <summary>
	/// The run with the settings an LCD white point calibration leaves at their defaults: the
	/// colour pattern (null: each colour full screen on black), the dither configurations (null:
	/// none), the display technology, the panel gamma the pipes apply while measuring (NONE: the
	/// native panel), the custom panel gamma and the colour patch set recorded with the result.
	/// </summary>
	public virtual CalibrationResult	Run(
		QDCMTYPES.ColorPattern			colorPatternConfig,
		QDCMTYPES.DITHERCONFIG			ditherConfig,
		QDCMTYPES.IGC_DITHERCONFIG		igcDitherConfig,
		UserPickDisplayTechnology		eDisplayTechnology,
		UserPickCalibPanelGamma			eCalibPanelGamma,
		double											customPanelGamma,
		string											userStrColorPatchSet,
		ColorPatchSet								eColorPatchSet
	)
	{
		DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
		calibrationConfig.eUserPickSourceGamma	= __eUserPickSourceGamma;
		calibrationConfig.userStrSourceGamma		= __userStringSourceGamma;
		calibrationConfig.useNativeWP						= false;
		calibrationConfig.targetWP							= new ColorData_xy(__xWhitePoint, __yWhitePoint);
		calibrationConfig.colorPatternConfig		= colorPatternConfig;
		calibrationConfig.ditherConfig					= ditherConfig;
		calibrationConfig.igcDitherConfig				= igcDitherConfig;
		calibrationConfig.eDisplayTechnology		= eDisplayTechnology;
		calibrationConfig.eCalibPanelGamma			= eCalibPanelGamma;
		calibrationConfig.customPanelGamma			= customPanelGamma;
		calibrationConfig.userStrColorPatchSet	= userStrColorPatchSet;
		calibrationConfig.eColorPatchSet				= eColorPatchSet;
		return DCCM.Calibration.Function_RunWhitePointSequence(__params, calibrationConfig, __eUserPickPanelGamma,
																														__colorTempWhitePoint, __estimateGamma, QDCMTYPES.Correction.WhitePoint);
	}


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
