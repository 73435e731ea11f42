using System;

namespace LANROREX
{
	/// <summary>
	/// This structure contains information about the measured Chromaticity and CIE DE Errors
	/// for a range of Color Data at a given spaced intervals.
	/// </summary>
	public class ChromaticityMeasurementAndDE00
	{
		#region Public Fields

		/// <summary>
		/// Each of the four chromaticity fields holds its own copy, made in the constructor, so
		/// later edits to the caller's objects do not change a stored result.
		/// </summary>
		public ColorData_xy referenceCIExy;		//Target Chromaticity in CIE xy representation
		public ColorData_uv referenceCIEuv;		//Target Chromaticity in CIE uv representation
		public ColorData_xy measuredCIExy;			//Measured Chromaticity in CIE xy representation
		public ColorData_uv measuredCIEuv;			//Measured Chromaticity in CIE uv representation
		public Double errorDE00;						//Error between Reference and Measured XYZ values using CIEDE2000 formula
		#endregion Public Fields

		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="refXy"></param>
		/// <param name="refUv"></param>
		/// <param name="measuredXy"></param>
		/// <param name="measuredUv"></param>
		/// <param name="de00"></param>
		public ChromaticityMeasurementAndDE00(ColorData_xy refXy, ColorData_uv refUv, ColorData_xy measuredXy, ColorData_uv measuredUv, Double de00)
		{
			// Every chromaticity argument must be non-null, because each one is cloned through a
			// copy constructor.
			referenceCIExy = new ColorData_xy(refXy);
			referenceCIEuv = new ColorData_uv(refUv);
			measuredCIExy = new ColorData_xy(measuredXy);
			measuredCIEuv = new ColorData_uv(measuredUv);
			errorDE00 = de00;
		}

		#endregion Ctors
	}
}
