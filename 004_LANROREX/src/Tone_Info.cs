using System.Runtime.InteropServices;

/// <summary>
/// The tone a probe is asked to measure, as Module1.InitToneInfo lays it out: the iteration count
/// at 0, the colour at 4 and the brightness (in percent) at 12. The tone's code values follow at
/// 16; a probe that simulates its readings computes them from these.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public partial struct Tone_Info
{
    [FieldOffset(0)] public int iters;
    [FieldOffset(4)] public colour_functions tone;
    [FieldOffset(12)] public int brightness;
    [FieldOffset(16)] internal rgbcolour colour;

    internal Tone_Info(int iters, colour_functions tone, int brightness) : this()
    {
        this.iters      = iters;
        this.tone       = tone;
        this.brightness = brightness;
        this.colour     = new rgbcolour((ToneRamp)tone, (ushort)brightness);
    }

    /// <summary>
    /// A tone of any colour, given as code values, with the defaults Module1.InitToneInfo sets.
    /// </summary>
    internal Tone_Info(ushort r, ushort g, ushort b) : this(-1, colour_functions.GRAY, 100)
    {
        this.colour = new rgbcolour(r, g, b);
    }
}
