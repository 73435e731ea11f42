namespace LANROREX {
/// <summary>
/// Holds no members yet.
/// </summary>
internal class FunctionProvider_GetIGCDitherConfigFromGMDescFile{
}
}
