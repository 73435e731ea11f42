/*
 * A mutable pair of float coordinates; the parameterless constructor starts at (0, 0).
 */
namespace LANROREX
{
    public class PointFloat
    {
        public float X;
        public float Y;

        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        public PointFloat()
        {
            X = 0.0f;
            Y = 0.0f;
        }
    }
}
