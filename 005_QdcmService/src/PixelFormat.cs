namespace Talvavan.RALDALIN.Tools.Framework.Data
{
    /// <summary>
    /// Panel pixel formats that ItemPixelFormatRGB turns into per-channel colour depths. Numbered
    /// from 1 (888, which takes the default branch there, would be 3): ItemPixelFormatRGB is given
    /// the zero-based format index and adds one.
    /// </summary>
    public enum PixelFormat
    {
        RGB565 = 1,
        RGB666 = 2,
        RGB101010 = 4
    }
}
