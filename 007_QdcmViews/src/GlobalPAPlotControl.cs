/*
 * Draws four small line charts that preview how a hue, saturation, contrast or brightness
 * adjustment value reshapes a curve. Each chart is bound once to the DefaultView of its own
 * DataTable. The public Refresh methods clear and refill that table and then call DataBind, so
 * each Initialize method must run before its Refresh method for the chart to show anything.
 * Saturation and brightness scale the SVLUT table by the adjustment, contrast scales the CLUT
 * table after normalizing it, and hue is a flat line. The spin box redraws the saturation,
 * contrast and brightness previews together, and the check box switches all four Y axes between
 * automatic and fixed ranges.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataVisualization = System.Windows.Forms.DataVisualization;

namespace QdcmViews
{
    /// <summary>
    /// User control holding the four preview charts, the auto-scale check box and the spin box that
    /// feeds the non-hue previews.
    /// </summary>
    public class GlobalPAPlotControl : UserControl
    {
        private GroupBox groupBoxSaturation;
        private GroupBox groupBoxHue;
        private GroupBox groupBoxContrast;
        private GroupBox groupBoxBrightness;
        private CheckBox checkBoxEnableAutoYAxis;
        private DataVisualization.Charting.Chart chartGlobalPASaturation;
        private DataVisualization.Charting.Chart chartGlobalPAContrast;
        private DataVisualization.Charting.Chart chartGlobalPAHue;
        private DataVisualization.Charting.Chart chartGlobalPABrightness;
        private NumericUpDown numericUpDownTestSCB;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Backing tables for the charts; each is created by its Initialize method and stays null
        /// until then, which the Refresh methods check.
        /// </summary>
        private DataTable _dataTableHue;
        private DataTable _dataTableSaturation;
        private DataTable _dataTableContrast;
        private DataTable _dataTableBrightness;

        // Saturation adjustment lookup table
        private static int[] SVLUT = new int[] 
        { 
            0, 0, 0, 0, 0, 0, 4, 4, 4, 8, 8, 12, 16, 16, 20, 24, 
            28, 28, 32, 36, 40, 44, 48, 52, 56, 60, 68, 72, 76, 80, 
            84, 92, 96, 100, 108, 112, 116, 124, 128, 136, 140, 148, 
            152, 160, 164, 168, 176, 184, 188, 196, 200, 208, 212, 
            220, 224, 232, 236, 244, 248, 256, 260, 268, 272, 280, 
            288, 292, 296, 304, 308, 316, 320, 328, 332, 340, 344, 
            348, 356, 360, 364, 372, 376, 380, 388, 392, 396, 400, 
            404, 412, 416, 420, 424, 428, 432, 436, 440, 444, 448, 
            452, 456, 460, 464, 464, 468, 472, 476, 476, 480, 484, 
            484, 488, 488, 492, 496, 496, 496, 500, 500, 504, 504, 
            504, 508, 508, 508, 508, 508, 508, 508, 508, 512, 508, 
            508, 508, 508, 508, 508, 508, 508, 504, 504, 504, 500, 
            500, 496, 496, 496, 492, 488, 488, 484, 484, 480, 476, 
            476, 472, 468, 464, 464, 460, 456, 452, 448, 444, 440, 
            436, 432, 428, 424, 420, 416, 412, 404, 400, 396, 392, 
            388, 380, 376, 372, 364, 360, 356, 348, 344, 340, 332, 
            328, 320, 316, 308, 304, 296, 292, 288, 280, 272, 268, 
            260, 256, 248, 244, 236, 232, 224, 220, 212, 208, 200, 
            196, 188, 184, 176, 168, 164, 160, 152, 148, 140, 136, 
            128, 124, 116, 112, 108, 100, 96, 92, 84, 80, 76, 72, 
            68, 60, 56, 52, 48, 44, 40, 36, 32, 28, 28, 24, 20, 16, 
            16, 12, 8, 8, 4, 4, 4, 0, 0, 0, 0, 0
        };

        // Contrast adjustment lookup table
        private static int[] CLUT = new int[] 
        { 
            0, -4, -4, -4, -4, -8, -12, -12, -16, -20, -24, -28, -32, 
            -36, -40, -44, -52, -56, -60, -64, -72, -76, -84, -88, -92, 
            -100, -104, -112, -116, -120, -128, -132, -140, -144, -148, 
            -156, -160, -164, -168, -176, -180, -184, -188, -192, -196, 
            -200, -204, -208, -212, -216, -220, -224, -228, -228, -232, 
            -236, -236, -240, -240, -244, -244, -248, -248, -248, -252, 
            -252, -252, -252, -252, -252, -252, -252, -252, -252, 
            -248, -248, -248, -248, -244, -244, -240, -240, -236, -236, 
            -232, -228, -224, -224, -220, -216, -212, -208, -204, -200, 
            -196, -192, -188, -184, -180, -176, -172, -164, -160, -156, 
            -148, -144, -140, -132, -128, -120, -116, -112, -104, -100, 
            -92, -84, -80, -72, -68, -60, -56, -48, -40, -36, -28, -20, 
            -16, -8, -4, 4, 12, 16, 24, 32, 36, 44, 52, 56, 64, 68, 76, 
            84, 88, 96, 100, 108, 112, 120, 124, 132, 136, 144, 148, 152, 
            160, 164, 168, 176, 180, 184, 188, 192, 196, 204, 208, 212, 
            216, 220, 224, 228, 228, 232, 236, 240, 244, 244, 248, 248, 
            252, 256, 256, 260, 260, 260, 264, 264, 264, 268, 268, 268, 
            268, 268, 268, 268, 268, 268, 268, 268, 264, 264, 264, 260, 
            260, 260, 256, 256, 252, 252, 248, 244, 244, 240, 236, 232, 
            228, 228, 224, 220, 216, 212, 208, 204, 200, 192, 188, 184, 
            180, 176, 168, 164, 160, 152, 148, 144, 136, 132, 124, 120, 
            112, 108, 100, 96, 88, 84, 76, 72, 64, 56, 52, 44, 36, 32, 
            24, 16, 12, 4
        };

        public GlobalPAPlotControl()
        {
            try
            {
                // Must come first: every later step reads the controls created here.
                InitializeComponent();

                // Enforce DynamicY for the Global PA plots
                checkBoxEnableAutoYAxis.Checked = true;

                // Hue Adjustment TEST Plot section:
                InitializeHuePlot();
                // Draws a zero adjustment so the chart is not empty at startup; the same pattern
                // follows for the other three charts.
                RefreshHuePlot(0);

                // Saturation Adjustment TEST Plot section:
                InitializeSaturationPlot();
                RefreshSaturationPlot(0);

                // Contrast and Brightness adjustment plots
                InitializeContrastPlot();
                RefreshContrastPlot(0);

                InitializeBrightnessPlot();
                RefreshBrightnessPlot(0);
            }
            catch
            {
                // If any setup step throws, the partly built control is disposed before the
                // exception is rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the component container; the finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                try
                {
                    // The try/finally runs base.Dispose(true) even when disposing the container
                    // throws.
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    // Always allow base to keep its clean-up code
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataVisualization.Charting.ChartArea chartArea12 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.ChartArea chartArea13 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.ChartArea chartArea14 = new DataVisualization.Charting.ChartArea();
            DataVisualization.Charting.ChartArea chartArea15 = new DataVisualization.Charting.ChartArea();
            this.groupBoxSaturation = new GroupBox();
            this.chartGlobalPASaturation = new DataVisualization.Charting.Chart();
            this.groupBoxHue = new GroupBox();
            this.chartGlobalPAHue = new DataVisualization.Charting.Chart();
            this.groupBoxContrast = new GroupBox();
            this.chartGlobalPAContrast = new DataVisualization.Charting.Chart();
            this.groupBoxBrightness = new GroupBox();
            this.chartGlobalPABrightness = new DataVisualization.Charting.Chart();
            this.checkBoxEnableAutoYAxis = new CheckBox();
            this.numericUpDownTestSCB = new NumericUpDown();
            this.groupBoxSaturation.SuspendLayout();
            ((ISupportInitialize)(this.chartGlobalPASaturation)).BeginInit();
            this.groupBoxHue.SuspendLayout();
            ((ISupportInitialize)(this.chartGlobalPAHue)).BeginInit();
            this.groupBoxContrast.SuspendLayout();
            ((ISupportInitialize)(this.chartGlobalPAContrast)).BeginInit();
            this.groupBoxBrightness.SuspendLayout();
            ((ISupportInitialize)(this.chartGlobalPABrightness)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownTestSCB)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSaturation
            // 
            this.groupBoxSaturation.Controls.Add(this.chartGlobalPASaturation);
            this.groupBoxSaturation.Location = new Point(14, 129);
            this.groupBoxSaturation.Name = "groupBoxSaturation";
            this.groupBoxSaturation.Size = new Size(358, 107);
            this.groupBoxSaturation.TabIndex = 16;
            this.groupBoxSaturation.TabStop = false;
            this.groupBoxSaturation.Text = "Saturation/Saturation Adjustment Plot";
            // 
            // chartGlobalPASaturation
            // 
            this.chartGlobalPASaturation.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            chartArea12.AxisX.Interval = 25D;
            chartArea12.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea12.AxisX.Maximum = 100D;
            chartArea12.AxisX.Minimum = 0D;
            chartArea12.AxisX.MinorGrid.LineColor = Color.LightGray;
            chartArea12.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea12.AxisY.MinorGrid.LineColor = Color.LightGray;
            chartArea12.AxisY.Title = "Adj. Value";
            chartArea12.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea12.Name = "ChartArea1";
            this.chartGlobalPASaturation.ChartAreas.Add(chartArea12);
            this.chartGlobalPASaturation.Location = new Point(21, 19);
            this.chartGlobalPASaturation.Name = "chartGlobalPASaturation";
            DataVisualization.Charting.Series series12 = new DataVisualization.Charting.Series();
            series12.BorderWidth = 2;
            series12.ChartArea = "ChartArea1";
            series12.ChartType = DataVisualization.Charting.SeriesChartType.Line;
            series12.Color = Color.Red;
            series12.Name = "Series1";
            this.chartGlobalPASaturation.Series.Add(series12);
            this.chartGlobalPASaturation.Size = new Size(320, 82);
            this.chartGlobalPASaturation.TabIndex = 1;
            this.chartGlobalPASaturation.Text = "chartGlobalPASaturation";
            // 
            // groupBoxHue
            // 
            this.groupBoxHue.Controls.Add(this.chartGlobalPAHue);
            this.groupBoxHue.Location = new Point(13, 16);
            this.groupBoxHue.Name = "groupBoxHue";
            this.groupBoxHue.Size = new Size(358, 107);
            this.groupBoxHue.TabIndex = 15;
            this.groupBoxHue.TabStop = false;
            this.groupBoxHue.Text = "Hue/Hue Adjustment Plot";
            // 
            // chartGlobalPAHue
            // 
            this.chartGlobalPAHue.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            chartArea13.AxisX.Interval = 60D;
            chartArea13.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea13.AxisX.Maximum = 180D;
            chartArea13.AxisX.Minimum = -180D;
            chartArea13.AxisX.MinorGrid.LineColor = Color.LightGray;
            chartArea13.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea13.AxisY.MinorGrid.LineColor = Color.LightGray;
            chartArea13.AxisY.Title = "Adj. Value";
            chartArea13.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea13.Name = "ChartArea1";
            this.chartGlobalPAHue.ChartAreas.Add(chartArea13);
            this.chartGlobalPAHue.Location = new Point(21, 19);
            this.chartGlobalPAHue.Name = "chartGlobalPAHue";
            DataVisualization.Charting.Series series13 = new DataVisualization.Charting.Series();
            series13.BorderWidth = 2;
            series13.ChartArea = "ChartArea1";
            series13.ChartType = DataVisualization.Charting.SeriesChartType.Line;
            series13.Color = Color.Red;
            series13.Name = "Series1";
            this.chartGlobalPAHue.Series.Add(series13);
            this.chartGlobalPAHue.Size = new Size(320, 82);
            this.chartGlobalPAHue.TabIndex = 0;
            this.chartGlobalPAHue.Text = "chartGlobalPAHue";
            // 
            // groupBoxContrast
            // 
            this.groupBoxContrast.Controls.Add(this.chartGlobalPAContrast);
            this.groupBoxContrast.Location = new Point(14, 242);
            this.groupBoxContrast.Name = "groupBoxContrast";
            this.groupBoxContrast.Size = new Size(358, 107);
            this.groupBoxContrast.TabIndex = 17;
            this.groupBoxContrast.TabStop = false;
            this.groupBoxContrast.Text = "Contrast/Brightness Adjustment Plot";
            // 
            // chartGlobalPAContrast
            // 
            this.chartGlobalPAContrast.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            chartArea14.AxisX.Interval = 25D;
            chartArea14.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea14.AxisX.Maximum = 100D;
            chartArea14.AxisX.Minimum = 0D;
            chartArea14.AxisX.MinorGrid.LineColor = Color.LightGray;
            chartArea14.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea14.AxisY.MinorGrid.LineColor = Color.LightGray;
            chartArea14.AxisY.Title = "Adj. Value";
            chartArea14.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea14.Name = "ChartArea1";
            this.chartGlobalPAContrast.ChartAreas.Add(chartArea14);
            this.chartGlobalPAContrast.Location = new Point(21, 19);
            this.chartGlobalPAContrast.Name = "chartGlobalPAContrast";
            DataVisualization.Charting.Series series14 = new DataVisualization.Charting.Series();
            series14.BorderWidth = 2;
            series14.ChartArea = "ChartArea1";
            series14.ChartType = DataVisualization.Charting.SeriesChartType.Line;
            series14.Color = Color.Red;
            series14.Name = "Series1";
            this.chartGlobalPAContrast.Series.Add(series14);
            this.chartGlobalPAContrast.Size = new Size(320, 82);
            this.chartGlobalPAContrast.TabIndex = 2;
            this.chartGlobalPAContrast.Text = "chartGlobalPAContrast";
            // 
            // groupBoxBrightness
            // 
            this.groupBoxBrightness.Controls.Add(this.chartGlobalPABrightness);
            this.groupBoxBrightness.Location = new Point(13, 355);
            this.groupBoxBrightness.Name = "groupBoxBrightness";
            this.groupBoxBrightness.Size = new Size(358, 107);
            this.groupBoxBrightness.TabIndex = 19;
            this.groupBoxBrightness.TabStop = false;
            this.groupBoxBrightness.Text = "Brightness/Brightness Adjustment Plot";
            // 
            // chartGlobalPABrightness
            // 
            this.chartGlobalPABrightness.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            chartArea15.AxisX.Interval = 25D;
            chartArea15.AxisX.MajorGrid.LineColor = Color.LightGray;
            chartArea15.AxisX.Maximum = 100D;
            chartArea15.AxisX.Minimum = 0D;
            chartArea15.AxisX.MinorGrid.LineColor = Color.LightGray;
            chartArea15.AxisY.MajorGrid.LineColor = Color.LightGray;
            chartArea15.AxisY.MinorGrid.LineColor = Color.LightGray;
            chartArea15.AxisY.Title = "Adj. Value";
            chartArea15.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            chartArea15.Name = "ChartArea1";
            this.chartGlobalPABrightness.ChartAreas.Add(chartArea15);
            this.chartGlobalPABrightness.Location = new Point(21, 19);
            this.chartGlobalPABrightness.Name = "chartGlobalPABrightness";
            DataVisualization.Charting.Series series15 = new DataVisualization.Charting.Series();
            series15.BorderWidth = 2;
            series15.ChartArea = "ChartArea1";
            series15.ChartType = DataVisualization.Charting.SeriesChartType.Line;
            series15.Color = Color.Red;
            series15.Name = "Series1";
            this.chartGlobalPABrightness.Series.Add(series15);
            this.chartGlobalPABrightness.Size = new Size(320, 82);
            this.chartGlobalPABrightness.TabIndex = 2;
            this.chartGlobalPABrightness.Text = "chartGlobalPABrightness";
            // 
            // checkBoxEnableAutoYAxis
            // 
            this.checkBoxEnableAutoYAxis.AutoSize = true;
            this.checkBoxEnableAutoYAxis.Location = new Point(14, 468);
            this.checkBoxEnableAutoYAxis.Name = "checkBoxEnableAutoYAxis";
            this.checkBoxEnableAutoYAxis.Size = new Size(142, 17);
            this.checkBoxEnableAutoYAxis.TabIndex = 18;
            this.checkBoxEnableAutoYAxis.Text = "Auto Adjust Y-Axis Scale";
            this.checkBoxEnableAutoYAxis.UseVisualStyleBackColor = true;
            this.checkBoxEnableAutoYAxis.CheckedChanged += new System.EventHandler(this.checkBoxEnableAutoYAxis_CheckChanged);
            // 
            // numericUpDownTestSCB
            // 
            this.numericUpDownTestSCB.Location = new Point(418, 242);
            this.numericUpDownTestSCB.Name = "numericUpDownTestSCB";
            this.numericUpDownTestSCB.Size = new Size(120, 20);
            this.numericUpDownTestSCB.TabIndex = 20;
            this.numericUpDownTestSCB.ValueChanged += new System.EventHandler(this.numericUpDownTestSCB_ValueChanged);
            // 
            // GlobalPAPlotControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownTestSCB);
            this.Controls.Add(this.groupBoxSaturation);
            this.Controls.Add(this.groupBoxHue);
            this.Controls.Add(this.groupBoxContrast);
            this.Controls.Add(this.groupBoxBrightness);
            this.Controls.Add(this.checkBoxEnableAutoYAxis);
            this.Name = "GlobalPAPlotControl";
            this.Size = new Size(629, 495);
            this.groupBoxSaturation.ResumeLayout(false);
            ((ISupportInitialize)(this.chartGlobalPASaturation)).EndInit();
            this.groupBoxHue.ResumeLayout(false);
            ((ISupportInitialize)(this.chartGlobalPAHue)).EndInit();
            this.groupBoxContrast.ResumeLayout(false);
            ((ISupportInitialize)(this.chartGlobalPAContrast)).EndInit();
            this.groupBoxBrightness.ResumeLayout(false);
            ((ISupportInitialize)(this.chartGlobalPABrightness)).EndInit();
            ((ISupportInitialize)(this.numericUpDownTestSCB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Switches all four Y axes between the fixed ranges below and automatic scaling, setting
        /// Minimum and Maximum in pairs so both ends of each axis change together.
        /// </summary>
        private void checkBoxEnableAutoYAxis_CheckChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEnableAutoYAxis.Checked == false)
            {
                // Apply manual Y Axis scales
                this.chartGlobalPAHue.ChartAreas["ChartArea1"].AxisY.Minimum = -180.0;
                this.chartGlobalPAHue.ChartAreas["ChartArea1"].AxisY.Maximum = 180.0;

                this.chartGlobalPASaturation.ChartAreas["ChartArea1"].AxisY.Minimum = -50.0;
                this.chartGlobalPASaturation.ChartAreas["ChartArea1"].AxisY.Maximum = 100.0;

                this.chartGlobalPAContrast.ChartAreas["ChartArea1"].AxisY.Minimum = -50.0;
                this.chartGlobalPAContrast.ChartAreas["ChartArea1"].AxisY.Maximum = 50.0;

                this.chartGlobalPABrightness.ChartAreas["ChartArea1"].AxisY.Minimum = -100.0;
                this.chartGlobalPABrightness.ChartAreas["ChartArea1"].AxisY.Maximum = 100.0;
            }
            else
            {
                // Enable auto-scaling the Y Axis
                this.chartGlobalPAHue.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;
                this.chartGlobalPAHue.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;

                this.chartGlobalPASaturation.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;
                this.chartGlobalPASaturation.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;

                this.chartGlobalPAContrast.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;
                this.chartGlobalPAContrast.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;

                this.chartGlobalPABrightness.ChartAreas["ChartArea1"].AxisY.Minimum = Double.NaN;
                this.chartGlobalPABrightness.ChartAreas["ChartArea1"].AxisY.Maximum = Double.NaN;
            }
        }


        /// <summary>
        /// Creates the hue table with integer columns and binds it to the chart through its
        /// DefaultView, mapping the series X and Y to the column names.
        /// </summary>
        private void InitializeHuePlot()
        {
            _dataTableHue = new DataTable();
            _dataTableHue.Columns.Add("XDegrees", typeof(int));
            _dataTableHue.Columns.Add("YHueAdjustmentValue", typeof(int));

            this.chartGlobalPAHue.DataSource = _dataTableHue.DefaultView;
            // These member names must match the column names added above, or DataBind will not
            // find them.
            this.chartGlobalPAHue.Series["Series1"].XValueMember = "XDegrees";
            this.chartGlobalPAHue.Series["Series1"].YValueMembers = "YHueAdjustmentValue";
        }// END InitializeHuePlot() method

        /// <summary>
        /// Same binding pattern as hue, but with double columns because the saturation curve yields
        /// fractional values.
        /// </summary>
        private void InitializeSaturationPlot()
        {
            _dataTableSaturation = new DataTable();
            _dataTableSaturation.Columns.Add("X", typeof(double));
            _dataTableSaturation.Columns.Add("YSaturationAdjustmentValue", typeof(double));

            this.chartGlobalPASaturation.DataSource = _dataTableSaturation.DefaultView;
            this.chartGlobalPASaturation.Series["Series1"].XValueMember = "X";
            this.chartGlobalPASaturation.Series["Series1"].YValueMembers = "YSaturationAdjustmentValue";
        }// END InitializeSaturationPlot() method

        /// <summary>
        /// Same binding pattern for the contrast curve, with double columns.
        /// </summary>
        private void InitializeContrastPlot()
        {
            _dataTableContrast = new DataTable();
            _dataTableContrast.Columns.Add("X", typeof(double));
            _dataTableContrast.Columns.Add("YContrastAdjustmentValue", typeof(double));

            this.chartGlobalPAContrast.DataSource = _dataTableContrast.DefaultView;
            this.chartGlobalPAContrast.Series["Series1"].XValueMember = "X";
            this.chartGlobalPAContrast.Series["Series1"].YValueMembers = "YContrastAdjustmentValue";
        }// END InitializeContrastPlot() method

        /// <summary>
        /// Same binding pattern for the brightness curve, with double columns.
        /// </summary>
        private void InitializeBrightnessPlot()
        {
            _dataTableBrightness = new DataTable();
            _dataTableBrightness.Columns.Add("X", typeof(double));
            _dataTableBrightness.Columns.Add("YBrightnessAdjustmentValue", typeof(double));

            this.chartGlobalPABrightness.DataSource = _dataTableBrightness.DefaultView;
            this.chartGlobalPABrightness.Series["Series1"].XValueMember = "X";
            this.chartGlobalPABrightness.Series["Series1"].YValueMembers = "YBrightnessAdjustmentValue";
        }// END InitializeBrightnessPlot() method

        /// <summary>
        /// One spin box value drives three previews; hue is not redrawn here and only changes
        /// through RefreshHuePlot.
        /// </summary>
        private void numericUpDownTestSCB_ValueChanged(object sender, EventArgs e)
        {
            // The spin box has no range or decimal places set, so it keeps the NumericUpDown
            // defaults of whole numbers from 0 to 100.
            int satadj = Convert.ToInt32(numericUpDownTestSCB.Value);

            this.RefreshSaturationPlot(satadj);
            this.RefreshContrastPlot(satadj);
            this.RefreshBrightnessPlot(satadj);
        }

        /// <summary>
        /// Draws a horizontal line at hueAdj across the whole -180 to 180 X range using only two
        /// points.
        /// </summary>
        public void RefreshHuePlot(int hueAdj)
        {
            DataTable plotTable = null;
            plotTable = _dataTableHue;

            // Before InitializeHuePlot has run the table is null and the call does nothing.
            if (plotTable != null)
            {
                // Old rows are cleared first so each call replaces the curve rather than appending
                // to it.
                plotTable.Rows.Clear();
                plotTable.Rows.Add(new object[] { -180, hueAdj });
                plotTable.Rows.Add(new object[] { 180, hueAdj });
                this.chartGlobalPAHue.DataBind();
            }
        }// END RefreshHuePlot() method

        /// <summary>
        /// Rebuilds the saturation curve with one point per SVLUT entry, scaled linearly by satAdj.
        /// </summary>
        public void RefreshSaturationPlot(int satAdj)
        {
            DataTable plotTable = null;
            plotTable = _dataTableSaturation;

            if (plotTable != null)
            {
                plotTable.Rows.Clear();
                for (int i = 0; i < SVLUT.Length; i++)
                {
                    // X spreads the table indexes over 0 to 100; the last point lands just below
                    // 100 because i never reaches Length.
                    double tmp_x = (double)i / SVLUT.Length * 100.0;
                    // Example: the peak entry 512 with satAdj 10 gives 512 * 1280 / 65536 = 10, so
                    // the top of the curve equals satAdj and entries of 0 stay at 0.
                    double tmp_y = SVLUT[i] * (satAdj * 64.0 * 2.0) / 65536.0;
                    plotTable.Rows.Add(new object[] { tmp_x, tmp_y });
                }

                this.chartGlobalPASaturation.DataBind();
            }
        }// END RefreshSaturationPlot() method

        /// <summary>
        /// Rebuilds the contrast curve from CLUT, normalized so its highest point equals half of
        /// contrastAdj.
        /// </summary>
        public void RefreshContrastPlot(int contrastAdj)
        {
            DataTable plotTable = null;
            plotTable = _dataTableContrast;

            if (plotTable != null)
            {
                plotTable.Rows.Clear();

                // The first pass finds the largest CLUT value as it would be scaled for an
                // adjustment of 100.
                double maxY = 0;
                for (int i = 0; i < CLUT.Length; i++)
                {
                    // Example: the largest entry 268 gives 268 * 6400 / 65536, about 26.17, which
                    // becomes maxY.
                    double tmp_y = CLUT[i] * 100 * 64 / 65536.0;

                    if (tmp_y > maxY)
                        maxY = tmp_y;
                }

                // With maxY about 26.17 this is about 1.91; maxY is positive here because CLUT
                // holds positive entries.
                double scaleFactor = 50 / maxY;

                for (int i = 0; i < CLUT.Length; i++)
                {
                    double tmp_x = (double)i / CLUT.Length * 100.0;

                    // Example: for entry 268 and contrastAdj 100 this gives 268 * 6400 * 1.91 /
                    // 65536, about 50, so the peak is contrastAdj / 2. Negative CLUT entries dip
                    // below zero by the same factor.
                    double tmp_y = CLUT[i] * (contrastAdj * 64.0 * scaleFactor) / 65536.0;

                    plotTable.Rows.Add(new object[] { tmp_x, tmp_y });
                }

                this.chartGlobalPAContrast.DataBind();
            }
        }// END RefreshContrastPlot() method

        /// <summary>
        /// Builds the brightness curve with the same SVLUT table and scaling as the saturation
        /// curve, so for equal inputs the two charts show the same shape and values.
        /// </summary>
        public void RefreshBrightnessPlot(int brightnessAdj)
        {
            DataTable plotTable = null;
            plotTable = _dataTableBrightness;

            if (plotTable != null)
            {
                plotTable.Rows.Clear();
                for (int i = 0; i < SVLUT.Length; i++)
                {
                    double tmp_x = (double)i / SVLUT.Length * 100.0;
                    // As with saturation, the peak entry 512 maps exactly to brightnessAdj, for
                    // example 512 * 2560 / 65536 = 20 when brightnessAdj is 20.
                    double tmp_y = SVLUT[i] * (brightnessAdj * 64.0 * 2.0) / 65536.0;
                    plotTable.Rows.Add(new object[] { tmp_x, tmp_y });
                }

                this.chartGlobalPABrightness.DataBind();
            }
        }// END RefreshBrightnessPlot() method

        #endregion
    }
}
