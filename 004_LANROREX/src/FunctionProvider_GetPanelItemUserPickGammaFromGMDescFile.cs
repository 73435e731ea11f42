using System;

namespace LANROREX {
/// <summary>
/// Static utility class
/// </summary>
public class FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile{
/// <summary>
/// The custom panel gammas a pick can name, 1.7 to 2.8 in steps of 0.1.
/// </summary>
private static readonly QDCMTYPES.UserPickGamma[] __customPanelGammas = {
	QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P9,
	QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P1, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2,
	QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P3, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P4, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P5,
	QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P7, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P8 };

/// <summary>
/// The panel gamma of the correction's description (see FunctionProvider_GetIGCDitherConfigFromDescFile):
/// Rec.709, sRGB or 2.2, or a custom gamma of 1.7 to 2.8. Without a description, or with a gamma
/// no pick names, the gamma the correction's name says: ST 2084 for the HDR corrections, else 2.2,
/// the source gamma a calibration starts from.
/// </summary>
public static QDCMTYPES.ItemUserPickGamma GetPanelItemUserPickGammaFromGMDescFile(string displayFolder, QDCMTYPES.Correction correction) {
	QDCMTYPES.UserPickGamma gamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
	Settings settings = new CalibrationDatabase().getSettingsFromFile(displayFolder, correction);
	if (settings != null) {
		gamma = new Calib_data(settings).mapSrcContentGamma(settings.panel_gamma);
		if (gamma == QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_CUSTOM) {
			int index = (int)Math.Round(settings.custom_panel_gamma * 10.0) - 17;
			gamma = (index >= 0 && index < __customPanelGammas.Length) ? __customPanelGammas[index] : QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN;
		}
	}
	if (gamma == QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN) {
		switch (correction) {
			case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
			case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
			case QDCMTYPES.Correction.HARDWARE_GM_HDR:
			case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
			case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
			case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
				gamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084;
				break;
			default:
				gamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2;
				break;
		}
	}
	return new QDCMTYPES.ItemUserPickGamma(gamma);
}
}
}
