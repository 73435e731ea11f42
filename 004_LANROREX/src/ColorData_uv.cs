using System;
using System.Linq;

namespace LANROREX
{
	/// <summary>
	/// The 2 element structure to represent the CIE uv data
	/// </summary>
	public class ColorData_uv
	{
		#region Public Fields

		public Double u;
		public Double v;

		#endregion
		#region Ctors

		/// <summary>
		/// Default parameterized constructor
		/// </summary>
		/// <param name="colorDataUv">Input object to clone from</param>
		public ColorData_uv(ColorData_uv colorDataUv)
		{
			// Copies the values, so the new object does not share state with the source; a null
			// source throws NullReferenceException.
			u = colorDataUv.u;
			v = colorDataUv.v;
		}

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="uVal">Value U</param>
		/// <param name="vVal">Value V</param>
		public ColorData_uv(Double uVal, Double vVal)
		{
			u = uVal;
			v = vVal;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public ColorData_uv()
		{
			// A new instance starts at u = 0, v = 0, the same as the field defaults.
			u = 0.0;
			v = 0.0;
		}

		#endregion
	}
}
