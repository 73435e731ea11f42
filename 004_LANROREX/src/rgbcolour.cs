/// <summary>
/// A 16-bit-per-channel colour, built from channel values or from a tone ramp and a level.
/// </summary>
internal partial struct rgbcolour
{
    internal ushort R;
    internal ushort G;
    internal ushort B;

    internal rgbcolour(ushort valR, ushort valG, ushort valB) : this()
    {
        R = valR;
        G = valG;
        B = valB;
    }

    internal rgbcolour(ToneRamp eRamp, ushort value) : this()
    {
        R = 0;
        G = 0;
        B = 0;
        switch (eRamp)
        {
            case ToneRamp.RED:
                R = value;
                break;
            case ToneRamp.GREEN:
                G = value;
                break;
            case ToneRamp.BLUE:
                B = value;
                break;
            case ToneRamp.GRAY:
                // For GRAY, all three channels get the same value. An unlisted ramp leaves the
                // colour black.
                B = value;
                G = value;
                R = value;
                break;
        }
    }
}
