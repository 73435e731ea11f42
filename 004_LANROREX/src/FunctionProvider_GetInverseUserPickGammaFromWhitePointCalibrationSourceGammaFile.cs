namespace LANROREX {
/// <summary>
/// Static utility class
/// </summary>
public class FunctionProvider_GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile{
/// <summary>
/// The source gamma the display folder's white point calibration was made with (content_gamma
/// of the WhitePoint correction's description, see FunctionProvider_GetIGCDitherConfigFromDescFile).
/// Without that calibration, or for a custom source gamma, 2.2, the source gamma a calibration
/// starts from.
/// </summary>
public static QDCMTYPES.UserPickGamma GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile(string displayFolder) {
	Settings settings = new CalibrationDatabase().getSettingsFromFile(displayFolder, QDCMTYPES.Correction.WhitePoint);
	QDCMTYPES.UserPickGamma gamma = (settings != null) ? new Calib_data(settings).mapSrcContentGamma(settings.content_gamma) : QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
	if (gamma == QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN || gamma == QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_CUSTOM) {
		gamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2;
	}
	return gamma;
}
}
}
