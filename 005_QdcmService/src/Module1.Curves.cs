using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms.DataVisualization.Charting;
using LANROREX;
using QDCMTYPES;
using QdcmService;
using DataPointComparer = QdcmService.DataPointComparer;

/// <summary>
/// The managed helpers of Module1.cs (curve maths, default adjustments), in a file of their own
/// because the rest of Module1.cs (C runtime and standard-library internals) does not compile.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// Pulls the six zone values out of the user array by name. A name missing from the index map
	/// throws KeyNotFoundException, and an index past the array end throws
	/// IndexOutOfRangeException.
	/// </summary>
	internal static void ApplySixZoneInput(SIX_ZONE_ATTRIBUTE colorAttribute, Dictionary<string, uint> sixZoneIndexes, int[] sixZonesUserInput, int[] sixZonesLUT)
	{
		var reds = sixZonesUserInput[(int)sixZoneIndexes["Reds"]];
		var yellows = sixZonesUserInput[(int)sixZoneIndexes["Yellows"]];
		var greens = sixZonesUserInput[(int)sixZoneIndexes["Greens"]];
		var cyans = sixZonesUserInput[(int)sixZoneIndexes["Cyans"]];
		var blues = sixZonesUserInput[(int)sixZoneIndexes["Blues"]];
		var magentas = sixZonesUserInput[(int)sixZoneIndexes["Magentas"]];
		BuildSixZoneCurve(colorAttribute, reds, yellows, greens, cyans, blues, magentas, sixZonesLUT);
	}

	internal static double LinearInterpolate(double x0, double y0, double x1, double y1, double x)
	{
		var result = y0 + (y1 - y0) * ((x - x0) / (x1 - x0));
		return result;
	}

	/// <summary>
	/// Evaluates a cubic Bézier with Bernstein weights. t = 0 returns pt0 and t = 1 returns pt3.
	/// Only the first Y value of each point is used.
	/// </summary>
	internal static DataPoint BezierPoint(DataPoint pt0, DataPoint pt1, DataPoint pt2, DataPoint pt3, double t)
	{
		var dataPoint = (DataPoint)null;
		var result = default(DataPoint);
		var xValue = pt0.XValue * Math.Pow(1.0 - t, 3.0) + pt1.XValue * 3.0 * Math.Pow(1.0 - t, 2.0) * t + pt2.XValue * 3.0 * (1.0 - t) * t * t + pt3.XValue * Math.Pow(t, 3.0);
		var yValue = pt0.YValues[0] * Math.Pow(1.0 - t, 3.0) + pt1.YValues[0] * 3.0 * Math.Pow(1.0 - t, 2.0) * t + pt2.YValues[0] * 3.0 * (1.0 - t) * t * t + pt3.YValues[0] * Math.Pow(t, 3.0);
		dataPoint = new DataPoint(xValue, yValue);
		result = dataPoint;
		return result;
	}

	/// <summary>
	/// Computes the two inner control points of each cubic Bézier segment through the knots, so
	/// that adjacent segments join smoothly. It solves a tridiagonal system for the first control
	/// points with forward elimination and back substitution. The lists are cleared and refilled
	/// with knots.Count - 1 entries each.
	/// </summary>
	internal static void ComputeControlPoints(List<DataPoint> knots, List<DataPoint> p1s, List<DataPoint> p2s)
	{
		var segmentCount = default(int);
		var list = (List<DataPoint>)null;
		var forwardIndex = default(int);
		var backIndex = default(int);
		var secondIndex = default(int);
		var lower = (double[])null;
		var diagonal = (double[])null;
		var upper = (double[])null;
		var rhsX = (double[])null;
		var rhsY = (double[])null;
		var dataPoint = (DataPoint)null;
		var dataPoint2 = (DataPoint)null;
		list = knots;
		segmentCount = knots.Count - 1;
		lower = new double[segmentCount];
		diagonal = new double[segmentCount];
		upper = new double[segmentCount];
		rhsX = new double[segmentCount];
		rhsY = new double[segmentCount];
		p1s.Clear();
		p2s.Clear();
		for (var n = 0; n <= segmentCount - 1; n++)
		{
			p1s.Add((DataPoint)null);
			p2s.Add((DataPoint)null);
		}

		// The first row has no sub-diagonal term. Its right-hand side is knot0 + 2 * knot1.
		lower[0] = 0.0;
		diagonal[0] = 2.0;
		upper[0] = 1.0;
		rhsX[0] = list[0].XValue + 2.0 * list[1].XValue;
		rhsY[0] = list[0].YValues[0] + 2.0 * list[1].YValues[0];
		for (var i = 1; i < segmentCount - 1; i++)
		{
			lower[i] = 1.0;
			diagonal[i] = 4.0;
			upper[i] = 1.0;
			rhsX[i] = 4.0 * list[i].XValue + 2.0 * list[i + 1].XValue;
			rhsY[i] = 4.0 * list[i].YValues[0] + 2.0 * list[i + 1].YValues[0];
		}

		// The last row uses coefficients 2 and 7 with right-hand side 8 * knot[n-1] + knot[n].
		// There is no super-diagonal term.
		lower[segmentCount - 1] = 2.0;
		diagonal[segmentCount - 1] = 7.0;
		upper[segmentCount - 1] = 0.0;
		rhsX[segmentCount - 1] = 8.0 * list[segmentCount - 1].XValue + list[segmentCount].XValue;
		rhsY[segmentCount - 1] = 8.0 * list[segmentCount - 1].YValues[0] + list[segmentCount].YValues[0];
		// Forward sweep: eliminates the sub-diagonal row by row, updating the diagonal and both
		// right-hand sides together.
		for (forwardIndex = 1; forwardIndex < segmentCount; forwardIndex++)
		{
			var factor = lower[forwardIndex] / diagonal[forwardIndex - 1];
			diagonal[forwardIndex] -= factor * upper[forwardIndex - 1];
			rhsX[forwardIndex] -= factor * rhsX[forwardIndex - 1];
			rhsY[forwardIndex] -= factor * rhsY[forwardIndex - 1];
		}

		var xValue = rhsX[segmentCount - 1] / diagonal[segmentCount - 1];
		var yValue = rhsY[segmentCount - 1] / diagonal[segmentCount - 1];
		dataPoint = new DataPoint(xValue, yValue);
		p1s[segmentCount - 1] = dataPoint;
		for (backIndex = segmentCount - 2; backIndex >= 0; backIndex--)
		{
			var xValue2 = (rhsX[backIndex] - upper[backIndex] * p1s[backIndex + 1].XValue) / diagonal[backIndex];
			var yValue2 = (rhsY[backIndex] - upper[backIndex] * p1s[backIndex + 1].YValues[0]) / diagonal[backIndex];
			dataPoint = new DataPoint(xValue2, yValue2);
			p1s[backIndex] = dataPoint;
		}

		for (secondIndex = 0; secondIndex < segmentCount - 1; secondIndex++)
		{
			// The second control point mirrors the next segment's first control point about the
			// shared knot: p2 = 2 * knot - next p1. This keeps the tangent continuous across the
			// join.
			var xValue3 = 2.0 * list[secondIndex + 1].XValue - p1s[secondIndex + 1].XValue;
			var yValue3 = 2.0 * list[secondIndex + 1].YValues[0] - p1s[secondIndex + 1].YValues[0];
			dataPoint2 = new DataPoint(xValue3, yValue3);
			p2s[secondIndex] = dataPoint2;
		}

		// The last segment has no following segment, so its second control point is the midpoint
		// of the final knot and that segment's first control point.
		var xValue4 = 0.5 * (list[segmentCount].XValue + p1s[segmentCount - 1].XValue);
		var yValue4 = 0.5 * (list[segmentCount].YValues[0] + p1s[segmentCount - 1].YValues[0]);
		dataPoint2 = new DataPoint(xValue4, yValue4);
		p2s[segmentCount - 1] = dataPoint2;
	}

	/// <summary>
	/// Returns the first point, in list order, whose X and Y both lie within the thresholds of the
	/// given position. Returns null if none does or if the list is null.
	/// </summary>
	internal static DataPoint FindPointNear(List<DataPoint> points, double x, double y, double hitThreshX, double hitThreshY)
	{
		var dataPoint = (DataPoint)null;
		var result = default(DataPoint);
		dataPoint = null;
		if (points != null)
		{
			var enumerator = points.GetEnumerator();
			while (enumerator.MoveNext())
			{
				dataPoint = enumerator.Current;
				if (x >= dataPoint.XValue - hitThreshX && x <= dataPoint.XValue + hitThreshX && y >= dataPoint.YValues[0] - hitThreshY && y <= dataPoint.YValues[0] + hitThreshY)
				{
					result = dataPoint;
					break;
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Same test as FindPointNear, but done in pixel space through the chart axes. This keeps the
	/// hit area the same on screen whatever the axis scaling.
	/// </summary>
	internal static DataPoint FindPointNearPixel(List<DataPoint> points, double xPixel, double yPixel, double hitThreshXPixel, double hitThreshYPixel, ChartArea chartArea)
	{
		var dataPoint = (DataPoint)null;
		var result = default(DataPoint);
		dataPoint = null;
		if (points != null && (object)chartArea != null)
		{
			var enumerator = points.GetEnumerator();
			while (enumerator.MoveNext())
			{
				dataPoint = enumerator.Current;
				var pixelX = chartArea.AxisX.ValueToPixelPosition(dataPoint.XValue);
				var pixelY = chartArea.AxisY.ValueToPixelPosition(dataPoint.YValues[0]);
				if (xPixel >= pixelX - hitThreshXPixel && xPixel <= pixelX + hitThreshXPixel && yPixel >= pixelY - hitThreshYPixel && yPixel <= pixelY + hitThreshYPixel)
				{
					result = dataPoint;
					break;
				}
			}
		}

		return result;
	}

	internal static DataPoint FindPointAtX(List<DataPoint> points, double x)
	{
		var dataPoint = (DataPoint)null;
		var result = default(DataPoint);
		dataPoint = null;
		if (points != null)
		{
			var enumerator = points.GetEnumerator();
			while (enumerator.MoveNext())
			{
				dataPoint = enumerator.Current;
				// Exact floating-point equality: only a point whose X was set to this identical
				// value matches.
				if (x == dataPoint.XValue)
				{
					result = dataPoint;
					break;
				}
			}
		}

		return result;
	}

	internal static void SortPoints(List<DataPoint> points)
	{
		var dataPointComparer = (DataPointComparer)null;
		dataPointComparer = null;
		if (points != null)
		{
			dataPointComparer = new DataPointComparer();
			points.Sort((IComparer<DataPoint>)dataPointComparer);
		}
	}

	/// <summary>
	/// Keeps both inner control points inside the box spanned by the end points. This stops the
	/// drawn segment overshooting in X or in Y. Does nothing if any point is null.
	/// </summary>
	internal static void ClampControlPoints(DataPoint p0, DataPoint p1, DataPoint p2, DataPoint p3)
	{
		if ((object)p0 == null || (object)p1 == null || (object)p2 == null || (object)p3 == null)
		{
			return;
		}

		var startX = p0.XValue;
		var startY = p0.YValues[0];
		var control1X = p1.XValue;
		var control1Y = p1.YValues[0];
		var control2X = p2.XValue;
		var control2Y = p2.YValues[0];
		var endX = p3.XValue;
		var endY = p3.YValues[0];
		if (control1X < startX)
		{
			p1.XValue = startX;
		}
		else if (control1X > endX)
		{
			p1.XValue = endX;
		}

		if (control2X < startX)
		{
			p2.XValue = startX;
		}
		else if (control2X > endX)
		{
			p2.XValue = endX;
		}

		// The Y bounds flip for a falling segment. Here startY is the upper limit and endY the
		// lower.
		if (startY <= endY)
		{
			if (control1Y < startY)
			{
				p1.YValues[0] = startY;
			}
			else if (control1Y > endY)
			{
				p1.YValues[0] = endY;
			}

			if (control2Y < startY)
			{
				p2.YValues[0] = startY;
			}
			else if (control2Y > endY)
			{
				p2.YValues[0] = endY;
			}
		}
		else
		{
			if (control1Y > startY)
			{
				p1.YValues[0] = startY;
			}
			else if (control1Y < endY)
			{
				p1.YValues[0] = endY;
			}

			if (control2Y > startY)
			{
				p2.YValues[0] = startY;
			}
			else if (control2Y < endY)
			{
				p2.YValues[0] = endY;
			}
		}
	}

	internal static Dictionary<string, PA_MEM_COL_ADJS> CreateDefaultMemoryColorAdjustments()
	{
		var dictionary = (Dictionary<string, PA_MEM_COL_ADJS>)null;
		var skyLimits = (PA_MEM_COL_ADJ)null;
		var skyDefault = (PA_MEM_COL_ADJ)null;
		var skyUser = (PA_MEM_COL_ADJ)null;
		var skinLimits = (PA_MEM_COL_ADJ)null;
		var skinDefault = (PA_MEM_COL_ADJ)null;
		var skinUser = (PA_MEM_COL_ADJ)null;
		var greeneryLimits = (PA_MEM_COL_ADJ)null;
		var greeneryDefault = (PA_MEM_COL_ADJ)null;
		var greeneryUser = (PA_MEM_COL_ADJ)null;
		dictionary = new Dictionary<string, PA_MEM_COL_ADJS>(3);
		skyLimits = new PA_MEM_COL_ADJ(195, 255, 15, 0);
		skyDefault = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		skyUser = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		dictionary.Add("SKY", new PA_MEM_COL_ADJS(skyLimits, skyDefault, skyUser, false, true));
		skinLimits = new PA_MEM_COL_ADJ(0, 45, 15, 0);
		skinDefault = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		skinUser = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		dictionary.Add("SKIN", new PA_MEM_COL_ADJS(skinLimits, skinDefault, skinUser, false, true));
		greeneryLimits = new PA_MEM_COL_ADJ(75, 135, 15, 0);
		greeneryDefault = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		greeneryUser = new PA_MEM_COL_ADJ(0, 100, 33, 0);
		dictionary.Add("GREENERY", new PA_MEM_COL_ADJS(greeneryLimits, greeneryDefault, greeneryUser, false, true));
		Dictionary<string, PA_MEM_COL_ADJS> result = dictionary;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DefaultDisabled()
	{
		var result = false;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DefaultEnabled()
	{
		var result = true;
		return result;
	}

	/// <summary>
	/// Each zone's limits span 90 units, and successive zones start 60 units apart, so neighbouring
	/// zones overlap. For Reds, the first limit is larger than the second.
	/// </summary>
	internal static Dictionary<string, PA_SIX_ZONE_ADJS> CreateDefaultSixZoneAdjustments()
	{
		var dictionary = (Dictionary<string, PA_SIX_ZONE_ADJS>)null;
		dictionary = new Dictionary<string, PA_SIX_ZONE_ADJS>(6);
		var redsLimits = new PA_SIX_ZONE_ADJ(315u, 45u, 0);
		var redsDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var redsUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Reds", new PA_SIX_ZONE_ADJS(redsLimits, redsDefault, redsUser, true));
		var yellowsLimits = new PA_SIX_ZONE_ADJ(15u, 105u, 0);
		var yellowsDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var yellowsUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Yellows", new PA_SIX_ZONE_ADJS(yellowsLimits, yellowsDefault, yellowsUser, true));
		var greensLimits = new PA_SIX_ZONE_ADJ(75u, 165u, 0);
		var greensDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var greensUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Greens", new PA_SIX_ZONE_ADJS(greensLimits, greensDefault, greensUser, true));
		var cyansLimits = new PA_SIX_ZONE_ADJ(135u, 225u, 0);
		var cyansDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var cyansUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Cyans", new PA_SIX_ZONE_ADJS(cyansLimits, cyansDefault, cyansUser, true));
		var bluesLimits = new PA_SIX_ZONE_ADJ(195u, 285u, 0);
		var bluesDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var bluesUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Blues", new PA_SIX_ZONE_ADJS(bluesLimits, bluesDefault, bluesUser, true));
		var magentasLimits = new PA_SIX_ZONE_ADJ(255u, 345u, 0);
		var magentasDefault = new PA_SIX_ZONE_ADJ(10u, 100u, 0);
		var magentasUser = new PA_SIX_ZONE_ADJ(0u, 100u, 0);
		dictionary.Add("Magentas", new PA_SIX_ZONE_ADJS(magentasLimits, magentasDefault, magentasUser, true));
		Dictionary<string, PA_SIX_ZONE_ADJS> result = dictionary;
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DefaultSupported()
	{
		var result = true;
		return result;
	}
	/// <summary>
	/// Builds a six-zone curve for one attribute from the six zone adjustments. The curve runs
	/// once round the hue circle: each zone's adjustment sits at its centre (red at 0, yellow at
	/// 1/6, ... magenta at 5/6 of the LUT) and the entries between two centres are interpolated
	/// linearly, wrapping from magenta back to red.
	/// </summary>
	internal static void BuildSixZoneCurve(SIX_ZONE_ATTRIBUTE colorAttribute, int reds, int yellows, int greens, int cyans, int blues, int magentas, int[] sixZonesLUT)
	{
		var zones = new int[] { reds, yellows, greens, cyans, blues, magentas };
		var size = sixZonesLUT.Length;
		for (var i = 0; i < size; i++)
		{
			var position = 6.0 * i / size;
			var zone = (int)position;
			var next = (zone + 1) % 6;
			sixZonesLUT[i] = (int)Math.Round(LinearInterpolate(zone, zones[zone], zone + 1, zones[next], position));
		}
	}

	/// <summary>
	/// Resamples a curve with one slot per whole degree of hue (slot 0 at 0 degrees) onto the
	/// hardware LUT, whose entries share the same circle evenly: entry k sits at k * 360 / size
	/// degrees and takes the value interpolated between the two degree slots round it, wrapping
	/// from 359 back to 0.
	/// </summary>
	internal static void ResampleLUT360ToLUT384(SIX_ZONE_ATTRIBUTE colorAttribute, double[] lut360, int[] lut384)
	{
		var size = lut384.Length;
		for (var k = 0; k < size; k++)
		{
			var degree = 360.0 * k / size;
			var slot = (int)degree;
			var next = (slot + 1) % 360;
			lut384[k] = (int)Math.Round(LinearInterpolate(slot, lut360[slot], slot + 1, lut360[next], degree));
		}
	}
}
