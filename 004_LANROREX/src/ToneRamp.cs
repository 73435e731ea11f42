/// <summary>
/// The channel a tone ramp drives: one primary or all three (grey).
/// </summary>
public enum ToneRamp
{
    RED,
    GREEN,
    BLUE,
    GRAY
}
