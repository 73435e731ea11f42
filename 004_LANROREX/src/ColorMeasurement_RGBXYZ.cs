/*
 * Pairs an RGB level of three unsigned integers with a measured X, Y, Z triple. The value
 * constructor takes X, Y, Z first and R, G, B after, the reverse of the field order.
 */
namespace LANROREX
{
	//Data struct to hold an RGB & XYZ quad
	public class ColorMeasurement_RGBXYZ
	{
		public ColorMeasurement_RGBXYZ(ColorMeasurement_RGBXYZ measurementData)
		{
			R = measurementData.R;
			G = measurementData.G;
			B = measurementData.B;
			X = measurementData.X;
			Y = measurementData.Y;
			Z = measurementData.Z;
		}

		public ColorMeasurement_RGBXYZ(double xVal, double yVal, double zVal, uint rVal, uint gVal, uint bVal)
		{
			R = rVal;
			G = gVal;
			B = bVal;
			X = xVal;
			Y = yVal;
			Z = zVal;
		}

		public ColorMeasurement_RGBXYZ()
		{
			R = 0;
			G = 0;
			B = 0;
			X = 0.0;
			Y = 0.0;
			Z = 0.0;
		}

		public uint R;
		public uint G;
		public uint B;
		public double X;
		public double Y;
		public double Z;
	}
}
