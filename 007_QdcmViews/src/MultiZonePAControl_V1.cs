/*
 * Draws three editable adjustment curves for hue, saturation and brightness, each plotted against
 * hue from −180 to 180 on its own chart and tied to its own MultiZoneFreedrawViewContext. Most
 * edits (mouse clicks and drags, typed coordinates, import, reset) are sent as Intent actions that
 * name the attribute. After each one the view redraws the series from the context's generated
 * point list, and sends APPLY_PA_MULTIZONE_HWLUT when the change should reach the device.
 * InitializeComponent must run before InitializeMultiZoneFreedraw, because the contexts read the
 * chart series and the reset code writes to the numeric boxes. The zoom boxes rescale the chart
 * axes and crop the colour-bar background, the threshold boxes forward saturation and brightness
 * limits, and SaveSetting and LoadSetting keep the control points and thresholds in XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Reflection;
using System.Resources;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System.Xml.Linq;
using static QdcmViews.WorkflowViewSettings;
using System.Windows.Forms;
using System.IO;

namespace QdcmViews
{
	public partial class MultiZonePAControl_V1 : UserControl, IWorkflowView
    {
        //---------------------------------------
        // Constructor/Deconstructor
        // --------------------------------------
        public MultiZonePAControl_V1()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

            // Navigation starts enabled. The backing fields are set directly, so the AllowNext and
            // AllowBack setters, which send ENABLE or DISABLE intents only on a change, do not
            // fire during construction.
            mAllowNext = true;
			mAllowBack = true;
			// With an empty folder, the first import or export dialog opens at its default
			// location.
			__lastExportImportFolder = "";
            // Must come after InitializeComponent: it reads chartHueFreedraw and the other
            // designer controls, which are null until then.
            InitializeMultiZoneFreedraw();
		}
        // --------------------------------------
        // Constants
        // --------------------------------------
		static int FREEDRAW_SATURATION_RANGE_MIN_DEFAULT = 10;
		/// <summary>
		/// These brightness defaults (0 to 100) and the saturation default of 10 are what
		/// LoadRangeThresholds sends at start-up, and what the reset buttons and ApplyDefault
		/// restore.
		/// </summary>
		static int FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT = 0;
		static int FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT = 100;
        //---------------------------------------
        // MultiZoneFreedrawViewContext
        // --------------------------------------
        class MultiZoneFreedrawViewContext : IDisposable
		{
			/// <summary>
			/// Per-chart state: the chart and series to draw into, the attribute name sent with
			/// every Intent, the drag state shared by the three mouse handlers, and the data limits
			/// used for clamping and zoom resets.
			/// </summary>
			public Chart freedrawChart;
			public Series freedrawSeries;
			/// <summary>
			/// Set when a left press lands on a control point or creates one, and cleared on mouse
			/// up. MouseMove does nothing while it is false.
			/// </summary>
			public bool freedrawDragInProgress;
			public DataPoint freedrawDragDataPoint;
			/// <summary>
			/// Becomes true on the first move of a drag. MouseUp applies the profile to the device
			/// only when it is set, so a plain click is not sent twice.
			/// </summary>
			public bool freedrawMouseMoved;
			/// <summary>
			/// Holds the boxed System.Drawing.Point of the last press.
			/// </summary>
			public ValueType freedrawMouseDownPoint;
			/// <summary>
			/// Both lists are the ones the backend queries returned at start-up. The series is
			/// refilled from freedrawGeneratedDataPoints, while IsProfileActive, the save string
			/// and the toggle buttons read freedrawControlDataPoints.
			/// </summary>
			public List<DataPoint> freedrawControlDataPoints;
			public List<DataPoint> freedrawGeneratedDataPoints;
			/// <summary>
			/// Full data range of the chart: drags are clamped to it, the zoom boxes are reset to
			/// it, and UpdateBackgroundImage compares the visible axis against it.
			/// </summary>
			public double FREEDRAW_X_MIN;
			public double FREEDRAW_X_MAX;
			public double FREEDRAW_Y_MIN;
			public double FREEDRAW_Y_MAX;
			public double FREEDRAW_POINT_THRESH_BUFFER_X;
			public double FREEDRAW_POINT_THRESH_BUFFER_Y;
			public int FREEDRAW_MAX_NUM_CONTROL_POINTS;
			public bool cubicInterpolation;
            public string attribute;
            /// <summary>
            /// A new context starts with no drag in progress.
            /// </summary>
            public MultiZoneFreedrawViewContext()
			{
				freedrawDragInProgress = false;
				freedrawMouseMoved = false;
			}
			/// <summary>
			/// The context holds no resources of its own, so disposing it only suppresses
			/// finalization.
			/// </summary>
			protected virtual void Dispose(bool disposing)
			{
			}
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
        //---------------------------------------
        // Window events
        // --------------------------------------
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose. The finally block
			// still disposes the base control if releasing them throws.
			if (disposing)
			{
				try
				{
					if (null != components)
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
			{
				// Finalizer path: managed objects may already be collected, so only the base class
				// runs.
				base.Dispose(false);
			}
		}

						

		/// <summary>
		/// Designer component container. It may stay null, which is why Dispose checks it.
		/// </summary>
		private Container components;
		private TableLayoutPanel tableLayoutPanelViewAdjusterArea;
		private TableLayoutPanel tableLayoutPanelFreedrawCharts;
		private Chart chartBrightnessFreedraw;
		private Chart chartSaturationFreedraw;
		private Chart chartHueFreedraw;
		private TableLayoutPanel tableLayoutPanelControls;
		private Panel panelHue;
		private GroupBox groupBoxControlPointsImportExport;
		private Button buttonImport;
		private Button buttonExport;
		private GroupBox groupBoxHueZoomAxis;
		private Label labelHueTo;
		private Label labelHueX;
		private NumericUpDown numericUpDownHueXAxisMin;
		private Label labelHueY;
		private NumericUpDown numericUpDownHueXAxisMax;
		private NumericUpDown numericUpDownHueAxis;
		private Button buttonToggleAll;
		private Button buttonToggleHue;
		private Button buttonResetHue;
		private Panel panelSaturation;
		private NumericUpDown numericUpDownSaturationRangeMin;
		private GroupBox groupBoxSaturationZoomAxis;
		private Label labelSaturationTo;
		private Label labelSaturationX;
		private NumericUpDown numericUpDownSaturationAxis;
		private NumericUpDown numericUpDownSaturationXAxisMin;
		private Label labelSaturationY;
		private NumericUpDown numericUpDownSaturationXAxisMax;
		private Button buttonToggleSaturation;
		private Button buttonResetSaturation;
		private Panel panelBrightness;
		private NumericUpDown numericUpDownBrightnessRangeMax;
		private NumericUpDown numericUpDownBrightnessRangeMin;
		private TextBox textBoxBrightnessRangeMax;
		private GroupBox groupBoxBrightnessZoomAxis;
		private Label labelBrightnessTo;
		private Label labelBrightnessX;
		private NumericUpDown numericUpDownBrightnessAxis;
		private NumericUpDown numericUpDownBrightnessXAxisMin;
		private Label labelBrightnessY;
		private NumericUpDown numericUpDownBrightnessXAxisMax;
		private Button buttonToggleBrightness;
		private Button buttonResetBrightness;
		private Panel panelAddControlPointsByCoordinates;
		private Label label5;
		private Label label4;
		private Label label2;
		private Label label6;
		private TextBox textBoxHue;
		private TextBox textBoxBrightness;
		private Label label7;
		private Label label1;
		private TextBox textBoxSaturation;
		private TextBox textBoxAddControlPointsByCoordinatesIntructions;
		private Label labelAddControlPointsByCoordinates;
		private Button buttonAddControlPointsAppend;
		private Button buttonAddControlPointsNewData;
		private Panel panelTitle;
		private Label labelTitleHelpMsg;
		private Label labelTitleHelpMsg2;
		private Label labelTitle;
		private TableLayoutPanel tableLayoutPanelParent;
		private Label label3;
		private Label label9;
        /// <summary>
        /// One context per chart, created in InitializeMultiZoneFreedraw and passed to every shared
        /// handler.
        /// </summary>
        private MultiZoneFreedrawViewContext __hueFreedrawCtx;
        private MultiZoneFreedrawViewContext __satFreedrawCtx;
        private MultiZoneFreedrawViewContext __briFreedrawCtx;

        /// <summary>
        /// Copies of the threshold values last sent to the backend, written by the Set helpers and
        /// the ValueChanged handlers.
        /// </summary>
        private int	__saturationRangeMin;
        private int	__brightnessRangeMin;
        private int	__brightnessRangeMax;

        private string __deviceFolder;
		/// <summary>
		/// Folder of the last file picked in the import or export dialog, used as the starting
		/// folder for both.
		/// </summary>
		private string __lastExportImportFolder;

        private string hueControlPointsString;
        private string satControlPointsString;
        private string briControlPointsString;
        /// <summary>
        /// Backing fields for AllowNext and AllowBack.
        /// </summary>
        protected bool mAllowNext;
        protected bool mAllowBack;
        /// <summary>
        /// Designer layout: a title row above three columns (per-attribute buttons, the three
        /// stacked charts, and the coordinate-entry panel). Each chart has a series named
        /// SeriesFreedraw in ChartArea1, and the code below looks both up by those names.
        /// </summary>
        private void InitializeComponent()
		{
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotation16 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea13 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend16 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotation14 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea14 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend17 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series17 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.TextAnnotation textAnnotation12 = new System.Windows.Forms.DataVisualization.Charting.TextAnnotation();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea15 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend18 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series18 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiZonePAControl_V1));
            this.numericUpDownSaturationRangeMin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightnessRangeMax = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightnessRangeMin = new System.Windows.Forms.NumericUpDown();
            this.textBoxBrightnessRangeMax = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelViewAdjusterArea = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelFreedrawCharts = new System.Windows.Forms.TableLayoutPanel();
            this.chartBrightnessFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartSaturationFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartHueFreedraw = new System.Windows.Forms.DataVisualization.Charting.Chart();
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
            this.textBoxAddControlPointsByCoordinatesIntructions = new System.Windows.Forms.TextBox();
            this.labelAddControlPointsByCoordinates = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAddControlPointsAppend = new System.Windows.Forms.Button();
            this.buttonAddControlPointsNewData = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxHue = new System.Windows.Forms.TextBox();
            this.textBoxBrightness = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSaturation = new System.Windows.Forms.TextBox();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.labelTitleHelpMsg2 = new System.Windows.Forms.Label();
            this.labelTitleHelpMsg = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.tableLayoutPanelParent = new System.Windows.Forms.TableLayoutPanel();
            GroupBox groupBoxSaturationRange;
            GroupBox groupBoxBrightnessRange;
            TextBox textBoxSaturationRangeMin;
            TextBox textBoxBrightnessRangeMin;
            groupBoxSaturationRange = new System.Windows.Forms.GroupBox();
            groupBoxBrightnessRange = new System.Windows.Forms.GroupBox();
            textBoxSaturationRangeMin = new System.Windows.Forms.TextBox();
            textBoxBrightnessRangeMin = new System.Windows.Forms.TextBox();
            groupBoxSaturationRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMin)).BeginInit();
            groupBoxBrightnessRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).BeginInit();
            this.tableLayoutPanelViewAdjusterArea.SuspendLayout();
            this.tableLayoutPanelFreedrawCharts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartBrightnessFreedraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSaturationFreedraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHueFreedraw)).BeginInit();
            this.tableLayoutPanelControls.SuspendLayout();
            this.panelHue.SuspendLayout();
            this.groupBoxControlPointsImportExport.SuspendLayout();
            this.groupBoxHueZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAxis)).BeginInit();
            this.panelSaturation.SuspendLayout();
            this.groupBoxSaturationZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMax)).BeginInit();
            this.panelBrightness.SuspendLayout();
            this.groupBoxBrightnessZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAxis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMax)).BeginInit();
            this.panelAddControlPointsByCoordinates.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanelParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSaturationRange
            // 
            groupBoxSaturationRange.Controls.Add(this.numericUpDownSaturationRangeMin);
            groupBoxSaturationRange.Controls.Add(textBoxSaturationRangeMin);
            groupBoxSaturationRange.ForeColor = System.Drawing.Color.White;
            groupBoxSaturationRange.Location = new System.Drawing.Point(7, 0);
            groupBoxSaturationRange.Margin = new System.Windows.Forms.Padding(2);
            groupBoxSaturationRange.Name = "groupBoxSaturationRange";
            groupBoxSaturationRange.Padding = new System.Windows.Forms.Padding(2);
            groupBoxSaturationRange.Size = new System.Drawing.Size(104, 46);
            groupBoxSaturationRange.TabIndex = 93;
            groupBoxSaturationRange.TabStop = false;
            groupBoxSaturationRange.Text = "Saturation Range";
            // 
            // numericUpDownSaturationRangeMin
            // 
            this.numericUpDownSaturationRangeMin.Location = new System.Drawing.Point(10, 17);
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
            textBoxSaturationRangeMin.Location = new System.Drawing.Point(53, 19);
            textBoxSaturationRangeMin.Margin = new System.Windows.Forms.Padding(2);
            textBoxSaturationRangeMin.Name = "textBoxSaturationRangeMin";
            textBoxSaturationRangeMin.ReadOnly = true;
            textBoxSaturationRangeMin.Size = new System.Drawing.Size(39, 13);
            textBoxSaturationRangeMin.TabIndex = 89;
            textBoxSaturationRangeMin.Text = "Min";
            // 
            // groupBoxBrightnessRange
            // 
            groupBoxBrightnessRange.Controls.Add(this.numericUpDownBrightnessRangeMax);
            groupBoxBrightnessRange.Controls.Add(this.numericUpDownBrightnessRangeMin);
            groupBoxBrightnessRange.Controls.Add(this.textBoxBrightnessRangeMax);
            groupBoxBrightnessRange.Controls.Add(textBoxBrightnessRangeMin);
            groupBoxBrightnessRange.ForeColor = System.Drawing.Color.White;
            groupBoxBrightnessRange.Location = new System.Drawing.Point(7, 0);
            groupBoxBrightnessRange.Margin = new System.Windows.Forms.Padding(2);
            groupBoxBrightnessRange.Name = "groupBoxBrightnessRange";
            groupBoxBrightnessRange.Padding = new System.Windows.Forms.Padding(2);
            groupBoxBrightnessRange.Size = new System.Drawing.Size(105, 66);
            groupBoxBrightnessRange.TabIndex = 94;
            groupBoxBrightnessRange.TabStop = false;
            groupBoxBrightnessRange.Text = "Brightness Range";
            // 
            // numericUpDownBrightnessRangeMax
            // 
            this.numericUpDownBrightnessRangeMax.Location = new System.Drawing.Point(9, 38);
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
            this.numericUpDownBrightnessRangeMin.Location = new System.Drawing.Point(9, 17);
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
            this.textBoxBrightnessRangeMax.Location = new System.Drawing.Point(52, 40);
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
            textBoxBrightnessRangeMin.Location = new System.Drawing.Point(51, 20);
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
            this.tableLayoutPanelViewAdjusterArea.ColumnCount = 3;
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelViewAdjusterArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 375F));
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.tableLayoutPanelFreedrawCharts, 1, 0);
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.tableLayoutPanelControls, 0, 0);
            this.tableLayoutPanelViewAdjusterArea.Controls.Add(this.panelAddControlPointsByCoordinates, 2, 0);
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
            this.tableLayoutPanelFreedrawCharts.Location = new System.Drawing.Point(253, 3);
            this.tableLayoutPanelFreedrawCharts.Name = "tableLayoutPanelFreedrawCharts";
            this.tableLayoutPanelFreedrawCharts.RowCount = 3;
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelFreedrawCharts.Size = new System.Drawing.Size(763, 683);
            this.tableLayoutPanelFreedrawCharts.TabIndex = 2;
            // 
            // chartBrightnessFreedraw
            // 
            this.chartBrightnessFreedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            textAnnotation16.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotation16.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotation16.ForeColor = System.Drawing.Color.White;
            textAnnotation16.Name = "TextAnnotationCoords";
            textAnnotation16.Text = "x:\\ny:";
            textAnnotation16.X = 1D;
            textAnnotation16.Y = 3D;
            this.chartBrightnessFreedraw.Annotations.Add(textAnnotation16);
            this.chartBrightnessFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.chartBrightnessFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartBrightnessFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea13.AxisX.Interval = 60D;
            chartArea13.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea13.AxisX.LineColor = System.Drawing.Color.White;
            chartArea13.AxisX.LineWidth = 2;
            chartArea13.AxisX.MajorGrid.Enabled = false;
            chartArea13.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea13.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea13.AxisX.Maximum = 180D;
            chartArea13.AxisX.Minimum = -180D;
            chartArea13.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea13.AxisY.Interval = 25D;
            chartArea13.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea13.AxisY.LineColor = System.Drawing.Color.White;
            chartArea13.AxisY.LineWidth = 2;
            chartArea13.AxisY.MajorGrid.Enabled = false;
            chartArea13.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea13.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea13.AxisY.Maximum = 100D;
            chartArea13.AxisY.Minimum = -100D;
            chartArea13.AxisY.Title = "Brightness";
            chartArea13.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea13.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartArea13.Name = "ChartArea1";
            this.chartBrightnessFreedraw.ChartAreas.Add(chartArea13);
            legend16.Enabled = false;
            legend16.Name = "Legend1";
            this.chartBrightnessFreedraw.Legends.Add(legend16);
            this.chartBrightnessFreedraw.Location = new System.Drawing.Point(3, 457);
            this.chartBrightnessFreedraw.Name = "chartBrightnessFreedraw";
            series16.BorderWidth = 2;
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series16.Color = System.Drawing.Color.White;
            series16.Legend = "Legend1";
            series16.Name = "SeriesFreedraw";
            this.chartBrightnessFreedraw.Series.Add(series16);
            this.chartBrightnessFreedraw.Size = new System.Drawing.Size(757, 223);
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
            textAnnotation14.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotation14.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotation14.ForeColor = System.Drawing.Color.White;
            textAnnotation14.Name = "TextAnnotationCoords";
            textAnnotation14.Text = "x:\\ny:";
            textAnnotation14.X = 1D;
            textAnnotation14.Y = 3D;
            this.chartSaturationFreedraw.Annotations.Add(textAnnotation14);
            this.chartSaturationFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.chartSaturationFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartSaturationFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea14.AxisX.Interval = 60D;
            chartArea14.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea14.AxisX.LineColor = System.Drawing.Color.White;
            chartArea14.AxisX.LineWidth = 2;
            chartArea14.AxisX.MajorGrid.Enabled = false;
            chartArea14.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea14.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea14.AxisX.Maximum = 180D;
            chartArea14.AxisX.Minimum = -180D;
            chartArea14.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea14.AxisY.Interval = 25D;
            chartArea14.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea14.AxisY.LineColor = System.Drawing.Color.White;
            chartArea14.AxisY.LineWidth = 2;
            chartArea14.AxisY.MajorGrid.Enabled = false;
            chartArea14.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea14.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea14.AxisY.Maximum = 100D;
            chartArea14.AxisY.Minimum = -100D;
            chartArea14.AxisY.Title = "Saturation";
            chartArea14.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea14.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartArea14.Name = "ChartArea1";
            this.chartSaturationFreedraw.ChartAreas.Add(chartArea14);
            legend17.Enabled = false;
            legend17.Name = "Legend1";
            this.chartSaturationFreedraw.Legends.Add(legend17);
            this.chartSaturationFreedraw.Location = new System.Drawing.Point(3, 230);
            this.chartSaturationFreedraw.Name = "chartSaturationFreedraw";
            series17.BorderWidth = 2;
            series17.ChartArea = "ChartArea1";
            series17.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series17.Color = System.Drawing.Color.White;
            series17.Legend = "Legend1";
            series17.Name = "SeriesFreedraw";
            this.chartSaturationFreedraw.Series.Add(series17);
            this.chartSaturationFreedraw.Size = new System.Drawing.Size(757, 221);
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
            textAnnotation12.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            textAnnotation12.AnchorAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            textAnnotation12.ForeColor = System.Drawing.Color.White;
            textAnnotation12.Name = "TextAnnotationCoords";
            textAnnotation12.Text = "x:\\ny:";
            textAnnotation12.X = 1D;
            textAnnotation12.Y = 3D;
            this.chartHueFreedraw.Annotations.Add(textAnnotation12);
            this.chartHueFreedraw.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.chartHueFreedraw.BorderlineColor = System.Drawing.Color.Black;
            this.chartHueFreedraw.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea15.AxisX.Interval = 60D;
            chartArea15.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea15.AxisX.LineColor = System.Drawing.Color.White;
            chartArea15.AxisX.LineWidth = 2;
            chartArea15.AxisX.MajorGrid.Enabled = false;
            chartArea15.AxisX.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea15.AxisX.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea15.AxisX.Maximum = 180D;
            chartArea15.AxisX.Minimum = -180D;
            chartArea15.AxisX.TitleForeColor = System.Drawing.Color.White;
            chartArea15.AxisY.Interval = 15D;
            chartArea15.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea15.AxisY.LineColor = System.Drawing.Color.White;
            chartArea15.AxisY.LineWidth = 2;
            chartArea15.AxisY.MajorGrid.Enabled = false;
            chartArea15.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.Control;
            chartArea15.AxisY.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea15.AxisY.Maximum = 45D;
            chartArea15.AxisY.Minimum = -45D;
            chartArea15.AxisY.Title = "Hue";
            chartArea15.AxisY.TitleForeColor = System.Drawing.Color.White;
            chartArea15.BackImageWrapMode = System.Windows.Forms.DataVisualization.Charting.ChartImageWrapMode.Scaled;
            chartArea15.Name = "ChartArea1";
            this.chartHueFreedraw.ChartAreas.Add(chartArea15);
            legend18.Enabled = false;
            legend18.Name = "Legend1";
            this.chartHueFreedraw.Legends.Add(legend18);
            this.chartHueFreedraw.Location = new System.Drawing.Point(3, 3);
            this.chartHueFreedraw.Name = "chartHueFreedraw";
            series18.BorderWidth = 2;
            series18.ChartArea = "ChartArea1";
            series18.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series18.Color = System.Drawing.Color.White;
            series18.Legend = "Legend1";
            series18.Name = "SeriesFreedraw";
            this.chartHueFreedraw.Series.Add(series18);
            this.chartHueFreedraw.Size = new System.Drawing.Size(757, 221);
            this.chartHueFreedraw.TabIndex = 0;
            this.chartHueFreedraw.Text = "chart1";
            this.chartHueFreedraw.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseDown);
            this.chartHueFreedraw.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseMove);
            this.chartHueFreedraw.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartHueFreedraw_MouseUp);
            // 
            // tableLayoutPanelControls
            // 
            this.tableLayoutPanelControls.ColumnCount = 1;
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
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
            this.panelSaturation.Controls.Add(groupBoxSaturationRange);
            this.panelSaturation.Controls.Add(this.groupBoxSaturationZoomAxis);
            this.panelSaturation.Controls.Add(this.buttonToggleSaturation);
            this.panelSaturation.Controls.Add(this.buttonResetSaturation);
            this.panelSaturation.Location = new System.Drawing.Point(3, 230);
            this.panelSaturation.Name = "panelSaturation";
            this.panelSaturation.Size = new System.Drawing.Size(238, 221);
            this.panelSaturation.TabIndex = 4;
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
            this.panelBrightness.Controls.Add(groupBoxBrightnessRange);
            this.panelBrightness.Controls.Add(this.groupBoxBrightnessZoomAxis);
            this.panelBrightness.Controls.Add(this.buttonToggleBrightness);
            this.panelBrightness.Controls.Add(this.buttonResetBrightness);
            this.panelBrightness.Location = new System.Drawing.Point(3, 457);
            this.panelBrightness.Name = "panelBrightness";
            this.panelBrightness.Size = new System.Drawing.Size(238, 223);
            this.panelBrightness.TabIndex = 5;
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
            this.panelAddControlPointsByCoordinates.AutoScroll = true;
            this.panelAddControlPointsByCoordinates.Controls.Add(this.textBoxAddControlPointsByCoordinatesIntructions);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.labelAddControlPointsByCoordinates);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label5);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label4);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label2);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.buttonAddControlPointsAppend);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.buttonAddControlPointsNewData);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label6);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.textBoxHue);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.textBoxBrightness);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label7);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.label1);
            this.panelAddControlPointsByCoordinates.Controls.Add(this.textBoxSaturation);
            this.panelAddControlPointsByCoordinates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAddControlPointsByCoordinates.Location = new System.Drawing.Point(1022, 3);
            this.panelAddControlPointsByCoordinates.Name = "panelAddControlPointsByCoordinates";
            this.panelAddControlPointsByCoordinates.Size = new System.Drawing.Size(369, 683);
            this.panelAddControlPointsByCoordinates.TabIndex = 10;
            // 
            // textBoxAddControlPointsByCoordinatesIntructions
            // 
            this.textBoxAddControlPointsByCoordinatesIntructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxAddControlPointsByCoordinatesIntructions.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxAddControlPointsByCoordinatesIntructions.ForeColor = System.Drawing.Color.White;
            this.textBoxAddControlPointsByCoordinatesIntructions.Location = new System.Drawing.Point(12, 29);
            this.textBoxAddControlPointsByCoordinatesIntructions.Multiline = true;
            this.textBoxAddControlPointsByCoordinatesIntructions.Name = "textBoxAddControlPointsByCoordinatesIntructions";
            this.textBoxAddControlPointsByCoordinatesIntructions.ReadOnly = true;
            this.textBoxAddControlPointsByCoordinatesIntructions.Size = new System.Drawing.Size(354, 130);
            this.textBoxAddControlPointsByCoordinatesIntructions.TabIndex = 116;
            this.textBoxAddControlPointsByCoordinatesIntructions.Text = resources.GetString("textBoxAddControlPointsByCoordinatesIntructions.Text");
            // 
            // labelAddControlPointsByCoordinates
            // 
            this.labelAddControlPointsByCoordinates.AutoSize = true;
            this.labelAddControlPointsByCoordinates.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddControlPointsByCoordinates.ForeColor = System.Drawing.Color.White;
            this.labelAddControlPointsByCoordinates.Location = new System.Drawing.Point(8, 7);
            this.labelAddControlPointsByCoordinates.Name = "labelAddControlPointsByCoordinates";
            this.labelAddControlPointsByCoordinates.Size = new System.Drawing.Size(265, 19);
            this.labelAddControlPointsByCoordinates.TabIndex = 115;
            this.labelAddControlPointsByCoordinates.Text = "Add Control Points by HSV Co-ordinates";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(264, 560);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 78);
            this.label5.TabIndex = 114;
            this.label5.Text = "Brightness vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔV (%)\r\n\r\nVout = Vin * (1+ΔV)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(264, 408);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 78);
            this.label4.TabIndex = 113;
            this.label4.Text = "Saturation vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔS (%)\r\n\r\nSout = Sin * (1+ΔS)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(264, 238);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 78);
            this.label2.TabIndex = 112;
            this.label2.Text = "Hue vs. Hue\r\n\r\nx:  Hue co-ordinate\r\ny:  ΔH (degrees)\r\n\r\nHout = Hin + ΔH";
            // 
            // buttonAddControlPointsAppend
            // 
            this.buttonAddControlPointsAppend.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddControlPointsAppend.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAddControlPointsAppend.Location = new System.Drawing.Point(203, 164);
            this.buttonAddControlPointsAppend.Name = "buttonAddControlPointsAppend";
            this.buttonAddControlPointsAppend.Size = new System.Drawing.Size(75, 23);
            this.buttonAddControlPointsAppend.TabIndex = 110;
            this.buttonAddControlPointsAppend.Text = "Append";
            this.buttonAddControlPointsAppend.UseVisualStyleBackColor = true;
            this.buttonAddControlPointsAppend.Click += new System.EventHandler(this.buttonAppend_Click);
            // 
            // buttonAddControlPointsNewData
            // 
            this.buttonAddControlPointsNewData.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAddControlPointsNewData.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAddControlPointsNewData.Location = new System.Drawing.Point(284, 165);
            this.buttonAddControlPointsNewData.Name = "buttonAddControlPointsNewData";
            this.buttonAddControlPointsNewData.Size = new System.Drawing.Size(75, 23);
            this.buttonAddControlPointsNewData.TabIndex = 111;
            this.buttonAddControlPointsNewData.Text = "New Data";
            this.buttonAddControlPointsNewData.UseVisualStyleBackColor = true;
            this.buttonAddControlPointsNewData.Click += new System.EventHandler(this.buttonNewData_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(4, 184);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 105;
            this.label6.Text = "H: Hue (degrees)";
            // 
            // textBoxHue
            // 
            this.textBoxHue.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxHue.Location = new System.Drawing.Point(3, 202);
            this.textBoxHue.Multiline = true;
            this.textBoxHue.Name = "textBoxHue";
            this.textBoxHue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHue.Size = new System.Drawing.Size(244, 127);
            this.textBoxHue.TabIndex = 104;
            this.textBoxHue.TabStop = false;
            // 
            // textBoxBrightness
            // 
            this.textBoxBrightness.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxBrightness.Location = new System.Drawing.Point(6, 530);
            this.textBoxBrightness.Multiline = true;
            this.textBoxBrightness.Name = "textBoxBrightness";
            this.textBoxBrightness.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBrightness.Size = new System.Drawing.Size(242, 119);
            this.textBoxBrightness.TabIndex = 108;
            this.textBoxBrightness.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(3, 511);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 109;
            this.label7.Text = "V: Brightness ( %)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 347);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 107;
            this.label1.Text = "S: Saturation (%)";
            // 
            // textBoxSaturation
            // 
            this.textBoxSaturation.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxSaturation.Location = new System.Drawing.Point(6, 366);
            this.textBoxSaturation.Multiline = true;
            this.textBoxSaturation.Name = "textBoxSaturation";
            this.textBoxSaturation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxSaturation.Size = new System.Drawing.Size(242, 132);
            this.textBoxSaturation.TabIndex = 106;
            this.textBoxSaturation.TabStop = false;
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
            this.panelTitle.TabIndex = 13;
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
            this.labelTitleHelpMsg2.Text = "• Left-click on the profile line to create a control point.\r\n• Drag a control poi" +
                "nt to adjust.\r\n• Right-click on a control point to remove it.";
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
            // MultiZonePAControl_V1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanelParent);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "MultiZonePAControl_V1";
            this.Size = new System.Drawing.Size(1400, 785);
            groupBoxSaturationRange.ResumeLayout(false);
            groupBoxSaturationRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationRangeMin)).EndInit();
            groupBoxBrightnessRange.ResumeLayout(false);
            groupBoxBrightnessRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).EndInit();
            this.tableLayoutPanelViewAdjusterArea.ResumeLayout(false);
            this.tableLayoutPanelFreedrawCharts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartBrightnessFreedraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSaturationFreedraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartHueFreedraw)).EndInit();
            this.tableLayoutPanelControls.ResumeLayout(false);
            this.panelHue.ResumeLayout(false);
            this.groupBoxControlPointsImportExport.ResumeLayout(false);
            this.groupBoxHueZoomAxis.ResumeLayout(false);
            this.groupBoxHueZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueXAxisMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAxis)).EndInit();
            this.panelSaturation.ResumeLayout(false);
            this.groupBoxSaturationZoomAxis.ResumeLayout(false);
            this.groupBoxSaturationZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSaturationXAxisMax)).EndInit();
            this.panelBrightness.ResumeLayout(false);
            this.groupBoxBrightnessZoomAxis.ResumeLayout(false);
            this.groupBoxBrightnessZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAxis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessXAxisMax)).EndInit();
            this.panelAddControlPointsByCoordinates.ResumeLayout(false);
            this.panelAddControlPointsByCoordinates.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tableLayoutPanelParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Builds the three contexts and the shared background, then puts every control and the
        /// backend into a default state. The order matters: the contexts must exist before the zoom
        /// reset reads their limits, and the plots must be reset before UpdateToggleButtonStates
        /// reads the control lists.
        /// </summary>
        private void InitializeMultiZoneFreedraw() {
			__hueFreedrawCtx = new MultiZoneFreedrawViewContext();
			__satFreedrawCtx = new MultiZoneFreedrawViewContext();
			__briFreedrawCtx = new MultiZoneFreedrawViewContext();

			// Setup parameters for Hue
			__hueFreedrawCtx.freedrawChart = chartHueFreedraw;
			// Found by the series name set in the designer, so renaming the series there breaks
			// this lookup.
			__hueFreedrawCtx.freedrawSeries = chartHueFreedraw.Series["SeriesFreedraw"];
			// All three charts cover the full hue circle in degrees on x; only the y limits differ
			// (±45 for hue, ±100 for the other two).
			__hueFreedrawCtx.FREEDRAW_X_MIN = -180;
			__hueFreedrawCtx.FREEDRAW_X_MAX = 180;
			__hueFreedrawCtx.FREEDRAW_Y_MIN = -45;
			__hueFreedrawCtx.FREEDRAW_Y_MAX = 45;
			__hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_X = 1;
			__hueFreedrawCtx.FREEDRAW_POINT_THRESH_BUFFER_Y = 4;
			__hueFreedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = 300;
			// Every Intent carries this key so the backend knows which curve to act on. It must be
			// hue, saturation or brightness, the only names the Get helpers recognise.
			__hueFreedrawCtx.attribute = "hue";
			// Fetched once. Later redraws read these same list references instead of querying
			// again.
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

            //Set up parameters for Brightness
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


			// The colour bar is loaded from the resource set named after the executing assembly
			// plus .ControlResource.
			var assembly = Assembly.GetExecutingAssembly();
			ResourceManager resourceManager = new ResourceManager(assembly.GetName().Name+".ControlResource", assembly);

			Image temp = (Image)resourceManager.GetObject("colorbar");

            // A single NamedImage object is added to all three charts and used as each ChartArea1
            // background under the name BackgroundColorBar. UpdateBackgroundImage later crops it.
            NamedImage namedImage = new NamedImage("BackgroundColorBar", temp);
			chartHueFreedraw.Images.Add(namedImage);
			chartSaturationFreedraw.Images.Add(namedImage);
			chartBrightnessFreedraw.Images.Add(namedImage);
			chartHueFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";
			chartSaturationFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";
			chartBrightnessFreedraw.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar";

			// Resets the Y zoom boxes and then the X zoom boxes. Their ValueChanged handlers
			// adjust the chart axes only when a value actually changes.
			ResetNumericUpDownBoxesForAxisZoom();
            // Sends the default thresholds to the backend and shows them in the boxes.
            LoadRangeThresholds(FREEDRAW_SATURATION_RANGE_MIN_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT);

			// Asks the backend for each attribute's default curve and draws it.
			ResetFreedrawPlot(__hueFreedrawCtx);
			ResetFreedrawPlot(__satFreedrawCtx);
			ResetFreedrawPlot(__briFreedrawCtx);
			
			// Must run after the resets above, because it reads the control lists they leave
			// behind.
			UpdateToggleButtonStates();
		}

		/// <summary>
		/// Puts each X zoom pair back to the full range and keeps the two boxes at least 5 apart.
		/// For −180 to 180 the min box shows −180 and accepts up to 175, and the max box shows 180
		/// and accepts down to −175.
		/// </summary>
		private void ResetNumericUpDownBoxesForXAxisZoom() {
			decimal hueXMinValue = new decimal(__hueFreedrawCtx.FREEDRAW_X_MIN);
			// Each Value is assigned before its limits. When the value changes, its ValueChanged
			// handler also sets the partner box's limit, and the Maximum and Minimum lines that
			// follow fix the final limits.
			numericUpDownHueXAxisMin.Value = hueXMinValue;
			decimal hueXMinMaximum = new decimal(__hueFreedrawCtx.FREEDRAW_X_MAX - 5);
			numericUpDownHueXAxisMin.Maximum = hueXMinMaximum;
			decimal hueXMinMinimum = new decimal(__hueFreedrawCtx.FREEDRAW_X_MIN);
			numericUpDownHueXAxisMin.Minimum = hueXMinMinimum;
			decimal hueXMaxValue = new decimal(__hueFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownHueXAxisMax.Value = hueXMaxValue;
			decimal hueXMaxMaximum = new decimal(__hueFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownHueXAxisMax.Maximum = hueXMaxMaximum;
			decimal hueXMaxMinimum = new decimal(__hueFreedrawCtx.FREEDRAW_X_MIN + 5);
			numericUpDownHueXAxisMax.Minimum = hueXMaxMinimum;
			decimal satXMinValue = new decimal(__satFreedrawCtx.FREEDRAW_X_MIN);
			numericUpDownSaturationXAxisMin.Value = satXMinValue;
			decimal satXMinMaximum = new decimal(__satFreedrawCtx.FREEDRAW_X_MAX - 5);
			numericUpDownSaturationXAxisMin.Maximum = satXMinMaximum;
			decimal satXMinMinimum = new decimal(__satFreedrawCtx.FREEDRAW_X_MIN);
			numericUpDownSaturationXAxisMin.Minimum = satXMinMinimum;
			decimal satXMaxValue = new decimal(__satFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownSaturationXAxisMax.Value = satXMaxValue;
			decimal satXMaxMaximum = new decimal(__satFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownSaturationXAxisMax.Maximum = satXMaxMaximum;
			decimal satXMaxMinimum = new decimal(__satFreedrawCtx.FREEDRAW_X_MIN + 5);
			numericUpDownSaturationXAxisMax.Minimum = satXMaxMinimum;
			decimal briXMinValue = new decimal(__briFreedrawCtx.FREEDRAW_X_MIN);
			numericUpDownBrightnessXAxisMin.Value = briXMinValue;
			decimal briXMinMaximum = new decimal(__briFreedrawCtx.FREEDRAW_X_MAX - 5);
			numericUpDownBrightnessXAxisMin.Maximum = briXMinMaximum;
			decimal briXMinMinimum = new decimal(__briFreedrawCtx.FREEDRAW_X_MIN);
			numericUpDownBrightnessXAxisMin.Minimum = briXMinMinimum;
			decimal briXMaxValue = new decimal(__briFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownBrightnessXAxisMax.Value = briXMaxValue;
			decimal briXMaxMaximum = new decimal(__briFreedrawCtx.FREEDRAW_X_MAX);
			numericUpDownBrightnessXAxisMax.Maximum = briXMaxMaximum;
			decimal briXMaxMinimum = new decimal(__briFreedrawCtx.FREEDRAW_X_MIN + 5);
			numericUpDownBrightnessXAxisMax.Minimum = briXMaxMinimum;
		}

		/// <summary>
		/// Resets each Y half-range box to its chart's Y_MAX, with a floor of 1 so the tightest
		/// zoom shows ±1, then resets the X boxes.
		/// </summary>
		private void ResetNumericUpDownBoxesForAxisZoom() {
			decimal hueYValue = new decimal(__hueFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownHueAxis.Value = hueYValue;
			decimal hueYMaximum = new decimal(__hueFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownHueAxis.Maximum = hueYMaximum;
			decimal hueYMinimum = new decimal(1);
			numericUpDownHueAxis.Minimum = hueYMinimum;
			decimal satYValue = new decimal(__satFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownSaturationAxis.Value = satYValue;
			decimal satYMaximum = new decimal(__satFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownSaturationAxis.Maximum = satYMaximum;
			decimal satYMinimum = new decimal(1);
			numericUpDownSaturationAxis.Minimum = satYMinimum;
			decimal briYValue = new decimal(__briFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownBrightnessAxis.Value = briYValue;
			decimal briYMaximum = new decimal(__briFreedrawCtx.FREEDRAW_Y_MAX);
			numericUpDownBrightnessAxis.Maximum = briYMaximum;
			decimal briYMinimum = new decimal(1);
			numericUpDownBrightnessAxis.Minimum = briYMinimum;
			ResetNumericUpDownBoxesForXAxisZoom();
		}

		private void ResetFreedrawPlot(MultiZoneFreedrawViewContext ctx)
		{            
            // The backend restores the default adjustments for this attribute. The chart is
            // redrawn from freedrawGeneratedDataPoints, the list shared with the backend, and is
            // left untouched when the backend reports an error.
            Intent intent = new Intent();
            intent.Action = "SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
            if (intent.Status != IntentStatus.Error)
            {
                ctx.freedrawSeries.Points.Clear();
                foreach (DataPoint tempp in ctx.freedrawGeneratedDataPoints)
                {
                    ctx.freedrawSeries.Points.Add(tempp);
                }
                // Refresh repaints immediately. The toggle buttons rely on this so the default
                // curve is on screen before the UI thread sleeps.
                ctx.freedrawChart.Refresh();
            }
	}

		/// <summary>
		/// Asks the backend to recompute this attribute's interpolated curve and redraws the series
		/// from the generated list, keeping the control points unlike ResetFreedrawPlot. Callers
		/// that want the change on the device follow with ApplyFreedrawProfile.
		/// </summary>
		private void GenerateInterpolatedFreedrawPlot(MultiZoneFreedrawViewContext ctx)
		{
            Intent intent = new Intent();
            intent.Action = "REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
            if (intent.Status != IntentStatus.Error)
            {
                // The series is refilled from the whole list each time, so it is cleared first to
                // avoid duplicate points.
                ctx.freedrawSeries.Points.Clear();
                 foreach (DataPoint tempp in ctx.freedrawGeneratedDataPoints)
                {
                    ctx.freedrawSeries.Points.Add(tempp);
                }
                ctx.freedrawChart.Refresh();
            }
		}


		/// <summary>
		/// Each chart's three mouse handlers just forward to the shared handlers with that chart's
		/// context, so all three charts behave alike.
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

		private void chartHueFreedraw_MouseUp(object sender, MouseEventArgs e)
		{
			HandleFreedrawMouseUp(__hueFreedrawCtx, e );
		}

		private void chartSaturationFreedraw_MouseUp(object sender, MouseEventArgs e)
		{
			HandleFreedrawMouseUp(__satFreedrawCtx, e );	
		}

		private void chartBrightnessFreedraw_MouseUp(object sender, MouseEventArgs e) 
		{
			HandleFreedrawMouseUp(__briFreedrawCtx, e );
		}

		private void chartHueFreedraw_MouseMove(object sender, MouseEventArgs e)
		{
			HandleFreedrawMouseMove(__hueFreedrawCtx, e );
		}

		private void chartSaturationFreedraw_MouseMove(object sender, MouseEventArgs e)
		{
			HandleFreedrawMouseMove(__satFreedrawCtx, e );	
		}

		private void chartBrightnessFreedraw_MouseMove(object sender, MouseEventArgs e)
		{
			HandleFreedrawMouseMove(__briFreedrawCtx, e );
		}

		/// <summary>
		/// Left button: a hit on a control point starts dragging it; elsewhere the backend is asked
		/// to add a point there, which is then dragged. Right button: a hit control point is
		/// removed. The device is updated at once for an add or a removal.
		/// </summary>
		private void HandleFreedrawMouseDown(MultiZoneFreedrawViewContext ctx, MouseEventArgs e)
		{
			// Pixels are converted with the axes as currently zoomed, so clicks land on the right
			// data values after a zoom.
			ChartArea area = ctx.freedrawChart.ChartAreas["ChartArea1"];
			double xData = area.AxisX.PixelPositionToValue(e.X);
			double yData = area.AxisY.PixelPositionToValue(e.Y);
			// Stored and reset here so that a later MouseUp can tell a click from a drag.
			ctx.freedrawMouseDownPoint = e.Location;
			ctx.freedrawMouseMoved = false;

			// The hit test runs for both buttons; a right click away from every point does
			// nothing.
			DataPoint hitPoint = CheckControlPointHit(ctx, xData, yData);
			if (e.Button == MouseButtons.Right)
			{
				if (hitPoint != null)
				{
					Intent intent = new Intent();
					intent.Action = "PA_MULTIZONE_REMOVE_CONTROL_POINT";
					intent.SetData("attribute", ctx.attribute);
					intent.SetData("point", hitPoint);
					intent.Run();
					// After a removal the curve is recomputed and sent to the device right away.
					// The toggle buttons are refreshed because removing the last non-zero point
					// can make the profile inactive.
					GenerateInterpolatedFreedrawPlot(ctx);
					ApplyFreedrawProfile(ctx);
					UpdateToggleButtonStates();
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
					// isSuccess reads as false when the backend leaves it unset, so a refused add
					// starts no drag.
					if (intent.GetData<bool>("isSuccess", false))
					{
						GenerateInterpolatedFreedrawPlot(ctx);
						ApplyFreedrawProfile(ctx);
						UpdateToggleButtonStates();
						// A second hit test at the same spot returns the DataPoint the backend
						// just created, so the press that created a point can drag it without a
						// second click.
						hitPoint = CheckControlPointHit(ctx, xData, yData);
					}
				}
				if (hitPoint != null)
				{
					// The drag keeps this object reference, and each move tells the backend which
					// point to move by passing it back.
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
				// Positions are clamped to the context limits, not to the zoomed axes. With hue
				// limits of ±45, dragging to y = 60 sends 45 and x = −200 sends −180.
				double xData = Math.Max(ctx.FREEDRAW_X_MIN, Math.Min(ctx.FREEDRAW_X_MAX, area.AxisX.PixelPositionToValue(e.X)));
				double yData = Math.Max(ctx.FREEDRAW_Y_MIN, Math.Min(ctx.FREEDRAW_Y_MAX, area.AxisY.PixelPositionToValue(e.Y)));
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
				ctx.freedrawDragInProgress = false;
				ctx.freedrawDragDataPoint = null;
				// A press that created a point already applied it in MouseDown, so without
				// movement there is nothing new to send.
				if (ctx.freedrawMouseMoved)
				{
					ApplyFreedrawProfile(ctx);
					UpdateToggleButtonStates();
				}
				ctx.freedrawMouseMoved = false;
			}
		}

		/// <summary>
		/// The control point the backend finds within its hit buffers of (xData, yData), or null.
		/// </summary>
		private DataPoint CheckControlPointHit(MultiZoneFreedrawViewContext ctx, double xData, double yData)
		{
			Intent intent = new Intent();
			intent.Action = "PA_MULTIZONE_CHECK_CONTROL_POINT_HIT";
			intent.SetData("attribute", ctx.attribute);
			intent.SetData("x_data", xData);
			intent.SetData("y_data", yData);
			intent.Run();
			// A missing result or one that is not a DataPoint becomes null through the as cast,
			// and callers treat null as a miss.
			return intent.GetData("hitPoint") as DataPoint;
		}

		/// <summary>
		/// Sends one attribute's current curve to the device through APPLY_PA_MULTIZONE_HWLUT. The
		/// intent status is not read.
		/// </summary>
		private void ApplyFreedrawProfile(MultiZoneFreedrawViewContext ctx)
		{
            Intent intent = new Intent();
            intent.Action = "APPLY_PA_MULTIZONE_HWLUT";
            intent.SetData("attribute", ctx.attribute);
            intent.Run();
        }

        
		/// <summary>
		/// Hue has no range thresholds, so only its curve is reset.
		/// </summary>
		private void buttonResetHue_Click(object sender, EventArgs e)
		{
			ResetFreedrawPlot(__hueFreedrawCtx);
            UpdateToggleButtonStates();
        }

		private void buttonResetSaturation_Click(object sender, EventArgs e)
		{
			// The thresholds are reset before the curve, and only for this attribute.
			ResetSaturationRangeThresholds();
			ResetFreedrawPlot(__satFreedrawCtx);	
			UpdateToggleButtonStates();
		}

		private void buttonResetBrightness_Click(object sender, EventArgs e)
		{
			ResetBrightnessRangeThresholds();
			ResetFreedrawPlot(__briFreedrawCtx);	
			UpdateToggleButtonStates();
		}

        /// <summary>
        /// Passes a coordinate string to the backend, which turns it into this attribute's control
        /// points. clearExisting is true from New Data and LoadSetting and false from Append. Any
        /// errorMsg that comes back is only logged, and the curve is not redrawn here.
        /// </summary>
        private void RestoreControlPointsListFromString(MultiZoneFreedrawViewContext ctx, string cpString, bool clearExisting)
        {
            Intent intent = new Intent();
            intent.Action = "PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING";
            intent.SetData("attribute", ctx.attribute);
            intent.SetData("control_point_string", cpString);
            intent.SetData("clearExisting", clearExisting);
            intent.Run();
            if (intent.Status != IntentStatus.Error)
            {
                string errorMsg = (string)intent.GetData("errorMsg");
                if (errorMsg != null && errorMsg != "")
                {
                    LOG.Error("Multi-color Zone PA", errorMsg);
                }
            }
        }

		/// <summary>
		/// Copies the current control point references into a new list before ResetFreedrawPlot
		/// loads the defaults, so the user's points can be put back afterwards.
		/// </summary>
		private List<DataPoint> HandleToggleSave(MultiZoneFreedrawViewContext ctx)
		{
			List<DataPoint> saveControlPointsList = new List<DataPoint>();
			foreach (DataPoint p in ctx.freedrawControlDataPoints)
			{
				saveControlPointsList.Add(p);
			}
			ResetFreedrawPlot(ctx);
			return saveControlPointsList;
		}

		private void HandleToggleRestore(MultiZoneFreedrawViewContext ctx, List<DataPoint> savedControlPoints)
		{
			// The saved points go back, in order, into the context's own list object rather than a
			// new one, since that object is what the rest of this view reads. Then the curve is
			// recomputed and sent to the device.
			ctx.freedrawControlDataPoints.Clear();
			foreach (DataPoint p in savedControlPoints)
			{
				ctx.freedrawControlDataPoints.Add(p);
			}
			GenerateInterpolatedFreedrawPlot(ctx);
			ApplyFreedrawProfile(ctx);
		}

		/// <summary>
		/// Blocks the UI thread for two seconds, during which no input is handled. The default
		/// curve is visible only because ResetFreedrawPlot refreshed the chart beforehand.
		/// </summary>
		private void ToggleSleep()
		{
			// Sleep for a few seconds so the user adequately perceives the change
			System.Threading.Thread.Sleep(2000);
		}
		
		/// <summary>
		/// Shows the default hue curve for two seconds, then restores the user's curve. The button
		/// stays disabled while this runs.
		/// </summary>
		private void buttonToggleHue_Click(object sender, EventArgs e)
		{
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

		/// <summary>
		/// All three curves are saved and reset before a single sleep, so every attribute shows its
		/// default at the same time. They are then restored in the same order.
		/// </summary>
		private void buttonToggleAll_Click(object sender, EventArgs e)
        {
            // Disable all buttons, this operation will take awhile
            buttonToggleAll.Enabled = false;
            buttonToggleHue.Enabled = false;
            buttonToggleSaturation.Enabled = false;
            buttonToggleBrightness.Enabled = false;

            List<DataPoint> savedViewControlPoints = HandleToggleSave(__hueFreedrawCtx);
			List<DataPoint> satControlPoints = HandleToggleSave(__satFreedrawCtx);
			List<DataPoint> briControlPoints = HandleToggleSave(__briFreedrawCtx);
			ToggleSleep();
			HandleToggleRestore(__hueFreedrawCtx, savedViewControlPoints);
			HandleToggleRestore(__satFreedrawCtx, satControlPoints);
			HandleToggleRestore(__briFreedrawCtx, briControlPoints);
            // buttonToggleAll is not re-enabled directly. This call sets every toggle button from
            // whether its curve has a non-zero point.
            UpdateToggleButtonStates();
        }

        /// <summary>
        /// Sets the hue Y axis to ±value and picks a gridline step that divides the value evenly:
        /// quarters, else thirds, else halves, else one step. For 45: 45 % 4 = 1 and 45 / 3 = 15
        /// with no remainder, so the step is 15. For 10 the step is 5 (halves), and for 7 it is 7.
        /// </summary>
        private void numericUpDownHueYAxis_ValueChanged(object sender, EventArgs e)
        {
            int englargedHueRange = System.Convert.ToInt32(numericUpDownHueAxis.Value);
            // Using the negated box value as the minimum keeps the axis symmetric about zero.
            chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Minimum = -(englargedHueRange);
            double hueAxisEnlarged = englargedHueRange;
            chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Maximum = hueAxisEnlarged;
            if (englargedHueRange % 4 == 0)
            {
                chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedHueRange / 4);
            }
            else
            {
                int gridlineInterval;
                // Integer division. The subtraction below is a remainder test that is true only
                // when the value is a multiple of 3.
                gridlineInterval = englargedHueRange / 3;
                if ((englargedHueRange - (gridlineInterval * 3)) == 0)
                {
                    chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = gridlineInterval;
                }
                else
                {
                    if (englargedHueRange % 2 == 0)
                    {
                        chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedHueRange / 2);
                    }
                    else
                    {
                        chartHueFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = hueAxisEnlarged;
                    }
                }
            }
        }

        /// <summary>
        /// Same step rule for the saturation chart; the default of 100 gives 100 / 4 = 25.
        /// </summary>
        private void numericUpDownSaturationYAxis_ValueChanged(object sender, EventArgs e)
        {
            int englargedSaturationRange = System.Convert.ToInt32(numericUpDownSaturationAxis.Value);
            chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Minimum = -(englargedSaturationRange);
            double saturationAxisEnlarged = englargedSaturationRange;
            chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Maximum = saturationAxisEnlarged;
            if (englargedSaturationRange % 4 == 0)
            {
                chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedSaturationRange / 4);
            }
            else
            {
                int gridlineInterval;
                gridlineInterval = englargedSaturationRange / 3;
                if ((englargedSaturationRange - (gridlineInterval * 3)) == 0)
                {
                    chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = gridlineInterval;
                }
                else
                {
                    if (englargedSaturationRange % 2 == 0)
                    {
                        chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedSaturationRange / 2);
                    }
                    else
                    {
                        chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = saturationAxisEnlarged;
                    }
                }
            }
        }

        /// <summary>
        /// Same step rule for brightness; 30 is not a multiple of 4 but is a multiple of 3, which
        /// gives a step of 10.
        /// </summary>
        private void numericUpDownBrightnessYAxis_ValueChanged(object sender, EventArgs e)
        {
            int englargedBrightnessRange = System.Convert.ToInt32(numericUpDownBrightnessAxis.Value);
            chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Minimum = -(englargedBrightnessRange);
            double brightnessAxisEnlarged = englargedBrightnessRange;
            chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Maximum = brightnessAxisEnlarged;
            if (englargedBrightnessRange % 4 == 0)
            {
                chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedBrightnessRange / 4);
            }
            else
            {
                int gridlineInterval;
                gridlineInterval = englargedBrightnessRange / 3;
                if ((englargedBrightnessRange - (gridlineInterval * 3)) == 0)
                {
                    chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = gridlineInterval;
                }
                else
                {
                    if (englargedBrightnessRange % 2 == 0)
                    {
                        chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = (englargedBrightnessRange / 2);
                    }
                    else
                    {
                        chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisY.Interval = brightnessAxisEnlarged;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the start of the hue X axis and raises the max box's lower limit to this value +
        /// 5, so the visible range never shrinks below 5 degrees. For example, a min of −100 stops
        /// the max from going below −95. The gridline step and the cropped background then follow
        /// the new range.
        /// </summary>
        private void numericUpDownHueXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            int englargedHueRange = System.Convert.ToInt32(numericUpDownHueXAxisMin.Value);						// this is current value
            decimal enlargedValue = new decimal(englargedHueRange + 5);												// avoids outside limits of bar chart
            numericUpDownHueXAxisMax.Minimum = enlargedValue;
            chartHueFreedraw.ChartAreas["ChartArea1"].AxisX.Minimum = englargedHueRange;
            AdjustXAxisInterval(__hueFreedrawCtx);
            UpdateBackgroundImage(__hueFreedrawCtx);
        }

        /// <summary>
        /// Mirror of the min handler: a max of 60 caps the min box at 55.
        /// </summary>
        private void numericUpDownHueXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            int englargedHueRange = System.Convert.ToInt32(numericUpDownHueXAxisMax.Value);						// this is current value
            decimal enlargedValue = new decimal(englargedHueRange - 5);												// avoids outside limits of bar chart
            numericUpDownHueXAxisMin.Maximum = enlargedValue;
            chartHueFreedraw.ChartAreas["ChartArea1"].AxisX.Maximum = englargedHueRange;
            AdjustXAxisInterval(__hueFreedrawCtx);
            UpdateBackgroundImage(__hueFreedrawCtx);
        }

        /// <summary>
        /// Saturation version of the hue X handlers, with the same 5-degree gap.
        /// </summary>
        private void numericUpDownSaturationXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            int englargedSaturationRange = System.Convert.ToInt32(numericUpDownSaturationXAxisMin.Value);		// this is current value
            decimal enlargedValue = new decimal(englargedSaturationRange + 5);										// avoids outside limits of bar chart
            numericUpDownSaturationXAxisMax.Minimum = enlargedValue;
            chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisX.Minimum = englargedSaturationRange;
            AdjustXAxisInterval(__satFreedrawCtx);
            UpdateBackgroundImage(__satFreedrawCtx);
        }

        private void numericUpDownSaturationXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            int englargedSaturationRange = System.Convert.ToInt32(numericUpDownSaturationXAxisMax.Value);		// this is current value
            decimal enlargedValue = new decimal(englargedSaturationRange - 5);										// avoids outside limits of bar chart
            numericUpDownSaturationXAxisMin.Maximum = enlargedValue;
            chartSaturationFreedraw.ChartAreas["ChartArea1"].AxisX.Maximum = englargedSaturationRange;
            AdjustXAxisInterval(__satFreedrawCtx);
            UpdateBackgroundImage(__satFreedrawCtx);
        }

        /// <summary>
        /// Brightness version of the same X handlers.
        /// </summary>
        private void numericUpDownBrightnessXAxisMin_ValueChanged(object sender, EventArgs e)
        {
            int englargedBrightnessRange = System.Convert.ToInt32(numericUpDownBrightnessXAxisMin.Value);		// this is current value
            decimal enlargedValue = new decimal(englargedBrightnessRange + 5);										// avoids outside limits of bar chart
            numericUpDownBrightnessXAxisMax.Minimum = enlargedValue;
            chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisX.Minimum = englargedBrightnessRange;
            AdjustXAxisInterval(__briFreedrawCtx);
            UpdateBackgroundImage(__briFreedrawCtx);
        }

        private void numericUpDownBrightnessXAxisMax_ValueChanged(object sender, EventArgs e)
        {
            int englargedBrightnessRange = System.Convert.ToInt32(numericUpDownBrightnessXAxisMax.Value);		// this is current value
            decimal enlargedValue = new decimal(englargedBrightnessRange - 5);										// avoids outside limits of bar chart
            numericUpDownBrightnessXAxisMin.Maximum = enlargedValue;
            chartBrightnessFreedraw.ChartAreas["ChartArea1"].AxisX.Maximum = englargedBrightnessRange;
            AdjustXAxisInterval(__briFreedrawCtx);
            UpdateBackgroundImage(__briFreedrawCtx);
        }

		/// <summary>
		/// Picks an X gridline step from the visible width, trying sixths, fifths, quarters, thirds
		/// and halves in that order, else the whole range. The width is truncated to an int.
		/// Examples: 360 gives 60, 355 gives 71 (fifths), 352 gives 88 (quarters) and 7 gives 7.
		/// </summary>
		private void AdjustXAxisInterval(MultiZoneFreedrawViewContext ctx) {
            double min = ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Minimum;
            double max = ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Maximum;
            int range = (int)(max - min);
            int interval60 = range / 6;
            // Remainder test written without %, true only when the range is a multiple of 6.
            if ((range - (interval60 * 6)) == 0)
            {
                ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = interval60;
            }
            else
            {
                if (range % 5 == 0)
                {
                    ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = (range / 5);
                }
                else if (range % 4 == 0)
                {
                    ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = (range / 4);
                }
                else
                {
                    int interval3 = range / 3;
                    if ((range - (interval3 * 3)) == 0)
                    {
                        ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = interval3;
                    }
                    else
                    {
                        if (range % 2 == 0)
                        {
                            ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = (range / 2);
                        }
                        else
                        {
                            ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Interval = range;
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Shows the matching slice of the colour bar behind a zoomed X axis; at full range the
		/// original image is used. For example, with a 720-pixel bar and the axis at −90 to 90 over
		/// a 360-degree spectrum, the slice starts at (−90+180)/360·720 = 180 px and is 180/360·720
		/// = 360 px wide.
		/// </summary>
		private void UpdateBackgroundImage(MultiZoneFreedrawViewContext ctx)
		{
			double enlargedHueMin = ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Minimum ;
			double enlargedHueMax = ctx.freedrawChart.ChartAreas["ChartArea1"].AxisX.Maximum ;
			// Exact equality is enough here: the axis bounds come from whole-number box values or
			// designer values, and the limits are whole numbers.
			if ((enlargedHueMin == ctx.FREEDRAW_X_MIN) && (enlargedHueMax == ctx.FREEDRAW_X_MAX)) {
				ctx.freedrawChart.ChartAreas["ChartArea1"].BackImage = "BackgroundColorBar" ;
			}
			else {
				// Crops a Bitmap copy of the shared image, so the shared image itself is not
				// changed.
				Bitmap bitmap = new Bitmap(ctx.freedrawChart.Images["BackgroundColorBar"].Image) ;
				int spectrumRange = (int)(ctx.FREEDRAW_X_MAX - ctx.FREEDRAW_X_MIN) ;
				int widthOffset = bitmap.Width;
				double spectrumRangeConvert = spectrumRange ;
				double widthOffsetConvert = widthOffset;
				int offsetPosition = (int)((int)((enlargedHueMin - ctx.FREEDRAW_X_MIN) / spectrumRangeConvert * widthOffsetConvert) );
				Rectangle sectionRectangle = new Rectangle(offsetPosition, 0, (int)((enlargedHueMax - enlargedHueMin) / spectrumRangeConvert * widthOffsetConvert), bitmap.Height );
				Image bitmapsectionImage = bitmap.Clone(sectionRectangle, bitmap.PixelFormat);
				// Each chart keeps a single cropped image: the previous one is removed by name
				// before the new one is added under the same name.
				NamedImage tempBackgroundImage = ctx.freedrawChart.Images.FindByName("CroppedBackgroundColorBar");
				if (tempBackgroundImage != null) {
					ctx.freedrawChart.Images.Remove(tempBackgroundImage);
				}
                NamedImage interval200NamedImage = new NamedImage("CroppedBackgroundColorBar", bitmapsectionImage);
				ctx.freedrawChart.Images.Add(interval200NamedImage);
				ctx.freedrawChart.ChartAreas["ChartArea1"].BackImage = "CroppedBackgroundColorBar";
			}
		}

        /// <summary>
        /// Stores the new saturation minimum and sends it to the backend on every change.
        /// </summary>
        private void numericUpDownSaturationRangeMin_ValueChanged(object sender, EventArgs e)
        {
            int numericUpDownSaturationRangeMin_ValueChangedInternal;
            numericUpDownSaturationRangeMin_ValueChangedInternal = System.Convert.ToInt32(numericUpDownSaturationRangeMin.Value); ;
            __saturationRangeMin = numericUpDownSaturationRangeMin_ValueChangedInternal;
            SetSaturationRangeMin(numericUpDownSaturationRangeMin_ValueChangedInternal);

        }

        private void numericUpDownBrightnessRangeMin_ValueChanged(object sender, EventArgs e)
        {
            int numericUpDownBrightnessRangeMin_ValueChangedInternal;
            numericUpDownBrightnessRangeMin_ValueChangedInternal = System.Convert.ToInt32(numericUpDownBrightnessRangeMin.Value); ;
            __brightnessRangeMin = numericUpDownBrightnessRangeMin_ValueChangedInternal;
            SetBrightnessRangeMin(numericUpDownBrightnessRangeMin_ValueChangedInternal);
            // Keeps the brightness max at least 1 above the min: a min of 20 makes 21 the lowest
            // max the box accepts.
            decimal minimumValueOfMax = (decimal)__brightnessRangeMin + 1;
            numericUpDownBrightnessRangeMax.Minimum = minimumValueOfMax;
        }

        private void numericUpDownBrightnessRangeMax_ValueChanged(object sender, EventArgs e)
        {
            int numericUpDownBrightnessRangeMax_ValueChangedInternal;
            numericUpDownBrightnessRangeMax_ValueChangedInternal = System.Convert.ToInt32(numericUpDownBrightnessRangeMax.Value); ;
            __brightnessRangeMax = numericUpDownBrightnessRangeMax_ValueChangedInternal;
            SetBrightnessRangeMax(numericUpDownBrightnessRangeMax_ValueChangedInternal);
            // In the same way, a max of 80 caps the min at 79.
            decimal maximumValueOfMin = (decimal)__brightnessRangeMax - 1;
            numericUpDownBrightnessRangeMin.Maximum = maximumValueOfMin;
        }

        /// <summary>
        /// Sends the value to the backend first, then shows it. If the box value changes, its
        /// ValueChanged handler sends the same value again.
        /// </summary>
        private void LoadSaturationRangeThresholds(int saturationRangeMin) {
            SetSaturationRangeMin(saturationRangeMin);

            decimal decSaturationRangeMin = saturationRangeMin;
            numericUpDownSaturationRangeMin.Value = decSaturationRangeMin;
        }

        /// <summary>
        /// Sends both brightness limits, shows them and sets the boxes' limits on each other
        /// directly, because the ValueChanged handlers fire only on a real change. Setting a Value
        /// outside a box's current Minimum or Maximum throws ArgumentOutOfRangeException.
        /// </summary>
        private void LoadBrightnessRangeThresholds(int brightnessRangeMin, int brightnessRangeMax) {
            SetBrightnessRangeMin(brightnessRangeMin);
            SetBrightnessRangeMax(brightnessRangeMax);

            decimal decBrightnessRangeMin = brightnessRangeMin;
            numericUpDownBrightnessRangeMin.Value = decBrightnessRangeMin;
            decimal decBrightnessRangeMax = brightnessRangeMax;
            numericUpDownBrightnessRangeMax.Value = decBrightnessRangeMax;
            decimal maximumValueOfMin = (decimal)brightnessRangeMax - 1;
            numericUpDownBrightnessRangeMin.Maximum = maximumValueOfMin;
            decimal minimumValueOfMax = (decimal)brightnessRangeMin + 1;
            numericUpDownBrightnessRangeMax.Minimum = minimumValueOfMax;
        }

        private void LoadRangeThresholds(int saturationRangeMin,
                                         int brightnessRangeMin,
                                         int brightnessRangeMax) {
            LoadSaturationRangeThresholds(saturationRangeMin);
            LoadBrightnessRangeThresholds(brightnessRangeMin, brightnessRangeMax);
        }

        private void ResetSaturationRangeThresholds() {
            LoadSaturationRangeThresholds(FREEDRAW_SATURATION_RANGE_MIN_DEFAULT);
        }

        private void ResetBrightnessRangeThresholds() {
            LoadBrightnessRangeThresholds(FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT, FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT);
        }	

		/// <summary>
		/// A profile counts as active when at least one control point has a non-zero y. The loop
		/// stops at the first such point; an empty list or an all-zero list gives false. For
		/// example, (−180, 0) followed by (0, 5) is active because of the second point.
		/// </summary>
		private bool IsProfileActive(MultiZoneFreedrawViewContext ctx)
		{
			bool isActive = false;
			IEnumerator<DataPoint> enumerator = ctx.freedrawControlDataPoints.GetEnumerator();
            if (enumerator.MoveNext())
			{
				DataPoint point;
				do
				{
					point = enumerator.Current;
					double num = (point.YValues)[0];
					if (num == (double)0) {
                        // continue jumps to the while (true) test and loops again. When MoveNext
                        // fails, the break ends the search with isActive still false.
                        if (enumerator.MoveNext()) continue;
					}
					else {
						isActive = true;
					}
					break;
				}
                while (true);
			}
			return isActive;
		}
	
	/// <summary>
	/// Enables each toggle button only when its own curve is active, and Toggle All when any curve
	/// is.
	/// </summary>
	private void UpdateToggleButtonStates()
	{
		bool anyActive = false;
		bool active_hue = IsProfileActive(__hueFreedrawCtx);
		bool active_saturation = IsProfileActive(__satFreedrawCtx);
		bool active_brightness = IsProfileActive(__briFreedrawCtx);
		
		if ((false == active_hue) && (false == active_saturation) && (false == active_brightness)) {
			anyActive = false;
		}
		else
		{
			anyActive = true;
		}
		buttonToggleAll.Enabled = anyActive;
		buttonToggleHue.Enabled = active_hue;
		buttonToggleSaturation.Enabled = active_saturation;
		buttonToggleBrightness.Enabled = active_brightness;
	}

        // IMPORT AND EXPORT CONTROL POINTS
        
		private void buttonImport_Click(object sender, EventArgs e)
		{
			// The options dialog appears before the file dialog. Its three checkbox states are
			// passed to the backend to choose which attributes are imported.
			MultiZoneImportOptionsForm opts = new MultiZoneImportOptionsForm() ;
            opts.ShowDialog();

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Title = "Choose the file to import from...";
			openFileDialog1.InitialDirectory = __lastExportImportFolder;
			openFileDialog1.DefaultExt = ".xml";
			openFileDialog1.Filter = "Multizone Export file|*.xml" + "|All files (*.*)|*.*";
			// Cancelling the file dialog ends the import with nothing sent, even after options
			// were chosen.
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string selectedFile = openFileDialog1.FileName;
				// The folder is remembered even if the import then fails.
				__lastExportImportFolder = Path.GetDirectoryName(selectedFile);
                Intent intent = new Intent();
                intent.Action = "SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE";
                intent.SetData("file", selectedFile);
                intent.SetData("importHue", opts.GetHueChecked());
                intent.SetData("importSaturation", opts.GetSaturationChecked());
                intent.SetData("importBrightness", opts.GetBrightnessChecked());
                intent.Run();
                if (intent.Status != IntentStatus.Error)
                {
                    // This cast needs the backend to return importSuccess as a bool whenever the
                    // intent does not report an error.
                    bool importSuccess = (bool)intent.GetData("importSuccess");
                    if (!importSuccess) {
						MessageBox.Show(this, "Invalid file. No control point data was imported.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						LOG.Error("Multi-color Zone PA", "Invalid file. No control point data was imported.");
					}
					else {
						// All three curves are redrawn because any subset of them may have been
						// imported.
						GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
						GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
						GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);
						UpdateToggleButtonStates();
					}
                }
			}
		}

		/// <summary>
		/// The backend writes the file; only the intent's exportSuccess flag is read back and shown
		/// on failure.
		/// </summary>
		private void buttonExport_Click(object sender, EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.Title = "Export Control Points to File...";
			saveFileDialog1.InitialDirectory = __lastExportImportFolder;
			saveFileDialog1.DefaultExt = ".xml";
			saveFileDialog1.Filter = "Multizone Export file|*.xml" + "|All files (*.*)|*.*";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				string selectedFile = saveFileDialog1.FileName;
				__lastExportImportFolder = Path.GetDirectoryName(selectedFile);
                Intent intent = new Intent();
                intent.Action = "SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE";
                intent.SetData("file", selectedFile);
                intent.Run();
                if (intent.Status != IntentStatus.Error)
                {
                    bool exportSuccess = (bool)intent.GetData("exportSuccess");
                    if (!exportSuccess) {
						MessageBox.Show(this, "Error. No control point data was exported.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
						LOG.Error("Multi-color Zone PA", "Error. No control point data was exported.");
					}
                }
			}
		}

        // Add Control Points by Entering Data
		private void buttonAppend_Click(object sender, EventArgs e)
		{
			update_xy_Coord(false) ;
		}

		private void buttonNewData_Click(object sender, EventArgs e)
		{
			update_xy_Coord(true) ; 
		}

		/// <summary>
		/// Each non-empty text box is passed to the backend for its own attribute; an empty box
		/// leaves that curve alone. need_update is always true, so the block below runs only when
		/// at least one box had text, and it then redraws and applies all three curves.
		/// </summary>
		private void update_xy_Coord(bool clearExisting){
			bool need_update = true ;
			bool hasInput = false;

			// A box that holds only spaces or line breaks is not empty, so its text is still sent.
			if ("" != textBoxHue.Text) {
				hasInput = true ;
				RestoreControlPointsListFromString(__hueFreedrawCtx, textBoxHue.Text, clearExisting) ;
			}
			if ("" != textBoxSaturation.Text){
				hasInput = true;
				RestoreControlPointsListFromString(__satFreedrawCtx, textBoxSaturation.Text, clearExisting) ;
			}
			if ("" != textBoxBrightness.Text){
				hasInput = true;
				RestoreControlPointsListFromString(__briFreedrawCtx, textBoxBrightness.Text, clearExisting) ;
			}

			if (need_update == hasInput) {
				GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
				GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
				GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);
				ApplyFreedrawProfile(__hueFreedrawCtx);
				ApplyFreedrawProfile(__satFreedrawCtx);
				ApplyFreedrawProfile(__briFreedrawCtx);
				UpdateToggleButtonStates();
			}
		}

		/// <summary>
		/// A single GET_PA_MULTIZONE_CONTROL_POINT_LISTS query returns all three lists, and this
		/// picks the one for attr. An intent error, an unknown name (which also fails a
		/// Debug.Assert in debug builds) or a missing list each give a new empty list, so callers
		/// never get null.
		/// </summary>
		private List<DataPoint> GetMultizoneControlDataPoints(String attr)
        {
            Intent intent = new Intent();
            intent.Action = "GET_PA_MULTIZONE_CONTROL_POINT_LISTS";
            intent.Run();

            if (intent.Status == IntentStatus.Error)
            {
                return new List<DataPoint>();
            }

            List<DataPoint> dataPoints;
            if (attr == "hue")
            {
                dataPoints = intent.GetData("hue_control_points") as List<DataPoint>;
            }
            else if (attr == "saturation")
            {
                dataPoints = intent.GetData("saturation_control_points") as List<DataPoint>;
            }
            else if (attr == "brightness")
            {
                dataPoints = intent.GetData("brightness_control_points") as List<DataPoint>;
            }
            else
            {
                System.Diagnostics.Debug.Assert(false, "GetMultizoneControlDataPoints: Coding error, Unknown attr");
                dataPoints = new List<DataPoint>();
            }
            if (dataPoints == null)
            {
                dataPoints = new List<DataPoint>();
                LOG.Debug("Mult-color Zone PA", "GetMultizoneControlDataPoints: System/coding error, DataPoint list was null");
            }
            return dataPoints;
        }

        /// <summary>
        /// Same selection for the interpolated curves from one
        /// GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS query; the result is likewise never null.
        /// </summary>
        private List<DataPoint> GetMultizoneGeneratedDataPoints(String attr)
        {
            Intent intent = new Intent();
            intent.Action = "GET_PA_MULTIZONE_INTERPOLATED_POINTS_LISTS";
            intent.Run();

            if (intent.Status == IntentStatus.Error)
            {
                return new List<DataPoint>();
            }

            List<DataPoint> dataPoints;
            if (attr == "hue")
            {
                dataPoints = intent.GetData("hue_points") as List<DataPoint>;
            }
            else if (attr == "saturation")
            {
                dataPoints = intent.GetData("saturation_points") as List<DataPoint>;
            }
            else if (attr == "brightness")
            {
                dataPoints = intent.GetData("brightness_points") as List<DataPoint>;
            }
            else
            {
                System.Diagnostics.Debug.Assert(false, "GetMultizoneGeneratedDataPoints: Coding error, Unknown attr");
                dataPoints = new List<DataPoint>();
            }
            if (dataPoints == null)
            {
                dataPoints = new List<DataPoint>();
                LOG.Debug("Mult-color Zone PA", "GetMultizoneGeneratedDataPoints: System/coding error, DataPoint list was null");
            }
            return dataPoints;
        }

        // Communication with backend

        private int SendMessageGetInt32Value(string action)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.Run();
            // An error maps to 0 here and to null in the string variant, so a caller cannot tell
            // "no backend answer" from a real zero.
            if (intent.Status == IntentStatus.Error)
            {
                return 0;
            }
            // The (int) unbox requires the backend to store value as a boxed int.
            return (int)intent.GetData("value");
        }

        /// <summary>
        /// The status of this intent and of the string setter below is not read.
        /// </summary>
        private void SendMessageSetInt32Value(string action, int value)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.SetData("value", value);
            intent.Run();
        }

        private string SendMessageGetStringValue(string action)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.Run();
            if (intent.Status == IntentStatus.Error)
            {
                return null;
            }
            return intent.GetData("value") as string;
        }

        private void SendMessageSetStringValue(string action, string value)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.SetData("value", value);
            intent.Run();
        }

		/// <summary>
		/// Produces the text that SaveSetting stores and RestoreControlPointsListFromString reads
		/// back. For example, points (−180, 0) and (30, 12.5) give "-180,0,30,12.5,".
		/// </summary>
		private String GetControlPointsString(MultiZoneFreedrawViewContext ctx)
		{
			string controlPointsString = "";
				
			foreach (DataPoint p in ctx.freedrawControlDataPoints)
			{
				double yValue = p.YValues[0];
				double xValue = p.XValue;
				// Serialises as "x,y," pairs with a trailing comma, using the invariant culture's
				// number format. An empty list gives an empty string.
				controlPointsString = controlPointsString + xValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + yValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
			}
			return controlPointsString;
		}

        /// <summary>
        /// These getters read the backend's thresholds through the Int32 helper, so an intent error
        /// comes back as 0.
        /// </summary>
        private int GetSaturationRangeMin() {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_SATURATION_RANGE_MIN");
        }

        private int GetBrightnessRangeMin() {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN");
        }

        private int GetBrightnessRangeMax() {
            return SendMessageGetInt32Value("GET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX");
        }

        /// <summary>
        /// Each setter updates the local copy before sending, so the field holds the last value
        /// sent whatever the backend does with it.
        /// </summary>
        private void SetSaturationRangeMin(int value) {
            __saturationRangeMin = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_SATURATION_RANGE_MIN", value);
        }

        private void SetBrightnessRangeMin(int value) {
            __brightnessRangeMin = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MIN", value);
        }

        private void SetBrightnessRangeMax(int value) {
            __brightnessRangeMax = value;
            SendMessageSetInt32Value("SET_PA_MULTIZONE_BRIGHTNESS_RANGE_MAX", value);
        }

        public virtual void EnterView()
        {
        }

        public virtual void LeaveView()
        {
        }

        /// <summary>
        /// The setter notifies the workflow host with ENABLE_NEXT or DISABLE_NEXT only when the
        /// value changes, passing this view along.
        /// </summary>
        public virtual bool AllowNext
        {
            get { return mAllowNext; }
            set
            {
                if (mAllowNext != value)
                {
                    mAllowNext = value;
                    Intent intent = new Intent();
                    intent.Action = mAllowNext ? "ENABLE_NEXT" : "DISABLE_NEXT";
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }

        /// <summary>
        /// Same pattern for the Back button.
        /// </summary>
        public virtual bool AllowBack
        {
            get { return mAllowBack; }
            set
            {
                if (mAllowBack != value)
                {
                    mAllowBack = value;
                    Intent intent = new Intent();
                    intent.Action = mAllowBack ? "ENABLE_BACK" : "DISABLE_BACK";
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }

        /// <summary>
        /// Writes a multicolorzone element holding the three control point strings and the three
        /// threshold box values. A null node is logged and nothing is written.
        /// </summary>
        public virtual void SaveSetting(XElement xnode)
        {
            if (xnode == null)
            {
                LOG.Error("Multi-color Zone PA", "Error. Failed to save settings.");
                return;
            }
            XElement colorzone = new XElement("multicolorzone"); ;

            // Curves are saved from the control lists, not the interpolated points, so LoadSetting
            // rebuilds each curve through the backend.
            SaveItem(colorzone, "hueControlPoints", GetControlPointsString(__hueFreedrawCtx));
            SaveItem(colorzone, "saturationControlPoints", GetControlPointsString(__satFreedrawCtx));
            SaveItem(colorzone, "brightnessControlPoints", GetControlPointsString(__briFreedrawCtx));

            // Convert.ToString uses the current culture, and LoadSetting reads the value back with
            // decimal.Parse, which does too, so both sides use the same number format under one
            // culture.
            decimal decFreedrawSaturationRange = numericUpDownSaturationRangeMin.Value;
            string stringFreedrawSaturationRange = Convert.ToString(decFreedrawSaturationRange);
            SaveItem(colorzone, "freedrawSaturationRangeMin", stringFreedrawSaturationRange);

            decimal decFreedrawBrightnessRangeMin = numericUpDownBrightnessRangeMin.Value;
            string stringFreedrawBrightnessRangeMin = Convert.ToString(decFreedrawBrightnessRangeMin);
            SaveItem(colorzone, "freedrawBrightnessRangeMin", stringFreedrawBrightnessRangeMin);

            decimal decFreedrawBrightnessRange = numericUpDownBrightnessRangeMax.Value;
            string stringFreedrawBrightnessRangeMax = Convert.ToString(decFreedrawBrightnessRange);
            SaveItem(colorzone, "freedrawBrightnessRangeMax", stringFreedrawBrightnessRangeMax);

            xnode.Add(colorzone);
        }

        /// <summary>
        /// Restores what SaveSetting wrote under "multicolorzone": the three control point lists
        /// and the thresholds, then sends the curves to the device.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            // A null node or a missing multicolorzone element returns false before anything is
            // changed.
            XElement colorzone = (xnode == null) ? null : xnode.Element("multicolorzone");
            if (colorzone == null)
            {
                return false;
            }
            // An exception from parsing, or from a box value outside its limits, is traced and
            // returns false. Steps finished before the failure are not undone, and the redraw
            // below is skipped.
            try
            {
                RestoreControlPointsListFromString(__hueFreedrawCtx, LoadItem(colorzone, "hueControlPoints"), true);
                RestoreControlPointsListFromString(__satFreedrawCtx, LoadItem(colorzone, "saturationControlPoints"), true);
                RestoreControlPointsListFromString(__briFreedrawCtx, LoadItem(colorzone, "brightnessControlPoints"), true);
                LoadRangeThresholds(Convert.ToInt32(decimal.Parse(LoadItem(colorzone, "freedrawSaturationRangeMin"))),
                                    Convert.ToInt32(decimal.Parse(LoadItem(colorzone, "freedrawBrightnessRangeMin"))),
                                    Convert.ToInt32(decimal.Parse(LoadItem(colorzone, "freedrawBrightnessRangeMax"))));
            }
            catch (Exception ex)
            {
                LOG.Trace("Multi-color Zone PA", ex);
                return false;
            }
            // The curves are redrawn and sent to the device only after every item has loaded.
            GenerateInterpolatedFreedrawPlot(__hueFreedrawCtx);
            GenerateInterpolatedFreedrawPlot(__satFreedrawCtx);
            GenerateInterpolatedFreedrawPlot(__briFreedrawCtx);
            ApplyFreedrawProfile(__hueFreedrawCtx);
            ApplyFreedrawProfile(__satFreedrawCtx);
            ApplyFreedrawProfile(__briFreedrawCtx);
            UpdateToggleButtonStates();
            return true;
        }

        /// <summary>
        /// Restores the default curves and thresholds for all three attributes, then sets the
        /// toggle buttons from the reset lists.
        /// </summary>
        public virtual void ApplyDefault()
		{
            ResetFreedrawPlot(__hueFreedrawCtx);
            ResetFreedrawPlot(__satFreedrawCtx);
            ResetFreedrawPlot(__briFreedrawCtx);
			ResetSaturationRangeThresholds();
            ResetBrightnessRangeThresholds();
			UpdateToggleButtonStates();
		}

        /// <summary>
        /// Left empty; the edits in this view are applied by their own handlers.
        /// </summary>
        public virtual void ApplySettings()
        {
        }
	}
}
