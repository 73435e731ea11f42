using System;

namespace LANROREX
{
	/// <summary>
	/// This structure contains information about the measured CIE XYZ and CIE DE Errors
	/// for a range of RGB ColorData at a given spaced intervals.
	/// </summary>
	public class ColorMeasurementAndDE00
	{
		#region Public Fields

		/// <summary>
		/// The reference and measured chromaticity fields can be null when the short constructor is
		/// used, so check them before reading.
		/// </summary>
		public ColorData_RGB sourceRGB;								//Input Source RGB data
		public ColorData_XYZ measuredXYZ;							//Measured output XYZ values
		public ColorData_xy referenceCIExy;						//The target Chromaticity in CIE xy representation
		public ColorData_uv referenceCIEuv;						//The target Chromaticity in CIE uv representation
		public ColorData_xy measuredCIExy;							//The measured Chromaticity in CIE xy representation
		public ColorData_uv measuredCIEuv;							//The measured Chromaticity in CIE uv representation
		public Double errorDE00;									//Error between Reference and Measured XYZ values using CIEDE2000 formula
		#endregion Public Fields

		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="srcRGB">Source RGB data</param>
		/// <param name="meaXYZ">Measured XYZ data</param>
		/// <param name="de00">DE00 value</param>
		public ColorMeasurementAndDE00(ColorData_RGB srcRGB, ColorData_XYZ meaXYZ, Double de00)
		{
			sourceRGB = new ColorData_RGB(srcRGB);
			measuredXYZ = new ColorData_XYZ(meaXYZ);
			// The short form records only RGB, XYZ and DE00; any chromaticity fields must be
			// filled in by the caller later.
			referenceCIExy = measuredCIExy = null;
			referenceCIEuv = measuredCIEuv = null;
			errorDE00 = de00;
		}

		/// <summary>
		/// A parameterized constructor
		/// </summary>
		/// <param name="srcRGB">The source RGB data</param>
		/// <param name="meaXYZ">The measured XYZ data</param>
		/// <param name="refXy">The target Chromaticity in CIE xy representation</param>
		/// <param name="refUv">The target Chromaticity in CIE uv representation</param>
		/// <param name="measuredXy">The measured Chromaticity in CIE xy representation</param>
		/// <param name="measuredUv">The measured Chromaticity in CIE uv representation</param>
		/// <param name="de00">Error between Reference and Measured XYZ values using CIEDE2000 formula</param>
		public ColorMeasurementAndDE00(ColorData_RGB srcRGB, ColorData_XYZ meaXYZ, ColorData_xy refXy, ColorData_uv refUv, ColorData_xy measuredXy, ColorData_uv measuredUv, Double de00)
		{
			// All six objects are cloned, so every argument must be non-null.
			sourceRGB = new ColorData_RGB(srcRGB);
			measuredXYZ = new ColorData_XYZ(meaXYZ);
			referenceCIExy = new ColorData_xy(refXy);
			referenceCIEuv = new ColorData_uv(refUv);
			measuredCIExy = new ColorData_xy(measuredXy);
			measuredCIEuv = new ColorData_uv(measuredUv);
			errorDE00 = de00;
		}

		#endregion Ctors
	}
}
