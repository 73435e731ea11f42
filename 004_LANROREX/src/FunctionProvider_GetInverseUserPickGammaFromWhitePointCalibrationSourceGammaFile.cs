namespace LANROREX {
/// <summary>
/// Holds no members yet.
/// </summary>
public class FunctionProvider_GetInverseUserPickGammaFromWhitePointCalibrationSourceGammaFile{
}
}
