namespace Talvavan.RALDALIN.Tools.CIE
{
    /// <summary>
    /// CIE 1931 tristimulus values. Built from a chromaticity, it holds the colour at Y = 1.
    /// </summary>
    public class CieXYZ
    {
        public CieXYZ(double x, double y)
        {
            X = x / y;
            Y = 1.0;
            Z = (1.0 - x - y) / y;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
