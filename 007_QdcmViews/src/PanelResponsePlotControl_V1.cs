/*
 * Turns calibration measurement reports into charts and a data grid inside a Windows Forms user
 * control. The constructor, and every time the control becomes visible, run Initialize: it
 * rebuilds the seven shared DataTables, fills the reference-gamma combo box, picks a default
 * report in the display folder and passes it to LoadNewDataOrError, as the file button does for a
 * file the user picks. LoadNewDataOrError reads the report's mode with
 * DetectMeasurementHTMLFileFormat and runs the matching Read...FromHtml parser to refill the
 * tables. SetupChart then binds one table's view to the chart's fixed series Series1 to Series12
 * and to the grid. The radio buttons, check boxes, combo box and mouse handler then rebind, toggle
 * or label those series, and they depend on _graphFormat and _currentGraphType having been set by
 * the steps before them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    public partial class PanelResponsePlotControl_V1 : UserControl
    {
        #region Fields

        /// <summary>
        /// Red ramp rows (R, G, B inputs, then measured X, Y, Z) filled by
        /// ReadToneResponseMeasurementsFromHtml and shown by the "Red" plot; the green and blue
        /// tables below use the same column layout.
        /// </summary>
        DataTable _tableRed;
        DataTable _tableGreen;
        DataTable _tableBlue;
        /// <summary>
        /// One row per input level that all three ramps share: each channel's Y divided by that
        /// channel's largest Y, a REC601 power curve, and the level itself, in that column order,
        /// because the reader adds values by position.
        /// </summary>
        DataTable _tableRGBToneResponse;
        /// <summary>
        /// Gray rows shared by the grayscale tracking, grayscale and color error readers: the
        /// measured XYZ, the xy chromaticity, the fixed D65 point, and then reference curves scaled
        /// to X, Y and Z. The reference column names are built from the _str fields and must match
        /// the names UpdateReferenceGamma*Series build from the combo box text.
        /// </summary>
        DataTable _tableGrayscaleTracking;
        /// <summary>
        /// Per-gray Y divided by the largest measured Y, next to the reference curves before any
        /// scaling, so both lie on the same 0 to 1 scale; the normalized plot, the highlight
        /// routine and the mouse-over label all read this table.
        /// </summary>
        DataTable _tableGrayscaleNormalized;
        /// <summary>
        /// Panel brightness level with measured X, Y, Z per row, filled by
        /// ReadBacklightLevelMeasurementsFromHtml and plotted with the level as the x value.
        /// </summary>
        DataTable _tableBacklightLevel;

        #endregion

        #region Private fields
        /// <summary>
        /// Every call to LANROREX.HtmlContentRetriever.GetContentFromFile in this control passes
        /// this same key, both in the format check and in each reader.
        /// </summary>
        const uint HTML_CONTENT_KEY = 0xFEDCCDEFu; // HtmlContentRetriever returns the content only for this key
        /// <summary>
        /// Folder the default reports are looked up in; GetDisplayFolder sets it in the constructor
        /// and again each time the control becomes visible.
        /// </summary>
        String _displayFolder;
        /// <summary>
        /// File name, relative to _displayFolder, that Initialize chooses to load; it is reset to
        /// empty before each search.
        /// </summary>
        String _defaultLoadName;
        /// <summary>
        /// Folder the file dialog opens in. Initialize resets it to _displayFolder, and an OK in
        /// the dialog moves it to the chosen file's folder.
        /// </summary>
        String _recentFolder;
        /// <summary>
        /// Which parser filled the tables last; the radio button handler reads it to choose which
        /// table each plot button shows.
        /// </summary>
        GRAPH_HTML_FORMAT _graphFormat = GRAPH_HTML_FORMAT.RGB_LEVEL;
        /// <summary>
        /// SetupChart sets this to NORMALIZED_GRAYSCALE_Y only in its normalized branch and to NONE
        /// in every other case; the highlight routine does nothing unless it holds that value.
        /// </summary>
        GRAPH_TYPE _currentGraphType = GRAPH_TYPE.NONE;
        /// <summary>
        /// Exponents for the three reference curves; every reader also uses each exponent plus and
        /// minus 0.1 to draw the band around it.
        /// </summary>
        static double _gammaRec601 = 2.2;
        static double _gammaRec709 = 2.0;
        static double _gammaSrgb = 2.25;
        /// <summary>
        /// These labels serve both as combo box items and as prefixes of the reference column
        /// names, so each must be spelled the same everywhere. The REC709 label formats with "F1"
        /// and gets "(2.0)"; plain concatenation of 2.0 would give "(2)".
        /// </summary>
        static String _strRec601 = "SDTV REC601 (" + _gammaRec601 + ")";
        static String _strRec709 = "HDTV REC709 (" + _gammaRec709.ToString("F1") + ")";
        static String _strSrgb = "sRGB (" + _gammaSrgb + ")";
        /// <summary>
        /// Report names used for the dialog filter and for the default-file search. The search
        /// keeps the last entry in this list that exists on disk, so the order of entries decides
        /// which report opens first.
        /// </summary>
        static String[] _defaultHtmlFileNames = new string[]
        {
            "Gamma_LUTs_and_CCM_Generation.html",
            "Tone_Response_with_LUT_Generation.html",
            "Tone_Response_with_LUT_Verification.html",
            "Grayscale_Tracking_Verification.html",
            "Grayscale_Tracking_Verification_GC.html",
            "Panel_Brightness_Level_Modulation_White.html",
            "GamutMap-sRGB_Mode_1.html",
            "GamutMap-sRGB_Mode_5_Option_0.html",
            "GamutMap-sRGB_Mode_5_Option_1.html",
            "GamutMap-sRGB_Mode_5_Option_2.html",
            "GamutMap-sRGB_Mode_5_Option_3.html",
            "PANEL_GC_GT_WPC.html",
            "P3_Gamut_Mapping_Option_0.html",
            "P3_Gamut_Mapping_Option_1.html",
            "P3_Gamut_Mapping_Option_2.html",
            "P3_Gamut_Mapping_Option_3.html",
            "PANEL_GC_GT_WPC_VALIDATION.html",
            "Color_Error_Estimation.html",
        };
        #endregion

        /// <summary>
        /// The designer controls must exist before Initialize touches them, and _displayFolder must
        /// be set first because Initialize copies it into _recentFolder and builds the default
        /// report path from it.
        /// </summary>
        public PanelResponsePlotControl_V1()
        {
            this.InitializeComponent();
            _displayFolder = GetDisplayFolder();

            _defaultLoadName = "";
            this.Initialize();
        }

        #region Private

        /// <summary>
        /// Lets the user pick a report, remembers its folder, and loads it; Cancel leaves the
        /// current data and folder unchanged.
        /// </summary>
        private void buttonSelectFile_Click(object sender, System.EventArgs e)
        {
            // Builds one "Data file" filter that holds a plain and an encrypted pattern for each
            // default name. For "Color_Error_Estimation.html" it adds
            // "*Color_Error_Estimation.html;*Color_Error_Estimation.encrypted;", and the leading
            // "*" also matches names with a prefix.
            String dataFileFilters = "Data file|";
            foreach (String htmlFile in _defaultHtmlFileNames)
                dataFileFilters += "*" + htmlFile + ";*" + Path.GetFileNameWithoutExtension(htmlFile) + ".encrypted;";
            // Adds a second filter that shows every file, so a report under another name can still
            // be chosen.
            dataFileFilters += "|All files (*.*)|*.*";

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = _recentFolder;
            openFileDialog1.Filter = dataFileFilters;
            openFileDialog1.Title = "Select the file containing the data...";
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                String fileName = openFileDialog1.FileName;
                // Only a confirmed choice updates the folder the dialog opens in next time.
                _recentFolder = Path.GetDirectoryName(fileName);
                this.LoadNewDataOrError(fileName);
            }

        }

        /// <summary>
        /// Shows the file name, detects the report format, runs the matching parser, and then
        /// either sets up the first plot or hides the plot controls and shows a message when the
        /// parser returns false.
        /// </summary>
        private void LoadNewDataOrError(String dataFileName)
        {
            textBoxDataSource.Text = dataFileName;

            // Detaches the chart and grid from the old table views before the readers clear and
            // refill the shared tables; SetupChart binds them again when the read succeeds.
            this.chartToneResponse.DataSource = null;
            this.dataGridViewToneResponse.DataSource = null;

            bool isFileValid = false;
            // The detection returns RGB_LEVEL when it finds no known marker or gets no content, so
            // such files go to the tone response reader in the last branch below.
            GRAPH_HTML_FORMAT dataFormat = this.DetectMeasurementHTMLFileFormat(dataFileName);

            if (GRAPH_HTML_FORMAT.GRAYSCALE_TRACKING_VERIFICATION == dataFormat)
            {
                // For Grayscale Tracking Verification
                _graphFormat = GRAPH_HTML_FORMAT.GRAYSCALE_TRACKING_VERIFICATION;
                // The tracking verification reader fills only the tracking table, so the
                // normalized table is emptied here so that it cannot keep rows from an earlier
                // file.
                _tableGrayscaleNormalized.Rows.Clear();
                isFileValid = this.ReadGrayscaleTrackingVerificationMeasurementsFromHtml(dataFileName, _tableGrayscaleTracking);
            }
            else if (GRAPH_HTML_FORMAT.GRAYSCALE == dataFormat)
            {
                _graphFormat = GRAPH_HTML_FORMAT.GRAYSCALE;
                isFileValid = this.ReadGrayscaleMeasurementsFromHtml(dataFileName, _tableGrayscaleTracking, _tableGrayscaleNormalized);
            }
            else if (GRAPH_HTML_FORMAT.NATIVE_COLOR_ERROR_ESTIMATION_GRAYSCALE == dataFormat)
            {
                _graphFormat = GRAPH_HTML_FORMAT.NATIVE_COLOR_ERROR_ESTIMATION_GRAYSCALE;
                isFileValid = this.ReadNativeColorErrorEstimationGrayscaleMeasurementsFromHtml(dataFileName, _tableGrayscaleTracking, _tableGrayscaleNormalized);
            }
            else if (GRAPH_HTML_FORMAT.PANEL_BRIGHTNESS_LEVEL == dataFormat)
            {
                _graphFormat = GRAPH_HTML_FORMAT.PANEL_BRIGHTNESS_LEVEL;
                isFileValid = this.ReadBacklightLevelMeasurementsFromHtml(dataFileName, _tableBacklightLevel);
            }
            else
            {
                // Default for Gamma Generation, Tone Response Verification
                _graphFormat = GRAPH_HTML_FORMAT.RGB_LEVEL;
                // Gamma generation and tone response reports, and any report without a known mode
                // marker, are read as R, G, B ramps.
                isFileValid = this.ReadToneResponseMeasurementsFromHtml(dataFileName, _tableRed, _tableGreen, _tableBlue, _tableRGBToneResponse);
            }

            if (isFileValid)
            {
                // Checking plot 1 fires radioButtonSelectPlot_CheckChanged only if another button
                // was checked. The explicit SetupChart calls below make sure the first plot is
                // drawn even when plot 1 was already checked.
                this.radioButtonSelectPlot1.Checked = true;

                if (GRAPH_HTML_FORMAT.RGB_LEVEL == _graphFormat)
                {
                    this.SetupChart(_tableRGBToneResponse, "RGB");
                }
                else if (GRAPH_HTML_FORMAT.PANEL_BRIGHTNESS_LEVEL == _graphFormat)
                {
                    this.SetupChart(_tableBacklightLevel, "Panel Brightness Level");
                }
                else
                {
                    // All three gray formats open on the xy chromaticity plot.
                    this.SetupChart(_tableGrayscaleTracking, "Grayscale xy");
                }

                this.labelUserMessage.Hide();
                this.chartToneResponse.Show();
                this.groupBoxPlotSelect.Show();
                this.groupBoxShowPlotLine.Show();
                this.dataGridViewToneResponse.Show();
                this.checkBoxAutoAdjust.Show();
            }
            else
            {
                // The readers clear their tables before they parse, so after a failure the hidden
                // chart and grid have no data left from an earlier file.
                this.chartToneResponse.Hide();
                this.groupBoxPlotSelect.Hide();
                this.groupBoxShowPlotLine.Hide();
                this.dataGridViewToneResponse.Hide();
                this.checkBoxAutoAdjust.Hide();
                this.checkBoxHighlightOutOfRange.Hide();
                this.labelUserMessage.Text = "The measurement data could not be found. Please try another file or run calibration to generate the measurement data.";
                this.labelUserMessage.Show();
            }

        }

        /// <summary>
        /// Each of the four radio buttons' CheckedChanged events comes here. The handler looks at
        /// which button is checked now, not at the sender, so the button being cleared and the one
        /// being set can both start a SetupChart for the same plot.
        /// </summary>
        private void radioButtonSelectPlot_CheckChanged(object sender, System.EventArgs e)
        {

            // RGB Channels Tone Response/ Gray Tracking Plot
            if (this.radioButtonSelectPlot1.Checked)
            {
                // For RGB_LEVEL data, plot 1 is the normalized tone response; for any other format
                // it is the gray xy plot.
                if (GRAPH_HTML_FORMAT.RGB_LEVEL == _graphFormat)
                {
                    this.SetupChart(_tableRGBToneResponse, "RGB");
                }
                else
                {
                    // For Grayscale Tracking Verification and Grayscale Measurement Data
                    this.SetupChart(_tableGrayscaleTracking, "Grayscale xy");
                }
            }

            // Red Channel XYZ Respones / Gray XYZ Response
            else if (this.radioButtonSelectPlot2.Checked)
            {
                // Plot 2 shows the red ramp for RGB data, and otherwise the measured gray XYZ from
                // the same tracking table as plot 1.
                if (GRAPH_HTML_FORMAT.RGB_LEVEL == _graphFormat)
                {
                    this.SetupChart(_tableRed, "Red");
                }
                else
                {
                    this.SetupChart(_tableGrayscaleTracking, "Grayscale XYZ");
                }

            }

            // Green Channel XYZ Responses / Normalized Grayscale Y
            else if (this.radioButtonSelectPlot3.Checked)
            {
                // Plot 3 shows the green ramp for RGB data, and otherwise the normalized gray Y
                // table, the only plot where out-of-range highlighting is offered.
                if (GRAPH_HTML_FORMAT.RGB_LEVEL == _graphFormat)
                {
                    this.SetupChart(_tableGreen, "Green");
                }
                else
                {
                    this.SetupChart(_tableGrayscaleNormalized, "Normalized Grayscale Y");
                }
            }

            // Blue Channel XYZ Responses
            else if (this.radioButtonSelectPlot4.Checked)
            {
                // SetupChart shows plot 4 only for the RGB and channel layouts, so the blue table
                // is reached only from those.
                this.SetupChart(_tableBlue, "Blue");
            }
        }

        private MarkerStyle GetMarkerStyle(bool enabled)
        {
            if (false == enabled)
                return MarkerStyle.None;
            else
                return MarkerStyle.Circle;
        }

        /// <summary>
        /// The four show-series boxes switch the designer series Series1 to Series4 directly.
        /// SetupChart relabels the boxes for each plot and sets their Checked values, which runs
        /// these handlers whenever a value changes.
        /// </summary>
        private void checkBoxShowSeries1_CheckChanged(object sender, System.EventArgs e)
        {
            this.chartToneResponse.Series["Series1"].Enabled = this.checkBoxShowSeries1.Checked;
        }

        private void checkBoxShowSeries2_CheckChanged(object sender, System.EventArgs e)
        {
            this.chartToneResponse.Series["Series2"].Enabled = this.checkBoxShowSeries2.Checked;
        }

        private void checkBoxShowSeries3_CheckChanged(object sender, System.EventArgs e)
        {
            this.chartToneResponse.Series["Series3"].Enabled = this.checkBoxShowSeries3.Checked;
        }

        private void checkBoxShowSeries4_CheckChanged(object sender, System.EventArgs e)
        {
            this.chartToneResponse.Series["Series4"].Enabled = this.checkBoxShowSeries4.Checked;
        }

        /// <summary>
        /// IsStartedFromZero matters only while the axis minimum is automatic (NaN); the plots that
        /// SetupChart gives a fixed minimum of 0.0 ignore this box.
        /// </summary>
        private void checkBoxAutoAdjust_CheckChanged(object sender, System.EventArgs e)
        {
            if (this.checkBoxAutoAdjust.Checked)
            {
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = false;
            }
            else
            {
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.IsStartedFromZero = true;
            }
        }

        /// <summary>
        /// Rebinds the base reference series and updates which X, Y, Z boxes may be clicked. Each
        /// update ends with DataBind, which rebuilds the points and drops any red crosses, so the
        /// highlights are drawn again when that box is on.
        /// </summary>
        private void checkBoxShowReferenceGamma_CheckChanged(object sender, System.EventArgs e)
        {
            this.UpdateReferenceGammaSeries();
            this.UpdateReferenceGammaForCheckboxEnabledState();

            if (checkBoxHighlightOutOfRange.Checked)
            {
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }
        }

        /// <summary>
        /// Same order as the base reference handler, but for the gamma+0.1 series Series5, Series8
        /// and Series11.
        /// </summary>
        private void checkBoxReferenceGammaPlus0p1_CheckChanged(object sender, System.EventArgs e)
        {
            this.UpdateReferenceGammaPlus0p1Series();
            this.UpdateReferenceGammaForCheckboxEnabledState();

            if (checkBoxHighlightOutOfRange.Checked)
            {
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }
        }

        /// <summary>
        /// Same order as the base reference handler, but for the gamma-0.1 series Series6, Series9
        /// and Series12.
        /// </summary>
        private void checkBoxReferenceGammaMinus0p1_CheckChanged(object sender, System.EventArgs e)
        {
            this.UpdateReferenceGammaMinus0p1Series();
            this.UpdateReferenceGammaForCheckboxEnabledState();

            if (checkBoxHighlightOutOfRange.Checked)
            {
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }
        }

        /// <summary>
        /// All three reference sets embed the selected name in their column names, so each one is
        /// rebound; the highlight limits are read from the selected reference too, so the
        /// highlights are recomputed.
        /// </summary>
        private void comboBoxSelectReferenceGamma_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateReferenceGammaSeries();
            this.UpdateReferenceGammaPlus0p1Series();
            this.UpdateReferenceGammaMinus0p1Series();

            if (checkBoxHighlightOutOfRange.Checked)
            {
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }
        }

        /// <summary>
        /// A change of component can turn series on or off in all three reference sets, so all
        /// three are rebuilt before the component boxes' enabled state is updated.
        /// </summary>
        private void checkBoxShowReferenceGammaForXYZ_CheckChanged(object sender, System.EventArgs e)
        {
            this.UpdateReferenceGammaSeries();
            this.UpdateReferenceGammaPlus0p1Series();
            this.UpdateReferenceGammaMinus0p1Series();
            this.UpdateReferenceGammaForCheckboxEnabledState();
        }

        /// <summary>
        /// Turning the highlight off rebinds the chart, which recreates the points without crosses
        /// or labels, and hides the cursor line that HandleChartMouseMove installed by setting its
        /// width to 0.
        /// </summary>
        private void checkBoxShowHighlightOutOfRange_CheckChanged(object sender, System.EventArgs e)
        {
            if (checkBoxHighlightOutOfRange.Checked)
            {
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }
            else
            {
                chartToneResponse.DataBind();

                chartToneResponse.ChartAreas["ChartArea1"].CursorX.LineWidth = 0;
            }
        }

        /// <summary>
        /// Makes new table objects on every call, so anything still bound to the old ones shows
        /// stale data until SetupChart binds again. It ends by loading a default report, so the
        /// tables must be built first.
        /// </summary>
        private void Initialize()
        {
            this._graphFormat = GRAPH_HTML_FORMAT.RGB_LEVEL;
            this._currentGraphType = GRAPH_TYPE.NONE;
           // Each initialization sends the file dialog back to the display folder, dropping the
           // folder chosen earlier.
           _recentFolder = _displayFolder;

            // Readers add rows by position, so the order of the columns added below must match the
            // order of values in each Rows.Add call.
            _tableRed = new DataTable();
            _tableGreen = new DataTable();
            _tableBlue = new DataTable();
            _tableRGBToneResponse = new DataTable();
            _tableGrayscaleTracking = new DataTable();
            _tableGrayscaleNormalized = new DataTable();
            _tableBacklightLevel = new DataTable();

            _tableRed.Columns.Add("Red", typeof(short));
            _tableRed.Columns.Add("Green", typeof(short));
            _tableRed.Columns.Add("Blue", typeof(short));
            _tableRed.Columns.Add("X", typeof(double));
            _tableRed.Columns.Add("Y", typeof(double));
            _tableRed.Columns.Add("Z", typeof(double));

            _tableGreen.Columns.Add("Red", typeof(short));
            _tableGreen.Columns.Add("Green", typeof(short));
            _tableGreen.Columns.Add("Blue", typeof(short));
            _tableGreen.Columns.Add("X", typeof(double));
            _tableGreen.Columns.Add("Y", typeof(double));
            _tableGreen.Columns.Add("Z", typeof(double));

            _tableBlue.Columns.Add("Red", typeof(short));
            _tableBlue.Columns.Add("Green", typeof(short));
            _tableBlue.Columns.Add("Blue", typeof(short));
            _tableBlue.Columns.Add("X", typeof(double));
            _tableBlue.Columns.Add("Y", typeof(double));
            _tableBlue.Columns.Add("Z", typeof(double));

            // Columns for ReadToneResponseMeasurementsFromHtml's Rows.Add, in this order: R-Y,
            // G-Y, B-Y, the REC601 curve, then the level. "SDTV REC601" is a literal name here,
            // not _strRec601.
            _tableRGBToneResponse.Columns.Add("R-Y", typeof(double));
            _tableRGBToneResponse.Columns.Add("G-Y", typeof(double));
            _tableRGBToneResponse.Columns.Add("B-Y", typeof(double));
            _tableRGBToneResponse.Columns.Add("SDTV REC601", typeof(double));
            _tableRGBToneResponse.Columns.Add("RGB Digital Input Level", typeof(short));
            
            // Grayscale tracking table columns
            _tableGrayscaleTracking.Columns.Add("Red", typeof(short));
            _tableGrayscaleTracking.Columns.Add("Green", typeof(short));
            _tableGrayscaleTracking.Columns.Add("Blue", typeof(short));
            _tableGrayscaleTracking.Columns.Add("X", typeof(double));
            _tableGrayscaleTracking.Columns.Add("Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add("Z", typeof(double));
            // The readers add only the first ten columns by position (R, G, B, X, Y, Z, x, y, D65
            // x, D65 y). The 27 reference columns that follow (3 gammas × base, +0.1, -0.1 × X, Y,
            // Z) stay DBNull until a grayscale reader fills them by name.
            _tableGrayscaleTracking.Columns.Add("x chromaticity", typeof(double));
            _tableGrayscaleTracking.Columns.Add("y chromaticity", typeof(double));
            _tableGrayscaleTracking.Columns.Add("D65 x", typeof(double));
            _tableGrayscaleTracking.Columns.Add("D65 y", typeof(double));
            // Reference columns are named prefix + optional " +0.1" or " -0.1" + component, for
            // example "SDTV REC601 (2.2) +0.1 Y"; UpdateReferenceGamma*Series and the highlight
            // code build the same strings from the selected combo box text.
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " +0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " -0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " +0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " -0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " +0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " -0.1 X", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " +0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " -0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " +0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " -0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " +0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " -0.1 Y", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " +0.1 Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec601 + " -0.1 Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " +0.1 Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strRec709 + " -0.1 Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " +0.1 Z", typeof(double));
            _tableGrayscaleTracking.Columns.Add(_strSrgb + " -0.1 Z", typeof(double));

            // Normalized Grayscale table columns
            _tableGrayscaleNormalized.Columns.Add("Red", typeof(short));
            // Same positional order as the Rows.Add calls in ReadGrayscaleMeasurementsFromHtml and
            // ReadNativeColorErrorEstimationGrayscaleMeasurementsFromHtml: R, G, B, normalized Y,
            // then the nine Y curves before any scaling.
            _tableGrayscaleNormalized.Columns.Add("Green", typeof(short));
            _tableGrayscaleNormalized.Columns.Add("Blue", typeof(short));
            _tableGrayscaleNormalized.Columns.Add("Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec601 + " Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec601 + " +0.1 Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec601 + " -0.1 Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec709 + " Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec709 + " +0.1 Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strRec709 + " -0.1 Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strSrgb + " Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strSrgb + " +0.1 Y", typeof(double));
            _tableGrayscaleNormalized.Columns.Add(_strSrgb + " -0.1 Y", typeof(double));

            // PBL table columns
            _tableBacklightLevel.Columns.Add("Panel Brightness Level", typeof(short));
            // The first column's name, "Panel Brightness Level", is also the plotString that
            // SetupChart uses as the x member for this table.
            _tableBacklightLevel.Columns.Add("X", typeof(double));
            _tableBacklightLevel.Columns.Add("Y", typeof(double));
            _tableBacklightLevel.Columns.Add("Z", typeof(double));

            this.labelUserMessage.Hide();

            // Gamma Reference combo box
            this.comboBoxSelectReferenceGamma.Items.Clear();
            // Each item is the exact column prefix, so the SelectedItem text plus " Y" and the
            // like names a column. Setting SelectedIndex fires the SelectedIndexChanged handler
            // when the index actually changes.
            this.comboBoxSelectReferenceGamma.Items.Add(_strRec601);
            this.comboBoxSelectReferenceGamma.Items.Add(_strRec709);
            this.comboBoxSelectReferenceGamma.Items.Add(_strSrgb);
            this.comboBoxSelectReferenceGamma.SelectedIndex = 0;
            this.comboBoxSelectReferenceGamma.Enabled = true;

            _defaultLoadName = "";
            // Checks four candidates for each name in list order, and a later hit overwrites an
            // earlier one, so the last listed report that exists wins. Within one name the plain
            // .html is tried first, then .encrypted, then the two
            // LANROREX.FileNameBldr.CalibrationHTML variants of those names.
            foreach (string htmlFileName in _defaultHtmlFileNames)
            {
                // For example, "Grayscale_Tracking_Verification.html" gives
                // "Grayscale_Tracking_Verification.encrypted".
                string encryptedFileName = Path.GetFileNameWithoutExtension(htmlFileName) + "." + "encrypted";
                string otherFileName = LANROREX.FileNameBldr.CalibrationHTML(htmlFileName);
                string otherEncryptedFileName = LANROREX.FileNameBldr.CalibrationHTML(encryptedFileName);
                if (File.Exists(LANROREX.PathFileBldr.CalibrationHTML(_displayFolder, htmlFileName)))
                    _defaultLoadName = htmlFileName;
                else if (File.Exists(LANROREX.PathFileBldr.CalibrationHTML(_displayFolder, encryptedFileName)))
                    _defaultLoadName = encryptedFileName;
                else if (File.Exists(LANROREX.PathFileBldr.CalibrationHTML(_displayFolder, otherFileName)))
                    _defaultLoadName = otherFileName;
                else if (File.Exists(LANROREX.PathFileBldr.CalibrationHTML(_displayFolder, otherEncryptedFileName)))
                    _defaultLoadName = otherEncryptedFileName;
            }
            // When nothing was found, this name is used anyway. If the content reader then returns
            // null, the tone response reader returns false and the "could not be found" message is
            // shown.
            if (String.IsNullOrWhiteSpace(_defaultLoadName))
                _defaultLoadName = "PANEL_GC_GT_WPC.html";

            this.LoadNewDataOrError(LANROREX.PathFileBldr.CalibrationHTML(_displayFolder, _defaultLoadName));
        }

        /// <summary>
        /// Binds the table's DefaultView, so the sorts set by the readers take effect, then clears
        /// every series and sets members, colors, axes, titles, check boxes and radio labels for
        /// the plotString. Any plotString not matched below goes to the last branch, which treats
        /// it as a channel name.
        /// </summary>
        private void SetupChart(DataTable table, string plotString)
        {
            // Initialize series
            this.chartToneResponse.DataSource = table.DefaultView;
            // All 12 series are cleared, including the reference series 4 to 12, so nothing from
            // an earlier plot stays visible; each branch then enables only the series it fills.
            foreach (Series series in this.chartToneResponse.Series)
            {
                series.XValueMember = "";
                series.YValueMembers = "";
                series.LegendText = "";
                series.Enabled = false;
            }
            // Only the normalized branch sets this back, which keeps highlights and mouse labels
            // limited to that plot.
            _currentGraphType = GRAPH_TYPE.NONE;

            // Hide Highlight Out Of Range
            this.checkBoxHighlightOutOfRange.Checked = false;
            // Setting Checked to false runs checkBoxShowHighlightOutOfRange_CheckChanged if the
            // box was on, which removes crosses and the cursor; only the normalized branch shows
            // the box again.
            this.checkBoxHighlightOutOfRange.Hide();

            // RGB Channels Tone Response 
            if (plotString.Equals("RGB"))
            {
                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = "RGB Digital Input Level";
                // All four series share the level column as x. The tone response values are
                // divided by each channel's maximum, so the y axis is fixed to 0 to 1.
                this.chartToneResponse.Series["Series1"].YValueMembers = "R-Y";
                this.chartToneResponse.Series["Series1"].LegendText = "R-Y";
                this.chartToneResponse.Series["Series1"].Color = Color.Red;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                this.chartToneResponse.Series["Series2"].XValueMember = "RGB Digital Input Level";
                this.chartToneResponse.Series["Series2"].YValueMembers = "G-Y";
                this.chartToneResponse.Series["Series2"].LegendText = "G-Y";
                this.chartToneResponse.Series["Series2"].Color = Color.LimeGreen;
                this.chartToneResponse.Series["Series2"].Enabled = true;

                this.chartToneResponse.Series["Series3"].XValueMember = "RGB Digital Input Level";
                this.chartToneResponse.Series["Series3"].YValueMembers = "B-Y";
                this.chartToneResponse.Series["Series3"].LegendText = "B-Y";
                this.chartToneResponse.Series["Series3"].Color = Color.DeepSkyBlue;
                this.chartToneResponse.Series["Series3"].Enabled = true;

                this.chartToneResponse.Series["Series4"].XValueMember = "RGB Digital Input Level";
                this.chartToneResponse.Series["Series4"].YValueMembers = "SDTV REC601";
                this.chartToneResponse.Series["Series4"].LegendText = "SDTV REC601";
                this.chartToneResponse.Series["Series4"].Color = Color.LightGray;
                this.chartToneResponse.Series["Series4"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = "RGB Digital Input Levels";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "Normalized R-Y/B-Y/G-Y/SDTV REC601";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = 1.0;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = 0.0;

                // Title
                this.chartToneResponse.Titles[0].Text = "Normalized RGB Channels Tone Responses";


                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "R-Y";

                this.checkBoxShowSeries2.Text = "G-Y";
                this.checkBoxShowSeries2.Show();

                this.checkBoxShowSeries3.Text = "B-Y";
                this.checkBoxShowSeries3.Show();

                // Series4 here draws the REC601 curve, which the reader computes with
                // _gammaRec601, and this box is labelled with that exponent.
                this.checkBoxShowSeries4.Text = "2.2";
                this.checkBoxShowSeries4.Show();

                // The reference controls are hidden because the reference columns exist only in
                // the gray tables.
                this.checkBoxShowReferenceGamma.Hide();
                this.checkBoxReferenceGammaPlus0p1.Hide();
                this.checkBoxReferenceGammaMinus0p1.Hide();

                this.comboBoxSelectReferenceGamma.Hide();

                this.labelReferenceGammaFor.Hide();
                this.checkBoxReferenceGammaForX.Hide();
                this.checkBoxReferenceGammaForY.Hide();
                this.checkBoxReferenceGammaForZ.Hide();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = true;
                this.checkBoxShowSeries3.Checked = true;
                this.checkBoxShowSeries4.Checked = true;

                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "RGB Channels Tone Responses";

                this.radioButtonSelectPlot2.Text = "Red Channel XYZ Responses";
                this.radioButtonSelectPlot2.Show();

                this.radioButtonSelectPlot3.Text = "Green Channel XYZ Responses";
                this.radioButtonSelectPlot3.Show();

                this.radioButtonSelectPlot4.Text = "Blue Channel XYZ Responses";
                this.radioButtonSelectPlot4.Show();
            }

            // Grayscale Tracking xy Chromaticity Plot
            else if (plotString.Equals("Grayscale xy"))
            {
                // In the Chart control, NaN for an axis Minimum or Maximum means automatic
                // scaling, which the chromaticity values need because they do not fill 0 to 1.
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;

                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = "Green";
                // Gray plots use the Green input as the x value, the same column the readers treat
                // as the gray level.
                this.chartToneResponse.Series["Series1"].YValueMembers = "x chromaticity";
                this.chartToneResponse.Series["Series1"].LegendText = "x";
                this.chartToneResponse.Series["Series1"].Color = Color.Red;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                this.chartToneResponse.Series["Series2"].XValueMember = "Green";
                this.chartToneResponse.Series["Series2"].YValueMembers = "y chromaticity";
                this.chartToneResponse.Series["Series2"].LegendText = "y";
                this.chartToneResponse.Series["Series2"].Color = Color.Green;
                this.chartToneResponse.Series["Series2"].Enabled = true;

                this.chartToneResponse.Series["Series3"].XValueMember = "Green";
                this.chartToneResponse.Series["Series3"].YValueMembers = "D65 x";
                this.chartToneResponse.Series["Series3"].LegendText = "D65 x";
                this.chartToneResponse.Series["Series3"].Color = Color.Orange;
                this.chartToneResponse.Series["Series3"].Enabled = true;

                this.chartToneResponse.Series["Series4"].XValueMember = "Green";
                this.chartToneResponse.Series["Series4"].YValueMembers = "D65 y";
                this.chartToneResponse.Series["Series4"].LegendText = "D65 y";
                this.chartToneResponse.Series["Series4"].Color = Color.LightGreen;
                this.chartToneResponse.Series["Series4"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = "Digital Gray Input Levels";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "xy Chromaticity Coordinates";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;

                // Title
                this.chartToneResponse.Titles[0].Text = "Gray Tracking Plot";

                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "x";

                this.checkBoxShowSeries2.Text = "y";
                this.checkBoxShowSeries2.Show();

                this.checkBoxShowSeries3.Text = "D65 x";
                this.checkBoxShowSeries3.Show();

                this.checkBoxShowSeries4.Text = "D65 y";
                this.checkBoxShowSeries4.Show();

                this.checkBoxShowReferenceGamma.Hide();
                this.checkBoxReferenceGammaPlus0p1.Hide();
                this.checkBoxReferenceGammaMinus0p1.Hide();

                this.comboBoxSelectReferenceGamma.Hide();

                this.labelReferenceGammaFor.Hide();
                this.checkBoxReferenceGammaForX.Hide();
                this.checkBoxReferenceGammaForY.Hide();
                this.checkBoxReferenceGammaForZ.Hide();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = true;
                this.checkBoxShowSeries3.Checked = true;
                this.checkBoxShowSeries4.Checked = true;

                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "Gray Tracking Plot";
                this.radioButtonSelectPlot2.Text = "Gray XYZ Response";
                this.radioButtonSelectPlot3.Text = "Normalized Gray Y Response";
                this.radioButtonSelectPlot2.Show();
                this.radioButtonSelectPlot3.Show();
                // Gray formats offer three plots, so the fourth button is hidden.
                this.radioButtonSelectPlot4.Hide();
            }

            // Grayscale Tracking XYZ Measured
            else if (plotString.Equals("Grayscale XYZ"))
            {
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;

                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = "Green";
                // The raw X, Y, Z of the gray rows on Series1 to Series3; Series4 stays off unless
                // a reference curve for X turns it on.
                this.chartToneResponse.Series["Series1"].YValueMembers = "X";
                this.chartToneResponse.Series["Series1"].LegendText = "X";
                this.chartToneResponse.Series["Series1"].Color = Color.Red;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                this.chartToneResponse.Series["Series2"].XValueMember = "Green";
                this.chartToneResponse.Series["Series2"].YValueMembers = "Y";
                this.chartToneResponse.Series["Series2"].LegendText = "Y";
                this.chartToneResponse.Series["Series2"].Color = Color.LimeGreen;
                this.chartToneResponse.Series["Series2"].Enabled = true;

                this.chartToneResponse.Series["Series3"].XValueMember = "Green";
                this.chartToneResponse.Series["Series3"].YValueMembers = "Z";
                this.chartToneResponse.Series["Series3"].LegendText = "Z";
                this.chartToneResponse.Series["Series3"].Color = Color.DeepSkyBlue;
                this.chartToneResponse.Series["Series3"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = "Digital Gray Input Levels";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "Measured XYZ";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;

                // Title
                this.chartToneResponse.Titles[0].Text = "Gray XYZ Response";

                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "X";

                this.checkBoxShowSeries2.Text = "Y";
                this.checkBoxShowSeries2.Show();

                this.checkBoxShowSeries3.Text = "Z";
                this.checkBoxShowSeries3.Show();

                this.checkBoxShowSeries4.Text = "";
                this.checkBoxShowSeries4.Hide();

                // The reference controls appear for this plot, where the tracking table holds
                // reference columns for X, Y and Z.
                this.checkBoxShowReferenceGamma.Show();
                this.checkBoxReferenceGammaPlus0p1.Show();
                this.checkBoxReferenceGammaMinus0p1.Show();

                this.comboBoxSelectReferenceGamma.Show();

                this.labelReferenceGammaFor.Show();
                this.checkBoxReferenceGammaForX.Show();
                this.checkBoxReferenceGammaForY.Show();
                this.checkBoxReferenceGammaForZ.Show();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = true;
                this.checkBoxShowSeries3.Checked = true;
                this.checkBoxShowSeries4.Checked = false;
                // These writes can run the reference handlers, which rebind with the current combo
                // text. Y is the preselected component, and with all three reference boxes off the
                // X, Y, Z boxes stay disabled until one reference box is checked.
                this.checkBoxShowReferenceGamma.Checked = false;
                this.checkBoxReferenceGammaPlus0p1.Checked = false;
                this.checkBoxReferenceGammaMinus0p1.Checked = false;
                this.checkBoxReferenceGammaForX.Checked = false;
                this.checkBoxReferenceGammaForY.Checked = true;
                this.checkBoxReferenceGammaForZ.Checked = false;
                this.checkBoxReferenceGammaForX.Enabled = false;
                this.checkBoxReferenceGammaForY.Enabled = false;
                this.checkBoxReferenceGammaForZ.Enabled = false;

                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "Gray Tracking Plot";
                this.radioButtonSelectPlot2.Text = "Gray XYZ Response";
                this.radioButtonSelectPlot3.Text = "Normalized Gray Y Response";
                this.radioButtonSelectPlot2.Show();
                this.radioButtonSelectPlot3.Show();
                this.radioButtonSelectPlot4.Hide();
            }

            // Grayscale Tracking Normalized Grayscale Y
            else if (plotString.Equals("Normalized Grayscale Y"))
            {
                // Set before the check box writes below, so any handler that reaches the highlight
                // routine during setup sees the normalized plot type.
                _currentGraphType = GRAPH_TYPE.NORMALIZED_GRAYSCALE_Y;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;

                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = "Green";
                // A single measured series divided by the largest Y; the reference curves in this
                // table are also in 0 to 1, so the axis is fixed to that range.
                this.chartToneResponse.Series["Series1"].YValueMembers = "Y";
                this.chartToneResponse.Series["Series1"].LegendText = "Y";
                this.chartToneResponse.Series["Series1"].Color = Color.LimeGreen;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = "Digital Gray Input Levels";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "Normalized Measured Y";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = 1.0;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = 0.0;

                // Title
                this.chartToneResponse.Titles[0].Text = "Normalized Gray Y Response";

                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "Y";

                this.checkBoxShowSeries2.Text = "";
                this.checkBoxShowSeries2.Hide();

                this.checkBoxShowSeries3.Text = "";
                this.checkBoxShowSeries3.Hide();

                this.checkBoxShowSeries4.Text = "";
                this.checkBoxShowSeries4.Hide();

                this.checkBoxShowReferenceGamma.Show();
                this.checkBoxReferenceGammaPlus0p1.Show();
                this.checkBoxReferenceGammaMinus0p1.Show();

                this.comboBoxSelectReferenceGamma.Show();

                // The X, Y, Z boxes are hidden, with Y preset to checked, because the normalized
                // table has only " Y" reference columns; this makes the reference handlers enable
                // only Series7, Series8 and Series9.
                this.labelReferenceGammaFor.Hide();
                this.checkBoxReferenceGammaForX.Hide();
                this.checkBoxReferenceGammaForY.Hide();
                this.checkBoxReferenceGammaForZ.Hide();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = false;
                this.checkBoxShowSeries3.Checked = false;
                this.checkBoxShowSeries4.Checked = false;
                this.checkBoxShowReferenceGamma.Checked = false;
                this.checkBoxReferenceGammaPlus0p1.Checked = false;
                this.checkBoxReferenceGammaMinus0p1.Checked = false;
                this.checkBoxReferenceGammaForX.Checked = false;
                this.checkBoxReferenceGammaForY.Checked = true;
                this.checkBoxReferenceGammaForZ.Checked = false;
                this.checkBoxReferenceGammaForX.Enabled = false;
                this.checkBoxReferenceGammaForY.Enabled = false;
                this.checkBoxReferenceGammaForZ.Enabled = false;

                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "Gray Tracking Plot";
                this.radioButtonSelectPlot2.Text = "Gray XYZ Response";
                this.radioButtonSelectPlot3.Text = "Normalized Gray Y Response";
                this.radioButtonSelectPlot2.Show();
                this.radioButtonSelectPlot3.Show();
                this.radioButtonSelectPlot4.Hide();

                // Highlight Out of Range graph capability
                this.checkBoxHighlightOutOfRange.Show();
                this.checkBoxHighlightOutOfRange.Checked = false;
            }

            // Panel Brightness Level Measured
            else if (plotString.Equals("Panel Brightness Level"))
            {
                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = plotString;
                // plotString serves as the x column name: "Panel Brightness Level" is the first
                // column of the backlight table.
                this.chartToneResponse.Series["Series1"].YValueMembers = "X";
                this.chartToneResponse.Series["Series1"].LegendText = "X";
                this.chartToneResponse.Series["Series1"].Color = Color.Red;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                this.chartToneResponse.Series["Series2"].XValueMember = plotString;
                this.chartToneResponse.Series["Series2"].YValueMembers = "Y";
                this.chartToneResponse.Series["Series2"].LegendText = "Y";
                this.chartToneResponse.Series["Series2"].Color = Color.LimeGreen;
                this.chartToneResponse.Series["Series2"].Enabled = true;

                this.chartToneResponse.Series["Series3"].XValueMember = plotString;
                this.chartToneResponse.Series["Series3"].YValueMembers = "Z";
                this.chartToneResponse.Series["Series3"].LegendText = "Z";
                this.chartToneResponse.Series["Series3"].Color = Color.DeepSkyBlue;
                this.chartToneResponse.Series["Series3"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = plotString + " %";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "Measured XYZ";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                // The y axis starts at 0 and scales its maximum to the data.
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = 0.0;

                // Title
                this.chartToneResponse.Titles[0].Text = "Measured XYZ Responses from Panel Brightness Level Modulation White";

                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "X";

                this.checkBoxShowSeries2.Text = "Y";
                this.checkBoxShowSeries2.Show();

                this.checkBoxShowSeries3.Text = "Z";
                this.checkBoxShowSeries3.Show();

                this.checkBoxShowSeries4.Text = "";
                this.checkBoxShowSeries4.Hide();

                this.checkBoxShowReferenceGamma.Hide();
                this.checkBoxReferenceGammaPlus0p1.Hide();
                this.checkBoxReferenceGammaMinus0p1.Hide();

                this.comboBoxSelectReferenceGamma.Hide();

                this.labelReferenceGammaFor.Hide();
                this.checkBoxReferenceGammaForX.Hide();
                this.checkBoxReferenceGammaForY.Hide();
                this.checkBoxReferenceGammaForZ.Hide();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = true;
                this.checkBoxShowSeries3.Checked = true;
                this.checkBoxShowSeries4.Checked = false;


                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "XYZ Respones";
                // Brightness reports have a single plot, so the other three radio buttons are
                // hidden.
                this.radioButtonSelectPlot2.Hide();
                this.radioButtonSelectPlot3.Hide();
                this.radioButtonSelectPlot4.Hide();
            }
            else
            {
                // Graph Series X/Y Values
                this.chartToneResponse.Series["Series1"].XValueMember = plotString;
                // Reached for "Red", "Green" and "Blue". plotString is both the x column of that
                // ramp table and the axis and title text; "Green" gives x column "Green" and the
                // axis title "Green Channel Digital Input Levels".
                this.chartToneResponse.Series["Series1"].YValueMembers = "X";
                this.chartToneResponse.Series["Series1"].LegendText = "X";
                this.chartToneResponse.Series["Series1"].Color = Color.Red;
                this.chartToneResponse.Series["Series1"].Enabled = true;

                this.chartToneResponse.Series["Series2"].XValueMember = plotString;
                this.chartToneResponse.Series["Series2"].YValueMembers = "Y";
                this.chartToneResponse.Series["Series2"].LegendText = "Y";
                this.chartToneResponse.Series["Series2"].Color = Color.LimeGreen;
                this.chartToneResponse.Series["Series2"].Enabled = true;

                this.chartToneResponse.Series["Series3"].XValueMember = plotString;
                this.chartToneResponse.Series["Series3"].YValueMembers = "Z";
                this.chartToneResponse.Series["Series3"].LegendText = "Z";
                this.chartToneResponse.Series["Series3"].Color = Color.DeepSkyBlue;
                this.chartToneResponse.Series["Series3"].Enabled = true;

                // Axes Configuration
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisX.Title = plotString + " Channel Digital Input Levels";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Title = "Measured XYZ";
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
                this.chartToneResponse.ChartAreas["ChartArea1"].AxisY.Minimum = 0.0;

                // Title
                this.chartToneResponse.Titles[0].Text = "Measured XYZ Responses for " + plotString + " Channel";

                // Graph Series Check Box Labels
                this.checkBoxShowSeries1.Text = "X";

                this.checkBoxShowSeries2.Text = "Y";
                this.checkBoxShowSeries2.Show();

                this.checkBoxShowSeries3.Text = "Z";
                this.checkBoxShowSeries3.Show();

                this.checkBoxShowSeries4.Text = "";
                this.checkBoxShowSeries4.Hide();

                this.checkBoxShowReferenceGamma.Hide();
                this.checkBoxReferenceGammaPlus0p1.Hide();
                this.checkBoxReferenceGammaMinus0p1.Hide();

                this.comboBoxSelectReferenceGamma.Hide();

                this.labelReferenceGammaFor.Hide();
                this.checkBoxReferenceGammaForX.Hide();
                this.checkBoxReferenceGammaForY.Hide();
                this.checkBoxReferenceGammaForZ.Hide();

                // Graph Series Check Box States
                this.checkBoxShowSeries1.Checked = true;
                this.checkBoxShowSeries2.Checked = true;
                this.checkBoxShowSeries3.Checked = true;
                this.checkBoxShowSeries4.Checked = false;


                // Plot Select Radio Buttons
                this.radioButtonSelectPlot1.Text = "RGB Channels Tone Responses";

                this.radioButtonSelectPlot2.Text = "Red Channel XYZ Responses";
                this.radioButtonSelectPlot2.Show();

                this.radioButtonSelectPlot3.Text = "Green Channel XYZ Responses";
                this.radioButtonSelectPlot3.Show();

                this.radioButtonSelectPlot4.Text = "Blue Channel XYZ Responses";
                this.radioButtonSelectPlot4.Show();
            }

            // Refresh graph
            this.chartToneResponse.DataBind();

            // Refresh highlights
            if (checkBoxHighlightOutOfRange.Checked)
            {
                // The highlight has to follow DataBind, because it marks the points that DataBind
                // has just created.
                UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot();
            }

            // Set DataGridView
            this.dataGridViewToneResponse.DataSource = table.DefaultView;
            // The grid shows the same view as the chart. Header sorting is turned off because
            // sorting a grid bound to a DataView sets that view's Sort, which the chart also
            // reads.
            foreach (DataGridViewColumn column in dataGridViewToneResponse.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Drives Series4, Series7 and Series10 (X, Y, Z) for the base reference curve. Each is on
        /// only when the reference box and its component box are both checked, and its y member is
        /// the selected name plus the component, for example "HDTV REC709 (2.0) Y".
        /// </summary>
        private void UpdateReferenceGammaSeries()
        {
            // The as-cast yields null when nothing is selected.
            string referenceName = this.comboBoxSelectReferenceGamma.SelectedItem as string;
            bool isRefX, isRefY, isRefZ;

            // Graph Series X/Y Values
            isRefX = (this.checkBoxShowReferenceGamma.Checked && this.checkBoxReferenceGammaForX.Checked);
            this.chartToneResponse.Series["Series4"].Enabled = isRefX;
            if (this.chartToneResponse.Series["Series4"].Enabled)
            {
                string REF_STRING_X = " X";
                this.chartToneResponse.Series["Series4"].XValueMember = "Green";
                this.chartToneResponse.Series["Series4"].YValueMembers = referenceName + REF_STRING_X;
                this.chartToneResponse.Series["Series4"].LegendText = referenceName + REF_STRING_X;
                this.chartToneResponse.Series["Series4"].Color = Color.Gray;
            }

            isRefY = (this.checkBoxShowReferenceGamma.Checked && this.checkBoxReferenceGammaForY.Checked);
            this.chartToneResponse.Series["Series7"].Enabled = isRefY;
            if (this.chartToneResponse.Series["Series7"].Enabled)
            {
                string REF_STRING_Y = " Y";
                this.chartToneResponse.Series["Series7"].XValueMember = "Green";
                this.chartToneResponse.Series["Series7"].YValueMembers = referenceName + REF_STRING_Y;
                this.chartToneResponse.Series["Series7"].LegendText = referenceName + REF_STRING_Y;
                this.chartToneResponse.Series["Series7"].Color = Color.LightGray;
            }

            isRefZ = (this.checkBoxShowReferenceGamma.Checked && this.checkBoxReferenceGammaForZ.Checked);
            this.chartToneResponse.Series["Series10"].Enabled = isRefZ;
            if (this.chartToneResponse.Series["Series10"].Enabled)
            {
                string REF_STRING_Z = " Z";
                this.chartToneResponse.Series["Series10"].XValueMember = "Green";
                this.chartToneResponse.Series["Series10"].YValueMembers = referenceName + REF_STRING_Z;
                this.chartToneResponse.Series["Series10"].LegendText = referenceName + REF_STRING_Z;
                this.chartToneResponse.Series["Series10"].Color = Color.Black;
            }

            // DataBind applies the new member names to the chart's points.
            this.chartToneResponse.DataBind();
        }

        /// <summary>
        /// Same pattern as UpdateReferenceGammaSeries for Series5, Series8 and Series11, with "
        /// +0.1" placed between the name and the component, for example "sRGB (2.25) +0.1 Y".
        /// </summary>
        private void UpdateReferenceGammaPlus0p1Series()
        {
            string referenceName = this.comboBoxSelectReferenceGamma.SelectedItem as string;
            bool isRefX, isRefY, isRefZ;

            // Series X/Y Values
            isRefX = (this.checkBoxReferenceGammaPlus0p1.Checked && this.checkBoxReferenceGammaForX.Checked);
            this.chartToneResponse.Series["Series5"].Enabled = isRefX;
            if (this.chartToneResponse.Series["Series5"].Enabled)
            {
                string REF_STRING_X = " X";
                this.chartToneResponse.Series["Series5"].XValueMember = "Green";
                this.chartToneResponse.Series["Series5"].YValueMembers = referenceName + " +0.1" + REF_STRING_X;
                this.chartToneResponse.Series["Series5"].LegendText = referenceName + " +0.1" + REF_STRING_X;
                this.chartToneResponse.Series["Series5"].Color = Color.Gold;
            }

            isRefY = (this.checkBoxReferenceGammaPlus0p1.Checked && this.checkBoxReferenceGammaForY.Checked);
            this.chartToneResponse.Series["Series8"].Enabled = isRefY; ;
            if (this.chartToneResponse.Series["Series8"].Enabled)
            {
                string REF_STRING_Y = " Y";
                this.chartToneResponse.Series["Series8"].XValueMember = "Green";
                this.chartToneResponse.Series["Series8"].YValueMembers = referenceName + " +0.1" + REF_STRING_Y;
                this.chartToneResponse.Series["Series8"].LegendText = referenceName + " +0.1" + REF_STRING_Y;
                this.chartToneResponse.Series["Series8"].Color = Color.Olive;
            }

            isRefZ = (this.checkBoxReferenceGammaPlus0p1.Checked && this.checkBoxReferenceGammaForZ.Checked);
            this.chartToneResponse.Series["Series11"].Enabled = isRefZ;
            if (this.chartToneResponse.Series["Series11"].Enabled)
            {
                string REF_STRING_Z = " Z";
                this.chartToneResponse.Series["Series11"].XValueMember = "Green";
                this.chartToneResponse.Series["Series11"].YValueMembers = referenceName + " +0.1" + REF_STRING_Z;
                this.chartToneResponse.Series["Series11"].LegendText = referenceName + " +0.1" + REF_STRING_Z;
                this.chartToneResponse.Series["Series11"].Color = Color.DarkGoldenrod;
            }

            this.chartToneResponse.DataBind();
        }

        /// <summary>
        /// Same pattern for Series6, Series9 and Series12, with " -0.1" placed between the name and
        /// the component.
        /// </summary>
        private void UpdateReferenceGammaMinus0p1Series()
        {
            string referenceName = this.comboBoxSelectReferenceGamma.SelectedItem as string;
            bool isRefX, isRefY, isRefZ;

            // Graph Series X/Y Values
            isRefX = (this.checkBoxReferenceGammaMinus0p1.Checked && this.checkBoxReferenceGammaForX.Checked);
            this.chartToneResponse.Series["Series6"].Enabled = isRefX;
            if (this.chartToneResponse.Series["Series6"].Enabled)
            {
                string REF_STRING_X = " X";
                this.chartToneResponse.Series["Series6"].XValueMember = "Green";
                this.chartToneResponse.Series["Series6"].YValueMembers = referenceName + " -0.1" + REF_STRING_X;
                this.chartToneResponse.Series["Series6"].LegendText = referenceName + " -0.1" + REF_STRING_X;
                this.chartToneResponse.Series["Series6"].Color = Color.MediumOrchid;
            }

            isRefY = (this.checkBoxReferenceGammaMinus0p1.Checked && this.checkBoxReferenceGammaForY.Checked);
            this.chartToneResponse.Series["Series9"].Enabled = isRefY;
            if (this.chartToneResponse.Series["Series9"].Enabled)
            {
                string REF_STRING_Y = " Y";
                this.chartToneResponse.Series["Series9"].XValueMember = "Green";
                this.chartToneResponse.Series["Series9"].YValueMembers = referenceName + " -0.1" + REF_STRING_Y;
                this.chartToneResponse.Series["Series9"].LegendText = referenceName + " -0.1" + REF_STRING_Y;
                this.chartToneResponse.Series["Series9"].Color = Color.DarkMagenta;
            }

            isRefZ = (this.checkBoxReferenceGammaMinus0p1.Checked && this.checkBoxReferenceGammaForZ.Checked);
            this.chartToneResponse.Series["Series12"].Enabled = isRefZ;
            if (this.chartToneResponse.Series["Series12"].Enabled)
            {
                string REF_STRING_Z = " Z";
                this.chartToneResponse.Series["Series12"].XValueMember = "Green";
                this.chartToneResponse.Series["Series12"].YValueMembers = referenceName + " -0.1" + REF_STRING_Z;
                this.chartToneResponse.Series["Series12"].LegendText = referenceName + " -0.1" + REF_STRING_Z;
                this.chartToneResponse.Series["Series12"].Color = Color.Violet;
            }

            this.chartToneResponse.DataBind();
        }

        /// <summary>
        /// With no reference curve shown, the X, Y, Z boxes are disabled. When exactly one of them
        /// is checked, that box is disabled so the last component cannot be cleared: only Y checked
        /// leaves X and Z clickable and Y locked. Any other mix enables all three.
        /// </summary>
        private void UpdateReferenceGammaForCheckboxEnabledState()
        {
            if (!this.checkBoxShowReferenceGamma.Checked &&
                !this.checkBoxReferenceGammaPlus0p1.Checked &&
                !this.checkBoxReferenceGammaMinus0p1.Checked)
            {
                this.checkBoxReferenceGammaForX.Enabled = false;
                this.checkBoxReferenceGammaForY.Enabled = false;
                this.checkBoxReferenceGammaForZ.Enabled = false;
                return;
            }

            bool isRefX, isRefY, isRefZ;

            isRefX = this.checkBoxReferenceGammaForX.Checked;
            isRefY = this.checkBoxReferenceGammaForY.Checked;
            isRefZ = this.checkBoxReferenceGammaForZ.Checked;
            if (isRefX && !isRefY && !isRefZ)
            {
                this.checkBoxReferenceGammaForX.Enabled = false;
                this.checkBoxReferenceGammaForY.Enabled = true;
                this.checkBoxReferenceGammaForZ.Enabled = true;
            }

            else if (!isRefX && isRefY && !isRefZ)
            {
                this.checkBoxReferenceGammaForX.Enabled = true;
                this.checkBoxReferenceGammaForY.Enabled = false;
                this.checkBoxReferenceGammaForZ.Enabled = true;
            }

            else if (!isRefX && !isRefY && isRefZ)
            {
                this.checkBoxReferenceGammaForX.Enabled = true;
                this.checkBoxReferenceGammaForY.Enabled = true;
                this.checkBoxReferenceGammaForZ.Enabled = false;
            }

            else
            {
                this.checkBoxReferenceGammaForX.Enabled = true;
                this.checkBoxReferenceGammaForY.Enabled = true;
                this.checkBoxReferenceGammaForZ.Enabled = true;
            }
        }

        /// <summary>
        /// Only for the normalized gray Y plot. For each point of Series1 it finds the normalized
        /// row with the same gray level, reads the selected reference's -0.1 and +0.1 Y values, and
        /// marks the point with a red cross of size 5 when the comparison below is true.
        /// </summary>
        private void UpdateOutOfRangeHighlightsForNormalizedGrayscaleYPlot()
        {
            if (_currentGraphType != GRAPH_TYPE.NORMALIZED_GRAYSCALE_Y)
            {
                return;
            }

            string referenceName = this.comboBoxSelectReferenceGamma.SelectedItem as string;

            foreach (DataPoint point in chartToneResponse.Series["Series1"].Points)
            {
                // Point x values come from the short Green column, so casting back to short gives
                // exactly the level to look up.
                short greenInputValue = (short)point.XValue;

                foreach (DataRow row in _tableGrayscaleNormalized.Rows)
                {
                    if ((short)row["Green"] == greenInputValue)
                    {
                        double measuredY, lowerLimitY, upperLimitY;

                        // On inputs between 0 and 1, a larger exponent gives a smaller value, so
                        // the +0.1 column is the lower curve. At 0.5, 0.5^2.3 ≈ 0.203 and 0.5^2.1
                        // ≈ 0.233: a Y of 0.19 is marked and a Y of 0.21 is not.
                        lowerLimitY = (double)row[referenceName + " -0.1 Y"];
                        upperLimitY = (double)row[referenceName + " +0.1 Y"];
                        measuredY = (double)row["Y"];
                        if ((measuredY < upperLimitY) || (measuredY > lowerLimitY))
                        {
                            point.MarkerStyle = MarkerStyle.Cross;
                            point.MarkerColor = Color.Red;
                            point.MarkerSize = 5;
                        }

                        // Only the first row with that gray level is used.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the mouse position to axis values and, while highlighting is on, moves a white
        /// cursor line to the nearest integer level and labels the Series1 point at that level,
        /// clearing every other label.
        /// </summary>
        private void HandleChartMouseMove(object sender, MouseEventArgs e)
        {
            int mouseXInPixel = e.X;
            int mouseYInPixel = e.Y;

            // The position is clamped into the chart's bounds before conversion; with a chart
            // width of 824, an X of 900 becomes 823.
            if (mouseXInPixel < 0)
            {
                mouseXInPixel = 0;
            }
            else if (mouseXInPixel >= chartToneResponse.Width)
            {
                mouseXInPixel = chartToneResponse.Width - 1;
            }

            if (mouseYInPixel < 0)
            {
                mouseYInPixel = 0;
            }
            else if (mouseYInPixel >= chartToneResponse.Height)
            {
                mouseYInPixel = chartToneResponse.Height - 1;
            }

            double axisXValue = chartToneResponse.ChartAreas["ChartArea1"].AxisX.PixelPositionToValue(mouseXInPixel);
            double axisYValue = chartToneResponse.ChartAreas["ChartArea1"].AxisY.PixelPositionToValue(mouseYInPixel);

            // Rounding snaps x to the integer gray levels so the equality test below can match;
            // Math.Round rounds halves to even, so 127.6 gives 128 and 126.5 gives 126.
            axisXValue = Math.Round(axisXValue);
            axisYValue = Math.Round(axisYValue);

            if (checkBoxHighlightOutOfRange.Checked)
            {
                // A new cursor replaces CursorX on every move; the highlight-off handler hides it
                // by setting its LineWidth to 0.
                System.Windows.Forms.DataVisualization.Charting.Cursor cursor = new System.Windows.Forms.DataVisualization.Charting.Cursor();
                cursor.LineColor = Color.White;
                cursor.LineWidth = 1;
                cursor.Position = axisXValue;
                chartToneResponse.ChartAreas["ChartArea1"].CursorX = cursor;

                DataPoint pointOnMouse = null;
                foreach (DataPoint point in chartToneResponse.Series["Series1"].Points)
                {
                    // Exact double comparison works here because both sides are whole numbers.
                    if (point.XValue == axisXValue)
                    {
                        pointOnMouse = point;
                        break;
                    }
                }

                // If mouse is at a data point. Show the data information around the mouse
                if (pointOnMouse != null)
                {
                    // Remove the data label of all points
                    foreach (DataPoint point in chartToneResponse.Series["Series1"].Points)
                    {
                        // All labels are cleared first so that only the point under the mouse
                        // shows a label.
                        point.Label = "";
                    }

                    // Assign argument to variables
                    string referenceName = this.comboBoxSelectReferenceGamma.SelectedItem as string;
                    short greenInputValue = (short)pointOnMouse.XValue;

                    foreach (DataRow row in _tableGrayscaleNormalized.Rows)
                    {
                        if ((short)row["Green"] == greenInputValue)
                        {
                            double measuredX, lowerLimitY, upperLimitY, difference;
                            double measuredY = (double) row["Y"];

                            lowerLimitY = (double)row[referenceName + " -0.1 Y"];
                            upperLimitY = (double)row[referenceName + " +0.1 Y"];
                            // measuredX holds the base reference Y value, which the label prints
                            // as "Standard".
                            measuredX = (double)row[referenceName + " Y"];

                            // Stays 0 when Y lies between the two curves. With 0.203 (+0.1) and
                            // 0.233 (-0.1), a Y of 0.19 gives 0.203 - 0.19 = 0.013 and a Y of 0.25
                            // gives 0.25 - 0.233 = 0.017.
                            difference = 0.0;
                            if (measuredY < upperLimitY) // difference from upper limit
                            {
                                difference = upperLimitY - measuredY;
                            }
                            else if (measuredY > lowerLimitY) // difference from lower limit
                            {
                                difference = measuredY - lowerLimitY;
                            }

                            pointOnMouse.LabelForeColor = Color.White;
                            // {1:f3} prints the point's own y value, which is the normalized
                            // measured Y from this row.
                            pointOnMouse.Label = String.Format("Gray Level: {0:d}\nY: {1:f3}\nStandard: {2:f3}\nStd+0.1: {3:f3}\nStd-0.1: {4:f3}\nDifference from Std+/-0.1: {5:f3}",
	                            greenInputValue,
                                pointOnMouse.YValues[0],
                                measuredX,
                                upperLimitY,
                                lowerLimitY,
                                difference);

                            break;
                        }
                    }
                }

                // Otherwise, remove all data label
                else
                {
                    foreach (DataPoint point in chartToneResponse.Series["Series1"].Points)
                    {
                        point.Label = "";
                    }
                }
            }
        }

        /// <summary>
        /// Splits the content on "&lt;br&gt;" only and compares each lower-cased piece with
        /// lower-cased markers, so case does not matter. The first piece with any marker decides
        /// the format, and within one piece the markers are tested in the order below. No content,
        /// or no marker, gives RGB_LEVEL.
        /// </summary>
        private GRAPH_HTML_FORMAT DetectMeasurementHTMLFileFormat(String htmlDataSourceFile)
        {
            GRAPH_HTML_FORMAT dataFormat = GRAPH_HTML_FORMAT.RGB_LEVEL;

             // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);
            // No content skips the scan and keeps the RGB_LEVEL default.
            if (null != htmlContent)
            {
                // Detect the measurement data format of the HTML file
                String[] htmlLines = htmlContent.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String htmlLine in htmlLines)
                {
                    String testString = htmlLine.ToLower();

                    // if the HTML file is Grayscale Tracking Verification
                    if (testString.Contains("Mode: Grayscale Tracking Verification".ToLower()))
                    {
                        dataFormat = GRAPH_HTML_FORMAT.GRAYSCALE_TRACKING_VERIFICATION;
                        break;
                    }

                    // if the HTML file is Panel Brightess Level Modulation White
                    else if (testString.Contains("Mode: Panel Brightness Level Modulation White".ToLower()))
                    {
                        dataFormat = GRAPH_HTML_FORMAT.PANEL_BRIGHTNESS_LEVEL;
                        break;
                    }

                    // if the HTML file is Color Error Estimation
                    else if (testString.Contains("Mode: Color Error Estimation".ToLower()))
                    {
                        dataFormat = GRAPH_HTML_FORMAT.NATIVE_COLOR_ERROR_ESTIMATION_GRAYSCALE;
                        break;
                    }

                    // if the HTML file is Gray Measurement Data from use case "Grayscale Tracking Verification and Measurement"
                    else if (testString.Contains("Measure 256 grays".ToLower()))
                    {
                        // Gray data from the tracking verification and measurement case is read by
                        // the tracking verification reader too.
                        dataFormat = GRAPH_HTML_FORMAT.GRAYSCALE_TRACKING_VERIFICATION;
                        break;
                    }

                    // if the HTML file is Gray Measurement Data from use case "Grayscale Measurement"
                    else if (testString.Contains("Gray Measurement Data (R,G,B,X,Y,Z):".ToLower()))
                    {
                        dataFormat = GRAPH_HTML_FORMAT.GRAYSCALE;
                        break;
                    }
                }
            }

            return dataFormat;
        }

        /// <summary>
        /// Reads a data row's R, G, B codes and X, Y, Z values; false when a field is not a number.
        /// </summary>
        private static bool TryParseRgbXyz(string[] tokens, out short red, out short green, out short blue, out double x, out double y, out double z)
        {
            // Out parameters must be assigned on every path, so they are zeroed before the try;
            // after a failure they may be partly set, but callers stop at the false return.
            red = green = blue = 0;
            x = y = z = 0;
            try
            {
                // Convert's string parsing accepts whitespace around a number, so a space after
                // each comma in a row like "128, 0, 0, 21.8, 10.2, 1.1" parses.
                red = Convert.ToInt16(tokens[0]);
                green = Convert.ToInt16(tokens[1]);
                blue = Convert.ToInt16(tokens[2]);
                x = Convert.ToDouble(tokens[3]);
                y = Convert.ToDouble(tokens[4]);
                z = Convert.ToDouble(tokens[5]);
            }
            catch (FormatException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the R, G, B, X, Y, Z rows of a tone response report into the red, green and blue
        /// ramp tables (a row belongs to a channel when the other two inputs are 0; black belongs
        /// to all three), then builds the tone response table: for each input level found in all
        /// three ramps, each channel's Y normalized by that channel's largest Y, and the REC601
        /// reference at that level.
        /// </summary>
        private bool ReadToneResponseMeasurementsFromHtml(String htmlDataSourceFile, DataTable tableRed, DataTable tableGreen, DataTable tableBlue, DataTable tableRGBToneResponse)
        {
            // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);

            // Clear current measurement content
            tableRed.Rows.Clear();
            // Tables are cleared before the null check, so a failed read leaves them empty rather
            // than holding the previous file's rows.
            tableGreen.Rows.Clear();
            tableBlue.Rows.Clear();
            tableRGBToneResponse.Rows.Clear();

            if (null == htmlContent)
                return false;

            // The maxima start at 0; a ramp that never measures a positive Y leaves its maximum at
            // 0, and the check after the loop rejects the file.
            double maxRedY = 0.0, maxGreenY = 0.0, maxBlueY = 0.0;
            short maxLevel = 0;
            // Splitting on "</h3>" as well separates a heading from data that follows it directly.
            string[] htmlLines = htmlContent.Split(new string[] { "<br>", "</h3>" }, StringSplitOptions.RemoveEmptyEntries);
            bool dataSectionReached = false;
            foreach (string htmlLine in htmlLines)
            {
                // check if line is data section
                if (htmlLine.Contains("Measurement Data (R,G,B,X,Y,Z):"))
                {
                    // The marker piece itself is not parsed as data.
                    dataSectionReached = true;
                    continue;
                }

                // check for end of data section
                if (htmlLine.Contains("Go to the Top") ||
                    htmlLine.Contains("Colour Errors:") ||
                    htmlLine.Contains("Gamma LUTs successfully generated"))
                    break;

                // skip lines outside the data section and empty lines
                if (!dataSectionReached || string.IsNullOrWhiteSpace(htmlLine))
                    continue;

                // read line as data row
                string[] tokens = htmlLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Any non-empty piece in the section without exactly six comma-separated fields
                // fails the whole read.
                if (6 != tokens.Length)
                    return false;

                if (!TryParseRgbXyz(tokens, out short parsedIntRed, out short parsedIntGreen, out short parsedIntBlue,
                        out double parsedDoubleX, out double parsedDoubleY, out double parsedDoubleZ))
                    return false;

                // A row goes to a channel when the other two inputs are 0: (128,0,0) goes to red
                // only, (0,0,0) goes to all three ramps, and a row with two non-zero inputs goes
                // to none.
                if (0 == parsedIntGreen && 0 == parsedIntBlue)
                {
                    tableRed.Rows.Add(parsedIntRed, parsedIntGreen, parsedIntBlue, parsedDoubleX, parsedDoubleY, parsedDoubleZ);
                    maxRedY = Math.Max(maxRedY, parsedDoubleY);
                    // One shared maximum level across all three ramps; it scales the REC601 curve.
                    maxLevel = Math.Max(maxLevel, parsedIntRed);
                }
                if (0 == parsedIntRed && 0 == parsedIntBlue)
                {
                    tableGreen.Rows.Add(parsedIntRed, parsedIntGreen, parsedIntBlue, parsedDoubleX, parsedDoubleY, parsedDoubleZ);
                    maxGreenY = Math.Max(maxGreenY, parsedDoubleY);
                    maxLevel = Math.Max(maxLevel, parsedIntGreen);
                }
                if (0 == parsedIntRed && 0 == parsedIntGreen)
                {
                    tableBlue.Rows.Add(parsedIntRed, parsedIntGreen, parsedIntBlue, parsedDoubleX, parsedDoubleY, parsedDoubleZ);
                    maxBlueY = Math.Max(maxBlueY, parsedDoubleY);
                    maxLevel = Math.Max(maxLevel, parsedIntBlue);
                }
            }

            // Without a measured level on each ramp there is no tone response to plot.
            if (0 == maxLevel || 0.0 == maxRedY || 0.0 == maxGreenY || 0.0 == maxBlueY)
                return false;

            // These sorts affect only the bound views; the loop and Select below still work on the
            // rows in file order.
            tableRed.DefaultView.Sort = "Red ASC";
            tableGreen.DefaultView.Sort = "Green ASC";
            tableBlue.DefaultView.Sort = "Blue ASC";

            // Walks the red rows in file order and keeps only levels that also exist in the green
            // and blue ramps; with duplicate levels, the first matching green and blue rows are
            // used.
            foreach (DataRow redRow in tableRed.Rows)
            {
                short level = (short)redRow["Red"];
                // Builds a filter such as "Green = 128".
                DataRow[] greenRows = tableGreen.Select("Green = " + level);
                DataRow[] blueRows = tableBlue.Select("Blue = " + level);
                if (0 == greenRows.Length || 0 == blueRows.Length)
                    continue;

                // Example: level 128, maxLevel 255, maxRedY 100 and a red Y of 21.8 give R-Y
                // 0.218, and REC601 = (128/255)^2.2 ≈ 0.2195. The cast to double happens before
                // the division, so the ratio is not integer division.
                tableRGBToneResponse.Rows.Add(
                    (double)redRow["Y"] / maxRedY,
                    (double)greenRows[0]["Y"] / maxGreenY,
                    (double)blueRows[0]["Y"] / maxBlueY,
                    Math.Pow((double)level / maxLevel, _gammaRec601),
                    level);
            }
            // Brackets are needed because the column name contains spaces.
            tableRGBToneResponse.DefaultView.Sort = "[RGB Digital Input Level] ASC";

            // Succeeds only when at least one level was common to all three ramps.
            return 0 < tableRGBToneResponse.Rows.Count;
        }

        /// <summary>
        /// Fills only the first ten tracking columns, so the reference columns stay DBNull; it
        /// returns false when a piece inside the data section lacks six numeric fields.
        /// </summary>
        private bool ReadGrayscaleTrackingVerificationMeasurementsFromHtml(String htmlDataSourceFile, DataTable tableGrayTracking)
        {
            // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);
            
            // Clear current measurement content
            tableGrayTracking.Rows.Clear();

            // Read Grayscale Tracking Verification measurement data if content exists
            if (null != htmlContent)
            {
                // The section starts at either data marker and ends at the first end marker.
                string[] htmlLines = htmlContent.Split(new string[] { "<br>", "</h3>" }, StringSplitOptions.RemoveEmptyEntries);
                bool dataSectionReached = false;
                foreach (string htmlLine in htmlLines)
                {
                    // check if line is data section
                    if (htmlLine.Contains("Measurement Data (R,G,B,X,Y,Z):") ||
                        htmlLine.Contains("Measure 256 grays"))
                    {
                        dataSectionReached = true;
                        continue;
                    }

                    // check for end of data section
                    if (htmlLine.Contains("Go to the Top") ||
                        htmlLine.Contains("Colour Errors:") ||
                        htmlLine.Contains("Gamma LUTs successfully generated"))
                    {
                        break;
                    }

                    if (!dataSectionReached)
                        continue;

                    // read line as data row
                    string[] tokens = htmlLine.Split(new char[] { ','}, StringSplitOptions.RemoveEmptyEntries);
                    if (6 != tokens.Length)
                        return false;

                    if (!TryParseRgbXyz(tokens, out short parsedIntRed, out short parsedIntGreen, out short parsedIntBlue,
                            out double parsedDoubleX, out double parsedDoubleY, out double parsedDoubleZ))
                        return false;

                    // Chromaticity is x = X/(X+Y+Z) and y = Y/(X+Y+Z). X=95.05, Y=100, Z=108.9 sum
                    // to 303.95 and give x ≈ 0.3127 and y ≈ 0.3290. A sum of 0, as for black,
                    // gives 0 instead of NaN.
                    double total = parsedDoubleX + parsedDoubleY + parsedDoubleZ;
                    double parsedDoubleXchromaticity;
                    double parsedDoubleYchromaticity;
                    if (0.0 == total)
                    {
                        parsedDoubleXchromaticity = 0.0;
                        parsedDoubleYchromaticity = 0.0;
                    }
                    else
                    {
                        parsedDoubleXchromaticity = parsedDoubleX / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                        parsedDoubleYchromaticity = parsedDoubleY / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                    }
                    // The D65 white point is the same on every row, which draws it as flat
                    // reference lines on the xy plot.
                    double parsedDoubleD65XChromaticity = 0.3127;
                    double parsedDoubleD65YChromaticity = 0.3290;

                    tableGrayTracking.Rows.Add(parsedIntRed, parsedIntGreen, parsedIntBlue,
                        parsedDoubleX, parsedDoubleY, parsedDoubleZ,
                        parsedDoubleXchromaticity, parsedDoubleYchromaticity,
                        parsedDoubleD65XChromaticity, parsedDoubleD65YChromaticity);
                } 
            }
            return true;

        }

        /// <summary>
        /// Two passes: the first stores each row and tracks the largest gray level and the largest
        /// X, Y and Z; the second fills the reference columns by name and adds a normalized row for
        /// each gray. It returns false only for a malformed data row.
        /// </summary>
        private bool ReadGrayscaleMeasurementsFromHtml(String htmlDataSourceFile, DataTable tableGrayTracking, DataTable tableGrayNormalized)
        {
            // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);

            // Track Max X, Y, Z, graph value
            double yMaxGrayscale = 0.0;
            double maxX = 0.0, maxY = 0.0, maxZ = 0.0;

            // Clear current measurement content
            tableGrayTracking.Rows.Clear();
            tableGrayNormalized.Rows.Clear();

            // Read Grayscale Measurement from HTML content
            if (null != htmlContent)
            {
                string[] htmlLines = htmlContent.Split(new string[] { "<br>", "</h3>" }, StringSplitOptions.RemoveEmptyEntries);
                bool dataSectionReached = false;
                foreach (string htmlLine in htmlLines)
                {
                    // check if line is data section
                    if (htmlLine.Contains("Gray Measurement Data (R,G,B,X,Y,Z):"))
                    {
                        dataSectionReached = true;
                        continue;
                    }

                    // check for end of measurement data section
                    if (htmlLine.Contains("Number of gray tone samples"))
                        break;

                    // skip lines outside the data section and empty lines
                    if (!dataSectionReached || string.IsNullOrWhiteSpace(htmlLine))
                        continue;

                    // read line as data row
                    string[] tokens = htmlLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (6 != tokens.Length)
                        return false;

                    if (!TryParseRgbXyz(tokens, out short parsedRedInputValue, out short parsedGreenInputValue, out short parsedBlueInputValue,
                            out double parsedDoubleX, out double parsedDoubleY, out double parsedDoubleZ))
                        return false;

                    double total = parsedDoubleX + parsedDoubleY + parsedDoubleZ;
                    double parsedDoubleXchromaticity;
                    double parsedDoubleYchromaticity;
                    if (0.0 == total)
                    {
                        parsedDoubleXchromaticity = 0.0;
                        parsedDoubleYchromaticity = 0.0;
                    }
                    else
                    {
                        parsedDoubleXchromaticity = parsedDoubleX / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                        parsedDoubleYchromaticity = parsedDoubleY / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                    }
                    double parsedDoubleD65XChromaticity = 0.3127;
                    double parsedDoubleD65YChromaticity = 0.3290;

                    tableGrayTracking.Rows.Add(parsedRedInputValue, parsedGreenInputValue, parsedBlueInputValue,
                        parsedDoubleX, parsedDoubleY, parsedDoubleZ,
                        parsedDoubleXchromaticity, parsedDoubleYchromaticity,
                        parsedDoubleD65XChromaticity, parsedDoubleD65YChromaticity);

                    // The Green input is taken as the gray level, and its maximum is used as the
                    // full-scale input.
                    double currentGrayscale = parsedGreenInputValue;
                    if (currentGrayscale > yMaxGrayscale)
                        yMaxGrayscale = currentGrayscale;

                    // Track Max XYZ
                    if (parsedDoubleX > maxX)
                        maxX = parsedDoubleX;
                    if (parsedDoubleY > maxY)
                        maxY = parsedDoubleY;
                    if (parsedDoubleZ > maxZ)
                        maxZ = parsedDoubleZ;
                }

                // Calculate Rec601 Rec709 and sRGB gamma values
                for (int tableIndex = 0; tableIndex < tableGrayTracking.Rows.Count; tableIndex++)
                {
                    // The second pass walks the rows in file order, which is the order the
                    // normalized rows are added in.
                    DataRow row = tableGrayTracking.Rows[tableIndex];

                    // Get the green value with gamma = 1.0
                    short currentGrayscaleInput = (short)row["Green"];
                    // The level divided by the largest level found, for example 128/255 ≈ 0.502;
                    // short divided by double gives a double.
                    double wholeGrayscaleInput = currentGrayscaleInput / yMaxGrayscale;

                    // Calculate gamma gamma+0.1 gamma-0.1 from current normalized grayscale input
                    double yGammaRec601 = Math.Pow(wholeGrayscaleInput, _gammaRec601);
                    // Each curve uses its exponent and the same exponent plus or minus 0.1; at
                    // 0.5, REC601 gives 0.5^2.2 ≈ 0.218, 0.5^2.3 ≈ 0.203 and 0.5^2.1 ≈ 0.233.
                    double yGammaRec601p0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec601 + 0.1);
                    double yGammaRec601n0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec601 - 0.1);
                    double yGammaRec709 = Math.Pow(wholeGrayscaleInput, _gammaRec709);
                    double yGammaRec709p0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec709 + 0.1);
                    double yGammaRec709n0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec709 - 0.1);
                    double yGammasRGB = Math.Pow(wholeGrayscaleInput, _gammaSrgb);
                    double yGammasRGBp0p1 = Math.Pow(wholeGrayscaleInput, _gammaSrgb + 0.1);
                    double yGammasRGBn0p1 = Math.Pow(wholeGrayscaleInput, _gammaSrgb - 0.1);

                    // Update columns
                    row[_strRec601 + " X"] = yGammaRec601 * maxX;
                    // Each curve is scaled by the largest measured value of its component, so at
                    // the top level every curve meets that maximum; with maxY 250, REC601 Y at
                    // input 0.502 is about 0.2195 × 250 ≈ 54.9.
                    row[_strRec601 + " +0.1 X"] = yGammaRec601p0p1 * maxX;
                    row[_strRec601 + " -0.1 X"] = yGammaRec601n0p1 * maxX;
                    row[_strRec709 + " X"] = yGammaRec709 * maxX;
                    row[_strRec709 + " +0.1 X"] = yGammaRec709p0p1 * maxX;
                    row[_strRec709 + " -0.1 X"] = yGammaRec709n0p1 * maxX;
                    row[_strSrgb + " X"] = yGammasRGB * maxX;
                    row[_strSrgb + " +0.1 X"] = yGammasRGBp0p1 * maxX;
                    row[_strSrgb + " -0.1 X"] = yGammasRGBn0p1 * maxX;

                    row[_strRec601 + " Y"] = yGammaRec601 * maxY;
                    row[_strRec601 + " +0.1 Y"] = yGammaRec601p0p1 * maxY;
                    row[_strRec601 + " -0.1 Y"] = yGammaRec601n0p1 * maxY;
                    row[_strRec709 + " Y"] = yGammaRec709 * maxY;
                    row[_strRec709 + " +0.1 Y"] = yGammaRec709p0p1 * maxY;
                    row[_strRec709 + " -0.1 Y"] = yGammaRec709n0p1 * maxY;
                    row[_strSrgb + " Y"] = yGammasRGB * maxY;
                    row[_strSrgb + " +0.1 Y"] = yGammasRGBp0p1 * maxY;
                    row[_strSrgb + " -0.1 Y"] = yGammasRGBn0p1 * maxY;

                    row[_strRec601 + " Z"] = yGammaRec601 * maxZ;
                    row[_strRec601 + " +0.1 Z"] = yGammaRec601p0p1 * maxZ;
                    row[_strRec601 + " -0.1 Z"] = yGammaRec601n0p1 * maxZ;
                    row[_strRec709 + " Z"] = yGammaRec709 * maxZ;
                    row[_strRec709 + " +0.1 Z"] = yGammaRec709p0p1 * maxZ;
                    row[_strRec709 + " -0.1 Z"] = yGammaRec709n0p1 * maxZ;
                    row[_strSrgb + " Z"] = yGammasRGB * maxZ;
                    row[_strSrgb + " +0.1 Z"] = yGammasRGBp0p1 * maxZ;
                    row[_strSrgb + " -0.1 Z"] = yGammasRGBn0p1 * maxZ;

                    // Measured Y divided by the largest Y puts it on the same 0 to 1 scale as the
                    // curves, which are stored in the normalized table before any scaling.
                    double yNormalized = (double)row["Y"] / maxY;
                    // Values are passed in the normalized table's column order: R, G, B, Y, then
                    // the three REC601, three REC709 and three sRGB curves.
                    tableGrayNormalized.Rows.Add(
                        row["Red"],
                        row["Green"],
                        row["Blue"],
                        yNormalized,
                        yGammaRec601,
                        yGammaRec601p0p1,
                        yGammaRec601n0p1,
                        yGammaRec709,
                        yGammaRec709p0p1,
                        yGammaRec709n0p1,
                        yGammasRGB,
                        yGammasRGBp0p1,
                        yGammasRGBn0p1);
                }
            }

            return true;

        }

        /// <summary>
        /// Reads rows of seven fields (level, R, G, B, X, Y, Z) after the brightness marker until
        /// "Go to the Top"; the R, G, B fields are skipped, and a piece without seven numeric
        /// fields fails the read.
        /// </summary>
        private bool ReadBacklightLevelMeasurementsFromHtml(String htmlDataSourceFile, DataTable tableBacklightLevel)
        {
            // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);
            
            // Clear current measurement content
            tableBacklightLevel.Rows.Clear();

            // Read Panel Brightness Level measurement data if content exists
            if (null != htmlContent)
            {
                string[] htmlLines = htmlContent.Split(new string[] { "<br>", "</h3>" }, StringSplitOptions.RemoveEmptyEntries);
                bool dataSectionReached = false;
                foreach (string htmlLine in htmlLines)
                {
                    // check if line is data section
                    if (htmlLine.Contains("Measurement Data (panel_brightness_level,R,G,B,X,Y,Z):"))
                    {
                        dataSectionReached = true;
                        continue;
                    }

                    // check for end of data section
                    if (htmlLine.Contains("Go to the Top"))
                        break;

                    if (!dataSectionReached)
                        continue;

                    // read line as data row
                    string[] tokens = htmlLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (7 != tokens.Length)
                        return false;

                    short parsedPanelBrightnessLevel;
                    double parsedDoubleX, parsedDoubleY, parsedDoubleZ;
                    try
                    {
                        // Token 0 is the level; tokens 4 to 6 are X, Y and Z.
                        parsedPanelBrightnessLevel = Convert.ToInt16(tokens[0]);
                        parsedDoubleX = Convert.ToDouble(tokens[4]);
                        parsedDoubleY = Convert.ToDouble(tokens[5]);
                        parsedDoubleZ = Convert.ToDouble(tokens[6]);
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                    tableBacklightLevel.Rows.Add(parsedPanelBrightnessLevel, parsedDoubleX, parsedDoubleY, parsedDoubleZ);
                } 
            }
            return true;
        }

        /// <summary>
        /// Like the grayscale reader, but it keeps only rows whose R, G and B are equal, needs at
        /// least two of them, and divides levels by full scale (2^bits - 1) taken from the report's
        /// bit depth line instead of by the largest level measured.
        /// </summary>
        private bool ReadNativeColorErrorEstimationGrayscaleMeasurementsFromHtml(String htmlDataSourceFile, DataTable tableGrayTracking, DataTable tableGrayNormalized)
        {
            // Get HTML file content from file
            String htmlContent = LANROREX.HtmlContentRetriever.GetContentFromFile(htmlDataSourceFile, HTML_CONTENT_KEY);

            // Track Max X, Y, Z, graph value
            double yMaxGrayscale = 0.0;
            double maxX = 0.0, maxY = 0.0, maxZ = 0.0;

            // Track definable gray level bits count (default to 8-bit)
            int definableGrayLevelBits = 8;

            // Clear current measurement content
            tableGrayTracking.Rows.Clear();
            tableGrayNormalized.Rows.Clear();

            // Read Grayscale Measurement from HTML content
            if (null != htmlContent)
            {
                string[] htmlLines = htmlContent.Split(new string[] { "<br>", "</h3>" }, StringSplitOptions.RemoveEmptyEntries);
                bool dataSectionReached = false;
                foreach (string htmlLine in htmlLines)
                {
                    // Extract test pattern bit depth
                    if (htmlLine.Contains("Test Pattern Bit Depth:"))
                    {
                        // "10-bit" does not contain "8-bit", so the two tests cannot both match; a
                        // depth line with neither keeps the 8-bit default. The line is never
                        // parsed as data.
                        if (htmlLine.Contains("8-bit"))
                        {
                            definableGrayLevelBits = 8;
                        }
                        else if (htmlLine.Contains("10-bit"))
                        {
                            definableGrayLevelBits = 10;
                        }
                        continue;
                    }

                    // check if line is data section
                    if (htmlLine.Contains("Measurement Data (R,G,B,X,Y,Z):"))
                    {
                        dataSectionReached = true;
                        continue;
                    }

                    // check for end of measurement data section
                    if (htmlLine.Contains("GM Data Count:"))
                        break;

                    // skip lines outside the data section and empty lines
                    if (!dataSectionReached || string.IsNullOrWhiteSpace(htmlLine))
                        continue;

                    // Non-gray rows must still have 6 valid fields, or the read fails,
                    // even though they are dropped.
                    string[] tokens;
                    tokens = htmlLine.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (6 != tokens.Length)
                        return false;

                    if (!TryParseRgbXyz(tokens, out short parsedRedInputValue, out short parsedGreenInputValue, out short parsedBlueInputValue,
                            out double parsedDoubleX, out double parsedDoubleY, out double parsedDoubleZ))
                        return false;

                    // Only read grayscale lines (RGB are the same)
                    if (parsedRedInputValue == parsedGreenInputValue &&
                        parsedRedInputValue == parsedBlueInputValue)
                    {
                        // Only gray rows reach this point; colored rows were checked for six
                        // numeric fields and then dropped.
                        double total = parsedDoubleX + parsedDoubleY + parsedDoubleZ;
                        double parsedDoubleXchromaticity;
                        double parsedDoubleYchromaticity;
                        if (0.0 == total)
                        {
                            parsedDoubleXchromaticity = 0.0;
                            parsedDoubleYchromaticity = 0.0;
                        }
                        else
                        {
                            parsedDoubleXchromaticity = parsedDoubleX / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                            parsedDoubleYchromaticity = parsedDoubleY / (parsedDoubleX + parsedDoubleY + parsedDoubleZ);
                        }
                        double parsedDoubleD65XChromaticity = 0.3127;
                        double parsedDoubleD65YChromaticity = 0.3290;

                        tableGrayTracking.Rows.Add(parsedRedInputValue, parsedGreenInputValue, parsedBlueInputValue,
                            parsedDoubleX, parsedDoubleY, parsedDoubleZ,
                            parsedDoubleXchromaticity, parsedDoubleYchromaticity,
                            parsedDoubleD65XChromaticity, parsedDoubleD65YChromaticity);

                        // Track max grayscale
                        double currentGrayscale = parsedGreenInputValue;
                        if (currentGrayscale > yMaxGrayscale)
                            yMaxGrayscale = currentGrayscale;

                        // Track Max XYZ
                        if (parsedDoubleX > maxX)
                            maxX = parsedDoubleX;
                        if (parsedDoubleY > maxY)
                            maxY = parsedDoubleY;
                        if (parsedDoubleZ > maxZ)
                            maxZ = parsedDoubleZ;
                    }
                }

                // Ensure there are at least 2 grayscale values
                if (tableGrayTracking.Rows.Count < 2)
                {
                    // With fewer than two gray rows there is no response to plot, so the read
                    // fails.
                    return false;
                }

                // Sort grayscale from lowest to highest values
                tableGrayTracking.DefaultView.Sort = "Green ASC";

                // Calculate Rec601 Rec709 and sRGB gamma values
                double yMax = Math.Pow(2, definableGrayLevelBits) - 1;
                // Full scale is 255 for 8-bit and 1023 for 10-bit. The loop walks the rows in file
                // order; the view sorts decide the display order.
                for (int tableIndex = 0; tableIndex < tableGrayTracking.Rows.Count; tableIndex++)
                {
                    DataRow row = tableGrayTracking.Rows[tableIndex];

                    // Get the green value with gamma = 1.0
                    short currentGrayscaleInput = (short)row["Green"];
                    // For example, 512/1023 ≈ 0.5005 at 10-bit; a top level measured at 1020 gives
                    // ≈ 0.997, so curves at the top can stay slightly below the measured maximum.
                    double wholeGrayscaleInput = currentGrayscaleInput / yMax;

                    // Calculate gamma gamma+0.1 gamma-0.1 from current normalized grayscale input
                    double yGammaRec601 = Math.Pow(wholeGrayscaleInput, _gammaRec601);
                    double yGammaRec601p0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec601 + 0.1);
                    double yGammaRec601n0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec601 - 0.1);
                    double yGammaRec709 = Math.Pow(wholeGrayscaleInput, _gammaRec709);
                    double yGammaRec709p0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec709 + 0.1);
                    double yGammaRec709n0p1 = Math.Pow(wholeGrayscaleInput, _gammaRec709 - 0.1);
                    double yGammasRGB = Math.Pow(wholeGrayscaleInput, _gammaSrgb);
                    double yGammasRGBp0p1 = Math.Pow(wholeGrayscaleInput, _gammaSrgb + 0.1);
                    double yGammasRGBn0p1 = Math.Pow(wholeGrayscaleInput, _gammaSrgb - 0.1);

                    // Update columns
                    row[_strRec601 + " X"] = yGammaRec601 * maxX;
                    row[_strRec601 + " +0.1 X"] = yGammaRec601p0p1 * maxX;
                    row[_strRec601 + " -0.1 X"] = yGammaRec601n0p1 * maxX;
                    row[_strRec709 + " X"] = yGammaRec709 * maxX;
                    row[_strRec709 + " +0.1 X"] = yGammaRec709p0p1 * maxX;
                    row[_strRec709 + " -0.1 X"] = yGammaRec709n0p1 * maxX;
                    row[_strSrgb + " X"] = yGammasRGB * maxX;
                    row[_strSrgb + " +0.1 X"] = yGammasRGBp0p1 * maxX;
                    row[_strSrgb + " -0.1 X"] = yGammasRGBn0p1 * maxX;

                    row[_strRec601 + " Y"] = yGammaRec601 * maxY;
                    row[_strRec601 + " +0.1 Y"] = yGammaRec601p0p1 * maxY;
                    row[_strRec601 + " -0.1 Y"] = yGammaRec601n0p1 * maxY;
                    row[_strRec709 + " Y"] = yGammaRec709 * maxY;
                    row[_strRec709 + " +0.1 Y"] = yGammaRec709p0p1 * maxY;
                    row[_strRec709 + " -0.1 Y"] = yGammaRec709n0p1 * maxY;
                    row[_strSrgb + " Y"] = yGammasRGB * maxY;
                    row[_strSrgb + " +0.1 Y"] = yGammasRGBp0p1 * maxY;
                    row[_strSrgb + " -0.1 Y"] = yGammasRGBn0p1 * maxY;

                    row[_strRec601 + " Z"] = yGammaRec601 * maxZ;
                    row[_strRec601 + " +0.1 Z"] = yGammaRec601p0p1 * maxZ;
                    row[_strRec601 + " -0.1 Z"] = yGammaRec601n0p1 * maxZ;
                    row[_strRec709 + " Z"] = yGammaRec709 * maxZ;
                    row[_strRec709 + " +0.1 Z"] = yGammaRec709p0p1 * maxZ;
                    row[_strRec709 + " -0.1 Z"] = yGammaRec709n0p1 * maxZ;
                    row[_strSrgb + " Z"] = yGammasRGB * maxZ;
                    row[_strSrgb + " +0.1 Z"] = yGammasRGBp0p1 * maxZ;
                    row[_strSrgb + " -0.1 Z"] = yGammasRGBn0p1 * maxZ;

                    // maxY counts only the gray rows, so the brightest gray has a normalized Y of
                    // 1.
                    double yNormalized = (double)row["Y"] / maxY;
                    tableGrayNormalized.Rows.Add(
                        row["Red"],
                        row["Green"],
                        row["Blue"],
                        yNormalized,
                        yGammaRec601,
                        yGammaRec601p0p1,
                        yGammaRec601n0p1,
                        yGammaRec709,
                        yGammaRec709p0p1,
                        yGammaRec709n0p1,
                        yGammasRGB,
                        yGammasRGBp0p1,
                        yGammasRGBn0p1);
                }

                // Sort grayscale table
                tableGrayNormalized.DefaultView.Sort = "Green ASC";
            }

            return true;
        }

        /// <summary>
        /// Asks for the workspace by running an Intent with action "GET_WORKSPACE", then passes the
        /// result and 0 to LANROREX.PathBldr.DisplayFolderFrom.
        /// </summary>
        private String GetDisplayFolder()
        {
            Intent intent = new Intent();
            intent.Action = "GET_WORKSPACE";
            intent.Run();

            // The as-cast yields null when the data is missing or not a string, and that becomes
            // an empty workspace.
            String workspace = intent.GetData("workspace") as string;
            if (workspace == null)
                workspace = "";

            return LANROREX.PathBldr.DisplayFolderFrom(workspace, 0);
        }

        /// <summary>
        /// Each time the control becomes visible, the folder is read again and Initialize reloads
        /// the default report, which replaces a file picked earlier and resets the dialog folder.
        /// </summary>
        private void PanelResponsePlotControl_V1_VisibleChanged(object sender, System.EventArgs e)
        {
            if (this.Visible)
            {
                _displayFolder = GetDisplayFolder();
                this.Initialize();
            }
        }

        #endregion

        #region Designer methods
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure the base class is disposed even if disposing the
            // components throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.checkBoxAutoAdjust = new System.Windows.Forms.CheckBox();
            this.dataGridViewToneResponse = new System.Windows.Forms.DataGridView();
            this.groupBoxShowPlotLine = new System.Windows.Forms.GroupBox();
            this.checkBoxReferenceGammaForZ = new System.Windows.Forms.CheckBox();
            this.checkBoxReferenceGammaForY = new System.Windows.Forms.CheckBox();
            this.labelReferenceGammaFor = new System.Windows.Forms.Label();
            this.checkBoxShowSeries4 = new System.Windows.Forms.CheckBox();
            this.checkBoxReferenceGammaForX = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSeries3 = new System.Windows.Forms.CheckBox();
            this.comboBoxSelectReferenceGamma = new System.Windows.Forms.ComboBox();
            this.checkBoxReferenceGammaMinus0p1 = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSeries2 = new System.Windows.Forms.CheckBox();
            this.checkBoxShowReferenceGamma = new System.Windows.Forms.CheckBox();
            this.checkBoxShowSeries1 = new System.Windows.Forms.CheckBox();
            this.checkBoxReferenceGammaPlus0p1 = new System.Windows.Forms.CheckBox();
            this.textBoxDataSource = new System.Windows.Forms.TextBox();
            this.labelDataSourceFile = new System.Windows.Forms.Label();
            this.groupBoxPlotSelect = new System.Windows.Forms.GroupBox();
            this.radioButtonSelectPlot1 = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectPlot4 = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectPlot3 = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectPlot2 = new System.Windows.Forms.RadioButton();
            this.buttonSelectFile = new System.Windows.Forms.Button();
            this.labelUserMessage = new System.Windows.Forms.Label();
            this.chartToneResponse = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.checkBoxHighlightOutOfRange = new System.Windows.Forms.CheckBox();
            this.toolTipHighlightOutOfRange = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewToneResponse)).BeginInit();
            this.groupBoxShowPlotLine.SuspendLayout();
            this.groupBoxPlotSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartToneResponse)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxAutoAdjust
            // 
            this.checkBoxAutoAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxAutoAdjust.AutoSize = true;
            this.checkBoxAutoAdjust.ForeColor = System.Drawing.Color.White;
            this.checkBoxAutoAdjust.Location = new System.Drawing.Point(23, 645);
            this.checkBoxAutoAdjust.Name = "checkBoxAutoAdjust";
            this.checkBoxAutoAdjust.Size = new System.Drawing.Size(124, 17);
            this.checkBoxAutoAdjust.TabIndex = 23;
            this.checkBoxAutoAdjust.Text = "Auto Fit Y-Axis Scale";
            this.checkBoxAutoAdjust.UseVisualStyleBackColor = true;
            this.checkBoxAutoAdjust.CheckedChanged += new System.EventHandler(this.checkBoxAutoAdjust_CheckChanged);
            // 
            // dataGridViewToneResponse
            // 
            this.dataGridViewToneResponse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewToneResponse.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewToneResponse.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            this.dataGridViewToneResponse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewToneResponse.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            this.dataGridViewToneResponse.Location = new System.Drawing.Point(441, 519);
            this.dataGridViewToneResponse.Name = "dataGridViewToneResponse";
            this.dataGridViewToneResponse.ReadOnly = true;
            // A read-only grid has no row for new records; Mono adds one unless told, and its
            // AllCells sizing then fails on that row while the columns are being bound.
            this.dataGridViewToneResponse.AllowUserToAddRows = false;
            this.dataGridViewToneResponse.RowHeadersVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            this.dataGridViewToneResponse.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewToneResponse.Size = new System.Drawing.Size(406, 120);
            this.dataGridViewToneResponse.TabIndex = 22;
            // 
            // groupBoxShowPlotLine
            // 
            this.groupBoxShowPlotLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxReferenceGammaForZ);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxReferenceGammaForY);
            this.groupBoxShowPlotLine.Controls.Add(this.labelReferenceGammaFor);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxShowSeries4);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxReferenceGammaForX);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxShowSeries3);
            this.groupBoxShowPlotLine.Controls.Add(this.comboBoxSelectReferenceGamma);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxReferenceGammaMinus0p1);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxShowSeries2);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxShowReferenceGamma);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxShowSeries1);
            this.groupBoxShowPlotLine.Controls.Add(this.checkBoxReferenceGammaPlus0p1);
            this.groupBoxShowPlotLine.ForeColor = System.Drawing.Color.White;
            this.groupBoxShowPlotLine.Location = new System.Drawing.Point(230, 514);
            this.groupBoxShowPlotLine.Name = "groupBoxShowPlotLine";
            this.groupBoxShowPlotLine.Size = new System.Drawing.Size(205, 114);
            this.groupBoxShowPlotLine.TabIndex = 21;
            this.groupBoxShowPlotLine.TabStop = false;
            this.groupBoxShowPlotLine.Text = "Show Plot Line";
            // 
            // checkBoxReferenceGammaForZ
            // 
            this.checkBoxReferenceGammaForZ.AutoSize = true;
            this.checkBoxReferenceGammaForZ.ForeColor = System.Drawing.Color.White;
            this.checkBoxReferenceGammaForZ.Location = new System.Drawing.Point(132, 90);
            this.checkBoxReferenceGammaForZ.Name = "checkBoxReferenceGammaForZ";
            this.checkBoxReferenceGammaForZ.Size = new System.Drawing.Size(33, 17);
            this.checkBoxReferenceGammaForZ.TabIndex = 9;
            this.checkBoxReferenceGammaForZ.Text = "Z";
            this.checkBoxReferenceGammaForZ.UseVisualStyleBackColor = true;
            this.checkBoxReferenceGammaForZ.CheckedChanged += new System.EventHandler(this.checkBoxShowReferenceGammaForXYZ_CheckChanged);
            // 
            // checkBoxReferenceGammaForY
            // 
            this.checkBoxReferenceGammaForY.AutoSize = true;
            this.checkBoxReferenceGammaForY.ForeColor = System.Drawing.Color.White;
            this.checkBoxReferenceGammaForY.Location = new System.Drawing.Point(93, 90);
            this.checkBoxReferenceGammaForY.Name = "checkBoxReferenceGammaForY";
            this.checkBoxReferenceGammaForY.Size = new System.Drawing.Size(33, 17);
            this.checkBoxReferenceGammaForY.TabIndex = 8;
            this.checkBoxReferenceGammaForY.Text = "Y";
            this.checkBoxReferenceGammaForY.UseVisualStyleBackColor = true;
            this.checkBoxReferenceGammaForY.CheckedChanged += new System.EventHandler(this.checkBoxShowReferenceGammaForXYZ_CheckChanged);
            // 
            // labelReferenceGammaFor
            // 
            this.labelReferenceGammaFor.AutoSize = true;
            this.labelReferenceGammaFor.Location = new System.Drawing.Point(29, 91);
            this.labelReferenceGammaFor.Name = "labelReferenceGammaFor";
            this.labelReferenceGammaFor.Size = new System.Drawing.Size(19, 13);
            this.labelReferenceGammaFor.TabIndex = 7;
            this.labelReferenceGammaFor.Text = "for";
            // 
            // checkBoxShowSeries4
            // 
            this.checkBoxShowSeries4.AutoSize = true;
            this.checkBoxShowSeries4.ForeColor = System.Drawing.Color.White;
            this.checkBoxShowSeries4.Location = new System.Drawing.Point(148, 19);
            this.checkBoxShowSeries4.Name = "checkBoxShowSeries4";
            this.checkBoxShowSeries4.Size = new System.Drawing.Size(41, 17);
            this.checkBoxShowSeries4.TabIndex = 3;
            this.checkBoxShowSeries4.Text = "2.2";
            this.checkBoxShowSeries4.UseVisualStyleBackColor = true;
            this.checkBoxShowSeries4.CheckedChanged += new System.EventHandler(this.checkBoxShowSeries4_CheckChanged);
            // 
            // checkBoxReferenceGammaForX
            // 
            this.checkBoxReferenceGammaForX.AutoSize = true;
            this.checkBoxReferenceGammaForX.ForeColor = System.Drawing.Color.White;
            this.checkBoxReferenceGammaForX.Location = new System.Drawing.Point(54, 90);
            this.checkBoxReferenceGammaForX.Name = "checkBoxReferenceGammaForX";
            this.checkBoxReferenceGammaForX.Size = new System.Drawing.Size(33, 17);
            this.checkBoxReferenceGammaForX.TabIndex = 6;
            this.checkBoxReferenceGammaForX.Text = "X";
            this.checkBoxReferenceGammaForX.UseVisualStyleBackColor = true;
            this.checkBoxReferenceGammaForX.CheckedChanged += new System.EventHandler(this.checkBoxShowReferenceGammaForXYZ_CheckChanged);
            // 
            // checkBoxShowSeries3
            // 
            this.checkBoxShowSeries3.AutoSize = true;
            this.checkBoxShowSeries3.ForeColor = System.Drawing.Color.White;
            this.checkBoxShowSeries3.Location = new System.Drawing.Point(96, 19);
            this.checkBoxShowSeries3.Name = "checkBoxShowSeries3";
            this.checkBoxShowSeries3.Size = new System.Drawing.Size(33, 17);
            this.checkBoxShowSeries3.TabIndex = 2;
            this.checkBoxShowSeries3.Text = "Z";
            this.checkBoxShowSeries3.UseVisualStyleBackColor = true;
            this.checkBoxShowSeries3.CheckedChanged += new System.EventHandler(this.checkBoxShowSeries3_CheckChanged);
            // 
            // comboBoxSelectReferenceGamma
            // 
            this.comboBoxSelectReferenceGamma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            this.comboBoxSelectReferenceGamma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectReferenceGamma.ForeColor = System.Drawing.Color.White;
            this.comboBoxSelectReferenceGamma.FormattingEnabled = true;
            this.comboBoxSelectReferenceGamma.Location = new System.Drawing.Point(31, 43);
            this.comboBoxSelectReferenceGamma.Name = "comboBoxSelectReferenceGamma";
            this.comboBoxSelectReferenceGamma.Size = new System.Drawing.Size(133, 21);
            this.comboBoxSelectReferenceGamma.TabIndex = 5;
            this.comboBoxSelectReferenceGamma.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectReferenceGamma_SelectedIndexChanged);
            // 
            // checkBoxReferenceGammaMinus0p1
            // 
            this.checkBoxReferenceGammaMinus0p1.AutoSize = true;
            this.checkBoxReferenceGammaMinus0p1.Location = new System.Drawing.Point(83, 70);
            this.checkBoxReferenceGammaMinus0p1.Name = "checkBoxReferenceGammaMinus0p1";
            this.checkBoxReferenceGammaMinus0p1.Size = new System.Drawing.Size(47, 17);
            this.checkBoxReferenceGammaMinus0p1.TabIndex = 5;
            this.checkBoxReferenceGammaMinus0p1.Text = "- 0.1";
            this.checkBoxReferenceGammaMinus0p1.UseVisualStyleBackColor = true;
            this.checkBoxReferenceGammaMinus0p1.CheckedChanged += new System.EventHandler(this.checkBoxReferenceGammaMinus0p1_CheckChanged);
            // 
            // checkBoxShowSeries2
            // 
            this.checkBoxShowSeries2.AutoSize = true;
            this.checkBoxShowSeries2.ForeColor = System.Drawing.Color.White;
            this.checkBoxShowSeries2.Location = new System.Drawing.Point(52, 20);
            this.checkBoxShowSeries2.Name = "checkBoxShowSeries2";
            this.checkBoxShowSeries2.Size = new System.Drawing.Size(33, 17);
            this.checkBoxShowSeries2.TabIndex = 1;
            this.checkBoxShowSeries2.Text = "Y";
            this.checkBoxShowSeries2.UseVisualStyleBackColor = true;
            this.checkBoxShowSeries2.CheckedChanged += new System.EventHandler(this.checkBoxShowSeries2_CheckChanged);
            // 
            // checkBoxShowReferenceGamma
            // 
            this.checkBoxShowReferenceGamma.AutoSize = true;
            this.checkBoxShowReferenceGamma.Location = new System.Drawing.Point(10, 46);
            this.checkBoxShowReferenceGamma.Name = "checkBoxShowReferenceGamma";
            this.checkBoxShowReferenceGamma.Size = new System.Drawing.Size(15, 14);
            this.checkBoxShowReferenceGamma.TabIndex = 4;
            this.checkBoxShowReferenceGamma.UseVisualStyleBackColor = true;
            this.checkBoxShowReferenceGamma.CheckedChanged += new System.EventHandler(this.checkBoxShowReferenceGamma_CheckChanged);
            // 
            // checkBoxShowSeries1
            // 
            this.checkBoxShowSeries1.AutoSize = true;
            this.checkBoxShowSeries1.ForeColor = System.Drawing.Color.White;
            this.checkBoxShowSeries1.Location = new System.Drawing.Point(10, 20);
            this.checkBoxShowSeries1.Name = "checkBoxShowSeries1";
            this.checkBoxShowSeries1.Size = new System.Drawing.Size(33, 17);
            this.checkBoxShowSeries1.TabIndex = 0;
            this.checkBoxShowSeries1.Text = "X";
            this.checkBoxShowSeries1.UseVisualStyleBackColor = true;
            this.checkBoxShowSeries1.CheckedChanged += new System.EventHandler(this.checkBoxShowSeries1_CheckChanged);
            // 
            // checkBoxReferenceGammaPlus0p1
            // 
            this.checkBoxReferenceGammaPlus0p1.AutoSize = true;
            this.checkBoxReferenceGammaPlus0p1.Location = new System.Drawing.Point(31, 70);
            this.checkBoxReferenceGammaPlus0p1.Name = "checkBoxReferenceGammaPlus0p1";
            this.checkBoxReferenceGammaPlus0p1.Size = new System.Drawing.Size(47, 17);
            this.checkBoxReferenceGammaPlus0p1.TabIndex = 4;
            this.checkBoxReferenceGammaPlus0p1.Text = "+0.1";
            this.checkBoxReferenceGammaPlus0p1.UseVisualStyleBackColor = true;
            this.checkBoxReferenceGammaPlus0p1.CheckedChanged += new System.EventHandler(this.checkBoxReferenceGammaPlus0p1_CheckChanged);
            // 
            // textBoxDataSource
            // 
            this.textBoxDataSource.Location = new System.Drawing.Point(118, 15);
            this.textBoxDataSource.Name = "textBoxDataSource";
            this.textBoxDataSource.ReadOnly = true;
            this.textBoxDataSource.Size = new System.Drawing.Size(496, 20);
            this.textBoxDataSource.TabIndex = 20;
            // 
            // labelDataSourceFile
            // 
            this.labelDataSourceFile.AutoSize = true;
            this.labelDataSourceFile.ForeColor = System.Drawing.Color.White;
            this.labelDataSourceFile.Location = new System.Drawing.Point(23, 18);
            this.labelDataSourceFile.Name = "labelDataSourceFile";
            this.labelDataSourceFile.Size = new System.Drawing.Size(89, 13);
            this.labelDataSourceFile.TabIndex = 19;
            this.labelDataSourceFile.Text = "Data Source File:";
            // 
            // groupBoxPlotSelect
            // 
            this.groupBoxPlotSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxPlotSelect.Controls.Add(this.radioButtonSelectPlot1);
            this.groupBoxPlotSelect.Controls.Add(this.radioButtonSelectPlot4);
            this.groupBoxPlotSelect.Controls.Add(this.radioButtonSelectPlot3);
            this.groupBoxPlotSelect.Controls.Add(this.radioButtonSelectPlot2);
            this.groupBoxPlotSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxPlotSelect.ForeColor = System.Drawing.Color.White;
            this.groupBoxPlotSelect.Location = new System.Drawing.Point(23, 514);
            this.groupBoxPlotSelect.Name = "groupBoxPlotSelect";
            this.groupBoxPlotSelect.Size = new System.Drawing.Size(201, 114);
            this.groupBoxPlotSelect.TabIndex = 17;
            this.groupBoxPlotSelect.TabStop = false;
            this.groupBoxPlotSelect.Text = "Select Plot";
            // 
            // radioButtonSelectPlot1
            // 
            this.radioButtonSelectPlot1.AutoSize = true;
            this.radioButtonSelectPlot1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSelectPlot1.ForeColor = System.Drawing.Color.White;
            this.radioButtonSelectPlot1.Location = new System.Drawing.Point(7, 14);
            this.radioButtonSelectPlot1.Name = "radioButtonSelectPlot1";
            this.radioButtonSelectPlot1.Size = new System.Drawing.Size(179, 17);
            this.radioButtonSelectPlot1.TabIndex = 5;
            this.radioButtonSelectPlot1.TabStop = true;
            this.radioButtonSelectPlot1.Text = "RGB Channels Tone Responses";
            this.radioButtonSelectPlot1.UseVisualStyleBackColor = true;
            this.radioButtonSelectPlot1.CheckedChanged += new System.EventHandler(this.radioButtonSelectPlot_CheckChanged);
            // 
            // radioButtonSelectPlot4
            // 
            this.radioButtonSelectPlot4.AutoSize = true;
            this.radioButtonSelectPlot4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSelectPlot4.ForeColor = System.Drawing.Color.White;
            this.radioButtonSelectPlot4.Location = new System.Drawing.Point(7, 83);
            this.radioButtonSelectPlot4.Name = "radioButtonSelectPlot4";
            this.radioButtonSelectPlot4.Size = new System.Drawing.Size(168, 17);
            this.radioButtonSelectPlot4.TabIndex = 4;
            this.radioButtonSelectPlot4.TabStop = true;
            this.radioButtonSelectPlot4.Text = "Blue Channel XYZ Responses";
            this.radioButtonSelectPlot4.UseVisualStyleBackColor = true;
            this.radioButtonSelectPlot4.CheckedChanged += new System.EventHandler(this.radioButtonSelectPlot_CheckChanged);
            // 
            // radioButtonSelectPlot3
            // 
            this.radioButtonSelectPlot3.AutoSize = true;
            this.radioButtonSelectPlot3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSelectPlot3.ForeColor = System.Drawing.Color.White;
            this.radioButtonSelectPlot3.Location = new System.Drawing.Point(7, 60);
            this.radioButtonSelectPlot3.Name = "radioButtonSelectPlot3";
            this.radioButtonSelectPlot3.Size = new System.Drawing.Size(176, 17);
            this.radioButtonSelectPlot3.TabIndex = 3;
            this.radioButtonSelectPlot3.TabStop = true;
            this.radioButtonSelectPlot3.Text = "Green Channel XYZ Responses";
            this.radioButtonSelectPlot3.UseVisualStyleBackColor = true;
            this.radioButtonSelectPlot3.CheckedChanged += new System.EventHandler(this.radioButtonSelectPlot_CheckChanged);
            // 
            // radioButtonSelectPlot2
            // 
            this.radioButtonSelectPlot2.AutoSize = true;
            this.radioButtonSelectPlot2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSelectPlot2.ForeColor = System.Drawing.Color.White;
            this.radioButtonSelectPlot2.Location = new System.Drawing.Point(7, 37);
            this.radioButtonSelectPlot2.Name = "radioButtonSelectPlot2";
            this.radioButtonSelectPlot2.Size = new System.Drawing.Size(167, 17);
            this.radioButtonSelectPlot2.TabIndex = 2;
            this.radioButtonSelectPlot2.TabStop = true;
            this.radioButtonSelectPlot2.Text = "Red Channel XYZ Responses";
            this.radioButtonSelectPlot2.UseVisualStyleBackColor = true;
            this.radioButtonSelectPlot2.CheckedChanged += new System.EventHandler(this.radioButtonSelectPlot_CheckChanged);
            // 
            // buttonSelectFile
            // 
            this.buttonSelectFile.Location = new System.Drawing.Point(620, 13);
            this.buttonSelectFile.Name = "buttonSelectFile";
            this.buttonSelectFile.Size = new System.Drawing.Size(106, 23);
            this.buttonSelectFile.TabIndex = 16;
            this.buttonSelectFile.Text = "Select Data File";
            this.buttonSelectFile.UseVisualStyleBackColor = true;
            this.buttonSelectFile.Click += new System.EventHandler(this.buttonSelectFile_Click);
            // 
            // labelUserMessage
            // 
            this.labelUserMessage.AutoSize = true;
            this.labelUserMessage.ForeColor = System.Drawing.Color.Red;
            this.labelUserMessage.Location = new System.Drawing.Point(144, 259);
            this.labelUserMessage.Name = "labelUserMessage";
            this.labelUserMessage.Size = new System.Drawing.Size(94, 13);
            this.labelUserMessage.TabIndex = 18;
            this.labelUserMessage.Text = "labelUserMessage";
            // 
            // chartToneResponse
            // 
            this.chartToneResponse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartToneResponse.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.Minimum = 0;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            chartArea1.Name = "ChartArea1";
            this.chartToneResponse.ChartAreas.Add(chartArea1);
            legend1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.Name = "Legend1";
            this.chartToneResponse.Legends.Add(legend1);
            this.chartToneResponse.Location = new System.Drawing.Point(23, 39);
            this.chartToneResponse.Name = "chartToneResponse";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Red;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.LimeGreen;
            series2.Legend = "Legend1";
            series2.Name = "Series2";
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.DeepSkyBlue;
            series3.Legend = "Legend1";
            series3.Name = "Series3";
            series4.BorderWidth = 2;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.LightGray;
            series4.Legend = "Legend1";
            series4.Name = "Series4";
            series5.BorderWidth = 2;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = System.Drawing.Color.Olive;
            series5.Legend = "Legend1";
            series5.Name = "Series5";
            series6.BorderWidth = 2;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = System.Drawing.Color.DarkMagenta;
            series6.Legend = "Legend1";
            series6.Name = "Series6";
            series7.BorderWidth = 2;
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = System.Drawing.Color.Gray;
            series7.Legend = "Legend1";
            series7.Name = "Series7";
            series8.BorderWidth = 2;
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series8.Color = System.Drawing.Color.Gold;
            series8.Legend = "Legend1";
            series8.Name = "Series8";
            series9.BorderWidth = 2;
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series9.Color = System.Drawing.Color.MediumOrchid;
            series9.Legend = "Legend1";
            series9.Name = "Series9";
            series10.BorderWidth = 2;
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series10.Color = System.Drawing.Color.Black;
            series10.Legend = "Legend1";
            series10.Name = "Series10";
            series11.BorderWidth = 2;
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series11.Color = System.Drawing.Color.DarkGoldenrod;
            series11.Legend = "Legend1";
            series11.Name = "Series11";
            series12.BorderWidth = 2;
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series12.Color = System.Drawing.Color.Violet;
            series12.Legend = "Legend1";
            series12.Name = "Series12";
            this.chartToneResponse.Series.Add(series1);
            this.chartToneResponse.Series.Add(series2);
            this.chartToneResponse.Series.Add(series3);
            this.chartToneResponse.Series.Add(series4);
            this.chartToneResponse.Series.Add(series5);
            this.chartToneResponse.Series.Add(series6);
            this.chartToneResponse.Series.Add(series7);
            this.chartToneResponse.Series.Add(series8);
            this.chartToneResponse.Series.Add(series9);
            this.chartToneResponse.Series.Add(series10);
            this.chartToneResponse.Series.Add(series11);
            this.chartToneResponse.Series.Add(series12);
            this.chartToneResponse.Size = new System.Drawing.Size(824, 469);
            this.chartToneResponse.TabIndex = 15;
            this.chartToneResponse.Text = "Tone Response Chart";
            title1.ForeColor = System.Drawing.Color.White;
            title1.Name = "Tone Response Graph";
            this.chartToneResponse.Titles.Add(title1);
            this.chartToneResponse.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleChartMouseMove);
            // 
            // checkBoxHighlightOutOfRange
            // 
            this.checkBoxHighlightOutOfRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxHighlightOutOfRange.AutoSize = true;
            this.checkBoxHighlightOutOfRange.ForeColor = System.Drawing.Color.White;
            this.checkBoxHighlightOutOfRange.Location = new System.Drawing.Point(230, 645);
            this.checkBoxHighlightOutOfRange.Name = "checkBoxHighlightOutOfRange";
            this.checkBoxHighlightOutOfRange.Size = new System.Drawing.Size(136, 17);
            this.checkBoxHighlightOutOfRange.TabIndex = 24;
            this.checkBoxHighlightOutOfRange.Text = "Highlight Out Of Range";
            this.toolTipHighlightOutOfRange.SetToolTip(this.checkBoxHighlightOutOfRange, "Highlights gray levels which fall outside of the selected standard gamma+/-0.1 r" +
                    "ange. Out of range points are shown as red crosses.");
            this.checkBoxHighlightOutOfRange.UseVisualStyleBackColor = true;
            this.checkBoxHighlightOutOfRange.Visible = false;
            this.checkBoxHighlightOutOfRange.CheckedChanged += new System.EventHandler(this.checkBoxShowHighlightOutOfRange_CheckChanged);
            // 
            // PanelResponsePlotControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); ;
            this.Controls.Add(this.checkBoxHighlightOutOfRange);
            this.Controls.Add(this.checkBoxAutoAdjust);
            this.Controls.Add(this.dataGridViewToneResponse);
            this.Controls.Add(this.groupBoxShowPlotLine);
            this.Controls.Add(this.textBoxDataSource);
            this.Controls.Add(this.labelDataSourceFile);
            this.Controls.Add(this.groupBoxPlotSelect);
            this.Controls.Add(this.buttonSelectFile);
            this.Controls.Add(this.labelUserMessage);
            this.Controls.Add(this.chartToneResponse);
            this.Name = "PanelResponsePlotControl_V1";
            this.Size = new System.Drawing.Size(870, 681);
            this.VisibleChanged += new System.EventHandler(this.PanelResponsePlotControl_V1_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewToneResponse)).EndInit();
            this.groupBoxShowPlotLine.ResumeLayout(false);
            this.groupBoxShowPlotLine.PerformLayout();
            this.groupBoxPlotSelect.ResumeLayout(false);
            this.groupBoxPlotSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartToneResponse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        #endregion
        #endregion
        #region Private Fields
        private CheckBox checkBoxAutoAdjust;
        private DataGridView dataGridViewToneResponse;
        private GroupBox groupBoxShowPlotLine;
        private CheckBox checkBoxShowSeries4;
        private CheckBox checkBoxShowSeries3;
        private CheckBox checkBoxShowSeries2;
        private CheckBox checkBoxShowSeries1;
        private TextBox textBoxDataSource;
        private Label labelDataSourceFile;
        private GroupBox groupBoxPlotSelect;
        private RadioButton radioButtonSelectPlot1;
        private RadioButton radioButtonSelectPlot4;
        private RadioButton radioButtonSelectPlot3;
        private RadioButton radioButtonSelectPlot2;
        private Button buttonSelectFile;
        private Label labelUserMessage;
        /// <summary>
        /// Code across the class looks up series "Series1" to "Series12", the chart area
        /// "ChartArea1" and Titles[0] by name or index, so renaming them in the designer breaks
        /// those lookups.
        /// </summary>
        private Chart chartToneResponse;
        private IContainer components;
        private CheckBox checkBoxReferenceGammaMinus0p1;
        private CheckBox checkBoxReferenceGammaPlus0p1;
        /// <summary>
        /// Its item text is used as the prefix of reference column names, so the items must stay
        /// equal to the _str fields.
        /// </summary>
        private ComboBox comboBoxSelectReferenceGamma;
        private CheckBox checkBoxShowReferenceGamma;
        private CheckBox checkBoxReferenceGammaForX;
        private CheckBox checkBoxReferenceGammaForZ;
        private CheckBox checkBoxReferenceGammaForY;
        private Label labelReferenceGammaFor;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Hidden at design time; only SetupChart's normalized Y branch shows it.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxHighlightOutOfRange;
        private System.Windows.Forms.ToolTip toolTipHighlightOutOfRange;
        #endregion
    }
}
