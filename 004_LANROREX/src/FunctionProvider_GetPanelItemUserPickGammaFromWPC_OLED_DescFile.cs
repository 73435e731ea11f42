/*
 * Reads the WPC_OLED correction's panel gamma pick through the GM description reader, which falls
 * back to 2.2 when no pick is found.
 */
namespace LANROREX {
/// <summary>
/// Static utility class
/// </summary>
public class FunctionProvider_GetPanelItemUserPickGammaFromWPC_OLED_DescFile{
public static QDCMTYPES.ItemUserPickGamma GetPanelItemUserPickGammaFromWPC_OLED_DescFile(string displayFolder) {
	return FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(displayFolder, QDCMTYPES.Correction.WPC_OLED);
}
}
}
