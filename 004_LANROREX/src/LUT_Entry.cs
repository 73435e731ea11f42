using System.Runtime.InteropServices;

/// <summary>
/// One entry of a generated tone LUT: its index and its output value in 0..1
/// (DCCM.Calibration.GenerateLUT).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct LUT_Entry
{
    public int index;
    public double value;
}
