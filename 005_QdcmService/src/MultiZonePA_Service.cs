/*
 * Keeps three editable curves for hue, saturation and brightness, each spanning x from -180 to
 * 180, and turns them into integer tables of 384 entries. It sends the tables in a SET_PA_SIX_ZONE
 * intent, and the saturation and brightness range thresholds in a SET_PA_SIX_ZONE_THRESHOLD
 * intent. Every registered action arrives at HandleIntent, which picks a curve context from the
 * "attribute" string, calls the matching editing method and writes results and a "response" string
 * back into the same intent. Editing changes only a curve's control point list. REFRESH rebuilds
 * the drawn points, while APPLY, reset, toggle and import rebuild all tables from the control
 * points, using line segments or, for cubic curves with three or more points, sampled Bezier
 * segments, and upload them. Each context holds the same LUT384 array as the service field for its
 * curve, so an upload sends what GenerateLUT384 last wrote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
  public partial class MultiZonePA_Service : Service, IDisposable
  {
    /// <summary>
    /// Names the service and builds all curve state at once. Initialize ends by resetting each
    /// curve, so constructing the service already uploads tables and thresholds.
    /// </summary>
    public MultiZonePA_Service()
    {
      this.Name = "Multi Zone PA Service";
      Initialize();
    }

    static ushort TOGGLE_DURATION = 1000;    

    /// <summary>
    /// One context per curve. HandleIntent maps the attribute strings "hue", "saturation" and
    /// "brightness" to these three, in that order.
    /// </summary>
    private MultiZoneFreedrawContext __hueFreedrawCtx;
    private MultiZoneFreedrawContext __satFreedrawCtx;
    private MultiZoneFreedrawContext __briFreedrawCtx;

    /// <summary>
    /// Integer tables of MULTIZONE_LUT_ENTRIES values, one per curve. Each array is also held as
    /// LUT384 by the matching context, so GenerateLUT384 fills these very arrays and UploadLUTs
    /// sends them.
    /// </summary>
    private Int32[] __hueMultizoneLUT384;
    private Int32[] __satMultizoneLUT384;
    private Int32[] __briMultizoneLUT384;

    /// <summary>
    /// Saturation range on the 0..100 scale. SetSaturationRangeMin and SetSaturationRangeMax only
    /// accept a value that keeps min + 2 * offset below max.
    /// </summary>
    private Int32 __saturationRangeMin;
    private Int32 __saturationRangeMax;
    private Int32 __saturationRangeOffset;

    /// <summary>
    /// Brightness range, kept by its setters under the same rules as the saturation range above.
    /// </summary>
    private Int32 __brightnessRangeMin;
    private Int32 __brightnessRangeMax;
    private Int32 __brightnessRangeOffset;

    /// <summary>
    /// SLOPE or STEP for each side of the saturation range. UploadThresholds sends SLOPE as 0 and
    /// any other value as 1.
    /// </summary>
    private TRAPEZOID_EDGE __saturationTrapezoidEdgeLeft;
    private TRAPEZOID_EDGE __saturationTrapezoidEdgeRight;

    /// <summary>
    /// SLOPE or STEP for each side of the brightness range, encoded the same way.
    /// </summary>
    private TRAPEZOID_EDGE __brightnessTrapezoidEdgeLeft;
    private TRAPEZOID_EDGE __brightnessTrapezoidEdgeRight;

    private string __deviceFolder;
    private string __lastExportImportFolder;

    /// <summary>
    /// Snapshot of one curve's control points, taken by ToggleToDefault and put back by
    /// ToggleToCurrent. A single list serves all three curves, and it holds the curve's own
    /// DataPoint objects rather than new ones.
    /// </summary>
    private List<DataPoint> __savedControlPointsForToggle;

    /// <summary>
    /// Bounds and defaults for the range settings on the 0..100 scale.
    /// ResetSaturationRangeThresholds and ResetBrightnessRangeThresholds load the defaults, and
    /// Initialize passes the same numbers as literals.
    /// </summary>
    static Int32 FREEDRAW_SATURATION_RANGE_MIN_MIN = 0;
    static Int32 FREEDRAW_SATURATION_RANGE_MIN_MAX = 100;
    static Int32 FREEDRAW_SATURATION_RANGE_MIN_DEFAULT = 10;

    static Int32 FREEDRAW_SATURATION_RANGE_MAX_MIN = 0;
    static Int32 FREEDRAW_SATURATION_RANGE_MAX_MAX = 100;
    static Int32 FREEDRAW_SATURATION_RANGE_MAX_DEFAULT = 100;

    static Int32 FREEDRAW_SATURATION_RANGE_OFFSET_MIN = 0;
    static Int32 FREEDRAW_SATURATION_RANGE_OFFSET_MAX = 100;
    static Int32 FREEDRAW_SATURATION_RANGE_OFFSET_DEFAULT = 33;

    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MIN_MIN = 0;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MIN_MAX = 100;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT = 0;

    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MAX_MIN = 0;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MAX_MAX = 100;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT = 100;

    static Int32 FREEDRAW_BRIGHTNESS_RANGE_OFFSET_MIN = 0;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_OFFSET_MAX = 100;
    static Int32 FREEDRAW_BRIGHTNESS_RANGE_OFFSET_DEFAULT = 33;

    /// <summary>
    /// Both sides of both ranges default to SLOPE, which UploadThresholds sends as 0.
    /// </summary>
    static TRAPEZOID_EDGE FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT = TRAPEZOID_EDGE.SLOPE;
    static TRAPEZOID_EDGE FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT = TRAPEZOID_EDGE.SLOPE;
    static TRAPEZOID_EDGE FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT = TRAPEZOID_EDGE.SLOPE;
    static TRAPEZOID_EDGE FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT = TRAPEZOID_EDGE.SLOPE;

    /// <summary>
    /// Size of each integer table. Initialize allocates the three service arrays with it, and the
    /// contexts receive those arrays as LUT384.
    /// </summary>
    public static int MULTIZONE_LUT_ENTRIES = 384;
    #region Service Framework

    /// <summary>
    /// Nothing is held that needs releasing. Dispose(true) calls this.
    /// </summary>
    private void ReleaseResources() { }

    /// <summary>
    /// Every action string routes to the single HandleIntent, which dispatches on the action a
    /// second time. Adding an action therefore needs both a registration here and a case in that
    /// switch, plus its data keys in RegisterDataTypes.
    /// </summary>
    protected override void RegisterHandlers()
    {
      SetIntentHandler("SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_CONTROL_POINT_LISTS", new IntentHandler(this.HandleIntent));
      SetIntentHandler("REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS", new IntentHandler(this.HandleIntent));
      // Apply Options
      SetIntentHandler("APPLY_PA_MULTIZONE_HWLUT", new IntentHandler(this.HandleIntent));

      SetIntentHandler("GET_PA_MULTIZONE_TOGGLE_HUE_ADJUSTMENT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_TOGGLE_SATURATION_ADJUSTMENT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_TOGGLE_BRIGHTNESS_ADJUSTMENT", new IntentHandler(this.HandleIntent));

      SetIntentHandler("SET_PA_MULTIZONE_SATURATION_RANGE_MIN", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_SATURATION_RANGE_MIN", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_SATURATION_RANGE_MAX", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_SATURATION_RANGE_MAX", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_SATURATION_RANGE_OFFSET", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_SATURATION_RANGE_OFFSET", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT", new IntentHandler(this.HandleIntent));

      SetIntentHandler("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT", new IntentHandler(this.HandleIntent));

      /* import / export options */
      SetIntentHandler("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", new IntentHandler(this.HandleIntent));
      SetIntentHandler("SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE", new IntentHandler(this.HandleIntent));

      SetIntentHandler("PA_MULTIZONE_CHECK_CONTROL_POINT_HIT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("PA_MULTIZONE_REMOVE_CONTROL_POINT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", new IntentHandler(this.HandleIntent));
      SetIntentHandler("PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION", new IntentHandler(this.HandleIntent));
      SetIntentHandler("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", new IntentHandler(this.HandleIntent));
    }



    /// <summary>
    /// Declares the type of each data key per action. The local values exist only so that GetType
    /// can supply the types: String, List&lt;DataPoint&gt;, DataPoint, and Int32, Double and
    /// Boolean through boxed values.
    /// </summary>
    protected override void RegisterDataTypes()
    {
      string stringValue = null;
      List<DataPoint> pointList = null;
      Int32 intValue;
      double doubleValue;
      bool boolValue;
      DataPoint point = null;
      intValue = 0;
      doubleValue = 0;
      boolValue = true;
      stringValue = "";
      pointList = new List<DataPoint>();
      point = new DataPoint(0, 0);

      /* Set Adjustment States */
      SetDataType("SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS", "attribute", stringValue.GetType());

      /* Triggering drawing of control points and interpolated points */
      SetDataType("GET_PA_MULTIZONE_CONTROL_POINT_LISTS", "hue_control_points", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_CONTROL_POINT_LISTS", "saturation_control_points", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_CONTROL_POINT_LISTS", "brightness_control_points", pointList.GetType());

      SetDataType("REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST", "attribute", stringValue.GetType());

      SetDataType("GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS", "hue_points", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS", "saturation_points", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS", "brightness_points", pointList.GetType());

      /* Apply Options */
      SetDataType("APPLY_PA_MULTIZONE_HWLUT", "attribute", stringValue.GetType());

      // Each toggle action returns two lists: a freshly built flat curve and the control list of
      // the named curve.
      SetDataType("GET_PA_MULTIZONE_TOGGLE_HUE_ADJUSTMENT", "default_hue", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_TOGGLE_HUE_ADJUSTMENT", "current_hue", pointList.GetType());

      SetDataType("GET_PA_MULTIZONE_TOGGLE_SATURATION_ADJUSTMENT", "default_saturation", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_TOGGLE_SATURATION_ADJUSTMENT", "current_saturation", pointList.GetType());

      SetDataType("GET_PA_MULTIZONE_TOGGLE_BRIGHTNESS_ADJUSTMENT", "default_brightness", pointList.GetType());
      SetDataType("GET_PA_MULTIZONE_TOGGLE_BRIGHTNESS_ADJUSTMENT", "current_brightness", pointList.GetType());

      // Range values travel as Int32. The edge settings further down travel as the strings "slope"
      // or "step".
      SetDataType("SET_PA_MULTIZONE_SATURATION_RANGE_MIN", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_SATURATION_RANGE_MIN", "value", ((Object)intValue).GetType());
      SetDataType("SET_PA_MULTIZONE_SATURATION_RANGE_MAX", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_SATURATION_RANGE_MAX", "value", ((Object)intValue).GetType());
      SetDataType("SET_PA_MULTIZONE_SATURATION_RANGE_OFFSET", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_SATURATION_RANGE_OFFSET", "value", ((Object)intValue).GetType());

      SetDataType("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT", "value", stringValue.GetType());
      SetDataType("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT", "value", stringValue.GetType());

      SetDataType("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT", "value", stringValue.GetType());
      SetDataType("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT", "value", stringValue.GetType());

      SetDataType("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", "value", ((Object)intValue).GetType());
      SetDataType("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", "value", ((Object)intValue).GetType());
      SetDataType("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET", "value", ((Object)intValue).GetType());
      SetDataType("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET", "value", ((Object)intValue).GetType());

      SetDataType("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT", "value", stringValue.GetType());
      SetDataType("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT", "value", stringValue.GetType());

      SetDataType("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT", "value", stringValue.GetType());
      SetDataType("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT", "value", stringValue.GetType());

      /* import / export options */
      SetDataType("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "file", stringValue.GetType());
      // Import takes the file path and one flag per curve, and answers in importSuccess.
      SetDataType("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "importHue", ((Object)boolValue).GetType());
      SetDataType("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "importSaturation", ((Object)boolValue).GetType());
      SetDataType("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "importBrightness", ((Object)boolValue).GetType());
      SetDataType("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "importSuccess", ((Object)boolValue).GetType());


      SetDataType("SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE", "file", stringValue.GetType());
      SetDataType("SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE", "exportSuccess", ((Object)boolValue).GetType());

      // Hit test, add and move take chart coordinates as the Doubles x_data and y_data. hitPoint
      // and point carry a DataPoint out of the service and back in, so that a later call can find
      // that point in the control list.
      SetDataType("PA_MULTIZONE_CHECK_CONTROL_POINT_HIT", "attribute", stringValue.GetType());
      SetDataType("PA_MULTIZONE_CHECK_CONTROL_POINT_HIT", "x_data", ((Object)doubleValue).GetType());
      SetDataType("PA_MULTIZONE_CHECK_CONTROL_POINT_HIT", "y_data", ((Object)doubleValue).GetType());
      SetDataType("PA_MULTIZONE_CHECK_CONTROL_POINT_HIT", "hitPoint", point.GetType());

      SetDataType("PA_MULTIZONE_REMOVE_CONTROL_POINT", "attribute", stringValue.GetType());
      SetDataType("PA_MULTIZONE_REMOVE_CONTROL_POINT", "point", point.GetType());

      SetDataType("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "attribute", stringValue.GetType());
      SetDataType("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "x_data", ((Object)doubleValue).GetType());
      SetDataType("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "y_data", ((Object)doubleValue).GetType());
      SetDataType("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "isSuccess", ((Object)boolValue).GetType());

      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION", "attribute", stringValue.GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION", "point", point.GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION", "x_data", ((Object)doubleValue).GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION", "y_data", ((Object)doubleValue).GetType());

      // errorMsg comes back empty on success. Otherwise it holds the text returned by
      // RestoreControlPointsListFromString.
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "attribute", stringValue.GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "control_point_string", stringValue.GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "clearExisting", ((Object)boolValue).GetType());
      SetDataType("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "errorMsg", stringValue.GetType());
    }


    /// <summary>
    /// Allocates the tables, configures the three contexts, loads the range thresholds and resets
    /// each curve to its flat default. The resets upload, so the steps must run in this order.
    /// </summary>
    private void Initialize()
    {
      __hueMultizoneLUT384 = new Int32[MULTIZONE_LUT_ENTRIES];
      __satMultizoneLUT384 = new Int32[MULTIZONE_LUT_ENTRIES];
      __briMultizoneLUT384 = new Int32[MULTIZONE_LUT_ENTRIES];
      for (Int32 i = 0; i < MULTIZONE_LUT_ENTRIES; i++)
      {
        __hueMultizoneLUT384[i] = 0;
        __satMultizoneLUT384[i] = 0;
        __briMultizoneLUT384[i] = 0;
      }
      // Settings shared by all curves: up to 300 control points each, and a hit tolerance used by
      // CheckControlPointHit of 1 in x and of 4 (hue) or 6 (saturation, brightness) in y.
      Int32 maxControlPoints = 300;
      Double threshBufferX = 1;
      Double hueThreshBufferY = 4;
      Double threshBufferY = 6;

      __hueFreedrawCtx = new MultiZoneFreedrawContext();
      __satFreedrawCtx = new MultiZoneFreedrawContext();
      __briFreedrawCtx = new MultiZoneFreedrawContext();

      // Hue limits x to -180..180 and y to -45..45. Saturation and brightness use the same x span
      // with y limited to -100..100.
      __hueFreedrawCtx.FREEDRAW_X_MIN = -180;
      __hueFreedrawCtx.FREEDRAW_X_MAX = 180;
      __hueFreedrawCtx.FREEDRAW_Y_MIN = -45;
      __hueFreedrawCtx.FREEDRAW_Y_MAX = 45;
      __hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = threshBufferX;
      __hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = hueThreshBufferY;
      __hueFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = maxControlPoints;
      __hueFreedrawCtx.colorAttribute = SIX_ZONE_ATTRIBUTE.HUE;
      // The context keeps a reference to the service array, not a copy, so tables written through
      // ctx.LUT384 are what UploadLUTs sends.
      __hueFreedrawCtx.LUT384 = __hueMultizoneLUT384;
      // All curves start linear. ImportControlPointDataFrom is what sets this flag, from the
      // file's interpolation mark.
      __hueFreedrawCtx.cubicInterpolation = false;

      __satFreedrawCtx.FREEDRAW_X_MIN = -180;
      __satFreedrawCtx.FREEDRAW_X_MAX = 180;
      __satFreedrawCtx.FREEDRAW_Y_MIN = -100;
      __satFreedrawCtx.FREEDRAW_Y_MAX = 100;
      __satFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = threshBufferX;
      __satFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = threshBufferY;
      __satFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = maxControlPoints;
      __satFreedrawCtx.colorAttribute = SIX_ZONE_ATTRIBUTE.SAT;
      __satFreedrawCtx.LUT384 = __satMultizoneLUT384;
      __satFreedrawCtx.cubicInterpolation = false;

      __briFreedrawCtx.FREEDRAW_X_MIN = -180;
      __briFreedrawCtx.FREEDRAW_X_MAX = 180;
      __briFreedrawCtx.FREEDRAW_Y_MIN = -100;
      __briFreedrawCtx.FREEDRAW_Y_MAX = 100;
      __briFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = threshBufferX;
      __briFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = threshBufferY;
      __briFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = maxControlPoints;
      // The brightness curve is tagged VAL, the attribute handed to the resampling step in
      // GenerateLUT384.
      __briFreedrawCtx.colorAttribute = SIX_ZONE_ATTRIBUTE.VAL;
      __briFreedrawCtx.LUT384 = __briMultizoneLUT384;
      __briFreedrawCtx.cubicInterpolation = false;

      // Thresholds must be loaded before the resets below, because each ResetFreedrawPlot ends in
      // ApplyFreedrawProfile, which sends these fields through UploadThresholds. The literal
      // numbers match the saturation and brightness defaults.
      LoadRangeThresholds(10, 100, 33, 0, 100, 33, FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                          FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                          FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);
      // Each reset rebuilds and uploads all three tables, so these calls upload three times. On
      // the first two calls the later curves have no control points yet, so their tables come from
      // an untouched LUT360. The last upload carries all three flat curves.
      ResetFreedrawPlot(__hueFreedrawCtx);
      ResetFreedrawPlot(__satFreedrawCtx);
      ResetFreedrawPlot(__briFreedrawCtx);
    }

    /// <summary>
    /// Sends all three integer tables together in one SET_PA_SIX_ZONE intent, whichever curve
    /// changed.
    /// </summary>
    void UploadLUTs()
    {
      Intent lutIntent = null;
      lutIntent = new Intent();
      lutIntent.Action = "SET_PA_SIX_ZONE";
      lutIntent.SetData("hue_lut", __hueMultizoneLUT384);
      lutIntent.SetData("saturation_lut", __satMultizoneLUT384);

      lutIntent.SetData("brightness_lut", __briMultizoneLUT384);

      lutIntent.Run();
    }

    /// <summary>
    /// Sends the six range numbers and the four edge flags in one SET_PA_SIX_ZONE_THRESHOLD intent.
    /// SLOPE becomes 0, and STEP or any other edge value becomes 1.
    /// </summary>
    void UploadThresholds()
    {
      Intent thresholdIntent = null;
      thresholdIntent = new Intent();
      thresholdIntent.Action = "SET_PA_SIX_ZONE_THRESHOLD";

      thresholdIntent.SetData("sat_min", __saturationRangeMin);
      thresholdIntent.SetData("sat_max", __saturationRangeMax);
      thresholdIntent.SetData("sat_offset", __saturationRangeOffset);

      thresholdIntent.SetData("val_min", __brightnessRangeMin);
      thresholdIntent.SetData("val_max", __brightnessRangeMax);
      thresholdIntent.SetData("val_offset", __brightnessRangeOffset);

      thresholdIntent.SetData("sat_edge_left", (Int32)(__saturationTrapezoidEdgeLeft == TRAPEZOID_EDGE.SLOPE ? 0 : 1));
      thresholdIntent.SetData("sat_edge_right", (Int32)(__saturationTrapezoidEdgeRight == TRAPEZOID_EDGE.SLOPE ? 0 : 1));

      thresholdIntent.SetData("val_edge_left", (Int32)(__brightnessTrapezoidEdgeLeft == TRAPEZOID_EDGE.SLOPE ? 0 : 1));
      thresholdIntent.SetData("val_edge_right", (Int32)(__brightnessTrapezoidEdgeRight == TRAPEZOID_EDGE.SLOPE ? 0 : 1));

      thresholdIntent.Run();
    }


    /// <summary>
    /// Dispatches on the upper-cased action, so the case of the action does not matter. Attribute
    /// and edge strings are compared exactly, so "Hue" or "Slope" match no case: the request
    /// changes nothing but still gets its response string.
    /// </summary>
    private void HandleIntent(Intent intent)
    {
      string response = null;
      string attribute = null;
      string value = null;
      string errorMsg = null;
      MultiZoneFreedrawContext ctx = null;
      DataPoint point = null;
      Double xData, yData;
      Boolean success;
      Boolean clearExisting;

      // A null intent is ignored, and no response is written.
      if (intent == null)
        return;

      // Echo text that every case stores under "response".
      response = "[Multi Zone PA Service] RECV:" + intent.Action;
      switch (intent.Action.ToUpperInvariant())
      {
        // Reset discards the curve's control points, makes the curve flat and uploads the tables
        // at once.
        case "SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS":
          attribute = (String)intent.GetData("attribute");
          switch (attribute)
          {
            case "hue":
              ResetFreedrawPlot(__hueFreedrawCtx);
              break;

            case "saturation":
              ResetFreedrawPlot(__satFreedrawCtx);
              break;

            case "brightness":
              ResetFreedrawPlot(__briFreedrawCtx);
              break;
          }
          intent.SetData("response", response);
          break;

        // Hands out the three control lists exactly as the contexts hold them.
        case "GET_PA_MULTIZONE_CONTROL_POINT_LISTS":
          intent.SetData("hue_control_points", __hueFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("saturation_control_points", __satFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("brightness_control_points", __briFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("response", response);
          break;

        // Only rebuilds the drawn points of one curve. Nothing is uploaded until an APPLY request.
        case "REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST":
          attribute = (String)intent.GetData("attribute");
          switch (attribute)
          {
            case "hue":
              GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
              break;

            case "saturation":
              GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
              break;

            case "brightness":
              GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);
              break;
          }
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS":
          intent.SetData("hue_points", __hueFreedrawCtx.freedrawGeneratedDataPoints);
          intent.SetData("saturation_points", __satFreedrawCtx.freedrawGeneratedDataPoints);
          intent.SetData("brightness_points", __briFreedrawCtx.freedrawGeneratedDataPoints);
          intent.SetData("response", response);
          break;

        // APPLY regenerates and uploads all three tables, whichever known attribute is named. An
        // unknown attribute uploads nothing.
        case "APPLY_PA_MULTIZONE_HWLUT":
          attribute = (String)intent.GetData("attribute");
          switch (attribute)
          {
            case "hue":
              ApplyFreedrawProfile(__hueFreedrawCtx);
              break;

            case "saturation":
              ApplyFreedrawProfile(__satFreedrawCtx);
              break;

            case "brightness":
              ApplyFreedrawProfile(__briFreedrawCtx);
              break;
          }
          intent.SetData("response", response);
          break;

        // The default list is built anew on each call, 37 points at y 0. The current list is the
        // curve's own.
        case "GET_PA_MULTIZONE_TOGGLE_HUE_ADJUSTMENT":
          intent.SetData("default_hue", GetDefaultControlPoints());
          intent.SetData("current_hue", __hueFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_TOGGLE_SATURATION_ADJUSTMENT":
          intent.SetData("default_saturation", GetDefaultControlPoints());
          intent.SetData("current_saturation", __satFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_TOGGLE_BRIGHTNESS_ADJUSTMENT":
          intent.SetData("default_brightness", GetDefaultControlPoints());
          intent.SetData("current_brightness", __briFreedrawCtx.freedrawControlDataPoints);
          intent.SetData("response", response);
          break;

        // The setter drops out-of-range values silently, and the response does not say whether the
        // value was taken. A caller can read it back with the matching GET action.
        case "SET_PA_MULTIZONE_SATURATION_RANGE_MIN":
          SetSaturationRangeMin((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_SATURATION_RANGE_MIN":
          intent.SetData("value", GetSaturationRangeMin());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_SATURATION_RANGE_MAX":
          SetSaturationRangeMax((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_SATURATION_RANGE_MAX":
          intent.SetData("value", GetSaturationRangeMax());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_SATURATION_RANGE_OFFSET":
          SetSaturationRangeOffset((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_SATURATION_RANGE_OFFSET":
          intent.SetData("value", GetSaturationRangeOffset());
          intent.SetData("response", response);
          break;

        // Only "slope" and "step" change the edge. Any other string leaves it as it was and
        // uploads nothing.
        case "SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT":
          value = (String)intent.GetData("value");
          switch (value)
          {
            case "slope":
              SetSaturationThresholdSoftEdgeLeft(TRAPEZOID_EDGE.SLOPE);
              break;

            case "step":
              SetSaturationThresholdSoftEdgeLeft(TRAPEZOID_EDGE.STEP);
              break;
          }
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT":
          intent.SetData("value", GetSaturationThresholdSoftEdgeLeft());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT":
          value = (String)intent.GetData("value");
          switch (value)
          {
            case "slope":
              SetSaturationThresholdSoftEdgeRight(TRAPEZOID_EDGE.SLOPE);
              break;

            case "step":
              SetSaturationThresholdSoftEdgeRight(TRAPEZOID_EDGE.STEP);
              break;
          }
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT":
          intent.SetData("value", GetSaturationThresholdSoftEdgeRight());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN":
          SetBrightnessRangeMin((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN":
          intent.SetData("value", GetBrightnessRangeMin());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX":
          SetBrightnessRangeMax((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX":
          intent.SetData("value", GetBrightnessRangeMax());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET":
          SetBrightnessRangeOffset((Int32)intent.GetData("value"));
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET":
          intent.SetData("value", GetBrightnessRangeOffset());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT":
          value = (String)intent.GetData("value");
          switch (value)
          {
            case "slope":
              SetBrightnessThresholdSoftEdgeLeft(TRAPEZOID_EDGE.SLOPE);
              break;

            case "step":
              SetBrightnessThresholdSoftEdgeLeft(TRAPEZOID_EDGE.STEP);
              break;
          }
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT":
          intent.SetData("value", GetBrightnessThresholdSoftEdgeLeft());
          intent.SetData("response", response);
          break;

        case "SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT":
          value = (String)intent.GetData("value");
          switch (value)
          {
            case "slope":
              SetBrightnessThresholdSoftEdgeRight(TRAPEZOID_EDGE.SLOPE);
              break;

            case "step":
              SetBrightnessThresholdSoftEdgeRight(TRAPEZOID_EDGE.STEP);
              break;
          }
          intent.SetData("response", response);
          break;

        case "GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT":
          intent.SetData("value", GetBrightnessThresholdSoftEdgeRight());
          intent.SetData("response", response);
          break;

        // Import replaces whole curves and applies them. importSuccess is also false when no curve
        // flag is set.
        case "SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE":
          value = (String)intent.GetData("file");
          Boolean importHue = (Boolean)intent.GetData("importHue");
          Boolean importSaturation = (Boolean)intent.GetData("importSaturation");
          Boolean importBrightness = (Boolean)intent.GetData("importBrightness");
          success = ImportControlPointDataFrom(value, importHue, importSaturation, importBrightness);
          intent.SetData("importSuccess", success);
          intent.SetData("response", response);
          break;

        // Export always writes all three curves; this action has no curve flags.
        case "SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE":
          value = (String)intent.GetData("file");
          success = ExportControlPointDataTo(value);
          intent.SetData("exportSuccess", success);
          intent.SetData("response", response);
          break;

        // An unknown attribute leaves hitPoint null, which is the same answer as a miss.
        case "PA_MULTIZONE_CHECK_CONTROL_POINT_HIT":
          ctx = null;
          point = null;
          attribute = (String)intent.GetData("attribute");
          xData = (Double)intent.GetData("x_data");
          yData = (Double)intent.GetData("y_data");
          switch (attribute)
          {
            case "hue":
              ctx = __hueFreedrawCtx;
              break;

            case "saturation":
              ctx = __satFreedrawCtx;
              break;

            case "brightness":
              ctx = __briFreedrawCtx;
              break;
          }
          if (ctx != null)
          {
            point = CheckControlPointHit(ctx, xData, yData);
          }
          intent.SetData("hitPoint", point);
          intent.SetData("response", response);
          break;

        // The point is expected to be one taken from the curve's list, such as the hitPoint
        // returned by the check action.
        case "PA_MULTIZONE_REMOVE_CONTROL_POINT":
          ctx = null;
          attribute = (String)intent.GetData("attribute");
          point = (DataPoint)intent.GetData("point");
          switch (attribute)
          {
            case "hue":
              ctx = __hueFreedrawCtx;
              break;

            case "saturation":
              ctx = __satFreedrawCtx;
              break;

            case "brightness":
              ctx = __briFreedrawCtx;
              break;
          }
          if (ctx != null)
          {
            RemoveControlPoint(ctx, point);
          }
          intent.SetData("response", response);
          break;

        // isSuccess reports the verdict of AddNewControlPoint. It stays false for an unknown
        // attribute.
        case "PA_MULTIZONE_ADD_NEW_CONTROL_POINT":
          ctx = null;
          success = false;
          attribute = (String)intent.GetData("attribute");
          xData = (Double)intent.GetData("x_data");
          yData = (Double)intent.GetData("y_data");
          switch (attribute)
          {
            case "hue":
              ctx = __hueFreedrawCtx;
              break;

            case "saturation":
              ctx = __satFreedrawCtx;
              break;

            case "brightness":
              ctx = __briFreedrawCtx;
              break;
          }
          if (ctx != null)
          {
            success = AddNewControlPoint(ctx, xData, yData);
          }
          intent.SetData("isSuccess", success);
          intent.SetData("response", response);
          break;

        // A move changes the point in place and rebuilds nothing. A REFRESH request redraws the
        // interpolated points afterwards.
        case "PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION":
          ctx = null;
          attribute = (String)intent.GetData("attribute");
          point = (DataPoint)intent.GetData("point");
          xData = (Double)intent.GetData("x_data");
          yData = (Double)intent.GetData("y_data");
          switch (attribute)
          {
            case "hue":
              ctx = __hueFreedrawCtx;
              break;

            case "saturation":
              ctx = __satFreedrawCtx;
              break;

            case "brightness":
              ctx = __briFreedrawCtx;
              break;
          }
          if (ctx != null)
          {
            UpdateControlPointPosition(ctx, point, xData, yData);
          }
          intent.SetData("response", response);
          break;

        // On a parse or range error the curve is left as it was and errorMsg says why. The drawn
        // points are not rebuilt here either.
        case "PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING":
          ctx = null;
          errorMsg = "";
          attribute = (String)intent.GetData("attribute");
          value = (String)intent.GetData("control_point_string");
          clearExisting = (Boolean)intent.GetData("clearExisting");
          switch (attribute)
          {
            case "hue":
              ctx = __hueFreedrawCtx;
              break;

            case "saturation":
              ctx = __satFreedrawCtx;
              break;

            case "brightness":
              ctx = __briFreedrawCtx;
              break;
          }
          if (ctx != null)
          {
            errorMsg = RestoreControlPointsListFromString(ctx, value, clearExisting);
          }
          intent.SetData("response", response);
          intent.SetData("errorMsg", errorMsg);
          break;
      }
    }

    /// <summary>
    /// Builds the flat default: x runs from the hue X_MIN to X_MAX in steps of 10 with y 0, so
    /// -180, -170, ..., 180 gives 37 points. It uses the hue limits for every curve, which fit
    /// because all three span -180..180.
    /// </summary>
    private List<DataPoint> GetDefaultControlPoints()
    {
      DataPoint point = null;
      double x;
      List<DataPoint> points = null;
      //Setting the default point
      point = null;
      points = new List<DataPoint>();
      for (x = __hueFreedrawCtx.FREEDRAW_X_MIN; x <= __hueFreedrawCtx.FREEDRAW_X_MAX; x += 10.0)
      {
        point = new DataPoint(x, 0.0);
        point.MarkerBorderColor = Color.Black;
        point.MarkerSize = 6;
        point.MarkerStyle = MarkerStyle.Circle;
        points.Add(point);
      }
      return points;
    }

    /// <summary>
    /// Writes the same flat curve into the context's own list, so the list object the chart holds
    /// stays the same. A null list leaves the curve untouched.
    /// </summary>
    private void DefaultControlPoints(MultiZoneFreedrawContext ctx)
    {
      DataPoint point = null;
      if (ctx.freedrawControlDataPoints == null)
        return;
      ctx.freedrawControlDataPoints.Clear();
      for (var x = ctx.FREEDRAW_X_MIN; x <= ctx.FREEDRAW_X_MAX; x += 10.0)
      {
        point = new DataPoint(x, 0.0);
        point.MarkerBorderColor = Color.Black;
        point.MarkerSize = 6;
        point.MarkerStyle = MarkerStyle.Circle;
        ctx.freedrawControlDataPoints.Add(point);
      }
    }

    /// <summary>
    /// The control points are made flat first, because both the drawn points and the tables are
    /// then rebuilt from them before the upload.
    /// </summary>
    private void ResetFreedrawPlot(MultiZoneFreedrawContext ctx){
      DefaultControlPoints(ctx);    // The function forgets old control points
      GenerateInterpolatedFreedrawPlot(ctx);
      ApplyFreedrawProfile(ctx);
    }

    /// <summary>
    /// Rebuilds freedrawGeneratedDataPoints, the list drawn on the chart, from the control points.
    /// A cubic curve with at least three points becomes Bezier samples; any other curve is drawn as
    /// its control points themselves.
    /// </summary>
    private void GenerateInterpolatedFreedrawPlot(MultiZoneFreedrawContext ctx)
    {
      DataPoint interpolated = null;
      Int32 i;
      List<DataPoint> coefficientsB;
      List<DataPoint> coefficientsA = null;
      coefficientsB = null;
      double position;
      DataPoint s = null;
      // Segments are built between neighbours in list order, so the list is sorted first.
      Module1.SortPoints(ctx.freedrawControlDataPoints);
      if ((ctx.freedrawControlDataPoints.Count >= 3 && ctx.cubicInterpolation))
      {
        ctx.freedrawGeneratedDataPoints.Clear();
        coefficientsA = new List<DataPoint>();
        
        coefficientsB = new List<DataPoint>();
        // Segment i takes control point i, coefficientsA[i], coefficientsB[i] and control point i
        // + 1 as its four Bezier points, the order in which ClampControlPoints and BezierPoint
        // receive them.
        Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, coefficientsA, coefficientsB);
        for (i = 0; i < (ctx.freedrawControlDataPoints.Count - 1); i++)
        {
          Module1.ClampControlPoints(ctx.freedrawControlDataPoints[i], coefficientsA[i],
              coefficientsB[i], ctx.freedrawControlDataPoints[i + 1]);
        }
        for (i = 0; i < (ctx.freedrawControlDataPoints.Count - 1); i++)
        {
          ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[i]);
          // Samples each segment at positions 0, 0.05, 0.10 and so on towards 1. Samples outside
          // the Y range are clamped, and they have no marker, so only control points show as
          // circles.
          for (position = 0; (position <= 1.0); position += 0.05)
          {
            interpolated = Module1.BezierPoint(ctx.freedrawControlDataPoints[i], coefficientsA[i], coefficientsB[i],
                          ctx.freedrawControlDataPoints[i + 1], position);
            if (interpolated.YValues[0] < ctx.FREEDRAW_Y_MIN)
              interpolated.YValues[0] = ctx.FREEDRAW_Y_MIN;
            else if (interpolated.YValues[0] > ctx.FREEDRAW_Y_MAX)
              interpolated.YValues[0] = ctx.FREEDRAW_Y_MAX;
            interpolated.MarkerStyle = MarkerStyle.None;
            ctx.freedrawGeneratedDataPoints.Add(interpolated);
          }
        }
        // The loop adds only left end points, so the last control point is added here to close the
        // final segment.
        ctx.freedrawGeneratedDataPoints.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1]);
      }
      else
      {
        // Linear curves reuse the control DataPoint objects themselves, so a point moved in place
        // also moves on the drawn line.
        ctx.freedrawGeneratedDataPoints.Clear();
        foreach (var dp in ctx.freedrawControlDataPoints)
        {
          s = (DataPoint)dp;
          ctx.freedrawGeneratedDataPoints.Add(s);
        }
      }
    }

    /// <summary>
    /// Looks for a control point near the clicked data coordinates, within the context's tolerances
    /// of 1 in x and 4 or 6 in y. Returns whatever FindPointNear reports, null meaning a miss.
    /// </summary>
    private DataPoint CheckControlPointHit(MultiZoneFreedrawContext ctx, double x_data, double y_data)
    {
      DataPoint hitPoint = null;
      hitPoint = Module1.FindPointNear(ctx.freedrawControlDataPoints, x_data, y_data,
                      ctx.FREEDRAW_POINT_THRESH_BUFFER_X, ctx.FREEDRAW_POINT_THRESH_BUFFER_Y);
      return hitPoint;
    }

    /// <summary>
    /// The end points at X_MIN and X_MAX are never removed, so every curve keeps both ends of its
    /// span. Any other point is removed and the drawn points are rebuilt at once.
    /// </summary>
    private void RemoveControlPoint(MultiZoneFreedrawContext ctx, DataPoint p)
    {
      if (p.XValue != ctx.FREEDRAW_X_MIN && p.XValue != ctx.FREEDRAW_X_MAX)
      {
        ctx.freedrawControlDataPoints.Remove(p);
        GenerateInterpolatedFreedrawPlot(ctx);
      }
    }

    /// <summary>
    /// Adds a point inside the curve's X range, its y clamped to the Y range. False when the curve
    /// already holds its maximum number of points, x lies outside the range or a point stands at
    /// that x already.
    /// </summary>
    private Boolean AddNewControlPoint(MultiZoneFreedrawContext ctx, double x_data, double y_data)
    {
      // FindPointAtX keeps at most one point at each x. With the 37 default points and the limit
      // of 300, 263 more can be added.
      if (ctx.freedrawControlDataPoints.Count >= ctx.FREEDRAW_MAX_NUM_CONTROL_POINTS ||
          x_data < ctx.FREEDRAW_X_MIN || x_data > ctx.FREEDRAW_X_MAX ||
          Module1.FindPointAtX(ctx.freedrawControlDataPoints, x_data) != null)
        return false;
      // y is clamped rather than rejected: on the hue curve, y 60 is stored as 45.
      DataPoint point = new DataPoint(x_data, Math.Min(Math.Max(y_data, ctx.FREEDRAW_Y_MIN), ctx.FREEDRAW_Y_MAX));
      point.MarkerBorderColor = Color.Black;
      point.MarkerSize = 6;
      point.MarkerStyle = MarkerStyle.Circle;
      ctx.freedrawControlDataPoints.Add(point);
      // Sorting keeps the list in x order. The drawn points are not rebuilt here; REFRESH does
      // that.
      Module1.SortPoints(ctx.freedrawControlDataPoints);
      return true;
    }

    /// <summary>
    /// Moves a point within the plot limits. The points at X_MIN and X_MAX keep their x, as they
    /// are never removed either, and a point cannot pass its neighbours.
    /// </summary>
    private void UpdateControlPointPosition(MultiZoneFreedrawContext ctx, DataPoint p, double x_data, double y_data)
    {
      // A point that is not in the list is ignored.
      Int32 index = ctx.freedrawControlDataPoints.IndexOf(p);
      if (index < 0)
        return;
      if (p.XValue != ctx.FREEDRAW_X_MIN && p.XValue != ctx.FREEDRAW_X_MAX)
      {
        // The neighbours bound the move strictly. With neighbours at -20 and -10, x_data -10 is
        // refused and the point keeps its x, while its y still changes.
        Double left = (index > 0) ? ctx.freedrawControlDataPoints[index - 1].XValue : ctx.FREEDRAW_X_MIN;
        Double right = (index < ctx.freedrawControlDataPoints.Count - 1) ? ctx.freedrawControlDataPoints[index + 1].XValue : ctx.FREEDRAW_X_MAX;
        if (x_data > left && x_data < right)
          p.XValue = x_data;
      }
      // y is always clamped and applied, even when the x move is refused or the point is an end
      // point.
      p.YValues[0] = Math.Min(Math.Max(y_data, ctx.FREEDRAW_Y_MIN), ctx.FREEDRAW_Y_MAX);
    }

    /// <summary>
    /// Reads "x,y,x,y,..." (the form GetControlPointsString writes). With clearExisting the
    /// curve keeps only its end points before the new ones go in; a new point at the x of an
    /// existing one replaces it. Returns "" on success, else what was wrong, leaving the curve
    /// unchanged.
    /// </summary>
    private string RestoreControlPointsListFromString(MultiZoneFreedrawContext ctx, string cpString, Boolean clearExisting)
    {
      // RemoveEmptyEntries absorbs the trailing comma that GetControlPointsString writes, so
      // "-180,0,0,12.5," splits into four items, which make two points.
      String[] items = (cpString ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
      List<DataPoint> points = new List<DataPoint>();
      // Everything is parsed and range-checked into a separate list before the curve is touched,
      // so any early return leaves the curve unchanged.
      if (items.Length < 2 || items.Length % 2 != 0)
        return "Control points must be given as x,y pairs: " + cpString;
      for (Int32 i = 0; i < items.Length; i += 2)
      {
        Double x, y;
        // The invariant culture keeps '.' as the decimal mark whatever the machine's locale,
        // matching the format the export writes.
        if (!Double.TryParse(items[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out x) || !Double.TryParse(items[i + 1].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out y))
          return "Invalid control point: " + items[i] + "," + items[i + 1];
        // Out-of-range values are rejected here, not clamped as the editing methods do.
        if (x < ctx.FREEDRAW_X_MIN || x > ctx.FREEDRAW_X_MAX || y < ctx.FREEDRAW_Y_MIN || y > ctx.FREEDRAW_Y_MAX)
          return String.Format("Control point {0},{1} is outside {2}..{3}, {4}..{5}", x, y,
                               ctx.FREEDRAW_X_MIN, ctx.FREEDRAW_X_MAX, ctx.FREEDRAW_Y_MIN, ctx.FREEDRAW_Y_MAX);
        DataPoint point = new DataPoint(x, y);
        point.MarkerBorderColor = Color.Black;
        point.MarkerSize = 6;
        point.MarkerStyle = MarkerStyle.Circle;
        points.Add(point);
      }
      // The end points survive a clear, so the curve keeps its -180 and 180 anchors unless the
      // string supplies points at those x values.
      if (clearExisting)
        ctx.freedrawControlDataPoints.RemoveAll(p => p.XValue != ctx.FREEDRAW_X_MIN && p.XValue != ctx.FREEDRAW_X_MAX);
      foreach (DataPoint point in points)
      {
        // Removing the point already at this x keeps one point per x. When there is none, Remove
        // receives null and the list is unchanged.
        ctx.freedrawControlDataPoints.Remove(Module1.FindPointAtX(ctx.freedrawControlDataPoints, point.XValue));
        ctx.freedrawControlDataPoints.Add(point);
      }
      // Drawn points and tables are left as they were. REFRESH and APPLY rebuild them.
      Module1.SortPoints(ctx.freedrawControlDataPoints);
      return "";
    }

    /// <summary>
    /// Writes each curve's interpolation ("c" cubic, "l" linear) and control points.
    /// </summary>
    private Boolean ExportControlPointDataTo(string file)
    {
      // Any failure while creating or writing the file is reported as false. The message goes only
      // to debug output.
      try
      {
        using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(file))
        {
          // This layout is what ImportControlPointDataFrom reads back: one root, and for each
          // curve an interpolation mark and a point string. Their names are hue, saturation or
          // brightness followed by CurveIM and CurveControlPoints.
          writer.WriteStartElement("multiZoneExport");
          writer.WriteElementString("hueCurveIM", IsHueUsingCubicInterpolation() ? "c" : "l");
          writer.WriteElementString("hueCurveControlPoints", GetHueControlPointsString());
          writer.WriteElementString("saturationCurveIM", IsSaturationUsingCubicInterpolation() ? "c" : "l");
          writer.WriteElementString("saturationCurveControlPoints", GetSaturationControlPointsString());
          writer.WriteElementString("brightnessCurveIM", IsBrightnessUsingCubicInterpolation() ? "c" : "l");
          writer.WriteElementString("brightnessCurveControlPoints", GetBrightnessControlPointsString());
          writer.WriteEndElement();
        }
        return true;
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex.Message);
        return false;
      }
    }

    /// <summary>
    /// Replaces the chosen curves by those of an exported file and applies them. False, with no curve changed,
    /// when the file cannot be read or a chosen curve is missing or invalid in it.
    /// </summary>
    private Boolean ImportControlPointDataFrom(string file, Boolean importHue, Boolean importSaturation, Boolean importBrightness)
    {
      // Each chosen curve is parsed into a scratch context first, so the import succeeds or fails
      // as a whole over the chosen curves.
      System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
      try
      {
        doc.Load(file);
      }
      catch (Exception ex)
      {
        Debug.WriteLine(ex.Message);
        return false;
      }
      // The keys also serve as the name prefixes of the elements in the file.
      Dictionary<string, MultiZoneFreedrawContext> chosen = new Dictionary<string, MultiZoneFreedrawContext>();
      if (importHue) chosen.Add("hue", __hueFreedrawCtx);
      if (importSaturation) chosen.Add("saturation", __satFreedrawCtx);
      if (importBrightness) chosen.Add("brightness", __briFreedrawCtx);
      Dictionary<string, MultiZoneFreedrawContext> imported = new Dictionary<string, MultiZoneFreedrawContext>();
      foreach (var item in chosen)
      {
        System.Xml.XmlNode im = doc.SelectSingleNode("/multiZoneExport/" + item.Key + "CurveIM");
        System.Xml.XmlNode cp = doc.SelectSingleNode("/multiZoneExport/" + item.Key + "CurveControlPoints");
        // The scratch context copies only the limits, which RestoreControlPointsListFromString
        // checks. Its list starts empty, so the imported points become the whole curve.
        MultiZoneFreedrawContext copy = new MultiZoneFreedrawContext();
        copy.FREEDRAW_X_MIN = item.Value.FREEDRAW_X_MIN;
        copy.FREEDRAW_X_MAX = item.Value.FREEDRAW_X_MAX;
        copy.FREEDRAW_Y_MIN = item.Value.FREEDRAW_Y_MIN;
        copy.FREEDRAW_Y_MAX = item.Value.FREEDRAW_Y_MAX;
        // A missing element or any rejected point returns false before any live curve has changed.
        if (im == null || cp == null || RestoreControlPointsListFromString(copy, cp.InnerText, true) != "")
          return false;
        // Any mark other than "c" means linear.
        copy.cubicInterpolation = (im.InnerText == "c");
        imported.Add(item.Key, copy);
      }
      foreach (var item in imported)
      {
        // The lists are cleared and refilled in place, so references to them held elsewhere see
        // the new points.
        chosen[item.Key].freedrawControlDataPoints.Clear();
        chosen[item.Key].freedrawControlDataPoints.AddRange(item.Value.freedrawControlDataPoints);
        chosen[item.Key].cubicInterpolation = item.Value.cubicInterpolation;
      }
      // Each ApplyFreedrawProfile call rebuilds and uploads all three tables, so the imported
      // curves are applied three times over. The drawn points are not rebuilt here.
      if (imported.Count > 0)
        ApplyAllFreedrawProfiles();
      return imported.Count > 0;
    }

    /// <summary>
    /// Fills the context's 360-entry double table, one value per whole degree, from the control
    /// points. It then hands that table, with the curve's attribute, to
    /// Module1.ResampleLUT360ToLUT384, which fills the integer LUT384. Entries that no segment
    /// reaches keep the value an earlier run left there.
    /// </summary>
    private void GenerateLUT384(MultiZoneFreedrawContext ctx)
    {
      Int32 i;
      double x;
      List<double> yList;
      List<double> xList = null;
      yList = null;
      xList = new List<double>();
      yList = new List<double>();
      // A cubic curve with three or more points is sampled densely and then picked per degree. Any
      // other curve is interpolated linearly, segment by segment.
      if ((ctx.freedrawControlDataPoints.Count >= 3) && ctx.cubicInterpolation)
      {
        GenerateHighSampleCountInterpolatedFreedrawPlotPoints(ctx, xList, yList);
        RefineInterpolatedFreedrawPlotPoints(ctx, xList, yList, ctx.LUT360);
      }
      else
      {
        for (i = 0; i < (ctx.freedrawControlDataPoints.Count - 1); i++)
        {
          var startX = ctx.freedrawControlDataPoints[i].XValue;
          var endX = ctx.freedrawControlDataPoints[i + 1].XValue;
          // x steps by 1 from each segment's left point up to its right point. The end of one
          // segment and the start of the next can therefore write the same slot, and the later
          // write wins.
          for (x = startX; x <= endX; x += 1.0)
          {
            var y = Module1.LinearInterpolate(ctx.freedrawControlDataPoints[i].XValue,
                                    ctx.freedrawControlDataPoints[i].YValues[0],
                                    ctx.freedrawControlDataPoints[i + 1].XValue,
                                    ctx.freedrawControlDataPoints[i + 1].YValues[0], x);
            Int32 index;
            // Degrees map to slots with negatives wrapped: -180 goes to 180, -1 to 359, 0 to 0 and
            // 179 to 179. A fractional x lands in the slot of the degree below it, so -5.5 goes to
            // 354 and 2.5 to 2. When x reaches 180 it also maps to slot 180, overwriting the value
            // written for -180.
            if (x < 0)
              index = (Int32)Math.Floor(x) + 360;
            else
              index = (Int32)x;
            ctx.LUT360[index] = y;
          }
        }
      }
      Module1.ResampleLUT360ToLUT384(ctx.colorAttribute, ctx.LUT360, ctx.LUT384);
    }

    /// <summary>
    /// Rebuilds all three tables from their current control points and uploads them, followed by
    /// the thresholds, whichever context is passed.
    /// </summary>
    private void ApplyFreedrawProfile(MultiZoneFreedrawContext ctx)
    {
      Boolean briActive, satActive;
      Boolean hueActive = IsProfileActive(__hueFreedrawCtx);
      satActive = IsProfileActive(__satFreedrawCtx);
      briActive = IsProfileActive(__briFreedrawCtx);
      GenerateLUT384(__hueFreedrawCtx);
      GenerateLUT384(__satFreedrawCtx);
      GenerateLUT384(__briFreedrawCtx);
      UploadLUTs();
      UploadThresholds();
    }


    /// <summary>
    /// Samples every Bezier segment densely into parallel x and y lists for
    /// RefineInterpolatedFreedrawPlotPoints. With fewer than three control points the lists stay
    /// empty.
    /// </summary>
    private void GenerateHighSampleCountInterpolatedFreedrawPlotPoints(MultiZoneFreedrawContext ctx, List<double> xList, List<double> yList)
    {
      Int32 i;
      DataPoint interpolated = null;
      double distance, sampleCount, step, position;
      List<DataPoint> coefficientsB;
      List<DataPoint> coefficientsA = null;
      coefficientsB = null;
      // Segments follow list order, so the points are sorted before the handles are computed.
      Module1.SortPoints(ctx.freedrawControlDataPoints);
      if (ctx.freedrawControlDataPoints.Count >= 3)
      {
        coefficientsA = new List<DataPoint>();
        
        coefficientsB = new List<DataPoint>();
        Module1.ComputeControlPoints(ctx.freedrawControlDataPoints, coefficientsA, coefficientsB);
        for (i = 0; i < (ctx.freedrawControlDataPoints.Count - 1); i++)
        {
          Module1.ClampControlPoints(ctx.freedrawControlDataPoints[i], coefficientsA[i],
              coefficientsB[i], ctx.freedrawControlDataPoints[i + 1]);
        }
        for (i = 0; i < (ctx.freedrawControlDataPoints.Count - 1); i++)
        {
          xList.Add(ctx.freedrawControlDataPoints[i].XValue);
          yList.Add(ctx.freedrawControlDataPoints[i].YValues[0]);

          // The sample count grows with segment width. A segment 10 wide gets (10 - 1) * 6 = 54
          // steps of 1/54; one 2 wide would get 6, which is raised to 20. Positions run from one
          // step up to just below 1, because the end points are added separately.
          distance = ctx.freedrawControlDataPoints[i + 1].XValue - ctx.freedrawControlDataPoints[i].XValue;
          sampleCount = (distance - 1) * 6;
          if (sampleCount < 20)
            sampleCount = 20;
          step = 1.0 / sampleCount;
          for (position = step; position < 1.0; position += step)
          {
            interpolated = Module1.BezierPoint(ctx.freedrawControlDataPoints[i], coefficientsA[i], coefficientsB[i],
                            ctx.freedrawControlDataPoints[i + 1], position);
            // Samples are clamped to the Y range, the same as the drawn curve.
            if (interpolated.YValues[0] < ctx.FREEDRAW_Y_MIN)
              interpolated.YValues[0] = ctx.FREEDRAW_Y_MIN;
            else if (interpolated.YValues[0] > ctx.FREEDRAW_Y_MAX)
              interpolated.YValues[0] = ctx.FREEDRAW_Y_MAX;
            xList.Add(interpolated.XValue);
            yList.Add(interpolated.YValues[0]);
          }
        }
        // Adds the final control point, which the segment loop never adds.
        xList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].XValue);
        yList.Add(ctx.freedrawControlDataPoints[ctx.freedrawControlDataPoints.Count - 1].YValues[0]);
      }
    }

    /// <summary>
    /// For each whole degree from X_MIN up to, but not including, X_MAX (-180..179), takes the
    /// nearest sample less than 1 away and stores its y in the wrapped slot, using the same mapping
    /// as the linear path. The inner scan stops at the first sample lying 1 or more to the right,
    /// so xList must ascend, as it does when the control points are sorted.
    /// </summary>
    private void RefineInterpolatedFreedrawPlotPoints(MultiZoneFreedrawContext ctx, List<double> xList, List<double> yList, double[] yLUT)
    {
      Int32 i, j;
      double yD;
      Int32 indexMin, index = 0;
      double diffX, diffXMin;
      string message = null;
      for (i = (Int32)ctx.FREEDRAW_X_MIN; i < (Int32)ctx.FREEDRAW_X_MAX; ++i)
      {
        diffXMin = 99999;
        indexMin = -1;
        for (j = 0; j < xList.Count; ++j)
        {
          diffX = Math.Abs(xList[j] - i);
          if (diffX < 1.0)
          {
            if (diffX < diffXMin)
            {
              diffXMin = diffX;
              indexMin = j;
            }
          }
          else if (xList[j] > i)
          {
            break;
          }
        }
        // A degree with no sample within 1 keeps its old table value and only raises a debug
        // assertion.
        if (indexMin != -1)
        {
          if (i < 0)
            index = i + 360;
          else
            index = i;
          yD = yList[indexMin];
          yLUT[index] = yD;
        }
        else
        {
          message = String.Format("RefineInterpolatedFreedrawPlotPoints: Entry missing for index: {0:d}", i);
          Debug.Assert(false, message);
        }
      }
    }

    /// <summary>
    /// Three calls, each of which uploads all three tables and the thresholds.
    /// </summary>
    private void ApplyAllFreedrawProfiles()
    {
      ApplyFreedrawProfile(__hueFreedrawCtx);
      ApplyFreedrawProfile(__satFreedrawCtx);
      ApplyFreedrawProfile(__briFreedrawCtx);
    }

    /// <summary>
    /// Output is "x,y," per point with a trailing comma: (-180, 0) and (0, 12.5) give
    /// "-180,0,0,12.5,". An empty list gives "". Numbers use the invariant culture's formatting.
    /// </summary>
    private string GetControlPointsString(MultiZoneFreedrawContext ctx)
    {
      String result = null;
      DataPoint p = null;
      result = "";
      Double x;
      Double y;
      // Points are written in list order, which is x order after the sorting done by adds,
      // restores and interpolation.
      foreach (var point in ctx.freedrawControlDataPoints)
      {
        p = (DataPoint)point;
        y = p.YValues[0];
        x = p.XValue;
        result = result + (x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",");
      }
      return result;
    }

    /// <summary>
    /// Used by export for the hue element. The saturation and brightness wrappers below do the same
    /// for their curves.
    /// </summary>
    private string GetHueControlPointsString()
    {
      string s = GetControlPointsString(__hueFreedrawCtx);
      return s;
    }

    private string GetSaturationControlPointsString()
    {
      string s = GetControlPointsString(__satFreedrawCtx);
      return s;
    }

    private string GetBrightnessControlPointsString()
    {
      string s = GetControlPointsString(__briFreedrawCtx);
      return s;
    }


    /// <summary>
    /// Read by export to write "c" or "l" for the curve.
    /// </summary>
    private Boolean IsHueUsingCubicInterpolation()
    {
      Boolean isCubic = __hueFreedrawCtx.cubicInterpolation;
      return isCubic;
    }

    private Boolean IsSaturationUsingCubicInterpolation()
    {
      Boolean isCubic = __satFreedrawCtx.cubicInterpolation;
      return isCubic;
    }

    private Boolean IsBrightnessUsingCubicInterpolation()
    {
      Boolean isCubic = __briFreedrawCtx.cubicInterpolation;
      return isCubic;
    }

    /// <summary>
    /// Remembers the curve's current points, then resets the curve to flat and uploads.
    /// ResetFreedrawPlot clears the curve's list and builds new points, so the saved objects keep
    /// their positions.
    /// </summary>
    private void ToggleToDefault(MultiZoneFreedrawContext ctx)
    {
      DataPoint p = null;
      __savedControlPointsForToggle = new List<DataPoint>();
      foreach (var point in ctx.freedrawControlDataPoints)
      {
        p = (DataPoint)point;
        __savedControlPointsForToggle.Add(p);
      }
      ResetFreedrawPlot(ctx);
    }

    /// <summary>
    /// Puts the snapshot back into this curve and uploads; without an earlier ToggleToDefault
    /// nothing happens. The snapshot is kept, so it can be restored again. Because one snapshot
    /// serves all curves, it goes into whichever context is passed.
    /// </summary>
    private void ToggleToCurrent(MultiZoneFreedrawContext ctx)
    {
      DataPoint p;
      if (__savedControlPointsForToggle != null)
      {
        ctx.freedrawControlDataPoints.Clear();
        foreach (var point in __savedControlPointsForToggle)
        {
          p = (DataPoint)point;
          ctx.freedrawControlDataPoints.Add(p);
        }
        GenerateInterpolatedFreedrawPlot(ctx);
        ApplyFreedrawProfile(ctx);
      }
    }


    /// <summary>
    /// Accepts 0 up to, but not including, max - 2 * offset; with max 100 and offset 33 that is
    /// 0..33. A rejected value changes nothing and sends nothing.
    /// </summary>
    private void SetSaturationRangeMin(Int32 value)
    {
      if (value >= 0 && value < __saturationRangeMax - (__saturationRangeOffset * 2))
      {
        this.__saturationRangeMin = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// Accepts values above min + 2 * offset, up to 100. With min 10 and offset 33 that is 77..100.
    /// </summary>
    private void SetSaturationRangeMax(Int32 value)
    {
      if (value > (__saturationRangeMin + (__saturationRangeOffset * 2)) && value <= 100)
      {
        __saturationRangeMax = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// Accepts 0 up to half the range, truncated. Min 10 and max 100 allow 0..45; min 10 and max 95
    /// allow up to (Int32)42.5 = 42.
    /// </summary>
    private void SetSaturationRangeOffset(Int32 value)
    {
      if (value >= 0 && value <= (Int32)((__saturationRangeMax - __saturationRangeMin) * 0.5))
      {
        __saturationRangeOffset = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// Same rule as for saturation. With max 100 and offset 33 that is 0..33.
    /// </summary>
    private void SetBrightnessRangeMin(Int32 value)
    {
      if (value >= 0 && value < (__brightnessRangeMax - (__brightnessRangeOffset * 2)))
      {
        __brightnessRangeMin = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// With min 0 and offset 33 this accepts 67..100.
    /// </summary>
    private void SetBrightnessRangeMax(Int32 value)
    {
      if (value > (__brightnessRangeMin + (__brightnessRangeOffset * 2)) && value <= 100)
      {
        __brightnessRangeMax = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// With min 0 and max 100 the offset can be 0..50.
    /// </summary>
    private void SetBrightnessRangeOffset(Int32 value)
    {
      if (value >= 0 && value <= (Int32)((__brightnessRangeMax - __brightnessRangeMin) * 0.5))
      {
        __brightnessRangeOffset = value;
        UploadThresholds();
      }
    }

    /// <summary>
    /// These getters are plain reads of the fields for the GET actions.
    /// </summary>
    private Int32 GetSaturationRangeMin()
    {
      Int32 value = __saturationRangeMin;
      return value;
    }

    private Int32 GetSaturationRangeMax()
    {
      Int32 value = __saturationRangeMax;
      return value;
    }

    private Int32 GetSaturationRangeOffset()
    {
      Int32 value = __saturationRangeOffset;
      return value;
    }

    private Int32 GetBrightnessRangeMin()
    {
      Int32 value = __brightnessRangeMin;
      return value;
    }

    private Int32 GetBrightnessRangeMax()
    {
      Int32 value = __brightnessRangeMax;
      return value;
    }

    private Int32 GetBrightnessRangeOffset()
    {
      Int32 value = __brightnessRangeOffset;
      return value;
    }

    /// <summary>
    /// The edge setters accept any value and always upload the thresholds, even when the edge has
    /// not changed.
    /// </summary>
    private void SetSaturationThresholdSoftEdgeRight(TRAPEZOID_EDGE edge)
    {
      this.__saturationTrapezoidEdgeRight = edge;
      UploadThresholds();
    }

    private void SetSaturationThresholdSoftEdgeLeft(TRAPEZOID_EDGE edge)
    {
      __saturationTrapezoidEdgeLeft = edge;
      UploadThresholds();
    }

    private void SetBrightnessThresholdSoftEdgeRight(TRAPEZOID_EDGE edge)
    {
      __brightnessTrapezoidEdgeRight = edge;
      UploadThresholds();
    }

    private void SetBrightnessThresholdSoftEdgeLeft(TRAPEZOID_EDGE edge)
    {
      __brightnessTrapezoidEdgeLeft = edge;
      UploadThresholds();
    }

    /// <summary>
    /// Maps SLOPE to "slope" and anything else to "step", the two strings that HandleIntent's SET
    /// cases accept.
    /// </summary>
    private string GetSaturationThresholdSoftEdgeRight()
    {
      String edge = null;
      edge = "";
      if (__saturationTrapezoidEdgeRight == TRAPEZOID_EDGE.SLOPE)
      {
        edge = "slope";
      }
      else
      {
        edge = "step";
      }
      return edge;
    }

    private string GetSaturationThresholdSoftEdgeLeft()
    {
      String edge = null;
      edge = "";
      if (__saturationTrapezoidEdgeLeft == TRAPEZOID_EDGE.SLOPE)
      {
        edge = "slope";
      }
      else
      {
        edge = "step";
      }
      return edge;
    }

    private string GetBrightnessThresholdSoftEdgeRight()
    {
      String edge = null;
      edge = "";
      if (__brightnessTrapezoidEdgeRight == TRAPEZOID_EDGE.SLOPE)
      {
        edge = "slope";
      }
      else
      {
        edge = "step";
      }
      return edge;
    }

    private string GetBrightnessThresholdSoftEdgeLeft()
    {
      String edge = null;
      edge = "";
      if (__brightnessTrapezoidEdgeLeft == TRAPEZOID_EDGE.SLOPE)
      {
        edge = "slope";
      }
      else
      {
        edge = "step";
      }
      return edge;
    }


    /// <summary>
    /// Stores the values as given, without the checks the single setters apply, and uploads
    /// nothing. The next UploadThresholds sends them.
    /// </summary>
    private void LoadSaturationRangeThresholds(Int32 saturationRangeMin, Int32 saturationRangeMax,
                                                      Int32 saturationRangeOffset,
                                                      TRAPEZOID_EDGE saturationEdgeLeft,
                                                      TRAPEZOID_EDGE saturationEdgeRight)
    {
      this.__saturationRangeMin = saturationRangeMin;
      this.__saturationRangeMax = saturationRangeMax;
      this.__saturationRangeOffset = saturationRangeOffset;
      this.__saturationTrapezoidEdgeLeft = saturationEdgeLeft;
      this.__saturationTrapezoidEdgeRight = saturationEdgeRight;
    }

    private void LoadBrightnessRangeThresholds(Int32 brightnessRangeMin, Int32 brightnessRangeMax,
                                                      Int32 brightnessRangeOffset,
                                                      TRAPEZOID_EDGE brightnessEdgeLeft,
                                                      TRAPEZOID_EDGE brightnessEdgeRight)
    {
      this.__brightnessRangeMin = brightnessRangeMin;
      this.__brightnessRangeMax = brightnessRangeMax;
      this.__brightnessRangeOffset = brightnessRangeOffset;
      this.__brightnessTrapezoidEdgeLeft = brightnessEdgeLeft;
      this.__brightnessTrapezoidEdgeRight = brightnessEdgeRight;
    }

    /// <summary>
    /// Initialize calls this before any upload takes place.
    /// </summary>
    private void LoadRangeThresholds(Int32 saturationRangeMin, Int32 saturationRangeMax, Int32 saturationRangeOffset,
                                            Int32 brightnessRangeMin, Int32 brightnessRangeMax, Int32 brightnessRangeOffset,
                                            TRAPEZOID_EDGE saturationEdgeLeft, TRAPEZOID_EDGE saturationEdgeRight,
                                            TRAPEZOID_EDGE brightnessEdgeLeft, TRAPEZOID_EDGE brightnessEdgeRight)
    {
      LoadSaturationRangeThresholds(saturationRangeMin, saturationRangeMax, saturationRangeOffset,
                                        saturationEdgeLeft, saturationEdgeRight);
      LoadBrightnessRangeThresholds(brightnessRangeMin, brightnessRangeMax, brightnessRangeOffset,
                                        brightnessEdgeLeft, brightnessEdgeRight);
    }

    /// <summary>
    /// Restores the constant defaults without uploading.
    /// </summary>
    private void ResetSaturationRangeThresholds()
    {
      LoadSaturationRangeThresholds(FREEDRAW_SATURATION_RANGE_MIN_DEFAULT, FREEDRAW_SATURATION_RANGE_MAX_DEFAULT,
                                        FREEDRAW_SATURATION_RANGE_OFFSET_DEFAULT,
                                        FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                                        FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);
    }

    private void ResetBrightnessRangeThresholds()
    {
      LoadBrightnessRangeThresholds(FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT,
                                        FREEDRAW_BRIGHTNESS_RANGE_OFFSET_DEFAULT,
                                        FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                                        FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);
    }

    /// <summary>
    /// A curve counts as active when any control point has a y other than 0. The flat default and
    /// an empty list are both inactive.
    /// </summary>
    private Boolean IsProfileActive(MultiZoneFreedrawContext ctx)
    {
      Boolean isActive;
      DataPoint p = null;
      isActive = false;
      foreach (var point in ctx.freedrawControlDataPoints)
      {
        p = (DataPoint)point;
        {
          if (p.YValues[0] != 0)
          {
            isActive = true;
            break;
          }
        }
      }
      return isActive;
    }
    #endregion

    #region IDisposable Members
    /// <summary>
    /// Releases resources only on the explicit dispose path.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        ReleaseResources();
      }
    }
    /// <summary>
    /// Seals the base disposal and suppresses finalization after releasing.
    /// </summary>
    public sealed override void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion


    /// <summary>
    /// Holds one curve's state: the control points the user edits, the points drawn from them, the
    /// limits, the hit tolerances, the attribute tag, the interpolation choice and the two tables
    /// built from the points.
    /// </summary>
    private class MultiZoneFreedrawContext : IDisposable
    {
      /// <summary>
      /// Control points of the curve. Removal and clearing restores keep the end points at X_MIN
      /// and X_MAX.
      /// </summary>
      public List<DataPoint> freedrawControlDataPoints;
      /// <summary>
      /// Points drawn for the curve, rebuilt by GenerateInterpolatedFreedrawPlot.
      /// </summary>
      public List<DataPoint> freedrawGeneratedDataPoints;
      public double FREEDRAW_X_MIN;
      public double FREEDRAW_X_MAX;
      public double FREEDRAW_Y_MIN;
      public double FREEDRAW_Y_MAX;
      /// <summary>
      /// Hit tolerances in data units, used by CheckControlPointHit.
      /// </summary>
      public double FREEDRAW_POINT_THRESH_BUFFER_X;
      public double FREEDRAW_POINT_THRESH_BUFFER_Y;
      public Int32 FREEDRAW_MAX_NUM_CONTROL_POINTS;

      public SIX_ZONE_ATTRIBUTE colorAttribute;

      /// <summary>
      /// Initialize assigns a service array here. Scratch contexts made by import leave it null and
      /// never generate tables.
      /// </summary>
      public Int32[] LUT384;
      /// <summary>
      /// One double per whole degree in slots 0..359, filled by GenerateLUT384.
      /// </summary>
      public Double[] LUT360;
      public Boolean cubicInterpolation;

      /// <summary>
      /// The lists and LUT360 are created here. The limits, tolerances and LUT384 are set by
      /// whoever creates the context.
      /// </summary>
      public MultiZoneFreedrawContext()
      {
        freedrawControlDataPoints = new List<DataPoint>();
        freedrawGeneratedDataPoints = new List<DataPoint>();
        LUT360 = new double[360];
      }

      #region IDisposable Members
      private void ReleaseResources() { }
      protected virtual void Dispose(Boolean disposing)
      {
        if (disposing)
        {
          ReleaseResources();
        }
      }
      /// <summary>
      /// Nothing is held that needs releasing.
      /// </summary>
      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
      #endregion
    }

  }
}
