/*
 * Chooses a UserPickGamma for a correction by switching on its group. DEFAULT and the fixed-linear
 * corrections return linear, and the channel-curve corrections return the caller's combo pick
 * unchanged. WhitePoint reads the white point calibration's content_gamma. The GM corrections and
 * WPC_OLED read the panel gamma from their description file. A correction in no group trips a
 * debug assert and falls through to the enum's zero value.
 */
namespace LANROREX {
public class FunctionProvider_GetInverseUserPickGammaForCorrection{
public static QDCMTYPES.UserPickGamma GetInverseUserPickGammaForCorrection(QDCMTYPES.Correction correction, string displayFolder, QDCMTYPES.UserPickGamma userPick, QDCMTYPES.UserPickGamma
 combo) {
	// A correction that gets no case here reaches the assert below, so a new correction needs its
	// own case.
	switch (correction) {
		case QDCMTYPES.Correction.DEFAULT:
			return (QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);
		case QDCMTYPES.Correction.TcomRgbR:
		case QDCMTYPES.Correction.OSUrgbR:
		case QDCMTYPES.Correction.OSUrgbRaw:
		case QDCMTYPES.Correction.PowerCurve:
		case QDCMTYPES.Correction.ColorChartRendering:
			// The caller's combo value is returned as it is, and no file is read.
			return combo;
		case QDCMTYPES.Correction.WhitePoint:
			// Gives 2.2 when there is no white point calibration or when its source gamma is
			// custom.
			return LANROREX.FunctionProvider_GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile.GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile(displayFolder);
		case QDCMTYPES.Correction.CUSTOM_WP:
		case QDCMTYPES.Correction.HPD_PANEL_WIEBE:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
			return (QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);
		case QDCMTYPES.Correction.AMOLED_3D_LUT:
		case QDCMTYPES.Correction.HARDWARE_GM:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
		case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
		case QDCMTYPES.Correction.GM_PPB_3D:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
		case QDCMTYPES.Correction.HARDWARE_GM_HDR:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
		case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
		case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
		case QDCMTYPES.Correction.GM_MCB:
			// Reads panel_gamma from this correction's own description. Without one, the HDR
			// corrections get ST 2084 and the rest get 2.2.
			return LANROREX.FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, correction).GetUserPickGamma();
		case QDCMTYPES.Correction.WPC_OLED:
			// The same reader with the correction fixed to WPC_OLED. WPC_OLED is not an HDR case
			// there, so its fallback is 2.2.
			return LANROREX.FunctionProvider_GetPanelItemUserPickGammaFromWPC_OLED_DescFile.GetPanelItemUserPickGammaFromWPC_OLED_DescFile(displayFolder).GetUserPickGamma();
		default:
			break;
	}

	// Reached only for a correction that no case lists. If the assert returns, the caller gets
	// default(UserPickGamma), the enum's zero value, rather than an error.
	DBG.Assert(false);

	return default(QDCMTYPES.UserPickGamma);
}
}
}
