using System.Runtime.InteropServices;

/// <summary>
/// Native layout of one reference datum (RGB or XYZ): three doubles, 24 bytes; the code reads and writes it
/// through double pointers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct refData
{
}
