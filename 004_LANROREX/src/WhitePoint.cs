using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a white point: the colour temperature as a UINT16 at 0, then x and y doubles
/// at 8 and 16 (Module1.cjc).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct WhitePoint
{
}
