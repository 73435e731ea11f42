/*
 * Holds one chromaticity pair as public mutable fields, which the constructor sets together.
 */
namespace Talvavan.RALDALIN.Tools.CIE
{
    /// <summary>
    /// CIE 1931 chromaticity coordinates.
    /// </summary>
    public class Cie31xy
    {
        public double x;
        public double y;

        public Cie31xy(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
