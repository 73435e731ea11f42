using System;

namespace LANROREX
{
	/// <summary>
	/// This structure contains the data values for CIE L*a*b* color space. Source type (Reference/Measured) needs to be tagged externally.
	/// </summary>
	public class ColorData_Lab
	{
		#region Public Fields

		/// <summary>
		/// The stated ranges are documentation only; the constructors store any value without
		/// clamping.
		/// </summary>
		public Double L;				//Value for L dimension in the range 0..100
		public Double a;				//Value for a* dimension in the range -128..+127
		public Double b;				//Value for b* dimension in the range -128..+127

		#endregion Public Fields

		#region Ctors

		/// <summary>
		/// Default parameterized constructor
		/// </summary>
		/// <param name="Lval">Value L</param>
		/// <param name="Aval">Value a</param>
		/// <param name="Bval">Value b</param>
		public ColorData_Lab(Double Lval, Double Aval, Double Bval)
		{
			L = Lval;
			a = Aval;
			b = Bval;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public ColorData_Lab()
		{
			// The default is black: L = 0 with a = b = 0.
			L = 0.0;
			a = 0.0;
			b = 0.0;
		}

		#endregion Ctors
	}
}
