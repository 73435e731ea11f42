/*
 * Copies color values between managed color objects and raw unmanaged records by writing and
 * reading doubles and ints at fixed byte offsets, and back again. It also searches measurement
 * arrays, maps patch-set values to counts and names, and interpolates target RGB values from a
 * measured tone curve. The low-level helpers near the end manage ref-counted vector and matrix
 * records, where each record holds a data pointer, a count cell, a dimension and an element
 * pointer as 32-bit slots. The DEBUG symbol is defined so that the System.Diagnostics.Debug.Assert
 * call in ToString is compiled in.
 */
#define DEBUG

using System;
using LANROREX;

internal partial class Module1
{
	/// <summary>
	/// Each refData record is 24 bytes, three doubles in R, G, B order, so the caller must supply a
	/// buffer of sizeRefDataArray contiguous records whose count matches the managed array length.
	/// </summary>
	internal static unsafe void ToRefData(ColorData_RGB[] rgbDataArray, refData* refDataArray, uint sizeRefDataArray)
	{
		DBG.Assert(rgbDataArray != null && refDataArray != null, "Empty handle or pointer");
		DBG.Assert((int)sizeRefDataArray == rgbDataArray.Length, "Mismatching color data entry sizes");
		refData* refDatum = refDataArray;
		for (uint index = 0u; index < sizeRefDataArray; index++)
		{
			ToRefDatum(rgbDataArray[(int)index], refDatum);
			// Step forward 24 bytes, one three-double record, to the next target.
			refDatum = (refData*)((byte*)refDatum + 24);
		}
	}

	/// <summary>
	/// Writes R, G and B as doubles at byte offsets 0, 8 and 16 of the record.
	/// </summary>
	internal unsafe static void ToRefDatum(ColorData_RGB rgbDatum, refData* refDatum)
	{
		bool arg = rgbDatum != null && refDatum != null;
		LANROREX.DBG.Assert(arg, "Empty handle or pointer");
		*(double*)refDatum = rgbDatum.R;
		*(double*)((IntPtr)refDatum + 8) = rgbDatum.G;
		*(double*)((IntPtr)refDatum + 16) = rgbDatum.B;
	}

	/// <summary>
	/// Uses the same three-double layout as the RGB overload, with X, Y, Z in slots 0, 1, 2.
	/// </summary>
	internal static unsafe void ToRefDatum(ColorData_XYZ xyzDatum, refData* refDatum)
	{
		DBG.Assert(xyzDatum != null && refDatum != null, "Empty handle or pointer");
		double* target = (double*)refDatum;
		target[0] = xyzDatum.X;
		target[1] = xyzDatum.Y;
		target[2] = xyzDatum.Z;
	}

	internal static unsafe void ToRefData(ColorData_XYZ[] xyzDataArray, refData* refDataArray, uint sizeRefDataArray)
	{
		DBG.Assert(xyzDataArray != null && refDataArray != null, "Empty handle or pointer");
		DBG.Assert((int)sizeRefDataArray == xyzDataArray.Length, "Mismatching color data entry sizes");
		refData* refDatum = refDataArray;
		for (uint index = 0u; index < sizeRefDataArray; index++)
		{
			ToRefDatum(xyzDataArray[(int)index], refDatum);
			refDatum = (refData*)((byte*)refDatum + 24);
		}
	}

	/// <summary>
	/// The source must be sizeRefDataArray rows by exactly 3 columns; each row becomes one
	/// contiguous three-double record.
	/// </summary>
	internal static unsafe void ToRefData(double[,] arrayData, refData* refDataArray, uint sizeRefDataArray)
	{
		DBG.Assert(arrayData != null && refDataArray != null, "Empty handle or pointer");
		DBG.Assert(arrayData.GetLength(0) == (int)sizeRefDataArray && arrayData.GetLength(1) == 3, "Invalid dimension");
		double* target = (double*)refDataArray;
		for (uint index = 0u; index < sizeRefDataArray; index++)
		{
			target[0] = arrayData[(int)index, 0];
			target[1] = arrayData[(int)index, 1];
			target[2] = arrayData[(int)index, 2];
			// Advancing a double pointer by 3 moves 24 bytes, one record.
			target += 3;
		}
	}

	/// <summary>
	/// The legacy RGB record has the same three-double layout as refData.
	/// </summary>
	internal static unsafe void ToLegacyDatum(ColorData_RGB newDatum, RGBData* legacyDatum)
	{
		DBG.Assert(newDatum != null && legacyDatum != null, "Empty handle or pointer");
		double* target = (double*)legacyDatum;
		target[0] = newDatum.R;
		target[1] = newDatum.G;
		target[2] = newDatum.B;
	}

