/*
 * Handles user edits to the saturation and brightness range thresholds and to the hue, saturation
 * and brightness freedraw control points, and passes each change to a backend through named Intent
 * actions. A threshold edit caches the new value in a __saturation* or __brightness* field and
 * sends a SET_PA_MULTIZONE_* intent through a Set* method. It then recomputes the numeric limits
 * so both edge widths fit inside the range and redraws the trapezoid chart from the cached fields.
 * Import, export and text entry route control points through the three freedraw contexts. Most
 * paths end by broadcasting a frame-capture refresh notification.
 */
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Runtime.InteropServices;

namespace QdcmViews
{
    public partial class MultiZonePAControl_V2 : UserControl, IWorkflowView
    {
        #region CALLBACKS

        /// <summary>
        /// The limits below keep min + 2 * offset &lt;= max, so the left and right slopes of the
        /// trapezoid cannot cross. With max 100 and offset 33, changing min to 10 gives Max.Minimum
        /// = 33 * 2 + 10 = 76 and Offset.Maximum = (int)((100 - 10) * 0.5) = 45.
        /// </summary>
        private void numericUpDownBrightnessRangeMin_ValueChanged(Object sender, EventArgs e)
        {
            int BrightnessRangeMin = System.Convert.ToInt32(numericUpDownBrightnessRangeMin.Value);
            // The field must hold the new value before the limits are computed, because those
            // expressions read __brightnessRangeMin rather than the local.
            __brightnessRangeMin = BrightnessRangeMin;

            SetBrightnessRangeMin(BrightnessRangeMin);
            numericUpDownBrightnessRangeMax.Minimum = __brightnessRangeOffset * 2 + __brightnessRangeMin;
            // The (int) cast truncates: a span of 91 gives 45.5 and so a limit of 45.
            numericUpDownBrightnessRangeOffset.Maximum = (int)((__brightnessRangeMax - __brightnessRangeMin) * 0.5);

            RefreshVVPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        /// <summary>
        /// Works like the Min handler in the other direction: a new max caps Min at max - 2 *
        /// offset, so with max 80 and offset 20 the minimum can rise no higher than 40.
        /// </summary>
        private void numericUpDownBrightnessRangeMax_ValueChanged(Object sender, EventArgs e)
        {
            int BrightnessRangeMax = System.Convert.ToInt32(numericUpDownBrightnessRangeMax.Value);
            __brightnessRangeMax = BrightnessRangeMax;

            SetBrightnessRangeMax(BrightnessRangeMax);
            numericUpDownBrightnessRangeMin.Maximum = __brightnessRangeMax - __brightnessRangeOffset * 2;
            numericUpDownBrightnessRangeOffset.Maximum = (int)((__brightnessRangeMax - __brightnessRangeMin) * 0.5);

            RefreshVVPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        /// <summary>
        /// A wider offset narrows both sides at once: with min 0, max 100 and offset 40,
        /// Min.Maximum becomes 20 and Max.Minimum 80. The offset box's own maximum is left alone
        /// here, since only min and max change it.
        /// </summary>
        private void numericUpDownBrightnessRangeOffset_ValueChanged(Object sender, EventArgs e)
        {
            int BrightnessRangeOffset = System.Convert.ToInt32(numericUpDownBrightnessRangeOffset.Value);
            __brightnessRangeOffset = BrightnessRangeOffset;

            SetBrightnessRangeOffset(BrightnessRangeOffset);
            numericUpDownBrightnessRangeMin.Maximum = __brightnessRangeMax - __brightnessRangeOffset * 2;
            numericUpDownBrightnessRangeMax.Minimum = __brightnessRangeOffset * 2 + __brightnessRangeMin;

            RefreshVVPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        /// <summary>
        /// Checked means a sloped edge and unchecked a vertical step; the resulting string is what
        /// RefreshSSVVPlot compares against "slope".
        /// </summary>
        private void checkBoxSaturationThresholdSoftEdgeRight_CheckedChanged(Object sender, EventArgs e)
        {
            string RightEdgeType = checkBoxSaturationThresholdSoftEdgeRight.Checked ? "slope" : "step";
            __saturationTrapezoidEdgeRight = RightEdgeType;

            SetSaturationThresholdSoftEdgeRight(RightEdgeType);

            // Saturation edges redraw the saturation chart through RefreshSSPlot, while the
            // brightness edge handlers below use RefreshVVPlot.
            RefreshSSPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void checkBoxSaturationThresholdSoftEdgeLeft_CheckedChanged(Object sender, EventArgs e)
        {
            string LeftEdgeType = checkBoxSaturationThresholdSoftEdgeLeft.Checked ? "slope" : "step";
            __saturationTrapezoidEdgeLeft = LeftEdgeType;

            SetSaturationThresholdSoftEdgeLeft(LeftEdgeType);

            RefreshSSPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void checkBoxBrightnessThresholdSoftEdgeRight_CheckedChanged(Object sender, EventArgs e)
        {
            string RightEdgeType = checkBoxBrightnessThresholdSoftEdgeRight.Checked ? "slope" : "step";
            __brightnessTrapezoidEdgeRight = RightEdgeType;

            SetBrightnessThresholdSoftEdgeRight(RightEdgeType);

            RefreshVVPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        private void checkBoxBrightnessThresholdSoftEdgeLeft_CheckedChanged(Object sender, EventArgs e)
        {
            string LeftEdgeType = checkBoxBrightnessThresholdSoftEdgeLeft.Checked ? "slope" : "step";
            __brightnessTrapezoidEdgeLeft = LeftEdgeType;

            SetBrightnessThresholdSoftEdgeLeft(LeftEdgeType);

            RefreshVVPlot();
            RefreshFrameCaptureROICurrentColorInfo();
        }

        /// <summary>
        /// Sends a full saturation threshold set to the backend, then mirrors it into the controls.
        /// NumericUpDown throws if Value is assigned outside Minimum..Maximum, so the limits are
        /// first opened to the full 0..100 span, the values are assigned, and only then are the
        /// coupled limits tightened from the new values.
        /// </summary>
        private void LoadSaturationRangeThresholds(int saturationRangeMin, int saturationRangeMax, int saturationRangeOffset, string saturationEdgeLeft, string saturationEdgeRight)
        {
            const int minimum = (int)0;
            const int maximum = (int)100;

            // Cached fields and backend are updated before the controls, so any change events
            // raised by the Value and Checked assignments below already see the new values.
            SetSaturationRangeMin(saturationRangeMin);
            SetSaturationRangeMax(saturationRangeMax);
            SetSaturationRangeOffset(saturationRangeOffset);

            SetSaturationThresholdSoftEdgeLeft(saturationEdgeLeft);
            SetSaturationThresholdSoftEdgeRight(saturationEdgeRight);

            numericUpDownSaturationRangeMin.Maximum  = (decimal)    maximum;
            numericUpDownSaturationRangeMax.Minimum  = (decimal)    minimum;
            numericUpDownSaturationRangeOffset.Maximum  = (decimal) maximum;

            // Assigning Value raises ValueChanged whenever the new value differs from the current
            // one.
            numericUpDownSaturationRangeMin.Value = new decimal(saturationRangeMin);
            numericUpDownSaturationRangeMax.Value = new decimal(saturationRangeMax);
            numericUpDownSaturationRangeOffset.Value = new decimal(saturationRangeOffset);

            // With the reset values 10, 100 and 33 this gives Min.Maximum 34, Max.Minimum 76 and
            // Offset.Maximum 45.
            numericUpDownSaturationRangeMin.Maximum = (decimal)(saturationRangeMax - saturationRangeOffset * 2);
            numericUpDownSaturationRangeMax.Minimum = (decimal)(saturationRangeOffset * 2 + saturationRangeMin);
            numericUpDownSaturationRangeOffset.Maximum = (decimal)((int)((saturationRangeMax - saturationRangeMin) * 0.5));

            // Any string other than exactly "slope", null included, leaves the box unchecked.
            checkBoxSaturationThresholdSoftEdgeLeft.Checked  = saturationEdgeLeft  == "slope";
            checkBoxSaturationThresholdSoftEdgeRight.Checked  = saturationEdgeRight  == "slope";
        }

        /// <summary>
        /// Follows the same order as the saturation loader: backend and fields first, limits
        /// widened, values set, limits tightened, check boxes last.
        /// </summary>
        private void LoadBrightnessRangeThresholds(int brightnessRangeMin, int brightnessRangeMax, int brightnessRangeOffset, string brightnessEdgeLeft, string brightnessEdgeRight)
        {
            const int minimum = (int)0;
            const int maximum = (int)100;

            SetBrightnessRangeMin(brightnessRangeMin);
            SetBrightnessRangeMax(brightnessRangeMax);
            SetBrightnessRangeOffset(brightnessRangeOffset);

            SetBrightnessThresholdSoftEdgeLeft(brightnessEdgeLeft);
            SetBrightnessThresholdSoftEdgeRight(brightnessEdgeRight);

            numericUpDownBrightnessRangeMin.Maximum  = (decimal)    maximum;
            numericUpDownBrightnessRangeMax.Minimum  = (decimal)    minimum;
            numericUpDownBrightnessRangeOffset.Maximum  = (decimal) maximum;

            numericUpDownBrightnessRangeMin.Value = new decimal(brightnessRangeMin);
            numericUpDownBrightnessRangeMax.Value = new decimal(brightnessRangeMax);
            numericUpDownBrightnessRangeOffset.Value = new decimal(brightnessRangeOffset);

            // With the reset values 0, 100 and 33 this gives Min.Maximum 34, Max.Minimum 66 and
            // Offset.Maximum 50.
            numericUpDownBrightnessRangeMin.Maximum = (decimal)(brightnessRangeMax - brightnessRangeOffset * 2);
            numericUpDownBrightnessRangeMax.Minimum = (decimal)(brightnessRangeOffset * 2 + brightnessRangeMin);
            numericUpDownBrightnessRangeOffset.Maximum = (decimal)((int)((brightnessRangeMax - brightnessRangeMin) * 0.5));

            checkBoxBrightnessThresholdSoftEdgeLeft.Checked  = brightnessEdgeLeft  == "slope";
            checkBoxBrightnessThresholdSoftEdgeRight.Checked  = brightnessEdgeRight  == "slope";
        }

        /// <summary>
        /// The two sets share no controls or fields, so loading saturation first only fixes the
        /// order in which intents are sent.
        /// </summary>
        private void LoadRangeThresholds(int saturationRangeMin, int saturationRangeMax, int saturationRangeOffset, int brightnessRangeMin, int brightnessRangeMax, int brightnessRangeOffset, string saturationEdgeLeft, string saturationEdgeRight, string brightnessEdgeLeft, string brightnessEdgeRight)
        {
            LoadSaturationRangeThresholds(saturationRangeMin, saturationRangeMax, saturationRangeOffset, saturationEdgeLeft, saturationEdgeRight);
            LoadBrightnessRangeThresholds(brightnessRangeMin, brightnessRangeMax, brightnessRangeOffset, brightnessEdgeLeft, brightnessEdgeRight);
        }

        /// <summary>
        /// Saturation defaults to 10..100 with offset 33, while brightness below starts at 0; edge
        /// types come from the class's FREEDRAW_* defaults.
        /// </summary>
        private void ResetSaturationRangeThresholds()
        {
            LoadSaturationRangeThresholds(
                10,
                100,
                33,
                FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);
        }

        private void ResetBrightnessRangeThresholds()
        {
            LoadBrightnessRangeThresholds(
                0,
                100,
                33,
                FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT,
                FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT);
        }

        /// <summary>
        /// Draws from the cached fields, not the backend, so a change shows only once a handler or
        /// Set* method has stored it.
        /// </summary>
        private void RefreshSSPlot()
        {
            {
                Color c       = Color.Red;
                RefreshSSVVPlot(chartSixZoneSatSat, c, __saturationRangeMin, __saturationRangeMax, __saturationRangeOffset, __saturationTrapezoidEdgeLeft, __saturationTrapezoidEdgeRight);
            }
        }

        private void RefreshVVPlot()
        {
            {
                Color c                       = Color.Red;
                RefreshSSVVPlot(chartSixZoneBriBri, c, __brightnessRangeMin, __brightnessRangeMax, __brightnessRangeOffset, __brightnessTrapezoidEdgeLeft, __brightnessTrapezoidEdgeRight);
            }
        }

        
        /// <summary>
        /// Rebuilds a six-point trapezoid: zero up to min, a rise to 100, a plateau, a fall back to
        /// zero at max, then zero to 100. A "slope" edge moves its top corner inward by offset; any
        /// other string keeps the corner above the foot, giving a vertical side. With min 10, max
        /// 100, offset 33 and both edges sloped, the X values are 0, 10, 43, 67, 100, 100.
        /// </summary>
        private void RefreshSSVVPlot(Chart chart, Color c, int min, int max, int offset, string edgeLeft, string edgeRight)
        {
            // A null chart skips the redraw without any message.
            if (chart != null)
            {
                // Requires a series named Series1; old points are cleared so each call draws from
                // scratch.
                DataPointCollection dataPoints = chart.Series["Series1"].Points;
                dataPoints.Clear();

                dataPoints.AddXY(0.0, 0.0);
                dataPoints.AddXY((double)min, 0.0);
                dataPoints.AddXY(((edgeLeft == "slope") ? ((double)min + (double)offset) : (double)min), 100.0);

                dataPoints.AddXY(((edgeRight == "slope") ? ((double)max - (double)offset) : ((double)max)), 100.0);
                dataPoints.AddXY((double)max, 0.0);
                dataPoints.AddXY((double)100.0, 0.0);
                // Every point gets the same color c, which both callers pass as red.
                foreach (var p in dataPoints)
                {
                    p.Color = c;
                }
                {
                    // Labels only the left foot, the left top corner and the right foot, each with
                    // its X value truncated to a whole number; the example above reads 10, 43 and
                    // 100.
                    int[] PointIndexArray = { 1, 2, 4 };
                    var len = PointIndexArray.Length;
                    for (int i = 0; i < len; ++i)
                    {
                        int index = PointIndexArray[i];
                        dataPoints[index].Label = string.Format("{0:d}", (int)dataPoints[index].XValue);
                        Color color = Color.White;
                        dataPoints[index].LabelForeColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// A profile counts as active when any control point has a nonzero Y value; an empty list
        /// or all-zero points give false. The loop stops at the first nonzero point.
        /// </summary>
        bool IsProfileActive(MultiZonePAControl_V2.MultiZoneFreedrawViewContext ctx)
        {
            bool isActive = false;
            List<DataPoint> ctrlDataPoints = ctx.freedrawControlDataPoints;
            foreach (DataPoint dp in ctrlDataPoints)
            {
                if (dp.YValues[(int)0] != (double)0.0f)
                {
                    isActive = true;
                    break;
                }
            }
            return isActive;
        }

        /// <summary>
        /// Each attribute button is enabled only when its own profile is active, and the combined
        /// button when at least one is.
        /// </summary>
        void UpdateToggleButtonStates()
        {
            bool enableHue = IsProfileActive(__hueFreedrawCtx);
            bool enableSat = IsProfileActive(__satFreedrawCtx);
            bool enableBri = IsProfileActive(__briFreedrawCtx);
            bool enableAll = enableHue || enableSat || enableBri;

            buttonToggleAll.Enabled = enableAll;

            buttonToggleHue.Enabled = enableHue;
            buttonToggleSaturation.Enabled = enableSat;
            buttonToggleBrightness.Enabled = enableBri;
        }

        /// <summary>
        /// The option form is shown before the file dialog, and its hue, saturation and brightness
        /// choices are sent with the import intent. Cancelling the file dialog changes nothing.
        /// After a successful import the three freedraw plots are regenerated and the toggle
        /// buttons re-evaluated from the new control points.
        /// </summary>
        private void buttonImport_Click(Object sender, EventArgs e)
        {
            Intent si = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            MultiZoneImportOptionsForm importOptions = new MultiZoneImportOptionsForm();
            importOptions.ShowDialog();

            openFileDialog.Title = "Choose the file to import from...";
            openFileDialog.InitialDirectory = this.__lastExportImportFolder;
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "Multizone Export file" + "|*.xml" + "|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFileDialog.FileName;
                // Stored so the next import or export dialog opens in the same folder.
                this.__lastExportImportFolder = Path.GetDirectoryName(fileName);

                si = new Intent();
                si.Action = "SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE";
                si.SetData("file", fileName);
                si.SetData("importHue", importOptions.GetHueChecked());
                si.SetData("importSaturation", importOptions.GetSaturationChecked());
                si.SetData("importBrightness", importOptions.GetBrightnessChecked());
                si.Run();
                // An intent error returns with no message; only a completed intent reporting
                // importSuccess false shows the error box.
                if ((IntentStatus.Error == si.Status))
                {
                    return;
                }

                // The cast unboxes importSuccess, so a missing or non-bool value throws.
                bool success = (bool)si.GetData("importSuccess");
                {
                    if (false == success)
                    {
                        MessageBox.Show(this as IWin32Window,
                            "Invalid file. No control point data was imported.",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        LOG.Error("Multi-color Zone PA", "Invalid file. No control point data was imported.");
                    }
                    else
                    {
                        // All three contexts are regenerated whichever import options were chosen.
                        GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
                        GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
                        GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);

                        UpdateToggleButtonStates();
                        RefreshFrameCaptureROICurrentColorInfo();
                    }
                }

            }
        }

        /// <summary>
        /// Sends only the target file name, so the backend supplies the control points to write. A
        /// successful export shows nothing; a reported failure shows and logs an error.
        /// </summary>
        private void buttonExport_Click(Object sender, EventArgs e)
        {   
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            {
                saveFileDialog.Title = "Export Control Points to File...";
                saveFileDialog.InitialDirectory = this.__lastExportImportFolder;
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.Filter = "Multizone Export file" + "|*.xml" + "|All files (*.*)|*.*";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = saveFileDialog.FileName;
                    this.__lastExportImportFolder = Path.GetDirectoryName(fileName);

                    Intent si = new Intent();
                    si.Action = "SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE";
                    si.SetData("file", fileName);
                    si.Run();
                    if ((IntentStatus.Error == si.Status))
                    {
                        return;
                    }
                    bool success = (bool)si.GetData("exportSuccess");
                    {
                        if (false == success)
                        {
                            MessageBox.Show(this as IWin32Window,
                                "Error. No control point data was exported.",
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            LOG.Error("Multi-color Zone PA", "Error. No control point data was exported.");
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The append button passes false and the new-data button passes true as isAppend; both
        /// share update_xy_Coord.
        /// </summary>
        private void buttonAppend_Click(Object sender, EventArgs e)
        {
            update_xy_Coord(false);
        }

        private void buttonNewData_Click(Object sender, EventArgs e)
        {
            update_xy_Coord(true);
        }

        /// <summary>
        /// Parses each non-empty text box into its freedraw context, then regenerates, applies and
        /// re-checks all three profiles. allStrEmpty is never changed, so the test below is true
        /// exactly when at least one box held text; with all three empty, nothing is redrawn or
        /// applied.
        /// </summary>
        void update_xy_Coord(bool isAppend)
        {
            bool allStrEmpty = true;
            bool anyStrNotEmpty = false;
            
            // Only an exactly empty string is skipped; whitespace is still passed to the parser.
            if (this.textBoxHue.Text != "")
            {
                anyStrNotEmpty = true;
                RestoreControlPointsListFromString(__hueFreedrawCtx, this.textBoxHue.Text, isAppend);
            }
            if (this.textBoxSaturation.Text != "")
            {
                anyStrNotEmpty = true;
                RestoreControlPointsListFromString(__satFreedrawCtx, this.textBoxSaturation.Text, isAppend);
            }
            if (this.textBoxBrightness.Text != "")
            {
                anyStrNotEmpty = true;
                RestoreControlPointsListFromString(__briFreedrawCtx, this.textBoxBrightness.Text, isAppend);
            }
            if (allStrEmpty == anyStrNotEmpty)
            {
                GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
                GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
                GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);

                // Interpolated plots exist for all three contexts before any profile is applied.
                ApplyFreedrawProfile(__hueFreedrawCtx);
                ApplyFreedrawProfile(__satFreedrawCtx);
                ApplyFreedrawProfile(__briFreedrawCtx);

                UpdateToggleButtonStates();
                RefreshFrameCaptureROICurrentColorInfo();
            }
        }

        #endregion

        #region NETCALLS

        /// <summary>
        /// Fetches all three control point lists in one intent and returns the one named by attr.
        /// The result is never null: an intent error, an unknown attr or a missing or non-list
        /// value each give a new empty list.
        /// </summary>
        private List<DataPoint> GetMultizoneControlDataPoints(string attr)
        {
            List<DataPoint> dataPoints = new List<DataPoint>();
            Intent intentGet = new Intent();
            {
                intentGet.Action = "GET_PA_MULTIZONE_CONTROL_POINT_LISTS";
                intentGet.Run();
                if (IntentStatus.Error == intentGet.Status)
                {
                    return dataPoints;
                }
                
                // attr must be exactly "hue", "saturation" or "brightness"; matching is
                // case-sensitive.
                if (attr == "hue")
                    dataPoints = intentGet.GetData("hue_control_points") as List<DataPoint>;
                else if (attr == "saturation")
                    dataPoints = intentGet.GetData("saturation_control_points") as List<DataPoint>;
                else if (attr == "brightness")
                    dataPoints = intentGet.GetData("brightness_control_points") as List<DataPoint>;
                else
                {
                    // Debug.Assert fires only in debug builds; release builds fall through to the
                    // empty list.
                    Debug.Assert(false, "GetMultizoneControlDataPoints: Coding error, Unknown attr");
                    dataPoints = new List<DataPoint>();
                }
                if (null == dataPoints)
                {
                    dataPoints = new List<DataPoint>();
                    LOG.Debug("Mult-color Zone PA", "GetMultizoneControlDataPoints: System/coding error, DataPoint list was null");
                }
            }
            return dataPoints;
        }

        /// <summary>
        /// Follows the same contract as GetMultizoneControlDataPoints but reads the interpolated
        /// lists, whose keys lack the _control suffix.
        /// </summary>
        private List<DataPoint> GetMultizoneGeneratedDataPoints(string attr)
        {
            List<DataPoint> dataPoints = new List<DataPoint>();
            Intent intentGet = new Intent();
            {
                intentGet.Action = "GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS";
                intentGet.Run();
                if (IntentStatus.Error == intentGet.Status)
                {
                    return dataPoints;
                }

                if (attr == "hue")
                    dataPoints = intentGet.GetData("hue_points") as List<DataPoint>;
                else if (attr == "saturation")
                    dataPoints = intentGet.GetData("saturation_points") as List<DataPoint>;
                else if (attr == "brightness")
                    dataPoints = intentGet.GetData("brightness_points") as List<DataPoint>;
                else
                {
                    Debug.Assert(false, "GetMultizoneGeneratedDataPoints: Coding error, Unknown attr");
                    dataPoints = new List<DataPoint>();
                }
                if (null == dataPoints)
                {
                    dataPoints = new List<DataPoint>();
                    LOG.Debug("Mult-color Zone PA", "GetMultizoneGeneratedDataPoints: System/coding error, DataPoint list was null");
                }
            }
            return dataPoints;
        }

        /// <summary>
        /// Returns 0 when the intent reports an error; otherwise value is unboxed, so anything
        /// other than a boxed int throws.
        /// </summary>
        private int SendMessageGetInt32Value(string action)
        {
            Intent intentGet = new Intent();
            {
                intentGet.Action = action;
                intentGet.Run();
                if (IntentStatus.Error == intentGet.Status)
                {
                    return 0;
                }
                return (int)intentGet.GetData("value");
            }
        }

        /// <summary>
        /// The status after Run is not read, so the call returns the same way whether or not the
        /// backend accepted the value.
        /// </summary>
        private void SendMessageSetInt32Value(string action, int value)
        {
            Intent intentSet = new Intent();
            {
                intentSet.Action = action;
                intentSet.SetData("value", value);
                intentSet.Run();
            }
        }

        /// <summary>
        /// Returns null on an intent error or when value is not a string.
        /// </summary>
        private string SendMessageGetStringValue(string action)
        {
            Intent intentGet = new Intent();
            {
                intentGet.Action = action;
                intentGet.Run();
                if (IntentStatus.Error == intentGet.Status)
                {
                    return null;
                }
                return intentGet.GetData("value") as string;
            }
        }

        private void SendMessageSetStringValue(string action, string value)
        {
            Intent intentSet = new Intent();
            {
                intentSet.Action = action;
                intentSet.SetData("value", value);
                intentSet.Run();
            }
        }

        /// <summary>
        /// Serializes control points as X,Y pairs, each number followed by a comma, so the string
        /// ends with a trailing comma. Invariant culture keeps the decimal separator a period under
        /// any locale. Points (10, 5.5) and (20, -3) give "10,5.5,20,-3,"; an empty list gives an
        /// empty string.
        /// </summary>
        private string GetControlPointsString(MultiZonePAControl_V2.MultiZoneFreedrawViewContext ctx)
        {
            string controlPointsString = "";
            {
                foreach (DataPoint controlDataPoint in ctx.freedrawControlDataPoints)
                {            
                    double hue = controlDataPoint.YValues[(int)0];
                    double delta = controlDataPoint.XValue;
                    controlPointsString += ((delta.ToString(System.Globalization.CultureInfo.InvariantCulture)) + ",");
                    controlPointsString += ((hue.ToString(System.Globalization.CultureInfo.InvariantCulture))   + ",");
                }
            }
            return controlPointsString;
        }
        
        /// <summary>
        /// Each getter reads one value directly from the backend, bypassing the cached fields that
        /// the Set* methods fill and the plots draw from.
        /// </summary>
        private int GetSaturationRangeMin()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_SATURATION_RANGE_MIN");
        }

        private int GetSaturationRangeMax()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_SATURATION_RANGE_MAX");
        }

        private int GetSaturationRangeOffset()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_SATURATION_RANGE_OFFSET");
        }

        private int GetBrightnessRangeMin()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN");
        }

        private int GetBrightnessRangeMax()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX");
        }

        private int GetBrightnessRangeOffset()
        {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET");
        }

        /// <summary>
        /// Each setter updates the cached field first, the one RefreshSSPlot or RefreshVVPlot draws
        /// from, then sends the value to the backend.
        /// </summary>
        private void SetSaturationRangeMin(int value)
        {
            __saturationRangeMin = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_SATURATION_RANGE_MIN", value);
        }

        private void SetSaturationRangeMax(int value)
        {
            __saturationRangeMax = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_SATURATION_RANGE_MAX", value);
        }

        private void SetSaturationRangeOffset(int value)
        {
            __saturationRangeOffset = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_SATURATION_RANGE_OFFSET", value);
        }

        private void SetBrightnessRangeMin(int value)
        {
            __brightnessRangeMin = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", value);
        }

        private void SetBrightnessRangeMax(int value)
        {
            __brightnessRangeMax = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", value);
        }

        private void SetBrightnessRangeOffset(int value)
        {
            __brightnessRangeOffset = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_OFFSET", value);
        }

        /// <summary>
        /// Returns null when the intent reports an error.
        /// </summary>
        private string GetSaturationThresholdSoftEdgeLeft()
        {
            return SendMessageGetStringValue("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT");
        }

        private string GetSaturationThresholdSoftEdgeRight()
        {
            return SendMessageGetStringValue("GET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT");
        }

        private string GetBrightnessThresholdSoftEdgeLeft()
        {
            return SendMessageGetStringValue("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT");
        }

        private string GetBrightnessThresholdSoftEdgeRight()
        {
            return SendMessageGetStringValue("GET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT");
        }

        /// <summary>
        /// Stores the edge string that RefreshSSVVPlot compares with "slope", then sends it to the
        /// backend.
        /// </summary>
        private void SetSaturationThresholdSoftEdgeLeft(string value)
        {
             __saturationTrapezoidEdgeLeft = value;
             SendMessageSetStringValue("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_LEFT", value);
        }

        private void SetSaturationThresholdSoftEdgeRight(string value)
        {
            __saturationTrapezoidEdgeRight = value;
            SendMessageSetStringValue("SET_PA_MULTIZONE_SATURATION_THRESHOLD_SOFT_EDGE_RIGHT", value);
        }

        private void SetBrightnessThresholdSoftEdgeLeft(string value)
        {
            __brightnessTrapezoidEdgeLeft = value;
            SendMessageSetStringValue("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_LEFT", value);
        }

        private void SetBrightnessThresholdSoftEdgeRight(string value)
        {
            __brightnessTrapezoidEdgeRight = value;
            SendMessageSetStringValue("SET_PA_MULTIZONE_BRIGHTNESS_THRESHOLD_SOFT_EDGE_RIGHT", value);
        }

        /// <summary>
        /// Asks the frame-capture side whether an ROI is set, passing false as the fallback to
        /// GetData. The MarshalAs attribute fixes a one-byte bool for marshalling and has no effect
        /// on managed calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool __IsFrameCapRoiSet()
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET";
                intent.Run();
                return intent.GetData<bool>("isFrameCapRoiSet", false);
            }
        }

        /// <summary>
        /// Broadcasts a notification with no payload so the frame-capture color readout can be
        /// recomputed after an edit.
        /// </summary>
        private void RefreshFrameCaptureROICurrentColorInfo()
        {
            Notification.Send("FRAMECAPTURE_TOOL_REFRESH_ROI_CURRENT_COLOR_INFO");
        }

        /// <summary>
        /// Centers a window 2 * halfZoomRange wide on hue and keeps it inside -180..180 by sliding
        /// it rather than shrinking it. With halfZoomRange 30, hue -170 gives -180..-120, hue 170
        /// gives 120..180 and hue 20 gives -10..50. The same window goes into all three charts'
        /// X-axis boxes, and each chart gets a cursor line at hue.
        /// </summary>
        private void UpdateXAxisZoomBasedOnFrameCapROI(int hue, int halfZoomRange)
        {
            int minRoi;
            int maxRoi;
            float d = (float)hue - (float)halfZoomRange;
            if (d < -180.0f)
            {
                minRoi = -180;
                maxRoi = (int)halfZoomRange * 2 - 180;
            }
            else if
                (((float)halfZoomRange + (float)hue) > 180.0f)
            {
                minRoi = (int)180 - (int)halfZoomRange * 2;
                maxRoi = 180;
            }
            else
            {
                minRoi = (int)((float)hue - (float)halfZoomRange);
                maxRoi = (int)((float)halfZoomRange + (float)hue);
            }
            ResetNumericUpDownBoxesForXAxisZoom();
            // Assigning a Value outside a box's Minimum..Maximum throws
            // ArgumentOutOfRangeException.
            numericUpDownHueXAxisMin.Value = new decimal(minRoi);
            numericUpDownHueXAxisMax.Value = new decimal(maxRoi);
            
            numericUpDownSaturationXAxisMin.Value = new decimal(minRoi);
            numericUpDownSaturationXAxisMax.Value = new decimal(maxRoi);
            
            numericUpDownBrightnessXAxisMin.Value = new decimal(minRoi);
            numericUpDownBrightnessXAxisMax.Value = new decimal(maxRoi);
        
            // Each chart gets its own Cursor instance; all three are white, two pixels wide and
            // placed at hue.
            System.Windows.Forms.DataVisualization.Charting.Cursor cx1 = new System.Windows.Forms.DataVisualization.Charting.Cursor();
            {
                Color c = Color.White;
                cx1.LineColor = c;
                cx1.LineWidth = 2;
                cx1.Position = (int)hue;
            }

            System.Windows.Forms.DataVisualization.Charting.Cursor cx2 = new System.Windows.Forms.DataVisualization.Charting.Cursor();
            {
                Color c = Color.White;
                cx2.LineColor = c;
                cx2.LineWidth = 2;
                cx2.Position = (int)hue;
            }

            System.Windows.Forms.DataVisualization.Charting.Cursor cx3 = new System.Windows.Forms.DataVisualization.Charting.Cursor();
            {
                Color c = Color.White;
                cx3.LineColor = c;
                cx3.LineWidth = 2;
                cx3.Position = hue;
            }
            // Charts are reached through the freedraw contexts, and each must have a chart area
            // named ChartArea1.
            __hueFreedrawCtx.freedrawChart.ChartAreas["ChartArea1"].CursorX = cx1;
            __satFreedrawCtx.freedrawChart.ChartAreas["ChartArea1"].CursorX = cx2;
            __briFreedrawCtx.freedrawChart.ChartAreas["ChartArea1"].CursorX = cx3;

            // the chart X-Axis min/max does not update if this isnt called
            //   hue X-Range zoom
            __hueFreedrawCtx.freedrawChart.Refresh();
            //   saturation X-Range zoom
            __satFreedrawCtx.freedrawChart.Refresh();
            //   brightness X-Range zoom
            __briFreedrawCtx.freedrawChart.Refresh();
        }

        #endregion

    }
}
