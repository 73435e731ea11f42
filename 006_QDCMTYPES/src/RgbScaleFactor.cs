/*
 * Holds red, green and blue scale factors as doubles, each 0 by default. Copy overwrites all three
 * from another instance and throws if given null.
 */
namespace QDCMTYPES
{
    public class RgbScaleFactor
    {
        public double r = 0;
        public double g = 0;
        public double b = 0;

        public RgbScaleFactor(double rVal, double gVal, double bVal)
        {
            r = rVal;
            g = gVal;
            b = bVal;
        }
        public RgbScaleFactor()
        {
        }
        public void Copy(RgbScaleFactor other)
        {
            r = other.r;
            g = other.g;
            b = other.b;
        }
    }
}
