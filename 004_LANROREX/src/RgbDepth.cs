using System.Runtime.InteropServices;

/// <summary>
/// Native layout of per-channel bit depths: three ints R, G, B (Module1.cjb, RgbBitDepth.ToRgbDepth).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct RgbDepth
{
    public int r;
    public int g;
    public int b;
}
