/*
 * Reads the IGC dither from the WPC_OLED correction's description through the shared reader, with
 * the correction fixed to WPC_OLED.
 */
namespace LANROREX {
/// <summary>
/// Static utility class
/// </summary>
internal class FunctionProvider_GetIGCDitherConfigFromWPC_OLED_DescFile{
public static QDCMTYPES.IGC_DITHERCONFIG GetIGCDitherConfigFromWPC_OLED_DescFile(string displayFolder) {
	return FunctionProvider_GetIGCDitherConfigFromDescFile.GetIGCDitherConfigFromDescFile(displayFolder, QDCMTYPES.Correction.WPC_OLED);
}
}
}
