namespace LANROREX
{
    /// <summary>
    /// Colour space the test-pattern app renders in (ADB.TPGApp).
    /// </summary>
    public enum ColorSpace
    {
        COLOR_SPACE_SRGB = 0,
        COLOR_SPACE_P3 = 1
    }
}
