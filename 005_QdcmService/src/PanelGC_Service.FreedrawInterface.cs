/*
 * Runs the freedraw side of the panel gamma service and dispatches every action the service
 * registers. For the freedraw actions, HandleIntent works on four FreedrawContext objects,
 * Combined, R, G and B, each holding a curve's control points and the points drawn from them.
 * GenerateInterpolatedFreedrawPlot turns the control points into chart points.
 * PrepareFreedrawDataAndGenerateGCLUT turns the same curve into a 1024-entry LUT, which is either
 * uploaded through UploadGlobalGCLUTFromArray or written to text files beside an XML file of
 * control points. RestoreFreedrawPlotFromSavedControlPointsFile reads that XML back. The shared
 * flags __freedrawSeparateRGBMode and __freedrawDebugApplyConstraint decide which contexts feed
 * the LUT and whether segments are clamped before sampling.
 */
#define DEBUG

using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
	public partial class PanelGC_Service : Talvavan.RALDALIN.Tools.Framework.Service
	{
		/// <summary>
		/// Single handler for every action RegisterHandlers lists. Action names are matched without
		/// regard to case, and an action with no branch here leaves the intent untouched. Inputs
		/// come from GetData and results go back on the same intent with SetData, so a caller reads
		/// them after Run. The (int), (bool) and enum casts unbox the stored value, so that value
		/// must be present and of exactly that type.
		/// </summary>
		private void HandleIntent(Talvavan.RALDALIN.Tools.Framework.Intent intent)
		{
			string intentAction = null;
			string curveId = null;
			string modeName = null;
			string cpFileName = null;
			string formattedModeName = null;
			string folder = null;
			bool retVal;
			bool separateRGBMode;
			bool linearModeOn_Combined;
			bool linearModeOn_Red;
			bool linearModeOn_Green;
			bool linearModeOn_Blue;
			object item;
			object item2;
			object obj;
			int index;
			int index2;
			QDCMTYPES.GC_ROUNDING rounding;
			QDCMTYPES.CorrectionsModeCategoryForPanelGamma catForPanelGamma;
			item = null;
			item2 = null;
			obj = null;
			folder = null;
			cpFileName = null;
			formattedModeName = null;
			modeName = null;
			linearModeOn_Blue = default(bool);
			linearModeOn_Green = default(bool);
			linearModeOn_Red = default(bool);
			linearModeOn_Combined = default(bool);
			separateRGBMode = default(bool);
			retVal = default(bool);
			intentAction = null;
			curveId = null;
			// A null intent is ignored and nothing is answered.
			if (intent == null
			) {
				return;
			}
			intentAction = intent.Action;
			if (intentAction.Equals("ADD_USERPICK_PGC_EXTENSION", StringComparison.InvariantCultureIgnoreCase))
			{
				cpFileName = intent.GetData("file_name") as string;
				// The item is handed back even when AddUserPickPanelGammaExtension did not add it
				// to the list.
				item = AddUserPickPanelGammaExtension(cpFileName);
				intent.SetData("item", item);
			}
			else if (intentAction.Equals("GET_USERPICK_PGC_LIST", StringComparison.InvariantCultureIgnoreCase))
			{
				intent.SetData("pgc_list", GetUserPickPanelGammasList());
			}
			else if (intentAction.Equals("SET_USERPICK_PGC", StringComparison.InvariantCultureIgnoreCase))
			{
				index = (int)intent.GetData("index");
				item2 = intent.GetData("item");
				// The index is stored as given; whether it becomes the assumed or the correction
				// pick depends on the current category.
				SetUserPickedPanelGamma(index, item2);
			}
			else if (intentAction.Equals("GET_USERPICK_ASSUMED_PGC", StringComparison.InvariantCultureIgnoreCase))
			{
				index2 = GetUserPickedAssumedPanelGamma();
				obj = GetUserPickedAssumedPanelGammaItem();
				intent.SetData("index", index2);
				intent.SetData("item", obj);
			}
			else if (intentAction.Equals("GET_USERPICK_CORRECTION_PGC", StringComparison.InvariantCultureIgnoreCase))
			{
				var index3 = GetUserPickedCorrectionPanelGamma();
				item = GetUserPickedCorrectionPanelGammaItem();
				intent.SetData("index", index3);
				intent.SetData("item", item);
			}
			else if (intentAction.Equals("REFRESH_ASSUMED_PGC_LIST_WITH_NEW_EXTENSIONS", StringComparison.InvariantCultureIgnoreCase))
			{
				AddNewExtensionsForAssumedPanelGammasList();
			}
			else if (intentAction.Equals("REFRESH_CORRECTIONS_PGC_LIST", StringComparison.InvariantCultureIgnoreCase))
			{
				RefreshListWithCorrectionsPanelGammas();
			}
			else if (intentAction.Equals("UPDATE_PGC_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
			{
				UpdatePanelGammaAdjustment();
			}
			else if (intentAction.Equals("SET_PGC_CATEGORY", StringComparison.InvariantCultureIgnoreCase))
			{
				catForPanelGamma = (QDCMTYPES.CorrectionsModeCategoryForPanelGamma)intent.GetData("category");
				SetPanelGammaCorrectionsModeCategory(catForPanelGamma);
			}
			else if (intentAction.Equals("SET_PGC_ROUNDING", StringComparison.InvariantCultureIgnoreCase))
			{
				rounding = (QDCMTYPES.GC_ROUNDING)intent.GetData("rounding");
				SetPanelGammaRounding(rounding);
			}
			else if (intentAction.Equals("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", StringComparison.InvariantCultureIgnoreCase))
			{
				// The lists of all four curves are returned at once, whatever mode is active.
				intent.SetData("combined_control_points", __freedrawCombinedCtx.freedrawControlDataPoints);
				intent.SetData("red_control_points", __freedrawRedCtx.freedrawControlDataPoints);
				intent.SetData("green_control_points", __freedrawGreenCtx.freedrawControlDataPoints);
				intent.SetData("blue_control_points", __freedrawBlueCtx.freedrawControlDataPoints);
			}
			else if (intentAction.Equals("PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST", StringComparison.InvariantCultureIgnoreCase))
			{
				curveId = intent.GetData("curveId") as string;
				// Curve ids are compared exactly and with case, unlike the action names; anything
				// other than Combined, R, G or B is only logged.
				if (curveId == "Combined")
				{
					GenerateInterpolatedFreedrawPlot(__freedrawCombinedCtx);
				}
				else if (curveId == "R")
				{
					GenerateInterpolatedFreedrawPlot(__freedrawRedCtx);
				}
				else if (curveId == "G")
				{
					GenerateInterpolatedFreedrawPlot(__freedrawGreenCtx);
				}
				else if (curveId == "B")
				{
					GenerateInterpolatedFreedrawPlot(__freedrawBlueCtx);
				}
				else
				{
					LOG.Debug("Panel GC Service", "PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST: Unknown curveId");
				}
			}
			else if (intentAction.Equals("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", StringComparison.InvariantCultureIgnoreCase))
			{
				intent.SetData("combined_points", __freedrawCombinedCtx.freedrawGeneratedDataPoints);
				intent.SetData("red_points", __freedrawRedCtx.freedrawGeneratedDataPoints);
				intent.SetData("green_points", __freedrawGreenCtx.freedrawGeneratedDataPoints);
				intent.SetData("blue_points", __freedrawBlueCtx.freedrawGeneratedDataPoints);
			}
			else if (intentAction.Equals("PGC_FREEDRAW_APPLY_HWLUT", StringComparison.InvariantCultureIgnoreCase))
			{
				curveId = intent.GetData("curveId") as string;
				if (curveId == "Combined")
				{
					// What is uploaded is decided inside UpdateRegistersWithFreedrawCurve from
					// __freedrawSeparateRGBMode: either the Combined curve for all three channels,
					// or the R, G and B curves, each for its own channel.
					UpdateRegistersWithFreedrawCurve(__freedrawCombinedCtx, true);
				}
				else if (curveId == "R")
				{
					UpdateRegistersWithFreedrawCurve(__freedrawRedCtx, true);
				}
				else if (curveId == "G")
				{
					UpdateRegistersWithFreedrawCurve(__freedrawGreenCtx, true);
				}
				else if (curveId == "B")
				{
					UpdateRegistersWithFreedrawCurve(__freedrawBlueCtx, true);
				}
				else
				{
					LOG.Debug("Panel GC Service", "PGC_FREEDRAW_APPLY_HWLUT: Unknown curveId");
				}
			}
			else if (intentAction.Equals("PGC_FREEDRAW_SET_ENABLE_SEPARATE_RGB_MODE", StringComparison.InvariantCultureIgnoreCase))
			{
				// Only the flag changes here; it takes effect at the next apply, save or control
				// point export, each of which reads it at that time.
				__freedrawSeparateRGBMode = (bool)intent.GetData("enable");
			}
			else if (intentAction.Equals("PGC_FREEDRAW_SAVE_AS_EXTENSION", StringComparison.InvariantCultureIgnoreCase))
			{
				modeName = intent.GetData("modeName") as string;
				retVal = FreedrawSaveAsExtension(modeName);
				intent.SetData("success", retVal);
			}
			else if (intentAction.Equals("PGC_FREEDRAW_SAVE_AS_CORRECTION", StringComparison.InvariantCultureIgnoreCase))
			{
				modeName = intent.GetData("modeName") as string;
				// Starts empty so that the reply carries an empty name when the save fails before
				// FreedrawSaveAsCorrection sets it.
				formattedModeName = "";
				retVal = FreedrawSaveAsCorrection(modeName, ref formattedModeName);
				intent.SetData("success", retVal);
				intent.SetData("formattedModeName", formattedModeName);
			}
			else if (intentAction.Equals("PGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT", StringComparison.InvariantCultureIgnoreCase))
			{
				__freedrawDebugApplyConstraint = (bool)intent.GetData("enable");
			}
			else if (intentAction.Equals("PGC_FREEDRAW_SET_LINEAR_MODE", StringComparison.InvariantCultureIgnoreCase))
			{
				curveId = intent.GetData("curveId") as string;
				// Only the flag is set. The chart points stay as they were until
				// PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST runs for the same curve.
				var linearModeOn = (bool)intent.GetData("enable");
				if (curveId == "Combined")
				{
					__freedrawCombinedCtx.linearModeOn = linearModeOn;
				}
				else if (curveId == "R")
				{
					__freedrawRedCtx.linearModeOn = linearModeOn;
				}
				else if (curveId == "G")
				{
					__freedrawGreenCtx.linearModeOn = linearModeOn;
				}
				else if (curveId == "B")
				{
					__freedrawBlueCtx.linearModeOn = linearModeOn;
				}
				else
				{
					LOG.Debug("Panel GC Service", "PGC_FREEDRAW_SET_LINEAR_MODE: Unknown curveId");
				}
			}
			else if (intentAction.Equals("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", StringComparison.InvariantCultureIgnoreCase))
			{
				cpFileName = intent.GetData("controlPointsFileName") as string;
				// The five ref flags start false and are only written after every element has been
				// found, so a failed restore reports all of them as false.
				retVal = RestoreFreedrawPlotFromSavedControlPointsFile(cpFileName, ref separateRGBMode, ref linearModeOn_Combined, ref linearModeOn_Red, ref linearModeOn_Green, ref linearModeOn_Blue);
				intent.SetData("success", retVal);
				intent.SetData("separateRGBEnabled", separateRGBMode);
				intent.SetData("linearModeOnForCombined", linearModeOn_Combined);
				intent.SetData("linearModeOnForRed", linearModeOn_Red);
				intent.SetData("linearModeOnForGreen", linearModeOn_Green);
				intent.SetData("linearModeOnForBlue", linearModeOn_Blue);
			}
			else if (intentAction.Equals("PGC_GET_EXTENSION_FOLDER", StringComparison.InvariantCultureIgnoreCase))
			{
				// This is null when nothing answers GET_EXTENSION_FOLDER, and the null is passed
				// on as the folder.
				folder = GetExtensionsFolder();
				intent.SetData("folder", folder);
			}
		}

		/// <summary>
		/// Creates fresh curve contexts and resets the freedraw flags, so a later call would drop
		/// every control point. Initialize calls it last. FREEDRAW_X_MAX of 1023 gives 1023 + 1 =
		/// 1024, one control point per LUT level. The new contexts have empty point lists until the
		/// caller fills them or a restore does.
		/// </summary>
		private void InitializeFreedraw()
		{
			int cpMax;
			__freedrawCombinedCtx = new PanelGC_Service.FreedrawContext();
			__freedrawRedCtx = new PanelGC_Service.FreedrawContext();
			__freedrawGreenCtx = new PanelGC_Service.FreedrawContext();
			__freedrawBlueCtx = new PanelGC_Service.FreedrawContext();
			cpMax = (int)PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX + 1;
			__freedrawCombinedCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = cpMax;
			__freedrawCombinedCtx.freedrawCurveIdString = "Combined";
			__freedrawCombinedCtx.linearModeOn = false;
			__freedrawRedCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = cpMax;
			__freedrawRedCtx.freedrawCurveIdString = "R";
			__freedrawRedCtx.linearModeOn = false;
			__freedrawGreenCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = cpMax;
			__freedrawGreenCtx.freedrawCurveIdString = "G";
			__freedrawGreenCtx.linearModeOn = false;
			__freedrawBlueCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = cpMax;
			__freedrawBlueCtx.freedrawCurveIdString = "B";
			__freedrawBlueCtx.linearModeOn = false;
			// Clamping starts on; PGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT can turn it off.
			__freedrawDebugApplyConstraint = true;
			__freedrawSeparateRGBMode = false;
		}

		/// <summary>
		/// Rebuilds ctx.freedrawGeneratedDataPoints for the chart. With three or more points in
		/// curve mode, it draws one Bezier segment per pair of neighbouring control points, using
		/// the two inner points Module1.ComputeControlPoints stores at the segment's index. With
		/// exactly two points, or in linear mode, it copies the control points so that the chart
		/// joins them with straight lines. With fewer than two points the generated list keeps
		/// whatever it held.
		/// </summary>
		private void GenerateInterpolatedFreedrawPlot(PanelGC_Service.FreedrawContext ctx)
		{
			System.Collections.Generic.List<DataPoint> way = null;
			System.Collections.Generic.List<DataPoint> all = null;
			DataPoint from_dp = null;
			DataPoint to_dp = null;
			DataPoint utter = null;
			System.Collections.Generic.List<DataPoint>.Enumerator enumerator;
			int i;
			int j;
			double dTime;
			utter = null;
			all = null;
			way = null;
			to_dp = null;
			from_dp = null;
			// Module1.SortPoints runs on the control point list before the count check, here and in
			// GenerateHighSampleCountInterpolatedFreedrawPlotPoints, so the plot and the LUT start
			// from the same list.
			Module1.SortPoints(ctx.freedrawControlDataPoints);
			if (ctx.freedrawControlDataPoints.Count >= 3 && ctx.linearModeOn == false)
			{
				ctx.freedrawGeneratedDataPoints.Clear();
				all = new System.Collections.Generic.List<DataPoint>();
				way = new System.Collections.Generic.List<DataPoint>();
				Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, all, way);
				// Clamping runs segment by segment before any sampling, so every sample below
				// comes from the clamped data.
				if (__freedrawDebugApplyConstraint == true)
				{
					j = 0;
					while (j < ctx.freedrawControlDataPoints.Count - 1)
					{
						Module1.ClampControlPoints(ctx.freedrawControlDataPoints[j], all[j], way[j], ctx.freedrawControlDataPoints[j + 1]);
						j++;
					}
				}
				i = 0;
				while (i < ctx.freedrawControlDataPoints.Count - 1)
				{
					from_dp = default(DataPoint);
					// Each segment first adds its start control point, which keeps its marker, and
					// then its samples.
					ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[i]);
					dTime = 0.0;
					// Steps of 0.05 give about 21 samples per segment, at t = 0, 0.05, 0.10 and so
					// on while t stays at or below 1.0.
					while (dTime <= 1.0)
					{
						utter = Module1.BezierPoint(ctx.freedrawControlDataPoints[i], all[i], way[i], ctx.freedrawControlDataPoints[i + 1], dTime);
						// Samples are held to FREEDRAW_Y_MIN..FREEDRAW_Y_MAX, so an overshooting
						// curve is drawn flat at the edge; a sample at y = 1040, for example, is
						// drawn at 1023.
						if (utter.YValues[0] < PanelGC_Service.FreedrawContext.FREEDRAW_Y_MIN)
						{
							utter.YValues[0] = PanelGC_Service.FreedrawContext.FREEDRAW_Y_MIN;
						}
						else if (utter.YValues[0] > PanelGC_Service.FreedrawContext.FREEDRAW_Y_MAX)
						{
							utter.YValues[0] = PanelGC_Service.FreedrawContext.FREEDRAW_Y_MAX;
						}
						// Samples carry no marker, so only the control points show as circles on
						// the chart.
						utter.MarkerStyle = MarkerStyle.None;
						ctx.freedrawGeneratedDataPoints.Add(utter);
						from_dp = utter;
						dTime += 0.05;
					}
					i++;
				}
				// The last control point closes the final segment, since the loop above adds only
				// segment starts.
				ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1]);
			}
			else if (ctx.freedrawControlDataPoints.Count >= 2)
			{
				// Copying the control points makes the chart draw straight lines between them, the
				// same shape the linear branch of PrepareFreedrawDataAndGenerateGCLUT writes into
				// the LUT.
				ctx.freedrawGeneratedDataPoints.Clear();
				enumerator = ctx.freedrawControlDataPoints.GetEnumerator();
				while (enumerator.MoveNext())
				{
					to_dp = enumerator.Current;
					ctx.freedrawGeneratedDataPoints.Add(to_dp);
				}
			}
		}

		/// <summary>
		/// Produces one context's LUT with one entry per input level from 0 to FREEDRAW_X_MAX. Any
		/// level that neither branch writes stays 0. With fewer than two control points the whole
		/// LUT is 0.
		/// </summary>
		private ushort[] PrepareFreedrawDataAndGenerateGCLUT(PanelGC_Service.FreedrawContext ctx)
		{
			ushort[] vals = null;
			double[] lut = null;
			System.Collections.Generic.List<double> in_values;
			System.Collections.Generic.List<double> out_values;
			int segment;
			double in_v;
			double slope;
			lut = new double[(int)PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX + 1];
			vals = new ushort[(int)PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX + 1];
			in_values = new System.Collections.Generic.List<double>();
			out_values = new System.Collections.Generic.List<double>();
			// Curve mode samples densely and then picks the nearest sample for each integer level.
			// Linear mode, or only two points, evaluates Module1.LinearInterpolate at each integer x.
			if (ctx.freedrawControlDataPoints.Count >= 3 && ctx.linearModeOn == false)
			{
				GenerateHighSampleCountInterpolatedFreedrawPlotPoints(ctx, in_values, out_values);
				RefineInterpolatedFreedrawPlotPoints(ctx, in_values, out_values, lut);
			}
			else if (ctx.freedrawControlDataPoints.Count >= 2)
			{
				// This branch walks the list in its stored order. Only earlier calls of
				// GenerateInterpolatedFreedrawPlot or
				// GenerateHighSampleCountInterpolatedFreedrawPlotPoints sort it.
				segment = 0;
				while (segment < ctx.freedrawControlDataPoints.Count - 1)
				{
					double in_end;
					in_end = ctx.freedrawControlDataPoints[segment].XValue;
					// x runs from the segment's start x to its end x in steps of 1, and the cast
					// truncates each x to a LUT index. A segment starting at x = 10.5, for
					// example, fills levels 10, 11, 12 and so on. A level shared with the next
					// segment is written again by that segment.
					for (in_v = ctx.freedrawControlDataPoints[segment + 1].XValue; in_end <= (double)in_v; in_end += 1.0)
					{
						slope = Module1.LinearInterpolate(ctx.freedrawControlDataPoints[segment].XValue, ctx.freedrawControlDataPoints[segment].YValues[0], ctx.freedrawControlDataPoints[segment + 1].XValue, ctx.freedrawControlDataPoints[segment + 1].YValues[0], in_end);
						lut[((int)in_end)] = slope;
					}
					segment++;
				}
			}
			for (var i = 0; i <= PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX; i++)
			{
				// The uint cast truncates toward zero and & 65535 keeps the low 16 bits, so 511.9
				// becomes 511 and whole values in 0..1023 pass through unchanged.
				vals[i] = ((ushort)((uint)lut[i] & 65535));
			}
			ushort[] vals2 = vals;
			return vals2;
		}

		/// <summary>
		/// Fills xList and yList with a dense sampling of the same Bezier curve that
		/// GenerateInterpolatedFreedrawPlot draws, clamped in the same way when the constraint is
		/// on. Each segment adds its start control point and then samples strictly between t = 0
		/// and t = 1, and the last control point ends the lists, so no control point is listed
		/// twice. With fewer than three control points nothing is added; the caller uses this only
		/// in curve mode.
		/// </summary>
		private void GenerateHighSampleCountInterpolatedFreedrawPlotPoints(PanelGC_Service.FreedrawContext ctx, System.Collections.Generic.List<double> xList, System.Collections.Generic.List<double> yList)
		{
			DataPoint utter = null;
			System.Collections.Generic.List<DataPoint> all = null;
			System.Collections.Generic.List<DataPoint> way = null;
			int j;
			int i;
			double xRange;
			double dTime;
			double timeInc;
			utter = null;
			way = null;
			all = null;
			Module1.SortPoints(ctx.freedrawControlDataPoints);
			if (ctx.freedrawControlDataPoints.Count >= 3)
			{
				all = new System.Collections.Generic.List<DataPoint>();
				way = new System.Collections.Generic.List<DataPoint>();
				Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, all, way);
				if (__freedrawDebugApplyConstraint == true)
				{
					j = 0;
					while (j < ctx.freedrawControlDataPoints.Count - 1)
					{
						Module1.ClampControlPoints(ctx.freedrawControlDataPoints[j], all[j], way[j], ctx.freedrawControlDataPoints[j + 1]);
						j++;
					}
				}
				i = 0;
				while (i < ctx.freedrawControlDataPoints.Count - 1)
				{
					xList.Add(ctx.freedrawControlDataPoints[i].XValue);
					yList.Add(ctx.freedrawControlDataPoints[i].YValues[0]);
					xRange = ctx.freedrawControlDataPoints[i + 1].XValue - ctx.freedrawControlDataPoints[i].XValue;
					double stepFactor = 6.0;
					// The step count grows with the segment's x width, so that
					// RefineInterpolatedFreedrawPlotPoints can find a sample within 1.0 of each
					// level. A segment from x = 100 to x = 201 gets (101 − 1) × 6 = 600 steps, a
					// timeInc of 1/600 and 599 inner samples. A width of 3 gives 12 steps, which
					// is raised to the minimum of 20.
					double maxSteps = (xRange - 1.0) * stepFactor;
					if (maxSteps < 20.0)
					{
						maxSteps = 20.0;
					}
					timeInc = 1.0 / maxSteps;
					dTime = timeInc;
					// Starting at timeInc and stopping below 1.0 skips t = 0 and t = 1, whose
					// points are the control points added outside this loop.
					while (dTime < 1.0)
					{
						utter = Module1.BezierPoint(ctx.freedrawControlDataPoints[i], all[i], way[i], ctx.freedrawControlDataPoints[i + 1], dTime);
						// The same Y clamp as the plot keeps LUT values within 0..1023.
						if (utter.YValues[0] < PanelGC_Service.FreedrawContext.FREEDRAW_Y_MIN)
						{
							utter.YValues[0] = PanelGC_Service.FreedrawContext.FREEDRAW_Y_MIN;
						}
						else if (utter.YValues[0] > PanelGC_Service.FreedrawContext.FREEDRAW_Y_MAX)
						{
							utter.YValues[0] = PanelGC_Service.FreedrawContext.FREEDRAW_Y_MAX;
						}
						xList.Add(utter.XValue);
						yList.Add(utter.YValues[0]);
						dTime += timeInc;
					}
					i++;
				}
				xList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].XValue);
				yList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].YValues[0]);
			}
		}

		/// <summary>
		/// For each level i from 0 to FREEDRAW_X_MAX, writes to yLUT[i] the y of the sample whose x
		/// lies nearest to i, counting only samples less than 1.0 away. Each scan starts at the
		/// first sample and stops at the first sample 1.0 or more above i, which relies on xList
		/// rising along the list. For i = 5 with samples at x = 4.7, 5.2 and 6.4, the deltas are
		/// 0.3, 0.2 and 1.4, so 5.2 wins and the scan stops at 6.4.
		/// </summary>
		private void RefineInterpolatedFreedrawPlotPoints(PanelGC_Service.FreedrawContext ctx, System.Collections.Generic.List<double> xList, System.Collections.Generic.List<double> yList, double[] yLUT)
		{
			double delta;
			int j;
			double minDelta;
			int index;
			string msg = null;
			for (var i = 0; i <= PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX; i++)
			{
				minDelta = 99999.0;
				index = -1;
				for (j = 0; j < xList.Count; j++)
				{
					delta = Math.Abs(xList[j] - i);
					if (delta < 1.0)
					{
						if (delta < minDelta)
						{
							minDelta = delta;
							index = j;
						}
					}
					else if (xList[j] > i)
					{
						break;
					}
				}
				// A level with no sample in reach keeps what yLUT held, which is 0 for a fresh
				// array. Debug.Assert fires because DEBUG is defined at the top of the file.
				if (index != -1)
				{
					yLUT[i] = yList[index];
				}
				else
				{
					msg = string.Format("RefineInterpolatedFreedrawPlotPoints: Entry missing for index: {0:d}", i);
					Debug.Assert(false, msg);
				}
			}
		}

		/// <summary>
		/// Builds the LUTs and sends them with UploadGlobalGCLUTFromArray, using the current
		/// __gcRounding and a dither strength of 8. In separate RGB mode each channel gets its own
		/// context's LUT; otherwise the one Combined array is passed for all three channels.
		/// </summary>
		private void UpdateRegistersWithFreedrawCurve(PanelGC_Service.FreedrawContext ctx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool generateAll)
		{
			ushort[] valsR;
			ushort[] valsG;
			ushort[] valsB;
			valsR = null;
			valsG = null;
			valsB = null;
			if (__freedrawSeparateRGBMode == true)
			{
				valsR = PrepareFreedrawDataAndGenerateGCLUT(__freedrawRedCtx);
				valsG = PrepareFreedrawDataAndGenerateGCLUT(__freedrawGreenCtx);
				valsB = PrepareFreedrawDataAndGenerateGCLUT(__freedrawBlueCtx);
			}
			else
			{
				valsB = PrepareFreedrawDataAndGenerateGCLUT(__freedrawCombinedCtx);
				valsG = valsB;
				valsR = valsG;
			}
			uint ditherStrength = 8;
			UploadGlobalGCLUTFromArray(valsR, valsG, valsB, __gcRounding, ditherStrength);
		}

		/// <summary>
		/// Serialises the control points as x,y pairs in invariant culture, each pair followed by a
		/// comma. Points (0, 0) and (1023, 1023) give "0,0,1023,1023,", and an empty list gives an
		/// empty string. RestoreControlPointsListFromString splits on commas and drops the empty
		/// last entry.
		/// </summary>
		private string GetControlPointsString(PanelGC_Service.FreedrawContext ctx)
		{
			string sz = null;
			DataPoint item = null;
			double dp = default(double);
			double dp2 = default(double);
			sz = "";
			System.Collections.Generic.List<DataPoint>.Enumerator enumerator = ctx.freedrawControlDataPoints.GetEnumerator();
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				dp = item.YValues[0];
				dp2 = item.XValue;
				sz = sz + (dp2.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + dp.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",") + "";
			}
			string ret = sz;
			return ret;
		}

		/// <summary>
		/// Writes folder\nameBase.xml with the root rgbToneAdjustmentExport. It holds the separate
		/// RGB flag and, for each of the four curves, its interpolation mode (l for linear, c for
		/// curve) and its control point string. RestoreFreedrawPlotFromSavedControlPointsFile looks
		/// these elements up by name, so the names here must stay in step with the names array
		/// there.
		/// </summary>
		private void SaveControlPointsDataToFile(string folder, string nameBase, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isCorrectionsGammaMode)
		{
			bool bTrue = true;
			System.Xml.XmlWriter writer = null;
			string type = null;
			string values = null;
			string name = null;
			values = null;
			type = null;
			writer = null;
			name = null;
			type = "";
			values = "";
			name = folder + "\\" + nameBase + ".xml";
			writer = System.Xml.XmlWriter.Create(name);
			writer.WriteStartElement("rgbToneAdjustmentExport");
			bool b = __freedrawSeparateRGBMode;
			// bool.ToString gives True or False, which bool.Parse reads back on restore.
			writer.WriteElementString("separateRGBEnabled", b.ToString());
			if (__freedrawCombinedCtx.linearModeOn == bTrue)
			{
				type = "l";
			}
			else
			{
				type = "c";
			}
			writer.WriteElementString("combinedCurveIM", type);
			writer.WriteElementString("combinedCurveControlPoints", GetControlPointsString(__freedrawCombinedCtx));
			if (__freedrawRedCtx.linearModeOn == bTrue)
			{
				type = "l";
			}
			else
			{
				type = "c";
			}
			writer.WriteElementString("redCurveIM", type);
			// When a correction is saved with separate RGB mode off, the red, green and blue point
			// elements carry the Combined points, matching the LUT files, which all come from
			// Combined. The IM elements still come from each channel's own context.
			if (isCorrectionsGammaMode == true && __freedrawSeparateRGBMode == false)
			{
				values = GetControlPointsString(__freedrawCombinedCtx);
			}
			else
			{
				values = GetControlPointsString(__freedrawRedCtx);
			}
			writer.WriteElementString("redCurveControlPoints", values);
			if (__freedrawGreenCtx.linearModeOn == bTrue)
			{
				type = "l";
			}
			else
			{
				type = "c";
			}
			writer.WriteElementString("greenCurveIM", type);
			if (isCorrectionsGammaMode == true && __freedrawSeparateRGBMode == false)
			{
				values = GetControlPointsString(__freedrawCombinedCtx);
			}
			else
			{
				values = GetControlPointsString(__freedrawGreenCtx);
			}
			writer.WriteElementString("greenCurveControlPoints", values);
			if (__freedrawBlueCtx.linearModeOn == bTrue)
			{
				type = "l";
			}
			else
			{
				type = "c";
			}
			writer.WriteElementString("blueCurveIM", type);
			if (isCorrectionsGammaMode == true && __freedrawSeparateRGBMode == false)
			{
				values = GetControlPointsString(__freedrawCombinedCtx);
			}
			else
			{
				values = GetControlPointsString(__freedrawBlueCtx);
			}
			writer.WriteElementString("blueCurveControlPoints", values);
			writer.WriteEndElement();
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Saves the curve in the extensions folder: modeName.txt, one LUT for all channels, or in
		/// separate RGB mode modeName_R.txt, _G.txt and _B.txt; the control points go beside it in
		/// modeName.xml. False when there is no such folder or a file cannot be written.
		/// </summary>
		private bool FreedrawSaveAsExtension(string modeName)
		{
			string folder = GetExtensionsFolder();
			// A null or empty folder, or a name LANROREX.Utils.IsNameValid rejects, returns false
			// before anything is written.
			if (string.IsNullOrEmpty(folder) || !LANROREX.Utils.IsNameValid(modeName))
			{
				return false;
			}
			try
			{
				// Creating a folder that already exists does nothing. Any exception while writing
				// is logged and turned into false, and files written before it stay on disk.
				Directory.CreateDirectory(folder);
				if (__freedrawSeparateRGBMode)
				{
					SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawRedCtx), folder + "\\" + modeName + LANROREX.FileNameBldr.PostfixRedGamma());
					SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawGreenCtx), folder + "\\" + modeName + LANROREX.FileNameBldr.PostfixGreenGamma());
					SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawBlueCtx), folder + "\\" + modeName + LANROREX.FileNameBldr.PostfixBlueGamma());
				}
				else
				{
					SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawCombinedCtx), folder + "\\" + modeName + ".txt");
				}
				// false marks this as an extension save, so each channel's points in the XML come
				// from its own context.
				SaveControlPointsDataToFile(folder, modeName, false);
				return true;
			}
			catch (Exception ex)
			{
				LOG.Debug("Panel GC Service", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Saves the curve as a panel gamma set of the current correction, named
		/// &lt;modeName&gt;_ADJUSTED (the Combined curve for every channel unless separate RGB mode
		/// is on), with its control points; formattedModeName is the name the corrections list
		/// shows for it.
		/// </summary>
		private bool FreedrawSaveAsCorrection(string modeName, ref string formattedModeName)
		{
			// core is the name the three channel files are built from.
			// UpdateRegistersWithCorrectionPanelGamma gets it back by stripping PrefixGamma from
			// the list entry, which undoes the prefix added below.
			string core = modeName + LANROREX.FileNameBldr.PostfixCustomAdjustedGamma();
			string folder = GetDeviceFolder() + LANROREX.PathBldr.GammaSubfolderPath(GetCorrection());
			try
			{
				Directory.CreateDirectory(folder);
				SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawSeparateRGBMode ? __freedrawRedCtx : __freedrawCombinedCtx), LANROREX.PathFileBldr.GammaPathFileFromCore(folder, core, QDCMTYPES.ColorChannel.RED));
				SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawSeparateRGBMode ? __freedrawGreenCtx : __freedrawCombinedCtx), LANROREX.PathFileBldr.GammaPathFileFromCore(folder, core, QDCMTYPES.ColorChannel.GREEN));
				SaveGCLUTFile(PrepareFreedrawDataAndGenerateGCLUT(__freedrawSeparateRGBMode ? __freedrawBlueCtx : __freedrawCombinedCtx), LANROREX.PathFileBldr.GammaPathFileFromCore(folder, core, QDCMTYPES.ColorChannel.BLUE));
				// Set only after all three LUT files are written, so a failed write leaves the
				// caller's value as it was; the XML file is then named after it.
				formattedModeName = LANROREX.FileNameBldr.PrefixGamma() + core;
				SaveControlPointsDataToFile(folder, formattedModeName, true);
				return true;
			}
			catch (Exception ex)
			{
				LOG.Debug("Panel GC Service", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// One LUT entry per line, as GCLUTUtils reads them back.
		/// </summary>
		private static void SaveGCLUTFile(ushort[] vals, string file)
		{
			File.WriteAllLines(file, Array.ConvertAll(vals, val => val.ToString()));
		}

		/// <summary>
		/// Reads a file SaveControlPointsDataToFile wrote back into the four curves and their
		/// modes, and regenerates their plots. False, with nothing changed, when the file cannot be
		/// read or lacks one of its elements.
		/// </summary>
		private bool RestoreFreedrawPlotFromSavedControlPointsFile(string cpFileName, ref bool separateRGBMode, ref bool linearModeOn_Combined, ref bool linearModeOn_Red, ref bool linearModeOn_Green, ref bool linearModeOn_Blue)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			try
			{
				// Only loading is guarded here: a missing file or bad XML returns false before any
				// context changes.
				doc.Load(cpFileName);
			}
			catch (Exception ex)
			{
				LOG.Debug("Panel GC Service", ex.Message);
				return false;
			}
			// After the flag, the names come as an IM element and a points element for Combined,
			// R, G and B in that order, which the loop below reads as values[1 + 2i] and values[2
			// + 2i].
			string[] names = { "separateRGBEnabled", "combinedCurveIM", "combinedCurveControlPoints", "redCurveIM", "redCurveControlPoints", "greenCurveIM", "greenCurveControlPoints", "blueCurveIM", "blueCurveControlPoints" };
			string[] values = new string[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				System.Xml.XmlNode node = doc.SelectSingleNode("/rgbToneAdjustmentExport/" + names[i]);
				if (node == null)
				{
					return false;
				}
				values[i] = node.InnerText;
			}
			// The parsed flag is applied straight to the service, so later applies and saves use
			// it.
			separateRGBMode = bool.Parse(values[0]);
			__freedrawSeparateRGBMode = separateRGBMode;
			PanelGC_Service.FreedrawContext[] contexts = { __freedrawCombinedCtx, __freedrawRedCtx, __freedrawGreenCtx, __freedrawBlueCtx };
			for (int i = 0; i < contexts.Length; i++)
			{
				// Any IM text other than exactly l, including c, selects curve mode.
				contexts[i].linearModeOn = (values[1 + 2 * i] == "l");
				// Cleared first because the fallback in RestoreControlPointsListFromString appends
				// its two default points without clearing.
				contexts[i].freedrawControlDataPoints.Clear();
				RestoreControlPointsListFromString(contexts[i], values[2 + 2 * i]);
				// Regenerating here sorts the restored points and keeps each context's chart
				// points in step with them.
				GenerateInterpolatedFreedrawPlot(contexts[i]);
			}
			linearModeOn_Combined = __freedrawCombinedCtx.linearModeOn;
			linearModeOn_Red = __freedrawRedCtx.linearModeOn;
			linearModeOn_Green = __freedrawGreenCtx.linearModeOn;
			linearModeOn_Blue = __freedrawBlueCtx.linearModeOn;
			return true;
		}

		/// <summary>
		/// Parses a string of x,y pairs, as GetControlPointsString writes them, into circle-marked
		/// control points. Only a string with an even number of non-empty entries, at least two, is
		/// used: "0,0,512,600,1023,1023," gives three points. A null string, or an odd count such
		/// as "0,0,512,", yields the default line from (0, 0) to (FREEDRAW_X_MAX, FREEDRAW_Y_MAX).
		/// </summary>
		private void RestoreControlPointsListFromString(PanelGC_Service.FreedrawContext ctx, string cpString)
		{
			DataPoint dp = null;
			DataPoint item = null;
			string[] sz_ = null;
			string[] separator = null;
			int szSize;
			int i;
			separator = new string[1]
			{ ","	};
			sz_ = separator;
			sz_ = null;
			szSize = 0;
			if (cpString != null)
			{
				sz_ = cpString.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
				szSize = sz_.Length;
			}
			if (cpString != null && szSize >= 2 && szSize % 2 == 0)
			{
				ctx.freedrawControlDataPoints.Clear();
				// Because the count is even, each step reads a complete pair. Values are read in
				// invariant culture to match how they were written.
				for (i = 0; i < szSize - 1; i += 2)
				{
					double xValue;
					double yValue;
					xValue = System.Convert.ToDouble(sz_[i], System.Globalization.CultureInfo.InvariantCulture);
					yValue = System.Convert.ToDouble(sz_[i + 1], System.Globalization.CultureInfo.InvariantCulture);
					item = new DataPoint(xValue, yValue);
					item.MarkerSize = 6;
					item.MarkerStyle = MarkerStyle.Circle;
					item.MarkerBorderColor = System.Drawing.Color.Black;
					ctx.freedrawControlDataPoints.Add(item);
				}
			}
			else
			{
				// The default points get the same marker as parsed ones, so they show as circles
				// on the chart.
				dp = new DataPoint(0.0, 0.0);
				dp.MarkerBorderColor = System.Drawing.Color.Black;
				dp.MarkerSize = 6;
				dp.MarkerStyle = MarkerStyle.Circle;
				ctx.freedrawControlDataPoints.Add(dp);
				dp = new DataPoint(PanelGC_Service.FreedrawContext.FREEDRAW_X_MAX, PanelGC_Service.FreedrawContext.FREEDRAW_Y_MAX);
				dp.MarkerBorderColor = System.Drawing.Color.Black;
				dp.MarkerSize = 6;
				dp.MarkerStyle = MarkerStyle.Circle;
				ctx.freedrawControlDataPoints.Add(dp);
			}
		}
	}
}
