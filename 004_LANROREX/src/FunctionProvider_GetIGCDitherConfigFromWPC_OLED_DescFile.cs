namespace LANROREX {
/// <summary>
/// Holds no members yet.
/// </summary>
internal class FunctionProvider_GetIGCDitherConfigFromWPC_OLED_DescFile{
}
}
