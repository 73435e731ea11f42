using System;

namespace LANROREX
{
	/// <summary>
	/// This structure consists of a 3x3 matrix of conversion coefficients to convert between RGB and XYZ colorspaces.
	/// </summary>
	public class ConversionCoeffsRGBXYZ
	{
		#region Public Fields

		/// <summary>
		/// The two matrices are expected to be inverses of each other, but only their 3x3 shape is
		/// checked.
		/// </summary>
		public Double[,] XYZtoRGB_3x3;
		public Double[,] RGBtoXYZ_3x3;

		#endregion Public Fields

		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="coeffsXYZtoRGB">A 3x3 matrix of conversion coefficients in the range 0.0..1.0 to convert XYZ to RGB</param>
		/// <param name="coeffsRGBtoXYZ">A 3x3 matrix of conversion coefficients in the range 0.0..1.0 to convert RGB to XYZ</param>
		public ConversionCoeffsRGBXYZ(Double[,] coeffsXYZtoRGB, Double[,] coeffsRGBtoXYZ)
		{
			// Only the dimensions are asserted, and the arrays are kept by reference, so a later
			// change to the caller's arrays changes this object too.
			DBG.Assert((coeffsXYZtoRGB.GetLength(0) == 3 && coeffsXYZtoRGB.GetLength(1) == 3 && coeffsRGBtoXYZ.GetLength(0) == 3 && coeffsRGBtoXYZ.GetLength(1) == 3), "Invalid conversion matrices");
			XYZtoRGB_3x3 = coeffsXYZtoRGB;
			RGBtoXYZ_3x3 = coeffsRGBtoXYZ;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public ConversionCoeffsRGBXYZ()
		{
			// The default gives two zero-filled 3x3 matrices, which cannot convert colors until
			// they are filled in.
			XYZtoRGB_3x3 = new Double[3, 3];
			RGBtoXYZ_3x3 = new Double[3, 3];
		}

		#endregion Ctors
	}
}
