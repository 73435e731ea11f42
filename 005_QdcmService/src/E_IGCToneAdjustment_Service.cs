/*
 * Keeps a user-editable tone curve, held as a list of chart control points, and derives from it
 * both a plotted curve and a 4096-entry lookup table that maps each input level 0..4095 to an
 * output level. Requests arrive as intents, and HandleIntent routes them by action name. They read
 * or replace the control points, switch between cubic Bézier and straight-line joining, push the
 * table on through a SET_IGC_ADJUSTMENT intent, or save and restore the curve as a hex text file
 * plus a small XML file. All state lives in one FreedrawContext and two flags on the service. The
 * refresh and Bézier paths sort the control points by X in place. The straight-line table path
 * does not sort, so it relies on an earlier refresh or restore having left the points in order.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;

using Talvavan.RALDALIN.Tools.Framework;

using QDCMTYPES;

namespace QdcmService {
  /// <summary>
  /// Functionality grouping until refactoring time
  /// </summary>
  public partial class IGCToneAdjustment_Service : Service, IDisposable {
    /// <summary>
    /// Names the service, then builds the freedraw context through Initialize.
    /// </summary>
    public IGCToneAdjustment_Service()
      : base() {
      this.Name = "IGC Tone Adjustment Service";

      Initialize();
    }

    #region freedraw

    /// <summary>
    /// Holds one curve's state: the user's control points, the points generated for display, the
    /// interpolation mode and the fixed 0..4095 axis ranges.
    /// </summary>
    class FreedrawContext : IDisposable {
      /// <summary>
      /// Re-sorted by X in place by the interpolation routines. IGC_FREEDRAW_GET_CONTROL_POINT_LIST
      /// hands this same list out.
      /// </summary>
      public List<DataPoint> freedrawControlDataPoints;
      /// <summary>
      /// Rebuilt by GenerateInterpolatedFreedrawPlot and left as it was whenever fewer than two
      /// control points exist.
      /// </summary>
      public List<DataPoint> freedrawGeneratedDataPoints;

      public int FREEDRAW_MAX_NUM_CONTROL_POINTS;
      /// <summary>
      /// These are static, so every context shares them. Both axes span 0..4095, and the table
      /// length is derived as X_MAX + 1 = 4096.
      /// </summary>
      public static double FREEDRAW_X_MIN = 0, FREEDRAW_X_MAX = 4095;
      public static double FREEDRAW_Y_MIN = 0, FREEDRAW_Y_MAX = 4095;
      public static double FREEDRAW_POINT_THRESH_BUFFER_X = 1.0;
      public static double FREEDRAW_POINT_THRESH_BUFFER_Y = 1.0;
      public string freedrawCurveIdString;
      /// <summary>
      /// When true, every path joins the control points with straight lines, even when three or
      /// more exist.
      /// </summary>
      public bool linearModeOn = false;

      public FreedrawContext()
        : base() {
        freedrawControlDataPoints = new List<DataPoint>();
        freedrawGeneratedDataPoints = new List<DataPoint>();
      }

      private void ReleaseManagedResources() {
      }

      protected virtual void Dispose(bool disposing) {
        if (disposing) {
          ReleaseManagedResources();
        }
      }

      public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    } // FreedrawContext

    /// <summary>
    /// When true, each segment's Bézier handles pass through Module1.ClampControlPoints before
    /// sampling, for both the displayed curve and the table.
    /// IGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT sets it.
    /// </summary>
    bool __freedrawDebugApplyConstraint = true;
    bool __freedrawSeparateRGBMode = false;

    FreedrawContext __freedrawCtx;

    private void InitializeFreedraw() {
      __freedrawCtx = new FreedrawContext();
      // 4095 + 1 = 4096, one per integer X position.
      __freedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)FreedrawContext.FREEDRAW_X_MAX + 1;
      __freedrawCtx.freedrawCurveIdString = "Tone Adjustment";
      __freedrawCtx.linearModeOn = false;
      __freedrawDebugApplyConstraint = true;
      __freedrawSeparateRGBMode = false;
    }

    /// <summary>
    /// With three or more points and linear mode off, each segment gets handles from
    /// Module1.ComputeControlPoints and is sampled at t steps of 0.05. With exactly two points, or
    /// with linear mode on, the control points are copied as they are, so the chart draws straight
    /// lines between them.
    /// </summary>
    private void GenerateInterpolatedFreedrawPlot(FreedrawContext ctx) {
      DataPoint generatedDataPoint = null;
      List<DataPoint> firstControlPoints = null;
      List<DataPoint> secondControlPoints = null;

      // Segments are formed from neighbouring list entries, so unsorted points would make segments
      // run backwards.
      Module1.SortPoints(ctx.freedrawControlDataPoints);

      if (ctx.freedrawControlDataPoints.Count >= 3 && !ctx.linearModeOn) {
        // Clearing happens only inside the branches, so with zero or one control point the
        // previous display curve stays.
        ctx.freedrawGeneratedDataPoints.Clear();
        firstControlPoints = new List<DataPoint>();
        secondControlPoints = new List<DataPoint>();
        // Module1 fills one first and one second handle per segment, indexed like the segment's
        // start point; both lists are read at pointIndex below.
        Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, firstControlPoints, secondControlPoints);

        if (__freedrawDebugApplyConstraint) {
          for (int i = 0; i < ctx.freedrawControlDataPoints.Count - 1; i++) {
            Module1.ClampControlPoints(
              ctx.freedrawControlDataPoints[i],
              firstControlPoints[i],
              secondControlPoints[i],
              ctx.freedrawControlDataPoints[i + 1]
            );
          }
        }

        for (int pointIndex = 0; pointIndex < ctx.freedrawControlDataPoints.Count - 1; pointIndex++) {
          ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[pointIndex]);

          // t advances by repeated addition of 0.05, so rounding decides whether the last sample
          // lands at exactly 1.0. The segment's end still enters the list as the next start, or
          // after the loop.
          for (double x = 0; x <= 1.0; x += 0.05) {
            generatedDataPoint = Module1.BezierPoint(
              ctx.freedrawControlDataPoints[pointIndex],
              firstControlPoints[pointIndex],
              secondControlPoints[pointIndex],
              ctx.freedrawControlDataPoints[pointIndex + 1],
              x
            );

            // Handles can make the curve overshoot, so each sample is clamped into 0..4095.
            if (generatedDataPoint.YValues[0] < FreedrawContext.FREEDRAW_Y_MIN)
              generatedDataPoint.YValues[0] = FreedrawContext.FREEDRAW_Y_MIN;
            else if (generatedDataPoint.YValues[0] > FreedrawContext.FREEDRAW_Y_MAX)
              generatedDataPoint.YValues[0] = FreedrawContext.FREEDRAW_Y_MAX;

            // Generated points carry no marker, so only the user's control points are drawn as
            // circles.
            generatedDataPoint.MarkerStyle = MarkerStyle.None;
            ctx.freedrawGeneratedDataPoints.Add(generatedDataPoint);
          }
        }

        // The last control point never starts a segment, so it is appended here to close the
        // curve.
        ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1]);
      } else if (ctx.freedrawControlDataPoints.Count >= 2) {
        ctx.freedrawGeneratedDataPoints.Clear();

        foreach (DataPoint point in ctx.freedrawControlDataPoints) {
          ctx.freedrawGeneratedDataPoints.Add(point);
        }
      }
    }

    /// <summary>
    /// Entry x of the result is the output level for input level x. Bézier mode samples densely and
    /// keeps, for each integer x, the nearest sample; straight-line mode interpolates every segment
    /// at unit steps. Entries that no segment covers stay 0, and so does every entry when fewer
    /// than two points exist.
    /// </summary>
    private ushort[] PrepareFreedrawDataAndGenerateIGCAdjustmentLUT(FreedrawContext ctx) {
      // fill the LUT
      double[] yLut = null;
      ushort[] yLutUint16 = null;
      List<double> xList = null;
      List<double> yList = null;

      yLut = new double[(int)FreedrawContext.FREEDRAW_X_MAX + 1];
      yLutUint16 = new ushort[(int)FreedrawContext.FREEDRAW_X_MAX + 1];
      xList = new List<double>();
      yList = new List<double>();

      if (ctx.freedrawControlDataPoints.Count >= 3 && !ctx.linearModeOn) {
        GenerateHighSampleCountInterpolatedFreedrawPlotPoints(ctx, xList, yList);
        RefineInterpolatedFreedrawPlotPoints(ctx, xList, yList, yLut);
      }
      else if (ctx.freedrawControlDataPoints.Count >= 2) {
        // A segment whose end X is below its start X writes nothing, because this branch does not
        // sort.
        for (int i = 0; i < ctx.freedrawControlDataPoints.Count - 1; i++)
        {
          double X = ctx.freedrawControlDataPoints[i].XValue;
          double XMax = ctx.freedrawControlDataPoints[i + 1].XValue;

          // x starts at the segment's start X, which may be fractional, and the index is
          // truncated. For example, X = 10.5 writes 10, 11 and so on up to XMax. A shared end
          // point is written by both of its segments, and the later write stays.
          for (double x = X; x <= XMax; x++)
          {
            double y = Module1.LinearInterpolate(
              ctx.freedrawControlDataPoints[i].XValue,
              ctx.freedrawControlDataPoints[i].YValues[0],
              ctx.freedrawControlDataPoints[i + 1].XValue,
              ctx.freedrawControlDataPoints[i + 1].YValues[0],
              x
            );
            yLut[(int)x] = y;
          }
        }
      }

      // The uint cast truncates toward zero, so 2047.9 becomes 2047; the mask keeps the low 16
      // bits.
      for (int x = 0; x <= FreedrawContext.FREEDRAW_X_MAX; x++) {
        yLutUint16[x] = (ushort)(((uint)yLut[x]) & 65535u);
      }

      return yLutUint16;
    }

    /// <summary>
    /// Builds the x-ascending sample list that RefineInterpolatedFreedrawPlotPoints searches. It
    /// repeats the Bézier set-up of GenerateInterpolatedFreedrawPlot, but gives wider segments
    /// proportionally more samples.
    /// </summary>
    private void GenerateHighSampleCountInterpolatedFreedrawPlotPoints(FreedrawContext ctx, List<double> xList, List<double> yList) {
      DataPoint generatedDataPoint = null;
      List<DataPoint> firstControlPoints = null;
      List<DataPoint> secondControlPoints = null;

      Module1.SortPoints(ctx.freedrawControlDataPoints);

      // Only the three-or-more case fills the lists; the caller reaches this method only with
      // linear mode off.
      if (ctx.freedrawControlDataPoints.Count >= 3) {
        firstControlPoints = new List<DataPoint>();
        secondControlPoints = new List<DataPoint>();
        Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, firstControlPoints, secondControlPoints);

        if (__freedrawDebugApplyConstraint) {
          for (int i = 0; i < ctx.freedrawControlDataPoints.Count - 1; i++) {
            Module1.ClampControlPoints(
              ctx.freedrawControlDataPoints[i],
              firstControlPoints[i],
              secondControlPoints[i],
              ctx.freedrawControlDataPoints[i + 1]
            );
          }
        }

        for (int pointIndex = 0; pointIndex < ctx.freedrawControlDataPoints.Count - 1; pointIndex++) {
          xList.Add(ctx.freedrawControlDataPoints[pointIndex].XValue);
          yList.Add(ctx.freedrawControlDataPoints[pointIndex].YValues[0]);

          // The step count is six per unit of width minus one, with a floor of 20. A segment from
          // 0 to 100 gives (100 - 1) * 6 = 594 steps, delta ≈ 0.00168; a segment 3 wide gives 12,
          // which is raised to 20.
          double range = ctx.freedrawControlDataPoints[pointIndex + 1].XValue - ctx.freedrawControlDataPoints[pointIndex].XValue;
          double interpolatedPointsToGenerate = (range - 1) * 6;

          if (interpolatedPointsToGenerate < 20.0)
            interpolatedPointsToGenerate = 20;

          double delta = 1.0 / interpolatedPointsToGenerate;

          // t stays strictly between 0 and 1, because the segment's end points come from the
          // control list instead.
          for (double x = delta; x < 1.0; x += delta) {
            generatedDataPoint = Module1.BezierPoint(
              ctx.freedrawControlDataPoints[pointIndex],
              firstControlPoints[pointIndex],
              secondControlPoints[pointIndex],
              ctx.freedrawControlDataPoints[pointIndex + 1],
              x
            );

            if (generatedDataPoint.YValues[0] < FreedrawContext.FREEDRAW_Y_MIN)
              generatedDataPoint.YValues[0] = FreedrawContext.FREEDRAW_Y_MIN;
            else if (generatedDataPoint.YValues[0] > FreedrawContext.FREEDRAW_Y_MAX)
              generatedDataPoint.YValues[0] = FreedrawContext.FREEDRAW_Y_MAX;

            xList.Add(generatedDataPoint.XValue);
            yList.Add(generatedDataPoint.YValues[0]);
          }
        }

        // The final control point closes the list, as in the display path.
        xList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].XValue);
        yList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].YValues[0]);
      }
    }

    /// <summary>
    /// For each integer input 0..4095, takes the y of the sample whose X is nearest and less than 1
    /// away. The scan restarts at index 0 for every x and stops at the first sample at least 1 to
    /// the right, which relies on xList being ascending. For example, samples at 9.7, 10.2 and 10.9
    /// give x = 10 the value at 10.2.
    /// </summary>
    private void RefineInterpolatedFreedrawPlotPoints(FreedrawContext ctx, List<double> xList, List<double> yList, double[] yLUT) {
      for (int x = 0; x <= FreedrawContext.FREEDRAW_X_MAX; x++) {
        // Any accepted difference is below 1, so this start value always loses to the first match.
        double minDiff = 99999;
        int minDiffIndex = -1;
        
        for (int i = 0; i < xList.Count; i++) {
          double diff = Math.Abs(xList[i] - x);
          
          if (diff < 1) {
            if (diff < minDiff) {
              minDiff = diff;
              minDiffIndex = i;
            }
          }
          else if (xList[i] > x)
            break;
        }

        // With no sample in range, a debug assertion fires and the entry keeps its earlier value,
        // 0 in a fresh array.
        if (minDiffIndex != -1)
          yLUT[x] = yList[minDiffIndex];
        else
        {
          string errorString = string.Format("RefineInterpolatedFreedrawPlotPoints: Entry missing for index: {0:d}", x);
          System.Diagnostics.Debug.Assert(false,errorString);
        }

      }
    }

    /// <summary>
    /// Sends all 4096 table entries on as an input-to-output dictionary. The table is always built
    /// from the service's own context.
    /// </summary>
    private void UpdateRegistersWithFreedrawAdjustmentCurve(FreedrawContext ctx) {
      ushort[] yLut = null;
      Dictionary<ushort, ushort> validAdjustments = null;

      yLut = null;
      validAdjustments = new Dictionary<ushort, ushort>();
      yLut = PrepareFreedrawDataAndGenerateIGCAdjustmentLUT(__freedrawCtx);

      // A ushort counter is enough because the length, 4096, is below 65536.
      for (ushort x = 0; x < yLut.Length; x++) {
        validAdjustments[x] = yLut[x];
      }

      AdjustGlobalIGCLUTFromDictionary(validAdjustments);
    }

    /// <summary>
    /// Serialises the points as "x,y," pairs in invariant culture, giving "0,0,4095,4095," for the
    /// default diagonal. On restore, RemoveEmptyEntries drops the trailing comma.
    /// </summary>
    private string GetControlPointsString(FreedrawContext ctx) {
      string controlPointsString = null;
      controlPointsString = "";

      foreach(DataPoint dp in ctx.freedrawControlDataPoints) {
        double data;
        double datasteps;
        data = dp.YValues[0];
        datasteps = dp.XValue;
        controlPointsString = controlPointsString + datasteps.ToString(CultureInfo.InvariantCulture) + ",";
        controlPointsString = controlPointsString + data.ToString(CultureInfo.InvariantCulture) + ",";
      }

      return controlPointsString;
    }

    /// <summary>
    /// Writes a root IGCToneAdjustmentData with a curveIM child ("l" for linear mode, "c"
    /// otherwise) and a curveControlPoints child. RestoreControlPointsFromSaveFile reads the same
    /// names back. Writer exceptions propagate to SaveToFiles.
    /// </summary>
    private void SaveControlPointsDataToFile(string controlPointsFileName) {
      bool isLinear = true;
      XmlWriter writer = null;
      string curveIMString = null;
      string ccString = null;
      writer = null;
      curveIMString = "";
      ccString = "";
      writer = XmlWriter.Create(controlPointsFileName);
      writer.WriteStartElement("IGCToneAdjustmentData");

      if (__freedrawCtx.linearModeOn == isLinear) {
        curveIMString = "l";
      } else {
        curveIMString = "c";
      }

      writer.WriteElementString("curveIM", curveIMString);
      writer.WriteElementString("curveControlPoints", GetControlPointsString(__freedrawCtx));
      writer.WriteEndElement();
      writer.Flush();
      writer.Close();
    }

    /// <summary>
    /// An even count of at least two items replaces the list. Anything else appends the diagonal
    /// (0,0)–(4095,4095) without clearing, so callers clear first. A malformed number throws
    /// FormatException after earlier points may already have been added.
    /// </summary>
    private void RestoreControlPointsListFromString(FreedrawContext ctx, string cpString) {
      DataPoint newDataPoint;
      string[] splitCpString;
      int cpStringLength;
      string[] splits = new string[] { "," };
      splitCpString = null;
      newDataPoint = null;
      cpStringLength = 0;
      splitCpString = null;
      cpStringLength = 0;

      if (cpString != null) {
        splitCpString = cpString.Split(splits, System.StringSplitOptions.RemoveEmptyEntries);
        cpStringLength = splitCpString.Length;
      }

      // "0,0,2048,1800,4095,4095," splits into six items and gives three points; "5,7,9" has three
      // items and takes the fallback.
      if ((cpString != null) && (cpStringLength >= 2) && (cpStringLength % 2 == 0) ) {
        ctx.freedrawControlDataPoints.Clear();

        // last index considered is (cpStringLength - 1) rather than cpStringLength
        // as we process the string two elements at a time. Two new elements are accessed
        // from the splitCpString within the loop
        for (int i = 0; i < cpStringLength - 1; i += 2) {
          double controlPointXVal = Convert.ToDouble(splitCpString[i], CultureInfo.InvariantCulture);
          double controlPointYVal = Convert.ToDouble(splitCpString[i + 1], CultureInfo.InvariantCulture);
          newDataPoint = new DataPoint(controlPointXVal, controlPointYVal);
          // Both branches style points alike, so restored points look the same as the default
          // ones.
          newDataPoint.MarkerSize = 6;
          newDataPoint.MarkerStyle = MarkerStyle.Circle;
          newDataPoint.MarkerBorderColor = Color.Black;
          ctx.freedrawControlDataPoints.Add(newDataPoint);
        }
      }
      else {
        // fall back to initializing endpoints for linear series of data points in the chart
        DataPoint dataPoint = new DataPoint(0, 0);
        dataPoint.MarkerBorderColor = Color.Black;
        dataPoint.MarkerSize = 6;
        dataPoint.MarkerStyle = MarkerStyle.Circle;
        ctx.freedrawControlDataPoints.Add(dataPoint);

        DataPoint dataPoint1 = new DataPoint(FreedrawContext.FREEDRAW_X_MAX, FreedrawContext.FREEDRAW_Y_MAX);
        dataPoint1.MarkerBorderColor = Color.Black;
        dataPoint1.MarkerSize = 6;
        dataPoint1.MarkerStyle = MarkerStyle.Circle;
        ctx.freedrawControlDataPoints.Add(dataPoint1);
      }
    }

    #endregion freedraw

    private void ReleaseManagedResources() {
    }

    /// <summary>
    /// Every freedraw action goes to the same HandleIntent, which switches on the action name.
    /// </summary>
    protected override void RegisterHandlers() {
      SetIntentHandler("IGC_FREEDRAW_GET_CONTROL_POINT_LIST", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_APPLY_HWLUT", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_SAVE_TO_FILE", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_SET_LINEAR_MODE", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", HandleIntent);
      SetIntentHandler("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING", HandleIntent);
    }

    /// <summary>
    /// Declares, per action, the data keys an intent carries and a text description of each.
    /// </summary>
    protected override void RegisterDataTypes() {
      SetDataType("IGC_FREEDRAW_GET_CONTROL_POINT_LIST", new string[] { 
        "control_points", "return value - data point list",
      });

      SetDataType("IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST", new string[] { 
        "points", "return value - data point list",
      });

      SetDataType("IGC_FREEDRAW_SAVE_TO_FILE", new string[] { 
        "adjustmentLutTxtFileName", "String^ - txt file name to save LUT to",
      });

      SetDataType("IGC_FREEDRAW_SAVE_TO_FILE", new string[] { 
        "controlPointsXmlFileName", "String^ - xml file name to save control points to",
      });

      SetDataType("IGC_FREEDRAW_SAVE_AS_EXTENSION", new string[] { 
        "success", "Boolean - return value, true if save succeeded",
      });

      SetDataType("IGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT", new string[] { 
        "enable", "Boolean - true to enable debug apply constraint",
      });

      SetDataType("IGC_FREEDRAW_SET_LINEAR_MODE", new string[] { 
        "enable", "Boolean - true to enable linear interpolation mode",
      });

      SetDataType("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[] { 
        "controlPointsFileName", "String^ - file path and name containing control point data to load from",
      });

      SetDataType("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[] { 
        "success", "Boolean - return value, true if load succeeded",
      });

      SetDataType("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[] { 
        "linearModeOn", "Boolean - return value, setting from load file",
      });

      SetDataType("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING", new string[] { 
        "controlPointsString", "String^ - control points string",
      });
    }

    /// <summary>
    /// Called from the constructor, so the context exists once construction returns.
    /// </summary>
    private void Initialize() {
      InitializeFreedraw();
    }

    /// <summary>
    /// Answers the IGC_FREEDRAW_* actions registered above. The lists handed out are the service's
    /// own, so a view that edits the control point list changes the curve here.
    /// </summary>
    private void HandleIntent(Intent intent) {
      // A null intent is ignored without any reply.
      if (intent == null)
        return;

      string action = intent.Action;
      string response = "[IGC Tone Adjustment Service] RECV:" + action;

      // Unknown actions return before "response" is set, so only handled actions get an
      // acknowledgement.
      switch (action) {
        case "IGC_FREEDRAW_GET_CONTROL_POINT_LIST":
          intent.SetData("control_points", __freedrawCtx.freedrawControlDataPoints);
          break;

        case "IGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST":
          GenerateInterpolatedFreedrawPlot(__freedrawCtx);
          break;

        // Returns what the last refresh produced; nothing is regenerated here.
        case "IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST":
          intent.SetData("points", __freedrawCtx.freedrawGeneratedDataPoints);
          break;

        case "IGC_FREEDRAW_APPLY_HWLUT":
          UpdateRegistersWithFreedrawAdjustmentCurve(__freedrawCtx);
          break;

        case "IGC_FREEDRAW_SAVE_TO_FILE":
          intent.SetData("success", SaveToFiles(intent.GetData("adjustmentLutTxtFileName") as string,
                                                 intent.GetData("controlPointsXmlFileName") as string));
          break;

        case "IGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT":
          // The unboxing cast needs "enable" to hold a bool; a missing value throws.
          __freedrawDebugApplyConstraint = (bool)intent.GetData("enable");
          break;

        case "IGC_FREEDRAW_SET_LINEAR_MODE":
          __freedrawCtx.linearModeOn = (bool)intent.GetData("enable");
          break;

        case "IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE":
          RestoreControlPointsFromSaveFile(intent, intent.GetData("controlPointsFileName") as string);
          break;

        case "IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING":
          intent.SetData("success", RestoreControlPointsFromString(intent.GetData("controlPointsString") as string));
          break;

        default:
          return;
      }

      intent.SetData("response", response);
    }

    /// <summary>
    /// Writes the adjustment LUT (one hexadecimal entry per input level, a line each) and the
    /// control points file; false when either cannot be written.
    /// </summary>
    private bool SaveToFiles(string adjustmentLutTxtFileName, string controlPointsXmlFileName) {
      try {
        ushort[] yLut = PrepareFreedrawDataAndGenerateIGCAdjustmentLUT(__freedrawCtx);
        // "X3" pads to at least three hex digits, so 255 becomes "0FF" and 4095 becomes "FFF".
        File.WriteAllLines(adjustmentLutTxtFileName, yLut.Select(y => y.ToString("X3")).ToArray());
        SaveControlPointsDataToFile(controlPointsXmlFileName);
        return true;
      }
      catch (Exception ex) {
        // Any failure in building the table or writing either file ends here; the caller sees only
        // false.
        LOG.Debug("Tone Adjustment", ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Reads a file SaveControlPointsDataToFile wrote: "success", and "linearModeOn" when the
    /// file holds the curve mode; the curve is interpolated again from the points read.
    /// </summary>
    private void RestoreControlPointsFromSaveFile(Intent intent, string controlPointsFileName) {
      XmlDocument doc = new XmlDocument();
      try {
        doc.Load(controlPointsFileName);
      }
      catch (Exception ex) {
        LOG.Debug("Tone Adjustment", ex.Message);
        intent.SetData("success", false);
        return;
      }

      // A missing points node makes success false and leaves the current control points untouched.
      // A node that is present but malformed resets the points to the two end points.
      XmlNode points = doc.SelectSingleNode("/IGCToneAdjustmentData/curveControlPoints");
      XmlNode curveIM = doc.SelectSingleNode("/IGCToneAdjustmentData/curveIM");
      bool success = (points != null) && RestoreControlPointsFromString(points.InnerText);
      if (success && curveIM != null) {
        // Any text other than "l" selects curve mode.
        __freedrawCtx.linearModeOn = (curveIM.InnerText == "l");
        intent.SetData("linearModeOn", __freedrawCtx.linearModeOn);
      }
      else if (success) {
        // Files without curveIM load in curve mode and do not set "linearModeOn".
        __freedrawCtx.linearModeOn = false;
      }
      if (success) {
        // The display points are regenerated, so a following
        // IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST returns the loaded curve.
        GenerateInterpolatedFreedrawPlot(__freedrawCtx);
      }
      intent.SetData("success", success);
    }

    /// <summary>
    /// True when the string held x,y pairs that were read; otherwise the curve falls back to its
    /// two end points.
    /// </summary>
    private bool RestoreControlPointsFromString(string cpString) {
      // The fallback path of RestoreControlPointsListFromString appends instead of replacing, so
      // the list must be empty before it runs.
      __freedrawCtx.freedrawControlDataPoints.Clear();
      try {
        RestoreControlPointsListFromString(__freedrawCtx, cpString);
      }
      catch (FormatException) {
        // Drops points parsed before the bad number, then installs the two end points.
        __freedrawCtx.freedrawControlDataPoints.Clear();
        RestoreControlPointsListFromString(__freedrawCtx, null);
        return false;
      }
      // Uses the same split and count test as the parser, so this is true exactly when the parsed
      // branch was taken.
      string[] items = (cpString ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
      return items.Length >= 2 && items.Length % 2 == 0;
    }

    /// <summary>
    /// Asks for the display folder through a GET_DISPLAY_FOLDER intent and returns "" when none is
    /// supplied.
    /// </summary>
    private string GetDisplayFolder() {
      string displayFolder = null;
      displayFolder = null;

      Intent getDisplayFolderIntent = null;
      getDisplayFolderIntent = new Intent();
      getDisplayFolderIntent.Action = "GET_DISPLAY_FOLDER";
      getDisplayFolderIntent.Run();

      displayFolder = getDisplayFolderIntent.GetData("display_folder") as string;
      if (displayFolder == null) {
        displayFolder = "";
      }

      return displayFolder;
    }

    /// <summary>
    /// The cast expects "correction_enum" to hold a Correction.
    /// </summary>
    private Correction GetCorrection() {
      Intent correctionIntent = null;
      correctionIntent = new Intent();
      correctionIntent.Action = "GET_CURRENT_CORRECTION";
      correctionIntent.Run();

      Correction correction = (Correction)correctionIntent.GetData("correction_enum");
      return correction;
    }

    /// <summary>
    /// The dictionary reaches the SET_IGC_ADJUSTMENT handler by reference inside the intent.
    /// </summary>
    private void AdjustGlobalIGCLUTFromDictionary(Dictionary<ushort, ushort> valsAdjustment) {
      Intent adjustmentIntent = null;
      adjustmentIntent = new Intent();
      adjustmentIntent.Action = "SET_IGC_ADJUSTMENT";
      adjustmentIntent.SetData("valsAdjustment", valsAdjustment);
      adjustmentIntent.Run();
    }

    protected virtual void Dispose(bool disposing) {
      if (disposing) {
        ReleaseManagedResources();
      }
    }

    /// <summary>
    /// Sealed, so subclasses can extend cleanup only through Dispose(bool).
    /// </summary>
    public override sealed void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Orders points by ascending X, and equal X values compare equal. A comparison involving a NaN X
  /// falls through to the last branch and returns 1.
  /// </summary>
  class DataPointComparer : Comparer<DataPoint> {
    public override int Compare(DataPoint pt1, DataPoint pt2) {
      if (pt1.XValue < pt2.XValue)
        return -1;
      else if (pt1.XValue == pt2.XValue)
        return 0;
      else
        return 1;
    }
  }
}
