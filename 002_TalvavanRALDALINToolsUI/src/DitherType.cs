namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Pattern of the panel dither.
    /// </summary>
    public enum DitherType
    {
        Interleave
    }
}
