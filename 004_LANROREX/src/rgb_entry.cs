using System.Runtime.InteropServices;

/// <summary>
/// One gamut-map entry of the display API: input R, G, B then output R, G, B, six ints
/// (Module1.CopyGamutMapEntries).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct rgb_entry
{
}
