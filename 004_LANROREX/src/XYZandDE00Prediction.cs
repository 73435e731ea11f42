namespace LANROREX
{
	/// <summary>
	/// Predicted XYZ with its DE00 value. The constructor copies the XYZ, so editing the source
	/// triple later leaves the prediction unchanged.
	/// </summary>
	public class XYZandDE00Prediction
	{
		public XYZandDE00Prediction(ColorData_XYZ dataXYZ, double de00)
		{
			predictedXYZ = new ColorData_XYZ(dataXYZ);
			predictedDE00 = de00;
		}

		public XYZandDE00Prediction()
		{
			predictedXYZ = new ColorData_XYZ();
			predictedDE00 = 0.0;
		}

		public ColorData_XYZ predictedXYZ;
		public double predictedDE00;
	}
}
