using System.Runtime.InteropServices;

/// <summary>
/// The tone a probe is asked to measure, as Module1.InitToneInfo lays it out: the iteration count
/// at 0, the colour at 4 and the brightness (in percent) at 12.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public partial struct Tone_Info
{
    [FieldOffset(0)] public int iters;
    [FieldOffset(4)] public colour_functions tone;
    [FieldOffset(12)] public int brightness;

    internal Tone_Info(int iters, colour_functions tone, int brightness) : this()
    {
        this.iters      = iters;
        this.tone       = tone;
        this.brightness = brightness;
    }
}
