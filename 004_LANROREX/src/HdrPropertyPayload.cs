using System.Runtime.InteropServices;

/// <summary>
/// Native layout of an HDR property payload: its length at 0, the property at 4 and the 64-bit
/// payload address at 8 (Module1.InitHdrPropertyPayload).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct HdrPropertyPayload
{
}
