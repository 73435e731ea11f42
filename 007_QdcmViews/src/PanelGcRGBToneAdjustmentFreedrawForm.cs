/*
 * Provides a dialog for shaping tone adjustment curves by hand on one chart: a combined curve plus
 * separate red, green and blue curves, each tracked by its own FreedrawContext, with the selected
 * gamma or correction plotted beside them as a reference. Control point and generated point lists
 * are fetched from an Intent handler at startup. After that, an edit changes a control list, a
 * refresh intent runs, and the generated list is copied into that curve's series; a separate apply
 * intent pushes the result out. Mouse handlers always act on the curve that the separate-RGB
 * checkbox and radio buttons put in focus. Saving asks the handler to write an extension or a
 * correction, and a user close only hides the form and calls the owner back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System.Windows.Forms.DataVisualization.Charting;

namespace QdcmViews
{
	public partial class PanelGcRGBToneAdjustmentFreedrawForm : ToolForm
	{
        #region Form Object Bindings

        ////////////////////////////////////////////////////////////////////////////////
        // Form Object Bindings
        ////////////////////////////////////////////////////////////////////////////////

        #endregion

        #region Constants
		
        ////////////////////////////////////////////////////////////////////////////////
        // Constants
        ////////////////////////////////////////////////////////////////////////////////

        // Button control point radius threshold in pixels.
        private static double FREEDRAW_POINT_THRESH_BUFFER_X_PIXEL = 3;
        /// <summary>
        /// Vertical hit radius for control points; MouseDown doubles it to 6 pixels when a click
        /// that hits no point tries to add a new point on the curve.
        /// </summary>
        private static double FREEDRAW_POINT_THRESH_BUFFER_Y_PIXEL = 3;

		#endregion

        #region Structure and Enumeration Types

        ////////////////////////////////////////////////////////////////////////////////
        // Structures and Enumerated Types
        ////////////////////////////////////////////////////////////////////////////////

        private enum FreedrawRecentAction
        {
            /// <summary>
            /// NONE marks a left press that neither added nor moved anything; MouseUp then sends no
            /// apply intent.
            /// </summary>
            FREEDRAW_RECENT_ACTION_NONE         = 0,
            /// <summary>
            /// Set by MouseDown when a left click creates a point; MouseUp keeps this value even if
            /// the new point is then dragged, and applies the curve.
            /// </summary>
            FREEDRAW_RECENT_ACTION_ADD_POINT    = 1,
            /// <summary>
            /// Set by a right-click removal, which applies the curve at once instead of waiting for
            /// MouseUp.
            /// </summary>
            FREEDRAW_RECENT_ACTION_REMOVE_POINT = 2,
            /// <summary>
            /// Set by MouseUp only when the dragged point ends at coordinates other than those
            /// recorded at the press.
            /// </summary>
            FREEDRAW_RECENT_ACTION_MOVE_POINT   = 3
        }

        /// <summary>
        /// Holds the editing state of one curve. The form keeps four of them (combined, R, G, B)
        /// that all point at the same chart but own different series, while the static limits are
        /// shared, so every curve edits within 0 to 1023 on both axes.
        /// </summary>
        private class FreedrawContext : IDisposable
        {

            /// <summary>
            /// Set to the form's single chart in InitializeFreedrawPlot; the mouse handlers convert
            /// pixels through its first chart area.
            /// </summary>
            public Chart freedrawChart;
            /// <summary>
            /// The series that displays this curve; GenerateInterpolatedFreedrawPlot and
            /// LoadInterpolatedPointsIntoPlot clear and refill it from freedrawGeneratedDataPoints.
            /// </summary>
            public Series freedrawSeries;
            /// <summary>
            /// True from a left-button MouseDown that hits or adds a point until the next MouseUp;
            /// while true, MouseMove drags freedrawDragDataPoint.
            /// </summary>
            public bool freedrawDragInProgress;
            /// <summary>
            /// The point returned by the hit test or by adding a point at MouseDown; set back to
            /// null on MouseUp.
            /// </summary>
            public DataPoint freedrawDragDataPoint;

            // Used when right-clicking a point to remove that point from the Bezier curve.  By
            // definition, the point that is the subject of right-click is effectively destroyed.
            // Therefore, we need a position to reference with respect to Bezier point removal.
            public DataPoint freedrawDragDataPointRecentActionPosition;
            /// <summary>
            /// What the current or last mouse gesture did; reset to NONE at every left press and
            /// read by MouseUp to decide whether to apply the curve.
            /// </summary>
            public FreedrawRecentAction freedrawRecentAction;
            /// <summary>
            /// Set false at each MouseDown and true on any MouseMove while a drag is in progress.
            /// </summary>
            public bool freedrawMouseMoved;
            /// <summary>
            /// The Point of the last MouseDown in chart pixels, stored boxed as a ValueType.
            /// </summary>
            public ValueType freedrawMouseDownPoint;
            /// <summary>
            /// Control points of this curve; InitializeFreedrawPlot replaces the empty list with
            /// the one returned by the intent handler, so later Clear and Add calls change that
            /// list in place.
            /// </summary>
            public List<DataPoint> freedrawControlDataPoints;
            /// <summary>
            /// Points of the drawn curve, also obtained once from the intent handler; the form only
            /// reads this list, copying it into freedrawSeries after each refresh intent.
            /// </summary>
            public List<DataPoint> freedrawGeneratedDataPoints;

            /// <summary>
            /// Cap passed to AddControlPointOnCurve; InitializeFreedrawPlot sets it to X_MAX + 1 =
            /// 1024, one point per integer x from 0 to 1023.
            /// </summary>
            public int FREEDRAW_MAX_NUM_CONTROL_POINTS;

            /// <summary>
            /// Plot limits shared by all contexts: they fix the default control points, the end
            /// points forced onto imported curves, the bounds passed to MoveControlPoint and the
            /// zoom spinner ranges.
            /// </summary>
            public static double FREEDRAW_X_MIN = 0;
            public static double FREEDRAW_X_MAX = 1023;
            public static double FREEDRAW_Y_MIN = 0;
            public static double FREEDRAW_Y_MAX = 1023;
            public static double FREEDRAW_POINT_THRESH_BUFFER_X = 1;
            public static double FREEDRAW_POINT_THRESH_BUFFER_Y = 1;

            /// <summary>
            /// Curve id sent with every per-curve intent: "Combined", "R", "G" or "B"; the two list
            /// getters use the same ids to pick their list.
            /// </summary>
            public string freedrawCurveIdString;
            /// <summary>
            /// Mirror of the linear interpolation setting last sent for this curve; SetLinearModeOn
            /// and the load routines keep it in step with the checkboxes.
            /// </summary>
            public bool linearModeOn;


            /// <summary>
            /// Starts with an empty control list and no generated list; InitializeFreedrawPlot
            /// replaces both before any handler can use them.
            /// </summary>
            public FreedrawContext()
            {
                freedrawDragInProgress = false;
                freedrawMouseMoved     = false;
                freedrawControlDataPoints = new List<DataPoint>();
            }


            #region IDisposable Support

            /// <summary>
            /// Holds no resources of its own; disposing only suppresses finalization and leaves the
            /// chart and lists it refers to untouched.
            /// </summary>
            protected virtual void Dispose(bool disposing)
			{
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                }
            }

			/// <summary>
			/// Public entry of the dispose pattern, calling the protected overload with disposing
			/// true.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
			}
            #endregion
        }

        #endregion

        #region TABLE OF LOCAL VARIABLES

        ////////////////////////////////////////////////////////////////////////////////
        // TABLE OF LOCAL VARIABLES
        ////////////////////////////////////////////////////////////////////////////////
        // Variable Name            Variable Type
        //--------------------------------------------------------------------------------
        //
        // __isCorrectionsGammaMode             bool
        // __isCorrectionsGammaMode is true if we are tasked with adjusting a corrections gamma.  Otherwise, we will adjust
        // an assumed gamma.
        //
        // __deviceFolder               string
        // Reports the current device folder
        //
        // __extensionsFolder           string
        // Reports the current extenions folder
        //
        // __correctionFolder           string
        // Reports the current corrections folder
        //
        // __selectedGammaItemAssumed   QDCMTYPES.ItemUserPickGamma
        // The most currently selected assumed gamma item
        //
        // __selectedGammaItemCorrections  string
        // The most currently selected corrections gamma item
        //
        // __ExitFreedrawCB             ExitPanelGcFreedrawCallbackType
        //
        private bool __isCorrectionsGammaMode;
        /// <summary>
        /// Set only outside corrections mode and may be null; the reference and starting-curve
        /// loaders then fall back to a linear item.
        /// </summary>
        private QDCMTYPES.ItemUserPickGamma __selectedGammaItemAssumed;
        /// <summary>
        /// Set only in corrections mode; with PrefixGamma removed it names the three channel files,
        /// and with ".xml" appended it names the saved control points file.
        /// </summary>
        private string __selectedGammaItemCorrections;
        /// <summary>
        /// Folder checked when validating a correction name: none of the three channel paths built
        /// from the name may already exist there.
        /// </summary>
        private string __deviceFolder;
        /// <summary>
        /// Folder scanned when validating an extension name and searched for an extension's saved
        /// control points file.
        /// </summary>
        private string __extensionsFolder;
        /// <summary>
        /// Folder holding the selected correction's channel files and its saved control points
        /// file.
        /// </summary>
        private string __correctionFolder;
        /// <summary>
        /// Called each time a user close hides this form.
        /// </summary>
        private ExitPanelGcFreedrawCallbackType __ExitFreedrawCB;

        /// <summary>
        /// Number of LUT entries read when plotting or importing a gamma table; arrays passed to
        /// PlotChannelFromLUT and LoadControlPointsCreatedFromGammaLUT must hold at least this
        /// many.
        /// </summary>
        private int __LUT_SIZE;
        /// <summary>
        /// Null until a save succeeds; the owner reads it through GetMostRecentSavedCurveName.
        /// </summary>
        private string __mostRecentSavedCurveName;

        /// <summary>
        /// The four curve contexts; GetFocusFreedrawContext picks which one the mouse edits.
        /// </summary>
        private FreedrawContext __freedrawCombinedCtx;
        private FreedrawContext __freedrawRedCtx;
        private FreedrawContext __freedrawGreenCtx;
        private FreedrawContext __freedrawBlueCtx;

        #endregion

        #region Initialization Functions

        ////////////////////////////////////////////////////////////////////////////////
        // Initialization Functions
        ////////////////////////////////////////////////////////////////////////////////

        public PanelGcRGBToneAdjustmentFreedrawForm(object selectedGammaItem, bool isCorrectionsGammaMode, string deviceFolder, string extensionsFolder, string correctionFolder, ExitPanelGcFreedrawCallbackType ExitFreedrawCB, int LUT_SIZE)
        {
            // The fields are stored before InitializeFreedrawPlot runs, because it reads the mode,
            // the folders and the LUT size.
            __isCorrectionsGammaMode = isCorrectionsGammaMode;
            __deviceFolder = deviceFolder;
            __extensionsFolder = extensionsFolder;
            __correctionFolder = correctionFolder;
            __ExitFreedrawCB = ExitFreedrawCB;
            __LUT_SIZE = LUT_SIZE;
            __mostRecentSavedCurveName = null;

            // Stays false if any step below throws, so the finally block disposes the half-built
            // form before the exception leaves the constructor.
            bool success = false;

            try
            {
                InitializeComponent();

                // selectedGammaItem must be a string in corrections mode and an ItemUserPickGamma
                // otherwise; a wrong type throws InvalidCastException, which also reaches the
                // dispose below, while a null passes either cast.
                if (__isCorrectionsGammaMode)
                {
                    __selectedGammaItemAssumed = null;
                    __selectedGammaItemCorrections = (string) selectedGammaItem;
                }
                else
                {
                    __selectedGammaItemAssumed = (QDCMTYPES.ItemUserPickGamma) selectedGammaItem;
                    __selectedGammaItemCorrections = null;
                }

                // Needs the controls built by InitializeComponent and the selected item fields set
                // just above.
                InitializeFreedrawPlot();

                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Cleanup Functions

        ////////////////////////////////////////////////////////////////////////////////
        // Cleanup Functions
        ////////////////////////////////////////////////////////////////////////////////

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal the designer container is disposed first and the base form in a
            // finally block, so the base still runs if the container throws; on finalization only
            // the base runs.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }
		
		#endregion
		
        #region Form Object Data Acquisition Functions

        ////////////////////////////////////////////////////////////////////////////////
        // Form Object Data Acquisition Functions
        ////////////////////////////////////////////////////////////////////////////////

        #endregion

        #region Windows Designer Generated Code

        ////////////////////////////////////////////////////////////////////////////////
        // Windows Designer Generated Code
        ////////////////////////////////////////////////////////////////////////////////

        ////////////////////////////////////////////////////////////////////////////////
        // Dims for Exclusive Form Controls
        ////////////////////////////////////////////////////////////////////////////////

        private System.Windows.Forms.Label labelFreedrawPointsOnReset;
        private System.Windows.Forms.NumericUpDown numericUpDownFreedrawPointsOnReset;
        private System.Windows.Forms.RadioButton radioButtonFreedrawBlue;
        private System.Windows.Forms.RadioButton radioButtonFreedrawGreen;
        private System.Windows.Forms.RadioButton radioButtonFreedrawRed;
        private System.Windows.Forms.CheckBox checkBoxFreedrawSeparateRGB;
        private System.Windows.Forms.TextBox textBoxSaveFreedrawName;
        private System.Windows.Forms.CheckBox checkBoxDebugFreedrawApplyConstraint;
        private System.Windows.Forms.CheckBox checkBoxDebugShowControlPoints;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPanelGammaPlot;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelFreedrawHelp;
        private System.Windows.Forms.Label labelCoordinates;
        private System.Windows.Forms.GroupBox groupBoxZoomAxis;
        private System.Windows.Forms.Label labelZoomYTo;
        private System.Windows.Forms.NumericUpDown numericUpDownZoomYAxisMax;
        private System.Windows.Forms.Label labeZoomXTo;
        private System.Windows.Forms.Label labelZoomX;
        private System.Windows.Forms.NumericUpDown numericUpDownZoomYAxisMin;
        private System.Windows.Forms.NumericUpDown numericUpDownZoomXAxisMin;
        private System.Windows.Forms.Label labelZoomY;
        private System.Windows.Forms.NumericUpDown numericUpDownZoomXAxisMax;
        private System.Windows.Forms.GroupBox groupBoxLinearInterpEnable;
        private System.Windows.Forms.CheckBox checkBoxLinearInterpCombined;
        private System.Windows.Forms.CheckBox checkBoxLinearInterpBlue;
        private System.Windows.Forms.CheckBox checkBoxLinearInterpGreen;
        private System.Windows.Forms.CheckBox checkBoxLinearInterpRed;

        ////////////////////////////////////////////////////////////////////////////////
        // Dims for UI-User-Defined Classes
        ////////////////////////////////////////////////////////////////////////////////

        private FlatButton flatButtonCloseFreedraw;
        private FlatButton flatButtonSaveFreedraw;
        private FlatButton flatButtonResetFreedrawToReference;
        private FlatButton flatButtonResetAllRGBFreedraw;
        private FlatButton flatButtonResetFreedraw;

        ////////////////////////////////////////////////////////////////////////////////
        // Windows Designer InitializeComponent Function-Based Code
        ////////////////////////////////////////////////////////////////////////////////

        private System.ComponentModel.Container components;

        /// <summary>
        /// Builds the layout, a chart on the left and a 250-pixel option panel on the right, and
        /// wires every control event to the handlers below. Starting states matter: Red is checked
        /// but all three radios are disabled, Reset All RGB and both debug boxes are hidden, Points
        /// on Reset allows 0 to 25, and both axes run 0 to 1023 with a grid interval of 204.6,
        /// which is 1023 / 5. Chart MouseMove is wired to chartPanelGammaPlot_MouseOver.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.labelFreedrawPointsOnReset = new System.Windows.Forms.Label();
            this.numericUpDownFreedrawPointsOnReset = new System.Windows.Forms.NumericUpDown();
            this.radioButtonFreedrawBlue = new System.Windows.Forms.RadioButton();
            this.radioButtonFreedrawGreen = new System.Windows.Forms.RadioButton();
            this.radioButtonFreedrawRed = new System.Windows.Forms.RadioButton();
            this.checkBoxFreedrawSeparateRGB = new System.Windows.Forms.CheckBox();
            this.textBoxSaveFreedrawName = new System.Windows.Forms.TextBox();
            this.checkBoxDebugFreedrawApplyConstraint = new System.Windows.Forms.CheckBox();
            this.checkBoxDebugShowControlPoints = new System.Windows.Forms.CheckBox();
            this.chartPanelGammaPlot = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flatButtonCloseFreedraw = new FlatButton();
            this.flatButtonSaveFreedraw = new FlatButton();
            this.flatButtonResetFreedrawToReference = new FlatButton();
            this.flatButtonResetAllRGBFreedraw = new FlatButton();
            this.flatButtonResetFreedraw = new FlatButton();
            this.groupBoxLinearInterpEnable = new System.Windows.Forms.GroupBox();
            this.checkBoxLinearInterpBlue = new System.Windows.Forms.CheckBox();
            this.checkBoxLinearInterpGreen = new System.Windows.Forms.CheckBox();
            this.checkBoxLinearInterpRed = new System.Windows.Forms.CheckBox();
            this.checkBoxLinearInterpCombined = new System.Windows.Forms.CheckBox();
            this.groupBoxZoomAxis = new System.Windows.Forms.GroupBox();
            this.labelZoomYTo = new System.Windows.Forms.Label();
            this.numericUpDownZoomYAxisMax = new System.Windows.Forms.NumericUpDown();
            this.labeZoomXTo = new System.Windows.Forms.Label();
            this.labelZoomX = new System.Windows.Forms.Label();
            this.numericUpDownZoomYAxisMin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownZoomXAxisMin = new System.Windows.Forms.NumericUpDown();
            this.labelZoomY = new System.Windows.Forms.Label();
            this.numericUpDownZoomXAxisMax = new System.Windows.Forms.NumericUpDown();
            this.labelCoordinates = new System.Windows.Forms.Label();
            this.labelFreedrawHelp = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreedrawPointsOnReset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanelGammaPlot)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxLinearInterpEnable.SuspendLayout();
            this.groupBoxZoomAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMax)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tableLayoutPanel1);
            this.mainPanel.Location = new System.Drawing.Point(2, 30);
            this.mainPanel.Size = new System.Drawing.Size(780, 566);
            // 
            // labelFreedrawPointsOnReset
            // 
            this.labelFreedrawPointsOnReset.AutoSize = true;
            this.labelFreedrawPointsOnReset.Location = new System.Drawing.Point(6, 49);
            this.labelFreedrawPointsOnReset.Name = "labelFreedrawPointsOnReset";
            this.labelFreedrawPointsOnReset.Size = new System.Drawing.Size(85, 13);
            this.labelFreedrawPointsOnReset.TabIndex = 90;
            this.labelFreedrawPointsOnReset.Text = "Points on Reset:";
            // 
            // numericUpDownFreedrawPointsOnReset
            // 
            this.numericUpDownFreedrawPointsOnReset.AutoSize = true;
            this.numericUpDownFreedrawPointsOnReset.Location = new System.Drawing.Point(91, 46);
            this.numericUpDownFreedrawPointsOnReset.Maximum = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.numericUpDownFreedrawPointsOnReset.Name = "numericUpDownFreedrawPointsOnReset";
            this.numericUpDownFreedrawPointsOnReset.Size = new System.Drawing.Size(35, 20);
            this.numericUpDownFreedrawPointsOnReset.TabIndex = 89;
            // 
            // radioButtonFreedrawBlue
            // 
            this.radioButtonFreedrawBlue.AutoSize = true;
            this.radioButtonFreedrawBlue.Enabled = false;
            this.radioButtonFreedrawBlue.Location = new System.Drawing.Point(186, 18);
            this.radioButtonFreedrawBlue.Name = "radioButtonFreedrawBlue";
            this.radioButtonFreedrawBlue.Size = new System.Drawing.Size(32, 17);
            this.radioButtonFreedrawBlue.TabIndex = 87;
            this.radioButtonFreedrawBlue.Text = "B";
            this.radioButtonFreedrawBlue.UseVisualStyleBackColor = true;
            this.radioButtonFreedrawBlue.CheckedChanged += new EventHandler(this.radioButtonFreedrawRGB_CheckChanged);
            // 
            // radioButtonFreedrawGreen
            // 
            this.radioButtonFreedrawGreen.AutoSize = true;
            this.radioButtonFreedrawGreen.Enabled = false;
            this.radioButtonFreedrawGreen.Location = new System.Drawing.Point(147, 18);
            this.radioButtonFreedrawGreen.Name = "radioButtonFreedrawGreen";
            this.radioButtonFreedrawGreen.Size = new System.Drawing.Size(33, 17);
            this.radioButtonFreedrawGreen.TabIndex = 86;
            this.radioButtonFreedrawGreen.Text = "G";
            this.radioButtonFreedrawGreen.UseVisualStyleBackColor = true;
            this.radioButtonFreedrawGreen.CheckedChanged += new EventHandler(this.radioButtonFreedrawRGB_CheckChanged);
            // 
            // radioButtonFreedrawRed
            // 
            this.radioButtonFreedrawRed.AutoSize = true;
            this.radioButtonFreedrawRed.Checked = true;
            this.radioButtonFreedrawRed.Enabled = false;
            this.radioButtonFreedrawRed.Location = new System.Drawing.Point(108, 19);
            this.radioButtonFreedrawRed.Name = "radioButtonFreedrawRed";
            this.radioButtonFreedrawRed.Size = new System.Drawing.Size(33, 17);
            this.radioButtonFreedrawRed.TabIndex = 85;
            this.radioButtonFreedrawRed.TabStop = true;
            this.radioButtonFreedrawRed.Text = "R";
            this.radioButtonFreedrawRed.UseVisualStyleBackColor = true;
            this.radioButtonFreedrawRed.CheckedChanged += new EventHandler(this.radioButtonFreedrawRGB_CheckChanged);
            // 
            // checkBoxFreedrawSeparateRGB
            // 
            this.checkBoxFreedrawSeparateRGB.AutoSize = true;
            this.checkBoxFreedrawSeparateRGB.Location = new System.Drawing.Point(6, 19);
            this.checkBoxFreedrawSeparateRGB.Name = "checkBoxFreedrawSeparateRGB";
            this.checkBoxFreedrawSeparateRGB.Size = new System.Drawing.Size(95, 17);
            this.checkBoxFreedrawSeparateRGB.TabIndex = 84;
            this.checkBoxFreedrawSeparateRGB.Text = "Separate RGB";
            this.checkBoxFreedrawSeparateRGB.UseVisualStyleBackColor = true;
            this.checkBoxFreedrawSeparateRGB.CheckedChanged += new EventHandler(this.checkBoxFreedrawSeparateRGB_CheckChanged);
            // 
            // textBoxSaveFreedrawName
            // 
            this.textBoxSaveFreedrawName.Location = new System.Drawing.Point(11, 359);
            this.textBoxSaveFreedrawName.Name = "textBoxSaveFreedrawName";
            this.textBoxSaveFreedrawName.Size = new System.Drawing.Size(180, 20);
            this.textBoxSaveFreedrawName.TabIndex = 83;
            this.textBoxSaveFreedrawName.Click += new EventHandler(this.textBoxSaveFreedrawName_Click);
            this.textBoxSaveFreedrawName.TextChanged += new EventHandler(this.textBoxSaveFreedrawName_TextChanged);
            // 
            // checkBoxDebugFreedrawApplyConstraint
            // 
            this.checkBoxDebugFreedrawApplyConstraint.AutoSize = true;
            this.checkBoxDebugFreedrawApplyConstraint.ForeColor = System.Drawing.Color.White;
            this.checkBoxDebugFreedrawApplyConstraint.Location = new System.Drawing.Point(11, 493);
            this.checkBoxDebugFreedrawApplyConstraint.Name = "checkBoxDebugFreedrawApplyConstraint";
            this.checkBoxDebugFreedrawApplyConstraint.Size = new System.Drawing.Size(216, 17);
            this.checkBoxDebugFreedrawApplyConstraint.TabIndex = 80;
            this.checkBoxDebugFreedrawApplyConstraint.Text = "Debug: Apply constraint to bezier ctrl pts";
            this.checkBoxDebugFreedrawApplyConstraint.UseVisualStyleBackColor = true;
            this.checkBoxDebugFreedrawApplyConstraint.Visible = false;
            this.checkBoxDebugFreedrawApplyConstraint.CheckedChanged += new EventHandler(this.checkBoxDebugFreedrawApplyConstraint_CheckChanged);
            // 
            // checkBoxDebugShowControlPoints
            // 
            this.checkBoxDebugShowControlPoints.AutoSize = true;
            this.checkBoxDebugShowControlPoints.ForeColor = System.Drawing.Color.White;
            this.checkBoxDebugShowControlPoints.Location = new System.Drawing.Point(11, 509);
            this.checkBoxDebugShowControlPoints.Name = "checkBoxDebugShowControlPoints";
            this.checkBoxDebugShowControlPoints.Size = new System.Drawing.Size(154, 17);
            this.checkBoxDebugShowControlPoints.TabIndex = 79;
            this.checkBoxDebugShowControlPoints.Text = "Debug: Show Bezier ctl pts";
            this.checkBoxDebugShowControlPoints.UseVisualStyleBackColor = true;
            this.checkBoxDebugShowControlPoints.Visible = false;
            this.checkBoxDebugShowControlPoints.CheckedChanged += new EventHandler(this.checkBoxDebugShowControlPoints_CheckChanged);
            // 
            // chartPanelGammaPlot
            // 
            this.chartPanelGammaPlot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chartPanelGammaPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.chartPanelGammaPlot.BorderlineColor = System.Drawing.Color.Gray;
            this.chartPanelGammaPlot.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.Interval = 204.6;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisX.LabelStyle.Interval = 1023D;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineWidth = 2;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.Maximum = 1023D;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Interval = 204.6;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
            chartArea1.AxisY.LabelStyle.Interval = 1023D;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineWidth = 2;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Maximum = 1023D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartArea1.Name = "ChartArea1";
            this.chartPanelGammaPlot.ChartAreas.Add(chartArea1);
            legend1.AutoFitMinFontSize = 5;
            legend1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            legend1.DockedToChartArea = "ChartArea1";
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.IsDockedInsideChartArea = false;
            legend1.Name = "Legend1";
            this.chartPanelGammaPlot.Legends.Add(legend1);
            this.chartPanelGammaPlot.Location = new System.Drawing.Point(3, 3);
            this.chartPanelGammaPlot.Name = "chartPanelGammaPlot";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartPanelGammaPlot.Series.Add(series1);
            this.chartPanelGammaPlot.Size = new System.Drawing.Size(524, 560);
            this.chartPanelGammaPlot.TabIndex = 77;
            this.chartPanelGammaPlot.Text = "chartPanelGammaPlot";
            this.chartPanelGammaPlot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartPanelGammaPlot_MouseDown);
            this.chartPanelGammaPlot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartPanelGammaPlot_MouseOver);
            this.chartPanelGammaPlot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartPanelGammaPlot_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanel1.Controls.Add(this.chartPanelGammaPlot, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(780, 566);
            this.tableLayoutPanel1.TabIndex = 91;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.flatButtonCloseFreedraw);
            this.panel1.Controls.Add(this.flatButtonSaveFreedraw);
            this.panel1.Controls.Add(this.flatButtonResetFreedrawToReference);
            this.panel1.Controls.Add(this.flatButtonResetAllRGBFreedraw);
            this.panel1.Controls.Add(this.flatButtonResetFreedraw);
            this.panel1.Controls.Add(this.groupBoxLinearInterpEnable);
            this.panel1.Controls.Add(this.groupBoxZoomAxis);
            this.panel1.Controls.Add(this.labelCoordinates);
            this.panel1.Controls.Add(this.labelFreedrawHelp);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.checkBoxDebugShowControlPoints);
            this.panel1.Controls.Add(this.checkBoxDebugFreedrawApplyConstraint);
            this.panel1.Controls.Add(this.textBoxSaveFreedrawName);
            this.panel1.Location = new System.Drawing.Point(533, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 560);
            this.panel1.TabIndex = 78;
            // 
            // flatButtonCloseFreedraw
            // 
            this.flatButtonCloseFreedraw.AutoSize = true;
            this.flatButtonCloseFreedraw.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonCloseFreedraw.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonCloseFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonCloseFreedraw.ForeColor = System.Drawing.Color.Black;
            this.flatButtonCloseFreedraw.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonCloseFreedraw.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonCloseFreedraw.Location = new System.Drawing.Point(181, 529);
            this.flatButtonCloseFreedraw.MarginBound = false;
            this.flatButtonCloseFreedraw.Name = "flatButtonCloseFreedraw";
            this.flatButtonCloseFreedraw.Selected = false;
            this.flatButtonCloseFreedraw.Size = new System.Drawing.Size(54, 25);
            this.flatButtonCloseFreedraw.TabIndex = 251;
            this.flatButtonCloseFreedraw.Text = "Close";
            this.flatButtonCloseFreedraw.UseVisualStyleBackColor = true;
            this.flatButtonCloseFreedraw.Click += new EventHandler(this.buttonCloseFreedraw_Click);
            // 
            // flatButtonSaveFreedraw
            // 
            this.flatButtonSaveFreedraw.AutoSize = true;
            this.flatButtonSaveFreedraw.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonSaveFreedraw.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonSaveFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonSaveFreedraw.ForeColor = System.Drawing.Color.Black;
            this.flatButtonSaveFreedraw.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonSaveFreedraw.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonSaveFreedraw.Location = new System.Drawing.Point(11, 330);
            this.flatButtonSaveFreedraw.MarginBound = false;
            this.flatButtonSaveFreedraw.Name = "flatButtonSaveFreedraw";
            this.flatButtonSaveFreedraw.Selected = false;
            this.flatButtonSaveFreedraw.Size = new System.Drawing.Size(180, 25);
            this.flatButtonSaveFreedraw.TabIndex = 250;
            this.flatButtonSaveFreedraw.Text = "Save As Extension";
            this.flatButtonSaveFreedraw.UseVisualStyleBackColor = true;
            this.flatButtonSaveFreedraw.Click += new EventHandler(this.buttonSaveFreedraw_Click);
            // 
            // flatButtonResetFreedrawToReference
            // 
            this.flatButtonResetFreedrawToReference.AutoSize = true;
            this.flatButtonResetFreedrawToReference.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonResetFreedrawToReference.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonResetFreedrawToReference.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonResetFreedrawToReference.ForeColor = System.Drawing.Color.Black;
            this.flatButtonResetFreedrawToReference.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonResetFreedrawToReference.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonResetFreedrawToReference.Location = new System.Drawing.Point(11, 128);
            this.flatButtonResetFreedrawToReference.MarginBound = false;
            this.flatButtonResetFreedrawToReference.Name = "flatButtonResetFreedrawToReference";
            this.flatButtonResetFreedrawToReference.Selected = false;
            this.flatButtonResetFreedrawToReference.Size = new System.Drawing.Size(101, 25);
            this.flatButtonResetFreedrawToReference.TabIndex = 249;
            this.flatButtonResetFreedrawToReference.Text = "Reset to Ref.";
            this.flatButtonResetFreedrawToReference.UseVisualStyleBackColor = true;
            this.flatButtonResetFreedrawToReference.Click += new EventHandler(this.buttonResetFreedrawToReference_Click);
            // 
            // flatButtonResetAllRGBFreedraw
            // 
            this.flatButtonResetAllRGBFreedraw.AutoSize = true;
            this.flatButtonResetAllRGBFreedraw.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonResetAllRGBFreedraw.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonResetAllRGBFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonResetAllRGBFreedraw.ForeColor = System.Drawing.Color.Black;
            this.flatButtonResetAllRGBFreedraw.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonResetAllRGBFreedraw.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonResetAllRGBFreedraw.Location = new System.Drawing.Point(119, 99);
            this.flatButtonResetAllRGBFreedraw.MarginBound = false;
            this.flatButtonResetAllRGBFreedraw.Name = "flatButtonResetAllRGBFreedraw";
            this.flatButtonResetAllRGBFreedraw.Selected = false;
            this.flatButtonResetAllRGBFreedraw.Size = new System.Drawing.Size(108, 25);
            this.flatButtonResetAllRGBFreedraw.TabIndex = 248;
            this.flatButtonResetAllRGBFreedraw.Text = "Reset All RGB";
            this.flatButtonResetAllRGBFreedraw.UseVisualStyleBackColor = true;
            this.flatButtonResetAllRGBFreedraw.Visible = false;
            this.flatButtonResetAllRGBFreedraw.Click += new EventHandler(this.buttonResetAllRGBFreedraw_Click);
            // 
            // flatButtonResetFreedraw
            // 
            this.flatButtonResetFreedraw.AutoSize = true;
            this.flatButtonResetFreedraw.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonResetFreedraw.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonResetFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonResetFreedraw.ForeColor = System.Drawing.Color.Black;
            this.flatButtonResetFreedraw.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonResetFreedraw.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonResetFreedraw.Location = new System.Drawing.Point(11, 99);
            this.flatButtonResetFreedraw.MarginBound = false;
            this.flatButtonResetFreedraw.Name = "flatButtonResetFreedraw";
            this.flatButtonResetFreedraw.Selected = false;
            this.flatButtonResetFreedraw.Size = new System.Drawing.Size(101, 25);
            this.flatButtonResetFreedraw.TabIndex = 247;
            this.flatButtonResetFreedraw.Text = "Reset";
            this.flatButtonResetFreedraw.UseVisualStyleBackColor = true;
            this.flatButtonResetFreedraw.Click += new EventHandler(this.buttonResetFreedraw_Click);
            // 
            // groupBoxLinearInterpEnable
            // 
            this.groupBoxLinearInterpEnable.Controls.Add(this.checkBoxLinearInterpBlue);
            this.groupBoxLinearInterpEnable.Controls.Add(this.checkBoxLinearInterpGreen);
            this.groupBoxLinearInterpEnable.Controls.Add(this.checkBoxLinearInterpRed);
            this.groupBoxLinearInterpEnable.Controls.Add(this.checkBoxLinearInterpCombined);
            this.groupBoxLinearInterpEnable.ForeColor = System.Drawing.Color.White;
            this.groupBoxLinearInterpEnable.Location = new System.Drawing.Point(11, 160);
            this.groupBoxLinearInterpEnable.Name = "groupBoxLinearInterpEnable";
            this.groupBoxLinearInterpEnable.Size = new System.Drawing.Size(126, 92);
            this.groupBoxLinearInterpEnable.TabIndex = 93;
            this.groupBoxLinearInterpEnable.TabStop = false;
            this.groupBoxLinearInterpEnable.Text = "Linear Interp. Enable";
            // 
            // checkBoxLinearInterpBlue
            // 
            this.checkBoxLinearInterpBlue.AutoSize = true;
            this.checkBoxLinearInterpBlue.Location = new System.Drawing.Point(15, 64);
            this.checkBoxLinearInterpBlue.Name = "checkBoxLinearInterpBlue";
            this.checkBoxLinearInterpBlue.Size = new System.Drawing.Size(47, 17);
            this.checkBoxLinearInterpBlue.TabIndex = 3;
            this.checkBoxLinearInterpBlue.Text = "Blue";
            this.checkBoxLinearInterpBlue.UseVisualStyleBackColor = true;
            this.checkBoxLinearInterpBlue.CheckedChanged += new EventHandler(this.checkBoxLinearInterpBlue_CheckChanged);
            // 
            // checkBoxLinearInterpGreen
            // 
            this.checkBoxLinearInterpGreen.AutoSize = true;
            this.checkBoxLinearInterpGreen.Location = new System.Drawing.Point(15, 49);
            this.checkBoxLinearInterpGreen.Name = "checkBoxLinearInterpGreen";
            this.checkBoxLinearInterpGreen.Size = new System.Drawing.Size(55, 17);
            this.checkBoxLinearInterpGreen.TabIndex = 2;
            this.checkBoxLinearInterpGreen.Text = "Green";
            this.checkBoxLinearInterpGreen.UseVisualStyleBackColor = true;
            this.checkBoxLinearInterpGreen.CheckedChanged += new EventHandler(this.checkBoxLinearInterpGreen_CheckChanged);
            // 
            // checkBoxLinearInterpRed
            // 
            this.checkBoxLinearInterpRed.AutoSize = true;
            this.checkBoxLinearInterpRed.Location = new System.Drawing.Point(15, 34);
            this.checkBoxLinearInterpRed.Name = "checkBoxLinearInterpRed";
            this.checkBoxLinearInterpRed.Size = new System.Drawing.Size(46, 17);
            this.checkBoxLinearInterpRed.TabIndex = 1;
            this.checkBoxLinearInterpRed.Text = "Red";
            this.checkBoxLinearInterpRed.UseVisualStyleBackColor = true;
            this.checkBoxLinearInterpRed.CheckedChanged += new EventHandler(this.checkBoxLinearInterpRed_CheckChanged);
            // 
            // checkBoxLinearInterpCombined
            // 
            this.checkBoxLinearInterpCombined.AutoSize = true;
            this.checkBoxLinearInterpCombined.Location = new System.Drawing.Point(15, 19);
            this.checkBoxLinearInterpCombined.Name = "checkBoxLinearInterpCombined";
            this.checkBoxLinearInterpCombined.Size = new System.Drawing.Size(73, 17);
            this.checkBoxLinearInterpCombined.TabIndex = 0;
            this.checkBoxLinearInterpCombined.Text = "Combined";
            this.checkBoxLinearInterpCombined.UseVisualStyleBackColor = true;
            this.checkBoxLinearInterpCombined.CheckedChanged += new EventHandler(this.checkBoxLinearInterpCombined_CheckChanged);
            // 
            // groupBoxZoomAxis
            // 
            this.groupBoxZoomAxis.Controls.Add(this.labelZoomYTo);
            this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomYAxisMax);
            this.groupBoxZoomAxis.Controls.Add(this.labeZoomXTo);
            this.groupBoxZoomAxis.Controls.Add(this.labelZoomX);
            this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomYAxisMin);
            this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomXAxisMin);
            this.groupBoxZoomAxis.Controls.Add(this.labelZoomY);
            this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomXAxisMax);
            this.groupBoxZoomAxis.ForeColor = System.Drawing.Color.White;
            this.groupBoxZoomAxis.Location = new System.Drawing.Point(11, 258);
            this.groupBoxZoomAxis.Name = "groupBoxZoomAxis";
            this.groupBoxZoomAxis.Size = new System.Drawing.Size(149, 66);
            this.groupBoxZoomAxis.TabIndex = 91;
            this.groupBoxZoomAxis.TabStop = false;
            this.groupBoxZoomAxis.Text = "Zoom Axis Range";
            // 
            // labelZoomYTo
            // 
            this.labelZoomYTo.AutoSize = true;
            this.labelZoomYTo.Location = new System.Drawing.Point(79, 43);
            this.labelZoomYTo.Name = "labelZoomYTo";
            this.labelZoomYTo.Size = new System.Drawing.Size(16, 13);
            this.labelZoomYTo.TabIndex = 16;
            this.labelZoomYTo.Text = "to";
            // 
            // numericUpDownZoomYAxisMax
            // 
            this.numericUpDownZoomYAxisMax.Location = new System.Drawing.Point(97, 40);
            this.numericUpDownZoomYAxisMax.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numericUpDownZoomYAxisMax.Name = "numericUpDownZoomYAxisMax";
            this.numericUpDownZoomYAxisMax.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownZoomYAxisMax.TabIndex = 15;
            this.numericUpDownZoomYAxisMax.Value = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numericUpDownZoomYAxisMax.ValueChanged += new EventHandler(this.numericUpDownZoomYAxisMax_ValueChanged);
            // 
            // labeZoomXTo
            // 
            this.labeZoomXTo.AutoSize = true;
            this.labeZoomXTo.Location = new System.Drawing.Point(79, 22);
            this.labeZoomXTo.Name = "labeZoomXTo";
            this.labeZoomXTo.Size = new System.Drawing.Size(16, 13);
            this.labeZoomXTo.TabIndex = 14;
            this.labeZoomXTo.Text = "to";
            // 
            // labelZoomX
            // 
            this.labelZoomX.AutoSize = true;
            this.labelZoomX.Location = new System.Drawing.Point(10, 21);
            this.labelZoomX.Name = "labelZoomX";
            this.labelZoomX.Size = new System.Drawing.Size(17, 13);
            this.labelZoomX.TabIndex = 13;
            this.labelZoomX.Text = "X:";
            // 
            // numericUpDownZoomYAxisMin
            // 
            this.numericUpDownZoomYAxisMin.Location = new System.Drawing.Point(31, 40);
            this.numericUpDownZoomYAxisMin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownZoomYAxisMin.Name = "numericUpDownZoomYAxisMin";
            this.numericUpDownZoomYAxisMin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownZoomYAxisMin.TabIndex = 11;
            this.numericUpDownZoomYAxisMin.ValueChanged += new EventHandler(this.numericUpDownZoomYAxisMin_ValueChanged);
            // 
            // numericUpDownZoomXAxisMin
            // 
            this.numericUpDownZoomXAxisMin.Location = new System.Drawing.Point(31, 19);
            this.numericUpDownZoomXAxisMin.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this.numericUpDownZoomXAxisMin.Name = "numericUpDownZoomXAxisMin";
            this.numericUpDownZoomXAxisMin.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownZoomXAxisMin.TabIndex = 12;
            this.numericUpDownZoomXAxisMin.ValueChanged += new EventHandler(this.numericUpDownZoomXAxisMin_ValueChanged);
            // 
            // labelZoomY
            // 
            this.labelZoomY.AutoSize = true;
            this.labelZoomY.Location = new System.Drawing.Point(10, 42);
            this.labelZoomY.Name = "labelZoomY";
            this.labelZoomY.Size = new System.Drawing.Size(17, 13);
            this.labelZoomY.TabIndex = 10;
            this.labelZoomY.Text = "Y:";
            // 
            // numericUpDownZoomXAxisMax
            // 
            this.numericUpDownZoomXAxisMax.Location = new System.Drawing.Point(97, 19);
            this.numericUpDownZoomXAxisMax.Maximum = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numericUpDownZoomXAxisMax.Name = "numericUpDownZoomXAxisMax";
            this.numericUpDownZoomXAxisMax.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownZoomXAxisMax.TabIndex = 11;
            this.numericUpDownZoomXAxisMax.Value = new decimal(new int[] {
            1023,
            0,
            0,
            0});
            this.numericUpDownZoomXAxisMax.ValueChanged += new EventHandler(this.numericUpDownZoomXAxisMax_ValueChanged);
            // 
            // labelCoordinates
            // 
            this.labelCoordinates.AutoSize = true;
            this.labelCoordinates.ForeColor = System.Drawing.Color.White;
            this.labelCoordinates.Location = new System.Drawing.Point(8, 529);
            this.labelCoordinates.Name = "labelCoordinates";
            this.labelCoordinates.Size = new System.Drawing.Size(26, 13);
            this.labelCoordinates.TabIndex = 90;
            this.labelCoordinates.Text = "x: y:";
            // 
            // labelFreedrawHelp
            // 
            this.labelFreedrawHelp.AutoSize = true;
            this.labelFreedrawHelp.ForeColor = System.Drawing.Color.White;
            this.labelFreedrawHelp.Location = new System.Drawing.Point(8, 392);
            this.labelFreedrawHelp.Name = "labelFreedrawHelp";
            this.labelFreedrawHelp.Size = new System.Drawing.Size(167, 78);
            this.labelFreedrawHelp.TabIndex = 89;
            this.labelFreedrawHelp.Text = "• Left-click on the curve to create\r\n   a control point.\r\n• Drag a control point to shape" +
    "\r\n   the curve.\r\n• Right-click on a control point\r\n   to remove it.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxFreedrawSeparateRGB);
            this.groupBox1.Controls.Add(this.labelFreedrawPointsOnReset);
            this.groupBox1.Controls.Add(this.numericUpDownFreedrawPointsOnReset);
            this.groupBox1.Controls.Add(this.radioButtonFreedrawRed);
            this.groupBox1.Controls.Add(this.radioButtonFreedrawGreen);
            this.groupBox1.Controls.Add(this.radioButtonFreedrawBlue);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(11, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // PanelGcRGBToneAdjustmentFreedrawForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.BorderColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(784, 598);
            this.MinimizeBox = false;
            this.Name = "PanelGcRGBToneAdjustmentFreedrawForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tone Adjustment Curve Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RGBToneAdjustmentFreedrawForm_FormClosing);
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreedrawPointsOnReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanelGammaPlot)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxLinearInterpEnable.ResumeLayout(false);
            this.groupBoxLinearInterpEnable.PerformLayout();
            this.groupBoxZoomAxis.ResumeLayout(false);
            this.groupBoxZoomAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMax)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
		
		#endregion

        #region Freedraw Mode: Main Functions

        ////////////////////////////////////////////////////////////////////////////////
        // Freedraw Mode: Main Functions
        ////////////////////////////////////////////////////////////////////////////////

        private void InitializeFreedrawPlot()
        {
            // All four contexts exist before any checkbox is set further down, because those
            // assignments can fire handlers that use the contexts.
            __freedrawCombinedCtx = new FreedrawContext();
            __freedrawRedCtx      = new FreedrawContext();
            __freedrawGreenCtx    = new FreedrawContext();
            __freedrawBlueCtx     = new FreedrawContext();

            // Drops the placeholder Series1 so only the series added here remain.
            chartPanelGammaPlot.Series.Clear();

            // Series for debugging control points
            chartPanelGammaPlot.Series.Add("SeriesDebugControlPoints");
            chartPanelGammaPlot.Series["SeriesDebugControlPoints"].ChartArea = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesDebugControlPoints"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesDebugControlPoints"].Color     = System.Drawing.Color.Gray;
            // Kept out of the legend and disabled below until the debug checkbox enables it.
            chartPanelGammaPlot.Series["SeriesDebugControlPoints"].IsVisibleInLegend = false;

            // Series for reference
            chartPanelGammaPlot.Series.Add("SeriesRefLinear");
            // Grey diagonal from (0,0) to (1023,1023); it is the only reference line when no gamma
            // table gets plotted.
            chartPanelGammaPlot.Series["SeriesRefLinear"].ChartArea = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesRefLinear"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesRefLinear"].Color     = System.Drawing.Color.Gray;
            chartPanelGammaPlot.Series["SeriesRefLinear"].Legend    = "Legend1";
            chartPanelGammaPlot.Series["SeriesRefLinear"].LegendText = "Reference";
            chartPanelGammaPlot.Series["SeriesRefLinear"].IsVisibleInLegend = false;
            
            // Linear through-points
            chartPanelGammaPlot.Series["SeriesRefLinear"].Points.Add(new DataPoint(FreedrawContext.FREEDRAW_X_MIN, FreedrawContext.FREEDRAW_Y_MIN));
            chartPanelGammaPlot.Series["SeriesRefLinear"].Points.Add(new DataPoint(FreedrawContext.FREEDRAW_X_MAX, FreedrawContext.FREEDRAW_Y_MAX));

            // Load the currently selected gamma.  If none is unavailable and the currently
            // selected gamma is "1", then linear will work fine, since it was already plotted.
            if (!__isCorrectionsGammaMode)
            {
                // Adds the assumed gamma's table as one orange series, or as pink, green and blue
                // series for a separate-RGB extension.
                AddSelectedAssumedGammaAsReferenceIntoPlot();
            }
            else
            {
                // Adds red, green and blue series only when all three channel files of the
                // correction exist.
                AddSelectedCorrectionsGammaAsReferenceIntoPlot();
            }


            ////////////////////////////////////////////////////////////////////////////////
            // Pair of Series for the Freedraw Plot of Combined Curve 
            ////////////////////////////////////////////////////////////////////////////////

            // Main plot series
            chartPanelGammaPlot.Series.Add("SeriesFreedrawCombined");
            // The combined series starts enabled and the three channel series start disabled;
            // SetFreedrawCurveToDisplay switches between them later.
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].XValueMember = "XInput";
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].YValueMembers        = "YOutput";
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].ChartArea     = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].ChartType     = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].Color         = System.Drawing.Color.DeepSkyBlue;
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].BorderWidth   = 3;
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].Legend        = "Legend1";
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].LegendText    = "Tone Adj. Curve";
            chartPanelGammaPlot.Series["SeriesFreedrawCombined"].MarkerStyle   = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;

            // Series for red tone adjustment curve
            chartPanelGammaPlot.Series.Add("SeriesFreedrawRed");
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].XValueMember = "XInput";
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].YValueMembers        = "YOutput";
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].ChartArea     = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].ChartType     = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].Color         = System.Drawing.Color.Red;
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].BorderWidth   = 3;
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].Legend        = "Legend1";
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].LegendText    = "Tone Adj. Curve R";
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].MarkerStyle   = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            chartPanelGammaPlot.Series["SeriesFreedrawRed"].Enabled       = false;

            // Series for Green tone adjustment curve
            chartPanelGammaPlot.Series.Add("SeriesFreedrawGreen");
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].XValueMember = "XInput";
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].YValueMembers        = "YOutput";
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].ChartArea     = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].ChartType     = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].Color         = System.Drawing.Color.LimeGreen;
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].BorderWidth   = 3;
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].Legend        = "Legend1";
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].LegendText    = "Tone Adj. Curve G";
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].MarkerStyle   = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            chartPanelGammaPlot.Series["SeriesFreedrawGreen"].Enabled       = false;

            // Series for Blue tone adjustment curve
            chartPanelGammaPlot.Series.Add("SeriesFreedrawBlue");
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].XValueMember = "XInput";
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].YValueMembers        = "YOutput";
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].ChartArea     = "ChartArea1";
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].ChartType     = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].Color         = System.Drawing.Color.DeepSkyBlue;
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].BorderWidth   = 3;
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].Legend        = "Legend1";
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].LegendText    = "Tone Adj. Curve B";
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].MarkerStyle   = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            chartPanelGammaPlot.Series["SeriesFreedrawBlue"].Enabled       = false;

            // Each context gets the shared chart, its own series and curve id, and its two lists
            // from the intent handler; the four blocks differ only in those.
            __freedrawCombinedCtx.freedrawChart     = chartPanelGammaPlot;
            __freedrawCombinedCtx.freedrawSeries    = chartPanelGammaPlot.Series["SeriesFreedrawCombined"];
            // 1023 + 1 = 1024 for every context.
            __freedrawCombinedCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)(FreedrawContext.FREEDRAW_X_MAX + 1);
            __freedrawCombinedCtx.freedrawDragInProgress = false;
            __freedrawCombinedCtx.freedrawMouseMoved     = false;
            __freedrawCombinedCtx.freedrawCurveIdString  = "Combined";
            __freedrawCombinedCtx.freedrawRecentAction   = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
            __freedrawCombinedCtx.linearModeOn           = false;
            // Each getter runs the list intent anew and picks the list for this id; an intent
            // error yields a new empty list that the handler does not hold.
            __freedrawCombinedCtx.freedrawControlDataPoints = GetFreedrawControlDataPoints("Combined");
            __freedrawCombinedCtx.freedrawGeneratedDataPoints = GetFreedrawGeneratedDataPoints("Combined");

            __freedrawRedCtx.freedrawChart          = chartPanelGammaPlot;
            __freedrawRedCtx.freedrawSeries         = chartPanelGammaPlot.Series["SeriesFreedrawRed"];
            __freedrawRedCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)(FreedrawContext.FREEDRAW_X_MAX + 1);
            __freedrawRedCtx.freedrawDragInProgress = false;
            __freedrawRedCtx.freedrawMouseMoved     = false;
            __freedrawRedCtx.freedrawCurveIdString  = "R";
            __freedrawRedCtx.freedrawRecentAction   = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
            __freedrawRedCtx.linearModeOn           = false;
            __freedrawRedCtx.freedrawControlDataPoints = GetFreedrawControlDataPoints("R");
            __freedrawRedCtx.freedrawGeneratedDataPoints = GetFreedrawGeneratedDataPoints("R");

            __freedrawGreenCtx.freedrawChart        = chartPanelGammaPlot;
            __freedrawGreenCtx.freedrawSeries       = chartPanelGammaPlot.Series["SeriesFreedrawGreen"];
            __freedrawGreenCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)(FreedrawContext.FREEDRAW_X_MAX + 1);
            __freedrawGreenCtx.freedrawDragInProgress = false;
            __freedrawGreenCtx.freedrawMouseMoved     = false;
            __freedrawGreenCtx.freedrawCurveIdString  = "G";
            __freedrawGreenCtx.freedrawRecentAction   = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
            __freedrawGreenCtx.linearModeOn           = false;
            __freedrawGreenCtx.freedrawControlDataPoints = GetFreedrawControlDataPoints("G");
            __freedrawGreenCtx.freedrawGeneratedDataPoints = GetFreedrawGeneratedDataPoints("G");

            __freedrawBlueCtx.freedrawChart         = chartPanelGammaPlot;
            __freedrawBlueCtx.freedrawSeries        = chartPanelGammaPlot.Series["SeriesFreedrawBlue"];
            __freedrawBlueCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)(FreedrawContext.FREEDRAW_X_MAX + 1);
            __freedrawBlueCtx.freedrawDragInProgress = false;
            __freedrawBlueCtx.freedrawMouseMoved     = false;
            __freedrawBlueCtx.freedrawCurveIdString  = "B";
            __freedrawBlueCtx.freedrawRecentAction   = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
            __freedrawBlueCtx.linearModeOn           = false;
            __freedrawBlueCtx.freedrawControlDataPoints = GetFreedrawControlDataPoints("B");
            __freedrawBlueCtx.freedrawGeneratedDataPoints = GetFreedrawGeneratedDataPoints("B");

            // The zoom spinners are limited to the plot range with a 5-unit gap: X min 0 to 1018,
            // X max 5 to 1023, and the same for Y, replacing the limits of 4095 and 255 on the min
            // spinners.
            numericUpDownZoomXAxisMin.Minimum = (decimal) FreedrawContext.FREEDRAW_X_MIN;
            numericUpDownZoomXAxisMin.Maximum = (decimal)(FreedrawContext.FREEDRAW_X_MAX - 5);
            numericUpDownZoomXAxisMax.Minimum = (decimal)(FreedrawContext.FREEDRAW_X_MIN + 5);
            numericUpDownZoomXAxisMax.Maximum = (decimal) FreedrawContext.FREEDRAW_X_MAX;

            numericUpDownZoomYAxisMin.Minimum = (decimal) FreedrawContext.FREEDRAW_Y_MIN;
            numericUpDownZoomYAxisMin.Maximum = (decimal)(FreedrawContext.FREEDRAW_Y_MAX - 5);
            numericUpDownZoomYAxisMax.Minimum = (decimal)(FreedrawContext.FREEDRAW_Y_MIN + 5);
            numericUpDownZoomYAxisMax.Maximum = (decimal) FreedrawContext.FREEDRAW_Y_MAX;

            // Enable/Disable various form components
            SetDebugApplyConstraint(true);
            // The constraint setting was just sent as true although its hidden checkbox starts
            // unchecked; the debug series likewise starts hidden.
            chartPanelGammaPlot.Series["SeriesDebugControlPoints"].Enabled = false;
            // Separate RGB is sent as off and linear mode as off for every curve, giving the
            // loader below a known starting state.
            SetEnableSeparateRGBMode(false);
            SetLinearModeOn(__freedrawCombinedCtx, false);
            SetLinearModeOn(__freedrawRedCtx, false);
            SetLinearModeOn(__freedrawGreenCtx, false);
            SetLinearModeOn(__freedrawBlueCtx, false);

            // Attempt to load points from a previous edit session, if present, and set registers accordingly.
            // If that is not possible, load conservative starting point list and try to grab data from currently
            // selected assumed gamma and set the match up that curve with linear interpolation attribute
            // set and load those points.
            LoadControlPointsForInitialFreedrawPlot();
            // Placeholder text; TextChanged treats it as no name, so the save button is disabled
            // until a real name is typed.
            textBoxSaveFreedrawName.Text = "Enter a name for the curve";

            if (__isCorrectionsGammaMode)
            {
                // Only the caption changes; buttonSaveFreedraw_Click chooses the correction save
                // from the mode flag.
                flatButtonSaveFreedraw.Text = "Save As Correction";
            }
        }

        /// <summary>
        /// Shows the wait cursor around intent calls; NormalCursor puts back the arrow.
        /// </summary>
        private void WaitCursor()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();
        }

        private void NormalCursor()
        {
            System.Windows.Forms.Cursor.Current = Cursors.Arrow;
        }

		// Generate default control points
		private void DefaultControlPoints(FreedrawContext ctx, int numDefaultPoints)
		{
            // Works on the list fetched from the handler, clearing and refilling it in place; a
            // null list leaves the curve untouched.
            List<DataPoint> ctrlDataPoints = ctx.freedrawControlDataPoints;
            if (null != ctrlDataPoints)
			{
                int xPos;
	            ctrlDataPoints.Clear();
                double yScalingFactor;
                int diff;
                int yPos;
                // Spacing is 1024 / (n + 1) with integer division, the cast applying to 1024
                // before dividing: n = 3 gives 256 and n = 25 gives 39.
                diff = (int) (FreedrawContext.FREEDRAW_X_MAX - FreedrawContext.FREEDRAW_X_MIN + 1) / (numDefaultPoints + 1);
                // Slope of the line from (0,0) to (1023,1023), which is 1.0 with the current
                // limits, so the default points lie on the identity line.
                yScalingFactor = (FreedrawContext.FREEDRAW_Y_MAX - FreedrawContext.FREEDRAW_Y_MIN) / (FreedrawContext.FREEDRAW_X_MAX - FreedrawContext.FREEDRAW_X_MIN);

                yPos = 0;
	            xPos = 0;
                if (0 < FreedrawContext.FREEDRAW_X_MAX)
	            {
                    // Adds up to n + 1 points at x = 0, diff, 2·diff and so on, stopping once x
                    // reaches 1023. For n = 3 that is 0, 256, 512 and 768, then 1024 ends the
                    // loop; for n = 0 only x = 0 is added.
                    while (yPos < numDefaultPoints + 1)
                    {
                        double x;
                        double y;
                        x = xPos;
						// y is truncated to an integer value.
						y = (int) (x*yScalingFactor);
                        DataPoint cc = new DataPoint(x, y);
                        cc.MarkerBorderColor = Color.White;
                        cc.MarkerSize = 6;
                        cc.MarkerStyle = MarkerStyle.Circle;
                        ctx.freedrawControlDataPoints.Add(cc);
                        ++yPos;
                        xPos = diff + xPos;
                        if (!(xPos < FreedrawContext.FREEDRAW_X_MAX))
                        {
                            break;
                        }
                    }
                }

				// Make sure right-most side gets max value
                DataPoint dp = new DataPoint(FreedrawContext.FREEDRAW_X_MAX, FreedrawContext.FREEDRAW_Y_MAX);
                // The end point (1023,1023) is always appended, so n = 3 yields five points and n
                // = 25 yields 27 (0 to 975 in steps of 39, then 1023).
                dp.MarkerBorderColor = Color.White;
                dp.MarkerSize = 6;
                dp.MarkerStyle = MarkerStyle.Circle;
                ctx.freedrawControlDataPoints.Add(dp);
			}
		}

        private void ResetFreedrawPlot(FreedrawContext ctx)
        {
            // Resets one curve to the Points on Reset count (0 to 25) and redraws it; callers send
            // the apply intent afterwards.
            int numCtrlPtsOnReset = Convert.ToInt32(numericUpDownFreedrawPointsOnReset.Value);
            DefaultControlPoints(ctx, numCtrlPtsOnReset);
            GenerateInterpolatedFreedrawPlot(ctx);
        }

		private void GenerateInterpolatedFreedrawPlot(FreedrawContext ctx)
		{
            // Runs the refresh intent for this curve and on error returns early, leaving the
            // series with its old points.
            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST";
            intent.SetData("curveId", ctx.freedrawCurveIdString);
            intent.Run();
            if (intent.Status == IntentStatus.Error) { return; }

            // The series is refilled from freedrawGeneratedDataPoints rather than computed here,
            // so it shows whatever that list holds after the intent ran.
            ctx.freedrawSeries.Points.Clear();
            foreach (DataPoint ctrlPt in ctx.freedrawGeneratedDataPoints)
            {
                ctx.freedrawSeries.Points.Add(ctrlPt);
            }
            // Refresh repaints at once, so the curve follows the mouse during a drag.
            ctx.freedrawChart.Refresh();
        }

        private void buttonResetFreedraw_Click(object A_0, EventArgs A_1)
        {
            // Resets and applies only the curve being edited: the combined one, or the checked
            // channel when separate RGB is on.
            if (!checkBoxFreedrawSeparateRGB.Checked)
            {
                ResetFreedrawPlot(__freedrawCombinedCtx);
                UpdateRegistersWithFreedrawCurve(__freedrawCombinedCtx);
            }
            else
            {
                if (radioButtonFreedrawRed.Checked)
                {
                    ResetFreedrawPlot(__freedrawRedCtx);
                    UpdateRegistersWithFreedrawCurve(__freedrawRedCtx);
                }
                else if (radioButtonFreedrawGreen.Checked)
                {
                    ResetFreedrawPlot(__freedrawGreenCtx);
                    UpdateRegistersWithFreedrawCurve(__freedrawGreenCtx);
                }
                else if (radioButtonFreedrawBlue.Checked)
                {
                    ResetFreedrawPlot(__freedrawBlueCtx);
                    UpdateRegistersWithFreedrawCurve(__freedrawBlueCtx);
                }
            }
        }

        private void buttonResetAllRGBFreedraw_Click(object A_0, EventArgs A_1)
        {
            // Acts only in separate RGB mode, where the button is visible; resets all three
            // channels, then sends one apply intent with the combined id.
            if (checkBoxFreedrawSeparateRGB.Checked)
            {
                ResetFreedrawPlot(__freedrawRedCtx);
                ResetFreedrawPlot(__freedrawGreenCtx);
                ResetFreedrawPlot(__freedrawBlueCtx);
                UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
            }
        }

        private void buttonResetFreedrawToReference_Click(object A_0, EventArgs A_1)
        {
            // Prefers the saved control points file; without one it starts over from the selected
            // gamma table with linear interpolation on for every curve.
            if (!ResetFreedrawPlotWithSavedControlPoints())
            {
                // Default linear (all) checkboxes for new gammas
                checkBoxLinearInterpCombined.Checked = true;
                // Each box that actually changes fires its handler, which sends that curve's
                // linear mode, redraws and applies it; the SetLinearModeOn calls below also cover
                // boxes that were already checked.
                checkBoxLinearInterpRed.Checked      = true;
                checkBoxLinearInterpGreen.Checked    = true;
                checkBoxLinearInterpBlue.Checked     = true;
                SetLinearModeOn(__freedrawCombinedCtx, true);
                SetLinearModeOn(__freedrawRedCtx, true);
                SetLinearModeOn(__freedrawGreenCtx, true);
                SetLinearModeOn(__freedrawBlueCtx, true);

                bool isSeparateRGB;
                if (!__isCorrectionsGammaMode)
                {
                    ResetFreedrawPlotWithSelectedAssumedGammaAsStartingCurve();
                    // The selected item decides whether the curves end up in separate RGB mode.
                    isSeparateRGB = __selectedGammaItemAssumed.IsSeparateRGBExtensionFile();
                }
                else
                {
                    ResetFreedrawPlotWithSelectedCorrectionsGammaAsStartingCurve();
                    isSeparateRGB = true;   // corrections generate combined curve, but contain RGB channels
                }
                // When the checkbox already matches, the curves are shown and applied here;
                // otherwise changing it fires checkBoxFreedrawSeparateRGB_CheckChanged, which does
                // the same display and apply, so neither path runs twice.
                if (checkBoxFreedrawSeparateRGB.Checked == isSeparateRGB)
                {
                    SetFreedrawCurveToDisplay();
                    UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
                }
                else
                {
                    checkBoxFreedrawSeparateRGB.Checked = isSeparateRGB;
                }
            }
        }

        private void checkBoxDebugShowControlPoints_CheckChanged(object A_0, EventArgs A_1)
        {
            // Shows or hides the grey debug series to match the hidden checkbox.
            if (checkBoxDebugShowControlPoints.Checked)
            {
                chartPanelGammaPlot.Series["SeriesDebugControlPoints"].Enabled = true;
            }
            else
            {
                chartPanelGammaPlot.Series["SeriesDebugControlPoints"].Enabled = false;
            }
        }

        private void checkBoxDebugFreedrawApplyConstraint_CheckChanged(object A_0, EventArgs A_1)
        {
            // Sends the constraint setting, then redraws only the curve in focus; no apply intent
            // is sent.
            if (checkBoxDebugFreedrawApplyConstraint.Checked)
            {
                SetDebugApplyConstraint(true);
            }
            else
            {
                SetDebugApplyConstraint(false);
            }

            if (!checkBoxFreedrawSeparateRGB.Checked)
            {
                GenerateInterpolatedFreedrawPlot(__freedrawCombinedCtx);
            }
            else
            {
                if (radioButtonFreedrawRed.Checked)
                {
                    GenerateInterpolatedFreedrawPlot(__freedrawRedCtx);
                }
                else if (radioButtonFreedrawGreen.Checked)
                {
                    GenerateInterpolatedFreedrawPlot(__freedrawGreenCtx);
                }
                else if (radioButtonFreedrawBlue.Checked)
                {
                    GenerateInterpolatedFreedrawPlot(__freedrawBlueCtx);
                }
            }
        }

        private void buttonCloseFreedraw_Click(object A_0, EventArgs A_1)
        {
            // Close raises FormClosing, handled by RGBToneAdjustmentFreedrawForm_FormClosing.
            base.Close();
        }


        private void SaveAsExtension()
        {
            // Disabled first; clearing the name at the end triggers TextChanged, which keeps the
            // button disabled until a new valid name is typed.
            flatButtonSaveFreedraw.Enabled = false;
            WaitCursor();
            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_SAVE_AS_EXTENSION";
            // The typed name is sent as it stands; it already passed the TextChanged checks that
            // enabled this button.
            intent.SetData("modeName", textBoxSaveFreedrawName.Text);
            intent.Run();
            NormalCursor();
            // The handler must leave a bool under "success"; the unboxing cast throws if the value
            // is missing.
            bool success = (bool)intent.GetData("success");
            if (!success)
            {
                MessageBox.Show(this, "The curve was not saved due to a file error", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // For an extension the typed name itself is remembered.
                __mostRecentSavedCurveName = textBoxSaveFreedrawName.Text;
            }
            textBoxSaveFreedrawName.Text = "";
        }

        private void SaveAsCorrection()
        {
            flatButtonSaveFreedraw.Enabled = false;
            WaitCursor();
            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_SAVE_AS_CORRECTION";
            intent.SetData("modeName", textBoxSaveFreedrawName.Text);
            intent.Run();
            NormalCursor();
            bool success = (bool)intent.GetData("success");
            if (!success)
            {
                MessageBox.Show(this, "The curve was not saved due to a file error", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // For a correction the handler's formatted name is kept; the as cast gives null if
                // it is absent or not a string.
                __mostRecentSavedCurveName = intent.GetData("formattedModeName") as string;
            }
            textBoxSaveFreedrawName.Text = "";
        }

        private void buttonSaveFreedraw_Click(object A_0, EventArgs A_1)
        {
            // The mode fixed at construction picks the target; InitializeFreedrawPlot set the
            // button caption to match.
            if (__isCorrectionsGammaMode)
            {
                SaveAsCorrection();
            }
            else
            {
                SaveAsExtension();
            }

        }

        private void textBoxSaveFreedrawName_Click(object A_0, EventArgs A_1)
        {
            // Clears the placeholder on the first click so the user types into an empty box.
            if (textBoxSaveFreedrawName.Text == "Enter a name for the curve")
            {
                textBoxSaveFreedrawName.Text = "";
            }
        }

        private void textBoxSaveFreedrawName_TextChanged(object A_0, EventArgs A_1)
        {
            // Enables the save button only for a usable name that no existing file uses; the
            // button state is the only result.
            string writtenString = textBoxSaveFreedrawName.Text;

            // Cautious first
            if (writtenString == "Enter a name for the curve" ||
                writtenString == "" ||
                writtenString.StartsWith(" ") ||
                writtenString.EndsWith(" ")  ||
                (-1 < writtenString.IndexOfAny(Path.GetInvalidFileNameChars()))
               )
            {
                // Rejects the placeholder, an empty name, a leading or trailing space and any
                // character from Path.GetInvalidFileNameChars, e.g. " warm" or "a:b".
                flatButtonSaveFreedraw.Enabled = false;
                return;
            }

            // Now, see if string matches any already entered
            if (__isCorrectionsGammaMode)
            {
                // A missing device folder means nothing can clash, so the button is enabled.
                if (Directory.Exists(__deviceFolder))
                {
                    // The name gets the custom gamma postfix and is turned into red, green and
                    // blue paths; any one of them existing blocks the name.
                    string gammaNewFilename = writtenString + LANROREX.FileNameBldr.PostfixCustomAdjustedGamma();

                    string gammaNewRPath = LANROREX.PathFileBldr.GammaPathFileFromCore(__deviceFolder,
                                                                                   gammaNewFilename, QDCMTYPES.ColorChannel.RED);
                    string gammaNewGPath = LANROREX.PathFileBldr.GammaPathFileFromCore(__deviceFolder,
                                                                                   gammaNewFilename, QDCMTYPES.ColorChannel.GREEN);
                    string gammaNewBPath = LANROREX.PathFileBldr.GammaPathFileFromCore(__deviceFolder,
                                                                                   gammaNewFilename, QDCMTYPES.ColorChannel.BLUE);

                    if (File.Exists(gammaNewRPath) ||
                        File.Exists(gammaNewGPath) ||
                        File.Exists(gammaNewBPath)
                       )
                    {
                        flatButtonSaveFreedraw.Enabled = false;
                    }
                    else
                    {
                        flatButtonSaveFreedraw.Enabled = true;
                    }
                }
                else
                {
                    flatButtonSaveFreedraw.Enabled = true;
                }
            }
            else
            {
                if (Directory.Exists(__extensionsFolder))
                {
                    bool attemptItemAddition = true;
                    // Compares file names without extension, ignoring case, against the name and
                    // the name plus _r, _g or _b, so typing "Warm" is blocked by a file
                    // "warm_G.xml".
                    foreach (string gammaPath in Directory.EnumerateFiles(__extensionsFolder))
                    {
                        string gammaFile = Path.GetFileNameWithoutExtension(gammaPath);
                        if (gammaFile.ToLower() == writtenString.ToLower() ||
                            gammaFile.ToLower() == (writtenString.ToLower() + "_r") ||
                            gammaFile.ToLower() == (writtenString.ToLower() + "_g") ||
                            gammaFile.ToLower() == (writtenString.ToLower() + "_b")
                           )
                        {
                            attemptItemAddition = false;
                            flatButtonSaveFreedraw.Enabled = false;
                            break;
                        }
                    }

                    if (attemptItemAddition)
                    {
                        flatButtonSaveFreedraw.Enabled = true;
                    }
                }
                else
                {
                    flatButtonSaveFreedraw.Enabled = true;
                }
            }
        }
        
        /// <summary>
        /// Adds a line series named seriesName and fills it with one point per LUT index, x = index
        /// and y = vals[index], for indexes 0 to __LUT_SIZE − 1, so vals must be at least that
        /// long. A null series argument gets a new Series, and the color is only set when setColor
        /// is true.
        /// </summary>
        private void PlotChannelFromLUT(ushort[] vals, Series s, string seriesName, bool setColor, Color seriesColor)
        {
            if (null == s)
            {
                s = new Series();
            }
            s.ChartArea = "ChartArea1";
            s.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            s.Legend    = "Legend1";
            s.Name      = seriesName;
            s.IsVisibleInLegend = false;
            if (setColor)
            {
                s.Color = seriesColor;
            }
            // The series is added before its points, so a caller holding s can still rename or
            // recolor it afterwards.
            chartPanelGammaPlot.Series.Add(s);
            
            int Pos = 0;
            // A LUT size of zero or less leaves the added series empty.
            if (0 < __LUT_SIZE)
            {
                double X;
                double Y;
                do
                {
                    X = Pos;
                    Y = vals[Pos];
                    s.Points.Add(new DataPoint(X, Y));
                    ++Pos;
                } while (Pos < __LUT_SIZE);
            }
        }

        private void AddSelectedAssumedGammaAsReferenceIntoPlot()
        {
            // Arrays start zeroed at the LUT size; the G and B arrays keep zeros unless an
            // extension file is read.
            int LUT_SIZE = __LUT_SIZE;
            ushort[] entries = new ushort[LUT_SIZE];
            ushort[] entriesG = new UInt16[LUT_SIZE];
            ushort[] entriesB = new UInt16[LUT_SIZE];

            // Without a selected item the linear entry serves as reference.
            QDCMTYPES.ItemUserPickGamma item = (__selectedGammaItemAssumed != null) ? __selectedGammaItemAssumed :
                                              new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);
            
            QDCMTYPES.UserPickGamma Gamma = item.GetUserPickGamma();
            string GFile = item.GetExtensionFileGamma();
            string GFileG = item.GetExtensionFileGammaG();
            string GFileB = item.GetExtensionFileGammaB();
            
            // A built-in gamma gets its table from GCLUTs without rounding; otherwise the item's
            // extension files fill the three arrays; an item with neither only trips the debug
            // assert and plots the zeroed array.
            if (Gamma != QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN)
                entries = new LANROREX.GCLUTs().GetGCLUTEntriesFor(Gamma,QDCMTYPES.GC_ROUNDING.GC_ROUNDING_OFF);
            else if (GFile != null)
            {
                LUT_SIZE = __LUT_SIZE;
                entries = new UInt16[LUT_SIZE];
                entriesG = new UInt16[LUT_SIZE];
                entriesB = new UInt16[LUT_SIZE];
                LANROREX.GCLUTUtils.PopulateGlobalGCLUTMemFromFile(GFile, GFileG, GFileB, entries, 
                    entriesG, entriesB);
            }
            else
            {
                Debug.Assert(false);   // should not happen
            }

            // The first channel is plotted orange under the item's name.
            Series s = new Series();

            PlotChannelFromLUT(entries, s, item.ToString(), true, Color.Orange);

            if (GFile != null && item.IsSeparateRGBExtensionFile())
            {
                // For a separate-RGB extension the first series becomes the red channel, renamed
                // with " - R" and recolored pink, and green and blue series are added after it.
                s.Name = item.ToString() + " - " + "R";
                s.Color = Color.Pink;
                // entries already plotted for R, so Series object does not need to be setup
                PlotChannelFromLUT(entriesG, null, item.ToString() + " - " + "G", true, Color.LightGreen);
                PlotChannelFromLUT(entriesB, null, item.ToString() + " - " + "B", true, Color.LightSkyBlue);
            }
        }

        private void AddSelectedCorrectionsGammaAsReferenceIntoPlot()
        {
            int LUT_SIZE = __LUT_SIZE;
            ushort[] entriesR = new UInt16[LUT_SIZE];
            ushort[] entriesG = new UInt16[LUT_SIZE];
            ushort[] entriesB = new UInt16[LUT_SIZE];

            
            string File = __selectedGammaItemCorrections;
            // The correction name is passed to GammaPathFileFromCore without the PrefixGamma text,
            // once per channel.
            string file = File.Replace(LANROREX.FileNameBldr.PrefixGamma(), "");

            string GFileR = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.RED);
            string GFileG = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.GREEN);
            string GFileB = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.BLUE);

            // If any of the three files is missing, no correction series is added and only the
            // linear reference shows.
            if (System.IO.File.Exists(GFileR) && System.IO.File.Exists(GFileG) &&
                System.IO.File.Exists(GFileB))
            {
                LANROREX.GCLUTUtils.PopulateGlobalGCLUTMemFromFile(GFileR, GFileG, GFileB, entriesR, 
                    entriesG, entriesB);

                PlotChannelFromLUT(entriesR, null, File + " - " + "R", true, Color.Red);
                PlotChannelFromLUT(entriesG, null, File + " - " + "G", true, Color.LimeGreen);
                PlotChannelFromLUT(entriesB, null, File + " - " + "B", true, Color.DeepSkyBlue);
            }
        }


        /// <summary>
        /// Applies one curve through the two-argument overload with generateAll false.
        /// </summary>
        private void UpdateRegistersWithFreedrawCurve(FreedrawContext ctx)
        {
            UpdateRegistersWithFreedrawCurve(ctx, false);
        }

        private void UpdateRegistersWithFreedrawCurve(FreedrawContext ctx, bool generateAll)
        {
            // Sends the apply intent with only the curve id; the wait cursor covers the call.
            WaitCursor();

            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_APPLY_HWLUT";
            intent.SetData("curveId", ctx.freedrawCurveIdString);
            intent.Run();

            NormalCursor();
        }

        private void UpdateRegistersWithFreedrawCurveAllCombinedOrRGB()
        {
            // Used after changes to several curves; it sends the combined curve's id with
            // generateAll true.
            UpdateRegistersWithFreedrawCurve(__freedrawCombinedCtx, true);
        }

        // isFocus true enlarges the chosen series since it will come to the front of the plot
        private void SetFreedrawCurveAppearance(FreedrawContext ctx, bool isFocus, Color colorToApply)
        {
			// List of DataPoints for the currently selected Series
            foreach (DataPoint ctrlPt in ctx.freedrawControlDataPoints)
            {
                // The focused curve shows circles on its control points; the other curves hide
                // theirs.
                ctrlPt.MarkerStyle = (isFocus == false) ? System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None
                                                        : System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Circle;
            }

			// Series
            ctx.freedrawSeries.Color           = colorToApply;
            // Focus also widens the line from 2 to 3 pixels and puts the curve in the legend.
            ctx.freedrawSeries.BorderWidth     = (isFocus == false) ? 2 : 3;
            ctx.freedrawSeries.IsVisibleInLegend = isFocus;
        }
            
        private void SetFreedrawCurveToDisplay()
        {
            // Separate mode hides the combined series and shows all three channels with the
            // checked one highlighted; otherwise only the combined series is shown.
            if (checkBoxFreedrawSeparateRGB.Checked)
            {
                // Hide the combined curve
                __freedrawCombinedCtx.freedrawSeries.Enabled = false;
                __freedrawRedCtx.freedrawSeries.Enabled      = true;
                __freedrawGreenCtx.freedrawSeries.Enabled    = true;
                __freedrawBlueCtx.freedrawSeries.Enabled     = true;

                if (radioButtonFreedrawRed.Checked)
                {
                    // 1. Identify red as the focus curve
                    SetFreedrawCurveAppearance(__freedrawRedCtx, true, Color.Red);
                    SetFreedrawCurveAppearance(__freedrawGreenCtx, false, Color.LimeGreen);
                    SetFreedrawCurveAppearance(__freedrawBlueCtx, false, Color.DeepSkyBlue);
                    // 2. Move red to back of plot
                    __freedrawRedCtx.freedrawChart.Series.Remove(__freedrawRedCtx.freedrawSeries);
                    // Remove then Add puts the focused series last in the chart's series
                    // collection, after the other two.
                    __freedrawRedCtx.freedrawChart.Series.Add(__freedrawRedCtx.freedrawSeries);
                }
                else if (radioButtonFreedrawGreen.Checked)
                {
                    // 1. Identify green as the focus curve
                    SetFreedrawCurveAppearance(__freedrawRedCtx, false, Color.Red);
                    SetFreedrawCurveAppearance(__freedrawGreenCtx, true, Color.LimeGreen);
                    SetFreedrawCurveAppearance(__freedrawBlueCtx, false, Color.DeepSkyBlue);
                    // 2. Move green to back of plot
                    __freedrawGreenCtx.freedrawChart.Series.Remove(__freedrawGreenCtx.freedrawSeries);
                    __freedrawGreenCtx.freedrawChart.Series.Add(__freedrawGreenCtx.freedrawSeries);
                }
                else if (radioButtonFreedrawBlue.Checked)
                {
                    // 1. Identify blue as the focus curve
                    SetFreedrawCurveAppearance(__freedrawRedCtx, false, Color.Red);
                    SetFreedrawCurveAppearance(__freedrawGreenCtx, false, Color.LimeGreen);
                    SetFreedrawCurveAppearance(__freedrawBlueCtx, true, Color.DeepSkyBlue);
                    // 2. Move blue to back of plot
                    __freedrawBlueCtx.freedrawChart.Series.Remove(__freedrawBlueCtx.freedrawSeries);
                    __freedrawBlueCtx.freedrawChart.Series.Add(__freedrawBlueCtx.freedrawSeries);
                }
                else
                {
                    // Reached only if no radio is checked; red starts checked.
                    Debug.Assert(false, "No RGB radio button selected");
                }
            }
            else
            {
                // Only enable the combined curve
                __freedrawCombinedCtx.freedrawSeries.Enabled = true;
                __freedrawRedCtx.freedrawSeries.Enabled      = false;
                __freedrawGreenCtx.freedrawSeries.Enabled    = false;
                __freedrawBlueCtx.freedrawSeries.Enabled     = false;
            }
        }

        #endregion

        #region Form Data Management

        ////////////////////////////////////////////////////////////////////////////////
        // Form Data Management
        ////////////////////////////////////////////////////////////////////////////////

        #endregion
  
        #region Event Handlers

        ////////////////////////////////////////////////////////////////////////////////
        // Event Handlers
        ////////////////////////////////////////////////////////////////////////////////

        #region Freedraw Mode: Mouse Event Handlers

        ////////////////////////////////////////////////////////////////////////////////
        // Freedraw Mode: Mouse Event Handlers
        ////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// The curve being edited: the checked channel in separate RGB mode, else the combined one.
        /// </summary>
        private FreedrawContext GetFocusFreedrawContext()
        {
            if (checkBoxFreedrawSeparateRGB.Checked)
            {
                if (radioButtonFreedrawRed.Checked)   return __freedrawRedCtx;
                if (radioButtonFreedrawGreen.Checked) return __freedrawGreenCtx;
                if (radioButtonFreedrawBlue.Checked)  return __freedrawBlueCtx;
            }
            // Also the fallback in separate mode when no radio is checked.
            return __freedrawCombinedCtx;
        }

        /// <summary>
        /// Left button drags the control point under the mouse, or a new one made on the curve.
        /// Right button removes the control point under the mouse (not the end points) and
        /// applies the curve at once.
        /// </summary>
        private void chartPanelGammaPlot_MouseDown(object sender, MouseEventArgs e)
        {
            // Every mouse handler reads the focus again, so a mode or radio change between events
            // switches the curve being edited.
            FreedrawContext ctx = GetFocusFreedrawContext();
            ChartArea area = ctx.freedrawChart.ChartAreas[0];
            // The Location is boxed into the ValueType field.
            ctx.freedrawMouseDownPoint = e.Location;
            ctx.freedrawMouseMoved = false;

            // Looks for a control point of the focused curve using the 3-pixel X and Y thresholds;
            // null when none is hit.
            DataPoint hitPoint = FreedrawEditing.FindControlPointAt(area, ctx.freedrawControlDataPoints, e.Location,
                                                                    FREEDRAW_POINT_THRESH_BUFFER_X_PIXEL, FREEDRAW_POINT_THRESH_BUFFER_Y_PIXEL);
            if (e.Button == MouseButtons.Right)
            {
                // End points cannot be removed; a right-click on an end point or on empty space
                // does nothing.
                if (hitPoint != null && !FreedrawEditing.IsEndPoint(ctx.freedrawControlDataPoints, hitPoint))
                {
                    // The coordinates are copied before removal, since the point itself leaves the
                    // list.
                    ctx.freedrawDragDataPointRecentActionPosition = new DataPoint(hitPoint.XValue, hitPoint.YValues[0]);
                    ctx.freedrawControlDataPoints.Remove(hitPoint);
                    ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_REMOVE_POINT;
                    // Right-click removal redraws and applies at once, without waiting for
                    // MouseUp.
                    GenerateInterpolatedFreedrawPlot(ctx);
                    UpdateRegistersWithFreedrawCurve(ctx);
                }
                return;
            }
            // Middle and other buttons are ignored.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Cleared so that pressing an existing point and releasing it in place ends as NONE
            // and is not applied.
            ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
            if (hitPoint == null)
            {
                // A miss tries to insert a point on the drawn curve, allowing a vertical distance
                // of 6 pixels and at most 1024 control points; when it returns a point, the curve
                // is redrawn and that point is dragged.
                hitPoint = FreedrawEditing.AddControlPointOnCurve(area, ctx.freedrawControlDataPoints, ctx.freedrawGeneratedDataPoints,
                                                                  e.Location, FREEDRAW_POINT_THRESH_BUFFER_Y_PIXEL * 2, ctx.FREEDRAW_MAX_NUM_CONTROL_POINTS);
                if (hitPoint != null)
                {
                    ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_ADD_POINT;
                    GenerateInterpolatedFreedrawPlot(ctx);
                }
            }
            if (hitPoint != null)
            {
                // A drag starts on both a hit and a new point; the start coordinates are copied so
                // MouseUp can tell whether the point moved.
                ctx.freedrawDragInProgress = true;
                ctx.freedrawDragDataPoint = hitPoint;
                ctx.freedrawDragDataPointRecentActionPosition = new DataPoint(hitPoint.XValue, hitPoint.YValues[0]);
            }
        }

        /// <summary>
        /// Shows the plot coordinates under the mouse and moves a dragged point; the device waits
        /// for the button release.
        /// </summary>
        private void chartPanelGammaPlot_MouseOver(object sender, MouseEventArgs e)
        {
            FreedrawContext ctx = GetFocusFreedrawContext();
            ChartArea area = ctx.freedrawChart.ChartAreas[0];
            // Pixels are converted to plot values on the focus curve's chart area and shown
            // rounded, e.g. values of 511.6 and 240.2 show "x: 512 y: 240".
            double x = area.AxisX.PixelPositionToValue(e.X);
            double y = area.AxisY.PixelPositionToValue(e.Y);
            labelCoordinates.Text = string.Format("x: {0} y: {1}", (int)Math.Round(x), (int)Math.Round(y));

            if (ctx.freedrawDragInProgress)
            {
                ctx.freedrawMouseMoved = true;
                // Moves the dragged point to the mouse value, passing the 0 to 1023 limits for
                // both axes, and redraws on every move; the apply intent waits for MouseUp.
                FreedrawEditing.MoveControlPoint(ctx.freedrawControlDataPoints, ctx.freedrawDragDataPoint, x, y,
                                                 FreedrawContext.FREEDRAW_X_MIN, FreedrawContext.FREEDRAW_X_MAX,
                                                 FreedrawContext.FREEDRAW_Y_MIN, FreedrawContext.FREEDRAW_Y_MAX);
                GenerateInterpolatedFreedrawPlot(ctx);
            }
        }

        /// <summary>
        /// Ends a drag; an added or moved point is applied to the device now.
        /// </summary>
        private void chartPanelGammaPlot_MouseUp(object sender, MouseEventArgs e)
        {
            FreedrawContext ctx = GetFocusFreedrawContext();
            if (ctx.freedrawDragInProgress)
            {
                DataPoint pt = ctx.freedrawDragDataPoint;
                DataPoint start = ctx.freedrawDragDataPointRecentActionPosition;
                // The drag state is cleared first so later moves no longer drag this point.
                ctx.freedrawDragInProgress = false;
                ctx.freedrawDragDataPoint = null;
                // Counts as moved when either coordinate differs from the press position; an added
                // point stays ADD even after it moves.
                if (pt.XValue != start.XValue || pt.YValues[0] != start.YValues[0])
                {
                    if (ctx.freedrawRecentAction != FreedrawRecentAction.FREEDRAW_RECENT_ACTION_ADD_POINT)
                    {
                        ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_MOVE_POINT;
                    }
                }
                // Example: clicking on the curve adds a point, so it is applied even without
                // moving; pressing an existing point and releasing it in place leaves NONE and
                // sends nothing.
                if (ctx.freedrawRecentAction != FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE)
                {
                    UpdateRegistersWithFreedrawCurve(ctx);
                }
            }
        }

        #endregion

        #region Freedraw Mode: Separate RGB Event Handlers

        ////////////////////////////////////////////////////////////////////////////////
        // Freedraw Mode: Separate RGB Event Handlers
        ////////////////////////////////////////////////////////////////////////////////

        private void checkBoxFreedrawSeparateRGB_CheckChanged(object A_0, EventArgs A_1)
        {
            // The radios and the Reset All RGB button are usable only in separate mode.
            if (checkBoxFreedrawSeparateRGB.Checked)
            {
                // Display radio buttons
                radioButtonFreedrawRed.Enabled   = true;
                radioButtonFreedrawGreen.Enabled = true;
                radioButtonFreedrawBlue.Enabled  = true;
                flatButtonResetAllRGBFreedraw.Visible = true;
            }
            else
            {
                // Hode radio buttons
                radioButtonFreedrawRed.Enabled   = false;
                radioButtonFreedrawGreen.Enabled = false;
                radioButtonFreedrawBlue.Enabled  = false;
                flatButtonResetAllRGBFreedraw.Visible = false;
            }

            // Then sends the new mode, swaps the visible series and applies; the load routines
            // rely on this handler for display and apply whenever they change the checkbox.
            SetEnableSeparateRGBMode(checkBoxFreedrawSeparateRGB.Checked);
            SetFreedrawCurveToDisplay();
            UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
        }

        private void radioButtonFreedrawRGB_CheckChanged(object A_0, EventArgs A_1)
        {
            // CheckedChanged fires for the radio losing its check and for the one gaining it, so
            // this runs twice per switch and the last run sets the final appearance.
            SetFreedrawCurveToDisplay();
        }
        #endregion
        #region Form Close Event Handler

        ////////////////////////////////////////////////////////////////////////////////
        // Form Close Event Handler
        ////////////////////////////////////////////////////////////////////////////////

        private void RGBToneAdjustmentFreedrawForm_FormClosing(object __unnamed000, FormClosingEventArgs e)
        {
            // A user close only hides the form, cancels the close and calls the owner back, so the
            // form and its curves survive; closes for other reasons go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Hide();
                e.Cancel = true;
                __ExitFreedrawCB();
            }
        }
        #endregion

        #region Axis Range Controls Event Handlers

        ////////////////////////////////////////////////////////////////////////////////
        // Axis Range Controls Event Handlers
        ////////////////////////////////////////////////////////////////////////////////

        private void numericUpDownZoomXAxisMin_ValueChanged(object A_0, EventArgs A_1)
        {
            int minVal = Convert.ToInt32(numericUpDownZoomXAxisMin.Value);
            // Keeps the X max spinner at least 5 above this one: a min of 100 raises its floor to
            // 105.
            decimal newMaxMin = new decimal(minVal + 5);
            
            numericUpDownZoomXAxisMax.Minimum = newMaxMin;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisX.Minimum = minVal;
            decimal maxVal = numericUpDownZoomXAxisMax.Value;
            // The label interval spans the visible range, e.g. 100 to 1023 gives 923, matching the
            // 1023 used for the full 0 to 1023 range.
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisX.LabelStyle.Interval =
                Convert.ToInt32(maxVal) - minVal;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisX.MajorGrid.IntervalOffset = -minVal;
        }

        private void numericUpDownZoomXAxisMax_ValueChanged(object A_0, EventArgs A_1)
        {
            int maxVal = Convert.ToInt32(numericUpDownZoomXAxisMax.Value);
            // Keeps the X min spinner at least 5 below this one: a max of 500 lowers its ceiling
            // to 495.
            decimal newMinMax = new decimal(maxVal - 5);
            
            numericUpDownZoomXAxisMin.Maximum = newMinMax;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisX.Maximum = maxVal;
            decimal minVal = numericUpDownZoomXAxisMin.Value;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisX.LabelStyle.Interval =
                maxVal - Convert.ToInt32(minVal);
        }

        private void numericUpDownZoomYAxisMin_ValueChanged(object A_0, EventArgs A_1)
        {
            int minVal = Convert.ToInt32(numericUpDownZoomYAxisMin.Value);
            // The same 5-unit gap for Y: a min of 200 sets the Y max spinner's floor to 205.
            decimal newMaxMin = new decimal(minVal + 5);

            numericUpDownZoomYAxisMax.Minimum = newMaxMin;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisY.Minimum = minVal;
            decimal maxVal = numericUpDownZoomYAxisMax.Value;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisY.LabelStyle.Interval =
                Convert.ToInt32(maxVal) - minVal;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisY.MajorGrid.IntervalOffset = -minVal;
        }

        private void numericUpDownZoomYAxisMax_ValueChanged(object A_0, EventArgs A_1)
        {
            int maxVal = Convert.ToInt32(numericUpDownZoomYAxisMax.Value);
            // A Y max of 800 lowers the Y min spinner's ceiling to 795.
            decimal newMinMax = new decimal(maxVal - 5);

            numericUpDownZoomYAxisMin.Maximum = newMinMax;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisY.Maximum = maxVal;
            decimal minVal = numericUpDownZoomYAxisMin.Value;
            chartPanelGammaPlot.ChartAreas["ChartArea1"].AxisY.LabelStyle.Interval =
                maxVal - Convert.ToInt32(minVal);
        }

        #endregion

        #region Linear Interp. Enable Event Handlers

        private void LoadControlPointsForInitialFreedrawPlot()
        {
            // Starts true, which the corrections branch relies on: corrections always end in
            // separate RGB mode.
            bool isSeparateRGB = true;
            // A saved control points file wins; the branches below run only without one.
            if (!ResetFreedrawPlotWithSavedControlPoints())
            {
                // Assumed mode covers a built-in gamma or an extension file; an item that is
                // neither leaves the curves as fetched at startup and applies nothing here.
                if (!__isCorrectionsGammaMode)
                {
                    // This needs a non-null assumed gamma item, unlike the reference and
                    // starting-curve loaders, which fall back to linear.
                    if (__selectedGammaItemAssumed.GetUserPickGamma() != QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN)
                    {
                        // Default linear (none) checkboxes for built-in gammas
                        checkBoxLinearInterpCombined.Checked = false;
                        // At construction the boxes are still unchecked, so these assignments fire
                        // no handlers and the contexts are set directly.
                        checkBoxLinearInterpRed.Checked      = false;
                        checkBoxLinearInterpGreen.Checked    = false;
                        checkBoxLinearInterpBlue.Checked     = false;
                        __freedrawCombinedCtx.linearModeOn = false;
                        __freedrawRedCtx.linearModeOn = false;
                        __freedrawGreenCtx.linearModeOn = false;
                        __freedrawBlueCtx.linearModeOn = false;
                        // Built-in gammas start every curve from the evenly spaced default points
                        // rather than from the gamma table, and all four are applied with one
                        // intent.
                        ResetFreedrawPlot(__freedrawCombinedCtx);
                        ResetFreedrawPlot(__freedrawRedCtx);
                        ResetFreedrawPlot(__freedrawGreenCtx);
                        ResetFreedrawPlot(__freedrawBlueCtx);
                        UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
                    }
                    else if (__selectedGammaItemAssumed.GetExtensionFileGamma() != null)
                    {
                        // Default linear (all) checkboxes for new gammas
                        checkBoxLinearInterpCombined.Checked = true;
                        checkBoxLinearInterpRed.Checked = true;
                        checkBoxLinearInterpGreen.Checked = true;
                        checkBoxLinearInterpBlue.Checked = true;
                        __freedrawCombinedCtx.linearModeOn = true;
                        __freedrawRedCtx.linearModeOn = true;
                        __freedrawGreenCtx.linearModeOn = true;
                        __freedrawBlueCtx.linearModeOn = true;

                        // Extension gammas instead seed the curves from their table, with linear
                        // interpolation on for every curve.
                        ResetFreedrawPlotWithSelectedAssumedGammaAsStartingCurve();

                        // The same checkbox pattern as in buttonResetFreedrawToReference_Click
                        // decides whether the curves are shown and applied here or by the checkbox
                        // handler.
                        isSeparateRGB = __selectedGammaItemAssumed.IsSeparateRGBExtensionFile();
                        if (checkBoxFreedrawSeparateRGB.Checked == isSeparateRGB)
                        {
                            SetFreedrawCurveToDisplay();
                            UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
                        }
                        else
                        {
                            checkBoxFreedrawSeparateRGB.Checked = isSeparateRGB;
                        }

                    }
                }
                else
                {
                        // Default linear (all) checkboxes for new gammas
                        checkBoxLinearInterpCombined.Checked = true;
                        checkBoxLinearInterpRed.Checked = true;
                        checkBoxLinearInterpGreen.Checked = true;
                        checkBoxLinearInterpBlue.Checked = true;
                        __freedrawCombinedCtx.linearModeOn = true;
                        __freedrawRedCtx.linearModeOn = true;
                        __freedrawGreenCtx.linearModeOn = true;
                        __freedrawBlueCtx.linearModeOn = true;
                        // Corrections seed all four curves from the three channel files and then
                        // force separate mode on.
                        ResetFreedrawPlotWithSelectedCorrectionsGammaAsStartingCurve();
                        if (checkBoxFreedrawSeparateRGB.Checked == isSeparateRGB)
                        {
                            SetFreedrawCurveToDisplay();
                            UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
                        }
                        else
                        {
                            checkBoxFreedrawSeparateRGB.Checked = true;
                        }
                }
            }
        }

        /// <summary>
        /// Restores the four curves, their linear modes and the separate RGB mode from the control
        /// points file saved beside the selected gamma (the extension's or correction's name with
        /// ".xml"), then shows and applies them. False when the gamma has no such file or it cannot
        /// be read.
        /// </summary>
        private bool ResetFreedrawPlotWithSavedControlPoints()
        {
            string controlPointsFileName;
            if (__isCorrectionsGammaMode)
            {
                // The name and ".xml" are joined to the folder with a backslash.
                controlPointsFileName = __correctionFolder + "\\" + __selectedGammaItemCorrections + ".xml";
            }
            else if (__selectedGammaItemAssumed != null && __selectedGammaItemAssumed.GetExtensionFileGamma() != null)
            {
                controlPointsFileName = __extensionsFolder + "\\" + __selectedGammaItemAssumed.ToString() + ".xml";
            }
            else
            {
                return false;
            }
            // A missing file returns false before any intent runs, leaving the curves unchanged.
            if (!File.Exists(controlPointsFileName))
            {
                return false;
            }

            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE";
            intent.SetData("controlPointsFileName", controlPointsFileName);
            intent.Run();
            // A failed restore also returns false, and the callers then fall back to the gamma
            // table.
            if (!intent.GetData<bool>("success", false))
            {
                return false;
            }

            // The boxes follow the file; a box that changes pushes its mode and curve itself.
            checkBoxLinearInterpCombined.Checked = intent.GetData<bool>("linearModeOnForCombined", false);
            checkBoxLinearInterpRed.Checked      = intent.GetData<bool>("linearModeOnForRed", false);
            checkBoxLinearInterpGreen.Checked    = intent.GetData<bool>("linearModeOnForGreen", false);
            checkBoxLinearInterpBlue.Checked     = intent.GetData<bool>("linearModeOnForBlue", false);
            // Set directly as well, because a box whose value did not change fires no handler.
            __freedrawCombinedCtx.linearModeOn = checkBoxLinearInterpCombined.Checked;
            __freedrawRedCtx.linearModeOn      = checkBoxLinearInterpRed.Checked;
            __freedrawGreenCtx.linearModeOn    = checkBoxLinearInterpGreen.Checked;
            __freedrawBlueCtx.linearModeOn     = checkBoxLinearInterpBlue.Checked;

            foreach (FreedrawContext ctx in new FreedrawContext[] { __freedrawCombinedCtx, __freedrawRedCtx, __freedrawGreenCtx, __freedrawBlueCtx })
            {
                // Copies each restored generated list into its series without a refresh intent and
                // restyles the control markers to the white-bordered size 6 circles of the default
                // points.
                LoadInterpolatedPointsIntoPlot(ctx);
                SetControlPointListMarkerProperties(ctx, Color.White, MarkerStyle.Circle, 6);
            }

            bool isSeparateRGB = intent.GetData<bool>("separateRGBEnabled", false);
            if (checkBoxFreedrawSeparateRGB.Checked == isSeparateRGB)
            {
                SetFreedrawCurveToDisplay();
                UpdateRegistersWithFreedrawCurveAllCombinedOrRGB();
            }
            else
            {
                checkBoxFreedrawSeparateRGB.Checked = isSeparateRGB;
            }
            return true;
        }

        private void LoadInterpolatedPointsIntoPlot(FreedrawContext ctx)
        {
            // The same copy as GenerateInterpolatedFreedrawPlot, but with no refresh intent and no
            // repaint.
            ctx.freedrawSeries.Points.Clear();
            foreach (DataPoint ctrlPt in ctx.freedrawGeneratedDataPoints)
            {
                ctx.freedrawSeries.Points.Add(ctrlPt);
            }
        }



        /// <summary>
        /// Turns a LUT into control points, one per entry with x = index and y = value, keeping
        /// only points inside 0 to 1023 on both axes; a 1024-entry table within range gives 1024
        /// points, the cap MouseDown uses.
        /// </summary>
        private void LoadControlPointsCreatedFromGammaLUT(FreedrawContext ctx, ushort[] vals)
        {
            double x;
            double xMin = FreedrawContext.FREEDRAW_X_MIN;
            double xMax = FreedrawContext.FREEDRAW_X_MAX;
            double y;
            double yMin = FreedrawContext.FREEDRAW_Y_MIN;
            double yMax = FreedrawContext.FREEDRAW_Y_MAX;

            // Clears the handler's list in place.
            ctx.freedrawControlDataPoints.Clear();

            for (int Pos = 0; Pos < __LUT_SIZE; ++Pos)
            {
                x = Pos;
                y = vals[Pos];

                // Remove "midpoint" if applicable
                DataPoint existing = ctx.freedrawControlDataPoints.GetMidpoint(x);
                if (existing != null)
                {
                    ctx.freedrawControlDataPoints.Remove(existing);
                }

                DataPoint cc = CreateStyledControlPointForCustomImport(x, y);
                // An out-of-range entry, e.g. y = 1100, or x ≥ 1024 from a table longer than 1024,
                // is not added.
                if (x >= xMin && x <= xMax && y >= yMin && y <= yMax)
                {
                    ctx.freedrawControlDataPoints.Add(cc);
                }
            }

            // Guarantees end points: (0,0) and (1023,1023) are appended when GetMidpoint finds
            // nothing at x = 0 or x = 1023, for example when the first table value was above 1023.
            if (null == ctx.freedrawControlDataPoints.GetMidpoint(xMin))
            {
                var initPt = CreateStyledControlPointForCustomImport(xMin, yMin);
                ctx.freedrawControlDataPoints.Add(initPt);
            }
            if (null == ctx.freedrawControlDataPoints.GetMidpoint(xMax))
            {
                var finalPt = CreateStyledControlPointForCustomImport(xMax, yMax);
                ctx.freedrawControlDataPoints.Add(finalPt);
            }
        }




        /// <summary>
        /// Seeds the curves from the assumed gamma table, using a linear item when none is
        /// selected, and redraws all four; it sends no apply intent, so callers apply afterwards.
        /// </summary>
        private void ResetFreedrawPlotWithSelectedAssumedGammaAsStartingCurve()
        {
            ushort[] entries;

            int LUT_SIZE = __LUT_SIZE;
            entries = new UInt16[LUT_SIZE];
            ushort[] entriesG = new UInt16[LUT_SIZE];
            ushort[] entriesB = new UInt16[LUT_SIZE];

            QDCMTYPES.ItemUserPickGamma item = (__selectedGammaItemAssumed != null) ? __selectedGammaItemAssumed :
                                              new QDCMTYPES.ItemUserPickGamma(QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR);

            QDCMTYPES.UserPickGamma Gamma = item.GetUserPickGamma();
            string GFile = item.GetExtensionFileGamma();
            string GFileG = item.GetExtensionFileGammaG();
            string GFileB = item.GetExtensionFileGammaB();

            if (Gamma != QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN)
                entries = new LANROREX.GCLUTs().GetGCLUTEntriesFor(Gamma,QDCMTYPES.GC_ROUNDING.GC_ROUNDING_OFF);
            else if (GFile != null)
            {
                LUT_SIZE = __LUT_SIZE;
                entries = new UInt16[LUT_SIZE];
                entriesG = new UInt16[LUT_SIZE];
                entriesB = new UInt16[LUT_SIZE];
                LANROREX.GCLUTUtils.PopulateGlobalGCLUTMemFromFile(GFile, GFileG, GFileB, entries,
                    entriesG, entriesB);
            }
            else
            {
                Debug.Assert(false);    // should not happen
            }

            // Combined curve always gets the loaded gamma regardless of mode
            LoadControlPointsCreatedFromGammaLUT(__freedrawCombinedCtx, entries);
            
            // Depending on the mode, RGB curves may get different gamma LUTs
            if (GFile != null && item.IsSeparateRGBExtensionFile())
            {
                // Only a separate-RGB extension gives the channels their own tables; otherwise R,
                // G and B keep their current control points but are still redrawn below.
                LoadControlPointsCreatedFromGammaLUT(__freedrawRedCtx, entries);
                LoadControlPointsCreatedFromGammaLUT(__freedrawGreenCtx, entriesG);
                LoadControlPointsCreatedFromGammaLUT(__freedrawBlueCtx, entriesB);
            }

            GenerateInterpolatedFreedrawPlot(__freedrawCombinedCtx);

            GenerateInterpolatedFreedrawPlot(__freedrawRedCtx);

            GenerateInterpolatedFreedrawPlot(__freedrawGreenCtx);

            GenerateInterpolatedFreedrawPlot(__freedrawBlueCtx);

        }

        /// <summary>
        /// Seeds the combined curve from the red channel file and each channel from its own file;
        /// with any file missing nothing changes and nothing is redrawn.
        /// </summary>
        private void ResetFreedrawPlotWithSelectedCorrectionsGammaAsStartingCurve()
        {
            string File, file;

            int LUT_SIZE = __LUT_SIZE;
            ushort[] entriesR = new UInt16[LUT_SIZE];
            ushort[] entriesG = new UInt16[LUT_SIZE];
            ushort[] entriesB = new UInt16[LUT_SIZE];

            File = __selectedGammaItemCorrections;
            file = File.Replace(LANROREX.FileNameBldr.PrefixGamma(), "");

            string GFileR = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.RED);
            string GFileG = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.GREEN);
            string GFileB = LANROREX.PathFileBldr.GammaPathFileFromCore(__correctionFolder, file, QDCMTYPES.ColorChannel.BLUE);

            if (System.IO.File.Exists(GFileR) && System.IO.File.Exists(GFileG) &&
                System.IO.File.Exists(GFileB))
            {
                LANROREX.GCLUTUtils.PopulateGlobalGCLUTMemFromFile(GFileR, GFileG, GFileB, entriesR, entriesG, entriesB);
                LoadControlPointsCreatedFromGammaLUT(__freedrawCombinedCtx, entriesR);
                LoadControlPointsCreatedFromGammaLUT(__freedrawRedCtx, entriesR);
                LoadControlPointsCreatedFromGammaLUT(__freedrawGreenCtx, entriesG);
                LoadControlPointsCreatedFromGammaLUT(__freedrawBlueCtx, entriesB);
                GenerateInterpolatedFreedrawPlot(__freedrawCombinedCtx);
                GenerateInterpolatedFreedrawPlot(__freedrawRedCtx);
                GenerateInterpolatedFreedrawPlot(__freedrawGreenCtx);
                GenerateInterpolatedFreedrawPlot(__freedrawBlueCtx);
            }
        }

        /// <summary>
        /// The same marker style as DefaultControlPoints: a circle of size 6 with a white border.
        /// </summary>
        private DataPoint CreateStyledControlPoint(double x, double y)
        {
            DataPoint cc = new DataPoint(x, y);
            cc.MarkerSize = 6;
            cc.MarkerStyle = MarkerStyle.Circle;
            cc.MarkerBorderColor = Color.White;
            return cc;
        }

        /// <summary>
        /// Imported points get a smaller size 5 circle with no border color set;
        /// SetControlPointListMarkerProperties can restyle them later.
        /// </summary>
        private DataPoint CreateStyledControlPointForCustomImport(double x, double y)
        {
            DataPoint cc = new DataPoint(x, y);
            cc.MarkerSize = 5;
            cc.MarkerStyle = MarkerStyle.Circle;
            return cc;
        }

        // Linear Interp. Enable
        private void checkBoxLinearInterpCombined_CheckChanged(object A_0, EventArgs A_1)
        {
            // Each linear box sends its curve's mode, redraws and applies that curve whether or
            // not it is currently displayed.
            SetLinearModeOn(__freedrawCombinedCtx, checkBoxLinearInterpCombined.Checked);
            GenerateInterpolatedFreedrawPlot(__freedrawCombinedCtx);
            UpdateRegistersWithFreedrawCurve(__freedrawCombinedCtx);
        }

        private void checkBoxLinearInterpRed_CheckChanged(object A_0, EventArgs A_1)
        {
            SetLinearModeOn(__freedrawRedCtx, checkBoxLinearInterpRed.Checked);
            GenerateInterpolatedFreedrawPlot(__freedrawRedCtx);
            UpdateRegistersWithFreedrawCurve(__freedrawRedCtx);
        }

        private void checkBoxLinearInterpGreen_CheckChanged(object A_0, EventArgs A_1)
        {
            SetLinearModeOn(__freedrawGreenCtx, checkBoxLinearInterpGreen.Checked);
            GenerateInterpolatedFreedrawPlot(__freedrawGreenCtx);
            UpdateRegistersWithFreedrawCurve(__freedrawGreenCtx);
        }

        private void checkBoxLinearInterpBlue_CheckChanged(object A_0, EventArgs A_1)
        {
            SetLinearModeOn(__freedrawBlueCtx, checkBoxLinearInterpBlue.Checked);
            GenerateInterpolatedFreedrawPlot(__freedrawBlueCtx);
            UpdateRegistersWithFreedrawCurve(__freedrawBlueCtx);
        }

        private List<DataPoint> GetFreedrawControlDataPoints(String curveId)
        {
            // Runs the list intent without data and picks the list for curveId from its result; an
            // intent error, an unknown id or a missing list each gives a new empty list.
            Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_GET_CONTROL_POINT_LISTS";            
            intent.Run();
            if ((int)intent.Status == (int)IntentStatus.Error)
            {
                List<DataPoint> emptyList = new List<DataPoint>();
                return emptyList;  
            }

            List<DataPoint> freedrawControlDataPoints;
            if (curveId == "Combined")
            {
                freedrawControlDataPoints = intent.GetData("combined_control_points") as List<DataPoint>;
            }
            else if (curveId == "R")
            {
                freedrawControlDataPoints = intent.GetData("red_control_points") as List<DataPoint>;
            }
            else if (curveId == "G")
            {
                freedrawControlDataPoints = intent.GetData("green_control_points") as List<DataPoint>;
            }
            else if (curveId == "B")
            {
                freedrawControlDataPoints = intent.GetData("blue_control_points") as List<DataPoint>;
            }
            else
            {
                Debug.Assert(false, "GetFreedrawControlDataPoints: Coding error, Unknown curveId");
                freedrawControlDataPoints = new List<DataPoint>();
            }

            // A value that is absent or not a List<DataPoint> becomes a new empty list that the
            // handler does not hold, and a debug log line is written.
            if (null == freedrawControlDataPoints)
            {
                freedrawControlDataPoints = new List<DataPoint>();
                LOG.Debug("Panel GC RGB Tone Adjustment Form", "GetFreedrawControlDataPoints: " + "System/coding error, DataPoint list was null");
            }

            return freedrawControlDataPoints;
        }

        private List<DataPoint> GetFreedrawGeneratedDataPoints(String curveId)
        {
			// The same lookup for the generated lists, under the keys combined_points, red_points,
			// green_points and blue_points.
			Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS";
			intent.Run();
            if ((int)intent.Status == (int)IntentStatus.Error)
            {
                List<DataPoint> emptyList = new List<DataPoint>();
                return emptyList;
            }

            List<DataPoint> freedrawGeneratedDataPoints;
            if (curveId == "Combined")
            {
                freedrawGeneratedDataPoints = intent.GetData("combined_points") as List<DataPoint>;
            }
            else if (curveId == "R")
            {
                freedrawGeneratedDataPoints = intent.GetData("red_points") as List<DataPoint>;
            }
            else if (curveId == "G")
            {
                freedrawGeneratedDataPoints = intent.GetData("green_points") as List<DataPoint>;
            }
            else if (curveId == "B")
            {
                freedrawGeneratedDataPoints = intent.GetData("blue_points") as List<DataPoint>;
            }
            else
            {
                Debug.Assert(false, "GetFreedrawGeneratedDataPoints: Coding error, Unknown curveId");
                freedrawGeneratedDataPoints = new List<DataPoint>();
            }

            if (null == freedrawGeneratedDataPoints)
            {
                freedrawGeneratedDataPoints = new List<DataPoint>();
                LOG.Debug("Panel GC RGB Tone Adjustment Form", "GetFreedrawGeneratedDataPoints: " + "System/coding error, DataPoint list was null");
            }

            return freedrawGeneratedDataPoints;
        }

        private void SetDebugApplyConstraint(bool enable)
        {
			// Sends the flag only; the callers redraw when needed.
			Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT";            
            intent.SetData("enable", enable);
            intent.Run();
		}

        private void SetEnableSeparateRGBMode(bool enable)
        {
			// Sends the mode only; SetFreedrawCurveToDisplay handles the series.
			Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_SET_ENABLE_SEPARATE_RGB_MODE";
            intent.SetData("enable", enable);
			intent.Run();
		}

        private void SetLinearModeOn(FreedrawContext ctx, bool linearModeOn)
        {
			// Sends the mode for one curve with flag "force", then records it in the context;
			// nothing is redrawn or applied here.
			Intent intent = new Intent();
            intent.Action = "PGC_FREEDRAW_SET_LINEAR_MODE";
            intent.SetData("flag", "force");
            intent.SetData("curveId", ctx.freedrawCurveIdString);
            intent.SetData("enable", linearModeOn);
			intent.Run();
            ctx.linearModeOn = linearModeOn;
		}

        private void SetControlPointListMarkerProperties(FreedrawContext ctx, Color markerBorderColor, MarkerStyle style, int markerSize)
        {
            // Restyles every control point of one curve.
            foreach (DataPoint ctrlPt in ctx.freedrawControlDataPoints)
            {
                ctrlPt.MarkerBorderColor = markerBorderColor;
                ctrlPt.MarkerStyle = style;
                ctrlPt.MarkerSize = markerSize;
            }
        }

        #endregion

        #region Utility

        /// <summary>
        /// Null before any successful save; after an extension save it is the typed name, after a
        /// correction save the handler's formatted name.
        /// </summary>
        public String GetMostRecentSavedCurveName()
        {
            return __mostRecentSavedCurveName;
        }

        #endregion

        #endregion
    }
}
