using System.Runtime.InteropServices;

/// <summary>
/// Native layout of a tristimulus value (X, Y, Z): three doubles, 24 bytes; the code reads and writes it
/// through double pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct XYZ
{
}
