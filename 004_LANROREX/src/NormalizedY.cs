using System.Runtime.InteropServices;

/// <summary>
/// One normalised luminance sample of a grey ramp: the input level in 0..1 and its Y relative to
/// the peak (DCCM.Calibration.Normalize).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct NormalizedY
{
    public double level;
    public double Y;
}
