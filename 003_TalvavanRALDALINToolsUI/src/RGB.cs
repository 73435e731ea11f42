/*
 * Holds one red, green and blue triple as doubles, each starting at 1.0, which XYZ.ToRGB fills in.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    class RGB
    {
        public double R = 1.0;
        public double G = 1.0;
        public double B = 1.0;

        public void Set(double gammaR, double gammaG, double gammaB)
        {
            R = gammaR;
            G = gammaG;
            B = gammaB;
        }
    }
}
