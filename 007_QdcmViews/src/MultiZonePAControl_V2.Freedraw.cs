/*
 * Drives three editable curves, hue, saturation and brightness, each plotted against hue from -180
 * to 180, by sending named Intent actions to a backend that owns the control point and generated
 * point lists. Each curve has a MultiZoneFreedrawViewContext holding its chart, series, limits,
 * attribute name, shared lists and drag state, and every handler takes that context, so one code
 * path serves all three charts. Edits follow a fixed cycle: the backend changes the control
 * points, GenerateInterpolatedFreedrawPlot asks it to recompute and redraws the series from the
 * shared generated list, and ApplyFreedrawProfile pushes the curve out. Zoom spinners keep the
 * visible window at least 5 wide, and LoadSetting restores a saved state and runs the same cycle
 * for all three curves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;
using static QdcmViews.WorkflowViewSettings;

namespace QdcmViews
{
    /// <summary>
    /// The free-draw part of the V2 view: curve setup, plot refresh, mouse editing, zoom, reset
    /// and toggle, the saturation range boxes and LoadSetting (as in MultiZonePAControl_V1).
    /// </summary>
    public partial class MultiZonePAControl_V2
    {
        /// <summary>
        /// Must run after the designer has built the charts, since each context takes its chart and
        /// that chart's series named SeriesFreedraw. Hue offsets are limited to ±45 while
        /// saturation and brightness allow ±100. The contexts are filled before the spinners are
        /// reset, because the spinners' ValueChanged handlers return early on a null context and
        /// otherwise write to the context's chart.
        /// </summary>
        private void InitializeMultiZoneFreedraw()
        {
            __hueFreedrawCtx = new MultiZoneFreedrawViewContext();
            __satFreedrawCtx = new MultiZoneFreedrawViewContext();
            __briFreedrawCtx = new MultiZoneFreedrawViewContext();

            // Setup parameters for Hue
            __hueFreedrawCtx.freedrawChart = chartHueFreedraw;
            __hueFreedrawCtx.freedrawSeries = chartHueFreedraw.Series["SeriesFreedraw"];
            __hueFreedrawCtx.FREEDRAW_X_MIN = -180;
            __hueFreedrawCtx.FREEDRAW_X_MAX = 180;
            __hueFreedrawCtx.FREEDRAW_Y_MIN = -45;
            __hueFreedrawCtx.FREEDRAW_Y_MAX = 45;
            __hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = 1;
            __hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = 4;
            __hueFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = 300;
            __hueFreedrawCtx.attribute = "hue";
            // The lists come from the backend and are kept by reference;
            // LoadGeneratedPointsIntoPlot and the toggle code read and refill these same instances
            // rather than asking for new ones.
            __hueFreedrawCtx.freedrawControlDataPoints = GetMultizoneControlDataPoints("hue");
            __hueFreedrawCtx.freedrawGeneratedDataPoints = GetMultizoneGeneratedDataPoints("hue");

            // Set up parameters for Saturation
            __satFreedrawCtx.freedrawChart = chartSaturationFreedraw;
            __satFreedrawCtx.freedrawSeries = chartSaturationFreedraw.Series["SeriesFreedraw"];
            __satFreedrawCtx.FREEDRAW_X_MIN = -180;
            __satFreedrawCtx.FREEDRAW_X_MAX = 180;
            __satFreedrawCtx.FREEDRAW_Y_MIN = -100;
            __satFreedrawCtx.FREEDRAW_Y_MAX = 100;
            __satFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = 1;
            __satFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = 6;
            __satFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = 300;
            __satFreedrawCtx.attribute = "saturation";
            __satFreedrawCtx.freedrawControlDataPoints = GetMultizoneControlDataPoints("saturation");
            __satFreedrawCtx.freedrawGeneratedDataPoints = GetMultizoneGeneratedDataPoints("saturation");

            // Set up parameters for Brightness
            __briFreedrawCtx.freedrawChart = chartBrightnessFreedraw;
            __briFreedrawCtx.freedrawSeries = chartBrightnessFreedraw.Series["SeriesFreedraw"];
            __briFreedrawCtx.FREEDRAW_X_MIN = -180;
            __briFreedrawCtx.FREEDRAW_X_MAX = 180;
            __briFreedrawCtx.FREEDRAW_Y_MIN = -100;
            __briFreedrawCtx.FREEDRAW_Y_MAX = 100;
            __briFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = 1;
            __briFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = 6;
            __briFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = 300;
            __briFreedrawCtx.attribute = "brightness";
            __briFreedrawCtx.freedrawControlDataPoints = GetMultizoneControlDataPoints("brightness");
            __briFreedrawCtx.freedrawGeneratedDataPoints = GetMultizoneGeneratedDataPoints("brightness");

            // The colour bar is read from the ControlResource resources under the assembly's own
            // name; one NamedImage is registered in all three charts and set as the plot area
            // background, and UpdateBackgroundImage later crops it when the hue window is
            // narrowed.
            var assembly = Assembly.GetExecutingAssembly();
            ResourceManager resourceManager = new ResourceManager(assembly.GetName().Name + ".ControlResource", assembly);
            NamedImage namedImage = new NamedImage("BackgroundColorBar", (Image)resourceManager.GetObject("colorbar"));
            chartHueFreedraw.Images.Add(namedImage);
            chartSaturationFreedraw.Images.Add(namedImage);
            chartBrightnessFreedraw.Images.Add(namedImage);
            chartHueFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";
            chartSaturationFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";
            chartBrightnessFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";

            // Without frame capture the page that adds points from a captured ROI has no use.
            if (!__useFrameCapture)
            {
                tabControlOtherFeatures.TabPages.Remove(tabPageFrameCapture);
            }

            // Any spinner whose value changes here fires its handler, which sets that chart's axis
            // limits and intervals, so the charts start at the full range.
            ResetNumericUpDownBoxesForAxisZoom();
            // The range boxes start from the class defaults; LoadSetting later replaces them with
            // saved values through the same call.
            LoadRangeThresholds(FREEDRAW_SATURATION_RANGE_MIN_DEFAULT, FREEDRAW_SATURATION_RANGE_MAX_DEFAULT, FREEDRAW_SATURATION_RANGE_OFFSET_DEFAULT,
                                FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_OFFSET_DEFAULT,
                                FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT, FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT,
                                FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);

            // Each curve starts from the backend defaults and is drawn once before the toggle
            // buttons are updated from that state.
            ResetFreedrawPlot(__hueFreedrawCtx);
            ResetFreedrawPlot(__satFreedrawCtx);
            ResetFreedrawPlot(__briFreedrawCtx);

            UpdateToggleButtonStates();
        }

        /// <summary>
        /// Sets Value before narrowing Minimum/Maximum on each spinner, as the ValueChanged
        /// handlers rewrite the partner spinner's bound.
        /// </summary>
        private void ResetNumericUpDownBoxesForXAxisZoom()
        {
            ResetXAxisZoomBoxes(__hueFreedrawCtx, numericUpDownHueXAxisMin, numericUpDownHueXAxisMax);
            ResetXAxisZoomBoxes(__satFreedrawCtx, numericUpDownSaturationXAxisMin, numericUpDownSaturationXAxisMax);
            ResetXAxisZoomBoxes(__briFreedrawCtx, numericUpDownBrightnessXAxisMin, numericUpDownBrightnessXAxisMax);
        }

        /// <summary>
        /// With the ±180 limits the minimum box ends up spanning -180 to 175 and the maximum box
        /// -175 to 180, so the two stay at least 5 apart. Setting xMin.Value fires SetXAxisMinimum,
        /// which sets xMax.Minimum to value + 5; the explicit bounds that follow then fix both
        /// ranges.
        /// </summary>
        private void ResetXAxisZoomBoxes(MultiZoneFreedrawViewContext ctx, NumericUpDown xMin, NumericUpDown xMax)
        {
            xMin.Value = new decimal(ctx.FREEDRAW_X_MIN);
            xMin.Maximum = new decimal(ctx.FREEDRAW_X_MAX - 5);
            xMin.Minimum = new decimal(ctx.FREEDRAW_X_MIN);
            xMax.Value = new decimal(ctx.FREEDRAW_X_MAX);
            xMax.Maximum = new decimal(ctx.FREEDRAW_X_MAX);
            xMax.Minimum = new decimal(ctx.FREEDRAW_X_MIN + 5);
        }

        /// <summary>
        /// The Y half-ranges go back to each curve's limit (never below 1), then the X boxes.
        /// </summary>
        private void ResetNumericUpDownBoxesForAxisZoom()
        {
            // Each Y spinner runs from 1 up to its curve's limit (45 for hue, 100 for the others)
            // and is reset to that limit, showing the full height; the lower bound of 1 keeps
            // SetYAxisHalfRange from getting a zero range.
            numericUpDownHueAxis.Value = new decimal(__hueFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownHueAxis.Maximum = new decimal(__hueFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownHueAxis.Minimum = new decimal(1);
            numericUpDownSaturationAxis.Value = new decimal(__satFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownSaturationAxis.Maximum = new decimal(__satFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownSaturationAxis.Minimum = new decimal(1);
            numericUpDownBrightnessAxis.Value = new decimal(__briFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownBrightnessAxis.Maximum = new decimal(__briFreedrawCtx.FREEDRAW_Y_MAX);
            numericUpDownBrightnessAxis.Minimum = new decimal(1);
            ResetNumericUpDownBoxesForXAxisZoom();
        }

        /// <summary>
        /// The backend restores the default adjustments for the attribute; the chart is redrawn
        /// from the generated list it shares with the backend.
        /// </summary>
        private void ResetFreedrawPlot(MultiZoneFreedrawViewContext ctx)
        {
            // The context's attribute name selects which of the three backend curves is reset. On
            // an Error status the series is left as it was.
            Intent intent = new Intent();
            intent.Action = "SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
            if (intent.Status != IntentStatus.Error)
            {
                LoadGeneratedPointsIntoPlot(ctx);
            }
        }

        /// <summary>
        /// Same redraw as ResetFreedrawPlot, after the backend recomputes the curve from the
        /// current control points.
        /// </summary>
        private void GenerateInterpolatedFreedrawPlot(MultiZoneFreedrawViewContext ctx)
        {
            // Called after every control point change, including each mouse move of a drag, so the
            // chart redraws for every step.
            Intent intent = new Intent();
            intent.Action = "REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
            if (intent.Status != IntentStatus.Error)
            {
                LoadGeneratedPointsIntoPlot(ctx);
            }
        }

        private void LoadGeneratedPointsIntoPlot(MultiZoneFreedrawViewContext ctx)
        {
            // Clearing first makes the series an exact copy of the generated list; Refresh
            // repaints at once rather than waiting for the next paint message, which matters when
            // the caller then blocks, as the toggle handlers do.
            ctx.freedrawSeries.Points.Clear();
            foreach (DataPoint point in ctx.freedrawGeneratedDataPoints)
            {
                ctx.freedrawSeries.Points.Add(point);
            }
            ctx.freedrawChart.Refresh();
        }

        private void ApplyFreedrawProfile(MultiZoneFreedrawViewContext ctx)
        {
            // The result is not read; callers go on to refresh the UI either way.
            Intent intent = new Intent();
            intent.Action = "APPLY_PA_MULTIZONE_HWLUT";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
        }

        /// <summary>
        /// clearExisting is handed to the backend with the string; LoadSetting always passes true.
        /// Nothing is redrawn here; LoadSetting regenerates and applies the curves afterwards.
        /// </summary>
        private void RestoreControlPointsListFromString(MultiZoneFreedrawViewContext ctx, string cpString, bool clearExisting)
        {
            Intent intent = new Intent();
            intent.Action = "PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING";
            intent.SetData("attribute", ctx.attribute);
            intent.SetData("control_point_string", cpString);
            intent.SetData("clearExisting", clearExisting);
            intent.Run();
            // An Error status skips the message check entirely.
            if (intent.Status != IntentStatus.Error)
            {
                // Parse errors from the backend are only logged.
                string errorMsg = intent.GetData("errorMsg") as string;
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    LOG.Error("Multi-color Zone PA", errorMsg);
                }
            }
        }

        #region Mouse editing

        /// <summary>
        /// The nine chart handlers only pick the context for their chart, so behaviour changes
        /// belong in the shared HandleFreedraw methods.
        /// </summary>
        private void chartHueFreedraw_MouseDown(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseDown(__hueFreedrawCtx, e);
        }

        private void chartSaturationFreedraw_MouseDown(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseDown(__satFreedrawCtx, e);
        }

        private void chartBrightnessFreedraw_MouseDown(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseDown(__briFreedrawCtx, e);
        }

        private void chartHueFreedraw_MouseMove(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseMove(__hueFreedrawCtx, e);
        }

        private void chartSaturationFreedraw_MouseMove(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseMove(__satFreedrawCtx, e);
        }

        private void chartBrightnessFreedraw_MouseMove(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseMove(__briFreedrawCtx, e);
        }

        private void chartHueFreedraw_MouseUp(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseUp(__hueFreedrawCtx, e);
        }

        private void chartSaturationFreedraw_MouseUp(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseUp(__satFreedrawCtx, e);
        }

        private void chartBrightnessFreedraw_MouseUp(object sender, MouseEventArgs e)
        {
            HandleFreedrawMouseUp(__briFreedrawCtx, e);
        }

        /// <summary>
        /// Left button: a hit on a control point starts dragging it; elsewhere the backend is asked
        /// to add a point there, which is then dragged. Right button: a hit control point is
        /// removed. The device is updated at once for an add or a removal.
        /// </summary>
        private void HandleFreedrawMouseDown(MultiZoneFreedrawViewContext ctx, MouseEventArgs e)
        {
            // Mouse pixels are turned into data coordinates through the chart area's axes, so hits
            // and new points follow the current zoom. The down point is stored and the moved flag
            // cleared on every press, whichever button.
            ChartArea area = ctx.freedrawChart.ChartAreas["ChartArea1"];
            double xData = area.AxisX.PixelPositionToValue(e.X);
            double yData = area.AxisY.PixelPositionToValue(e.Y);
            ctx.freedrawMouseDownPoint = e.Location;
            ctx.freedrawMouseMoved = false;

            DataPoint hitPoint = CheckControlPointHit(ctx, xData, yData);
            // A right click on empty space does nothing; a removal is followed by the full
            // regenerate, apply and refresh sequence.
            if (e.Button == MouseButtons.Right)
            {
                if (hitPoint != null)
                {
                    Intent intent = new Intent();
                    intent.Action = "PA_MULTIZONE_REMOVE_CONTROL_POINT";
                    intent.SetData("attribute", ctx.attribute);
                    intent.SetData("point", hitPoint);
                    intent.Run();
                    GenerateInterpolatedFreedrawPlot(ctx);
                    ApplyFreedrawProfile(ctx);
                    UpdateToggleButtonStates();
                    RefreshFrameCaptureROICurrentColorInfo();
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (hitPoint == null)
                {
                    Intent intent = new Intent();
                    intent.Action = "PA_MULTIZONE_ADD_NEW_CONTROL_POINT";
                    intent.SetData("attribute", ctx.attribute);
                    intent.SetData("x_data", xData);
                    intent.SetData("y_data", yData);
                    intent.Run();
                    // isSuccess defaults to false, so a refused or failed add leaves hitPoint null
                    // and no drag starts.
                    if (intent.GetData<bool>("isSuccess", false))
                    {
                        GenerateInterpolatedFreedrawPlot(ctx);
                        ApplyFreedrawProfile(ctx);
                        UpdateToggleButtonStates();
                        RefreshFrameCaptureROICurrentColorInfo();
                        // The hit test is repeated at the same spot to get the DataPoint the
                        // backend just created, which the drag then moves.
                        hitPoint = CheckControlPointHit(ctx, xData, yData);
                    }
                }
                if (hitPoint != null)
                {
                    // Only the left button starts a drag; the stored DataPoint is what each later
                    // move sends back to the backend as the point to update.
                    ctx.freedrawDragDataPoint = hitPoint;
                    ctx.freedrawDragInProgress = true;
                }
            }
        }

        /// <summary>
        /// While a point is dragged it follows the mouse, kept inside the plot limits, and the curve
        /// is redrawn; the device waits for the button release.
        /// </summary>
        private void HandleFreedrawMouseMove(MultiZoneFreedrawViewContext ctx, MouseEventArgs e)
        {
            if (ctx.freedrawDragInProgress)
            {
                ChartArea area = ctx.freedrawChart.ChartAreas["ChartArea1"];
                // Positions are clamped to the context limits, not the visible zoom window; for
                // hue a mouse at x 200 gives 180 and y -60 gives -45.
                double xData = Math.Max(ctx.FREEDRAW_X_MIN, Math.Min(ctx.FREEDRAW_X_MAX, area.AxisX.PixelPositionToValue(e.X)));
                double yData = Math.Max(ctx.FREEDRAW_Y_MIN, Math.Min(ctx.FREEDRAW_Y_MAX, area.AxisY.PixelPositionToValue(e.Y)));
                // This flag is what makes MouseUp send the curve to the device.
                ctx.freedrawMouseMoved = true;

                Intent intent = new Intent();
                intent.Action = "PA_MULTIZONE_UPDATE_CONTROL_POINT_POSITION";
                intent.SetData("attribute", ctx.attribute);
                intent.SetData("point", ctx.freedrawDragDataPoint);
                intent.SetData("x_data", xData);
                intent.SetData("y_data", yData);
                intent.Run();
                GenerateInterpolatedFreedrawPlot(ctx);
            }
        }

        /// <summary>
        /// Ends a drag; a point that moved is sent to the device now.
        /// </summary>
        private void HandleFreedrawMouseUp(MultiZoneFreedrawViewContext ctx, MouseEventArgs e)
        {
            if (ctx.freedrawDragInProgress)
            {
                // Clearing the drag state stops further moves from reaching the backend. A plain
                // click that added a point leaves the moved flag false, so that add, already
                // applied in MouseDown, is not sent again here.
                ctx.freedrawDragInProgress = false;
                ctx.freedrawDragDataPoint = null;
                if (ctx.freedrawMouseMoved)
                {
                    ApplyFreedrawProfile(ctx);
                    UpdateToggleButtonStates();
                    RefreshFrameCaptureROICurrentColorInfo();
                }
                ctx.freedrawMouseMoved = false;
            }
        }

        /// <summary>
        /// The control point the backend finds within its hit buffers of (xData, yData), or null.
        /// </summary>
        private DataPoint CheckControlPointHit(MultiZoneFreedrawViewContext ctx, double xData, double yData)
        {
            // Sent for every press and after each successful add; a missing or non-DataPoint
            // hitPoint entry comes back as null through the as cast.
            Intent intent = new Intent();
            intent.Action = "PA_MULTIZONE_CHECK_CONTROL_POINT_HIT";
            intent.SetData("attribute", ctx.attribute);
            intent.SetData("x_data", xData);
            intent.SetData("y_data", yData);
            intent.Run();
            return intent.GetData("hitPoint") as DataPoint;
        }

        #endregion

        #region Reset and toggle

        private void buttonResetHue_Click(object sender, EventArgs e)
        {
            ResetFreedrawPlot(__hueFreedrawCtx);
            UpdateToggleButtonStates();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void buttonResetSaturation_Click(object sender, EventArgs e)
        {
            // The range thresholds are reset before the curve, so both are at their defaults when
            // the toggle states and ROI colour info are refreshed.
            ResetSaturationRangeThresholds();
            ResetFreedrawPlot(__satFreedrawCtx);
            UpdateToggleButtonStates();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void buttonResetBrightness_Click(object sender, EventArgs e)
        {
            ResetBrightnessRangeThresholds();
            ResetFreedrawPlot(__briFreedrawCtx);
            UpdateToggleButtonStates();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        /// <summary>
        /// Copies the control points, then shows the default curve while the copy is held.
        /// </summary>
        private List<DataPoint> HandleToggleSave(MultiZoneFreedrawViewContext ctx)
        {
            // The copy is a new list, so it survives HandleToggleRestore clearing the context's
            // list; restoring from the same instance would clear it and then add nothing.
            List<DataPoint> saveControlPointsList = new List<DataPoint>(ctx.freedrawControlDataPoints);
            // The reset shows the backend default curve on the chart for the length of the pause.
            ResetFreedrawPlot(ctx);
            return saveControlPointsList;
        }

        /// <summary>
        /// Refills the list instance the backend holds, regenerates the curve and applies it.
        /// </summary>
        private void HandleToggleRestore(MultiZoneFreedrawViewContext ctx, List<DataPoint> savedControlPoints)
        {
            // Refilling in place rather than assigning a new list keeps the reference held by the
            // context and by the backend in step.
            ctx.freedrawControlDataPoints.Clear();
            ctx.freedrawControlDataPoints.AddRange(savedControlPoints);
            GenerateInterpolatedFreedrawPlot(ctx);
            ApplyFreedrawProfile(ctx);
        }

        /// <summary>
        /// Blocks the calling thread for 2000 ms; on the UI thread the window takes no input and
        /// does not repaint during the pause, which is why the chart is refreshed before it.
        /// </summary>
        private void ToggleSleep()
        {
            // Sleep for a few seconds so the user adequately perceives the change
            System.Threading.Thread.Sleep(2000);
        }

        private void buttonToggleHue_Click(object sender, EventArgs e)
        {
            // The button stays disabled through the save, pause and restore, and is re-enabled
            // only after the restored curve has been applied.
            buttonToggleHue.Enabled = false;
            List<DataPoint> savedControlPoints = HandleToggleSave(__hueFreedrawCtx);
            ToggleSleep();
            HandleToggleRestore(__hueFreedrawCtx, savedControlPoints);
            buttonToggleHue.Enabled = true;
        }

        private void buttonToggleSaturation_Click(object sender, EventArgs e)
        {
            buttonToggleSaturation.Enabled = false;
            List<DataPoint> savedControlPoints = HandleToggleSave(__satFreedrawCtx);
            ToggleSleep();
            HandleToggleRestore(__satFreedrawCtx, savedControlPoints);
            buttonToggleSaturation.Enabled = true;
        }

        private void buttonToggleBrightness_Click(object sender, EventArgs e)
        {
            buttonToggleBrightness.Enabled = false;
            List<DataPoint> savedControlPoints = HandleToggleSave(__briFreedrawCtx);
            ToggleSleep();
            HandleToggleRestore(__briFreedrawCtx, savedControlPoints);
            buttonToggleBrightness.Enabled = true;
        }

        private void buttonToggleAll_Click(object sender, EventArgs e)
        {
            // Disable all buttons, this operation will take awhile
            buttonToggleAll.Enabled = false;
            buttonToggleHue.Enabled = false;
            buttonToggleSaturation.Enabled = false;
            buttonToggleBrightness.Enabled = false;

            // All three are saved before one shared pause, so the whole toggle takes a single 2000
            // ms wait, and they are restored in the same order.
            List<DataPoint> hueControlPoints = HandleToggleSave(__hueFreedrawCtx);
            List<DataPoint> satControlPoints = HandleToggleSave(__satFreedrawCtx);
            List<DataPoint> briControlPoints = HandleToggleSave(__briFreedrawCtx);
            ToggleSleep();
            HandleToggleRestore(__hueFreedrawCtx, hueControlPoints);
            HandleToggleRestore(__satFreedrawCtx, satControlPoints);
            HandleToggleRestore(__briFreedrawCtx, briControlPoints);
            // No button is re-enabled directly here; their states are left to
            // UpdateToggleButtonStates.
            UpdateToggleButtonStates();
        }

        #endregion

        #region Zoom

        private void numericUpDownHueYAxis_ValueChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 rounds the decimal spinner value to the nearest integer, halves to
            // even, before it becomes the half range.
            SetYAxisHalfRange(chartHueFreedraw, System.Convert.ToInt32(numericUpDownHueAxis.Value));
        }

        private void numericUpDownSaturationYAxis_ValueChanged(object sender, EventArgs e)
        {
            SetYAxisHalfRange(chartSaturationFreedraw, System.Convert.ToInt32(numericUpDownSaturationAxis.Value));
        }

        private void numericUpDownBrightnessYAxis_ValueChanged(object sender, EventArgs e)
        {
            SetYAxisHalfRange(chartBrightnessFreedraw, System.Convert.ToInt32(numericUpDownBrightnessAxis.Value));
        }

        /// <summary>
        /// Shows -range..range and picks the gridline interval: quarters, then thirds, then
        /// halves, otherwise the whole range (45 gives 15, 40 gives 10, 7 gives 7).
        /// </summary>
        private void SetYAxisHalfRange(Chart chart, int range)
        {
            // Setting Minimum and Maximum fixes the axis, so the view stays symmetric about zero.
            // Each branch checks divisibility before dividing, so the integer interval is exact:
            // 100 gives 25 and 30 gives 10.
            Axis axisY = chart.ChartAreas["ChartArea1"].AxisY;
            axisY.Minimum = -range;
            axisY.Maximum = range;
            if (range % 4 == 0)
            {
                axisY.Interval = range / 4;
            }
            else if (range % 3 == 0)
            {
                axisY.Interval = range / 3;
            }
            else if (range % 2 == 0)
            {
                axisY.Interval = range / 2;
            }
            else
            {
                axisY.Interval = range;
            }
        }

        private void numericUpDownHueXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMinimum(__hueFreedrawCtx, numericUpDownHueXAxisMin, numericUpDownHueXAxisMax);
        }

        private void numericUpDownHueXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMaximum(__hueFreedrawCtx, numericUpDownHueXAxisMin, numericUpDownHueXAxisMax);
        }

        private void numericUpDownSaturationXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMinimum(__satFreedrawCtx, numericUpDownSaturationXAxisMin, numericUpDownSaturationXAxisMax);
        }

        private void numericUpDownSaturationXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMaximum(__satFreedrawCtx, numericUpDownSaturationXAxisMin, numericUpDownSaturationXAxisMax);
        }

        private void numericUpDownBrightnessXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMinimum(__briFreedrawCtx, numericUpDownBrightnessXAxisMin, numericUpDownBrightnessXAxisMax);
        }

        private void numericUpDownBrightnessXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            SetXAxisMaximum(__briFreedrawCtx, numericUpDownBrightnessXAxisMin, numericUpDownBrightnessXAxisMax);
        }

        /// <summary>
        /// The maximum box is kept at least 5 above the minimum box, so the window never
        /// collapses. The designer raises these before the contexts exist; they are skipped then.
        /// </summary>
        private void SetXAxisMinimum(MultiZoneFreedrawViewContext ctx, NumericUpDown xMin, NumericUpDown xMax)
        {
            if (ctx == null) return;
            int value = System.Convert.ToInt32(xMin.Value);
            // For a minimum of -100 the maximum box can go no lower than -95; the value is rounded
            // as the Y spinners are.
            xMax.Minimum = new decimal(value + 5);
            ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Minimum = value;
            AdjustXAxisInterval(ctx);
            // The background is recropped after every change so the colour bar lines up with the
            // new window.
            UpdateBackgroundImage(ctx);
        }

        private void SetXAxisMaximum(MultiZoneFreedrawViewContext ctx, NumericUpDown xMin, NumericUpDown xMax)
        {
            if (ctx == null) return;
            int value = System.Convert.ToInt32(xMax.Value);
            // Mirrors SetXAxisMinimum: a maximum of 60 caps the minimum box at 55.
            xMin.Maximum = new decimal(value - 5);
            ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Maximum = value;
            AdjustXAxisInterval(ctx);
            UpdateBackgroundImage(ctx);
        }

        /// <summary>
        /// Prefers six ticks, then five, four, three, two, else one interval over the whole range
        /// (360 gives 60, 175 gives 35, 7 gives 7).
        /// </summary>
        private void AdjustXAxisInterval(MultiZoneFreedrawViewContext ctx)
        {
            Axis axisX = ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX;
            // The range comes from the axis values just set, truncated to an int; the interval
            // starts as the whole range, so a range with none of the divisors, such as a prime,
            // keeps a single interval.
            int range = (int)(axisX.Maximum - axisX.Minimum);
            int[] divisors = { 6, 5, 4, 3, 2 };
            axisX.Interval = range;
            foreach (int divisor in divisors)
            {
                if (range % divisor == 0)
                {
                    axisX.Interval = range / divisor;
                    break;
                }
            }
        }

        /// <summary>
        /// Shows the part of the colour bar under the visible hue window, cropped from the full
        /// bar each time.
        /// </summary>
        private void UpdateBackgroundImage(MultiZoneFreedrawViewContext ctx)
        {
            ChartArea area = ctx.freedrawChart.ChartAreas["ChartArea1"];
            double visibleMin = area.AxisX.Minimum;
            double visibleMax = area.AxisX.Maximum;
            // At the full ±180 window the original bar is used as is, and any cropped image stays
            // registered but unused.
            if ((visibleMin == ctx.FREEDRAW_X_MIN) && (visibleMax == ctx.FREEDRAW_X_MAX))
            {
                area.BackImage = "BackgroundColorBar";
            }
            else
            {
                Bitmap bitmap = new Bitmap(ctx.freedrawChart.Images["BackgroundColorBar"].Image);
                double spectrumRange = ctx.FREEDRAW_X_MAX - ctx.FREEDRAW_X_MIN;
                // The bar is mapped linearly onto the full X span: with a 720-pixel-wide bar and a
                // window of -90 to 90, the offset is 90/360 × 720 = 180 and the width 180/360 ×
                // 720 = 360 pixels.
                int offsetPosition = (int)((visibleMin - ctx.FREEDRAW_X_MIN) / spectrumRange * bitmap.Width);
                // Math.Max keeps the crop at least one pixel wide even for a window narrower than
                // one pixel's share of the bar.
                int width = Math.Max(1, (int)((visibleMax - visibleMin) / spectrumRange * bitmap.Width));
                Rectangle sectionRectangle = new Rectangle(offsetPosition, 0, width, bitmap.Height);
                Image bitmapSectionImage = bitmap.Clone(sectionRectangle, bitmap.PixelFormat);
                // The previous crop is removed by name before the new one is added, so the chart
                // holds at most one image with that name.
                NamedImage croppedImage = ctx.freedrawChart.Images.FindByName("CroppedBackgroundColorBar");
                if (croppedImage != null)
                {
                    ctx.freedrawChart.Images.Remove(croppedImage);
                }
                ctx.freedrawChart.Images.Add(new NamedImage("CroppedBackgroundColorBar", bitmapSectionImage));
                area.BackImage = "CroppedBackgroundColorBar";
            }
        }

        #endregion

        #region Saturation range

        private void numericUpDownSaturationRangeMin_ValueChanged(object sender, EventArgs e)
        {
            // The field is updated before the partner bounds are computed, since they read all
            // three saturation fields. With min 10, offset 5 and max 100, the max box can go no
            // lower than 20 and the offset box no higher than 45.
            __saturationRangeMin = System.Convert.ToInt32(numericUpDownSaturationRangeMin.Value);
            SetSaturationRangeMin(__saturationRangeMin);
            // Keeps min + 2*offset <= max, as the brightness boxes do.
            numericUpDownSaturationRangeMax.Minimum = __saturationRangeOffset * 2 + __saturationRangeMin;
            // The cast truncates half the span, so a span of 91 allows an offset of at most 45.
            numericUpDownSaturationRangeOffset.Maximum = (int)((__saturationRangeMax - __saturationRangeMin) * 0.5);
            // RefreshSSPlot and the ROI colour info run after every box change so both reflect the
            // new range.
            RefreshSSPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void numericUpDownSaturationRangeMax_ValueChanged(object sender, EventArgs e)
        {
            __saturationRangeMax = System.Convert.ToInt32(numericUpDownSaturationRangeMax.Value);
            SetSaturationRangeMax(__saturationRangeMax);
            // Raising the maximum to 100 with an offset of 5 lets the min box reach 90.
            numericUpDownSaturationRangeMin.Maximum = __saturationRangeMax - __saturationRangeOffset * 2;
            numericUpDownSaturationRangeOffset.Maximum = (int)((__saturationRangeMax - __saturationRangeMin) * 0.5);
            RefreshSSPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void numericUpDownSaturationRangeOffset_ValueChanged(object sender, EventArgs e)
        {
            __saturationRangeOffset = System.Convert.ToInt32(numericUpDownSaturationRangeOffset.Value);
            SetSaturationRangeOffset(__saturationRangeOffset);
            // The offset narrows both partner boxes at once: with min 10, max 100 and offset 20,
            // min is capped at 60 and max floored at 50.
            numericUpDownSaturationRangeMin.Maximum = __saturationRangeMax - __saturationRangeOffset * 2;
            numericUpDownSaturationRangeMax.Minimum = __saturationRangeOffset * 2 + __saturationRangeMin;
            RefreshSSPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        #endregion

        /// <summary>
        /// Restores what SaveSetting wrote under "multicolorzone": the three control point lists,
        /// the ranges and the soft edges, then sends the curves to the device.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            // A null element or a missing multicolorzone child returns false before anything
            // changes.
            XElement node = (xnode == null) ? null : xnode.Element("multicolorzone");
            if (node == null)
            {
                return false;
            }
            try
            {
                // The three lists are replaced first and the range entries parsed afterwards, so
                // if any range or edge entry fails to parse, the lists have already been replaced
                // in the backend when false is returned, and the curves are neither regenerated
                // nor applied.
                RestoreControlPointsListFromString(__hueFreedrawCtx, LoadItem(node, "hueControlPoints"), true);
                RestoreControlPointsListFromString(__satFreedrawCtx, LoadItem(node, "saturationControlPoints"), true);
                RestoreControlPointsListFromString(__briFreedrawCtx, LoadItem(node, "brightnessControlPoints"), true);
                // Numbers are parsed as decimals and rounded to int; each soft edge is stored as a
                // bool, true mapping to the "slope" edge and false to "step".
                LoadRangeThresholds(
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawSaturationRangeMin"))),
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawSaturationRangeMax"))),
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawSaturationRangeOffset"))),
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawBrightnessRangeMin"))),
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawBrightnessRangeMax"))),
                    Convert.ToInt32(decimal.Parse(LoadItem(node, "freedrawBrightnessRangeOffset"))),
                    bool.Parse(LoadItem(node, "freedrawSaturationRangeThresholdSoftEdgeLeft")) ? "slope" : "step",
                    bool.Parse(LoadItem(node, "freedrawSaturationRangeThresholdSoftEdgeRight")) ? "slope" : "step",
                    bool.Parse(LoadItem(node, "freedrawBrightnessRangeThresholdSoftEdgeLeft")) ? "slope" : "step",
                    bool.Parse(LoadItem(node, "freedrawBrightnessRangeThresholdSoftEdgeRight")) ? "slope" : "step");
            }
            catch (Exception ex)
            {
                // Any exception from parsing or from the calls above is only traced, and the
                // caller sees false.
                LOG.Trace("Multi-color Zone PA", ex);
                return false;
            }
            // All three curves are regenerated before any is applied, and the toggle states and
            // ROI colour info are refreshed last, once every curve is in place.
            GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
            GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
            GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);
            ApplyFreedrawProfile(__hueFreedrawCtx);
            ApplyFreedrawProfile(__satFreedrawCtx);
            ApplyFreedrawProfile(__briFreedrawCtx);
            UpdateToggleButtonStates();
            RefreshFrameCaptureROICurrentColorInfo();
            return true;
        }
    }
}
