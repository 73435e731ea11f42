namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// WhitePointCalibration.SetUseCase values. WP: measured primaries as XYZ with panel gamma 2.2.
    /// </summary>
    enum WP_USE_CASE
    {
        WP = 2,
    }
}