	internal static unsafe void ToLegacyData(ColorData_RGB[] newData, RGBData* legacyData, uint sizeLegacyData)
	{
		DBG.Assert(newData != null && legacyData != null, "Empty handle or pointer");
		DBG.Assert((int)sizeLegacyData == newData.Length, "Mismatching color data entry sizes");
		RGBData* legacyDatum = legacyData;
		for (uint index = 0u; index < sizeLegacyData; index++)
		{
			ToLegacyDatum(newData[(int)index], legacyDatum);
			legacyDatum = (RGBData*)((byte*)legacyDatum + 24);
		}
	}

	/// <summary>
	/// The legacy block is 18 doubles: indexes 0 to 8 hold XYZtoRGB row by row, and indexes 9 to 17
	/// hold RGBtoXYZ row by row. For example, RGBtoXYZ[1,2] lands at 12 + 2 = 14.
	/// </summary>
	internal static unsafe void ToLegacyCoeffs(ConversionCoeffsRGBXYZ coeffs, RgbXyzConversCoeffs* legacyCoeffs)
	{
		DBG.Assert(coeffs != null && legacyCoeffs != null, "Empty handle or pointer");
		double* legacy = (double*)legacyCoeffs;
		for (int column = 0; column < 3; column++)
		{
			legacy[9 + column] = coeffs.RGBtoXYZ_3x3[0, column];
			legacy[12 + column] = coeffs.RGBtoXYZ_3x3[1, column];
			legacy[15 + column] = coeffs.RGBtoXYZ_3x3[2, column];
			legacy[column] = coeffs.XYZtoRGB_3x3[0, column];
			legacy[3 + column] = coeffs.XYZtoRGB_3x3[1, column];
			legacy[6 + column] = coeffs.XYZtoRGB_3x3[2, column];
		}
	}

	/// <summary>
	/// Returns an n-by-3 matrix with one row per color; an empty input yields a 0-by-3 array.
	/// </summary>
	internal static double[,] ToArray2D(ColorData_RGB[] colorData)
	{
		DBG.Assert(colorData != null, "Empty color data");
		double[,] array = new double[colorData.Length, 3];
		for (int index = 0; index < colorData.Length; index++)
		{
			array[index, 0] = colorData[index].R;
			array[index, 1] = colorData[index].G;
			array[index, 2] = colorData[index].B;
		}
		return array;
	}

	internal static double[,] ToArray2D(ColorData_XYZ[] colorData)
	{
		DBG.Assert(colorData != null, "Empty color data");
		double[,] array = new double[colorData.Length, 3];
		for (int index = 0; index < colorData.Length; index++)
		{
			array[index, 0] = colorData[index].X;
			array[index, 1] = colorData[index].Y;
			array[index, 2] = colorData[index].Z;
		}
		return array;
	}

	/// <summary>
	/// Reads three consecutive doubles as R, G, B into a new managed object.
	/// </summary>
	internal static unsafe ColorData_RGB FromRgbDatum(RGBData* rgbData)
	{
		DBG.Assert(rgbData != null, "Empty pointer");
		double* source = (double*)rgbData;
		return new ColorData_RGB(source[0], source[1], source[2]);
	}

	internal static unsafe ColorData_RGB[] FromRgbData(RGBData* rgbDataArray, uint sizeRgbDataArray)
	{
		DBG.Assert(rgbDataArray != null, "Empty pointer");
		// The result has exactly sizeRgbDataArray entries; a size of zero gives an empty array.
		ColorData_RGB[] array = new ColorData_RGB[(int)sizeRgbDataArray];
		RGBData* rgbDatum = rgbDataArray;
		for (uint index = 0u; index < sizeRgbDataArray; index++)
		{
			array[(int)index] = FromRgbDatum(rgbDatum);
			rgbDatum = (RGBData*)((byte*)rgbDatum + 24);
		}
		return array;
	}

	internal static unsafe ColorData_XYZ FromXyzDatum(XYZ* xyzData)
	{
		DBG.Assert(xyzData != null, "Empty pointer");
		double* source = (double*)xyzData;
		return new ColorData_XYZ(source[0], source[1], source[2]);
	}

	internal static unsafe ColorData_XYZ[] FromXyzData(XYZ* xyzDataArray, uint sizeXyzDataArray)
	{
		DBG.Assert(xyzDataArray != null, "Empty pointer");
		ColorData_XYZ[] array = new ColorData_XYZ[(int)sizeXyzDataArray];
		XYZ* xyzDatum = xyzDataArray;
		for (uint index = 0u; index < sizeXyzDataArray; index++)
		{
			array[(int)index] = FromXyzDatum(xyzDatum);
			xyzDatum = (XYZ*)((byte*)xyzDatum + 24);
		}
		return array;
	}

