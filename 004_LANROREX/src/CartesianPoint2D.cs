using System;
using System.Linq;

namespace LANROREX
{
	/// <summary>
	/// This structure consists of X and Y components of a 2D point on the Cartesian Coordinate System.
	/// </summary>
	public class CartesianPoint2D
	{
		#region Public Fields

		/// <summary>
		/// A plain mutable pair with no range limits; the copy constructor gives an independent
		/// instance.
		/// </summary>
		public Double x;
		public Double y;

		#endregion Public Fields
		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="point">Input object to clone from</param>
		public CartesianPoint2D(CartesianPoint2D point)
		{
			// A null point throws NullReferenceException.
			x = point.x;
			y = point.y;
		}

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="valueX">Value X</param>
		/// <param name="valueY">Value Y</param>
		public CartesianPoint2D(Double valueX, Double valueY)
		{
			x = valueX;
			y = valueY;
		}

		/// <summary>
		/// Default Constructor
		/// </summary>
		public CartesianPoint2D()
		{
			x = 0.0;
			y = 0.0;
		}

		#endregion Ctors
	}
}
