using System.Runtime.InteropServices;

/// <summary>
/// Native layout of the conversion coefficients: XYZ to RGB in doubles 0-8 and RGB to XYZ in
/// doubles 9-17, both row-major (Module1.ToLegacyCoeffs). Y_coeffs is the Y row of RGB to XYZ.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 144)]
public unsafe struct RgbXyzConversCoeffs
{
    [FieldOffset(96)] public fixed double Y_coeffs[3];
}
