using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a chromaticity and luminance (x, y, Y): three doubles, 24 bytes; the code reads and writes it
/// through double pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct xyYData
{
}
