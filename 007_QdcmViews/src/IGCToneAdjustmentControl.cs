/*
 * A user control for editing a tone-adjustment curve on a chart whose X and Y axes both run from 0
 * to 4095. The editable control points and the interpolated curve points live in one shared
 * FreedrawContext; the control asks for recomputation, device updates, file save and restore
 * through Intent actions and copies the resulting points into the chart series. The user edits
 * with the mouse (add, drag, remove, zoom box, wheel zoom), with the arrow keys, or through the
 * selected-point number boxes. Each committed edit is sent to the device and then recorded as a
 * snapshot at the top of the undo list. A single boolean guard silences the undo list, linear-mode
 * and number-box handlers while code itself sets those controls. The curve and the undo history
 * are written to and read from XML settings.
 */
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using static QdcmViews.WorkflowViewSettings;

namespace QdcmViews
{
	public partial class IGCToneAdjustmentControl : UserControl, IWorkflowView
	{
		// --- Constants

		private static double FREEDRAW_POINT_THRESH_BUFFER_X_PIXEL = 3;  // For mouse picking the control point for editing
		private static double FREEDRAW_POINT_THRESH_BUFFER_Y_PIXEL = 3;  // For mouse picking the control point for editing

		// --- Controls

		private Label labelTitle;
		private Label label1;
		private TextBox textBoxToneAdjustmentDescription;
		private Panel panelTitle;
		private Panel panelControls;
		private Chart chartIGCToneAdjustmentPlot;
		private FlatButton flatButtonSaveFreedraw;
		private FlatButton flatButtonResetFreedraw;
		private GroupBox groupBoxOptions;
		private CheckBox checkBoxLinearInterp;
		private GroupBox groupBoxZoomAxis;
		private Label labelZoomYTo;
		private NumericUpDown numericUpDownZoomYAxisMax;
		private Label labeZoomXTo;
		private Label labelZoomX;
		private NumericUpDown numericUpDownZoomYAxisMin;
		private NumericUpDown numericUpDownZoomXAxisMin;
		private Label labelZoomY;
		private NumericUpDown numericUpDownZoomXAxisMax;
		private Label labelCoordinates;
		private Label labelFreedrawHelp;
		private Label labelFreedrawPointsOnReset;
		private NumericUpDown numericUpDownFreedrawPointsOnReset;
		private CheckBox checkBoxDebugShowControlPoints;
		private CheckBox checkBoxDebugFreedrawApplyConstraint;
		private Panel panel1;
		private FlatButton flatButtonLoadFreedraw;
		private ListBox listBoxUndoList;
		private ToolTip toolTip;
		private Label labelUndoHistory;
		private Label labelSelectedControlPointY;
		private NumericUpDown numericUpDownSelectedControlPointY;
		private Label labelSelectedControlPointX;
		private NumericUpDown numericUpDownSelectedControlPointX;
		private GroupBox groupBoxSelectedControlPoint;
		private FlatButton flatButtonResetZoom;
		/// <summary>
		/// Container that owns the tooltip; DestroyWindowsResources disposes it when the control is
		/// disposed.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// --- State

		private string __displayFolder;
		/// <summary>
		/// Set to 4096 in InitializeUIControls, which is one more than FREEDRAW_X_MAX, so there is
		/// one slot per integer X from 0 to 4095.
		/// </summary>
		private int __LUT_SIZE;
		/// <summary>
		/// Guard flag for programmatic control updates: while it is true, the undo list,
		/// linear-interp check box and selected-point number box handlers return at once instead of
		/// acting on the change.
		/// </summary>
		private bool __controlSettingTransactionInProgress;
		/// <summary>
		/// Full path of the last control-point file loaded successfully; it is added to the name of
		/// the undo entry for that load.
		/// </summary>
		private string __mostRecentLoadedFile;
		/// <summary>
		/// Starting folder for the load and save dialogs; it starts as the display folder and then
		/// follows the folder of the last file chosen in either dialog.
		/// </summary>
		private string __mostRecentSaveLoadFolder;
		/// <summary>
		/// Number for the next undo entry's name ("Curve N"); it starts at 1, goes up by one after
		/// each entry, and is saved and restored with the settings.
		/// </summary>
		private uint __undoCount;
		/// <summary>
		/// Undo list row under the mouse, or -1 for none; the tooltip is rebuilt only when this
		/// changes.
		/// </summary>
		private int __undoListHoveredIndex;
		/// <summary>
		/// Set when an arrow key has moved the selected point; KeyUp clears it and only then
		/// updates the device and the undo list.
		/// </summary>
		private bool __updateSelectedPointPositionByKeyboardInProgress;
		/// <summary>
		/// Boxed System.Drawing.Point where a zoom-box drag began, or null when no zoom box is in
		/// progress.
		/// </summary>
		private ValueType __zoomStartPoint;
		/// <summary>
		/// Boxed current corner of the zoom box; stays null until the mouse moves after the press,
		/// so a plain click draws and zooms nothing.
		/// </summary>
		private ValueType __zoomEndPoint;
		/// <summary>
		/// When true, the next chart paint shows the help popup once and clears the flag.
		/// </summary>
		private bool __showHelpInfo;
		/// <summary>
		/// How near (in pixels) the mouse must be to a control point or the curve to pick it.
		/// </summary>
		private const int FREEDRAW_HIT_PIXELS = 6;
		/// <summary>
		/// The one editing context shared by every handler; InitializeFreedrawPlot replaces it with
		/// a new instance.
		/// </summary>
		private FreedrawContext __freedrawCtx;
		/// <summary>
		/// Backing fields for AllowNext and AllowBack; the constructor sets them directly, so no
		/// enable or disable action is sent at construction.
		/// </summary>
		protected bool mAllowNext;
		protected bool mAllowBack;

		// ---

