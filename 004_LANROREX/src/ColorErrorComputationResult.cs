using System;

namespace LANROREX
{
	/// <summary>
	/// This structure holds the result of color error computation after measurement.
	/// </summary>
	public class ColorErrorComputationResult
	{
		#region Public Fields

		/// <summary>
		/// The first constructor defaults to sRGB with a null targetWP, so readers must allow for a
		/// missing white point.
		/// </summary>
		public QDCMTYPES.Gamut targetGamut;
		public ColorData_xy targetWP;
		public int numColorData;
		public Double maxDE00;
		public Double minDE00;
		public Double avgDE00;
		/// <summary>
		/// Sized to numColorData but holds null elements until filled; the max, min and avg values
		/// stay 0 until the caller sets them.
		/// </summary>
		public ColorMeasurementAndDE00[] colorMeasurementsAndDE00;

		#endregion Public Fields
		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="nColorData">The number of elements in the array of measured color data and DE00 value.</param>
		public ColorErrorComputationResult(int nColorData)
		{
			targetGamut = QDCMTYPES.Gamut.SRGB;
			targetWP = null;
			numColorData = nColorData;
			// A negative nColorData throws OverflowException here; zero gives an empty array.
			colorMeasurementsAndDE00 = new ColorMeasurementAndDE00[nColorData];
			maxDE00 = minDE00 = avgDE00 = 0.0;
		}

		/// <summary>
		/// A parameterized constructor
		/// </summary>
		/// <param name="tgtGamut">The target gamut</param>
		/// <param name="tgtWP">The target WP</param>
		/// <param name="nColorData">The number of elements in the array of measured color data and DE00 value.</param>
		public ColorErrorComputationResult(QDCMTYPES.Gamut tgtGamut, ColorData_xy tgtWP, int nColorData)
		{
			targetGamut = tgtGamut;
			// Stored by reference, not cloned, unlike the measurement classes.
			targetWP = tgtWP;
			numColorData = nColorData;
			colorMeasurementsAndDE00 = new ColorMeasurementAndDE00[nColorData];
			maxDE00 = minDE00 = avgDE00 = 0.0;
		}

		#endregion Ctors
	}
}
