using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a signed fixed-point format: integer and fractional bit counts as two ints
/// (Module1.cje).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct PCCSignedFormat
{
}
