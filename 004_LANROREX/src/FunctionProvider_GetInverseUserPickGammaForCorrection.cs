namespace LANROREX {
public class FunctionProvider_GetInverseUserPickGammaForCorrection{
/// <summary>
/// Maps a correction back to the gamma pick it was made for; userPick is not read, and channel
/// curve corrections return combo unchanged.
/// </summary>
public static QDCMTYPES.UserPickGamma GetInverseUserPickGammaForCorrection(QDCMTYPES.Correction correction, string displayFolder, QDCMTYPES.UserPickGamma userPick, QDCMTYPES.UserPickGamma
 combo) {
	switch (correction) {
		case QDCMTYPES.Correction.CombinationMatrix:
			return (QDCMTYPES.UserPickGamma.fma10);
		case QDCMTYPES.Correction.TcomRgbR:
		case QDCMTYPES.Correction.OSUrgbR:
		case QDCMTYPES.Correction.OSUrgbRaw:
		case QDCMTYPES.Correction.PowerCurve:
		case QDCMTYPES.Correction.ColorChartRendering:
			return combo;
		case QDCMTYPES.Correction.WhitePoint:
			// White point reads the pick back from its calibration source gamma file.
			return LANROREX.FunctionProvider_GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile.GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile(displayFolder);
		case QDCMTYPES.Correction.VendorSpecific1:
		case QDCMTYPES.Correction.IGC_DITHER:
		case QDCMTYPES.Correction.PanelReview_1:
		case QDCMTYPES.Correction.PanelReview_2:
			return (QDCMTYPES.UserPickGamma.fma10);
		case QDCMTYPES.Correction.GeneralMatrix:
		case QDCMTYPES.Correction.GM_DITHER:
		case QDCMTYPES.Correction.GM_DSC:
		case QDCMTYPES.Correction.GM_DSC_DIFF:
		case QDCMTYPES.Correction.GM_PARTIAL_BACKLIGHT_1:
		case QDCMTYPES.Correction.GM_PARTIAL_BACKLIGHT_2:
		case QDCMTYPES.Correction.GM_MPCC:
		case QDCMTYPES.Correction.GM_HWD:
		case QDCMTYPES.Correction.GM_TEMPORAL_DITHER:
		case QDCMTYPES.Correction.GM_VARIABLE_REFRESHRATE:
		case QDCMTYPES.Correction.GM_NORMAL:
		case QDCMTYPES.Correction.GM_LOWPOWER_NORMAL:
		case QDCMTYPES.Correction.GM_LOWPOWER_QUALITY:
		case QDCMTYPES.Correction.GM_HDR10:
		case QDCMTYPES.Correction.GM_DUAL_DSPP:
		case QDCMTYPES.Correction.GM_DITHER_RADIAL:
		case QDCMTYPES.Correction.GM_PPB:
		case QDCMTYPES.Correction.GM_PPB_1D:
		case QDCMTYPES.Correction.GM_PPB_3D:
		case QDCMTYPES.Correction.GM_QDENHANCER:
		case QDCMTYPES.Correction.GM_FULL_BACKLIGHT:
		case QDCMTYPES.Correction.GM_DC:
		case QDCMTYPES.Correction.GM_QSYNC:
		case QDCMTYPES.Correction.GM_QSYNC_AVR:
		case QDCMTYPES.Correction.GM_DALR:
		case QDCMTYPES.Correction.GM_DIRACSC:
		case QDCMTYPES.Correction.GM_MCB:
			// General matrix and all GM corrections read the pick from their GM description file,
			// unlike the forward mapping, which turns some picks into file names.
			return LANROREX.FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, correction).GetUserPickGamma();
		case QDCMTYPES.Correction.WPC_OLED:
			return LANROREX.FunctionProvider_GetPanelItemUserPickGammaFromWPC_OLED_DescFile.GetPanelItemUserPickGammaFromWPC_OLED_DescFile(displayFolder).GetUserPickGamma();
		default:
			break;
	}

	// Reached only for a correction not listed above; release builds then return the enum's zero
	// value.
	DBG.Assert(false);

	return default(QDCMTYPES.UserPickGamma);
}
}
}
