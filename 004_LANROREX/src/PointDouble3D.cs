/*
 * A mutable 3-D point of doubles. Copy overwrites this point's coordinates from another point in
 * place, so no new object is made.
 */
namespace LANROREX
{
    public class PointDouble3D
    {
        public double X;
        public double Y;
        public double Z;

        public PointDouble3D(double xVal, double yVal, double zVal)
        {
            X = xVal;
            Y = yVal;
            Z = zVal;
        }

        public PointDouble3D()
        {
            X = 0.0;
            Y = 0.0;
            Z = 0.0;
        }

        public void Copy(PointDouble3D other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }
    }
}