		public IGCToneAdjustmentControl()
		{
			// -1 means no undo list row is hovered yet.
			__undoListHoveredIndex = -1;
			__showHelpInfo = false;
			// The flag becomes true only after every setup step has finished; if any step throws,
			// the finally block disposes the base control before the exception leaves the
			// constructor.
			bool destroyWindowsOnConstructorException = false;
			try
			{
				InitializeComponent();
				IntPtr handle = this.Handle;   // Force a handle creation within the call stack

				mAllowNext = true;
				mAllowBack = true;
				// After this call HandleNotification receives the frame notifications for this
				// control.
				FrameNotifier.Subscribe(HandleNotification, this);
				__controlSettingTransactionInProgress = false;
				// This runs the full curve setup, so constructing the control already fetches the
				// default curve and sends it to the device.
				InitializeUIControls();

				destroyWindowsOnConstructorException = true;
			}
			finally
			{
				if (!destroyWindowsOnConstructorException)
				{
					// If an exception occurs in the constructor, ensure that we dispose any windows forms resources.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Called only from Dispose(true); disposing components disposes the tooltip registered
		/// with it.
		/// </summary>
		private void DestroyWindowsResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		/// <summary>
		/// Designer layout: builds the title, chart and control panels, wires every mouse, key and
		/// value-change handler except MouseWheel, and fixes the initial axis range of 0 to 4095 on
		/// both axes. The Y zoom minimum's limit of 255 set here is replaced later in
		/// InitializeFreedrawPlot.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			this.labelTitle = new Label();
			this.textBoxToneAdjustmentDescription = new TextBox();
			this.panelTitle = new Panel();
			this.labelFreedrawHelp = new Label();
			this.panelControls = new Panel();
			this.groupBoxSelectedControlPoint = new GroupBox();
			this.labelSelectedControlPointX = new Label();
			this.labelSelectedControlPointY = new Label();
			this.numericUpDownSelectedControlPointX = new NumericUpDown();
			this.numericUpDownSelectedControlPointY = new NumericUpDown();
			this.labelUndoHistory = new Label();
			this.listBoxUndoList = new ListBox();
			this.flatButtonLoadFreedraw = new FlatButton();
			this.flatButtonSaveFreedraw = new FlatButton();
			this.flatButtonResetFreedraw = new FlatButton();
			this.groupBoxOptions = new GroupBox();
			this.numericUpDownFreedrawPointsOnReset = new NumericUpDown();
			this.checkBoxLinearInterp = new CheckBox();
			this.labelFreedrawPointsOnReset = new Label();
			this.groupBoxZoomAxis = new GroupBox();
			this.flatButtonResetZoom = new FlatButton();
			this.labelZoomYTo = new Label();
			this.numericUpDownZoomYAxisMax = new NumericUpDown();
			this.labeZoomXTo = new Label();
			this.labelZoomX = new Label();
			this.numericUpDownZoomYAxisMin = new NumericUpDown();
			this.numericUpDownZoomXAxisMin = new NumericUpDown();
			this.labelZoomY = new Label();
			this.numericUpDownZoomXAxisMax = new NumericUpDown();
			this.labelCoordinates = new Label();
			this.checkBoxDebugShowControlPoints = new CheckBox();
			this.checkBoxDebugFreedrawApplyConstraint = new CheckBox();
			this.chartIGCToneAdjustmentPlot = new Chart();
			this.panel1 = new Panel();
			this.toolTip = new ToolTip(this.components);
			this.panelTitle.SuspendLayout();
			this.panelControls.SuspendLayout();
			this.groupBoxSelectedControlPoint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedControlPointX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedControlPointY)).BeginInit();
			this.groupBoxOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreedrawPointsOnReset)).BeginInit();
			this.groupBoxZoomAxis.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartIGCToneAdjustmentPlot)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Location = new System.Drawing.Point(14, 9);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(210, 58);
			this.labelTitle.TabIndex = 255;
			this.labelTitle.Text = "Content Gamma\r\nTone Adjustment";
			// 
			// textBoxToneAdjustmentDescription
			// 
			this.textBoxToneAdjustmentDescription.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			this.textBoxToneAdjustmentDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxToneAdjustmentDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxToneAdjustmentDescription.ForeColor = System.Drawing.Color.White;
			this.textBoxToneAdjustmentDescription.Location = new System.Drawing.Point(259, 19);
			this.textBoxToneAdjustmentDescription.Multiline = true;
			this.textBoxToneAdjustmentDescription.Name = "textBoxToneAdjustmentDescription";
			this.textBoxToneAdjustmentDescription.Size = new System.Drawing.Size(325, 49);
			this.textBoxToneAdjustmentDescription.TabIndex = 267;
			this.textBoxToneAdjustmentDescription.Text = "Adjust the curve to create a Tone Adjustment that is applied on top of the Content Gamma.";
			// 
			// panelTitle
			// 
			this.panelTitle.Controls.Add(this.labelTitle);
			this.panelTitle.Controls.Add(this.textBoxToneAdjustmentDescription);
			this.panelTitle.Controls.Add(this.labelFreedrawHelp);
			this.panelTitle.Dock = DockStyle.Top;
			this.panelTitle.Location = new System.Drawing.Point(0, 0);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new System.Drawing.Size(950, 74);
			this.panelTitle.TabIndex = 268;
			// 
			// labelFreedrawHelp
			// 
			this.labelFreedrawHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.labelFreedrawHelp.AutoSize = true;
			this.labelFreedrawHelp.ForeColor = System.Drawing.Color.White;
			this.labelFreedrawHelp.Location = new System.Drawing.Point(695, 14);
			this.labelFreedrawHelp.Name = "labelFreedrawHelp";
			this.labelFreedrawHelp.Size = new System.Drawing.Size(240, 52);
			this.labelFreedrawHelp.TabIndex = 256;
			this.labelFreedrawHelp.Text = "• Left-click on the curve to create a control point.\r\n• Drag a control point to shape the curve.\r\n• Right-click on a control point to remove it.\r\n   (Click here for more help)";
			this.labelFreedrawHelp.Click += new EventHandler(this.labelFreedrawHelp_Click);
			// 
			// panelControls
			// 
			this.panelControls.Controls.Add(this.groupBoxSelectedControlPoint);
			this.panelControls.Controls.Add(this.labelUndoHistory);
			this.panelControls.Controls.Add(this.listBoxUndoList);
			this.panelControls.Controls.Add(this.flatButtonLoadFreedraw);
			this.panelControls.Controls.Add(this.flatButtonSaveFreedraw);
			this.panelControls.Controls.Add(this.flatButtonResetFreedraw);
			this.panelControls.Controls.Add(this.groupBoxOptions);
			this.panelControls.Controls.Add(this.groupBoxZoomAxis);
			this.panelControls.Controls.Add(this.labelCoordinates);
			this.panelControls.Controls.Add(this.checkBoxDebugShowControlPoints);
			this.panelControls.Controls.Add(this.checkBoxDebugFreedrawApplyConstraint);
			this.panelControls.Dock = DockStyle.Right;
			this.panelControls.Location = new System.Drawing.Point(649, 74);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(301, 648);
			this.panelControls.TabIndex = 270;
			// 
			// groupBoxSelectedControlPoint
			// 
			this.groupBoxSelectedControlPoint.Controls.Add(this.labelSelectedControlPointX);
			this.groupBoxSelectedControlPoint.Controls.Add(this.labelSelectedControlPointY);
			this.groupBoxSelectedControlPoint.Controls.Add(this.numericUpDownSelectedControlPointX);
			this.groupBoxSelectedControlPoint.Controls.Add(this.numericUpDownSelectedControlPointY);
			this.groupBoxSelectedControlPoint.ForeColor = System.Drawing.Color.White;
			this.groupBoxSelectedControlPoint.Location = new System.Drawing.Point(14, 246);
			this.groupBoxSelectedControlPoint.Name = "groupBoxSelectedControlPoint";
			this.groupBoxSelectedControlPoint.Size = new System.Drawing.Size(272, 58);
			this.groupBoxSelectedControlPoint.TabIndex = 271;
			this.groupBoxSelectedControlPoint.TabStop = false;
			this.groupBoxSelectedControlPoint.Text = "Selected Control Point";
			// 
			// labelSelectedControlPointX
			// 
			this.labelSelectedControlPointX.AutoSize = true;
			this.labelSelectedControlPointX.ForeColor = System.Drawing.Color.White;
			this.labelSelectedControlPointX.Location = new System.Drawing.Point(12, 25);
			this.labelSelectedControlPointX.Name = "labelSelectedControlPointX";
			this.labelSelectedControlPointX.Size = new System.Drawing.Size(17, 13);
			this.labelSelectedControlPointX.TabIndex = 268;
			this.labelSelectedControlPointX.Text = "X:";
			// 
			// labelSelectedControlPointY
			// 
			this.labelSelectedControlPointY.AutoSize = true;
			this.labelSelectedControlPointY.ForeColor = System.Drawing.Color.White;
			this.labelSelectedControlPointY.Location = new System.Drawing.Point(88, 25);
			this.labelSelectedControlPointY.Name = "labelSelectedControlPointY";
			this.labelSelectedControlPointY.Size = new System.Drawing.Size(17, 13);
			this.labelSelectedControlPointY.TabIndex = 270;
			this.labelSelectedControlPointY.Text = "Y:";
			// 
			// numericUpDownSelectedControlPointX
			// 
			this.numericUpDownSelectedControlPointX.AutoSize = true;
			this.numericUpDownSelectedControlPointX.Enabled = false;
			this.numericUpDownSelectedControlPointX.Location = new System.Drawing.Point(35, 23);
			this.numericUpDownSelectedControlPointX.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownSelectedControlPointX.Name = "numericUpDownSelectedControlPointX";
			this.numericUpDownSelectedControlPointX.Size = new System.Drawing.Size(47, 20);
			this.numericUpDownSelectedControlPointX.TabIndex = 267;
			this.numericUpDownSelectedControlPointX.ValueChanged += new EventHandler(this.numericUpDownSelectedControlPointXY_ValueChanged);
			// 
			// numericUpDownSelectedControlPointY
			// 
			this.numericUpDownSelectedControlPointY.AutoSize = true;
			this.numericUpDownSelectedControlPointY.Enabled = false;
			this.numericUpDownSelectedControlPointY.Location = new System.Drawing.Point(111, 23);
			this.numericUpDownSelectedControlPointY.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownSelectedControlPointY.Name = "numericUpDownSelectedControlPointY";
			this.numericUpDownSelectedControlPointY.Size = new System.Drawing.Size(47, 20);
			this.numericUpDownSelectedControlPointY.TabIndex = 269;
			this.numericUpDownSelectedControlPointY.ValueChanged += new EventHandler(this.numericUpDownSelectedControlPointXY_ValueChanged);
			// 
			// labelUndoHistory
			// 
			this.labelUndoHistory.AutoSize = true;
			this.labelUndoHistory.ForeColor = System.Drawing.Color.White;
			this.labelUndoHistory.Location = new System.Drawing.Point(11, 329);
			this.labelUndoHistory.Name = "labelUndoHistory";
			this.labelUndoHistory.Size = new System.Drawing.Size(71, 13);
			this.labelUndoHistory.TabIndex = 266;
			this.labelUndoHistory.Text = "Undo History:";
			// 
			// listBoxUndoList
			// 
			this.listBoxUndoList.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			this.listBoxUndoList.ForeColor = System.Drawing.Color.White;
			this.listBoxUndoList.FormattingEnabled = true;
			this.listBoxUndoList.Location = new System.Drawing.Point(14, 345);
			this.listBoxUndoList.Name = "listBoxUndoList";
			this.listBoxUndoList.Size = new System.Drawing.Size(272, 134);
			this.listBoxUndoList.TabIndex = 265;
			this.listBoxUndoList.SelectedIndexChanged += new EventHandler(this.listBoxUndoList_SelectedIndexChanged);
			this.listBoxUndoList.MouseMove += new MouseEventHandler(this.listBoxUndoList_MouseMove);
			// 
			// flatButtonLoadFreedraw
			// 
			this.flatButtonLoadFreedraw.AutoSize = true;
			this.flatButtonLoadFreedraw.Color1 = System.Drawing.Color.Gainsboro;
			this.flatButtonLoadFreedraw.Color2 = System.Drawing.Color.DimGray;
			this.flatButtonLoadFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.flatButtonLoadFreedraw.ForeColor = System.Drawing.Color.Black;
			this.flatButtonLoadFreedraw.HLcolor1 = System.Drawing.Color.White;
			this.flatButtonLoadFreedraw.HLcolor2 = System.Drawing.Color.Silver;
			this.flatButtonLoadFreedraw.Location = new System.Drawing.Point(153, 40);
			this.flatButtonLoadFreedraw.MarginBound = false;
			this.flatButtonLoadFreedraw.Name = "flatButtonLoadFreedraw";
			this.flatButtonLoadFreedraw.Selected = false;
			this.flatButtonLoadFreedraw.Size = new System.Drawing.Size(133, 25);
			this.flatButtonLoadFreedraw.TabIndex = 264;
			this.flatButtonLoadFreedraw.Text = "Load";
			this.flatButtonLoadFreedraw.UseVisualStyleBackColor = true;
			this.flatButtonLoadFreedraw.Click += new EventHandler(this.buttonLoadFreedraw_Click);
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
			this.flatButtonSaveFreedraw.Location = new System.Drawing.Point(14, 40);
			this.flatButtonSaveFreedraw.MarginBound = false;
			this.flatButtonSaveFreedraw.Name = "flatButtonSaveFreedraw";
			this.flatButtonSaveFreedraw.Selected = false;
			this.flatButtonSaveFreedraw.Size = new System.Drawing.Size(133, 25);
			this.flatButtonSaveFreedraw.TabIndex = 263;
			this.flatButtonSaveFreedraw.Text = "Save As";
			this.flatButtonSaveFreedraw.UseVisualStyleBackColor = true;
			this.flatButtonSaveFreedraw.Click += new EventHandler(this.buttonSaveFreedraw_Click);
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
			this.flatButtonResetFreedraw.Location = new System.Drawing.Point(14, 11);
			this.flatButtonResetFreedraw.MarginBound = false;
			this.flatButtonResetFreedraw.Name = "flatButtonResetFreedraw";
			this.flatButtonResetFreedraw.Selected = false;
			this.flatButtonResetFreedraw.Size = new System.Drawing.Size(133, 25);
			this.flatButtonResetFreedraw.TabIndex = 260;
			this.flatButtonResetFreedraw.Text = "Reset";
			this.flatButtonResetFreedraw.UseVisualStyleBackColor = true;
			this.flatButtonResetFreedraw.Click += new EventHandler(this.buttonResetFreedraw_Click);
			// 
			// groupBoxOptions
			// 
			this.groupBoxOptions.Controls.Add(this.numericUpDownFreedrawPointsOnReset);
			this.groupBoxOptions.Controls.Add(this.checkBoxLinearInterp);
			this.groupBoxOptions.Controls.Add(this.labelFreedrawPointsOnReset);
			this.groupBoxOptions.ForeColor = System.Drawing.Color.White;
			this.groupBoxOptions.Location = new System.Drawing.Point(14, 79);
			this.groupBoxOptions.Name = "groupBoxOptions";
			this.groupBoxOptions.Size = new System.Drawing.Size(272, 82);
			this.groupBoxOptions.TabIndex = 259;
			this.groupBoxOptions.TabStop = false;
			this.groupBoxOptions.Text = "Options";
			// 
			// numericUpDownFreedrawPointsOnReset
			// 
			this.numericUpDownFreedrawPointsOnReset.AutoSize = true;
			this.numericUpDownFreedrawPointsOnReset.Location = new System.Drawing.Point(107, 43);
			this.numericUpDownFreedrawPointsOnReset.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
			this.numericUpDownFreedrawPointsOnReset.Name = "numericUpDownFreedrawPointsOnReset";
			this.numericUpDownFreedrawPointsOnReset.Size = new System.Drawing.Size(35, 20);
			this.numericUpDownFreedrawPointsOnReset.TabIndex = 89;
			// 
			// checkBoxLinearInterp
			// 
			this.checkBoxLinearInterp.AutoSize = true;
			this.checkBoxLinearInterp.Location = new System.Drawing.Point(15, 19);
			this.checkBoxLinearInterp.Name = "checkBoxLinearInterp";
			this.checkBoxLinearInterp.Size = new System.Drawing.Size(124, 17);
			this.checkBoxLinearInterp.TabIndex = 0;
			this.checkBoxLinearInterp.Text = "Enable Linear Interp.";
			this.checkBoxLinearInterp.UseVisualStyleBackColor = true;
			this.checkBoxLinearInterp.CheckedChanged += new EventHandler(this.checkBoxLinearInterp_CheckChanged);
			// 
			// labelFreedrawPointsOnReset
			// 
			this.labelFreedrawPointsOnReset.AutoSize = true;
			this.labelFreedrawPointsOnReset.ForeColor = System.Drawing.Color.White;
			this.labelFreedrawPointsOnReset.Location = new System.Drawing.Point(16, 48);
			this.labelFreedrawPointsOnReset.Name = "labelFreedrawPointsOnReset";
			this.labelFreedrawPointsOnReset.Size = new System.Drawing.Size(85, 13);
			this.labelFreedrawPointsOnReset.TabIndex = 90;
			this.labelFreedrawPointsOnReset.Text = "Points on Reset:";
			// 
			// groupBoxZoomAxis
			// 
			this.groupBoxZoomAxis.Controls.Add(this.flatButtonResetZoom);
			this.groupBoxZoomAxis.Controls.Add(this.labelZoomYTo);
			this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomYAxisMax);
			this.groupBoxZoomAxis.Controls.Add(this.labeZoomXTo);
			this.groupBoxZoomAxis.Controls.Add(this.labelZoomX);
			this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomYAxisMin);
			this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomXAxisMin);
			this.groupBoxZoomAxis.Controls.Add(this.labelZoomY);
			this.groupBoxZoomAxis.Controls.Add(this.numericUpDownZoomXAxisMax);
			this.groupBoxZoomAxis.ForeColor = System.Drawing.Color.White;
			this.groupBoxZoomAxis.Location = new System.Drawing.Point(14, 167);
			this.groupBoxZoomAxis.Name = "groupBoxZoomAxis";
			this.groupBoxZoomAxis.Size = new System.Drawing.Size(272, 73);
			this.groupBoxZoomAxis.TabIndex = 258;
			this.groupBoxZoomAxis.TabStop = false;
			this.groupBoxZoomAxis.Text = "Zoom Axis Range";
			// 
			// flatButtonResetZoom
			// 
			this.flatButtonResetZoom.AutoSize = true;
			this.flatButtonResetZoom.Color1 = System.Drawing.Color.Gainsboro;
			this.flatButtonResetZoom.Color2 = System.Drawing.Color.DimGray;
			this.flatButtonResetZoom.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.flatButtonResetZoom.ForeColor = System.Drawing.Color.Black;
			this.flatButtonResetZoom.HLcolor1 = System.Drawing.Color.White;
			this.flatButtonResetZoom.HLcolor2 = System.Drawing.Color.Silver;
			this.flatButtonResetZoom.Location = new System.Drawing.Point(155, 29);
			this.flatButtonResetZoom.MarginBound = false;
			this.flatButtonResetZoom.Name = "flatButtonResetZoom";
			this.flatButtonResetZoom.Selected = false;
			this.flatButtonResetZoom.Size = new System.Drawing.Size(105, 25);
			this.flatButtonResetZoom.TabIndex = 261;
			this.flatButtonResetZoom.Text = "Reset";
			this.flatButtonResetZoom.UseVisualStyleBackColor = true;
			this.flatButtonResetZoom.Click += new EventHandler(this.buttonResetZoom_Click);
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
			this.numericUpDownZoomYAxisMax.AutoSize = true;
			this.numericUpDownZoomYAxisMax.Location = new System.Drawing.Point(97, 40);
			this.numericUpDownZoomYAxisMax.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownZoomYAxisMax.Name = "numericUpDownZoomYAxisMax";
			this.numericUpDownZoomYAxisMax.Size = new System.Drawing.Size(47, 20);
			this.numericUpDownZoomYAxisMax.TabIndex = 15;
			this.numericUpDownZoomYAxisMax.Value = new decimal(new int[] { 4095, 0, 0, 0 });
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
			this.numericUpDownZoomYAxisMin.AutoSize = true;
			this.numericUpDownZoomYAxisMin.Location = new System.Drawing.Point(31, 40);
			this.numericUpDownZoomYAxisMin.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.numericUpDownZoomYAxisMin.Name = "numericUpDownZoomYAxisMin";
			this.numericUpDownZoomYAxisMin.Size = new System.Drawing.Size(47, 20);
			this.numericUpDownZoomYAxisMin.TabIndex = 11;
			this.numericUpDownZoomYAxisMin.ValueChanged += new EventHandler(this.numericUpDownZoomYAxisMin_ValueChanged);
			// 
			// numericUpDownZoomXAxisMin
			// 
			this.numericUpDownZoomXAxisMin.AutoSize = true;
			this.numericUpDownZoomXAxisMin.Location = new System.Drawing.Point(31, 19);
			this.numericUpDownZoomXAxisMin.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownZoomXAxisMin.Name = "numericUpDownZoomXAxisMin";
			this.numericUpDownZoomXAxisMin.Size = new System.Drawing.Size(47, 20);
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
			this.numericUpDownZoomXAxisMax.AutoSize = true;
			this.numericUpDownZoomXAxisMax.Location = new System.Drawing.Point(97, 19);
			this.numericUpDownZoomXAxisMax.Maximum = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownZoomXAxisMax.Name = "numericUpDownZoomXAxisMax";
			this.numericUpDownZoomXAxisMax.Size = new System.Drawing.Size(47, 20);
			this.numericUpDownZoomXAxisMax.TabIndex = 11;
			this.numericUpDownZoomXAxisMax.Value = new decimal(new int[] { 4095, 0, 0, 0 });
			this.numericUpDownZoomXAxisMax.ValueChanged += new EventHandler(this.numericUpDownZoomXAxisMax_ValueChanged);
			// 
			// labelCoordinates
			// 
			this.labelCoordinates.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelCoordinates.AutoSize = true;
			this.labelCoordinates.ForeColor = System.Drawing.Color.White;
			this.labelCoordinates.Location = new System.Drawing.Point(11, 629);
			this.labelCoordinates.Name = "labelCoordinates";
			this.labelCoordinates.Size = new System.Drawing.Size(26, 13);
			this.labelCoordinates.TabIndex = 257;
			this.labelCoordinates.Text = "x: y:";
			// 
			// checkBoxDebugShowControlPoints
			// 
			this.checkBoxDebugShowControlPoints.AutoSize = true;
			this.checkBoxDebugShowControlPoints.ForeColor = System.Drawing.Color.White;
			this.checkBoxDebugShowControlPoints.Location = new System.Drawing.Point(9, 609);
			this.checkBoxDebugShowControlPoints.Name = "checkBoxDebugShowControlPoints";
			this.checkBoxDebugShowControlPoints.Size = new System.Drawing.Size(154, 17);
			this.checkBoxDebugShowControlPoints.TabIndex = 253;
			this.checkBoxDebugShowControlPoints.Text = "Debug: Show Bezier ctl pts";
			this.checkBoxDebugShowControlPoints.UseVisualStyleBackColor = true;
			this.checkBoxDebugShowControlPoints.Visible = false;
			// 
			// checkBoxDebugFreedrawApplyConstraint
			// 
			this.checkBoxDebugFreedrawApplyConstraint.AutoSize = true;
			this.checkBoxDebugFreedrawApplyConstraint.ForeColor = System.Drawing.Color.White;
			this.checkBoxDebugFreedrawApplyConstraint.Location = new System.Drawing.Point(9, 593);
			this.checkBoxDebugFreedrawApplyConstraint.Name = "checkBoxDebugFreedrawApplyConstraint";
			this.checkBoxDebugFreedrawApplyConstraint.Size = new System.Drawing.Size(216, 17);
			this.checkBoxDebugFreedrawApplyConstraint.TabIndex = 254;
			this.checkBoxDebugFreedrawApplyConstraint.Text = "Debug: Apply constraint to bezier ctrl pts";
			this.checkBoxDebugFreedrawApplyConstraint.UseVisualStyleBackColor = true;
			this.checkBoxDebugFreedrawApplyConstraint.Visible = false;
			// 
			// chartIGCToneAdjustmentPlot
			// 
			this.chartIGCToneAdjustmentPlot.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			this.chartIGCToneAdjustmentPlot.BorderlineColor = System.Drawing.Color.Gray;
			this.chartIGCToneAdjustmentPlot.BorderlineDashStyle = ChartDashStyle.Solid;
			chartArea1.AxisX.Interval = 1023D;
			chartArea1.AxisX.IsLabelAutoFit = false;
			chartArea1.AxisX.LabelStyle.Enabled = false;
			chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.White;
			chartArea1.AxisX.LabelStyle.Interval = 4095D;
			chartArea1.AxisX.LineColor = System.Drawing.Color.White;
			chartArea1.AxisX.LineWidth = 2;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.Maximum = 4095D;
			chartArea1.AxisX.Minimum = 0D;
			chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.AxisY.Interval = 1023D;
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelStyle.Enabled = false;
			chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.White;
			chartArea1.AxisY.LabelStyle.Interval = 4095D;
			chartArea1.AxisY.LineColor = System.Drawing.Color.White;
			chartArea1.AxisY.LineWidth = 2;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
			chartArea1.AxisY.MajorTickMark.Enabled = false;
			chartArea1.AxisY.Maximum = 4095D;
			chartArea1.AxisY.Minimum = 0D;
			chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
			chartArea1.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			chartArea1.Name = "ChartArea1";
			this.chartIGCToneAdjustmentPlot.ChartAreas.Add(chartArea1);
			this.chartIGCToneAdjustmentPlot.Dock = DockStyle.Fill;
			legend1.AutoFitMinFontSize = 5;
			legend1.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			legend1.DockedToChartArea = "ChartArea1";
			legend1.Docking = Docking.Bottom;
			legend1.Enabled = false;
			legend1.ForeColor = System.Drawing.Color.White;
			legend1.IsDockedInsideChartArea = false;
			legend1.Name = "Legend1";
			this.chartIGCToneAdjustmentPlot.Legends.Add(legend1);
			this.chartIGCToneAdjustmentPlot.Location = new System.Drawing.Point(0, 0);
			this.chartIGCToneAdjustmentPlot.Name = "chartIGCToneAdjustmentPlot";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = SeriesChartType.Line;
			series1.Legend = "Legend1";
			series1.Name = "Series1";
			this.chartIGCToneAdjustmentPlot.Series.Add(series1);
			this.chartIGCToneAdjustmentPlot.Size = new System.Drawing.Size(649, 648);
			this.chartIGCToneAdjustmentPlot.TabIndex = 78;
			this.chartIGCToneAdjustmentPlot.Text = "chartIGCToneAdjustmentPlot";
			this.chartIGCToneAdjustmentPlot.Paint += new PaintEventHandler(this.chartIGCToneAdjustmentPlot_OnPaint);
			this.chartIGCToneAdjustmentPlot.KeyUp += new KeyEventHandler(this.chartIGCToneAdjustmentPlot_KeyUp);
			this.chartIGCToneAdjustmentPlot.MouseDown += new MouseEventHandler(this.chartIGCToneAdjustmentPlot_MouseDown);
			this.chartIGCToneAdjustmentPlot.MouseMove += new MouseEventHandler(this.chartIGCToneAdjustmentPlot_MouseMove);
			this.chartIGCToneAdjustmentPlot.MouseUp += new MouseEventHandler(this.chartIGCToneAdjustmentPlot_MouseUp);
			this.chartIGCToneAdjustmentPlot.PreviewKeyDown += new PreviewKeyDownEventHandler(this.chartIGCToneAdjustmentPlot_PreviewKeyDown);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chartIGCToneAdjustmentPlot);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 74);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(649, 648);
			this.panel1.TabIndex = 272;
			// 
			// toolTip
			// 
			this.toolTip.Active = false;
			// 
			// IGCToneAdjustmentControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelControls);
			this.Controls.Add(this.panelTitle);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Margin = new Padding(2);
			this.Name = "IGCToneAdjustmentControl";
			this.Size = new System.Drawing.Size(950, 722);
			this.panelTitle.ResumeLayout(false);
			this.panelTitle.PerformLayout();
			this.panelControls.ResumeLayout(false);
			this.panelControls.PerformLayout();
			this.groupBoxSelectedControlPoint.ResumeLayout(false);
			this.groupBoxSelectedControlPoint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedControlPointX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedControlPointY)).EndInit();
			this.groupBoxOptions.ResumeLayout(false);
			this.groupBoxOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreedrawPointsOnReset)).EndInit();
			this.groupBoxZoomAxis.ResumeLayout(false);
			this.groupBoxZoomAxis.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomYAxisMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownZoomXAxisMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartIGCToneAdjustmentPlot)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		// ---

		private void StartControlSettingTransaction()
		{
			// Any code that sets the undo list selection, the linear check box or the
			// selected-point boxes from code must run between this call and
			// EndControlSettingTransaction, or the handlers would treat the change as a user edit.
			__controlSettingTransactionInProgress = true;
		}

		/// <summary>
		/// The flag is not counted, so an inner Start/End pair would also end an outer transaction.
		/// </summary>
		private void EndControlSettingTransaction()
		{
			__controlSettingTransactionInProgress = false;
		}

		[return: MarshalAs(UnmanagedType.I1)]
		private bool IsControlSettingTransactionInProgress()
		{
			return __controlSettingTransactionInProgress;
		}

		// ---

		private void HandleNotification(Notification note)
		{
			// Only these three notification IDs are handled; any other ID is ignored.
			if (note.ID == "DEVICE_CONNECTED")
			{
				// A newly connected device rebuilds everything: a fresh context, the default curve
				// sent to the device, and an undo list holding only the new "Curve 1".
				InitializeUIControls();
			}
			else if (note.ID == "CORRECTION_CHANGED")
			{
				// The display folder is read again, then the current control points are
				// re-interpolated and pushed to the device without adding an undo entry.
				__displayFolder = GetDisplayFolder();
				GenerateInterpolatedFreedrawPlot(__freedrawCtx);
				UpdateRegistersWithFreedrawCurve();
			}
			else if (note.ID == "APPLY_IGC_TONE_ADJUSTMENT")
			{
				// Re-applies the existing curve to the device without changing the points or the
				// undo list.
				GenerateInterpolatedFreedrawPlot(__freedrawCtx);
				UpdateRegistersWithFreedrawCurve();
			}
		}

		// ---

		private string GetDisplayFolder()
		{
			// A null reply becomes an empty string, so callers can still use the result as a
			// dialog starting folder.
			Intent intent = new Intent();
			intent.Action = "GET_DISPLAY_FOLDER";
			intent.Run();
			string displayFolderName = intent.GetData("display_folder") as string;
			if (displayFolderName == null)
			{
				displayFolderName = "";
			}
			return displayFolderName;
		}

		// --- 

		private int GetToggleInterval()
		{
			// Returns milliseconds: a reported interval of 5 gives 5000; an Intent error, a
			// missing value (read as 0) or any value at or below zero gives 3000.
			Intent intent_info = new Intent();
			intent_info.Action = "GET_OPTIONS";
			intent_info.Run();
			if (intent_info.Status == IntentStatus.Error)
			{
				LOG.Error("Panel GC view", "Error: Unable to get toggle interval. Defaulting to 3 seconds.");
				return 3 * 1000;
			}
			int toggle_interval = intent_info.GetData("toggle_interval", 0);
			if (toggle_interval <= 0)
				return 3 * 1000;

			return toggle_interval * 1000;
		}

		// ---
		
		private void InitializeUIControls()
		{
			// One LUT entry per integer input value from 0 to 4095.
			__LUT_SIZE = 4096;

			string displayFolder = GetDisplayFolder();
			__displayFolder = displayFolder;
			__mostRecentLoadedFile = "";
			__mostRecentSaveLoadFolder = displayFolder;
			// Undo names start at "Curve 1".
			__undoCount = 1;   // 1-based index
			__updateSelectedPointPositionByKeyboardInProgress = false;
			__zoomStartPoint = null;
			__zoomEndPoint = null;

			// The curve must be set up before the undo list is refilled, because the first undo
			// entry snapshots the context's control points.
			InitializeFreedrawPlot();

			// Cleared inside a transaction so that losing the selection restores no entry.
			StartControlSettingTransaction();
			// Cleared inside a transaction, then the current default curve becomes the single
			// entry and is selected.
			listBoxUndoList.Items.Clear();
			EndControlSettingTransaction();
			AddCurrentFreedrawStateToUndoList();

			// InitializeUIControls runs again on each DEVICE_CONNECTED, so the handler is removed
			// before it is added to keep exactly one subscription; delegate equality matches on
			// target and method, which lets a new delegate instance remove the old one.
			chartIGCToneAdjustmentPlot.MouseWheel -= new MouseEventHandler(chartIGCToneAdjustmentPlot_MouseWheel);
			chartIGCToneAdjustmentPlot.MouseWheel += new MouseEventHandler(chartIGCToneAdjustmentPlot_MouseWheel);
		}

		// --- 

		private void WaitCursor()
		{
			// Cursor.Show is called as well as setting the wait cursor so that it appears even if
			// the cursor was hidden.
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			System.Windows.Forms.Cursor.Show();
		}

		private void NormalCursor()
		{
			System.Windows.Forms.Cursor.Current = Cursors.Arrow;
		}

		// --- 

		void InitializeFreedrawPlot()
		{
			// A new context drops any selection, drag state and recent action from before.
			__freedrawCtx = new FreedrawContext();

			// Removes the designer's Series1 as well; the three series added next are looked up by
			// name everywhere else.
			chartIGCToneAdjustmentPlot.Series.Clear();

			// --- Setup debug control point series
			chartIGCToneAdjustmentPlot.Series.Add("SeriesDebugControlPoints");
			chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].ChartArea = "ChartArea1";
			chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].ChartType = SeriesChartType.Line;
			chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].Color = System.Drawing.Color.Gray;
			chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].IsVisibleInLegend = false;

			// --- Setup reference linear line
			chartIGCToneAdjustmentPlot.Series.Add("SeriesRefLinear");
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].ChartArea = "ChartArea1";
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].ChartType = SeriesChartType.Line;
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].Color = System.Drawing.Color.Gray;
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].Legend = "Legend1";
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].LegendText = "Reference";
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].IsVisibleInLegend = false;

			// Diagonal line - simply represents linear interp using only the control points, but can be used as reference line for identity matrix.
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].Points.Add(new DataPoint(FreedrawContext.FREEDRAW_X_MIN, FreedrawContext.FREEDRAW_Y_MIN));
			// Its two end points are the corners of the plot range, so it draws the identity
			// diagonal.
			chartIGCToneAdjustmentPlot.Series["SeriesRefLinear"].Points.Add(new DataPoint(FreedrawContext.FREEDRAW_X_MAX, FreedrawContext.FREEDRAW_Y_MAX));

			// --- Setup freedraw series
			chartIGCToneAdjustmentPlot.Series.Add("SeriesFreedrawToneAdjustment");
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].XValueMember = "XInput";
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].YValueMembers = "YOutput";
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].ChartArea = "ChartArea1";
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].ChartType = SeriesChartType.Line;
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].Color = System.Drawing.Color.DeepSkyBlue; ;
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].BorderWidth = 3;
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].Legend = "Legend1";
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].LegendText = "Tone Adj. Curve";
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].IsVisibleInLegend = false;
			chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"].MarkerStyle = MarkerStyle.Circle;
			// With FREEDRAW_X_MAX at 4095 this allows 4096 control points, one per integer X.
			int FREEDRAW_MAX_NUM_CONTROL_POINTS = (int)FreedrawContext.FREEDRAW_X_MAX + 1;
			__freedrawCtx.freedrawChart = chartIGCToneAdjustmentPlot;
			__freedrawCtx.freedrawSeries = chartIGCToneAdjustmentPlot.Series["SeriesFreedrawToneAdjustment"];
			__freedrawCtx.FREEDRAW_MAX_NUM_CONTROL_POINTS = FREEDRAW_MAX_NUM_CONTROL_POINTS;
			__freedrawCtx.freedrawDragInProgress = false;
			__freedrawCtx.freedrawMouseMoved = false;
			__freedrawCtx.freedrawCurveIdString = "Tone Adjustment";
			__freedrawCtx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
			__freedrawCtx.linearModeOn = false;
			// Both lists come back from Intent actions; the rest of the control only reads and
			// changes these list objects in place and does not fetch them again until the next
			// InitializeFreedrawPlot.
			__freedrawCtx.freedrawControlDataPoints = GetFreedrawControlDataPoints();
			__freedrawCtx.freedrawGeneratedDataPoints = GetFreedrawGeneratedDataPoints();

			// Each min box stops 5 below the top of the range and each max box starts 5 above the
			// bottom, so for X the min can be 0..4090 and the max 5..4095, keeping the visible
			// range at least 5 units wide.
			numericUpDownZoomXAxisMin.Minimum = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MIN);
			numericUpDownZoomXAxisMin.Maximum = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MAX - 5);
			numericUpDownZoomXAxisMax.Minimum = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MIN + 5);
			numericUpDownZoomXAxisMax.Maximum = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MAX);
			numericUpDownZoomYAxisMin.Minimum = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MIN);
			numericUpDownZoomYAxisMin.Maximum = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MAX - 5);
			numericUpDownZoomYAxisMax.Minimum = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MIN + 5);
			numericUpDownZoomYAxisMax.Maximum = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MAX);

			// The constraint is turned on at startup, and the debug control-point series is
			// hidden.
			SetDebugApplyConstraint(true);
			chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].Enabled = false;

			// Linear mode is forced off in the backend and in the context before the default curve
			// is built.
			SetLinearModeOn(__freedrawCtx, false);
			LoadControlPointsForInitialFreedrawPlot();
		}

		// ---

		void DefaultControlPoints(FreedrawContext ctx, int numDefaultPoints)
		{
			// Rebuilds the control-point list in place as evenly spaced points on the identity
			// diagonal, with the top end point added last.
			int i;
			DataPoint pt;

			List<DataPoint> controlPointList = ctx.freedrawControlDataPoints;
			// Nothing happens if the context has no list.
			if (controlPointList == null)
				return;

			controlPointList.Clear();

			// -- Add the default points for even spacing
			int numSpaces = numDefaultPoints + 1;
			// The int cast is taken before the division, so with 3 requested points numSpaces is 4
			// and spaceWidth is 4096 / 4 = 1024; ptSlope is 4095 / 4095 = 1, so the loop adds
			// (0,0), (1024,1024), (2048,2048) and (3072,3072) and the end point adds (4095,4095),
			// for 5 points in all.
			int spaceWidth = (int)(FreedrawContext.FREEDRAW_X_MAX - FreedrawContext.FREEDRAW_X_MIN + 1.0) / numSpaces;
			double y_range = FreedrawContext.FREEDRAW_Y_MAX - FreedrawContext.FREEDRAW_Y_MIN;
			double ptSlope = y_range / (FreedrawContext.FREEDRAW_X_MAX - FreedrawContext.FREEDRAW_X_MIN);

			double x1;
			i = 0;
			int end = (int)FreedrawContext.FREEDRAW_X_MAX;
			// The loop stops after numSpaces points or at X 4095, whichever comes first; with 0
			// requested points it adds only (0,0) before the end point, giving the two end points
			// alone.
			for (x1 = 0; x1 < end; x1 += spaceWidth)
			{
				if (i >= numSpaces)
					break;

				pt = new DataPoint(x1, (int)(x1 * ptSlope));
				FormatControlPointStyle(pt);
				ctx.freedrawControlDataPoints.Add(pt);
				++i;
			}

			// --- Add the endpoint
			pt = new DataPoint(FreedrawContext.FREEDRAW_X_MAX, FreedrawContext.FREEDRAW_Y_MAX);
			// The top end point is added separately because the loop stops below FREEDRAW_X_MAX.
			FormatControlPointStyle(pt);
			ctx.freedrawControlDataPoints.Add(pt);
		}

		private void ResetFreedrawPlot(FreedrawContext ctx)
		{
			// The Points on Reset box allows 0 to 25 interior points.
			int numPtsOnReset = Convert.ToInt32(numericUpDownFreedrawPointsOnReset.Value);

			DefaultControlPoints(ctx, numPtsOnReset);

			GenerateInterpolatedFreedrawPlot(ctx);
		}

		private void GenerateInterpolatedFreedrawPlot(FreedrawContext ctx)
		{
			// Asks for the interpolated points to be recomputed from the current control points;
			// on an Intent error the series keeps its old points and the chart is not refreshed.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST";
			intent.Run();
			if (intent.Status == IntentStatus.Error)
				return;

			// The series is refilled from the context's generated-point list rather than from data
			// returned by the Intent.
			ctx.freedrawSeries.Points.Clear();
			foreach (DataPoint pt in ctx.freedrawGeneratedDataPoints)
			{
				ctx.freedrawSeries.Points.Add(pt);
			}
			ctx.freedrawChart.Refresh();
		}

		// ---
		
		private void buttonResetFreedraw_Click(object sender, EventArgs e)
		{
			// The selection is cleared first because the reset replaces the selected point object,
			// then the new curve is pushed to the device, and the action is set before the
			// snapshot so its undo name ends in "(Reset)".
			ClearSelectedControlPoint(__freedrawCtx);
			ResetFreedrawPlot(__freedrawCtx);
			UpdateRegistersWithFreedrawCurve();
			__freedrawCtx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_RESET;
			AddCurrentFreedrawStateToUndoList();
		}
		
		// ---

		private void buttonLoadFreedraw_Click(object sender, EventArgs e)
		{
			// Loads a control-point file chosen by the user; success adds a "Loaded file" undo
			// entry and shows the full plot range.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "Choose the Tone Adjustment control point file to load from...";
			openFileDialog.InitialDirectory = __mostRecentSaveLoadFolder;
			openFileDialog.DefaultExt = ".xml";
			openFileDialog.Filter = "Tone Adjustment control point file|*.xml" +
					  "|All files (*.*)|*.*";
			DialogResult dlgResult = openFileDialog.ShowDialog();
			if (dlgResult == DialogResult.OK)
			{
				string controlPointsFileName = openFileDialog.FileName;
				// The folder is remembered even when the load fails.
				__mostRecentSaveLoadFolder = System.IO.Path.GetDirectoryName(controlPointsFileName);
				if (ResetFreedrawPlotWithSavedControlPoints(controlPointsFileName))
				{
					__mostRecentLoadedFile = controlPointsFileName;
					__freedrawCtx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_LOAD_FILE;
					AddCurrentFreedrawStateToUndoList();
					// The zoom is reset only after a successful load.
					ResetZoom();
					LOG.Info("Tone Adjustment", "Loaded Tone Adjustment control points from [" + controlPointsFileName + "]");
				}
				else
				{
					LOG.Error("Tone Adjustment", "Unable to load Tone Adjustment control point file.");
				}
			}
		}

		// ---

		private void checkBoxDebugShowControlPoints_CheckChanged(object sender, EventArgs e)
		{
			// Shows or hides the gray debug series that holds the control points.
			if (checkBoxDebugShowControlPoints.Checked == true)
				chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].Enabled = true;
			else
				chartIGCToneAdjustmentPlot.Series["SeriesDebugControlPoints"].Enabled = false;
		}

		/// <summary>
		/// Sends the constraint setting to the backend and redraws the curve with it; the device is
		/// not updated here.
		/// </summary>
		private void checkBoxDebugFreedrawApplyConstraint_CheckChanged(object sender, EventArgs e)
		{
			if (checkBoxDebugFreedrawApplyConstraint.Checked == true)
				SetDebugApplyConstraint(true);
			else
				SetDebugApplyConstraint(false);

			GenerateInterpolatedFreedrawPlot(__freedrawCtx);
		}

		// ---
		
		private void SaveToFile()
		{
			// The Save button stays disabled while the dialog and the save run and is re-enabled
			// on each return path.
			flatButtonSaveFreedraw.Enabled = false;
			WaitCursor();

			string adjustmentLutTxtFileName;
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Title = "Save Content Gamma Tone Adjustment to File...";
			sfd.InitialDirectory = __mostRecentSaveLoadFolder;
			sfd.DefaultExt = ".xml";
			sfd.Filter = "Content Gamma Tone Adjustment file|*.txt" +
							  "|All files (*.*)|*.*";
			if (sfd.ShowDialog() != DialogResult.OK)
			{
				flatButtonSaveFreedraw.Enabled = true;
				return;
			}
			adjustmentLutTxtFileName = sfd.FileName;
			__mostRecentSaveLoadFolder = System.IO.Path.GetDirectoryName(adjustmentLutTxtFileName);

			// Ensure that the control points filename is not the same as the (to-be-generated/overwritten) LUT hex .txt file.
			string dir = System.IO.Path.GetDirectoryName(adjustmentLutTxtFileName) + @"\";
			// The control points are saved beside the chosen file under the same name with .xml;
			// choosing "D:\curves\warm.txt" also writes "D:\curves\warm.xml".
			string fileNameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(adjustmentLutTxtFileName);
			string controlPointsXmlFileName = dir + fileNameWithoutExt + ".xml";

			// A chosen name that already ends in .xml would make both files the same path, so the
			// save is refused.
			if (adjustmentLutTxtFileName.Equals(controlPointsXmlFileName))
			{
				LOG.Error("Tone Adjustment", "Unable to save Tone Adjustment to file. Please do not use .xml ending.");
				flatButtonSaveFreedraw.Enabled = true;
				return;
			}

			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_SAVE_TO_FILE";
			intent.SetData("adjustmentLutTxtFileName", adjustmentLutTxtFileName);
			intent.SetData("controlPointsXmlFileName", controlPointsXmlFileName);
			intent.Run();
		   
			NormalCursor();

			// The action is expected to set "success"; a false value is only logged and the button
			// is re-enabled.
			bool success = (bool)intent.GetData("success");
			if (success == false)
			{
				LOG.Error("Tone Adjustment", "Unable to save Tone Adjustment due to a file error.");
			}
			else
			{
				LOG.Info("Tone Adjustment", "Saved successfully to [" + adjustmentLutTxtFileName + "/.xml]. Use .txt file for QDCM Factory and .xml file for modifying in QDCM.");
			}

			flatButtonSaveFreedraw.Enabled = true;
		}
		
		private void buttonSaveFreedraw_Click(object sender, EventArgs e)
		{
			SaveToFile();
		}
		
		// ---

		private void UpdateRegistersWithFreedrawCurve()
		{
			// Sends the current curve to the device; the wait cursor covers the round trip.
			WaitCursor();

			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_APPLY_HWLUT";
			intent.Run();
			
			NormalCursor();
		}

		// ---
		
		private void numericUpDownZoomXAxisMin_ValueChanged(object sender, EventArgs e)
		{
			// Raising the X minimum to 1000 raises the X maximum box's lower limit to 1005, so the
			// range can never shrink below 5 units.
			int valZoomMin = Convert.ToInt32(numericUpDownZoomXAxisMin.Value);
			decimal decValZoomMin = Convert.ToDecimal(valZoomMin);
			decimal newZoomMaxMin = decValZoomMin + 5;
			numericUpDownZoomXAxisMax.Minimum = newZoomMaxMin;

			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisX.Minimum = valZoomMin;
			decimal valZoomMax = numericUpDownZoomXAxisMax.Value;
			// The label interval equals the visible width, so labels appear only at the two ends;
			// with min 1000 and max 3000 it is 2000.
			double interval = Convert.ToInt32(valZoomMax) - valZoomMin;
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisX.LabelStyle.Interval = interval;
			// The grid offset of -min keeps the major grid lines at multiples of the interval
			// measured from 0 rather than from the new minimum.
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisX.MajorGrid.IntervalOffset = -valZoomMin;
		}

		private void numericUpDownZoomXAxisMax_ValueChanged(object sender, EventArgs e)
		{
			// Lowering the X maximum to 3000 lowers the X minimum box's upper limit to 2995; the
			// label interval is again max minus min.
			int valZoomMax = Convert.ToInt32(numericUpDownZoomXAxisMax.Value);
			decimal decValZoomMax = Convert.ToDecimal(valZoomMax);
			decimal newZoomMinMax = decValZoomMax - 5;
			numericUpDownZoomXAxisMin.Maximum = newZoomMinMax;

			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisX.Maximum = valZoomMax;
			decimal valZoomMin = numericUpDownZoomXAxisMin.Value;
			double interval = valZoomMax - Convert.ToInt32(valZoomMin);
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisX.LabelStyle.Interval = interval;
		}

		private void numericUpDownZoomYAxisMin_ValueChanged(object sender, EventArgs e)
		{
			// Same as the X minimum handler, for the Y axis.
			int valZoomMin = Convert.ToInt32(numericUpDownZoomYAxisMin.Value);
			decimal decValZoomMin = Convert.ToDecimal(valZoomMin);
			decimal newZoomMaxMin = decValZoomMin + 5;
			numericUpDownZoomYAxisMax.Minimum = newZoomMaxMin;

			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisY.Minimum = valZoomMin;
			decimal valZoomMax = numericUpDownZoomYAxisMax.Value;
			double interval = Convert.ToInt32(valZoomMax) - valZoomMin;
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisY.LabelStyle.Interval = interval;
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisY.MajorGrid.IntervalOffset = -valZoomMin;
		}

		private void numericUpDownZoomYAxisMax_ValueChanged(object sender, EventArgs e)
		{
			// Same as the X maximum handler, for the Y axis.
			int valZoomMax = Convert.ToInt32(numericUpDownZoomYAxisMax.Value);
			decimal decValZoomMax = Convert.ToDecimal(valZoomMax);
			decimal newZoomMinMax = decValZoomMax - 5;
			numericUpDownZoomYAxisMin.Maximum = newZoomMinMax;

			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisY.Maximum = valZoomMax;
			decimal valZoomMin = numericUpDownZoomYAxisMin.Value;
			double interval = valZoomMax - Convert.ToInt32(valZoomMin);
			chartIGCToneAdjustmentPlot.ChartAreas[0].AxisY.LabelStyle.Interval = interval;
		}

		private void LoadControlPointsForInitialFreedrawPlot()
		{
			// Reset linear mode before resetting fredraw plot.
			checkBoxLinearInterp.Checked = false;
			// The check box change above runs its handler only if the box was checked, so the
			// field is also set here; the reset that follows builds the curve with linear mode
			// off.
			__freedrawCtx.linearModeOn = false;

			ResetFreedrawPlot(__freedrawCtx);
			UpdateRegistersWithFreedrawCurve();
		}
		
		[return: MarshalAs(UnmanagedType.I1)]
		private bool ResetFreedrawPlotWithSavedControlPoints(string controlPointsFileName)
		{
			// Asks the backend to read the control points from the file; on failure nothing else
			// in this method runs and false is returned.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE";
			intent.SetData("controlPointsFileName", controlPointsFileName);
			intent.Run();

			bool success = (bool)intent.GetData("success");
			if (success == true)
			{
				// Linear mode may/may not be enabled depending on how it was previously saved.
				object val = intent.GetData("linearModeOn");
				if (val != null)
				{
					__freedrawCtx.linearModeOn = (bool)val;
				}
				else
				{
					// Backwards compatibility path to support loading control points file saved before linear interp option was available.
					// If the value is missing, just assume linear mode is off.
					__freedrawCtx.linearModeOn = false;
				}
				// The generated points are copied into the series without asking for a refresh
				// first.
				LoadInterpolatedPointsIntoPlot(__freedrawCtx);
				System.Drawing.Color borderColor = System.Drawing.Color.White;
				int markerSize = 6;
				SetControlPointListMarkerProperties(__freedrawCtx, borderColor, MarkerStyle.Circle, markerSize);
				ClearSelectedControlPoint(__freedrawCtx);
				UpdateRegistersWithFreedrawCurve();
				// The check box is set inside a transaction so its handler does not send linear
				// mode to the backend or push the curve a second time.
				StartControlSettingTransaction();
				checkBoxLinearInterp.Checked = __freedrawCtx.linearModeOn;
				EndControlSettingTransaction();
			}
			return success;
		}

		private void LoadInterpolatedPointsIntoPlot(FreedrawContext ctx)
		{
			// Same refill as GenerateInterpolatedFreedrawPlot, but without running the refresh
			// action and without refreshing the chart.
			ctx.freedrawSeries.Points.Clear();
			foreach (DataPoint pt in ctx.freedrawGeneratedDataPoints)
			{
				ctx.freedrawSeries.Points.Add(pt);
			}
		}

		// ---

		private void FormatControlPointStyle(DataPoint pt)
		{
			// Gives a point the normal unselected look; SetSelectedControlPoint and
			// ClearSelectedControlPoint use it to undo the red selected look.
			if (null != pt)
			{
				pt.MarkerSize = 6;
				pt.MarkerStyle = MarkerStyle.Circle;
				System.Drawing.Color borderColor = System.Drawing.Color.White;
				pt.MarkerBorderColor = borderColor;
				System.Drawing.Color pointColor = pt.Color;
				pt.MarkerColor = pointColor;
			}
		}
		
		private void checkBoxLinearInterp_CheckChanged(object sender, EventArgs e)
		{
			// For a user click, the new mode goes to the backend, the curve is redrawn and sent to
			// the device; no undo entry is added for this change.
			if (IsControlSettingTransactionInProgress() == true)
				return;  // Indicates a save file has loaded a control points structure, which may specify to linear mode to be on/off.
			SetLinearModeOn(__freedrawCtx, checkBoxLinearInterp.Checked);
			GenerateInterpolatedFreedrawPlot(__freedrawCtx);
			UpdateRegistersWithFreedrawCurve();
		}

		// ---

		private void listBoxUndoList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A user selection in the undo list restores that snapshot.
			if (IsControlSettingTransactionInProgress() == true)
				return;  // Indicates we are resetting the plot with a control structure and we don't want to create a new item in the undo stack for this change.
			// The newest entry is at index 0; choosing an older entry restores it without removing
			// the newer entries, and the next edit adds a new entry at the top.
			FreedrawUndoItem undoItem = listBoxUndoList.SelectedItem as FreedrawUndoItem;
			ResetFreedrawPlotWithUndoItem(undoItem);
		}

		private List<DataPoint> GetFreedrawControlDataPoints()
		{
			// On an Intent error or a null reply a fresh empty list is returned, so later edits
			// act on a list the backend did not supply.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_GET_CONTROL_POINT_LIST";
			intent.Run();
			if (intent.Status == IntentStatus.Error)
			{
				return new List<DataPoint>();
			}

			List<DataPoint> list = intent.GetData("control_points") as List<DataPoint>;
			if (null == list)
			{
				list = new List<DataPoint>();
				LOG.Debug("IGC Tone Adjustment", "GetFreedrawControlDataPoints: System/coding error, DataPoint list was null");
			}

			return list;
		}

		private List<DataPoint> GetFreedrawGeneratedDataPoints()
		{
			// Same fallback as GetFreedrawControlDataPoints, for the interpolated points.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST";
			intent.Run();
			if (intent.Status == IntentStatus.Error)
			{
				return new List<DataPoint>();
			}

			List<DataPoint> list = intent.GetData("points") as List<DataPoint>;
			if (null == list)
			{
				list = new List<DataPoint>();
				LOG.Debug("IGC Tone Adjustment", "GetFreedrawGeneratedDataPoints: System/coding error, DataPoint list was null");
			}

			return list;
		}
		
		private void SetDebugApplyConstraint([MarshalAs(UnmanagedType.I1)] bool enable)
		{
			// Sends the debug constraint setting to the backend; nothing is redrawn here.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT";
			intent.SetData("enable", enable);
			intent.Run();
		}

		private void SetLinearModeOn(FreedrawContext ctx, [MarshalAs(UnmanagedType.I1)] bool linearModeOn)
		{
			// The "force" flag goes with the request, and the context is updated afterwards even
			// if the Intent fails.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_SET_LINEAR_MODE";
			intent.SetData("flag", "force");
			intent.SetData("enable", linearModeOn);
			intent.Run();

			ctx.linearModeOn = linearModeOn;
		}
		
		private void SetControlPointListMarkerProperties(FreedrawContext ctx, System.Drawing.Color markerBorderColor, MarkerStyle style, int markerSize)
		{
			// Applies one marker look to every control point, which also removes the red selected
			// look from any of them.
			foreach (DataPoint pt in ctx.freedrawControlDataPoints)
			{
				pt.MarkerBorderColor = markerBorderColor;
				pt.MarkerStyle = style;
				pt.MarkerSize = markerSize;
			}
		}
		
		private string GetControlPointsString(List<DataPoint> controlPointList)
		{
			// Writes each point as "x,y," in invariant culture, leaving a trailing comma: (0,0),
			// (1024,1500) and (4095,4095) give "0,0,1024,1500,4095,4095,".
			string cpString = "";
			foreach (DataPoint pt in controlPointList)
			{
				double y = pt.YValues[0];
				double x = pt.XValue;
				cpString += x.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + y.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
			}
			return cpString;
		}
		
		[return: MarshalAs(UnmanagedType.I1)]
		private bool RestoreControlPointsListFromString(string cpString)
		{
			// Sends a string in the GetControlPointsString format to the backend to rebuild the
			// control points; the result is only logged on failure and returned.
			Intent intent = new Intent();
			intent.Action = "IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING";
			intent.SetData("controlPointsString", cpString);
			intent.Run();

			bool success = (bool)intent.GetData("success");
			if (success == false)
			{
				LOG.Error("Tone Adjustment", "Unable to restore control points.");
			}
			return success;
		}
		
		private void AddCurrentFreedrawStateToUndoList()
		{
			// Each entry is a snapshot of the curve and its mode, so later edits to the live
			// points do not change it.
			FreedrawUndoItem undoItem = new FreedrawUndoItem();

			// Store control point list
			foreach (DataPoint pt in __freedrawCtx.freedrawControlDataPoints)
			{
				// New DataPoint objects are made with only X and the first Y, so marker styling
				// and selection state are not stored.
				undoItem.controlPointsList.Add(new DataPoint(pt.XValue, pt.YValues[0]));
			}
			
			// Store linear mode state
			undoItem.linearModeOn = __freedrawCtx.linearModeOn;

			// Store the name
			uint undoIndex = __undoCount;
			// With the counter at 4 after a removal the entry reads "Curve 4 (Removed point)"; a
			// load reads "Curve 4 (Loaded file <path>)", and NONE adds no suffix.
			undoItem.name = "Curve " + undoIndex.ToString();

			// Provide a more detailed name for certain actions that were done.
			FreedrawRecentAction recentAction = __freedrawCtx.freedrawRecentAction;
			if (FreedrawRecentAction.FREEDRAW_RECENT_ACTION_LOAD_FILE == recentAction)
			{
				undoItem.name += (" (" + GetActionString(FreedrawRecentAction.FREEDRAW_RECENT_ACTION_LOAD_FILE) + " " + __mostRecentLoadedFile + ")");
			}
			else if (FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE != recentAction)
			{
				undoItem.name += (" (" + GetActionString(recentAction) + ")");
			}
			
			// Store into list
			listBoxUndoList.Items.Insert(0, undoItem);

			// The new top entry is selected inside a transaction so the selection handler does not
			// restore the state just stored.
			StartControlSettingTransaction();
			listBoxUndoList.SelectedIndex = 0;
			EndControlSettingTransaction();
			// The counter grows after each entry and is not reduced by undo selections.
			__undoCount += 1;
		}
		
		private string GetActionString(FreedrawRecentAction action)
		{
			// Text for the undo name suffix; NONE gives an empty string.
			switch (action)
			{
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE: return "";
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_ADD_POINT: return "Added point";
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_REMOVE_POINT: return "Removed point";
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_MOVE_POINT: return "Moved point";
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_LOAD_FILE: return "Loaded file";
				case FreedrawRecentAction.FREEDRAW_RECENT_ACTION_RESET: return "Reset";
			}
			// Unknown
			LANROREX.DBG.Assert(false, "Possible coding error: Unhandled FreedrawRecentAction");
			return "";
		}
		
		private void ResetFreedrawPlotWithUndoItem(FreedrawUndoItem undoItem)
		{
			// The whole restore runs as a transaction so the check box handler does not send the
			// mode or push the curve a second time.
			StartControlSettingTransaction();

			// Restore the linear mode
			SetLinearModeOn(__freedrawCtx, undoItem.linearModeOn);
			// The box only mirrors the mode already sent by SetLinearModeOn.
			checkBoxLinearInterp.Checked = undoItem.linearModeOn;

			// Restore the control points
			__freedrawCtx.freedrawControlDataPoints.Clear();
			// Points are copied again so edits to the live curve leave the stored undo item
			// unchanged.
			foreach (DataPoint pt in undoItem.controlPointsList)
				__freedrawCtx.freedrawControlDataPoints.Add(new DataPoint(pt.XValue, pt.YValues[0]));

			ClearSelectedControlPoint(__freedrawCtx);

			// Format after restoring the control points
			System.Drawing.Color borderColor = System.Drawing.Color.White;
			SetControlPointListMarkerProperties(__freedrawCtx, borderColor, MarkerStyle.Circle, 6);

			GenerateInterpolatedFreedrawPlot(__freedrawCtx);
			UpdateRegistersWithFreedrawCurve();

			EndControlSettingTransaction();
		}

		void listBoxUndoList_MouseMove(object sender, MouseEventArgs e)
		{
			// IndexFromPoint gives -1 when the mouse is below the last row.
			System.Drawing.Point pos = e.Location;
			int newUndoListHoveredIndex = listBoxUndoList.IndexFromPoint(pos);
			if (__undoListHoveredIndex != newUndoListHoveredIndex)
			{
				__undoListHoveredIndex = newUndoListHoveredIndex;
				// Moving off the rows changes the stored index to -1 but leaves the tooltip as it
				// was.
				if (newUndoListHoveredIndex > -1)
				{
					// The tooltip is turned off and on around the text change so the new name
					// appears while the mouse stays over the list.
					toolTip.Active = false;
					toolTip.SetToolTip(listBoxUndoList, ((FreedrawUndoItem)(listBoxUndoList.Items[__undoListHoveredIndex])).name);
					toolTip.Active = true;
				}
			}
		}
		
		// --- Zoom Axis handling

		private void ResetZoom()
		{
			// Reset zoom to show full plot
			decimal newZoomXAxisMinVal = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MIN);
			// The minimums are lowered before the maximums are raised; 0 and 4095 are inside the
			// outer limits of their boxes in every zoom state, so none of these values is clamped.
			// Each change runs the matching zoom handler, which sets the axis.
			numericUpDownZoomXAxisMin.Value = newZoomXAxisMinVal;

			decimal newZoomXAxisMaxVal = Convert.ToDecimal(FreedrawContext.FREEDRAW_X_MAX);
			numericUpDownZoomXAxisMax.Value = newZoomXAxisMaxVal;

			decimal newZoomYAxisMinVal = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MIN);
			numericUpDownZoomYAxisMin.Value = newZoomYAxisMinVal;

			decimal newZoomYAxisMaxVal = Convert.ToDecimal(FreedrawContext.FREEDRAW_Y_MAX);
			numericUpDownZoomYAxisMax.Value = newZoomYAxisMaxVal;
		}

		// ---

		private void SetSelectedControlPoint(FreedrawContext ctx, DataPoint pt)
		{
			// A null point is ignored and the current selection stays.
			if (null != pt)
			{
				DataPoint currDataPoint = ctx.freedrawSelectedDataPoint;
				if (null != currDataPoint)
				{
					// The previous selection gets its normal look back before the new point is
					// marked.
					FormatControlPointStyle(currDataPoint);
				}

				ctx.freedrawSelectedDataPoint = pt;

				System.Drawing.Color borderColor = System.Drawing.Color.White;
				pt.MarkerBorderColor = borderColor;
				pt.MarkerSize = 10;
				System.Drawing.Color pointColor = System.Drawing.Color.Red;
				pt.MarkerColor = pointColor;
				numericUpDownSelectedControlPointX.Enabled = true;
				numericUpDownSelectedControlPointY.Enabled = true;

				StartControlSettingTransaction();
				// The int cast truncates, so a point at X 1023.7 shows 1023 in the box; the boxes
				// are set inside a transaction so their handler does not move the point.
				decimal xVal = Convert.ToDecimal((int)(pt.XValue));
				numericUpDownSelectedControlPointX.Value = xVal;
				decimal yVal = Convert.ToDecimal((int)(pt.YValues[0]));
				numericUpDownSelectedControlPointY.Value = yVal;
				EndControlSettingTransaction();
			}
		}

		// ---

		private void chartIGCToneAdjustmentPlot_PreviewKeyDown(object o, PreviewKeyDownEventArgs e)
		{
			// Alt with Left or Right changes the selection; without Alt, the arrow keys move the
			// selected point when there is one.
			DataPoint currPt = __freedrawCtx.freedrawSelectedDataPoint;
			// The pending flag is set when a key press moves the point and is cleared only by
			// KeyUp after the curve is pushed, so a key press that moves nothing keeps any
			// pending push.

			double keyXShift = 0.0;
			double keyYShift = 0.0;

			if (e.Alt == true)
			{
				if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
				{
					// With the alt modifier, select the previous or next control point to manipulate (cycle through list)
					if (null == currPt)
					{
						// With nothing selected, Alt+arrow selects the first control point.
						SetSelectedControlPoint(__freedrawCtx, __freedrawCtx.freedrawControlDataPoints[0]);
					}
					else
					{
						int index = __freedrawCtx.freedrawControlDataPoints.IndexOf(currPt);
						if (index >= 0)
						{
							if (e.KeyCode == Keys.Right)
							{
								DataPoint newSelectedPoint;
								index += 1;
								// Selection wraps around: with 5 points, Right from index 4 goes
								// to 0 and Left from 0 goes to 4.
								if (index >= __freedrawCtx.freedrawControlDataPoints.Count)
								{
									index = 0;
								}
								newSelectedPoint = __freedrawCtx.freedrawControlDataPoints[index];
								SetSelectedControlPoint(__freedrawCtx, newSelectedPoint);
							}
							else if (e.KeyCode == Keys.Left)
							{
								DataPoint newSelectedPoint;
								index -= 1;
								if (index < 0)
								{
									index = __freedrawCtx.freedrawControlDataPoints.Count - 1;
								}
								newSelectedPoint = __freedrawCtx.freedrawControlDataPoints[index];
								SetSelectedControlPoint(__freedrawCtx, newSelectedPoint);
							}
						}
					}
				}
			}
			else if (null != currPt)
			{
				// With no modifier, move the selected control point by allowable step amounts.
				if (e.KeyCode == Keys.Up)
				{
					// Arrows move the point by 10 units, Ctrl+arrows by 1; other keys leave both
					// shifts at zero and do nothing.
					if (e.Control == true)
						keyYShift = 1.0;
					else
						keyYShift = 10.0;
				}
				else if (e.KeyCode == Keys.Down)
				{
					if (e.Control == true)
						keyYShift = -1.0;
					else
						keyYShift = -10.0;
				}
				else if (e.KeyCode == Keys.Right)
				{
					if (e.Control == true)
						keyXShift = 1.0;
					else
						keyXShift = 10.0;
				}
				else if (e.KeyCode == Keys.Left)
				{
					if (e.Control == true)
						keyXShift = -1.0;
					else
						keyXShift = -10.0;
				}

				// The point may be moved only part of the way or not at all, so the boxes are
				// refreshed from its real position afterwards.
				if ((keyXShift != 0.0 || keyYShift != 0.0))
				{
					// Update the control point position and plot.
					double oldXValue = currPt.XValue;
					double oldYValue = currPt.YValues[0];
					SetControlPointPosition(__freedrawCtx, currPt, currPt.XValue + keyXShift, currPt.YValues[0] + keyYShift);
					currPt.Label = "";

					// Update the selected control point UI components
					StartControlSettingTransaction();
					decimal xVal = Convert.ToDecimal((int)(currPt.XValue));
					numericUpDownSelectedControlPointX.Value = xVal;
					decimal yVal = Convert.ToDecimal((int)(currPt.YValues[0]));   // round to nearest integer value
					numericUpDownSelectedControlPointY.Value = yVal;
					EndControlSettingTransaction();

					// Update the plot if the new position for the selected control point was valid and applied.
					if (oldXValue != currPt.XValue || oldYValue != currPt.YValues[0])
					{
						// Socket programming/eval board overhead is too slow - 
						// batch up repeated keypress events until the key is released before updating the device.
						GenerateInterpolatedFreedrawPlot(__freedrawCtx);
						// Only the chart is updated during a held key; the device waits for KeyUp.
						__freedrawCtx.freedrawChart.Refresh();
						// A key press that leaves the point where it was does not set this flag.
						__updateSelectedPointPositionByKeyboardInProgress = true;
					}
				}
			}
		}

		private void chartIGCToneAdjustmentPlot_KeyUp(object o, KeyEventArgs e)
		{
			// Socket programming/eval board overhead is too slow - 
			// batch up repeated keypress events until the key is released before updating the device.
			if (__updateSelectedPointPositionByKeyboardInProgress == true)
			{
				// One device update and one "Moved point" undo entry cover the whole key press,
				// however many repeats it produced.
				__updateSelectedPointPositionByKeyboardInProgress = false;
				WaitCursor();   // For responsiveness
				UpdateRegistersWithFreedrawCurve();
				__freedrawCtx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_MOVE_POINT;
				AddCurrentFreedrawStateToUndoList();
				NormalCursor();
			}
		}

		// ---

		/// <summary>
		/// Moves pt towards (x, y) inside the plot, keeping the control points in X order; the
		/// requested position may be applied only in part.
		/// </summary>
		private void SetControlPointPosition(FreedrawContext ctx, DataPoint pt, double x, double y)
		{
			// Passes the plot range limits to FreedrawEditing.MoveControlPoint, which changes pt
			// in the shared list.
			FreedrawEditing.MoveControlPoint(ctx.freedrawControlDataPoints, pt, x, y,
											 FreedrawContext.FREEDRAW_X_MIN, FreedrawContext.FREEDRAW_X_MAX,
											 FreedrawContext.FREEDRAW_Y_MIN, FreedrawContext.FREEDRAW_Y_MAX);
		}

		/// <summary>
		/// Left button: a control point is selected and dragged; on the curve a new point is made
		/// and dragged; elsewhere a zoom box starts. Right button removes the control point under
		/// the mouse (not the end points) and updates the device at once.
		/// </summary>
		private void chartIGCToneAdjustmentPlot_MouseDown(object sender, MouseEventArgs e)
		{
			// The chart takes focus so the arrow key handlers receive later key presses.
			FreedrawContext ctx = __freedrawCtx;
			// The arrow keys that move the selected point go to the focused chart.
			chartIGCToneAdjustmentPlot.Focus();
			ctx.freedrawMouseDownPoint = e.Location;
			ctx.freedrawMouseMoved = false;

			// Hit test within 6 pixels in each direction of a control point, for both mouse
			// buttons.
			DataPoint hitPoint = FreedrawEditing.FindControlPointAt(ctx.freedrawChart.ChartAreas[0], ctx.freedrawControlDataPoints, e.Location, FREEDRAW_HIT_PIXELS, FREEDRAW_HIT_PIXELS);
			if (e.Button == MouseButtons.Right)
			{
				// A right-click on an end point or on empty space does nothing.
				if (hitPoint != null && !FreedrawEditing.IsEndPoint(ctx.freedrawControlDataPoints, hitPoint))
				{
					ClearSelectedControlPoint(ctx);
					ctx.freedrawControlDataPoints.Remove(hitPoint);
					GenerateInterpolatedFreedrawPlot(ctx);
					UpdateRegistersWithFreedrawCurve();
					ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_REMOVE_POINT;
					AddCurrentFreedrawStateToUndoList();
				}
				return;
			}
			// Middle and other buttons are ignored.
			if (e.Button != MouseButtons.Left)
				return;

			// Cleared at each left press so that MouseUp can tell whether anything was added or
			// moved.
			ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE;
			if (hitPoint == null)
			{
				// Off a point, a press near the curve adds a new control point, unless the list is
				// already at the maximum count; the curve is redrawn with it at once but the
				// device waits for MouseUp.
				hitPoint = FreedrawEditing.AddControlPointOnCurve(ctx.freedrawChart.ChartAreas[0], ctx.freedrawControlDataPoints, ctx.freedrawGeneratedDataPoints,
																  e.Location, FREEDRAW_HIT_PIXELS, ctx.FREEDRAW_MAX_NUM_CONTROL_POINTS);
				if (hitPoint != null)
				{
					ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_ADD_POINT;
					GenerateInterpolatedFreedrawPlot(ctx);
				}
			}

			// The start position is copied so MouseUp can tell whether the drag moved the point.
			if (hitPoint != null)
			{
				SetSelectedControlPoint(ctx, hitPoint);
				ctx.freedrawDragInProgress = true;
				ctx.freedrawDragDataPoint = hitPoint;
				ctx.freedrawDragDataPointRecentActionPosition = new DataPoint(hitPoint.XValue, hitPoint.YValues[0]);
			}
			else
			{
				// A press on empty chart space starts a zoom box; the end stays null until the
				// mouse moves.
				__zoomStartPoint = e.Location;
				__zoomEndPoint = null;
			}
		}

		/// <summary>
		/// Shows the plot coordinates under the mouse; drags the point or the zoom box.
		/// </summary>
		private void chartIGCToneAdjustmentPlot_MouseMove(object sender, MouseEventArgs e)
		{
			FreedrawContext ctx = __freedrawCtx;
			ChartArea area = ctx.freedrawChart.ChartAreas[0];
			// Pixel positions are converted to plot values; the label shows them rounded, such as
			// "x: 2048 y: 1990".
			double x = area.AxisX.PixelPositionToValue(e.X);
			double y = area.AxisY.PixelPositionToValue(e.Y);
			labelCoordinates.Text = string.Format("x: {0} y: {1}", (int)Math.Round(x), (int)Math.Round(y));

			// A drag moves the point on every mouse move, clamped by SetControlPointPosition, and
			// redraws the curve; the device is not updated until MouseUp.
			if (ctx.freedrawDragInProgress)
			{
				DataPoint pt = ctx.freedrawDragDataPoint;
				ctx.freedrawMouseMoved = true;
				SetControlPointPosition(ctx, pt, x, y);

				StartControlSettingTransaction();
				numericUpDownSelectedControlPointX.Value = Convert.ToDecimal((int)pt.XValue);
				numericUpDownSelectedControlPointY.Value = Convert.ToDecimal((int)pt.YValues[0]);
				EndControlSettingTransaction();

				// The boxes are set inside a transaction so their handler does not move the point
				// again.
				GenerateInterpolatedFreedrawPlot(ctx);
			}
			else if (__zoomStartPoint != null)
			{
				__zoomEndPoint = e.Location;
				chartIGCToneAdjustmentPlot.Invalidate();
			}
		}

		/// <summary>
		/// Ends a drag: an added or moved point goes to the device and into the undo list. Ends a
		/// zoom box: the box becomes the visible range.
		/// </summary>
		private void chartIGCToneAdjustmentPlot_MouseUp(object sender, MouseEventArgs e)
		{
			FreedrawContext ctx = __freedrawCtx;
			// The undo entry and device update happen once per drag here, not on each mouse move.
			if (ctx.freedrawDragInProgress)
			{
				DataPoint pt = ctx.freedrawDragDataPoint;
				DataPoint start = ctx.freedrawDragDataPointRecentActionPosition;
				ctx.freedrawDragInProgress = false;
				ctx.freedrawDragDataPoint = null;
				// A drag that ends where it started is not a move: a plain click on an existing
				// point leaves the action at NONE, so only the selection changes.
				bool moved = pt.XValue != start.XValue || pt.YValues[0] != start.YValues[0];
				if (moved && ctx.freedrawRecentAction != FreedrawRecentAction.FREEDRAW_RECENT_ACTION_ADD_POINT)
				{
					ctx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_MOVE_POINT;
				}
				// An added point is pushed and recorded as "Added point" even if it was then
				// dragged; a moved existing point is recorded as "Moved point".
				if (ctx.freedrawRecentAction != FreedrawRecentAction.FREEDRAW_RECENT_ACTION_NONE)
				{
					UpdateRegistersWithFreedrawCurve();
					AddCurrentFreedrawStateToUndoList();
				}
			}
			else if (__zoomStartPoint != null)
			{
				if (__zoomEndPoint != null)
				{
					// The boxes were stored as ValueType, so they are unboxed back to Points here.
					System.Drawing.Point p1 = (System.Drawing.Point)__zoomStartPoint;
					System.Drawing.Point p2 = (System.Drawing.Point)__zoomEndPoint;
					// A box of a few pixels is a click, not a zoom.
					if (Math.Abs(p2.X - p1.X) > 5 && Math.Abs(p2.Y - p1.Y) > 5)
					{
						ChartArea area = ctx.freedrawChart.ChartAreas[0];
						double x1 = area.AxisX.PixelPositionToValue(p1.X), x2 = area.AxisX.PixelPositionToValue(p2.X);
						double y1 = area.AxisY.PixelPositionToValue(p1.Y), y2 = area.AxisY.PixelPositionToValue(p2.Y);
						// Min and max are taken per axis because the drag can run in any direction
						// and the Y pixel axis points downward, so the top pixel gives the larger
						// Y value.
						SetZoom(Math.Min(x1, x2), Math.Max(x1, x2), Math.Min(y1, y2), Math.Max(y1, y2));
					}
				}
				__zoomStartPoint = null;
				__zoomEndPoint = null;
				chartIGCToneAdjustmentPlot.Invalidate();
			}
		}

		/// <summary>
		/// Zooms in (wheel forward) or out around the plot point under the mouse.
		/// </summary>
		private void chartIGCToneAdjustmentPlot_MouseWheel(object sender, MouseEventArgs e)
		{
			ChartArea area = __freedrawCtx.freedrawChart.ChartAreas[0];
			double x = area.AxisX.PixelPositionToValue(e.X);
			double y = area.AxisY.PixelPositionToValue(e.Y);
			// The point under the mouse stays fixed: with X shown from 0 to 4095 and the mouse at
			// 2000, one wheel-forward step gives 2000 - 2000*0.8 = 400 to 2000 + 2095*0.8 = 3676;
			// a backward step scales by 1.25 and is clamped by the box limits.
			double factor = (e.Delta > 0) ? 0.8 : 1.25;
			double xMin = Convert.ToDouble(numericUpDownZoomXAxisMin.Value), xMax = Convert.ToDouble(numericUpDownZoomXAxisMax.Value);
			double yMin = Convert.ToDouble(numericUpDownZoomYAxisMin.Value), yMax = Convert.ToDouble(numericUpDownZoomYAxisMax.Value);
			SetZoom(x - (x - xMin) * factor, x + (xMax - x) * factor, y - (y - yMin) * factor, y + (yMax - y) * factor);
		}

		/// <summary>
		/// Shows the given range through the zoom boxes, each value kept inside its box's limits.
		/// </summary>
		private void SetZoom(double xMin, double xMax, double yMin, double yMax)
		{
			// The limits of each box depend on the other box's value, so all limits are first
			// widened by a full reset; without it, zooming from 0..100 to 2000..3000 would clamp
			// the new minimum to 95, while after the reset the minimum takes 2000 and the
			// maximum's limit rises to 2005.
			ResetZoom();
			SetZoomBoxValue(numericUpDownZoomXAxisMin, xMin);
			SetZoomBoxValue(numericUpDownZoomXAxisMax, xMax);
			SetZoomBoxValue(numericUpDownZoomYAxisMin, yMin);
			SetZoomBoxValue(numericUpDownZoomYAxisMax, yMax);
		}

		private void SetZoomBoxValue(NumericUpDown box, double value)
		{
			// The value is rounded and then clamped to the box's limits, because setting a
			// NumericUpDown value outside them throws ArgumentOutOfRangeException.
			decimal decValue = Convert.ToDecimal(Math.Round(value));
			box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, decValue));
		}

		/// <summary>
		/// Draws the zoom box being dragged, and shows the help once after the first entry of a run.
		/// </summary>
		private void chartIGCToneAdjustmentPlot_OnPaint(object sender, PaintEventArgs e)
		{
			// The dashed box is drawn from the top-left corner with absolute sizes, so it draws
			// correctly for a drag in any direction.
			if (__zoomStartPoint != null && __zoomEndPoint != null)
			{
				System.Drawing.Point p1 = (System.Drawing.Point)__zoomStartPoint;
				System.Drawing.Point p2 = (System.Drawing.Point)__zoomEndPoint;
				System.Drawing.Rectangle box = new System.Drawing.Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
				using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.White))
				{
					pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					e.Graphics.DrawRectangle(pen, box);
				}
			}
			// The flag is cleared before the popup is shown so it appears once, on the first paint
			// after EnterView set it.
			if (__showHelpInfo)
			{
				__showHelpInfo = false;
				ShowHelpInfo();
			}
		}

		private void ClearSelectedControlPoint(FreedrawContext ctx)
		{
			// Restores the normal look of the selected point, if any, and disables the boxes so
			// they cannot move a point while nothing is selected.
			DataPoint currDataPoint = ctx.freedrawSelectedDataPoint;
			if (null != currDataPoint)
			{
				FormatControlPointStyle(currDataPoint);
			}
			ctx.freedrawSelectedDataPoint = null;
			numericUpDownSelectedControlPointX.Enabled = false;
			numericUpDownSelectedControlPointY.Enabled = false;
		}

		private void numericUpDownSelectedControlPointXY_ValueChanged(object sender, EventArgs e)
		{
			// Both selected-point boxes share this handler, and it reads both values whichever box
			// changed.
			if (IsControlSettingTransactionInProgress() == true)
				return;  // Indicates control points list is being updated and UI update is for display only
			DataPoint currPt = __freedrawCtx.freedrawSelectedDataPoint;
			if (null != currPt)
			{
				double xVal = Convert.ToDouble(numericUpDownSelectedControlPointX.Value);
				double yVal = Convert.ToDouble(numericUpDownSelectedControlPointY.Value);
				
				// Update the control point position and plot.
				double oldXValue = currPt.XValue;
				double oldYValue = currPt.YValues[0];
				// The requested position may be applied only in part, so the boxes are rewritten
				// with where the point really went; a refused X of 5000 snaps back to the point's
				// current value.
				SetControlPointPosition(__freedrawCtx, currPt, xVal, yVal);
				currPt.Label = "";

				// Update the selected control point UI components
				StartControlSettingTransaction();
				// The rewrite runs inside a transaction so it does not call this handler again.
				decimal newXValAfterInterp = Convert.ToDecimal((int)(currPt.XValue));
				numericUpDownSelectedControlPointX.Value = newXValAfterInterp;
				decimal newYValAfterInterp = Convert.ToDecimal((int)(currPt.YValues[0]));
				numericUpDownSelectedControlPointY.Value = newYValAfterInterp;
				EndControlSettingTransaction();
				
				// Update the other UI components (generated data points, registers) if the new position for
				// the selected control point was valid and applied.
				if (oldXValue != currPt.XValue || oldYValue != currPt.YValues[0])
				{
					// Only a real change is redrawn, sent to the device and recorded as a "Moved
					// point" undo entry.
					WaitCursor();
					GenerateInterpolatedFreedrawPlot(__freedrawCtx);
					__freedrawCtx.freedrawChart.Refresh();
					UpdateRegistersWithFreedrawCurve();
					__freedrawCtx.freedrawRecentAction = FreedrawRecentAction.FREEDRAW_RECENT_ACTION_MOVE_POINT;
					AddCurrentFreedrawStateToUndoList();
					NormalCursor();
				}
			}
		}

		// ---

		int LimitToRange(int val, int min, int max)
		{
			// Clamps val to the inclusive range: (5000, 0, 4095) gives 4095 and (-3, 0, 4095)
			// gives 0.
			if (val < min)
			{
				return min;
			}
			return val <= max ? val : max;
		}

		// ---

		private void buttonResetZoom_Click(object sender, EventArgs e)
		{
			ResetZoom();
		}

		// --- Help event handlers
		
		private void ShowHelpInfo()
		{
			System.Drawing.Point screenPos;
			// The popup is placed three quarters across and one third down the chart, converted to
			// screen coordinates for Help.ShowPopup.
			System.Drawing.Point chartRelativeHelpPos = new System.Drawing.Point((chartIGCToneAdjustmentPlot.Width * 3) / 4,
																		chartIGCToneAdjustmentPlot.Height / 3);
			string helpInfo;
			helpInfo = "Modify the curve\n" +
				"• Left-click on the curve to create a control point.\n" +
				"• Drag a control point to shape the curve.\n" +
				"• Right-click on a control point to remove it.\n" +
				"The device is not updated until the mouse button is released.\n" +
				"\n" +
				"Select a control point by:\n" +
				"• Clicking on it.\n" +
				"• Hold Alt and press Left/Right Arrow keys to cycle through the points.\n" +
				"\n" +
				"Move the selected control point with the keyboard by:\n" +
				"• Press the Left/Right/Up/Down Arrow keys to move by small increments.\n" +
				"• Hold Ctrl and press the Arrow keys to move by the smallest unit increments.\n" +
				"• In either of the two options, you may hold the Arrow key for continued movement.\n" +
				"The device is not updated until the arrow key is released.\n" +
				"\n" +
				"Zoom options using the mouse\n" +
				"• Click and hold on an empty part of the chart, and drag to draw a box over the desired area to zoom in.\n" +
				"• Place the mouse cursor over the desired area and use the scroll wheel to zoom in/out.\n" +
				"\n" +
				"Click anywhere to hide this help box.\n";
			screenPos = chartIGCToneAdjustmentPlot.PointToScreen(chartRelativeHelpPos);
			// The popup closes on the next click, as its last line tells the user.
			Help.ShowPopup(chartIGCToneAdjustmentPlot, helpInfo, screenPos);
		}
		
		private void labelFreedrawHelp_Click(object sender, EventArgs e)
		{
			ShowHelpInfo();
		}

		#region IWorkflow
		public virtual void EnterView()
		{
			// On the first run only, the help is queued for the next chart paint and the shared
			// first-run flag is cleared, so later entries do not show it.
			if (Module1.IsFirstRun)
			{
				// Show the help the first time QDCM is run
				__showHelpInfo = true;
				Module1.IsFirstRun = false;
			}
		}

		public virtual void LeaveView()
		{}

		public virtual bool AllowNext
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				return mAllowNext;
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				// An enable or disable action is sent only when the value changes, with this view
				// as its data.
				if (mAllowNext != value)
				{
					string action;
					mAllowNext = value;
					if (mAllowNext)
					{
						action = "ENABLE_NEXT";
					}
					else
					{
						action = "DISABLE_NEXT";
					}
					Intent intent = new Intent();
					intent.Action = action;
					intent.SetData("view", this);
					intent.Run();
				}
			}
		}
		
		public virtual bool AllowBack
		{
			[return: MarshalAs(UnmanagedType.I1)]
			get
			{
				return mAllowBack;
			}
			[param: MarshalAs(UnmanagedType.I1)]
			set
			{
				// Same change-only rule as AllowNext, for the Back action.
				if (mAllowBack != value)
				{
					string action;
					mAllowBack = value;
					if (mAllowBack)
					{
						action = "ENABLE_BACK";
					}
					else
					{
						action = "DISABLE_BACK";
					}
					Intent intent = new Intent();
					intent.Action = action;
					intent.SetData("view", this);
					intent.Run();
				}
			}
		}

		public virtual void SaveSetting(XElement xnode)
		{
			// The local true is the value compared against, so linear mode is written as "l" and
			// any other mode as "c".
			bool linearModeOn = true;
			if (null == xnode)
			{
				LOG.Error("Tone Adjustment", "Error. Failed to save settings.");
				return;
			}

			XElement xnode0 = new XElement("igctoneadjustment");

			// --- Save current state
			string controlPointsString, linearOn;
			// A null target node is logged and nothing is written.
			if (__freedrawCtx.linearModeOn == linearModeOn)
				linearOn = "l";
			else
				linearOn = "c";  // catmull-rom interp
			controlPointsString = GetControlPointsString(__freedrawCtx.freedrawControlDataPoints);
			SaveItem(xnode0, "curveIM", linearOn);
			SaveItem(xnode0, "curveControlPoints", controlPointsString);
			 
			// Layout under "igctoneadjustment": curveIM, curveControlPoints, an undoList of
			// undoItem1..undoItemN each with name, im and controlPoints, then undoListCount and
			// undoListSelectedIndex.
			XElement xnodeN = new XElement("undoList");
			uint itemNum = 1;
			// Items are written in list order, newest first, so LoadSetting rebuilds the same
			// order by appending.
			foreach (FreedrawUndoItem undoItem in listBoxUndoList.Items)
			{
				XElement xnodeK = new XElement("undoItem" + (itemNum++).ToString());
				if (undoItem.linearModeOn == linearModeOn)
					linearOn = "l";
				else
					linearOn = "c";  // catmull-rom interp
				SaveItem(xnodeK, "name", undoItem.name);
				SaveItem(xnodeK, "im", linearOn);
				SaveItem(xnodeK, "controlPoints", GetControlPointsString(undoItem.controlPointsList));
				xnodeN.Add(xnodeK);
			}
			xnode0.Add(xnodeN);
			// The counter and selected index are saved so the next undo name and the highlighted
			// entry continue where they were.
			SaveItem(xnode0, "undoListCount", __undoCount);
			SaveItem(xnode0, "undoListSelectedIndex", listBoxUndoList.SelectedIndex);
			
			xnode.Add(xnode0);
		}

		/// <summary>
		/// Restores what SaveSetting wrote under "igctoneadjustment": the undo list, its
		/// numbering and selection, and the current curve, which is then sent to the device.
		/// </summary>
		public virtual bool LoadSetting(XElement xnode)
		{
			// Returns false without changing anything when the node or its "igctoneadjustment"
			// child is missing.
			XElement xnode0 = (null == xnode) ? null : xnode.Element("igctoneadjustment");
			if (null == xnode0)
				return false;

			bool success;
			// The transaction keeps the undo list and linear mode box handlers from acting on the
			// changes made here.
			StartControlSettingTransaction();
			try
			{
				// The undo list is rebuilt first; the current curve is restored separately from
				// curveControlPoints afterwards.
				listBoxUndoList.Items.Clear();
				XElement xnodeN = xnode0.Element("undoList");
				if (null != xnodeN)
				{
					foreach (XElement xnodeK in xnodeN.Elements())
					{
						FreedrawUndoItem undoItem = new FreedrawUndoItem();
						undoItem.name = LoadItem(xnodeK, "name");
						undoItem.linearModeOn = (LoadItem(xnodeK, "im") == "l");
						// Empty entries are dropped, so the trailing comma written by
						// GetControlPointsString is ignored; values are read in pairs, and an odd
						// last value is skipped.
						string[] values = LoadItem(xnodeK, "controlPoints").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
						for (int i = 0; i + 1 < values.Length; i += 2)
						{
							undoItem.controlPointsList.Add(new DataPoint(double.Parse(values[i]), double.Parse(values[i + 1])));
						}
						listBoxUndoList.Items.Add(undoItem);
					}
				}
				// A missing or malformed count or index raises an exception that is caught below
				// and turns the load into a failure, with the transaction still ended.
				__undoCount = uint.Parse(LoadItem(xnode0, "undoListCount"));
				// Set inside the transaction, so the selection does not restore that entry over
				// the curve loaded next; an index outside the list throws and fails the load.
				listBoxUndoList.SelectedIndex = int.Parse(LoadItem(xnode0, "undoListSelectedIndex"));

				bool linearModeOn = (LoadItem(xnode0, "curveIM") == "l");
				SetLinearModeOn(__freedrawCtx, linearModeOn);
				checkBoxLinearInterp.Checked = linearModeOn;
				// The mode is sent before the points are restored, and the check box change is
				// silenced by the transaction.
				success = RestoreControlPointsListFromString(LoadItem(xnode0, "curveControlPoints"));
			}
			catch (Exception ex)
			{
				// Any exception is traced and reported as failure; undo items read before it stay
				// in the list.
				LOG.Trace("Tone Adjustment", ex);
				success = false;
			}
			finally
			{
				EndControlSettingTransaction();
			}

			// Only a successful load clears the selection, restyles the points, redraws the curve
			// and sends it to the device.
			if (success)
			{
				ClearSelectedControlPoint(__freedrawCtx);
				SetControlPointListMarkerProperties(__freedrawCtx, System.Drawing.Color.White, MarkerStyle.Circle, 6);
				GenerateInterpolatedFreedrawPlot(__freedrawCtx);
				UpdateRegistersWithFreedrawCurve();
			}
			return success;
		}

		public virtual void ApplyDefault()
		{
			// Rebuilds the default points from the Points on Reset box and sends them to the
			// device without adding an undo entry.
			ResetFreedrawPlot(__freedrawCtx);
			UpdateRegistersWithFreedrawCurve();
		}

		public virtual void ApplySettings()
		{
			// Do not force enable disable linear mode here when loading settings, file might say otherwise.
			UpdateRegistersWithFreedrawCurve();
		}
		#endregion

		// --- Data structures

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
		{
			// With disposing true the tooltip container is released first and the base control is
			// disposed even if that throws.
			if (disposing)
			{
				try
				{
					DestroyWindowsResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// A snapshot of one curve state for the undo list; ToString returns the name, which is the
		/// text the list box shows.
		/// </summary>
		private class FreedrawUndoItem : IDisposable
		{
			// --- Data members
			public List<DataPoint> controlPointsList;
			public string name;
			public bool linearModeOn;

			// --- Constructors
			public FreedrawUndoItem()
			{
				controlPointsList = new List<DataPoint>();
				name = "Curve";
				linearModeOn = false;
			}

			// --- Member functions

			public override string ToString()
			{
				return name;
			}

			// --- Overrides and standard IDisposable implementations

			protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
			{
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
		/// <summary>
		/// State shared by all curve editing: the chart and series, the control and generated point
		/// lists, and drag, selection and recent-action state.
		/// </summary>
		private class FreedrawContext : IDisposable
		{
			// Statics
			public static double FREEDRAW_X_MIN = 0;
			/// <summary>
			/// The plot range is 0 to 4095 on both axes; zoom limits, default points, hit limits
			/// and the maximum control point count are all derived from these values.
			/// </summary>
			public static double FREEDRAW_X_MAX = 4095;
			public static double FREEDRAW_Y_MIN = 0;
			public static double FREEDRAW_Y_MAX = 4095;
			public static double FREEDRAW_POINT_THRESH_BUFFER_X = 1;
			public static double FREEDRAW_POINT_THRESH_BUFFER_Y = 1;
			
			public Chart freedrawChart;
			public Series freedrawSeries;
			public bool freedrawDragInProgress;
			public DataPoint freedrawDragDataPoint;
			/// <summary>
			/// Copy of the dragged point's position at the press, compared at MouseUp to decide
			/// whether it moved.
			/// </summary>
			public DataPoint freedrawDragDataPointRecentActionPosition;
			public DataPoint freedrawSelectedDataPoint;
			public FreedrawRecentAction freedrawRecentAction;
			public bool freedrawMouseMoved;
			/// <summary>
			/// Boxed Point of the last mouse press on the chart.
			/// </summary>
			public ValueType freedrawMouseDownPoint;
			public List<DataPoint> freedrawControlDataPoints;
			public List<DataPoint> freedrawGeneratedDataPoints;
			/// <summary>
			/// Set to FREEDRAW_X_MAX + 1 in InitializeFreedrawPlot and passed as the limit when a
			/// point is added on the curve.
			/// </summary>
			public int FREEDRAW_MAX_NUM_CONTROL_POINTS;
			public string freedrawCurveIdString;
			public bool linearModeOn;

			public FreedrawContext()
			{
				freedrawDragInProgress = false;
				freedrawMouseMoved = false;
				freedrawControlDataPoints = new List<DataPoint>();
				freedrawSelectedDataPoint = null;
			}

			protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
			{
			}

			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// The last edit, used to name the next undo entry and, at MouseUp, to decide whether a
		/// drag is pushed to the device.
		/// </summary>
		private enum FreedrawRecentAction : int
		{
			FREEDRAW_RECENT_ACTION_NONE = 0,
			FREEDRAW_RECENT_ACTION_ADD_POINT = 1,
			FREEDRAW_RECENT_ACTION_REMOVE_POINT = 2,
			FREEDRAW_RECENT_ACTION_MOVE_POINT = 3,
			FREEDRAW_RECENT_ACTION_LOAD_FILE = 4,
			FREEDRAW_RECENT_ACTION_RESET = 5,
		};
	}
}
