namespace LANROREX
{
	/// <summary>
	/// A source color paired with its prediction. The prediction starts as zero XYZ and zero DE00
	/// until filled in.
	/// </summary>
	public class ColorPredictionAndDE00
	{
		public ColorPredictionAndDE00(ColorData_RGB srcRGB)
		{
			sourceRGB = new ColorData_RGB(srcRGB);
			predictedXYZ = new ColorData_XYZ();
			predictedDE00 = 0.0;
		}

		public ColorData_RGB sourceRGB;
		public ColorData_XYZ predictedXYZ;
		public double predictedDE00;
	}
}