	/// <summary>
	/// Reads columns 0 to 2 of each row, so each row needs at least three columns; further columns
	/// are ignored.
	/// </summary>
	internal static ColorData_RGB[] ToRgbArray(double[,] generic2DArray)
	{
		DBG.Assert(generic2DArray != null, "Empty pointer");
		ColorData_RGB[] array = new ColorData_RGB[generic2DArray.GetLength(0)];
		for (int index = 0; index < generic2DArray.GetLength(0); index++)
		{
			array[index] = new ColorData_RGB(generic2DArray[index, 0], generic2DArray[index, 1], generic2DArray[index, 2]);
		}
		return array;
	}

	internal static ColorData_XYZ[] ToXyzArray(double[,] generic2DArray)
	{
		DBG.Assert(generic2DArray != null, "Empty pointer");
		ColorData_XYZ[] array = new ColorData_XYZ[generic2DArray.GetLength(0)];
		for (int index = 0; index < generic2DArray.GetLength(0); index++)
		{
			array[index] = new ColorData_XYZ(generic2DArray[index, 0], generic2DArray[index, 1], generic2DArray[index, 2]);
		}
		return array;
	}

	/// <summary>
	/// Copies the two chromaticity coordinates unchanged into a plain 2D point.
	/// </summary>
	internal static CartesianPoint2D ToCartesianPoint(ColorData_xy xyData)
	{
		DBG.Assert(xyData != null, "Empty input data");
		return new CartesianPoint2D(xyData.x, xyData.y);
	}

	internal static CartesianPoint2D ToCartesianPoint(ColorData_uv uvData)
	{
		DBG.Assert(uvData != null, "Empty input data");
		return new CartesianPoint2D(uvData.u, uvData.v);
	}

	internal static CartesianPoint2D[] ToCartesianPoints(ColorData_xy[] xyArray)
	{
		DBG.Assert(xyArray != null, "Empty input array");
		int count = xyArray.Length;
		CartesianPoint2D[] array = new CartesianPoint2D[count];
		for (int index = 0; index < count; index++)
		{
			array[index] = ToCartesianPoint(xyArray[index]);
		}
		return array;
	}

	internal static CartesianPoint2D[] ToCartesianPoints(ColorData_uv[] uvArray)
	{
		DBG.Assert(uvArray != null, "Empty input array");
		int count = uvArray.Length;
		CartesianPoint2D[] array = new CartesianPoint2D[count];
		for (int index = 0; index < count; index++)
		{
			array[index] = ToCartesianPoint(uvArray[index]);
		}
		return array;
	}

	/// <summary>
	/// A null input trips the assertion and returns null rather than throwing.
	/// </summary>
	internal static ColorData_xy ToColorDataXy(CartesianPoint2D pointData)
	{
		if (pointData == null)
		{
			DBG.Assert(false, "Empty input data");
			return null;
		}
		return new ColorData_xy(pointData.x, pointData.y);
	}

	internal static ColorData_uv ToColorDataUv(CartesianPoint2D pointData)
	{
		if (pointData == null)
		{
			DBG.Assert(false, "Empty input data");
			return null;
		}
		return new ColorData_uv(pointData.x, pointData.y);
	}

	/// <summary>
	/// XYZ_Measurement is 40 bytes: R, G, B as 32-bit ints at offsets 0, 4 and 8, bytes 12 to 15
	/// are left untouched, and X, Y, Z are doubles at 16, 24 and 32.
	/// </summary>
	internal static unsafe void ToXyzMeasurement(ColorMeasurement_RGBXYZ colorMeasurement, XYZ_Measurement* xyzMeasurement)
	{
		byte* target = (byte*)xyzMeasurement;
		*(int*)target = (int)colorMeasurement.R;
		*(int*)(target + 4) = (int)colorMeasurement.G;
		*(int*)(target + 8) = (int)colorMeasurement.B;
		*(double*)(target + 16) = colorMeasurement.X;
		*(double*)(target + 24) = colorMeasurement.Y;
		*(double*)(target + 32) = colorMeasurement.Z;
	}

	/// <summary>
	/// Overwrites the fields of the caller's existing object in place; no new object is created.
	/// </summary>
	internal static unsafe void FromXyzMeasurement(XYZ_Measurement* xyzMeasurement, ColorMeasurement_RGBXYZ colorMeasurement)
	{
		byte* source = (byte*)xyzMeasurement;
		colorMeasurement.R = (uint)(*(int*)source);
		colorMeasurement.G = (uint)(*(int*)(source + 4));
		colorMeasurement.B = (uint)(*(int*)(source + 8));
		colorMeasurement.X = *(double*)(source + 16);
		colorMeasurement.Y = *(double*)(source + 24);
		colorMeasurement.Z = *(double*)(source + 32);
	}

