namespace QDCMTYPES
{
    /// <summary>
    /// One row of a polynomial colour correction matrix: the constant c, the linear terms r, g, b,
    /// the squares rr, gg, bb, the cross terms rg, gb, rb and the cubic term rgb.
    /// </summary>
    public class PCCV
    {
        public double c;
        public double r;
        public double g;
        public double b;
        public double rr;
        public double gg;
        public double bb;
        public double rg;
        public double gb;
        public double rb;
        public double rgb;

        public PCCV Clone()
        {
            return (PCCV)this.MemberwiseClone();
        }
    }
}
