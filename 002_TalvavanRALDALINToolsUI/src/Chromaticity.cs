namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A point on the CIE 1931 xy diagram.
    /// </summary>
    public class Chromaticity
    {
        public float x;
        public float y;
    }
}