	/// <summary>
	/// Records are 40 bytes apart, and the managed array length must equal the record count.
	/// </summary>
	internal static unsafe void ToXyzMeasurements(ColorMeasurement_RGBXYZ[] colorMeasurements, XYZ_Measurement* xyzMeasurements, uint sizeXYZMeasurements)
	{
		DBG.Assert((int)sizeXYZMeasurements == colorMeasurements.Length, "\n Mismatching measurement entry sizes \n");
		XYZ_Measurement* xyzMeasurement = xyzMeasurements;
		for (uint index = 0u; index < sizeXYZMeasurements; index++)
		{
			ToXyzMeasurement(colorMeasurements[(int)index], xyzMeasurement);
			xyzMeasurement = (XYZ_Measurement*)((byte*)xyzMeasurement + 40);
		}
	}

	internal static unsafe void FromXyzMeasurements(XYZ_Measurement* xyzMeasurements, ColorMeasurement_RGBXYZ[] colorMeasurements, uint sizeXYZMeasurements)
	{
		DBG.Assert((int)sizeXYZMeasurements == colorMeasurements.Length, "\n Mismatching measurement entry sizes \n");
		XYZ_Measurement* xyzMeasurement = xyzMeasurements;
		for (uint index = 0u; index < sizeXYZMeasurements; index++)
		{
			FromXyzMeasurement(xyzMeasurement, colorMeasurements[(int)index]);
			xyzMeasurement = (XYZ_Measurement*)((byte*)xyzMeasurement + 40);
		}
	}

	/// <summary>
	/// Returns the XYZ of the first measurement whose R, G and B all equal maxRGBintensity, for
	/// example (255, 255, 255) when the maximum is 255. Returns null when no such entry exists.
	/// </summary>
	internal static ColorData_XYZ FindWhitePoint(ColorMeasurement_RGBXYZ[] colorMeasurements, int maxRGBintensity)
	{
		DBG.Assert(colorMeasurements != null, "Empty handle");
		int count = colorMeasurements.Length;
		for (int index = 0; index < count; index++)
		{
			ColorMeasurement_RGBXYZ measurement = colorMeasurements[index];
			if ((int)measurement.R == maxRGBintensity && (int)measurement.G == maxRGBintensity && (int)measurement.B == maxRGBintensity)
			{
				ColorMeasurement_RGBXYZ whiteMeasurement = colorMeasurements[index];
				return new ColorData_XYZ(whiteMeasurement.X, whiteMeasurement.Y, whiteMeasurement.Z);
			}
		}
		return null;
	}

