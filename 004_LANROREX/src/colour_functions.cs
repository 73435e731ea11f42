/// <summary>
/// The colour a measured tone shows: one primary at the tone's level or grey (Module1.InitToneInfo
/// defaults to GRAY).
/// </summary>
public enum colour_functions
{
    RED,
    GREEN,
    BLUE,
    GRAY
}
