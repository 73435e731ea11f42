namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Colour space of the content entering the display pipe.
    /// </summary>
    public enum PipeColorSpace
    {
        P3
    }
}