	/// <summary>
	/// Target components are truncated to uint before comparison, so a target R of 127.9 matches a
	/// measured R of 127. Returns the first matching index, or -1 for an empty array or no match.
	/// </summary>
	internal static int FindMeasurementIndex(ColorMeasurement_RGBXYZ[] colorMeasurements, ColorData_RGB targetColor)
	{
		DBG.Assert(colorMeasurements != null, "Empty measurement data");
		int count = colorMeasurements.Length;
		if (count > 0)
		{
			uint targetR = (uint)targetColor.R;
			for (int index = 0; index < count; index++)
			{
				ColorMeasurement_RGBXYZ measurement = colorMeasurements[index];
				if (measurement.R == targetR && measurement.G == (uint)targetColor.G && measurement.B == (uint)targetColor.B)
				{
					return index;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Builds a new array one element longer and fills it with copies made by the copy constructor,
	/// including a copy of the appended item; the input array is not changed.
	/// </summary>
	internal static ColorMeasurement_RGBXYZ[] AppendMeasurement(ColorMeasurement_RGBXYZ[] originalArray, ColorMeasurement_RGBXYZ toAppend)
	{
		DBG.Assert(originalArray != null && toAppend != null, "Empty handle");
		int length = originalArray.Length + 1;
		ColorMeasurement_RGBXYZ[] array = new ColorMeasurement_RGBXYZ[length];
		int lastIndex = length - 1;
		for (int index = 0; index < lastIndex; index++)
		{
			array[index] = new ColorMeasurement_RGBXYZ(originalArray[index]);
		}
		array[lastIndex] = new ColorMeasurement_RGBXYZ(toAppend);
		return array;
	}

	/// <summary>
	/// Several set values share one count: 1 and 5 both give 24. Value 6 gives 0, while value 4 and
	/// any value not listed fall through to the assertion and return -1.
	/// </summary>
	internal static int GetPatchCount(ColorPatchSet colorPatchSet)
	{
		switch ((int)colorPatchSet)
		{
		case 1:
		case 5:
			return 24;
		case 2:
		case 9:
			return 28;
		case 3:
		case 10:
			return 64;
		case 4:
			break;
		case 6:
			return 0;
		case 7:
			return 27;
		case 8:
			return 1;
		case 11:
			return 125;
		case 12:
			return 256;
		case 13:
		case 15:
			return 31;
		case 14:
			return 21;
		case 16:
		case 17:
			return 34;
		case 18:
			return 72;
		case 19:
			return 1024;
		case 20:
			return 32;
		}
		DBG.Assert(false, "Unsupported ColorPatchSet");
		return -1;
	}

	/// <summary>
	/// Value 11 and any value above 13 reach the assertion and return "Unknown Color Set".
	/// </summary>
	internal static string ToString(ColorPatchSet eColorPatchSet)
	{
		switch ((int)eColorPatchSet)
		{
		case 1:
			return "Macbeth ColorChecker";
		case 2:
			return "28 Custom Colors";
		case 3:
			return "64 Custom Colors";
		case 4:
			return "216 Custom Colors";
		case 5:
			return "Saturated Macbeth ColorChecker";
		case 6:
			return "External set from file";
		case 7:
			return "Default internal set";
		case 8:
			return "White Point Only";
		case 9:
			return "Default GM internal set";
		case 10:
			return "Default internal set";
		case 11:
			break;
		case 12:
			return "256 Custom Colors";
		case 13:
			return "Default GM internal set";
		}
		System.Diagnostics.Debug.Assert(false, "\n\n\nToString(eColorPatchSet)\n\n\nUnsupported color patch set!\n\n\n");
		return "Unknown Color Set";
	}

	/// <summary>
	/// Squares directly for an exponent of 2 and uses Math.Pow for every other exponent.
	/// </summary>
	internal static double pow(double _Xx, int _Yx)
	{
		if (_Yx == 2)
		{
			return _Xx * _Xx;
		}
		return Math.Pow(_Xx, (double)_Yx);
	}

	/// <summary>
	/// For each target XYZ, finds the bracketing pair of measured levels and linearly interpolates
	/// an RGB value scaled to table-index units. For non-zero levels, it also stores the integer
	/// indexes just below and above that value, with the XYZ interpolated back at each. RGB and XYZ
	/// must list numRGBLevels points in rising order.
	/// </summary>
	internal static void ComputeTargetRgb(double[] RGB, double[] XYZ, double[] targetXYZ, int numTableEntries, int numRGBLevels, double eps, double maxRGBintensity, double[] targetRGB, int[] targetRGB_Lo, int[] targetRGB_Hi, double[] targetXYZ_Lo, double[] targetXYZ_Hi)
	{
		for (int entry = 0; entry < numTableEntries; entry++)
		{
			int lastLevel = numRGBLevels - 1;
			int level = -1;
			for (int candidate = 0; candidate < numRGBLevels; candidate++)
			{
				if (candidate == lastLevel)
				{
					// The last level is raised by eps before it is compared, so a target equal to
					// or just above the top measured value still finds a level. This writes into
					// the caller's XYZ array each time the scan reaches that level.
					XYZ[candidate] = XYZ[candidate] + eps;
				}
				if (XYZ[candidate] >= targetXYZ[entry])
				{
					level = candidate;
					break;
				}
			}
			// When no level reaches the target, every output for this entry is left as it was.
			if (level < 0)
			{
				continue;
			}
			double xyzUpper = XYZ[level];
			// At level 0 the lower bound is the level itself, so the span is zero and the fraction
			// is 0.
			double xyzLower = level == 0 ? XYZ[0] : XYZ[level - 1];
			double xyzSpan = xyzUpper - xyzLower;
			double fraction = xyzSpan == 0.0 ? 0.0 : (targetXYZ[entry] - xyzLower) / xyzSpan;
			double rgbUpper = RGB[level];
			double rgbLower = level == 0 ? RGB[0] : RGB[level - 1];
			double maxIndex = (double)(numTableEntries - 1);
			// Example with 256 entries, a maximum of 255, RGB {0,128,255}, XYZ {0,20,95} and a
			// target of 57.5: the level is 2, the fraction is 37.5/75 = 0.5, the RGB value is
			// 127*0.5 + 128 = 191.5, and the scale is 255/255 = 1, giving 191.5, capped at 255.
			targetRGB[entry] = Math.Min(((rgbUpper - rgbLower) * fraction + rgbLower) * (maxIndex / maxRGBintensity), maxIndex);
			// Below or at the first level there is no bracket, so both bounds collapse to the
			// truncated value and to the target itself.
			if (level == 0)
			{
				targetRGB_Lo[entry] = (int)targetRGB[entry];
				targetRGB_Hi[entry] = (int)targetRGB[entry];
				targetXYZ_Lo[entry] = targetXYZ[entry];
				targetXYZ_Hi[entry] = targetXYZ[entry];
				continue;
			}
			// eps is added before truncation so a value such as 191.9999999 from rounding counts
			// as 192. Continuing the example, the low index is 191 and the high index is 192.
			targetRGB_Lo[entry] = (int)(targetRGB[entry] + eps);
			targetRGB_Hi[entry] = targetRGB_Lo[entry] + 1;
			// One table index in RGB units; this converts the integer bounds back for lookup in
			// RGB.
			double step = maxRGBintensity / maxIndex;

			double rgbLo = targetRGB_Lo[entry] * step;
			int loLevel = -1;
			for (int candidate = 0; candidate < numRGBLevels; candidate++)
			{
				if (RGB[candidate] >= rgbLo)
				{
					loLevel = candidate;
					break;
				}
			}
			if (loLevel >= 0)
			{
				double loUpper = XYZ[loLevel];
				double loLower = loLevel == 0 ? XYZ[0] : XYZ[loLevel - 1];
				double loSpan = loUpper - loLower;
				double loFraction;
				// A loLevel of 0 always gives a zero span because both bounds are XYZ[0], so the
				// else branch only runs with loLevel of at least 1.
				if (loSpan == 0.0)
				{
					loFraction = 0.0;
				}
				else
				{
					double rgbBelow = RGB[loLevel - 1];
					loFraction = (rgbLo - rgbBelow) / (RGB[loLevel] - rgbBelow);
				}
				// In the example, rgbLo = 191 finds level 2, the fraction is (191-128)/127 ≈
				// 0.496, and the low XYZ is 75*0.496 + 20 ≈ 57.2.
				targetXYZ_Lo[entry] = loSpan * loFraction + loLower;
			}

			// Same lookup for the high index: 192 in the example gives (192-128)/127*75 + 20 ≈
			// 57.8.
			double rgbHi = targetRGB_Hi[entry] * step;
			int hiLevel = -1;
			for (int candidate = 0; candidate < numRGBLevels; candidate++)
			{
				if (RGB[candidate] >= rgbHi)
				{
					hiLevel = candidate;
					break;
				}
			}
			if (hiLevel >= 0)
			{
				double hiUpper = XYZ[hiLevel];
				double hiLower = hiLevel == 0 ? XYZ[0] : XYZ[hiLevel - 1];
				double hiSpan = hiUpper - hiLower;
				double hiFraction;
				if (hiSpan == 0.0)
				{
					hiFraction = 0.0;
				}
				else
				{
					double rgbBelow = RGB[hiLevel - 1];
					hiFraction = (rgbHi - rgbBelow) / (RGB[hiLevel] - rgbBelow);
				}
				targetXYZ_Hi[entry] = hiSpan * hiFraction + hiLower;
			}
		}
	}

	/// <summary>
	/// Copies the matrix record stored 40 bytes into the first record into V_.
	/// </summary>
	internal static unsafe void GetEigenvectors(JAMA.aax* a, TNT.aay* V_)
	{
		CopyMatrix2D(V_, (TNT.aay*)((byte*)a + 40));
	}

	/// <summary>
	/// Divides (xr + i·xi) by (yr + i·yi), scaling by whichever of yr and yi is larger in magnitude
	/// so that neither is squared. Writes the real part at byte 136 and the imaginary part at byte
	/// 144. For example, 1 / i gives ratio 0 and denominator 1, which yields 0 and -1.
	/// </summary>
	internal static unsafe void ComplexDivide(JAMA.aax* a, double xr, double xi, double yr, double yi)
	{
		double ratio;
		double denominator;
		if (Math.Abs(yr) > Math.Abs(yi))
		{
			ratio = yi / yr;
			denominator = ratio * yi + yr;
			*(double*)((byte*)a + 136) = (ratio * xi + xr) / denominator;
			*(double*)((byte*)a + 144) = (xi - ratio * xr) / denominator;
		}
		else
		{
			ratio = yr / yi;
			denominator = ratio * yr + yi;
			*(double*)((byte*)a + 136) = (ratio * xr + xi) / denominator;
			*(double*)((byte*)a + 144) = (ratio * xi - xr) / denominator;
		}
	}

	/// <summary>
	/// Slot 12 holds the element pointer; this returns the address of element i with no bounds
	/// check, so i must stay below the dimension.
	/// </summary>
	internal static unsafe int* IntVectorAt(TNT.aaz* a, int i)
	{
		return (int*)(*(int*)((byte*)a + 12)) + i;
	}

	internal static unsafe int* IntVectorAtConst(TNT.aaz* a, int i)
	{
		return (int*)(*(int*)((byte*)a + 12)) + i;
	}

	/// <summary>
	/// The dimension is stored as an int at byte 8.
	/// </summary>
	internal static unsafe int IntVectorDim(TNT.aaz* a)
	{
		return *(int*)((byte*)a + 8);
	}

	internal static unsafe void IntVectorDestroy(TNT.aaz* a)
	{
		IntRefVectorDestroy((TNT.abb*)a);
	}

	/// <summary>
	/// Computed in double, so a negative exponent gives a fraction: 2 and -1 give 0.5.
	/// </summary>
	internal static double PowIntInt(int _Left, int _Right)
	{
		return Math.Pow((double)_Left, (double)_Right);
	}

	internal static unsafe TNT.aay* AssignMatrix2D(TNT.aay* a, TNT.aay* A)
	{
		return CopyMatrix2D(a, A);
	}

	/// <summary>
	/// Row count is stored at byte 32 and column count at byte 36.
	/// </summary>
	internal static unsafe int Matrix2DRows(TNT.aay* a)
	{
		return *(int*)((byte*)a + 32);
	}

	internal static unsafe int Matrix2DColumns(TNT.aay* a)
	{
		return *(int*)((byte*)a + 36);
	}

	/// <summary>
	/// Self-assignment is skipped. Otherwise the shared storage is assigned through the ref-vector
	/// routine, then the dimension and element pointer are copied.
	/// </summary>
	internal static unsafe TNT.aba* AssignVector(TNT.aba* a, TNT.aba* A)
	{
		if (a != A)
		{
			AssignDoubleRefVector((TNT.abc*)a, (TNT.abc*)A);
			*(int*)((byte*)a + 8) = *(int*)((byte*)A + 8);
			*(int*)((byte*)a + 12) = *(int*)((byte*)A + 12);
		}
		return a;
	}

	internal static unsafe double* VectorAt(TNT.aba* a, int i)
	{
		return (double*)(*(int*)((byte*)a + 12)) + i;
	}

	internal static unsafe void VectorDestroy(TNT.aba* a)
	{
		DoubleRefVectorDestroy((TNT.abc*)a);
	}

	internal static double PowIntDouble(int _Left, double _Right)
	{
		return Math.Pow((double)_Left, _Right);
	}

	/// <summary>
	/// On a tie the left pointer is returned.
	/// </summary>
	internal static unsafe int* MinRef(int* _Left, int* _Right)
	{
		if (*_Right >= *_Left)
		{
			return _Left;
		}
		return _Right;
	}

	internal static unsafe int* MaxRef(int* _Left, int* _Right)
	{
		if (*_Left >= *_Right)
		{
			return _Left;
		}
		return _Right;
	}

	/// <summary>
	/// Returns the left pointer on a tie, and also when either value is NaN, because the comparison
	/// is then false.
	/// </summary>
	internal static unsafe double* MaxRef(double* _Left, double* _Right)
	{
		if (*_Left < *_Right)
		{
			return _Right;
		}
		return _Left;
	}

	/// <summary>
	/// The record is zeroed first, so for n below 1 both the data slot and the count slot stay 0.
	/// Otherwise n ints are allocated, along with a 4-byte count cell set to 1.
	/// </summary>
	internal static unsafe TNT.abb* InitIntRefVector(TNT.abb* a, int n)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		if (n >= 1)
		{
			// n above 1073741823 would overflow n*4 in 32 bits, so the byte count is clamped to
			// uint.MaxValue.
			uint byteCount = (uint)n <= 1073741823u ? (uint)(n << 2) : uint.MaxValue;
			*(int*)a = (int)AllocateMemory(byteCount);
			void* refCount = @new(4u);
			*(int*)((byte*)a + 4) = (int)refCount;
			*(int*)refCount = 1;
		}
		return a;
	}

	internal static unsafe int* IntRefVectorData(TNT.abb* a)
	{
		return (int*)(*(int*)a);
	}

	/// <summary>
	/// Copies a matrix record: the row-pointer vector at byte 16, the shared data, the dimension
	/// and element pointer at bytes 8 and 12, and the rows and columns at bytes 32 and 36.
	/// </summary>
	internal static unsafe TNT.aay* CopyMatrix2D(TNT.aay* a, TNT.aay* A)
	{
		if (a != A)
		{
			// The row-pointer vector is a nested record with its own dimension and element slots
			// at its bytes 8 and 12.
			TNT.abd* sourceRows = (TNT.abd*)((byte*)A + 16);
			TNT.abd* targetRows = (TNT.abd*)((byte*)a + 16);
			if (targetRows != sourceRows)
			{
				AssignRowRefVector((TNT.abe*)targetRows, (TNT.abe*)sourceRows);
				*(int*)((byte*)targetRows + 8) = *(int*)((byte*)sourceRows + 8);
				*(int*)((byte*)targetRows + 12) = *(int*)((byte*)sourceRows + 12);
			}
			AssignDoubleRefVector((TNT.abc*)a, (TNT.abc*)A);
			*(int*)((byte*)a + 8) = *(int*)((byte*)A + 8);
			*(int*)((byte*)a + 12) = *(int*)((byte*)A + 12);
			*(int*)((byte*)a + 32) = *(int*)((byte*)A + 32);
			*(int*)((byte*)a + 36) = *(int*)((byte*)A + 36);
		}
		return a;
	}

	/// <summary>
	/// Writes the single value *a into each of the dim elements starting at the element pointer.
	/// </summary>
	internal static unsafe TNT.aba* FillVector(TNT.aba* b, double* a)
	{
		double* first = (double*)(*(int*)((byte*)b + 12));
		double* end = first + *(int*)((byte*)b + 8);
		for (double* element = first; element < end; element++)
		{
			*element = *a;
		}
		return b;
	}

	internal static unsafe TNT.aba* CopyVector(TNT.aba* a, TNT.aba* A)
	{
		if (a != A)
		{
			AssignDoubleRefVector((TNT.abc*)a, (TNT.abc*)A);
			*(int*)((byte*)a + 8) = *(int*)((byte*)A + 8);
			*(int*)((byte*)a + 12) = *(int*)((byte*)A + 12);
		}
		return a;
	}

	/// <summary>
	/// Same as the int version with 8-byte elements; the clamp applies above 536870911, where n*8
	/// would overflow.
	/// </summary>
	internal static unsafe TNT.abc* InitDoubleRefVector(TNT.abc* a, int n)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		if (n >= 1)
		{
			uint byteCount = (uint)n <= 536870911u ? (uint)(n << 3) : uint.MaxValue;
			*(int*)a = (int)AllocateMemory(byteCount);
			void* refCount = @new(4u);
			*(int*)((byte*)a + 4) = (int)refCount;
			*(int*)refCount = 1;
		}
		return a;
	}

	/// <summary>
	/// Produces an empty record with no data and no count cell.
	/// </summary>
	internal static unsafe TNT.abc* InitDoubleRefVector(TNT.abc* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}

	internal static unsafe double* DoubleRefVectorData(TNT.abc* a)
	{
		return (double*)(*(int*)a);
	}

	/// <summary>
	/// Returns the address of row pointer i in the row table at slot 12, without a bounds check.
	/// </summary>
	internal static unsafe double** RowAt(TNT.abd* a, int i)
	{
		return (double**)(*(int*)((byte*)a + 12)) + i;
	}

	internal static unsafe double** RowAtConst(TNT.abd* a, int i)
	{
		return (double**)(*(int*)((byte*)a + 12)) + i;
	}

	internal static unsafe void RowVectorDestroy(TNT.abd* a)
	{
		RowRefVectorDestroy((TNT.abe*)a);
	}

	/// <summary>
	/// When a count cell exists, frees it and the data block, then zeroes the data slot; a record
	/// with no count cell is left unchanged.
	/// </summary>
	internal static unsafe void ReleaseIntRefVector(TNT.abb* a)
	{
		uint refCount = (uint)(*(int*)((byte*)a + 4));
		if (refCount != 0u)
		{
			delete((void*)refCount, 4u);
			uint data = (uint)(*(int*)a);
			if (data != 0u)
			{
				FreeMemory((void*)data);
			}
			*(int*)a = 0;
		}
	}

	/// <summary>
	/// Writes *val into each double in the half-open range from begin up to end.
	/// </summary>
	internal static unsafe void FillRange(TNT.aba* a, double* begin, double* end, double* val)
	{
		for (double* element = begin; element < end; element++)
		{
			*element = *val;
		}
	}

	/// <summary>
	/// Same release steps as the int version, applied to a double record.
	/// </summary>
	internal static unsafe void ReleaseDoubleRefVector(TNT.abc* a)
	{
		uint refCount = (uint)(*(int*)((byte*)a + 4));
		if (refCount != 0u)
		{
			delete((void*)refCount, 4u);
			uint data = (uint)(*(int*)a);
			if (data != 0u)
			{
				FreeMemory((void*)data);
			}
			*(int*)a = 0;
		}
	}
}
