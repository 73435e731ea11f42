/*
 * Holds a public x, y double pair, (0, 0) by default; the copy constructor reads both values from
 * another pair.
 */
namespace LANROREX
{
	public class ColorData_xy
	{
		public ColorData_xy(ColorData_xy colorDataXy)
		{
			x = colorDataXy.x;
			y = colorDataXy.y;
		}

		public ColorData_xy(double xVal, double yVal)
		{
			x = xVal;
			y = yVal;
		}

		public ColorData_xy()
		{
			x = 0.0;
			y = 0.0;
		}

		public double x;
		public double y;
	}
}
