namespace LANROREX
{
	/// <summary>
	/// Data struct to hold an XYZ triple
	/// </summary>
	public class ColorData_XYZ
	{
		/// <summary>
		/// Asserts on a null point, but the reads below still run, so a null point throws in
		/// release builds too.
		/// </summary>
		public ColorData_XYZ(PointDouble3D point)
		{
			DBG.Assert(point != null, "Unexpected nullptr");
			X = point.X;
			Y = point.Y;
			Z = point.Z;
		}

		/// <summary>
		/// Copies the three channels into a new, independent triple.
		/// </summary>
		public ColorData_XYZ(ColorData_XYZ other)
		{
			X = other.X;
			Y = other.Y;
			Z = other.Z;
			DBG.Assert(other != null, "Empty handle");
		}

		public ColorData_XYZ(double xVal, double yVal, double zVal)
		{
			X = xVal;
			Y = yVal;
			Z = zVal;
		}

		public ColorData_XYZ()
		{
			X = 0.0;
			Y = 0.0;
			Z = 0.0;
		}

		/// <summary>
		/// Normalize the X, Y, & Z values by the provided normFactor.
		/// </summary>
		/// <param name="normFactor"> Factor to divide all the XYZ channels by </param>
		public ColorData_XYZ op_Division(double normFactor)
		{
			// The assert only flags zero. Division then yields infinities or NaN rather than
			// throwing, because these are doubles.
			DBG.Assert(normFactor != 0, "Normalization factor cannot be zero");

			// Returns a new triple and leaves this one unchanged. For example, (50, 100, 20) / 100
			// gives (0.5, 1.0, 0.2).
			return new ColorData_XYZ(X / normFactor, Y / normFactor, Z / normFactor);
		}

		/// <summary>
		/// Returns a new scaled triple. For example, (0.5, 1.0, 0.2) * 100 gives (50, 100, 20).
		/// </summary>
		public ColorData_XYZ op_Multiply(double multiplier)
		{
			return new ColorData_XYZ(X * multiplier, Y * multiplier, Z * multiplier);
		}

		public double X;
		public double Y;
		public double Z;
	}
}
