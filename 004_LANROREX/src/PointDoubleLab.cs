/*
 * Holds one point as mutable L, a and b doubles, all set by its only constructor.
 */
namespace LANROREX
{
    public class PointDoubleLab
    {
        public double L;
        public double a;
        public double b;
        public PointDoubleLab(double valL, double vala, double valb)
        {
            L = valL;
            a = vala;
            b = valb;
        }
    }
}
