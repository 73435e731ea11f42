/*
 * Hands a GM correction to the shared description reader, so its IGC dither comes from
 * content_dither_strength.
 */
namespace LANROREX {
/// <summary>
/// Static utility class
/// </summary>
internal class FunctionProvider_GetIGCDitherConfigFromGMDescFile{
public static QDCMTYPES.IGC_DITHERCONFIG GetIGCDitherConfigFromGMDescFile(string displayFolder, QDCMTYPES.Correction correction) {
	return FunctionProvider_GetIGCDitherConfigFromDescFile.GetIGCDitherConfigFromDescFile(displayFolder, correction);
}
}
}
