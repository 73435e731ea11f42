namespace QdcmViews
{
    public partial class MultiZonePAControl_V2
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaChartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesFreedrawHue = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotationOnLineChartHS2 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaChartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendLegend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesFreedrawSaturation = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotationOnLineChartHS1 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaChartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legendLegend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Legend legendLegend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesFreedrawBrightness = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotationOnLineChartBS = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaSaturationVsSaturation = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesSaturationVsSaturation = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title titleHueVsHueChartTitle = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaBrightnessVsBrightness = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesBrightnessVsBrightness = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title titleHueVsHueChartTitle1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiZonePAControl_V2));
            System.Windows.Forms.GroupBox groupBoxSaturationRange = new System.Windows.Forms.GroupBox();
            this.numericUpDownSaturationRangeOffset = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSaturationRangeMax = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.TextBox textBoxSaturationRangeOffset = new System.Windows.Forms.TextBox();
            System.Windows.Forms.TextBox textBoxSaturationRangeMax = new System.Windows.Forms.TextBox();
            this.numericUpDownSaturationRangeMin = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.TextBox textBoxSaturationRangeMin = new System.Windows.Forms.TextBox();
            System.Windows.Forms.GroupBox groupBoxBrightnessRange = new System.Windows.Forms.GroupBox();
            this.numericUpDownBrightnessRangeOffset = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.TextBox textBoxBrightnessRangeOffset = new System.Windows.Forms.TextBox();
            this.numericUpDownBrightnessRangeMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightnessRangeMin = new System.Windows.Forms.NumericUpDown();
            this.textBoxBrightnessRangeMax = new System.Windows.Forms.TextBox();
            System.Windows.Forms.TextBox textBoxBrightnessRangeMin = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelViewAdjusterArea = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelFreedrawCharts = new System.Windows.Forms.TableLayoutPanel();
            this.chartBrightnessFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartSaturationFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartHueFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanelTrapezoidPlots = new System.Windows.Forms.TableLayoutPanel();
            this.chartSixZoneSatSat = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartSixZoneBriBri = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanelControls = new System.Windows.Forms.TableLayoutPanel();
            this.panelHue = new System.Windows.Forms.Panel();
            this.groupBoxControlPointsImportExport = new System.Windows.Forms.GroupBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.groupBoxHueZoomAxis = new System.Windows.Forms.GroupBox();
            this.labelHueTo = new System.Windows.Forms.Label();
            this.labelHueX = new System.Windows.Forms.Label();
            this.numericUpDownHueXAxisMin = new System.Windows.Forms.NumericUpDown();
            this.labelHueY = new System.Windows.Forms.Label();
            this.numericUpDownHueXAxisMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHueAxis = new System.Windows.Forms.NumericUpDown();
            this.buttonToggleAll = new System.Windows.Forms.Button();
            this.buttonToggleHue = new System.Windows.Forms.Button();
            this.buttonResetHue = new System.Windows.Forms.Button();
            this.panelSaturation = new System.Windows.Forms.Panel();
            this.groupBoxSaturationThresholdSoftEdge = new System.Windows.Forms.GroupBox();
            this.checkBoxSaturationThresholdSoftEdgeRight = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturationThresholdSoftEdgeLeft = new System.Windows.Forms.CheckBox();
            this.groupBoxSaturationZoomAxis = new System.Windows.Forms.GroupBox();
            this.labelSaturationTo = new System.Windows.Forms.Label();
            this.labelSaturationX = new System.Windows.Forms.Label();
            this.numericUpDownSaturationAxis = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSaturationXAxisMin = new System.Windows.Forms.NumericUpDown();
            this.labelSaturationY = new System.Windows.Forms.Label();
            this.numericUpDownSaturationXAxisMax = new System.Windows.Forms.NumericUpDown();
            this.buttonToggleSaturation = new System.Windows.Forms.Button();
            this.buttonResetSaturation = new System.Windows.Forms.Button();
            this.panelBrightness = new System.Windows.Forms.Panel();
            this.groupBoxBrightnessThresholdSoftEdge = new System.Windows.Forms.GroupBox();
            this.checkBoxBrightnessThresholdSoftEdgeRight = new System.Windows.Forms.CheckBox();
            this.checkBoxBrightnessThresholdSoftEdgeLeft = new System.Windows.Forms.CheckBox();
            this.groupBoxBrightnessZoomAxis = new System.Windows.Forms.GroupBox();
            this.labelBrightnessTo = new System.Windows.Forms.Label();
            this.labelBrightnessX = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessAxis = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightnessXAxisMin = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessY = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessXAxisMax = new System.Windows.Forms.NumericUpDown();
            this.buttonToggleBrightness = new System.Windows.Forms.Button();
            this.buttonResetBrightness = new System.Windows.Forms.Button();
            this.panelAddControlPointsByCoordinates = new System.Windows.Forms.Panel();
            this.tabControlOtherFeatures = new System.Windows.Forms.TabControl();
            this.tabPageEnterControlPoints = new System.Windows.Forms.TabPage();
            this.textBoxAddControlPointsByCoordinatesIntructions = new System.Windows.Forms.TextBox();
            this.buttonAddControlPointsNewData = new System.Windows.Forms.Button();
            this.labelAddControlPointsByCoordinates = new System.Windows.Forms.Label();
            this.textBoxSaturation = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBrightness = new System.Windows.Forms.TextBox();
            this.buttonAddControlPointsAppend = new System.Windows.Forms.Button();
            this.textBoxHue = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageFrameCapture = new System.Windows.Forms.TabPage();
            this.labelFrameCapXAxisZoomRange = new System.Windows.Forms.Label();
            this.numericUpDownFrameCapXAxisZoomRange = new System.Windows.Forms.NumericUpDown();
            this.groupBoxFrameCapAddControlPoint = new System.Windows.Forms.GroupBox();
            this.numericUpDownFrameCapAddControlPointHueY = new System.Windows.Forms.NumericUpDown();
            this.buttonFrameCapAddControlPointBrightness = new System.Windows.Forms.Button();
            this.labelFrameCapAddControlPointHue = new System.Windows.Forms.Label();
            this.textBoxFrameCapAddControlPointBrightnessX = new System.Windows.Forms.TextBox();
            this.textBoxFrameCapAddControlPointHueX = new System.Windows.Forms.TextBox();
            this.labelFrameCapAddControlPointBrightness = new System.Windows.Forms.Label();
            this.buttonFrameCapAddControlPointHue = new System.Windows.Forms.Button();
            this.numericUpDownFrameCapAddControlPointBrightnessY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFrameCapAddControlPointSaturationY = new System.Windows.Forms.NumericUpDown();
            this.buttonFrameCapAddControlPointSaturation = new System.Windows.Forms.Button();
            this.labelFrameCapAddControlPointSaturation = new System.Windows.Forms.Label();
            this.textBoxFrameCapAddControlPointSaturationX = new System.Windows.Forms.TextBox();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelTitleHelpMsg2 = new System.Windows.Forms.Label();
            this.labelTitleHelpMsg = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelParent = new System.Windows.Forms.TableLayoutPanel();
            this.labelFrameCaptureNewLocationMsg = new System.Windows.Forms.Label();
            groupBoxSaturationRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMin)).BeginInit();
            groupBoxBrightnessRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).BeginInit();
            this.tableLayoutPanelViewAdjusterArea.SuspendLayout();
            this.tableLayoutPanelFreedrawCharts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartBrightnessFreedraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSaturationFreedraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHueFreedraw)).BeginInit();
            this.tableLayoutPanelTrapezoidPlots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartSixZoneSatSat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSixZoneBriBri)).BeginInit();
            this.tableLayoutPanelControls.SuspendLayout();
            this.panelHue.SuspendLayout();
            this.groupBoxControlPointsImportExport.SuspendLayout();
            this.groupBoxHueZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAxis)).BeginInit();
            this.panelSaturation.SuspendLayout();
            this.groupBoxSaturationThresholdSoftEdge.SuspendLayout();
            this.groupBoxSaturationZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMax)).BeginInit();
            this.panelBrightness.SuspendLayout();
            this.groupBoxBrightnessThresholdSoftEdge.SuspendLayout();
            this.groupBoxBrightnessZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMax)).BeginInit();
            this.panelAddControlPointsByCoordinates.SuspendLayout();
            this.tabControlOtherFeatures.SuspendLayout();
            this.tabPageEnterControlPoints.SuspendLayout();
            this.tabPageFrameCapture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapXAxisZoomRange)).BeginInit();
            this.groupBoxFrameCapAddControlPoint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointHueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointBrightnessY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointSaturationY)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanelParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSaturationRange
            // 
            groupBoxSaturationRange.Controls.Add(this.numericUpDownSaturationRangeOffset);
            groupBoxSaturationRange.Controls.Add(this.numericUpDownSaturationRangeMax);
            groupBoxSaturationRange.Controls.Add(textBoxSaturationRangeOffset);
            groupBoxSaturationRange.Controls.Add(textBoxSaturationRangeMax);
            groupBoxSaturationRange.Controls.Add(this.numericUpDownSaturationRangeMin);
            groupBoxSaturationRange.Controls.Add(textBoxSaturationRangeMin);
            groupBoxSaturationRange.ForeColor = System.Drawing.Color.White;
            groupBoxSaturationRange.Location = new System.Drawing.Point(7, 0);
            groupBoxSaturationRange.Margin = new System.Windows.Forms.Padding(2);
            groupBoxSaturationRange.Name = "groupBoxSaturationRange";
            groupBoxSaturationRange.Padding = new System.Windows.Forms.Padding(2);
            groupBoxSaturationRange.Size = new System.Drawing.Size(104, 84);
            groupBoxSaturationRange.TabIndex = 93;
            groupBoxSaturationRange.TabStop = false;
            groupBoxSaturationRange.Text = "Saturation Range";
            // 
            // numericUpDownSaturationRangeOffset
            // 
            this.numericUpDownSaturationRangeOffset.Location = new System.Drawing.Point(9, 16);
            this.numericUpDownSaturationRangeOffset.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownSaturationRangeOffset.Name = "numericUpDownSaturationRangeOffset";
            this.numericUpDownSaturationRangeOffset.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownSaturationRangeOffset.TabIndex = 110;
            this.numericUpDownSaturationRangeOffset.ValueChanged += new System.EventHandler(this.numericUpDownSaturationRangeOffset_ValueChanged);
            // 
            // numericUpDownSaturationRangeMax
            // 
            this.numericUpDownSaturationRangeMax.Location = new System.Drawing.Point(9, 58);
            this.numericUpDownSaturationRangeMax.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownSaturationRangeMax.Name = "numericUpDownSaturationRangeMax";
            this.numericUpDownSaturationRangeMax.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownSaturationRangeMax.TabIndex = 108;
            this.numericUpDownSaturationRangeMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSaturationRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownSaturationRangeMax_ValueChanged);
            // 
            // textBoxSaturationRangeOffset
            // 
            textBoxSaturationRangeOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            textBoxSaturationRangeOffset.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxSaturationRangeOffset.ForeColor = System.Drawing.Color.White;
            textBoxSaturationRangeOffset.Location = new System.Drawing.Point(52, 18);
            textBoxSaturationRangeOffset.Margin = new System.Windows.Forms.Padding(2);
            textBoxSaturationRangeOffset.Name = "textBoxSaturationRangeOffset";
            textBoxSaturationRangeOffset.ReadOnly = true;
            textBoxSaturationRangeOffset.Size = new System.Drawing.Size(39, 13);
            textBoxSaturationRangeOffset.TabIndex = 109;
            textBoxSaturationRangeOffset.Text = "Offset";
            // 
            // textBoxSaturationRangeMax
            // 
            textBoxSaturationRangeMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            textBoxSaturationRangeMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxSaturationRangeMax.ForeColor = System.Drawing.Color.White;
            textBoxSaturationRangeMax.Location = new System.Drawing.Point(52, 60);
            textBoxSaturationRangeMax.Margin = new System.Windows.Forms.Padding(2);
            textBoxSaturationRangeMax.Name = "textBoxSaturationRangeMax";
            textBoxSaturationRangeMax.ReadOnly = true;
            textBoxSaturationRangeMax.Size = new System.Drawing.Size(39, 13);
            textBoxSaturationRangeMax.TabIndex = 107;
            textBoxSaturationRangeMax.Text = "Max";
            // 
            // numericUpDownSaturationRangeMin
            // 
            this.numericUpDownSaturationRangeMin.Location = new System.Drawing.Point(9, 37);
            this.numericUpDownSaturationRangeMin.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownSaturationRangeMin.Name = "numericUpDownSaturationRangeMin";
            this.numericUpDownSaturationRangeMin.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownSaturationRangeMin.TabIndex = 106;
            this.numericUpDownSaturationRangeMin.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSaturationRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownSaturationRangeMin_ValueChanged);
            // 
            // textBoxSaturationRangeMin
            // 
            textBoxSaturationRangeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            textBoxSaturationRangeMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxSaturationRangeMin.ForeColor = System.Drawing.Color.White;
            textBoxSaturationRangeMin.Location = new System.Drawing.Point(52, 39);
            textBoxSaturationRangeMin.Margin = new System.Windows.Forms.Padding(2);
            textBoxSaturationRangeMin.Name = "textBoxSaturationRangeMin";
            textBoxSaturationRangeMin.ReadOnly = true;
            textBoxSaturationRangeMin.Size = new System.Drawing.Size(39, 13);
            textBoxSaturationRangeMin.TabIndex = 89;
            textBoxSaturationRangeMin.Text = "Min";
            // 
            // groupBoxBrightnessRange
            // 
            groupBoxBrightnessRange.Controls.Add(this.numericUpDownBrightnessRangeOffset);
            groupBoxBrightnessRange.Controls.Add(textBoxBrightnessRangeOffset);
            groupBoxBrightnessRange.Controls.Add(this.numericUpDownBrightnessRangeMax);
            groupBoxBrightnessRange.Controls.Add(this.numericUpDownBrightnessRangeMin);
            groupBoxBrightnessRange.Controls.Add(this.textBoxBrightnessRangeMax);
            groupBoxBrightnessRange.Controls.Add(textBoxBrightnessRangeMin);
            groupBoxBrightnessRange.ForeColor = System.Drawing.Color.White;
            groupBoxBrightnessRange.Location = new System.Drawing.Point(7, 0);
            groupBoxBrightnessRange.Margin = new System.Windows.Forms.Padding(2);
            groupBoxBrightnessRange.Name = "groupBoxBrightnessRange";
            groupBoxBrightnessRange.Padding = new System.Windows.Forms.Padding(2);
            groupBoxBrightnessRange.Size = new System.Drawing.Size(105, 84);
            groupBoxBrightnessRange.TabIndex = 94;
            groupBoxBrightnessRange.TabStop = false;
            groupBoxBrightnessRange.Text = "Brightness Range";
            // 
            // numericUpDownBrightnessRangeOffset
            // 
            this.numericUpDownBrightnessRangeOffset.Location = new System.Drawing.Point(10, 16);
            this.numericUpDownBrightnessRangeOffset.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownBrightnessRangeOffset.Name = "numericUpDownBrightnessRangeOffset";
            this.numericUpDownBrightnessRangeOffset.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownBrightnessRangeOffset.TabIndex = 108;
            this.numericUpDownBrightnessRangeOffset.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeOffset_ValueChanged);
            // 
            // textBoxBrightnessRangeOffset
            // 
            textBoxBrightnessRangeOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            textBoxBrightnessRangeOffset.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxBrightnessRangeOffset.ForeColor = System.Drawing.Color.White;
            textBoxBrightnessRangeOffset.Location = new System.Drawing.Point(52, 19);
            textBoxBrightnessRangeOffset.Margin = new System.Windows.Forms.Padding(2);
            textBoxBrightnessRangeOffset.Name = "textBoxBrightnessRangeOffset";
            textBoxBrightnessRangeOffset.ReadOnly = true;
            textBoxBrightnessRangeOffset.Size = new System.Drawing.Size(39, 13);
            textBoxBrightnessRangeOffset.TabIndex = 107;
            textBoxBrightnessRangeOffset.Text = "Offset";
            // 
            // numericUpDownBrightnessRangeMax
            // 
            this.numericUpDownBrightnessRangeMax.Location = new System.Drawing.Point(10, 58);
            this.numericUpDownBrightnessRangeMax.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownBrightnessRangeMax.Name = "numericUpDownBrightnessRangeMax";
            this.numericUpDownBrightnessRangeMax.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownBrightnessRangeMax.TabIndex = 106;
            this.numericUpDownBrightnessRangeMax.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownBrightnessRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeMax_ValueChanged);
            // 
            // numericUpDownBrightnessRangeMin
            // 
            this.numericUpDownBrightnessRangeMin.Location = new System.Drawing.Point(10, 37);
            this.numericUpDownBrightnessRangeMin.Margin = new System.Windows.Forms.Padding(2);
            this.numericUpDownBrightnessRangeMin.Name = "numericUpDownBrightnessRangeMin";
            this.numericUpDownBrightnessRangeMin.Size = new System.Drawing.Size(38, 20);
            this.numericUpDownBrightnessRangeMin.TabIndex = 106;
            this.numericUpDownBrightnessRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeMin_ValueChanged);
            // 
            // textBoxBrightnessRangeMax
            // 
            this.textBoxBrightnessRangeMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxBrightnessRangeMax.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxBrightnessRangeMax.ForeColor = System.Drawing.Color.White;
            this.textBoxBrightnessRangeMax.Location = new System.Drawing.Point(53, 60);
            this.textBoxBrightnessRangeMax.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxBrightnessRangeMax.Name = "textBoxBrightnessRangeMax";
            this.textBoxBrightnessRangeMax.ReadOnly = true;
            this.textBoxBrightnessRangeMax.Size = new System.Drawing.Size(39, 13);
            this.textBoxBrightnessRangeMax.TabIndex = 90;
            this.textBoxBrightnessRangeMax.Text = "Max";
            // 
            // textBoxBrightnessRangeMin
            // 
            textBoxBrightnessRangeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            textBoxBrightnessRangeMin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textBoxBrightnessRangeMin.ForeColor = System.Drawing.Color.White;
            textBoxBrightnessRangeMin.Location = new System.Drawing.Point(52, 40);
            textBoxBrightnessRangeMin.Margin = new System.Windows.Forms.Padding(2);
            textBoxBrightnessRangeMin.Name = "textBoxBrightnessRangeMin";
            textBoxBrightnessRangeMin.ReadOnly = true;
            textBoxBrightnessRangeMin.Size = new System.Drawing.Size(39, 13);
            textBoxBrightnessRangeMin.TabIndex = 89;
            textBoxBrightnessRangeMin.Text = "Min";
            // 
            // tableLayoutPanelViewAdjusterArea
            // 
            this.tableLayoutPanelViewAdjusterArea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanelViewAdjusterArea.ColumnCount = 4;
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 375F));
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.tableLayoutPanelFreedrawCharts, 2, 0);
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.tableLayoutPanelTrapezoidPlots, 1, 0);
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.tableLayoutPanelControls, 0, 0);
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.panelAddControlPointsByCoordinates, 3, 0);
            this.tableLayoutPanelViewAdjusterArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelViewAdjusterArea.Location = new System.Drawing.Point(3, 93);
            this.tableLayoutPanelViewAdjusterArea.Name = "tableLayoutPanelViewAdjusterArea";
            this.tableLayoutPanelViewAdjusterArea.RowCount = 1;
            this.tableLayoutPanelViewAdjusterArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelViewAdjusterArea.Size = new System.Drawing.Size(1394, 689);
            this.tableLayoutPanelViewAdjusterArea.TabIndex = 12;
            // 
            // tableLayoutPanelFreedrawCharts
            // 
            this.tableLayoutPanelFreedrawCharts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelFreedrawCharts.ColumnCount = 1;
            this.tableLayoutPanelFreedrawCharts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFreedrawCharts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelFreedrawCharts.Controls.Add(this.chartBrightnessFreedraw, 0, 2);
            this.tableLayoutPanelFreedrawCharts.Controls.Add(this.chartSaturationFreedraw, 0, 1);
            this.tableLayoutPanelFreedrawCharts.Controls.Add(this.chartHueFreedraw, 0, 0);
            this.tableLayoutPanelFreedrawCharts.Location = new System.Drawing.Point(403, 3);
            this.tableLayoutPanelFreedrawCharts.Name = "tableLayoutPanelFreedrawCharts";
            this.tableLayoutPanelFreedrawCharts.RowCount = 3;
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.Size = new System.Drawing.Size(613, 683);
            this.tableLayoutPanelFreedrawCharts.TabIndex = 2;
            // 
            // chartBrightnessFreedraw
            // 
            this.chartBrightnessFreedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            textAnnotationOnLineChartHS2.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotationOnLineChartHS2.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotationOnLineChartHS2.ForeColor = System.Drawing.Color.White;
            textAnnotationOnLineChartHS2.Name = "TextAnnotationCoords";
            textAnnotationOnLineChartHS2.Text = "x:\\ny:";
            textAnnotationOnLineChartHS2.X = 1D;
            textAnnotationOnLineChartHS2.Y = 3D;
            this.chartBrightnessFreedraw.Annotations.Add(textAnnotationOnLineChartHS2);
            this.chartBrightnessFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaChartArea3.AxisX.Interval = 60D;
            chartAreaChartArea3.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisX.LineColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisX.LineWidth = 2;
            chartAreaChartArea3.AxisX.MajorGrid.Enabled = false;
            chartAreaChartArea3.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea3.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisX.Maximum = 180D;
            chartAreaChartArea3.AxisX.Minimum = -180D;
            chartAreaChartArea3.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisY.Interval = 25D;
            chartAreaChartArea3.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisY.LineColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisY.LineWidth = 2;
            chartAreaChartArea3.AxisY.MajorGrid.Enabled = false;
            chartAreaChartArea3.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea3.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea3.AxisY.Maximum = 100D;
            chartAreaChartArea3.AxisY.Minimum = -100D;
            chartAreaChartArea3.AxisY.Title = "Brightness";
            chartAreaChartArea3.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea3.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartAreaChartArea3.Name = "ChartArea1";
            this.chartBrightnessFreedraw.ChartAreas.Add(chartAreaChartArea3);
            this.chartBrightnessFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartBrightnessFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            legendLegend1.Enabled = false;
            legendLegend1.Name = "Legend1";
            this.chartBrightnessFreedraw.Legends.Add(legendLegend1);
            this.chartBrightnessFreedraw.Location = new System.Drawing.Point(3, 457);
            this.chartBrightnessFreedraw.Name = "chartBrightnessFreedraw";
            seriesFreedrawHue.BorderWidth = 2;
            seriesFreedrawHue.ChartArea = "ChartArea1";
            seriesFreedrawHue.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesFreedrawHue.Color = System.Drawing.Color.White;
            seriesFreedrawHue.Legend = "Legend1";
            seriesFreedrawHue.Name = "SeriesFreedraw";
            this.chartBrightnessFreedraw.Series.Add(seriesFreedrawHue);
            this.chartBrightnessFreedraw.Size = new System.Drawing.Size(607, 223);
            this.chartBrightnessFreedraw.TabIndex = 2;
            this.chartBrightnessFreedraw.Text = "chart3";
            this.chartBrightnessFreedraw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartBrightnessFreedraw_MouseDown);
            this.chartBrightnessFreedraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartBrightnessFreedraw_MouseMove);
            this.chartBrightnessFreedraw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartBrightnessFreedraw_MouseUp);
            // 
            // chartSaturationFreedraw
            // 
            this.chartSaturationFreedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            textAnnotationOnLineChartHS1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotationOnLineChartHS1.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotationOnLineChartHS1.ForeColor = System.Drawing.Color.White;
            textAnnotationOnLineChartHS1.Name = "TextAnnotationCoords";
            textAnnotationOnLineChartHS1.Text = "x:\\ny:";
            textAnnotationOnLineChartHS1.X = 1D;
            textAnnotationOnLineChartHS1.Y = 3D;
            this.chartSaturationFreedraw.Annotations.Add(textAnnotationOnLineChartHS1);
            this.chartSaturationFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaChartArea2.AxisX.Interval = 60D;
            chartAreaChartArea2.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisX.LineColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisX.LineWidth = 2;
            chartAreaChartArea2.AxisX.MajorGrid.Enabled = false;
            chartAreaChartArea2.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea2.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisX.Maximum = 180D;
            chartAreaChartArea2.AxisX.Minimum = -180D;
            chartAreaChartArea2.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisY.Interval = 25D;
            chartAreaChartArea2.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisY.LineWidth = 2;
            chartAreaChartArea2.AxisY.MajorGrid.Enabled = false;
            chartAreaChartArea2.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea2.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea2.AxisY.Maximum = 100D;
            chartAreaChartArea2.AxisY.Minimum = -100D;
            chartAreaChartArea2.AxisY.Title = "Saturation";
            chartAreaChartArea2.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea2.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartAreaChartArea2.Name = "ChartArea1";
            this.chartSaturationFreedraw.ChartAreas.Add(chartAreaChartArea2);
            this.chartSaturationFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartSaturationFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            legendLegend2.Enabled = false;
            legendLegend2.Name = "Legend1";
            this.chartSaturationFreedraw.Legends.Add(legendLegend2);
            this.chartSaturationFreedraw.Location = new System.Drawing.Point(3, 230);
            this.chartSaturationFreedraw.Name = "chartSaturationFreedraw";
            seriesFreedrawSaturation.BorderWidth = 2;
            seriesFreedrawSaturation.ChartArea = "ChartArea1";
            seriesFreedrawSaturation.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesFreedrawSaturation.Color = System.Drawing.Color.White;
            seriesFreedrawSaturation.Legend = "Legend1";
            seriesFreedrawSaturation.Name = "SeriesFreedraw";
            this.chartSaturationFreedraw.Series.Add(seriesFreedrawSaturation);
            this.chartSaturationFreedraw.Size = new System.Drawing.Size(607, 221);
            this.chartSaturationFreedraw.TabIndex = 1;
            this.chartSaturationFreedraw.Text = "chart2";
            this.chartSaturationFreedraw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartSaturationFreedraw_MouseDown);
            this.chartSaturationFreedraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartSaturationFreedraw_MouseMove);
            this.chartSaturationFreedraw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartSaturationFreedraw_MouseUp);
            // 
            // chartHueFreedraw
            // 
            this.chartHueFreedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            textAnnotationOnLineChartBS.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotationOnLineChartBS.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotationOnLineChartBS.ForeColor = System.Drawing.Color.White;
            textAnnotationOnLineChartBS.Name = "TextAnnotationCoords";
            textAnnotationOnLineChartBS.Text = "x:\\ny:";
            textAnnotationOnLineChartBS.X = 1D;
            textAnnotationOnLineChartBS.Y = 3D;
            this.chartHueFreedraw.Annotations.Add(textAnnotationOnLineChartBS);
            this.chartHueFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaChartArea1.AxisX.Interval = 60D;
            chartAreaChartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisX.LineWidth = 2;
            chartAreaChartArea1.AxisX.MajorGrid.Enabled = false;
            chartAreaChartArea1.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisX.Maximum = 180D;
            chartAreaChartArea1.AxisX.Minimum = -180D;
            chartAreaChartArea1.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisY.Interval = 15D;
            chartAreaChartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisY.LineWidth = 2;
            chartAreaChartArea1.AxisY.MajorGrid.Enabled = false;
            chartAreaChartArea1.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartAreaChartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartAreaChartArea1.AxisY.Maximum = 45D;
            chartAreaChartArea1.AxisY.Minimum = -45D;
            chartAreaChartArea1.AxisY.Title = "Hue";
            chartAreaChartArea1.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartAreaChartArea1.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartAreaChartArea1.Name = "ChartArea1";
            this.chartHueFreedraw.ChartAreas.Add(chartAreaChartArea1);
            this.chartHueFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartHueFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            legendLegend3.Enabled = false;
            legendLegend3.Name = "Legend1";
            this.chartHueFreedraw.Legends.Add(legendLegend3);
            this.chartHueFreedraw.Location = new System.Drawing.Point(3, 3);
            this.chartHueFreedraw.Name = "chartHueFreedraw";
            seriesFreedrawBrightness.BorderWidth = 2;
            seriesFreedrawBrightness.ChartArea = "ChartArea1";
            seriesFreedrawBrightness.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesFreedrawBrightness.Color = System.Drawing.Color.White;
            seriesFreedrawBrightness.Legend = "Legend1";
            seriesFreedrawBrightness.Name = "SeriesFreedraw";
            this.chartHueFreedraw.Series.Add(seriesFreedrawBrightness);
            this.chartHueFreedraw.Size = new System.Drawing.Size(607, 221);
            this.chartHueFreedraw.TabIndex = 0;
            this.chartHueFreedraw.Text = "chart1";
            this.chartHueFreedraw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseDown);
            this.chartHueFreedraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseMove);
            this.chartHueFreedraw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseUp);
            // 
            // tableLayoutPanelTrapezoidPlots
            // 
            this.tableLayoutPanelTrapezoidPlots.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelTrapezoidPlots.ColumnCount = 1;
            this.tableLayoutPanelTrapezoidPlots.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTrapezoidPlots.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelTrapezoidPlots.Controls.Add(this.chartSixZoneSatSat, 0, 1);
            this.tableLayoutPanelTrapezoidPlots.Controls.Add(this.chartSixZoneBriBri, 0, 2);
            this.tableLayoutPanelTrapezoidPlots.Location = new System.Drawing.Point(253, 3);
            this.tableLayoutPanelTrapezoidPlots.Name = "tableLayoutPanelTrapezoidPlots";
            this.tableLayoutPanelTrapezoidPlots.RowCount = 3;
            this.tableLayoutPanelTrapezoidPlots.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelTrapezoidPlots.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelTrapezoidPlots.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelTrapezoidPlots.Size = new System.Drawing.Size(144, 683);
            this.tableLayoutPanelTrapezoidPlots.TabIndex = 1;
            // 
            // chartSixZoneSatSat
            // 
            this.chartSixZoneSatSat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartSixZoneSatSat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaSaturationVsSaturation.AxisX.Interval = 25D;
            chartAreaSaturationVsSaturation.AxisX.LabelStyle.Enabled = false;
            chartAreaSaturationVsSaturation.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.AxisX.LineColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.AxisX.MajorGrid.Enabled = false;
            chartAreaSaturationVsSaturation.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaSaturationVsSaturation.AxisX.MajorTickMark.Enabled = false;
            chartAreaSaturationVsSaturation.AxisX.Maximum = 100D;
            chartAreaSaturationVsSaturation.AxisX.Minimum = 0D;
            chartAreaSaturationVsSaturation.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaSaturationVsSaturation.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.AxisY.LabelStyle.Enabled = false;
            chartAreaSaturationVsSaturation.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.AxisY.LineColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.AxisY.MajorGrid.Enabled = false;
            chartAreaSaturationVsSaturation.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaSaturationVsSaturation.AxisY.MajorTickMark.Enabled = false;
            chartAreaSaturationVsSaturation.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaSaturationVsSaturation.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartAreaSaturationVsSaturation.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartAreaSaturationVsSaturation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaSaturationVsSaturation.Name = "ChartArea1";
            this.chartSixZoneSatSat.ChartAreas.Add(chartAreaSaturationVsSaturation);
            this.chartSixZoneSatSat.BorderlineColor = System.Drawing.Color.Black;
            this.chartSixZoneSatSat.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.chartSixZoneSatSat.Location = new System.Drawing.Point(3, 230);
            this.chartSixZoneSatSat.Name = "chartSixZoneSatSat";
            seriesSaturationVsSaturation.BorderWidth = 2;
            seriesSaturationVsSaturation.ChartArea = "ChartArea1";
            seriesSaturationVsSaturation.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesSaturationVsSaturation.Color = System.Drawing.Color.Red;
            seriesSaturationVsSaturation.Name = "Series1";
            this.chartSixZoneSatSat.Series.Add(seriesSaturationVsSaturation);
            this.chartSixZoneSatSat.Size = new System.Drawing.Size(138, 221);
            this.chartSixZoneSatSat.TabIndex = 6;
            this.chartSixZoneSatSat.Text = "chart1";
            titleHueVsHueChartTitle.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            titleHueVsHueChartTitle.ForeColor = System.Drawing.Color.White;
            titleHueVsHueChartTitle.Name = "Title1";
            titleHueVsHueChartTitle.Text = "Saturation/Saturation Plot";
            this.chartSixZoneSatSat.Titles.Add(titleHueVsHueChartTitle);
            // 
            // chartSixZoneBriBri
            // 
            this.chartSixZoneBriBri.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartSixZoneBriBri.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaBrightnessVsBrightness.AxisX.Interval = 25D;
            chartAreaBrightnessVsBrightness.AxisX.LabelStyle.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.AxisX.LineColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.AxisX.MajorGrid.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaBrightnessVsBrightness.AxisX.MajorTickMark.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisX.Maximum = 100D;
            chartAreaBrightnessVsBrightness.AxisX.Minimum = 0D;
            chartAreaBrightnessVsBrightness.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaBrightnessVsBrightness.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.AxisY.LabelStyle.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.AxisY.LineColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.AxisY.MajorGrid.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaBrightnessVsBrightness.AxisY.MajorTickMark.Enabled = false;
            chartAreaBrightnessVsBrightness.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartAreaBrightnessVsBrightness.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartAreaBrightnessVsBrightness.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartAreaBrightnessVsBrightness.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartAreaBrightnessVsBrightness.Name = "ChartArea1";
            this.chartSixZoneBriBri.ChartAreas.Add(chartAreaBrightnessVsBrightness);
            this.chartSixZoneBriBri.BorderlineColor = System.Drawing.Color.Black;
            this.chartSixZoneBriBri.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            this.chartSixZoneBriBri.Location = new System.Drawing.Point(3, 457);
            this.chartSixZoneBriBri.Name = "chartSixZoneBriBri";
            seriesBrightnessVsBrightness.BorderWidth = 2;
            seriesBrightnessVsBrightness.ChartArea = "ChartArea1";
            seriesBrightnessVsBrightness.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            seriesBrightnessVsBrightness.Color = System.Drawing.Color.Red;
            seriesBrightnessVsBrightness.Name = "Series1";
            this.chartSixZoneBriBri.Series.Add(seriesBrightnessVsBrightness);
            this.chartSixZoneBriBri.Size = new System.Drawing.Size(138, 223);
            this.chartSixZoneBriBri.TabIndex = 7;
            this.chartSixZoneBriBri.Text = "chart1";
            titleHueVsHueChartTitle1.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            titleHueVsHueChartTitle1.ForeColor = System.Drawing.Color.White;
            titleHueVsHueChartTitle1.Name = "Title1";
            titleHueVsHueChartTitle1.Text = "Brightness/Brightness Plot";
            this.chartSixZoneBriBri.Titles.Add(titleHueVsHueChartTitle1);
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.AutoScroll = true;
            this.tableLayoutPanelControls.ColumnCount = 1;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelControls.Controls.Add(this.panelHue, 0, 0);
            this.tableLayoutPanelControls.Controls.Add(this.panelSaturation, 0, 1);
            this.tableLayoutPanelControls.Controls.Add(this.panelBrightness, 0, 2);
            this.tableLayoutPanelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelControls.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelControls.Name = "tableLayoutPanelControls";
            this.tableLayoutPanelControls.RowCount = 3;
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelControls.Size = new System.Drawing.Size(244, 683);
            this.tableLayoutPanelControls.TabIndex = 0;
            // 
            // panelHue
            // 
            this.panelHue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelHue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.panelHue.Controls.Add(this.groupBoxControlPointsImportExport);
            this.panelHue.Controls.Add(this.groupBoxHueZoomAxis);
            this.panelHue.Controls.Add(this.buttonToggleAll);
            this.panelHue.Controls.Add(this.buttonToggleHue);
            this.panelHue.Controls.Add(this.buttonResetHue);
            this.panelHue.Location = new System.Drawing.Point(3, 3);
            this.panelHue.Name = "panelHue";
            this.panelHue.Size = new System.Drawing.Size(238, 221);
            this.panelHue.TabIndex = 3;
            // 
            // groupBoxControlPointsImportExport
            // 
            this.groupBoxControlPointsImportExport.Controls.Add(this.buttonImport);
            this.groupBoxControlPointsImportExport.Controls.Add(this.buttonExport);
            this.groupBoxControlPointsImportExport.ForeColor = System.Drawing.Color.White;
            this.groupBoxControlPointsImportExport.Location = new System.Drawing.Point(84, 3);
            this.groupBoxControlPointsImportExport.Name = "groupBoxControlPointsImportExport";
            this.groupBoxControlPointsImportExport.Size = new System.Drawing.Size(105, 45);
            this.groupBoxControlPointsImportExport.TabIndex = 18;
            this.groupBoxControlPointsImportExport.TabStop = false;
            this.groupBoxControlPointsImportExport.Text = "Control Points";
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonImport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonImport.Location = new System.Drawing.Point(5, 15);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(46, 23);
            this.buttonImport.TabIndex = 16;
            this.buttonImport.Text = "Import";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonExport.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonExport.Location = new System.Drawing.Point(53, 15);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(46, 23);
            this.buttonExport.TabIndex = 17;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // groupBoxHueZoomAxis
            // 
            this.groupBoxHueZoomAxis.Controls.Add(this.labelHueTo);
            this.groupBoxHueZoomAxis.Controls.Add(this.labelHueX);
            this.groupBoxHueZoomAxis.Controls.Add(this.numericUpDownHueXAxisMin);
            this.groupBoxHueZoomAxis.Controls.Add(this.labelHueY);
            this.groupBoxHueZoomAxis.Controls.Add(this.numericUpDownHueXAxisMax);
            this.groupBoxHueZoomAxis.Controls.Add(this.numericUpDownHueAxis);
            this.groupBoxHueZoomAxis.ForeColor = System.Drawing.Color.White;
            this.groupBoxHueZoomAxis.Location = new System.Drawing.Point(83, 85);
            this.groupBoxHueZoomAxis.Name = "groupBoxHueZoomAxis";
            this.groupBoxHueZoomAxis.Size = new System.Drawing.Size(146, 66);
            this.groupBoxHueZoomAxis.TabIndex = 13;
            this.groupBoxHueZoomAxis.TabStop = false;
            this.groupBoxHueZoomAxis.Text = "Zoom Axis Range";
            // 
            // labelHueTo
            // 
            this.labelHueTo.AutoSize = true;
            this.labelHueTo.Location = new System.Drawing.Point(83, 22);
            this.labelHueTo.Name = "labelHueTo";
            this.labelHueTo.Size = new System.Drawing.Size(16, 13);
            this.labelHueTo.TabIndex = 14;
            this.labelHueTo.Text = "to";
            // 
            // labelHueX
            // 
            this.labelHueX.AutoSize = true;
            this.labelHueX.Location = new System.Drawing.Point(3, 21);
            this.labelHueX.Name = "labelHueX";
            this.labelHueX.Size = new System.Drawing.Size(17, 13);
            this.labelHueX.TabIndex = 13;
            this.labelHueX.Text = "X:";
            // 
            // numericUpDownHueXAxisMin
            // 
            this.numericUpDownHueXAxisMin.Location = new System.Drawing.Point(37, 19);
            this.numericUpDownHueXAxisMin.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownHueXAxisMin.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownHueXAxisMin.Name = "numericUpDownHueXAxisMin";
            this.numericUpDownHueXAxisMin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownHueXAxisMin.TabIndex = 12;
            this.numericUpDownHueXAxisMin.Value = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownHueXAxisMin.ValueChanged += new System.EventHandler(this.numericUpDownHueXAxisMin_ValueChanged);
            // 
            // labelHueY
            // 
            this.labelHueY.AutoSize = true;
            this.labelHueY.Location = new System.Drawing.Point(3, 42);
            this.labelHueY.Name = "labelHueY";
            this.labelHueY.Size = new System.Drawing.Size(34, 13);
            this.labelHueY.TabIndex = 10;
            this.labelHueY.Text = "Y: +/-";
            // 
            // numericUpDownHueXAxisMax
            // 
            this.numericUpDownHueXAxisMax.Location = new System.Drawing.Point(98, 19);
            this.numericUpDownHueXAxisMax.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownHueXAxisMax.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownHueXAxisMax.Name = "numericUpDownHueXAxisMax";
            this.numericUpDownHueXAxisMax.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownHueXAxisMax.TabIndex = 11;
            this.numericUpDownHueXAxisMax.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownHueXAxisMax.ValueChanged += new System.EventHandler(this.numericUpDownHueXAxisMax_ValueChanged);
            // 
            // numericUpDownHueAxis
            // 
            this.numericUpDownHueAxis.Location = new System.Drawing.Point(37, 40);
            this.numericUpDownHueAxis.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDownHueAxis.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHueAxis.Name = "numericUpDownHueAxis";
            this.numericUpDownHueAxis.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownHueAxis.TabIndex = 9;
            this.numericUpDownHueAxis.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDownHueAxis.ValueChanged += new System.EventHandler(this.numericUpDownHueYAxis_ValueChanged);
            // 
            // buttonToggleAll
            // 
            this.buttonToggleAll.BackColor = System.Drawing.SystemColors.Control;
            this.buttonToggleAll.Location = new System.Drawing.Point(5, 3);
            this.buttonToggleAll.Name = "buttonToggleAll";
            this.buttonToggleAll.Size = new System.Drawing.Size(73, 34);
            this.buttonToggleAll.TabIndex = 8;
            this.buttonToggleAll.Text = "Toggle All";
            this.buttonToggleAll.UseVisualStyleBackColor = true;
            this.buttonToggleAll.Click += new System.EventHandler(this.buttonToggleAll_Click);
            // 
            // buttonToggleHue
            // 
            this.buttonToggleHue.BackColor = System.Drawing.SystemColors.Control;
            this.buttonToggleHue.Location = new System.Drawing.Point(6, 129);
            this.buttonToggleHue.Name = "buttonToggleHue";
            this.buttonToggleHue.Size = new System.Drawing.Size(73, 34);
            this.buttonToggleHue.TabIndex = 7;
            this.buttonToggleHue.Text = "Toggle Hue";
            this.buttonToggleHue.UseVisualStyleBackColor = true;
            this.buttonToggleHue.Click += new System.EventHandler(this.buttonToggleHue_Click);
            // 
            // buttonResetHue
            // 
            this.buttonResetHue.BackColor = System.Drawing.SystemColors.Control;
            this.buttonResetHue.Location = new System.Drawing.Point(6, 89);
            this.buttonResetHue.Name = "buttonResetHue";
            this.buttonResetHue.Size = new System.Drawing.Size(73, 34);
            this.buttonResetHue.TabIndex = 3;
            this.buttonResetHue.Text = "Reset Hue";
            this.buttonResetHue.UseVisualStyleBackColor = true;
            this.buttonResetHue.Click += new System.EventHandler(this.buttonResetHue_Click);
            // 
            // panelSaturation
            // 
            this.panelSaturation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSaturation.Controls.Add(this.groupBoxSaturationThresholdSoftEdge);
            this.panelSaturation.Controls.Add(groupBoxSaturationRange);
            this.panelSaturation.Controls.Add(this.groupBoxSaturationZoomAxis);
            this.panelSaturation.Controls.Add(this.buttonToggleSaturation);
            this.panelSaturation.Controls.Add(this.buttonResetSaturation);
            this.panelSaturation.Location = new System.Drawing.Point(3, 230);
            this.panelSaturation.Name = "panelSaturation";
            this.panelSaturation.Size = new System.Drawing.Size(238, 221);
            this.panelSaturation.TabIndex = 4;
            // 
            // groupBoxSaturationThresholdSoftEdge
            // 
            this.groupBoxSaturationThresholdSoftEdge.Controls.Add(this.checkBoxSaturationThresholdSoftEdgeRight);
            this.groupBoxSaturationThresholdSoftEdge.Controls.Add(this.checkBoxSaturationThresholdSoftEdgeLeft);
            this.groupBoxSaturationThresholdSoftEdge.ForeColor = System.Drawing.Color.White;
            this.groupBoxSaturationThresholdSoftEdge.Location = new System.Drawing.Point(118, 0);
            this.groupBoxSaturationThresholdSoftEdge.Name = "groupBoxSaturationThresholdSoftEdge";
            this.groupBoxSaturationThresholdSoftEdge.Size = new System.Drawing.Size(111, 41);
            this.groupBoxSaturationThresholdSoftEdge.TabIndex = 94;
            this.groupBoxSaturationThresholdSoftEdge.TabStop = false;
            this.groupBoxSaturationThresholdSoftEdge.Text = "Smooth Edge";
            // 
            // checkBoxSaturationThresholdSoftEdgeRight
            // 
            this.checkBoxSaturationThresholdSoftEdgeRight.AutoSize = true;
            this.checkBoxSaturationThresholdSoftEdgeRight.Location = new System.Drawing.Point(47, 18);
            this.checkBoxSaturationThresholdSoftEdgeRight.Name = "checkBoxSaturationThresholdSoftEdgeRight";
            this.checkBoxSaturationThresholdSoftEdgeRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxSaturationThresholdSoftEdgeRight.Size = new System.Drawing.Size(51, 17);
            this.checkBoxSaturationThresholdSoftEdgeRight.TabIndex = 1;
            this.checkBoxSaturationThresholdSoftEdgeRight.Text = "Right";
            this.checkBoxSaturationThresholdSoftEdgeRight.UseVisualStyleBackColor = true;
            this.checkBoxSaturationThresholdSoftEdgeRight.CheckedChanged += new System.EventHandler(this.checkBoxSaturationThresholdSoftEdgeRight_CheckedChanged);
            // 
            // checkBoxSaturationThresholdSoftEdgeLeft
            // 
            this.checkBoxSaturationThresholdSoftEdgeLeft.AutoSize = true;
            this.checkBoxSaturationThresholdSoftEdgeLeft.Location = new System.Drawing.Point(7, 18);
            this.checkBoxSaturationThresholdSoftEdgeLeft.Name = "checkBoxSaturationThresholdSoftEdgeLeft";
            this.checkBoxSaturationThresholdSoftEdgeLeft.Size = new System.Drawing.Size(44, 17);
            this.checkBoxSaturationThresholdSoftEdgeLeft.TabIndex = 0;
            this.checkBoxSaturationThresholdSoftEdgeLeft.Text = "Left";
            this.checkBoxSaturationThresholdSoftEdgeLeft.UseVisualStyleBackColor = true;
            this.checkBoxSaturationThresholdSoftEdgeLeft.CheckedChanged += new System.EventHandler(this.checkBoxSaturationThresholdSoftEdgeLeft_CheckedChanged);
            // 
            // groupBoxSaturationZoomAxis
            // 
            this.groupBoxSaturationZoomAxis.Controls.Add(this.labelSaturationTo);
            this.groupBoxSaturationZoomAxis.Controls.Add(this.labelSaturationX);
            this.groupBoxSaturationZoomAxis.Controls.Add(this.numericUpDownSaturationAxis);
            this.groupBoxSaturationZoomAxis.Controls.Add(this.numericUpDownSaturationXAxisMin);
            this.groupBoxSaturationZoomAxis.Controls.Add(this.labelSaturationY);
            this.groupBoxSaturationZoomAxis.Controls.Add(this.numericUpDownSaturationXAxisMax);
            this.groupBoxSaturationZoomAxis.ForeColor = System.Drawing.Color.White;
            this.groupBoxSaturationZoomAxis.Location = new System.Drawing.Point(83, 85);
            this.groupBoxSaturationZoomAxis.Name = "groupBoxSaturationZoomAxis";
            this.groupBoxSaturationZoomAxis.Size = new System.Drawing.Size(146, 66);
            this.groupBoxSaturationZoomAxis.TabIndex = 14;
            this.groupBoxSaturationZoomAxis.TabStop = false;
            this.groupBoxSaturationZoomAxis.Text = "Zoom Axis Range";
            // 
            // labelSaturationTo
            // 
            this.labelSaturationTo.AutoSize = true;
            this.labelSaturationTo.Location = new System.Drawing.Point(83, 22);
            this.labelSaturationTo.Name = "labelSaturationTo";
            this.labelSaturationTo.Size = new System.Drawing.Size(16, 13);
            this.labelSaturationTo.TabIndex = 14;
            this.labelSaturationTo.Text = "to";
            // 
            // labelSaturationX
            // 
            this.labelSaturationX.AutoSize = true;
            this.labelSaturationX.Location = new System.Drawing.Point(3, 21);
            this.labelSaturationX.Name = "labelSaturationX";
            this.labelSaturationX.Size = new System.Drawing.Size(17, 13);
            this.labelSaturationX.TabIndex = 13;
            this.labelSaturationX.Text = "X:";
            // 
            // numericUpDownSaturationAxis
            // 
            this.numericUpDownSaturationAxis.Location = new System.Drawing.Point(37, 40);
            this.numericUpDownSaturationAxis.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSaturationAxis.Name = "numericUpDownSaturationAxis";
            this.numericUpDownSaturationAxis.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownSaturationAxis.TabIndex = 11;
            this.numericUpDownSaturationAxis.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownSaturationAxis.ValueChanged += new System.EventHandler(this.numericUpDownSaturationYAxis_ValueChanged);
            // 
            // numericUpDownSaturationXAxisMin
            // 
            this.numericUpDownSaturationXAxisMin.Location = new System.Drawing.Point(37, 19);
            this.numericUpDownSaturationXAxisMin.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownSaturationXAxisMin.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownSaturationXAxisMin.Name = "numericUpDownSaturationXAxisMin";
            this.numericUpDownSaturationXAxisMin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownSaturationXAxisMin.TabIndex = 12;
            this.numericUpDownSaturationXAxisMin.Value = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownSaturationXAxisMin.ValueChanged += new System.EventHandler(this.numericUpDownSaturationXAxisMin_ValueChanged);
            // 
            // labelSaturationY
            // 
            this.labelSaturationY.AutoSize = true;
            this.labelSaturationY.Location = new System.Drawing.Point(3, 42);
            this.labelSaturationY.Name = "labelSaturationY";
            this.labelSaturationY.Size = new System.Drawing.Size(34, 13);
            this.labelSaturationY.TabIndex = 10;
            this.labelSaturationY.Text = "Y: +/-";
            // 
            // numericUpDownSaturationXAxisMax
            // 
            this.numericUpDownSaturationXAxisMax.Location = new System.Drawing.Point(98, 19);
            this.numericUpDownSaturationXAxisMax.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownSaturationXAxisMax.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownSaturationXAxisMax.Name = "numericUpDownSaturationXAxisMax";
            this.numericUpDownSaturationXAxisMax.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownSaturationXAxisMax.TabIndex = 11;
            this.numericUpDownSaturationXAxisMax.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownSaturationXAxisMax.ValueChanged += new System.EventHandler(this.numericUpDownSaturationXAxisMax_ValueChanged);
            // 
            // buttonToggleSaturation
            // 
            this.buttonToggleSaturation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonToggleSaturation.Location = new System.Drawing.Point(6, 129);
            this.buttonToggleSaturation.Name = "buttonToggleSaturation";
            this.buttonToggleSaturation.Size = new System.Drawing.Size(73, 34);
            this.buttonToggleSaturation.TabIndex = 8;
            this.buttonToggleSaturation.Text = "Toggle Saturation";
            this.buttonToggleSaturation.UseVisualStyleBackColor = true;
            this.buttonToggleSaturation.Click += new System.EventHandler(this.buttonToggleSaturation_Click);
            // 
            // buttonResetSaturation
            // 
            this.buttonResetSaturation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonResetSaturation.Location = new System.Drawing.Point(6, 89);
            this.buttonResetSaturation.Name = "buttonResetSaturation";
            this.buttonResetSaturation.Size = new System.Drawing.Size(73, 34);
            this.buttonResetSaturation.TabIndex = 4;
            this.buttonResetSaturation.Text = "Reset Saturation";
            this.buttonResetSaturation.UseVisualStyleBackColor = true;
            this.buttonResetSaturation.Click += new System.EventHandler(this.buttonResetSaturation_Click);
            // 
            // panelBrightness
            // 
            this.panelBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBrightness.Controls.Add(this.groupBoxBrightnessThresholdSoftEdge);
            this.panelBrightness.Controls.Add(groupBoxBrightnessRange);
            this.panelBrightness.Controls.Add(this.groupBoxBrightnessZoomAxis);
            this.panelBrightness.Controls.Add(this.buttonToggleBrightness);
            this.panelBrightness.Controls.Add(this.buttonResetBrightness);
            this.panelBrightness.Location = new System.Drawing.Point(3, 457);
            this.panelBrightness.Name = "panelBrightness";
            this.panelBrightness.Size = new System.Drawing.Size(238, 223);
            this.panelBrightness.TabIndex = 5;
            // 
            // groupBoxBrightnessThresholdSoftEdge
            // 
            this.groupBoxBrightnessThresholdSoftEdge.Controls.Add(this.checkBoxBrightnessThresholdSoftEdgeRight);
            this.groupBoxBrightnessThresholdSoftEdge.Controls.Add(this.checkBoxBrightnessThresholdSoftEdgeLeft);
            this.groupBoxBrightnessThresholdSoftEdge.ForeColor = System.Drawing.Color.White;
            this.groupBoxBrightnessThresholdSoftEdge.Location = new System.Drawing.Point(118, 0);
            this.groupBoxBrightnessThresholdSoftEdge.Name = "groupBoxBrightnessThresholdSoftEdge";
            this.groupBoxBrightnessThresholdSoftEdge.Size = new System.Drawing.Size(111, 41);
            this.groupBoxBrightnessThresholdSoftEdge.TabIndex = 95;
            this.groupBoxBrightnessThresholdSoftEdge.TabStop = false;
            this.groupBoxBrightnessThresholdSoftEdge.Text = "Smooth Edge";
            // 
            // checkBoxBrightnessThresholdSoftEdgeRight
            // 
            this.checkBoxBrightnessThresholdSoftEdgeRight.AutoSize = true;
            this.checkBoxBrightnessThresholdSoftEdgeRight.Location = new System.Drawing.Point(47, 18);
            this.checkBoxBrightnessThresholdSoftEdgeRight.Name = "checkBoxBrightnessThresholdSoftEdgeRight";
            this.checkBoxBrightnessThresholdSoftEdgeRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxBrightnessThresholdSoftEdgeRight.Size = new System.Drawing.Size(51, 17);
            this.checkBoxBrightnessThresholdSoftEdgeRight.TabIndex = 1;
            this.checkBoxBrightnessThresholdSoftEdgeRight.Text = "Right";
            this.checkBoxBrightnessThresholdSoftEdgeRight.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessThresholdSoftEdgeRight.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessThresholdSoftEdgeRight_CheckedChanged);
            // 
            // checkBoxBrightnessThresholdSoftEdgeLeft
            // 
            this.checkBoxBrightnessThresholdSoftEdgeLeft.AutoSize = true;
            this.checkBoxBrightnessThresholdSoftEdgeLeft.Location = new System.Drawing.Point(7, 18);
            this.checkBoxBrightnessThresholdSoftEdgeLeft.Name = "checkBoxBrightnessThresholdSoftEdgeLeft";
            this.checkBoxBrightnessThresholdSoftEdgeLeft.Size = new System.Drawing.Size(44, 17);
            this.checkBoxBrightnessThresholdSoftEdgeLeft.TabIndex = 0;
            this.checkBoxBrightnessThresholdSoftEdgeLeft.Text = "Left";
            this.checkBoxBrightnessThresholdSoftEdgeLeft.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessThresholdSoftEdgeLeft.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessThresholdSoftEdgeLeft_CheckedChanged);
            // 
            // groupBoxBrightnessZoomAxis
            // 
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.labelBrightnessTo);
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.labelBrightnessX);
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.numericUpDownBrightnessAxis);
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.numericUpDownBrightnessXAxisMin);
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.labelBrightnessY);
            this.groupBoxBrightnessZoomAxis.Controls.Add(this.numericUpDownBrightnessXAxisMax);
            this.groupBoxBrightnessZoomAxis.ForeColor = System.Drawing.Color.White;
            this.groupBoxBrightnessZoomAxis.Location = new System.Drawing.Point(83, 85);
            this.groupBoxBrightnessZoomAxis.Name = "groupBoxBrightnessZoomAxis";
            this.groupBoxBrightnessZoomAxis.Size = new System.Drawing.Size(146, 66);
            this.groupBoxBrightnessZoomAxis.TabIndex = 14;
            this.groupBoxBrightnessZoomAxis.TabStop = false;
            this.groupBoxBrightnessZoomAxis.Text = "Zoom Axis Range";
            // 
            // labelBrightnessTo
            // 
            this.labelBrightnessTo.AutoSize = true;
            this.labelBrightnessTo.Location = new System.Drawing.Point(83, 22);
            this.labelBrightnessTo.Name = "labelBrightnessTo";
            this.labelBrightnessTo.Size = new System.Drawing.Size(16, 13);
            this.labelBrightnessTo.TabIndex = 14;
            this.labelBrightnessTo.Text = "to";
            // 
            // labelBrightnessX
            // 
            this.labelBrightnessX.AutoSize = true;
            this.labelBrightnessX.Location = new System.Drawing.Point(3, 21);
            this.labelBrightnessX.Name = "labelBrightnessX";
            this.labelBrightnessX.Size = new System.Drawing.Size(17, 13);
            this.labelBrightnessX.TabIndex = 13;
            this.labelBrightnessX.Text = "X:";
            // 
            // numericUpDownBrightnessAxis
            // 
            this.numericUpDownBrightnessAxis.Location = new System.Drawing.Point(37, 40);
            this.numericUpDownBrightnessAxis.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownBrightnessAxis.Name = "numericUpDownBrightnessAxis";
            this.numericUpDownBrightnessAxis.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownBrightnessAxis.TabIndex = 11;
            this.numericUpDownBrightnessAxis.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownBrightnessAxis.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessYAxis_ValueChanged);
            // 
            // numericUpDownBrightnessXAxisMin
            // 
            this.numericUpDownBrightnessXAxisMin.Location = new System.Drawing.Point(37, 19);
            this.numericUpDownBrightnessXAxisMin.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownBrightnessXAxisMin.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownBrightnessXAxisMin.Name = "numericUpDownBrightnessXAxisMin";
            this.numericUpDownBrightnessXAxisMin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownBrightnessXAxisMin.TabIndex = 12;
            this.numericUpDownBrightnessXAxisMin.Value = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownBrightnessXAxisMin.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessXAxisMin_ValueChanged);
            // 
            // labelBrightnessY
            // 
            this.labelBrightnessY.AutoSize = true;
            this.labelBrightnessY.Location = new System.Drawing.Point(3, 42);
            this.labelBrightnessY.Name = "labelBrightnessY";
            this.labelBrightnessY.Size = new System.Drawing.Size(34, 13);
            this.labelBrightnessY.TabIndex = 10;
            this.labelBrightnessY.Text = "Y: +/-";
            // 
            // numericUpDownBrightnessXAxisMax
            // 
            this.numericUpDownBrightnessXAxisMax.Location = new System.Drawing.Point(98, 19);
            this.numericUpDownBrightnessXAxisMax.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownBrightnessXAxisMax.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.numericUpDownBrightnessXAxisMax.Name = "numericUpDownBrightnessXAxisMax";
            this.numericUpDownBrightnessXAxisMax.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownBrightnessXAxisMax.TabIndex = 11;
            this.numericUpDownBrightnessXAxisMax.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownBrightnessXAxisMax.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessXAxisMax_ValueChanged);
            // 
            // buttonToggleBrightness
            // 
            this.buttonToggleBrightness.BackColor = System.Drawing.SystemColors.Control;
            this.buttonToggleBrightness.Location = new System.Drawing.Point(6, 129);
            this.buttonToggleBrightness.Name = "buttonToggleBrightness";
            this.buttonToggleBrightness.Size = new System.Drawing.Size(75, 34);
            this.buttonToggleBrightness.TabIndex = 9;
            this.buttonToggleBrightness.Text = "Toggle Brightness";
            this.buttonToggleBrightness.UseVisualStyleBackColor = true;
            this.buttonToggleBrightness.Click += new System.EventHandler(this.buttonToggleBrightness_Click);
            // 
            // buttonResetBrightness
            // 
            this.buttonResetBrightness.BackColor = System.Drawing.SystemColors.Control;
            this.buttonResetBrightness.Location = new System.Drawing.Point(6, 89);
            this.buttonResetBrightness.Name = "buttonResetBrightness";
            this.buttonResetBrightness.Size = new System.Drawing.Size(75, 34);
            this.buttonResetBrightness.TabIndex = 5;
            this.buttonResetBrightness.Text = "Reset Brightness";
            this.buttonResetBrightness.UseVisualStyleBackColor = true;
            this.buttonResetBrightness.Click += new System.EventHandler(this.buttonResetBrightness_Click);
            // 
            // panelAddControlPointsByCoordinates
            // 
            this.panelAddControlPointsByCoordinates.Controls.Add(this.tabControlOtherFeatures);
            this.panelAddControlPointsByCoordinates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAddControlPointsByCoordinates.Location = new System.Drawing.Point(1022, 3);
            this.panelAddControlPointsByCoordinates.Name = "panelAddControlPointsByCoordinates";
            this.panelAddControlPointsByCoordinates.Size = new System.Drawing.Size(369, 683);
            this.panelAddControlPointsByCoordinates.TabIndex = 10;
            // 
            // tabControlOtherFeatures
            // 
            this.tabControlOtherFeatures.Controls.Add(this.tabPageEnterControlPoints);
            this.tabControlOtherFeatures.Controls.Add(this.tabPageFrameCapture);
            this.tabControlOtherFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlOtherFeatures.Location = new System.Drawing.Point(0, 0);
            this.tabControlOtherFeatures.Name = "tabControlOtherFeatures";
            this.tabControlOtherFeatures.SelectedIndex = 0;
            this.tabControlOtherFeatures.Size = new System.Drawing.Size(369, 683);
            this.tabControlOtherFeatures.TabIndex = 67;
            // 
            // tabPageEnterControlPoints
            // 
            this.tabPageEnterControlPoints.AutoScroll = true;
            this.tabPageEnterControlPoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabPageEnterControlPoints.Controls.Add(this.textBoxAddControlPointsByCoordinatesIntructions);
            this.tabPageEnterControlPoints.Controls.Add(this.buttonAddControlPointsNewData);
            this.tabPageEnterControlPoints.Controls.Add(this.labelAddControlPointsByCoordinates);
            this.tabPageEnterControlPoints.Controls.Add(this.textBoxSaturation);
            this.tabPageEnterControlPoints.Controls.Add(this.label5);
            this.tabPageEnterControlPoints.Controls.Add(this.label1);
            this.tabPageEnterControlPoints.Controls.Add(this.label4);
            this.tabPageEnterControlPoints.Controls.Add(this.label7);
            this.tabPageEnterControlPoints.Controls.Add(this.label2);
            this.tabPageEnterControlPoints.Controls.Add(this.textBoxBrightness);
            this.tabPageEnterControlPoints.Controls.Add(this.buttonAddControlPointsAppend);
            this.tabPageEnterControlPoints.Controls.Add(this.textBoxHue);
            this.tabPageEnterControlPoints.Controls.Add(this.label6);
            this.tabPageEnterControlPoints.Location = new System.Drawing.Point(4, 22);
            this.tabPageEnterControlPoints.Name = "tabPageEnterControlPoints";
            this.tabPageEnterControlPoints.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEnterControlPoints.Size = new System.Drawing.Size(361, 657);
            this.tabPageEnterControlPoints.TabIndex = 0;
            this.tabPageEnterControlPoints.Text = "Enter Control Point Co-ordinates";
            // 
            // textBoxAddControlPointsByCoordinatesIntructions
            // 
            this.textBoxAddControlPointsByCoordinatesIntructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxAddControlPointsByCoordinatesIntructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAddControlPointsByCoordinatesIntructions.ForeColor = System.Drawing.Color.White;
            this.textBoxAddControlPointsByCoordinatesIntructions.Location = new System.Drawing.Point(7, 24);
            this.textBoxAddControlPointsByCoordinatesIntructions.Multiline = true;
            this.textBoxAddControlPointsByCoordinatesIntructions.Name = "textBoxAddControlPointsByCoordinatesIntructions";
            this.textBoxAddControlPointsByCoordinatesIntructions.ReadOnly = true;
            this.textBoxAddControlPointsByCoordinatesIntructions.Size = new System.Drawing.Size(351, 130);
            this.textBoxAddControlPointsByCoordinatesIntructions.TabIndex = 116;
            this.textBoxAddControlPointsByCoordinatesIntructions.Text = resources.GetString("textBoxAddControlPointsByCoordinatesIntructions.Text");
            // 
            // buttonAddControlPointsNewData
            // 
            this.buttonAddControlPointsNewData.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddControlPointsNewData.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAddControlPointsNewData.Location = new System.Drawing.Point(282, 159);
            this.buttonAddControlPointsNewData.Name = "buttonAddControlPointsNewData";
            this.buttonAddControlPointsNewData.Size = new System.Drawing.Size(75, 23);
            this.buttonAddControlPointsNewData.TabIndex = 111;
            this.buttonAddControlPointsNewData.Text = "New Data";
            this.buttonAddControlPointsNewData.UseVisualStyleBackColor = true;
            this.buttonAddControlPointsNewData.Click += new System.EventHandler(this.buttonNewData_Click);
            // 
            // labelAddControlPointsByCoordinates
            // 
            this.labelAddControlPointsByCoordinates.AutoSize = true;
            this.labelAddControlPointsByCoordinates.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddControlPointsByCoordinates.ForeColor = System.Drawing.Color.White;
            this.labelAddControlPointsByCoordinates.Location = new System.Drawing.Point(3, 2);
            this.labelAddControlPointsByCoordinates.Name = "labelAddControlPointsByCoordinates";
            this.labelAddControlPointsByCoordinates.Size = new System.Drawing.Size(265, 19);
            this.labelAddControlPointsByCoordinates.TabIndex = 115;
            this.labelAddControlPointsByCoordinates.Text = "Add Control Points by HSV Co-ordinates";
            // 
            // textBoxSaturation
            // 
            this.textBoxSaturation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxSaturation.Location = new System.Drawing.Point(4, 361);
            this.textBoxSaturation.Multiline = true;
            this.textBoxSaturation.Name = "textBoxSaturation";
            this.textBoxSaturation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSaturation.Size = new System.Drawing.Size(242, 132);
            this.textBoxSaturation.TabIndex = 106;
            this.textBoxSaturation.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(256, 554);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 78);
            this.label5.TabIndex = 114;
            this.label5.Text = "Brightness vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔV (%)\r\n\r\nVout = Vin * (1+ΔV)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(1, 342);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 107;
            this.label1.Text = "S: Saturation (%)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(257, 412);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 78);
            this.label4.TabIndex = 113;
            this.label4.Text = "Saturation vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔS (%)\r\n\r\nSout = Sin * (1+ΔS)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(1, 506);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 109;
            this.label7.Text = "V: Brightness ( %)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(257, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 78);
            this.label2.TabIndex = 112;
            this.label2.Text = "Hue vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔH (degrees)\r\n\r\nHout = Hin + ΔH";
            // 
            // textBoxBrightness
            // 
            this.textBoxBrightness.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxBrightness.Location = new System.Drawing.Point(4, 525);
            this.textBoxBrightness.Multiline = true;
            this.textBoxBrightness.Name = "textBoxBrightness";
            this.textBoxBrightness.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBrightness.Size = new System.Drawing.Size(242, 119);
            this.textBoxBrightness.TabIndex = 108;
            this.textBoxBrightness.TabStop = false;
            // 
            // buttonAddControlPointsAppend
            // 
            this.buttonAddControlPointsAppend.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddControlPointsAppend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAddControlPointsAppend.Location = new System.Drawing.Point(201, 159);
            this.buttonAddControlPointsAppend.Name = "buttonAddControlPointsAppend";
            this.buttonAddControlPointsAppend.Size = new System.Drawing.Size(75, 23);
            this.buttonAddControlPointsAppend.TabIndex = 110;
            this.buttonAddControlPointsAppend.Text = "Append";
            this.buttonAddControlPointsAppend.UseVisualStyleBackColor = true;
            this.buttonAddControlPointsAppend.Click += new System.EventHandler(this.buttonAppend_Click);
            // 
            // textBoxHue
            // 
            this.textBoxHue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxHue.Location = new System.Drawing.Point(4, 198);
            this.textBoxHue.Multiline = true;
            this.textBoxHue.Name = "textBoxHue";
            this.textBoxHue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHue.Size = new System.Drawing.Size(244, 127);
            this.textBoxHue.TabIndex = 104;
            this.textBoxHue.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(2, 179);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "H: Hue (degrees)";
            // 
            // tabPageFrameCapture
            // 
            this.tabPageFrameCapture.AutoScroll = true;
            this.tabPageFrameCapture.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabPageFrameCapture.Controls.Add(this.labelFrameCaptureNewLocationMsg);
            this.tabPageFrameCapture.Controls.Add(this.labelFrameCapXAxisZoomRange);
            this.tabPageFrameCapture.Controls.Add(this.numericUpDownFrameCapXAxisZoomRange);
            this.tabPageFrameCapture.Controls.Add(this.groupBoxFrameCapAddControlPoint);
            this.tabPageFrameCapture.Location = new System.Drawing.Point(4, 22);
            this.tabPageFrameCapture.Name = "tabPageFrameCapture";
            this.tabPageFrameCapture.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFrameCapture.Size = new System.Drawing.Size(361, 657);
            this.tabPageFrameCapture.TabIndex = 1;
            this.tabPageFrameCapture.Text = "Frame Capture";
            // 
            // labelFrameCapXAxisZoomRange
            // 
            this.labelFrameCapXAxisZoomRange.AutoSize = true;
            this.labelFrameCapXAxisZoomRange.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapXAxisZoomRange.Location = new System.Drawing.Point(9, 86);
            this.labelFrameCapXAxisZoomRange.Name = "labelFrameCapXAxisZoomRange";
            this.labelFrameCapXAxisZoomRange.Size = new System.Drawing.Size(116, 13);
            this.labelFrameCapXAxisZoomRange.TabIndex = 93;
            this.labelFrameCapXAxisZoomRange.Text = "Auto X-Axis Range: +/-";
            // 
            // numericUpDownFrameCapXAxisZoomRange
            // 
            this.numericUpDownFrameCapXAxisZoomRange.Location = new System.Drawing.Point(129, 83);
            this.numericUpDownFrameCapXAxisZoomRange.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.numericUpDownFrameCapXAxisZoomRange.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownFrameCapXAxisZoomRange.Name = "numericUpDownFrameCapXAxisZoomRange";
            this.numericUpDownFrameCapXAxisZoomRange.Size = new System.Drawing.Size(50, 20);
            this.numericUpDownFrameCapXAxisZoomRange.TabIndex = 92;
            this.numericUpDownFrameCapXAxisZoomRange.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownFrameCapXAxisZoomRange.ValueChanged += new System.EventHandler(this.numericUpDownFrameCapXAxisZoomRange_ValueChanged);
            // 
            // groupBoxFrameCapAddControlPoint
            // 
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.numericUpDownFrameCapAddControlPointHueY);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.buttonFrameCapAddControlPointBrightness);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.labelFrameCapAddControlPointHue);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.textBoxFrameCapAddControlPointBrightnessX);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.textBoxFrameCapAddControlPointHueX);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.labelFrameCapAddControlPointBrightness);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.buttonFrameCapAddControlPointHue);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.numericUpDownFrameCapAddControlPointBrightnessY);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.numericUpDownFrameCapAddControlPointSaturationY);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.buttonFrameCapAddControlPointSaturation);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.labelFrameCapAddControlPointSaturation);
            this.groupBoxFrameCapAddControlPoint.Controls.Add(this.textBoxFrameCapAddControlPointSaturationX);
            this.groupBoxFrameCapAddControlPoint.ForeColor = System.Drawing.Color.White;
            this.groupBoxFrameCapAddControlPoint.Location = new System.Drawing.Point(3, 117);
            this.groupBoxFrameCapAddControlPoint.Name = "groupBoxFrameCapAddControlPoint";
            this.groupBoxFrameCapAddControlPoint.Size = new System.Drawing.Size(355, 62);
            this.groupBoxFrameCapAddControlPoint.TabIndex = 94;
            this.groupBoxFrameCapAddControlPoint.TabStop = false;
            this.groupBoxFrameCapAddControlPoint.Text = "Add Control Point";
            // 
            // numericUpDownFrameCapAddControlPointHueY
            // 
            this.numericUpDownFrameCapAddControlPointHueY.Location = new System.Drawing.Point(64, 19);
            this.numericUpDownFrameCapAddControlPointHueY.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDownFrameCapAddControlPointHueY.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            -2147483648});
            this.numericUpDownFrameCapAddControlPointHueY.Name = "numericUpDownFrameCapAddControlPointHueY";
            this.numericUpDownFrameCapAddControlPointHueY.Size = new System.Drawing.Size(42, 20);
            this.numericUpDownFrameCapAddControlPointHueY.TabIndex = 42;
            // 
            // buttonFrameCapAddControlPointBrightness
            // 
            this.buttonFrameCapAddControlPointBrightness.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapAddControlPointBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFrameCapAddControlPointBrightness.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonFrameCapAddControlPointBrightness.Location = new System.Drawing.Point(309, 40);
            this.buttonFrameCapAddControlPointBrightness.Name = "buttonFrameCapAddControlPointBrightness";
            this.buttonFrameCapAddControlPointBrightness.Size = new System.Drawing.Size(41, 19);
            this.buttonFrameCapAddControlPointBrightness.TabIndex = 55;
            this.buttonFrameCapAddControlPointBrightness.Text = "Add";
            this.buttonFrameCapAddControlPointBrightness.UseVisualStyleBackColor = true;
            this.buttonFrameCapAddControlPointBrightness.Click += new System.EventHandler(this.buttonFrameCapAddControlPointBrightness_Click);
            // 
            // labelFrameCapAddControlPointHue
            // 
            this.labelFrameCapAddControlPointHue.AutoSize = true;
            this.labelFrameCapAddControlPointHue.Location = new System.Drawing.Point(10, 22);
            this.labelFrameCapAddControlPointHue.Name = "labelFrameCapAddControlPointHue";
            this.labelFrameCapAddControlPointHue.Size = new System.Drawing.Size(18, 13);
            this.labelFrameCapAddControlPointHue.TabIndex = 45;
            this.labelFrameCapAddControlPointHue.Text = "H:";
            // 
            // textBoxFrameCapAddControlPointBrightnessX
            // 
            this.textBoxFrameCapAddControlPointBrightnessX.Location = new System.Drawing.Point(274, 19);
            this.textBoxFrameCapAddControlPointBrightnessX.Name = "textBoxFrameCapAddControlPointBrightnessX";
            this.textBoxFrameCapAddControlPointBrightnessX.ReadOnly = true;
            this.textBoxFrameCapAddControlPointBrightnessX.Size = new System.Drawing.Size(31, 20);
            this.textBoxFrameCapAddControlPointBrightnessX.TabIndex = 54;
            // 
            // textBoxFrameCapAddControlPointHueX
            // 
            this.textBoxFrameCapAddControlPointHueX.Location = new System.Drawing.Point(30, 19);
            this.textBoxFrameCapAddControlPointHueX.Name = "textBoxFrameCapAddControlPointHueX";
            this.textBoxFrameCapAddControlPointHueX.ReadOnly = true;
            this.textBoxFrameCapAddControlPointHueX.Size = new System.Drawing.Size(31, 20);
            this.textBoxFrameCapAddControlPointHueX.TabIndex = 46;
            // 
            // labelFrameCapAddControlPointBrightness
            // 
            this.labelFrameCapAddControlPointBrightness.AutoSize = true;
            this.labelFrameCapAddControlPointBrightness.Location = new System.Drawing.Point(254, 22);
            this.labelFrameCapAddControlPointBrightness.Name = "labelFrameCapAddControlPointBrightness";
            this.labelFrameCapAddControlPointBrightness.Size = new System.Drawing.Size(17, 13);
            this.labelFrameCapAddControlPointBrightness.TabIndex = 53;
            this.labelFrameCapAddControlPointBrightness.Text = "V:";
            // 
            // buttonFrameCapAddControlPointHue
            // 
            this.buttonFrameCapAddControlPointHue.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapAddControlPointHue.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFrameCapAddControlPointHue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonFrameCapAddControlPointHue.Location = new System.Drawing.Point(65, 40);
            this.buttonFrameCapAddControlPointHue.Name = "buttonFrameCapAddControlPointHue";
            this.buttonFrameCapAddControlPointHue.Size = new System.Drawing.Size(41, 19);
            this.buttonFrameCapAddControlPointHue.TabIndex = 47;
            this.buttonFrameCapAddControlPointHue.Text = "Add";
            this.buttonFrameCapAddControlPointHue.UseVisualStyleBackColor = true;
            this.buttonFrameCapAddControlPointHue.Click += new System.EventHandler(this.buttonFrameCapAddControlPointHue_Click);
            // 
            // numericUpDownFrameCapAddControlPointBrightnessY
            // 
            this.numericUpDownFrameCapAddControlPointBrightnessY.Location = new System.Drawing.Point(308, 19);
            this.numericUpDownFrameCapAddControlPointBrightnessY.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownFrameCapAddControlPointBrightnessY.Name = "numericUpDownFrameCapAddControlPointBrightnessY";
            this.numericUpDownFrameCapAddControlPointBrightnessY.Size = new System.Drawing.Size(42, 20);
            this.numericUpDownFrameCapAddControlPointBrightnessY.TabIndex = 52;
            // 
            // numericUpDownFrameCapAddControlPointSaturationY
            // 
            this.numericUpDownFrameCapAddControlPointSaturationY.Location = new System.Drawing.Point(185, 18);
            this.numericUpDownFrameCapAddControlPointSaturationY.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownFrameCapAddControlPointSaturationY.Name = "numericUpDownFrameCapAddControlPointSaturationY";
            this.numericUpDownFrameCapAddControlPointSaturationY.Size = new System.Drawing.Size(42, 20);
            this.numericUpDownFrameCapAddControlPointSaturationY.TabIndex = 48;
            // 
            // buttonFrameCapAddControlPointSaturation
            // 
            this.buttonFrameCapAddControlPointSaturation.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapAddControlPointSaturation.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFrameCapAddControlPointSaturation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonFrameCapAddControlPointSaturation.Location = new System.Drawing.Point(186, 39);
            this.buttonFrameCapAddControlPointSaturation.Name = "buttonFrameCapAddControlPointSaturation";
            this.buttonFrameCapAddControlPointSaturation.Size = new System.Drawing.Size(41, 19);
            this.buttonFrameCapAddControlPointSaturation.TabIndex = 51;
            this.buttonFrameCapAddControlPointSaturation.Text = "Add";
            this.buttonFrameCapAddControlPointSaturation.UseVisualStyleBackColor = true;
            this.buttonFrameCapAddControlPointSaturation.Click += new System.EventHandler(this.buttonFrameCapAddControlPointSaturation_Click);
            // 
            // labelFrameCapAddControlPointSaturation
            // 
            this.labelFrameCapAddControlPointSaturation.AutoSize = true;
            this.labelFrameCapAddControlPointSaturation.Location = new System.Drawing.Point(131, 21);
            this.labelFrameCapAddControlPointSaturation.Name = "labelFrameCapAddControlPointSaturation";
            this.labelFrameCapAddControlPointSaturation.Size = new System.Drawing.Size(17, 13);
            this.labelFrameCapAddControlPointSaturation.TabIndex = 49;
            this.labelFrameCapAddControlPointSaturation.Text = "S:";
            // 
            // textBoxFrameCapAddControlPointSaturationX
            // 
            this.textBoxFrameCapAddControlPointSaturationX.Location = new System.Drawing.Point(151, 18);
            this.textBoxFrameCapAddControlPointSaturationX.Name = "textBoxFrameCapAddControlPointSaturationX";
            this.textBoxFrameCapAddControlPointSaturationX.ReadOnly = true;
            this.textBoxFrameCapAddControlPointSaturationX.Size = new System.Drawing.Size(31, 20);
            this.textBoxFrameCapAddControlPointSaturationX.TabIndex = 50;
            // 
            // panelTitle
            // 
            this.panelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.panelTitle.Controls.Add(this.labelTitleHelpMsg2);
            this.panelTitle.Controls.Add(this.labelTitleHelpMsg);
            this.panelTitle.Controls.Add(this.labelTitle);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTitle.Location = new System.Drawing.Point(3, 3);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(1394, 84);
            this.panelTitle.TabIndex = 11;
            // 
            // labelTitleHelpMsg2
            // 
            this.labelTitleHelpMsg2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.labelTitleHelpMsg2.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitleHelpMsg2.ForeColor = System.Drawing.Color.White;
            this.labelTitleHelpMsg2.Location = new System.Drawing.Point(532, 24);
            this.labelTitleHelpMsg2.Name = "labelTitleHelpMsg2";
            this.labelTitleHelpMsg2.Size = new System.Drawing.Size(440, 66);
            this.labelTitleHelpMsg2.TabIndex = 66;
            this.labelTitleHelpMsg2.Text = "• Left-click on the profile line to create a control point.\r\n• Drag a control poin" +
                "t to adjust.\r\n• Right-click on a control point to remove it.";
            // 
            // labelTitleHelpMsg
            // 
            this.labelTitleHelpMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.labelTitleHelpMsg.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitleHelpMsg.ForeColor = System.Drawing.Color.White;
            this.labelTitleHelpMsg.Location = new System.Drawing.Point(16, 39);
            this.labelTitleHelpMsg.Name = "labelTitleHelpMsg";
            this.labelTitleHelpMsg.Size = new System.Drawing.Size(461, 45);
            this.labelTitleHelpMsg.TabIndex = 65;
            this.labelTitleHelpMsg.Text = resources.GetString("labelTitleHelpMsg.Text");
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(3, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(248, 29);
            this.labelTitle.TabIndex = 64;
            this.labelTitle.Text = "Multi-Color Zone PA";
            // 
            // tableLayoutPanelParent
            // 
            this.tableLayoutPanelParent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanelParent.ColumnCount = 1;
            this.tableLayoutPanelParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParent.Controls.Add(this.tableLayoutPanelViewAdjusterArea, 0, 1);
            this.tableLayoutPanelParent.Controls.Add(this.panelTitle, 0, 0);
            this.tableLayoutPanelParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParent.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelParent.Name = "tableLayoutPanelParent";
            this.tableLayoutPanelParent.RowCount = 2;
            this.tableLayoutPanelParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParent.Size = new System.Drawing.Size(1400, 785);
            this.tableLayoutPanelParent.TabIndex = 13;
            // 
            // labelFrameCaptureNewLocationMsg
            // 
            this.labelFrameCaptureNewLocationMsg.AutoSize = true;
            this.labelFrameCaptureNewLocationMsg.ForeColor = System.Drawing.Color.White;
            this.labelFrameCaptureNewLocationMsg.Location = new System.Drawing.Point(9, 16);
            this.labelFrameCaptureNewLocationMsg.Name = "labelFrameCaptureNewLocationMsg";
            this.labelFrameCaptureNewLocationMsg.Size = new System.Drawing.Size(248, 52);
            this.labelFrameCaptureNewLocationMsg.TabIndex = 95;
            this.labelFrameCaptureNewLocationMsg.Text = "Frame Capture has moved to the Tools menu.\r\n\r\nBelow are options for Multi-Color Zo" +
                "ne PA\r\nbased on the selected region in the Frame Capture.";
            // 
            // MultiZonePAControl_V2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanelParent);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "MultiZonePAControl_V2";
            this.Size = new System.Drawing.Size(1400, 785);
            groupBoxSaturationRange.ResumeLayout(false);
            groupBoxSaturationRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMin)).EndInit();
            groupBoxBrightnessRange.ResumeLayout(false);
            groupBoxBrightnessRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).EndInit();
            this.tableLayoutPanelViewAdjusterArea.ResumeLayout(false);
            this.tableLayoutPanelFreedrawCharts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartBrightnessFreedraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSaturationFreedraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHueFreedraw)).EndInit();
            this.tableLayoutPanelTrapezoidPlots.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartSixZoneSatSat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSixZoneBriBri)).EndInit();
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.panelHue.ResumeLayout(false);
            this.groupBoxControlPointsImportExport.ResumeLayout(false);
            this.groupBoxHueZoomAxis.ResumeLayout(false);
            this.groupBoxHueZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAxis)).EndInit();
            this.panelSaturation.ResumeLayout(false);
            this.groupBoxSaturationThresholdSoftEdge.ResumeLayout(false);
            this.groupBoxSaturationThresholdSoftEdge.PerformLayout();
            this.groupBoxSaturationZoomAxis.ResumeLayout(false);
            this.groupBoxSaturationZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMax)).EndInit();
            this.panelBrightness.ResumeLayout(false);
            this.groupBoxBrightnessThresholdSoftEdge.ResumeLayout(false);
            this.groupBoxBrightnessThresholdSoftEdge.PerformLayout();
            this.groupBoxBrightnessZoomAxis.ResumeLayout(false);
            this.groupBoxBrightnessZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMax)).EndInit();
            this.panelAddControlPointsByCoordinates.ResumeLayout(false);
            this.tabControlOtherFeatures.ResumeLayout(false);
            this.tabPageEnterControlPoints.ResumeLayout(false);
            this.tabPageEnterControlPoints.PerformLayout();
            this.tabPageFrameCapture.ResumeLayout(false);
            this.tabPageFrameCapture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapXAxisZoomRange)).EndInit();
            this.groupBoxFrameCapAddControlPoint.ResumeLayout(false);
            this.groupBoxFrameCapAddControlPoint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointHueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointBrightnessY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameCapAddControlPointSaturationY)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tableLayoutPanelParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
