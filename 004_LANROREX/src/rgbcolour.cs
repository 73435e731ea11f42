/// <summary>
/// A 16-bit-per-channel colour, built from channel values or from a tone ramp and a level.
/// </summary>
internal partial struct rgbcolour
{
    internal ushort R;
    internal ushort G;
    internal ushort B;
}
