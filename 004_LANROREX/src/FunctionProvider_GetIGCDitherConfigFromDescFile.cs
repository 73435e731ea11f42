namespace LANROREX {
/// <summary>
/// A correction's description is the settings its calibration was made with, kept in the
/// correction's calibration file (PathFileBldr.CalibrationFile, written by
/// CalibrationDatabase.saveCorrectionInfoToFile): content_gamma is the source gamma,
/// panel_gamma (with custom_panel_gamma) the panel gamma, content_dither_strength the IGC dither,
/// ditherConfig the panel dither.
/// </summary>
internal class FunctionProvider_GetIGCDitherConfigFromDescFile{
/// <summary>
/// The IGC dither of the correction's description: content_dither_strength, a negative strength
/// meaning dither off. A correction with no description gets the default, on at strength 4.
/// </summary>
internal static QDCMTYPES.IGC_DITHERCONFIG GetIGCDitherConfigFromDescFile(string displayFolder, QDCMTYPES.Correction correction) {
	Settings settings = new CalibrationDatabase().getSettingsFromFile(displayFolder, correction);
	if (settings == null) {
		return new QDCMTYPES.IGC_DITHERCONFIG(true, IGC_DITHER_STRENGTH.DEFAULT);
	}
	if (settings.content_dither_strength < 0) {
		return new QDCMTYPES.IGC_DITHERCONFIG(false, IGC_DITHER_STRENGTH.DEFAULT);
	}
	return new QDCMTYPES.IGC_DITHERCONFIG(true, (uint)settings.content_dither_strength);
}
}
}
