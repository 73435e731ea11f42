using System.Runtime.InteropServices;

/// <summary>
/// Native layout of one measurement: three 32-bit levels at 0, 4 and 8, then X, Y, Z doubles at 16,
/// 24 and 32 (Module1.ToXyzMeasurement); 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 40)]
public struct XYZ_Measurement
{
    [FieldOffset(16)] public double X;
    [FieldOffset(24)] public double Y;
    [FieldOffset(32)] public double Z;
}
