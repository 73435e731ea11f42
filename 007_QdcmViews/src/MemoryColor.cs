namespace QdcmViews
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using static QdcmViews.WorkflowViewSettings;


    using QDCMTYPES;
    using Talvavan.RALDALIN.Tools;
    using Talvavan.RALDALIN.Tools.UI;
    using Talvavan.RALDALIN.Tools.Framework;

    public partial class MemoryColor : UserControl, IWorkflowView
    {
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.Label labelSaturation;
        private System.Windows.Forms.Label labelHueAdjustment;
        private System.Windows.Forms.Label labelHueRangeOffset;
        private System.Windows.Forms.NumericUpDown numericUpDownHueRangeOffset;
        private System.Windows.Forms.Label labelHueRangeMin;
        private System.Windows.Forms.NumericUpDown numericUpDownHueRangeMin;
        private System.Windows.Forms.Label labelHueRangeMax;
        private System.Windows.Forms.NumericUpDown numericUpDownHueRangeMax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonToggleHue;
        private System.Windows.Forms.Label labelHueAdjust;
        private System.Windows.Forms.NumericUpDown numericUpDownHueAdjust;
        private System.Windows.Forms.TrackBar trackBarHue;
        private System.Windows.Forms.Button buttonToggleSaturation;
        private System.Windows.Forms.NumericUpDown numericUpDownSatAdjust;
        private System.Windows.Forms.TrackBar trackBarSaturation;
        private System.Windows.Forms.Label labelSatAdjust;
        private System.Windows.Forms.Button buttonToggleBrightness;
        private System.Windows.Forms.Label labelBrightnessAdjust;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightnessAdjust;
        private System.Windows.Forms.TrackBar trackBarBrightness;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.PictureBox listBoxMemoryColor;
        private System.Windows.Forms.Button buttonToggleAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.Label labelSatSmoothEdge;
        private System.Windows.Forms.CheckBox checkBoxSatSmoothEdgeLeft;
        private System.Windows.Forms.CheckBox checkBoxSatSmoothEdgeRight;
        private System.Windows.Forms.CheckBox checkBoxEnableBlending;
        private System.Windows.Forms.CheckBox checkBoxProtectMultiColorZone;
        private System.Windows.Forms.CheckBox checkBoxProtectHue;
        private System.Windows.Forms.CheckBox checkBoxProtectSaturation;
        private System.Windows.Forms.CheckBox checkBoxProtectBrightness;
        private System.Windows.Forms.CheckBox checkBoxProtectContrast;
        private System.Windows.Forms.Label labelCommonSettingsDetail;
        private System.Windows.Forms.Button buttonPlotAdjustmentProfiles;
        private System.Windows.Forms.Label labelSatRangeMax;
        private System.Windows.Forms.NumericUpDown numericUpDownSatRangeMax;
        private System.Windows.Forms.Label labelSatRangeMin;
        private System.Windows.Forms.NumericUpDown numericUpDownSatRangeMin;
        private System.Windows.Forms.Label labelSatRangeOffset;
        private System.Windows.Forms.NumericUpDown numericUpDownSatRangeOffset;
        private System.Windows.Forms.Label labelBrightnessRangeMax;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightnessRangeMax;
        private System.Windows.Forms.Label labelBrightnessRangeMin;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightnessRangeMin;
        private System.Windows.Forms.Label labelBrightnessRangeOffset;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightnessRangeOffset;
        private System.Windows.Forms.CheckBox checkBoxBrightnessSmoothEdgeRight;
        private System.Windows.Forms.CheckBox checkBoxBrightnessSmoothEdgeLeft;
        private System.Windows.Forms.Label labelBrightnessSmoothEdge;
        private System.Windows.Forms.Label labelCommonSettings;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHueSlider;
        private System.Windows.Forms.Label labelHueSliderMax;
        private System.Windows.Forms.Label labelHueSliderMid;
        private System.Windows.Forms.Label labelHueSliderMin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSaturationSlider;
        private System.Windows.Forms.Label labelSaturationSliderMax;
        private System.Windows.Forms.Label labelSaturationSliderMid;
        private System.Windows.Forms.Label labelSaturationSliderMin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label labelBrightnessSliderMax;
        private System.Windows.Forms.Label labelBrightnessSliderMid;
        private System.Windows.Forms.Label labelBrightnessSliderMin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton tabSkin;
        private System.Windows.Forms.Label lbSep;
        private System.Windows.Forms.RadioButton tabGreen;
        private System.Windows.Forms.RadioButton tabSky;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The toggle buttons compare against these values. A button is disabled when its
        /// adjustment equals the value.
        /// </summary>
        private static int DEFAULT_HUE_TICKS = 0;
        private static int DEFAULT_SATURATION_TICKS = 0;
        private static int DEFAULT_BRIGHTNESS_TICKS = 0;

        private int mSelectedTabIndex = 0;
        private MemoryColorPlot __memoryColorPlot = null;
        /// <summary>
        /// These names double as the zone text sent by SetZone and as the XML element prefixes in
        /// SaveSetting. The order matches the tab indexes: skin 0, sky 1, greenery 2.
        /// </summary>
        string[] __memCols = new string[] { "skin", "sky", "foliage" };
        private bool __controlSettingTransactionInProgress = false;
        
        #region "IWorkflowView members"
        protected bool mAllowNext;
        protected bool mAllowBack;
        #endregion

        public MemoryColor()
        {
            InitializeComponent();
            mAllowNext = true;
            mAllowBack = true;
            InitializeMemoryColorListBox();
            // This call reaches the service and fills the controls, so the service must be
            // reachable when the view is constructed.
            SetDefaultAdjustments(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //
        // These private functions are provided to manage properly the way controls interact with each other.
        // The "Start/End ControlSettingTransaction" functions enable or disable the handling of the value changed events from the GUI controls.
        // This is necessary as the changing of a control can be done either because the user interacts with it directly or as an indirect
        // result of a change to another GUI control.
        // For example, the change in value of the start range control may cause the end range control to be changed as well, ensuring that the
        // end value is always greater than or equal to the start value.
        //

        // The IsControlSettingTransactionInProgress function returns true if we are already in a transaction that has been started by StartControlSettingTransaction
        // and has not yet finished due to an EndControlSettingTransaction call.  The purpose is to try and prevent the situation where we call
        // StartControlSettingTransaction while we are already within a transaction, since this would set the flag to false and prevent proper handling of the value
        // changed events from the GUI controls.

        private void StartControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = true;
        }

        private void EndControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = false;
        }

        /// <summary>
        /// Every value-changed handler in this view returns without action while this is true. That
        /// is how programmatic updates are kept from echoing back to the service.
        /// </summary>
        private bool IsControlSettingTransactionInProgress()
        {
            return __controlSettingTransactionInProgress;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.labelSaturation = new System.Windows.Forms.Label();
            this.labelHueAdjustment = new System.Windows.Forms.Label();
            this.labelHueRangeOffset = new System.Windows.Forms.Label();
            this.numericUpDownHueRangeOffset = new System.Windows.Forms.NumericUpDown();
            this.labelHueRangeMin = new System.Windows.Forms.Label();
            this.numericUpDownHueRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelHueRangeMax = new System.Windows.Forms.Label();
            this.numericUpDownHueRangeMax = new System.Windows.Forms.NumericUpDown();
            this.labelHueAdjust = new System.Windows.Forms.Label();
            this.numericUpDownHueAdjust = new System.Windows.Forms.NumericUpDown();
            this.trackBarHue = new System.Windows.Forms.TrackBar();
            this.numericUpDownSatAdjust = new System.Windows.Forms.NumericUpDown();
            this.trackBarSaturation = new System.Windows.Forms.TrackBar();
            this.labelSatAdjust = new System.Windows.Forms.Label();
            this.labelBrightnessAdjust = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessAdjust = new System.Windows.Forms.NumericUpDown();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.labelSatSmoothEdge = new System.Windows.Forms.Label();
            this.checkBoxSatSmoothEdgeLeft = new System.Windows.Forms.CheckBox();
            this.checkBoxSatSmoothEdgeRight = new System.Windows.Forms.CheckBox();
            this.labelSatRangeMax = new System.Windows.Forms.Label();
            this.numericUpDownSatRangeMax = new System.Windows.Forms.NumericUpDown();
            this.labelSatRangeMin = new System.Windows.Forms.Label();
            this.numericUpDownSatRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelSatRangeOffset = new System.Windows.Forms.Label();
            this.numericUpDownSatRangeOffset = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessRangeMax = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessRangeMax = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessRangeMin = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessRangeOffset = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessRangeOffset = new System.Windows.Forms.NumericUpDown();
            this.checkBoxBrightnessSmoothEdgeRight = new System.Windows.Forms.CheckBox();
            this.checkBoxBrightnessSmoothEdgeLeft = new System.Windows.Forms.CheckBox();
            this.labelBrightnessSmoothEdge = new System.Windows.Forms.Label();
            this.labelCommonSettings = new System.Windows.Forms.Label();
            this.checkBoxEnableBlending = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectMultiColorZone = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectHue = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectSaturation = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectBrightness = new System.Windows.Forms.CheckBox();
            this.checkBoxProtectContrast = new System.Windows.Forms.CheckBox();
            this.labelCommonSettingsDetail = new System.Windows.Forms.Label();
            this.tableLayoutPanelHueSlider = new System.Windows.Forms.TableLayoutPanel();
            this.labelHueSliderMax = new System.Windows.Forms.Label();
            this.labelHueSliderMid = new System.Windows.Forms.Label();
            this.labelHueSliderMin = new System.Windows.Forms.Label();
            this.tableLayoutPanelSaturationSlider = new System.Windows.Forms.TableLayoutPanel();
            this.labelSaturationSliderMax = new System.Windows.Forms.Label();
            this.labelSaturationSliderMid = new System.Windows.Forms.Label();
            this.labelSaturationSliderMin = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelBrightnessSliderMax = new System.Windows.Forms.Label();
            this.labelBrightnessSliderMid = new System.Windows.Forms.Label();
            this.labelBrightnessSliderMin = new System.Windows.Forms.Label();
            this.buttonPlotAdjustmentProfiles = new System.Windows.Forms.Button();
            this.buttonToggleAll = new System.Windows.Forms.Button();
            this.listBoxMemoryColor = new System.Windows.Forms.PictureBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonToggleBrightness = new System.Windows.Forms.Button();
            this.buttonToggleSaturation = new System.Windows.Forms.Button();
            this.buttonToggleHue = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabGreen = new System.Windows.Forms.RadioButton();
            this.tabSky = new System.Windows.Forms.RadioButton();
            this.tabSkin = new System.Windows.Forms.RadioButton();
            this.lbSep = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAdjust)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeOffset)).BeginInit();
            this.tableLayoutPanelHueSlider.SuspendLayout();
            this.tableLayoutPanelSaturationSlider.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMemoryColor)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(20, 75);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(201, 177);
            this.textBoxDescription.TabIndex = 97;
            this.textBoxDescription.Text = "Memory Color allows picture adjustment based on three color zones: Skin, Sky, Greenery";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(15, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(177, 29);
            this.labelTitle.TabIndex = 96;
            this.labelTitle.Text = "Memory Color";
            // 
            // labelBrightness
            // 
            this.labelBrightness.AutoSize = true;
            this.labelBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightness.ForeColor = System.Drawing.Color.White;
            this.labelBrightness.Location = new System.Drawing.Point(264, 431);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(108, 24);
            this.labelBrightness.TabIndex = 181;
            this.labelBrightness.Text = "Brightness";
            // 
            // labelSaturation
            // 
            this.labelSaturation.AutoSize = true;
            this.labelSaturation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturation.ForeColor = System.Drawing.Color.White;
            this.labelSaturation.Location = new System.Drawing.Point(262, 253);
            this.labelSaturation.Name = "labelSaturation";
            this.labelSaturation.Size = new System.Drawing.Size(103, 24);
            this.labelSaturation.TabIndex = 180;
            this.labelSaturation.Text = "Saturation";
            // 
            // labelHueAdjustment
            // 
            this.labelHueAdjustment.AutoSize = true;
            this.labelHueAdjustment.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueAdjustment.ForeColor = System.Drawing.Color.White;
            this.labelHueAdjustment.Location = new System.Drawing.Point(262, 97);
            this.labelHueAdjustment.Name = "labelHueAdjustment";
            this.labelHueAdjustment.Size = new System.Drawing.Size(49, 24);
            this.labelHueAdjustment.TabIndex = 179;
            this.labelHueAdjustment.Text = "Hue";
            // 
            // labelHueRangeOffset
            // 
            this.labelHueRangeOffset.AutoSize = true;
            this.labelHueRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueRangeOffset.ForeColor = System.Drawing.Color.White;
            this.labelHueRangeOffset.Location = new System.Drawing.Point(263, 146);
            this.labelHueRangeOffset.Name = "labelHueRangeOffset";
            this.labelHueRangeOffset.Size = new System.Drawing.Size(96, 17);
            this.labelHueRangeOffset.TabIndex = 183;
            this.labelHueRangeOffset.Text = "Range Offset:";
            // 
            // numericUpDownHueRangeOffset
            // 
            this.numericUpDownHueRangeOffset.AutoSize = true;
            this.numericUpDownHueRangeOffset.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownHueRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHueRangeOffset.ForeColor = System.Drawing.Color.White;
            this.numericUpDownHueRangeOffset.Location = new System.Drawing.Point(365, 141);
            this.numericUpDownHueRangeOffset.Name = "numericUpDownHueRangeOffset";
            this.numericUpDownHueRangeOffset.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownHueRangeOffset.TabIndex = 182;
            this.numericUpDownHueRangeOffset.ValueChanged += new System.EventHandler(this.numericUpDownHueRangeOffset_ValueChanged);
            // 
            // labelHueRangeMin
            // 
            this.labelHueRangeMin.AutoSize = true;
            this.labelHueRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueRangeMin.ForeColor = System.Drawing.Color.White;
            this.labelHueRangeMin.Location = new System.Drawing.Point(263, 174);
            this.labelHueRangeMin.Name = "labelHueRangeMin";
            this.labelHueRangeMin.Size = new System.Drawing.Size(80, 17);
            this.labelHueRangeMin.TabIndex = 185;
            this.labelHueRangeMin.Text = "Range Min:";
            // 
            // numericUpDownHueRangeMin
            // 
            this.numericUpDownHueRangeMin.AutoSize = true;
            this.numericUpDownHueRangeMin.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownHueRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHueRangeMin.ForeColor = System.Drawing.Color.White;
            this.numericUpDownHueRangeMin.Location = new System.Drawing.Point(365, 170);
            this.numericUpDownHueRangeMin.Name = "numericUpDownHueRangeMin";
            this.numericUpDownHueRangeMin.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownHueRangeMin.TabIndex = 184;
            this.numericUpDownHueRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownHueRangeMin_ValueChanged);
            // 
            // labelHueRangeMax
            // 
            this.labelHueRangeMax.AutoSize = true;
            this.labelHueRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueRangeMax.ForeColor = System.Drawing.Color.White;
            this.labelHueRangeMax.Location = new System.Drawing.Point(263, 204);
            this.labelHueRangeMax.Name = "labelHueRangeMax";
            this.labelHueRangeMax.Size = new System.Drawing.Size(83, 17);
            this.labelHueRangeMax.TabIndex = 187;
            this.labelHueRangeMax.Text = "Range Max:";
            // 
            // numericUpDownHueRangeMax
            // 
            this.numericUpDownHueRangeMax.AutoSize = true;
            this.numericUpDownHueRangeMax.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownHueRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHueRangeMax.ForeColor = System.Drawing.Color.White;
            this.numericUpDownHueRangeMax.Location = new System.Drawing.Point(365, 199);
            this.numericUpDownHueRangeMax.Name = "numericUpDownHueRangeMax";
            this.numericUpDownHueRangeMax.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownHueRangeMax.TabIndex = 186;
            this.numericUpDownHueRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownHueRangeMax_ValueChanged);
            // 
            // labelHueAdjust
            // 
            this.labelHueAdjust.AutoSize = true;
            this.labelHueAdjust.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.labelHueAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueAdjust.ForeColor = System.Drawing.Color.White;
            this.labelHueAdjust.Location = new System.Drawing.Point(883, 185);
            this.labelHueAdjust.Name = "labelHueAdjust";
            this.labelHueAdjust.Size = new System.Drawing.Size(51, 17);
            this.labelHueAdjust.TabIndex = 197;
            this.labelHueAdjust.Text = "(degr.)";
            // 
            // numericUpDownHueAdjust
            // 
            this.numericUpDownHueAdjust.AutoSize = true;
            this.numericUpDownHueAdjust.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownHueAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHueAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownHueAdjust.Location = new System.Drawing.Point(812, 180);
            this.numericUpDownHueAdjust.Maximum = new decimal(new int[] { 45, 0, 0, 0 });
            this.numericUpDownHueAdjust.Minimum = new decimal(new int[] { 45, 0, 0, -2147483648 });
            this.numericUpDownHueAdjust.Name = "numericUpDownHueAdjust";
            this.numericUpDownHueAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownHueAdjust.TabIndex = 196;
            this.numericUpDownHueAdjust.ValueChanged += new System.EventHandler(this.numericUpDownHueAdjust_ValueChanged);
            // 
            // trackBarHue
            // 
            this.trackBarHue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarHue.AutoSize = false;
            this.trackBarHue.CausesValidation = false;
            this.tableLayoutPanelHueSlider.SetColumnSpan(this.trackBarHue, 3);
            this.trackBarHue.LargeChange = 10;
            this.trackBarHue.Location = new System.Drawing.Point(3, 29);
            this.trackBarHue.Maximum = 45;
            this.trackBarHue.Minimum = -45;
            this.trackBarHue.Name = "trackBarHue";
            this.trackBarHue.Size = new System.Drawing.Size(356, 45);
            this.trackBarHue.TabIndex = 199;
            this.trackBarHue.TickFrequency = 45;
            this.trackBarHue.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarHue.ValueChanged += new System.EventHandler(this.trackBarHue_ValueChanged);
            // 
            // numericUpDownSatAdjust
            // 
            this.numericUpDownSatAdjust.AutoSize = true;
            this.numericUpDownSatAdjust.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownSatAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatAdjust.Location = new System.Drawing.Point(812, 331);
            this.numericUpDownSatAdjust.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numericUpDownSatAdjust.Name = "numericUpDownSatAdjust";
            this.numericUpDownSatAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatAdjust.TabIndex = 201;
            this.numericUpDownSatAdjust.ValueChanged += new System.EventHandler(this.numericUpDownSatAdjust_ValueChanged);
            // 
            // trackBarSaturation
            // 
            this.trackBarSaturation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarSaturation.CausesValidation = false;
            this.tableLayoutPanelSaturationSlider.SetColumnSpan(this.trackBarSaturation, 3);
            this.trackBarSaturation.LargeChange = 10;
            this.trackBarSaturation.Location = new System.Drawing.Point(3, 29);
            this.trackBarSaturation.Maximum = 100;
            this.trackBarSaturation.Minimum = -100;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.Size = new System.Drawing.Size(356, 45);
            this.trackBarSaturation.TabIndex = 202;
            this.trackBarSaturation.TickFrequency = 100;
            this.trackBarSaturation.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarSaturation.ValueChanged += new System.EventHandler(this.trackBarSaturation_ValueChanged);
            // 
            // labelSatAdjust
            // 
            this.labelSatAdjust.AutoSize = true;
            this.labelSatAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatAdjust.ForeColor = System.Drawing.Color.White;
            this.labelSatAdjust.Location = new System.Drawing.Point(883, 336);
            this.labelSatAdjust.Name = "labelSatAdjust";
            this.labelSatAdjust.Size = new System.Drawing.Size(30, 17);
            this.labelSatAdjust.TabIndex = 205;
            this.labelSatAdjust.Text = "(%)";
            // 
            // labelBrightnessAdjust
            // 
            this.labelBrightnessAdjust.AutoSize = true;
            this.labelBrightnessAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessAdjust.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessAdjust.Location = new System.Drawing.Point(885, 508);
            this.labelBrightnessAdjust.Name = "labelBrightnessAdjust";
            this.labelBrightnessAdjust.Size = new System.Drawing.Size(30, 17);
            this.labelBrightnessAdjust.TabIndex = 207;
            this.labelBrightnessAdjust.Text = "(%)";
            // 
            // numericUpDownBrightnessAdjust
            // 
            this.numericUpDownBrightnessAdjust.AutoSize = true;
            this.numericUpDownBrightnessAdjust.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownBrightnessAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessAdjust.Location = new System.Drawing.Point(814, 503);
            this.numericUpDownBrightnessAdjust.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.numericUpDownBrightnessAdjust.Name = "numericUpDownBrightnessAdjust";
            this.numericUpDownBrightnessAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessAdjust.TabIndex = 206;
            this.numericUpDownBrightnessAdjust.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessAdjust_ValueChanged);
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarBrightness.CausesValidation = false;
            this.tableLayoutPanel2.SetColumnSpan(this.trackBarBrightness, 3);
            this.trackBarBrightness.LargeChange = 10;
            this.trackBarBrightness.Location = new System.Drawing.Point(3, 29);
            this.trackBarBrightness.Maximum = 100;
            this.trackBarBrightness.Minimum = -100;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(356, 45);
            this.trackBarBrightness.TabIndex = 208;
            this.trackBarBrightness.TickFrequency = 100;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEnable.ForeColor = System.Drawing.Color.White;
            this.checkBoxEnable.Location = new System.Drawing.Point(266, 65);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(130, 21);
            this.checkBoxEnable.TabIndex = 213;
            this.checkBoxEnable.Text = "Enable Skin Adj.";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckChanged);
            // 
            // labelSatSmoothEdge
            // 
            this.labelSatSmoothEdge.AutoSize = true;
            this.labelSatSmoothEdge.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatSmoothEdge.ForeColor = System.Drawing.Color.White;
            this.labelSatSmoothEdge.Location = new System.Drawing.Point(263, 387);
            this.labelSatSmoothEdge.Name = "labelSatSmoothEdge";
            this.labelSatSmoothEdge.Size = new System.Drawing.Size(97, 17);
            this.labelSatSmoothEdge.TabIndex = 217;
            this.labelSatSmoothEdge.Text = "Smooth Edge:";
            // 
            // checkBoxSatSmoothEdgeLeft
            // 
            this.checkBoxSatSmoothEdgeLeft.AutoSize = true;
            this.checkBoxSatSmoothEdgeLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSatSmoothEdgeLeft.ForeColor = System.Drawing.Color.White;
            this.checkBoxSatSmoothEdgeLeft.Location = new System.Drawing.Point(373, 387);
            this.checkBoxSatSmoothEdgeLeft.Name = "checkBoxSatSmoothEdgeLeft";
            this.checkBoxSatSmoothEdgeLeft.Size = new System.Drawing.Size(48, 20);
            this.checkBoxSatSmoothEdgeLeft.TabIndex = 218;
            this.checkBoxSatSmoothEdgeLeft.Text = "Left";
            this.checkBoxSatSmoothEdgeLeft.UseVisualStyleBackColor = true;
            this.checkBoxSatSmoothEdgeLeft.CheckedChanged += new System.EventHandler(this.checkBoxSatSmoothEdgeLeft_CheckChanged);
            // 
            // checkBoxSatSmoothEdgeRight
            // 
            this.checkBoxSatSmoothEdgeRight.AutoSize = true;
            this.checkBoxSatSmoothEdgeRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxSatSmoothEdgeRight.ForeColor = System.Drawing.Color.White;
            this.checkBoxSatSmoothEdgeRight.Location = new System.Drawing.Point(427, 387);
            this.checkBoxSatSmoothEdgeRight.Name = "checkBoxSatSmoothEdgeRight";
            this.checkBoxSatSmoothEdgeRight.Size = new System.Drawing.Size(58, 20);
            this.checkBoxSatSmoothEdgeRight.TabIndex = 219;
            this.checkBoxSatSmoothEdgeRight.Text = "Right";
            this.checkBoxSatSmoothEdgeRight.UseVisualStyleBackColor = true;
            this.checkBoxSatSmoothEdgeRight.CheckedChanged += new System.EventHandler(this.checkBoxSatSmoothEdgeRight_CheckChanged);
            // 
            // labelSatRangeMax
            // 
            this.labelSatRangeMax.AutoSize = true;
            this.labelSatRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatRangeMax.ForeColor = System.Drawing.Color.White;
            this.labelSatRangeMax.Location = new System.Drawing.Point(263, 355);
            this.labelSatRangeMax.Name = "labelSatRangeMax";
            this.labelSatRangeMax.Size = new System.Drawing.Size(83, 17);
            this.labelSatRangeMax.TabIndex = 225;
            this.labelSatRangeMax.Text = "Range Max:";
            // 
            // numericUpDownSatRangeMax
            // 
            this.numericUpDownSatRangeMax.AutoSize = true;
            this.numericUpDownSatRangeMax.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownSatRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatRangeMax.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatRangeMax.Location = new System.Drawing.Point(365, 350);
            this.numericUpDownSatRangeMax.Name = "numericUpDownSatRangeMax";
            this.numericUpDownSatRangeMax.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatRangeMax.TabIndex = 224;
            this.numericUpDownSatRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownSatRangeMax_ValueChanged);
            // 
            // labelSatRangeMin
            // 
            this.labelSatRangeMin.AutoSize = true;
            this.labelSatRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatRangeMin.ForeColor = System.Drawing.Color.White;
            this.labelSatRangeMin.Location = new System.Drawing.Point(263, 325);
            this.labelSatRangeMin.Name = "labelSatRangeMin";
            this.labelSatRangeMin.Size = new System.Drawing.Size(80, 17);
            this.labelSatRangeMin.TabIndex = 223;
            this.labelSatRangeMin.Text = "Range Min:";
            // 
            // numericUpDownSatRangeMin
            // 
            this.numericUpDownSatRangeMin.AutoSize = true;
            this.numericUpDownSatRangeMin.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownSatRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatRangeMin.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatRangeMin.Location = new System.Drawing.Point(365, 321);
            this.numericUpDownSatRangeMin.Name = "numericUpDownSatRangeMin";
            this.numericUpDownSatRangeMin.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatRangeMin.TabIndex = 222;
            this.numericUpDownSatRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownSatRangeMin_ValueChanged);
            // 
            // labelSatRangeOffset
            // 
            this.labelSatRangeOffset.AutoSize = true;
            this.labelSatRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatRangeOffset.ForeColor = System.Drawing.Color.White;
            this.labelSatRangeOffset.Location = new System.Drawing.Point(263, 297);
            this.labelSatRangeOffset.Name = "labelSatRangeOffset";
            this.labelSatRangeOffset.Size = new System.Drawing.Size(96, 17);
            this.labelSatRangeOffset.TabIndex = 221;
            this.labelSatRangeOffset.Text = "Range Offset:";
            // 
            // numericUpDownSatRangeOffset
            // 
            this.numericUpDownSatRangeOffset.AutoSize = true;
            this.numericUpDownSatRangeOffset.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownSatRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatRangeOffset.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatRangeOffset.Location = new System.Drawing.Point(365, 292);
            this.numericUpDownSatRangeOffset.Name = "numericUpDownSatRangeOffset";
            this.numericUpDownSatRangeOffset.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatRangeOffset.TabIndex = 220;
            this.numericUpDownSatRangeOffset.ValueChanged += new System.EventHandler(this.numericUpDownSatRangeOffset_ValueChanged);
            // 
            // labelBrightnessRangeMax
            // 
            this.labelBrightnessRangeMax.AutoSize = true;
            this.labelBrightnessRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessRangeMax.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessRangeMax.Location = new System.Drawing.Point(265, 531);
            this.labelBrightnessRangeMax.Name = "labelBrightnessRangeMax";
            this.labelBrightnessRangeMax.Size = new System.Drawing.Size(83, 17);
            this.labelBrightnessRangeMax.TabIndex = 234;
            this.labelBrightnessRangeMax.Text = "Range Max:";
            // 
            // numericUpDownBrightnessRangeMax
            // 
            this.numericUpDownBrightnessRangeMax.AutoSize = true;
            this.numericUpDownBrightnessRangeMax.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownBrightnessRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessRangeMax.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessRangeMax.Location = new System.Drawing.Point(367, 526);
            this.numericUpDownBrightnessRangeMax.Name = "numericUpDownBrightnessRangeMax";
            this.numericUpDownBrightnessRangeMax.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessRangeMax.TabIndex = 233;
            this.numericUpDownBrightnessRangeMax.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeMax_ValueChanged);
            // 
            // labelBrightnessRangeMin
            // 
            this.labelBrightnessRangeMin.AutoSize = true;
            this.labelBrightnessRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessRangeMin.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessRangeMin.Location = new System.Drawing.Point(265, 501);
            this.labelBrightnessRangeMin.Name = "labelBrightnessRangeMin";
            this.labelBrightnessRangeMin.Size = new System.Drawing.Size(80, 17);
            this.labelBrightnessRangeMin.TabIndex = 232;
            this.labelBrightnessRangeMin.Text = "Range Min:";
            // 
            // numericUpDownBrightnessRangeMin
            // 
            this.numericUpDownBrightnessRangeMin.AutoSize = true;
            this.numericUpDownBrightnessRangeMin.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownBrightnessRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessRangeMin.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessRangeMin.Location = new System.Drawing.Point(367, 497);
            this.numericUpDownBrightnessRangeMin.Name = "numericUpDownBrightnessRangeMin";
            this.numericUpDownBrightnessRangeMin.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessRangeMin.TabIndex = 231;
            this.numericUpDownBrightnessRangeMin.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeMin_ValueChanged);
            // 
            // labelBrightnessRangeOffset
            // 
            this.labelBrightnessRangeOffset.AutoSize = true;
            this.labelBrightnessRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessRangeOffset.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessRangeOffset.Location = new System.Drawing.Point(265, 473);
            this.labelBrightnessRangeOffset.Name = "labelBrightnessRangeOffset";
            this.labelBrightnessRangeOffset.Size = new System.Drawing.Size(96, 17);
            this.labelBrightnessRangeOffset.TabIndex = 230;
            this.labelBrightnessRangeOffset.Text = "Range Offset:";
            // 
            // numericUpDownBrightnessRangeOffset
            // 
            this.numericUpDownBrightnessRangeOffset.AutoSize = true;
            this.numericUpDownBrightnessRangeOffset.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.numericUpDownBrightnessRangeOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessRangeOffset.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessRangeOffset.Location = new System.Drawing.Point(367, 468);
            this.numericUpDownBrightnessRangeOffset.Name = "numericUpDownBrightnessRangeOffset";
            this.numericUpDownBrightnessRangeOffset.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessRangeOffset.TabIndex = 229;
            this.numericUpDownBrightnessRangeOffset.ValueChanged += new System.EventHandler(this.numericUpDownBrightnessRangeOffset_ValueChanged);
            // 
            // checkBoxBrightnessSmoothEdgeRight
            // 
            this.checkBoxBrightnessSmoothEdgeRight.AutoSize = true;
            this.checkBoxBrightnessSmoothEdgeRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxBrightnessSmoothEdgeRight.ForeColor = System.Drawing.Color.White;
            this.checkBoxBrightnessSmoothEdgeRight.Location = new System.Drawing.Point(429, 563);
            this.checkBoxBrightnessSmoothEdgeRight.Name = "checkBoxBrightnessSmoothEdgeRight";
            this.checkBoxBrightnessSmoothEdgeRight.Size = new System.Drawing.Size(58, 20);
            this.checkBoxBrightnessSmoothEdgeRight.TabIndex = 228;
            this.checkBoxBrightnessSmoothEdgeRight.Text = "Right";
            this.checkBoxBrightnessSmoothEdgeRight.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessSmoothEdgeRight.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessSmoothEdgeRight_CheckChanged);
            // 
            // checkBoxBrightnessSmoothEdgeLeft
            // 
            this.checkBoxBrightnessSmoothEdgeLeft.AutoSize = true;
            this.checkBoxBrightnessSmoothEdgeLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxBrightnessSmoothEdgeLeft.ForeColor = System.Drawing.Color.White;
            this.checkBoxBrightnessSmoothEdgeLeft.Location = new System.Drawing.Point(375, 563);
            this.checkBoxBrightnessSmoothEdgeLeft.Name = "checkBoxBrightnessSmoothEdgeLeft";
            this.checkBoxBrightnessSmoothEdgeLeft.Size = new System.Drawing.Size(48, 20);
            this.checkBoxBrightnessSmoothEdgeLeft.TabIndex = 227;
            this.checkBoxBrightnessSmoothEdgeLeft.Text = "Left";
            this.checkBoxBrightnessSmoothEdgeLeft.UseVisualStyleBackColor = true;
            this.checkBoxBrightnessSmoothEdgeLeft.CheckedChanged += new System.EventHandler(this.checkBoxBrightnessSmoothEdgeLeft_CheckChanged);
            // 
            // labelBrightnessSmoothEdge
            // 
            this.labelBrightnessSmoothEdge.AutoSize = true;
            this.labelBrightnessSmoothEdge.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessSmoothEdge.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessSmoothEdge.Location = new System.Drawing.Point(265, 563);
            this.labelBrightnessSmoothEdge.Name = "labelBrightnessSmoothEdge";
            this.labelBrightnessSmoothEdge.Size = new System.Drawing.Size(97, 17);
            this.labelBrightnessSmoothEdge.TabIndex = 226;
            this.labelBrightnessSmoothEdge.Text = "Smooth Edge:";
            // 
            // labelCommonSettings
            // 
            this.labelCommonSettings.AutoSize = true;
            this.labelCommonSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCommonSettings.ForeColor = System.Drawing.Color.White;
            this.labelCommonSettings.Location = new System.Drawing.Point(14, 336);
            this.labelCommonSettings.Name = "labelCommonSettings";
            this.labelCommonSettings.Size = new System.Drawing.Size(174, 24);
            this.labelCommonSettings.TabIndex = 235;
            this.labelCommonSettings.Text = "Common Settings";
            // 
            // checkBoxEnableBlending
            // 
            this.checkBoxEnableBlending.AutoSize = true;
            this.checkBoxEnableBlending.Checked = true;
            this.checkBoxEnableBlending.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEnableBlending.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEnableBlending.ForeColor = System.Drawing.Color.White;
            this.checkBoxEnableBlending.Location = new System.Drawing.Point(16, 394);
            this.checkBoxEnableBlending.Name = "checkBoxEnableBlending";
            this.checkBoxEnableBlending.Size = new System.Drawing.Size(126, 20);
            this.checkBoxEnableBlending.TabIndex = 236;
            this.checkBoxEnableBlending.Text = "Enable Blending";
            this.checkBoxEnableBlending.UseVisualStyleBackColor = true;
            this.checkBoxEnableBlending.Visible = false;
            this.checkBoxEnableBlending.CheckedChanged += new System.EventHandler(this.checkBoxEnableBlending_CheckChanged);
            // 
            // checkBoxProtectMultiColorZone
            // 
            this.checkBoxProtectMultiColorZone.AutoSize = true;
            this.checkBoxProtectMultiColorZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxProtectMultiColorZone.ForeColor = System.Drawing.Color.White;
            this.checkBoxProtectMultiColorZone.Location = new System.Drawing.Point(16, 420);
            this.checkBoxProtectMultiColorZone.Name = "checkBoxProtectMultiColorZone";
            this.checkBoxProtectMultiColorZone.Size = new System.Drawing.Size(207, 20);
            this.checkBoxProtectMultiColorZone.TabIndex = 237;
            this.checkBoxProtectMultiColorZone.Text = "Protect vs Multi-Color Zone PA";
            this.checkBoxProtectMultiColorZone.UseVisualStyleBackColor = true;
            this.checkBoxProtectMultiColorZone.CheckedChanged += new System.EventHandler(this.checkBoxProtectMultiColorZone_CheckChanged);
            // 
            // checkBoxProtectHue
            // 
            this.checkBoxProtectHue.AutoSize = true;
            this.checkBoxProtectHue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxProtectHue.ForeColor = System.Drawing.Color.White;
            this.checkBoxProtectHue.Location = new System.Drawing.Point(16, 446);
            this.checkBoxProtectHue.Name = "checkBoxProtectHue";
            this.checkBoxProtectHue.Size = new System.Drawing.Size(186, 20);
            this.checkBoxProtectHue.TabIndex = 238;
            this.checkBoxProtectHue.Text = "Protect vs Hue (Global PA)";
            this.checkBoxProtectHue.UseVisualStyleBackColor = true;
            this.checkBoxProtectHue.CheckedChanged += new System.EventHandler(this.checkBoxProtectHue_CheckChanged);
            // 
            // checkBoxProtectSaturation
            // 
            this.checkBoxProtectSaturation.AutoSize = true;
            this.checkBoxProtectSaturation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxProtectSaturation.ForeColor = System.Drawing.Color.White;
            this.checkBoxProtectSaturation.Location = new System.Drawing.Point(16, 472);
            this.checkBoxProtectSaturation.Name = "checkBoxProtectSaturation";
            this.checkBoxProtectSaturation.Size = new System.Drawing.Size(221, 20);
            this.checkBoxProtectSaturation.TabIndex = 239;
            this.checkBoxProtectSaturation.Text = "Protect vs Saturation (Global PA)";
            this.checkBoxProtectSaturation.UseVisualStyleBackColor = true;
            this.checkBoxProtectSaturation.CheckedChanged += new System.EventHandler(this.checkBoxProtectSaturation_CheckChanged);
            // 
            // checkBoxProtectBrightness
            // 
            this.checkBoxProtectBrightness.AutoSize = true;
            this.checkBoxProtectBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxProtectBrightness.ForeColor = System.Drawing.Color.White;
            this.checkBoxProtectBrightness.Location = new System.Drawing.Point(16, 497);
            this.checkBoxProtectBrightness.Name = "checkBoxProtectBrightness";
            this.checkBoxProtectBrightness.Size = new System.Drawing.Size(224, 20);
            this.checkBoxProtectBrightness.TabIndex = 240;
            this.checkBoxProtectBrightness.Text = "Protect vs Brightness (Global PA)";
            this.checkBoxProtectBrightness.UseVisualStyleBackColor = true;
            this.checkBoxProtectBrightness.CheckedChanged += new System.EventHandler(this.checkBoxProtectBrightness_CheckChanged);
            // 
            // checkBoxProtectContrast
            // 
            this.checkBoxProtectContrast.AutoSize = true;
            this.checkBoxProtectContrast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxProtectContrast.ForeColor = System.Drawing.Color.White;
            this.checkBoxProtectContrast.Location = new System.Drawing.Point(16, 522);
            this.checkBoxProtectContrast.Name = "checkBoxProtectContrast";
            this.checkBoxProtectContrast.Size = new System.Drawing.Size(210, 20);
            this.checkBoxProtectContrast.TabIndex = 241;
            this.checkBoxProtectContrast.Text = "Protect vs Contrast (Global PA)";
            this.checkBoxProtectContrast.UseVisualStyleBackColor = true;
            this.checkBoxProtectContrast.CheckedChanged += new System.EventHandler(this.checkBoxProtectContrast_CheckChanged);
            // 
            // labelCommonSettingsDetail
            // 
            this.labelCommonSettingsDetail.AutoSize = true;
            this.labelCommonSettingsDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCommonSettingsDetail.ForeColor = System.Drawing.Color.White;
            this.labelCommonSettingsDetail.Location = new System.Drawing.Point(17, 369);
            this.labelCommonSettingsDetail.Name = "labelCommonSettingsDetail";
            this.labelCommonSettingsDetail.Size = new System.Drawing.Size(196, 17);
            this.labelCommonSettingsDetail.TabIndex = 242;
            this.labelCommonSettingsDetail.Text = "Applies to all 3 memory colors";
            // 
            // tableLayoutPanelHueSlider
            // 
            this.tableLayoutPanelHueSlider.ColumnCount = 3;
            this.tableLayoutPanelHueSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelHueSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelHueSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelHueSlider.Controls.Add(this.labelHueSliderMax, 2, 0);
            this.tableLayoutPanelHueSlider.Controls.Add(this.labelHueSliderMid, 1, 0);
            this.tableLayoutPanelHueSlider.Controls.Add(this.labelHueSliderMin, 0, 0);
            this.tableLayoutPanelHueSlider.Controls.Add(this.trackBarHue, 0, 1);
            this.tableLayoutPanelHueSlider.Location = new System.Drawing.Point(440, 146);
            this.tableLayoutPanelHueSlider.Name = "tableLayoutPanelHueSlider";
            this.tableLayoutPanelHueSlider.RowCount = 2;
            this.tableLayoutPanelHueSlider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelHueSlider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tableLayoutPanelHueSlider.Size = new System.Drawing.Size(362, 78);
            this.tableLayoutPanelHueSlider.TabIndex = 244;
            // 
            // labelHueSliderMax
            // 
            this.labelHueSliderMax.AutoSize = true;
            this.labelHueSliderMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHueSliderMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueSliderMax.ForeColor = System.Drawing.Color.White;
            this.labelHueSliderMax.Location = new System.Drawing.Point(243, 0);
            this.labelHueSliderMax.Name = "labelHueSliderMax";
            this.labelHueSliderMax.Size = new System.Drawing.Size(116, 26);
            this.labelHueSliderMax.TabIndex = 203;
            this.labelHueSliderMax.Text = "45";
            this.labelHueSliderMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHueSliderMid
            // 
            this.labelHueSliderMid.AutoSize = true;
            this.labelHueSliderMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHueSliderMid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueSliderMid.ForeColor = System.Drawing.Color.White;
            this.labelHueSliderMid.Location = new System.Drawing.Point(123, 0);
            this.labelHueSliderMid.Name = "labelHueSliderMid";
            this.labelHueSliderMid.Size = new System.Drawing.Size(114, 26);
            this.labelHueSliderMid.TabIndex = 202;
            this.labelHueSliderMid.Text = "0";
            this.labelHueSliderMid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHueSliderMin
            // 
            this.labelHueSliderMin.AutoSize = true;
            this.labelHueSliderMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelHueSliderMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueSliderMin.ForeColor = System.Drawing.Color.White;
            this.labelHueSliderMin.Location = new System.Drawing.Point(3, 0);
            this.labelHueSliderMin.Name = "labelHueSliderMin";
            this.labelHueSliderMin.Size = new System.Drawing.Size(114, 26);
            this.labelHueSliderMin.TabIndex = 201;
            this.labelHueSliderMin.Text = "-45";
            this.labelHueSliderMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelSaturationSlider
            // 
            this.tableLayoutPanelSaturationSlider.ColumnCount = 3;
            this.tableLayoutPanelSaturationSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelSaturationSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelSaturationSlider.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanelSaturationSlider.Controls.Add(this.labelSaturationSliderMax, 2, 0);
            this.tableLayoutPanelSaturationSlider.Controls.Add(this.labelSaturationSliderMid, 1, 0);
            this.tableLayoutPanelSaturationSlider.Controls.Add(this.labelSaturationSliderMin, 0, 0);
            this.tableLayoutPanelSaturationSlider.Controls.Add(this.trackBarSaturation, 0, 1);
            this.tableLayoutPanelSaturationSlider.Location = new System.Drawing.Point(440, 300);
            this.tableLayoutPanelSaturationSlider.Name = "tableLayoutPanelSaturationSlider";
            this.tableLayoutPanelSaturationSlider.RowCount = 2;
            this.tableLayoutPanelSaturationSlider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelSaturationSlider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tableLayoutPanelSaturationSlider.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSaturationSlider.Size = new System.Drawing.Size(362, 78);
            this.tableLayoutPanelSaturationSlider.TabIndex = 245;
            // 
            // labelSaturationSliderMax
            // 
            this.labelSaturationSliderMax.AutoSize = true;
            this.labelSaturationSliderMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSaturationSliderMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturationSliderMax.ForeColor = System.Drawing.Color.White;
            this.labelSaturationSliderMax.Location = new System.Drawing.Point(243, 0);
            this.labelSaturationSliderMax.Name = "labelSaturationSliderMax";
            this.labelSaturationSliderMax.Size = new System.Drawing.Size(116, 26);
            this.labelSaturationSliderMax.TabIndex = 203;
            this.labelSaturationSliderMax.Text = "100";
            this.labelSaturationSliderMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSaturationSliderMid
            // 
            this.labelSaturationSliderMid.AutoSize = true;
            this.labelSaturationSliderMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSaturationSliderMid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturationSliderMid.ForeColor = System.Drawing.Color.White;
            this.labelSaturationSliderMid.Location = new System.Drawing.Point(123, 0);
            this.labelSaturationSliderMid.Name = "labelSaturationSliderMid";
            this.labelSaturationSliderMid.Size = new System.Drawing.Size(114, 26);
            this.labelSaturationSliderMid.TabIndex = 202;
            this.labelSaturationSliderMid.Text = "0";
            this.labelSaturationSliderMid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSaturationSliderMin
            // 
            this.labelSaturationSliderMin.AutoSize = true;
            this.labelSaturationSliderMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSaturationSliderMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturationSliderMin.ForeColor = System.Drawing.Color.White;
            this.labelSaturationSliderMin.Location = new System.Drawing.Point(3, 0);
            this.labelSaturationSliderMin.Name = "labelSaturationSliderMin";
            this.labelSaturationSliderMin.Size = new System.Drawing.Size(114, 26);
            this.labelSaturationSliderMin.TabIndex = 201;
            this.labelSaturationSliderMin.Text = "-100";
            this.labelSaturationSliderMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel2.Controls.Add(this.labelBrightnessSliderMax, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelBrightnessSliderMid, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelBrightnessSliderMin, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.trackBarBrightness, 0, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(440, 476);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(362, 78);
            this.tableLayoutPanel2.TabIndex = 246;
            // 
            // labelBrightnessSliderMax
            // 
            this.labelBrightnessSliderMax.AutoSize = true;
            this.labelBrightnessSliderMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrightnessSliderMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessSliderMax.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessSliderMax.Location = new System.Drawing.Point(243, 0);
            this.labelBrightnessSliderMax.Name = "labelBrightnessSliderMax";
            this.labelBrightnessSliderMax.Size = new System.Drawing.Size(116, 26);
            this.labelBrightnessSliderMax.TabIndex = 203;
            this.labelBrightnessSliderMax.Text = "100";
            this.labelBrightnessSliderMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelBrightnessSliderMid
            // 
            this.labelBrightnessSliderMid.AutoSize = true;
            this.labelBrightnessSliderMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrightnessSliderMid.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessSliderMid.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessSliderMid.Location = new System.Drawing.Point(123, 0);
            this.labelBrightnessSliderMid.Name = "labelBrightnessSliderMid";
            this.labelBrightnessSliderMid.Size = new System.Drawing.Size(114, 26);
            this.labelBrightnessSliderMid.TabIndex = 202;
            this.labelBrightnessSliderMid.Text = "0";
            this.labelBrightnessSliderMid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelBrightnessSliderMin
            // 
            this.labelBrightnessSliderMin.AutoSize = true;
            this.labelBrightnessSliderMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBrightnessSliderMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessSliderMin.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessSliderMin.Location = new System.Drawing.Point(3, 0);
            this.labelBrightnessSliderMin.Name = "labelBrightnessSliderMin";
            this.labelBrightnessSliderMin.Size = new System.Drawing.Size(114, 26);
            this.labelBrightnessSliderMin.TabIndex = 201;
            this.labelBrightnessSliderMin.Text = "-100";
            this.labelBrightnessSliderMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonPlotAdjustmentProfiles
            // 
            this.buttonPlotAdjustmentProfiles.AutoSize = true;
            this.buttonPlotAdjustmentProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlotAdjustmentProfiles.ForeColor = System.Drawing.Color.Black;
            this.buttonPlotAdjustmentProfiles.Location = new System.Drawing.Point(794, 24);
            this.buttonPlotAdjustmentProfiles.Name = "buttonPlotAdjustmentProfiles";
            this.buttonPlotAdjustmentProfiles.Size = new System.Drawing.Size(142, 35);
            this.buttonPlotAdjustmentProfiles.TabIndex = 243;
            this.buttonPlotAdjustmentProfiles.Text = "Plot Profiles";
            this.buttonPlotAdjustmentProfiles.UseVisualStyleBackColor = true;
            this.buttonPlotAdjustmentProfiles.Click += new System.EventHandler(this.buttonPlotAdjustmentProfiles_Click);
            // 
            // buttonToggleAll
            // 
            this.buttonToggleAll.AutoSize = true;
            this.buttonToggleAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleAll.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleAll.Location = new System.Drawing.Point(794, 75);
            this.buttonToggleAll.Name = "buttonToggleAll";
            this.buttonToggleAll.Size = new System.Drawing.Size(142, 35);
            this.buttonToggleAll.TabIndex = 2;
            this.buttonToggleAll.Text = "Toggle All ";
            this.buttonToggleAll.UseVisualStyleBackColor = true;
            this.buttonToggleAll.Click += new System.EventHandler(this.buttonToggleAll_Click);
            // 
            // listBoxMemoryColor
            // 
            this.listBoxMemoryColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxMemoryColor.Location = new System.Drawing.Point(417, 73);
            this.listBoxMemoryColor.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxMemoryColor.Name = "listBoxMemoryColor";
            this.listBoxMemoryColor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listBoxMemoryColor.Size = new System.Drawing.Size(300, 37);
            this.listBoxMemoryColor.TabIndex = 212;
            this.listBoxMemoryColor.TabStop = false;
            // 
            // buttonReset
            // 
            this.buttonReset.AutoSize = true;
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.ForeColor = System.Drawing.Color.Black;
            this.buttonReset.Location = new System.Drawing.Point(577, 599);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(113, 30);
            this.buttonReset.TabIndex = 211;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonToggleBrightness
            // 
            this.buttonToggleBrightness.AutoSize = true;
            this.buttonToggleBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleBrightness.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleBrightness.Location = new System.Drawing.Point(814, 548);
            this.buttonToggleBrightness.Name = "buttonToggleBrightness";
            this.buttonToggleBrightness.Size = new System.Drawing.Size(122, 30);
            this.buttonToggleBrightness.TabIndex = 210;
            this.buttonToggleBrightness.Text = "Toggle";
            this.buttonToggleBrightness.UseVisualStyleBackColor = true;
            this.buttonToggleBrightness.Click += new System.EventHandler(this.buttonToggleBrightness_Click);
            // 
            // buttonToggleSaturation
            // 
            this.buttonToggleSaturation.AutoSize = true;
            this.buttonToggleSaturation.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleSaturation.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleSaturation.Location = new System.Drawing.Point(812, 369);
            this.buttonToggleSaturation.Name = "buttonToggleSaturation";
            this.buttonToggleSaturation.Size = new System.Drawing.Size(122, 30);
            this.buttonToggleSaturation.TabIndex = 203;
            this.buttonToggleSaturation.Text = "Toggle";
            this.buttonToggleSaturation.UseVisualStyleBackColor = true;
            this.buttonToggleSaturation.Click += new System.EventHandler(this.buttonToggleSaturation_Click);
            // 
            // buttonToggleHue
            // 
            this.buttonToggleHue.AutoSize = true;
            this.buttonToggleHue.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleHue.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleHue.Location = new System.Drawing.Point(812, 220);
            this.buttonToggleHue.Name = "buttonToggleHue";
            this.buttonToggleHue.Size = new System.Drawing.Size(122, 30);
            this.buttonToggleHue.TabIndex = 198;
            this.buttonToggleHue.Text = "Toggle";
            this.buttonToggleHue.UseVisualStyleBackColor = true;
            this.buttonToggleHue.Click += new System.EventHandler(this.buttonToggleHue_Click);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.tabGreen);
            this.panel1.Controls.Add(this.tabSky);
            this.panel1.Controls.Add(this.tabSkin);
            this.panel1.Controls.Add(this.lbSep);
            this.panel1.Location = new System.Drawing.Point(266, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 39);
            this.panel1.TabIndex = 247;
            // 
            // tabGreen
            // 
            this.tabGreen.Appearance = System.Windows.Forms.Appearance.Button;
            this.tabGreen.AutoSize = true;
            this.tabGreen.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabGreen.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.tabGreen.FlatAppearance.BorderSize = 0;
            this.tabGreen.FlatAppearance.CheckedBackColor = System.Drawing.Color.MediumSeaGreen;
            this.tabGreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabGreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabGreen.ForeColor = System.Drawing.Color.White;
            this.tabGreen.Location = new System.Drawing.Point(174, 0);
            this.tabGreen.Name = "tabGreen";
            this.tabGreen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tabGreen.Size = new System.Drawing.Size(104, 36);
            this.tabGreen.TabIndex = 5;
            this.tabGreen.Text = "GREENERY";
            this.tabGreen.UseVisualStyleBackColor = true;
            this.tabGreen.CheckedChanged += new System.EventHandler(this.listBoxMemoryColor_SelectedIndexChanged);
            // 
            // tabSky
            // 
            this.tabSky.Appearance = System.Windows.Forms.Appearance.Button;
            this.tabSky.AutoSize = true;
            this.tabSky.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabSky.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.tabSky.FlatAppearance.BorderSize = 0;
            this.tabSky.FlatAppearance.CheckedBackColor = System.Drawing.Color.SkyBlue;
            this.tabSky.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabSky.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSky.ForeColor = System.Drawing.Color.White;
            this.tabSky.Location = new System.Drawing.Point(90, 0);
            this.tabSky.Name = "tabSky";
            this.tabSky.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tabSky.Size = new System.Drawing.Size(84, 36);
            this.tabSky.TabIndex = 4;
            this.tabSky.Text = "SKY";
            this.tabSky.UseVisualStyleBackColor = true;
            this.tabSky.CheckedChanged += new System.EventHandler(this.listBoxMemoryColor_SelectedIndexChanged);
            // 
            // tabSkin
            // 
            this.tabSkin.Appearance = System.Windows.Forms.Appearance.Button;
            this.tabSkin.AutoSize = true;
            this.tabSkin.Checked = true;
            this.tabSkin.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabSkin.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.tabSkin.FlatAppearance.CheckedBackColor = System.Drawing.Color.Wheat;
            this.tabSkin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabSkin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabSkin.ForeColor = System.Drawing.Color.Black;
            this.tabSkin.Location = new System.Drawing.Point(0, 0);
            this.tabSkin.Name = "tabSkin";
            this.tabSkin.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tabSkin.Size = new System.Drawing.Size(90, 36);
            this.tabSkin.TabIndex = 0;
            this.tabSkin.TabStop = true;
            this.tabSkin.Text = "SKIN";
            this.tabSkin.UseVisualStyleBackColor = true;
            this.tabSkin.CheckedChanged += new System.EventHandler(this.listBoxMemoryColor_SelectedIndexChanged);
            // 
            // lbSep
            // 
            this.lbSep.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lbSep.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbSep.Location = new System.Drawing.Point(0, 36);
            this.lbSep.Name = "lbSep";
            this.lbSep.Size = new System.Drawing.Size(451, 3);
            this.lbSep.TabIndex = 3;
            // 
            // MemoryColor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanelSaturationSlider);
            this.Controls.Add(this.tableLayoutPanelHueSlider);
            this.Controls.Add(this.buttonPlotAdjustmentProfiles);
            this.Controls.Add(this.labelCommonSettingsDetail);
            this.Controls.Add(this.checkBoxProtectContrast);
            this.Controls.Add(this.checkBoxProtectBrightness);
            this.Controls.Add(this.checkBoxProtectSaturation);
            this.Controls.Add(this.checkBoxProtectHue);
            this.Controls.Add(this.checkBoxProtectMultiColorZone);
            this.Controls.Add(this.checkBoxEnableBlending);
            this.Controls.Add(this.labelCommonSettings);
            this.Controls.Add(this.labelBrightnessRangeMax);
            this.Controls.Add(this.numericUpDownBrightnessRangeMax);
            this.Controls.Add(this.labelBrightnessRangeMin);
            this.Controls.Add(this.numericUpDownBrightnessRangeMin);
            this.Controls.Add(this.labelBrightnessRangeOffset);
            this.Controls.Add(this.numericUpDownBrightnessRangeOffset);
            this.Controls.Add(this.checkBoxBrightnessSmoothEdgeRight);
            this.Controls.Add(this.checkBoxBrightnessSmoothEdgeLeft);
            this.Controls.Add(this.labelBrightnessSmoothEdge);
            this.Controls.Add(this.labelSatRangeMax);
            this.Controls.Add(this.numericUpDownSatRangeMax);
            this.Controls.Add(this.labelSatRangeMin);
            this.Controls.Add(this.numericUpDownSatRangeMin);
            this.Controls.Add(this.labelSatRangeOffset);
            this.Controls.Add(this.numericUpDownSatRangeOffset);
            this.Controls.Add(this.checkBoxSatSmoothEdgeRight);
            this.Controls.Add(this.checkBoxSatSmoothEdgeLeft);
            this.Controls.Add(this.labelSatSmoothEdge);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.buttonToggleAll);
            this.Controls.Add(this.listBoxMemoryColor);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonToggleBrightness);
            this.Controls.Add(this.labelBrightnessAdjust);
            this.Controls.Add(this.numericUpDownBrightnessAdjust);
            this.Controls.Add(this.labelSatAdjust);
            this.Controls.Add(this.buttonToggleSaturation);
            this.Controls.Add(this.numericUpDownSatAdjust);
            this.Controls.Add(this.buttonToggleHue);
            this.Controls.Add(this.labelHueAdjust);
            this.Controls.Add(this.numericUpDownHueAdjust);
            this.Controls.Add(this.labelHueRangeMax);
            this.Controls.Add(this.numericUpDownHueRangeMax);
            this.Controls.Add(this.labelHueRangeMin);
            this.Controls.Add(this.numericUpDownHueRangeMin);
            this.Controls.Add(this.labelHueRangeOffset);
            this.Controls.Add(this.numericUpDownHueRangeOffset);
            this.Controls.Add(this.labelBrightness);
            this.Controls.Add(this.labelSaturation);
            this.Controls.Add(this.labelHueAdjustment);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.labelTitle);
            this.Name = "MemoryColor";
            this.Size = new System.Drawing.Size(950, 650);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAdjust)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeOffset)).EndInit();
            this.tableLayoutPanelHueSlider.ResumeLayout(false);
            this.tableLayoutPanelHueSlider.PerformLayout();
            this.tableLayoutPanelSaturationSlider.ResumeLayout(false);
            this.tableLayoutPanelSaturationSlider.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMemoryColor)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // This is required to set up the global memory color listbox.
        //
        private void InitializeMemoryColorListBox()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            ResourceManager resourceManager = new ResourceManager(executingAssembly.GetName().Name + ".ControlResource", executingAssembly);
            // tabSkin is already checked by the designer, so this assignment normally raises no
            // CheckedChanged. The skin zone is only implied as the starting tab here, while
            // mSelectedTabIndex already starts at 0.
            tabSkin.Checked = true;
        }

        // This function will set default adjustments for memory colors based on the "all_zones" flag.
        // If all_zones is false then it will only set default adjustment for the SET zone.
        //
        private void SetDefaultAdjustments(Boolean all_zones)
        {
            // The service receives the all_zones flag. True is passed from the constructor and
            // ApplyDefault, false from Reset for the current zone only.
            Intent intent = new Intent();
            intent.Action = "SET_PA_MEM_DEFAULT_ADJUSTMENTS";
            intent.SetData("all_zones", all_zones);
            intent.Run();

            //
            // update GUI
            //
            PopulateGUIControls();
        }

        // Sets the current values of the GUI controls to match those in the PA_MEM_COL_ADJS object that is returned from GetMemoryColorSettings.
        //
        private void PopulateGUIControls()
        {

            // try to populate check boxes and trackbars and numeric up-downs
            QDCMTYPES.PA_MEM_COL_ADJS mcs = GetMemoryColorSettings();
            // If the service returns no settings object, the controls keep their previous values
            // and no transaction is opened.
            if (mcs == null) return;

            // adjust hue min/max so that is between -180..179
            int hueRegionMin = mcs.GetAdjHue().regionMin;
            int hueRegionMax = mcs.GetAdjHue().regionMax;
            // Any stored hue bound above 180 is folded into the signed range, so 300 is shown as
            // -60. This matches the folding applied to the allowable limits in
            // LoadHueRangeThresholds.
            if (hueRegionMin > 180)
                hueRegionMin -= 360;
            if (hueRegionMax > 180)
                hueRegionMax -= 360;

            // have other event handlers ignore changes that happen here, because we are going to explicitly set
            // all of them to be in sync with each other.

            StartControlSettingTransaction();

            // 
            // first set all the controls
            // 
            string memoryColor = __memCols[mSelectedTabIndex];

            checkBoxEnable.Checked = mcs.GetAdjEnable();
            checkBoxEnable.Text = "Enable " + memoryColor + " Adj.";
            checkBoxEnableBlending.Checked = mcs.GetBlendingEnable();
            checkBoxProtectMultiColorZone.Checked = mcs.GetProtectSixZone();
            checkBoxProtectHue.Checked = mcs.GetAdjHue().memColorProtect;
            checkBoxProtectSaturation.Checked = mcs.GetAdjSat().memColorProtect;
            checkBoxProtectBrightness.Checked = mcs.GetAdjVal().memColorProtect;
            checkBoxProtectContrast.Checked = mcs.GetProtectContrast();

            PA_MEM_COL_ADJ hue = mcs.GetAdjHue();
            // The hue range must be loaded before the adjustment sliders. Each loader resets its
            // control limits, and the regionMid field is shown as the "Range Offset".
            LoadHueRangeThresholds(hueRegionMin, hueRegionMax, hue.regionMid);
            // TrackBar.Value throws outside -45..45 for hue and outside -100..100 for saturation
            // and brightness. The stored adj is assumed to lie inside these designer limits.
            this.trackBarHue.Value = hue.adj;
            decimal adj = Convert.ToDecimal(hue.adj);
            this.numericUpDownHueAdjust.Value = adj;

            PA_MEM_COL_ADJ saturation = mcs.GetAdjSat();
            LoadSaturationRangeThresholds(saturation.regionMin, saturation.regionMax, saturation.regionMid, saturation.trapezoidEdgeLeft, saturation.trapezoidEdgeRight);
            this.trackBarSaturation.Value = saturation.adj;
            decimal adj2 = Convert.ToDecimal(saturation.adj);
            this.numericUpDownSatAdjust.Value = adj2;

            PA_MEM_COL_ADJ value = mcs.GetAdjVal();
            LoadBrightnessRangeThresholds(value.regionMin, value.regionMax, value.regionMid, value.trapezoidEdgeLeft, value.trapezoidEdgeRight);
            this.trackBarBrightness.Value = value.adj;
            decimal adj3 = Convert.ToDecimal(value.adj);
            this.numericUpDownBrightnessAdjust.Value = adj3;

            // then set their enabled states based on the adj enable flag, since all of them would be reset to enabled
            // because of the change in value, and we want to preserve that state
            //

            SetGUIControlsEnabledState((this.checkBoxEnable.Checked));

            // we are done populating GUI controls, so let event handlers handle changes
            EndControlSettingTransaction();
        } // end populate GUI controls

        // The SetZone function tells the pa decode service to set a the current zone to the specified zone.
        // This is required since the GUI represents the active zone or window for which the adjustments are being made, and
        // we need to sync up the telling the back-end which zone is selected.
        //
        private void SetZone(string name)
        {
            Intent intent = new Intent();
            intent.Action = "SET_PA_MEM_SELECTED_ZONE";
            intent.SetData("selected_zone_text", name);
            intent.Run();
        }

        // This function will retreive the toggle interval in milliseconds from the pa decode service.
        //
        private int GetToggleInterval()
        {
            Intent intent = new Intent();
            intent.Action = "GET_OPTIONS";
            intent.Run();
            if (intent.Status == IntentStatus.Error)
            {
                LOG.Error("Memory Color view", "Error: " + "Unable to get toggle interval. Defaulting to 3 seconds.");
                return 3000;
            }

            // The service reports the interval in seconds and this method returns milliseconds, so
            // 2 becomes 2000. A failed call or a value of 0 or below falls back to 3000.
            int toggleTimeSeconds = intent.GetData<int>("toggle_interval", 0);
            if (toggleTimeSeconds <= 0)
            {
                return 3000;
            }

            return (toggleTimeSeconds * 1000);
        }  // end GetToggleInterval

        // This function returns the enabled state of the shared checkbox controls.
        // It is used for ensuring that the checkbox controls that are shared between zones are not allowed
        // to be disabled state, since the settings are now common to all zones.
        //
        private Boolean GetSharedCheckboxesEnabledState()
        {
            Intent intent = new Intent();
            intent.Action = "GET_PA_MEM_ZONE_SHARED_SETTINGS_ENABLED_STATE";
            intent.Run();
            // The unboxing cast throws if the service returns no "enabled" value.
            Boolean enabled = (Boolean)intent.GetData("enabled");
            return enabled;
        }

        // This function will set the state of the GUI controls to be enabled or disabled based on the passed in
        // state parameter.  True states the state is enabled, False states state is dissabled.
        //
        private void SetGUIControlsEnabledState(Boolean state)
        {
            // The toggle buttons follow the adjustment value and not the state parameter. A button
            // is disabled only when its value equals the default tick count, even while the zone
            // itself is enabled.
            Decimal zeroVal = (decimal)DEFAULT_HUE_TICKS;
            // hue controls
            this.trackBarHue.Enabled = state;
            this.numericUpDownHueAdjust.Enabled = state;
            if (this.numericUpDownHueAdjust.Value == zeroVal)
                this.buttonToggleHue.Enabled = false;
            else
                this.buttonToggleHue.Enabled = true;
            this.numericUpDownHueRangeMax.Enabled = state;
            this.numericUpDownHueRangeMin.Enabled = state;
            this.numericUpDownHueRangeOffset.Enabled = state;

            // saturation controls
            this.trackBarSaturation.Enabled = state;
            this.numericUpDownSatAdjust.Enabled = state;
            zeroVal = (decimal)DEFAULT_SATURATION_TICKS;
            if (this.numericUpDownSatAdjust.Value == zeroVal)
                this.buttonToggleSaturation.Enabled = false;
            else
                this.buttonToggleSaturation.Enabled = true;
            this.numericUpDownSatRangeMax.Enabled = state;
            this.numericUpDownSatRangeMin.Enabled = state;
            this.numericUpDownSatRangeOffset.Enabled = state;
            this.checkBoxSatSmoothEdgeLeft.Enabled = state;
            this.checkBoxSatSmoothEdgeRight.Enabled = state;

            // brightness controls
            this.trackBarBrightness.Enabled = state;
            this.numericUpDownBrightnessAdjust.Enabled = state;
            zeroVal = (decimal)DEFAULT_BRIGHTNESS_TICKS;
            if (this.numericUpDownBrightnessAdjust.Value == zeroVal)
                this.buttonToggleBrightness.Enabled = false;
            else
                this.buttonToggleBrightness.Enabled = true;
            this.numericUpDownBrightnessRangeMax.Enabled = state;
            this.numericUpDownBrightnessRangeMin.Enabled = state;
            this.numericUpDownBrightnessRangeOffset.Enabled = state;
            this.checkBoxBrightnessSmoothEdgeLeft.Enabled = state;
            this.checkBoxBrightnessSmoothEdgeRight.Enabled = state;

            // common
            bool checkboxEnableState = GetSharedCheckboxesEnabledState();
            this.checkBoxEnableBlending.Enabled = checkboxEnableState;
            this.checkBoxProtectMultiColorZone.Enabled = checkboxEnableState;
            this.checkBoxProtectHue.Enabled = checkboxEnableState;
            this.checkBoxProtectSaturation.Enabled = checkboxEnableState;
            this.checkBoxProtectBrightness.Enabled = checkboxEnableState;
            this.checkBoxProtectContrast.Enabled = checkboxEnableState;

            // This must run after the three toggle buttons are set, because it reads their Enabled
            // values.
            UpdateButtonToggleAllEnabledState();
        }

        // This function gets the memory color current settings of the active zone of the active memory color
        // It returns a reference to a PA_MEM_COL_ADJS object rather than just a PA_MEM_COL_ADJ object so that
        // all related adjustment fields are provided to the caller.
        private QDCMTYPES.PA_MEM_COL_ADJS GetMemoryColorSettings()
        {
            Intent intent = new Intent();
            intent.Action = "GET_PA_MEM_ZONE_SETTINGS";
            intent.Run();
            // The result is null when "settings" is missing or of another type, and callers must
            // handle that case. PopulateGUIControls checks for it, and the loop in SaveSetting
            // dereferences it directly.
            return intent.GetData("settings") as QDCMTYPES.PA_MEM_COL_ADJS;
        }

        // This function sends the values the page shows for the active zone to the pa decode service.
        // It starts from the service's copy of the zone, so fields the page does not show keep their values.
        private void SetMemoryColorSettings()
        {
            QDCMTYPES.PA_MEM_COL_ADJS mcs = GetMemoryColorSettings();
            if (mcs == null) return;

            mcs.SetAdjEnable(checkBoxEnable.Checked);
            mcs.SetBlendingEnable(checkBoxEnableBlending.Checked);
            mcs.SetProtectSixZone(checkBoxProtectMultiColorZone.Checked);
            mcs.SetProtectContrast(checkBoxProtectContrast.Checked);

            // The page shows the hue bounds folded into -180..180; the service keeps them in 0..359.
            PA_MEM_COL_ADJ hue = mcs.GetAdjHue();
            hue.regionMin = (Convert.ToInt32(numericUpDownHueRangeMin.Value) + 360) % 360;
            hue.regionMax = (Convert.ToInt32(numericUpDownHueRangeMax.Value) + 360) % 360;
            hue.regionMid = Convert.ToInt32(numericUpDownHueRangeOffset.Value);
            hue.adj = trackBarHue.Value;
            hue.memColorProtect = checkBoxProtectHue.Checked;

            // A checked "Smooth Edge" box is a sloped edge, as LoadSaturationRangeThresholds shows it.
            PA_MEM_COL_ADJ saturation = mcs.GetAdjSat();
            saturation.regionMin = Convert.ToInt32(numericUpDownSatRangeMin.Value);
            saturation.regionMax = Convert.ToInt32(numericUpDownSatRangeMax.Value);
            saturation.regionMid = Convert.ToInt32(numericUpDownSatRangeOffset.Value);
            saturation.adj = trackBarSaturation.Value;
            saturation.trapezoidEdgeLeft = checkBoxSatSmoothEdgeLeft.Checked ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
            saturation.trapezoidEdgeRight = checkBoxSatSmoothEdgeRight.Checked ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
            saturation.memColorProtect = checkBoxProtectSaturation.Checked;

            PA_MEM_COL_ADJ value = mcs.GetAdjVal();
            value.regionMin = Convert.ToInt32(numericUpDownBrightnessRangeMin.Value);
            value.regionMax = Convert.ToInt32(numericUpDownBrightnessRangeMax.Value);
            value.regionMid = Convert.ToInt32(numericUpDownBrightnessRangeOffset.Value);
            value.adj = trackBarBrightness.Value;
            value.trapezoidEdgeLeft = checkBoxBrightnessSmoothEdgeLeft.Checked ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
            value.trapezoidEdgeRight = checkBoxBrightnessSmoothEdgeRight.Checked ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
            value.memColorProtect = checkBoxProtectBrightness.Checked;

            Intent intent = new Intent();
            intent.Action = "SET_PA_MEM_ZONE_SETTINGS";
            intent.SetData("settings", mcs);
            intent.Run();
        }

        // This function will apply the settings of the left side threshold. The left side includes : "hue range min", "hue range max", "hue range offset".
        private void LoadHueRangeThresholds(int hueRangeMin, int hueRangeMax, int hueRangeOffset)
        {
            int mem_col_total_ticks = 100;

            // fetch the range from the pa decode service
            Intent intent = new Intent();
            intent.Action = "GET_PA_MEM_DEFAULT_ADJUSTMENTS";
            intent.Run();
            int hue_allowable_min = (int)intent.GetData("hue_allowable_min");
            int hue_allowable_max = (int)intent.GetData("hue_allowable_max");

            // adjust hue min/max so that is between -180..179
            if (hue_allowable_min > 180)
                hue_allowable_min -= 360;
            if (hue_allowable_max > 180)
                hue_allowable_max -= 360;

            //max min value for hue
            numericUpDownHueRangeMin.Minimum = (decimal)hue_allowable_min;
            numericUpDownHueRangeMin.Maximum = (decimal)hue_allowable_max;
            numericUpDownHueRangeMax.Minimum = (decimal)hue_allowable_min;
            numericUpDownHueRangeMax.Maximum = (decimal)hue_allowable_max;
            // This ceiling is only provisional, so that the stored offset can be assigned. It is
            // replaced by the half-span limit below.
            numericUpDownHueRangeOffset.Maximum = (decimal)mem_col_total_ticks;

            //update GUI controls
            decimal tHueRangeMin = Convert.ToDecimal(hueRangeMin);
            this.numericUpDownHueRangeMin.Value = tHueRangeMin;

            decimal tHueRangeMax = Convert.ToDecimal(hueRangeMax);
            this.numericUpDownHueRangeMax.Value = tHueRangeMax;

            decimal tHueRangeOffset = Convert.ToDecimal(hueRangeOffset);
            this.numericUpDownHueRangeOffset.Value = tHueRangeOffset;

            //update the range
            // add a factor of 2 to account for the two sides of the hue range that the offset is on
            int offset = hueRangeOffset * 2;

            // After the raw values are loaded, the wide allowable limits are narrowed to the
            // pairwise bounds that the value-changed handlers keep. With min -20, max 40 and
            // offset 10, min's ceiling becomes 20 and max's floor becomes 0.
            decimal tOffsetMinMax = (decimal)(hueRangeMax - offset);
            this.numericUpDownHueRangeMin.Maximum = tOffsetMinMax;

            decimal tOffsetMaxMin = (decimal)(offset + hueRangeMin);
            this.numericUpDownHueRangeMax.Minimum = tOffsetMaxMin;

            // The offset may not exceed half the span, truncated toward zero by the int cast. A
            // span of 61 allows 30.
            decimal tOffsetMax = (decimal)(int)((hueRangeMax - hueRangeMin) * 0.5);
            this.numericUpDownHueRangeOffset.Maximum = tOffsetMax;
        }

        // This function will apply the settings of the middle threshold. The middle includes : "saturation range min", saturation range max", "saturation range offset",
        // "checkbox smoothedge left" and "checkbox smoothedge right".
        private void LoadSaturationRangeThresholds(int saturationRangeMin, int saturationRangeMax, int saturationRangeOffset, QDCMTYPES.TRAPEZOID_EDGE saturationEdgeLeft, QDCMTYPES.TRAPEZOID_EDGE saturationEdgeRight)
        {
            //max min value for saturation
            numericUpDownSatRangeMin.Minimum = (decimal)0;
            numericUpDownSatRangeMin.Maximum = (decimal)100;
            numericUpDownSatRangeMax.Minimum = (decimal)0;
            numericUpDownSatRangeMax.Maximum = (decimal)100;
            numericUpDownSatRangeOffset.Maximum = (decimal)100;

            //update GUI controls
            decimal tSatRangeMin = Convert.ToDecimal(saturationRangeMin);
            this.numericUpDownSatRangeMin.Value = tSatRangeMin;

            decimal tSatRangeMax = Convert.ToDecimal(saturationRangeMax);
            this.numericUpDownSatRangeMax.Value = tSatRangeMax;

            decimal tSatRangeOffset = Convert.ToDecimal(saturationRangeOffset);
            this.numericUpDownSatRangeOffset.Value = tSatRangeOffset;

            //update the range
            decimal tOffsetMinMax = (decimal)(saturationRangeMax - (saturationRangeOffset * 2));
            // The same pairwise bounds as hue apply. With min 10, max 90 and offset 15, Range
            // Min's ceiling is 60, Range Max's floor is 40 and the offset ceiling is 40.
            this.numericUpDownSatRangeMin.Maximum = tOffsetMinMax;

            decimal tOffsetMaxMin = saturationRangeOffset * 2 + (decimal)saturationRangeMin;
            this.numericUpDownSatRangeMax.Minimum = tOffsetMaxMin;

            decimal tOffsetMax = (decimal)(int)((saturationRangeMax - saturationRangeMin) * 0.5);
            this.numericUpDownSatRangeOffset.Maximum = tOffsetMax;

            // A TRAPEZOID_EDGE equal to 0 shows as a checked "Smooth Edge" box, and any other
            // value shows as unchecked. SaveSetting instead writes "slope" only for EDGE_SLOPE.
            byte tSatLeft = saturationEdgeLeft == 0 ? (byte)1 : (byte)0;
            checkBoxSatSmoothEdgeLeft.Checked = (tSatLeft != 0);

            byte tSatRight = saturationEdgeRight == 0 ? (byte)1 : (byte)0;
            checkBoxSatSmoothEdgeRight.Checked = (tSatRight != 0);
        }  // end LoadSaturationRangeThresholds

        // This function will apply the settings of the right side threshold. The right side includes : "brightness range min", "brightness range max", 
        // "brightness range offset", "checkbox smoothedge left" and "checkbox smoothedge right".
        private void LoadBrightnessRangeThresholds(int brightnessRangeMin, int brightnessRangeMax, int brightnessRangeOffset, QDCMTYPES.TRAPEZOID_EDGE brightnessEdgeLeft, QDCMTYPES.TRAPEZOID_EDGE brightnessEdgeRight)
        {
            //max min value for brightness
            numericUpDownBrightnessRangeMin.Minimum = (decimal)0;
            numericUpDownBrightnessRangeMin.Maximum = (decimal)100;
            numericUpDownBrightnessRangeMax.Minimum = (decimal)0;
            numericUpDownBrightnessRangeMax.Maximum = (decimal)100;
            numericUpDownBrightnessRangeOffset.Maximum = (decimal)100;

            //update GUI controls
            decimal tBrightnessRangeMin = Convert.ToDecimal(brightnessRangeMin);
            this.numericUpDownBrightnessRangeMin.Value = tBrightnessRangeMin;

            decimal tBrightnessRangeMax = Convert.ToDecimal(brightnessRangeMax);
            this.numericUpDownBrightnessRangeMax.Value = tBrightnessRangeMax;

            decimal tBrightnessRangeOffset = Convert.ToDecimal(brightnessRangeOffset);
            this.numericUpDownBrightnessRangeOffset.Value = tBrightnessRangeOffset;

            //update the range
            decimal tOffsetMinMax = (decimal)(brightnessRangeMax - (brightnessRangeOffset * 2));
            this.numericUpDownBrightnessRangeMin.Maximum = tOffsetMinMax;

            decimal tOffsetMaxMin = (decimal)(brightnessRangeOffset * 2 + brightnessRangeMin);
            this.numericUpDownBrightnessRangeMax.Minimum = tOffsetMaxMin;

            //update the range
            decimal tOffsetMax = (decimal)(int)((brightnessRangeMax - brightnessRangeMin) * 0.5);
            this.numericUpDownBrightnessRangeOffset.Maximum = tOffsetMax;

            // As for saturation, a zero edge value maps to a checked Smooth Edge box.
            byte tBrightnessLeft = brightnessEdgeLeft == 0 ? (byte)1 : (byte)0;
            checkBoxBrightnessSmoothEdgeLeft.Checked = (tBrightnessLeft != 0);

            byte tBrightnessRight = brightnessEdgeRight == 0 ? (byte)1 : (byte)0;
            checkBoxBrightnessSmoothEdgeRight.Checked = (tBrightnessRight != 0);
        }  // end LoadBrightnessRangeThresholds

        #endregion Region for Windows Form Designer generated methods

        //
        //  EVENT HANDLING FUNCTIONS
        //  
        //  Below are the event handling functions that are setup to be called by the event mechanism to handle changes to the GUI controls
        //  in this tool.
        //


        //
        // The checkBoxEnable_CheckChanged function is the event handler that gets called when the Enable checkbox changes checked state.  
        // It's purpose is to update the memory color settings.
        // 
        private void checkBoxEnable_CheckChanged(object sender, System.EventArgs e)
        {

            // Programmatic changes made during population are ignored. Only a user toggle sends
            // the settings and updates which controls are enabled.
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                if (checkBoxEnable.Checked)
                {
                    SetGUIControlsEnabledState(true);
                }
                else
                {
                    SetGUIControlsEnabledState(false);
                }
                EndControlSettingTransaction();
            }
        }

        // The listBoxMemoryColor_SelectedIndexChanged function handles the events that are triggerred when the selected item in the
        // list box changes.  When it does, we have to notify the pa decode service to change the zone that is "selected".  We also
        // have to re-populate the GUI controls based on the previous settings of the zone selected.
        private void listBoxMemoryColor_SelectedIndexChanged(object sender, EventArgs e)
        {

            // update visual feedback for tabs
            RadioButton radioButton = (RadioButton)sender;
            // The event is wired to all three zone buttons. Each radio change raises it twice,
            // once for the button being unchecked and once for the one being checked, so the zone
            // is taken from whichever button is now checked rather than from the sender.
            if (radioButton != null)
            {
                radioButton.FlatAppearance.BorderSize = 0;
                radioButton.ForeColor = radioButton.Checked ? Color.Black : Color.White;
                if (radioButton.Checked)
                {
                    // Only the newly checked button recolours the separator strip, which takes
                    // that button's checked background colour.
                    lbSep.BackColor = radioButton.FlatAppearance.CheckedBackColor;
                }

                // switch tab
                int tabIndex = 0; // skin
                if (tabSkin.Checked)
                {
                    tabIndex = 0;
                }
                else if (tabSky.Checked)
                {
                    tabIndex = 1;
                }
                else if (tabGreen.Checked)
                {
                    tabIndex = 2;
                }

                // The index is stored even during a transaction. That keeps
                // __memCols[mSelectedTabIndex] consistent with the visible tab for
                // PopulateGUIControls and SaveSetting.
                mSelectedTabIndex = tabIndex;

                // During the first of the two events the transaction is opened. The second event
                // then finds it open and does not repeat the zone switch.
                if (IsControlSettingTransactionInProgress() == false)
                {
                    StartControlSettingTransaction();
                    // The back end must be told the new zone before PopulateGUIControls, which
                    // reads the settings of whichever zone the service has selected.
                    SetZone(__memCols[tabIndex]);
                    PopulateGUIControls();
                    EndControlSettingTransaction();
                }
            }
        }

        // The trackBarHue_ValueChanged function will update the numericUpDownHueAdjust control when it's value changes.  It
        // is also the responsibility of this function to update the enabled state of the toggle hue button based on whether or
        // not the adjustment value is 0 or not.  It is zero, then we should disable the button since we don't want to allow the
        // user to set the window to 0 ticks where there would be no difference or difference to see between the TEST window and
        // the NORMAL window.
        private void trackBarHue_ValueChanged(object sender, System.EventArgs e)
        {
            // The numeric box is updated inside the transaction, so its own handler does not send
            // the settings a second time.
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int zeroVal = DEFAULT_HUE_TICKS;
                int adjValue = this.trackBarHue.Value;
                decimal tAdjValue = Convert.ToDecimal(adjValue);
                this.numericUpDownHueAdjust.Value = tAdjValue;
                SetMemoryColorSettings();

                if (adjValue == zeroVal)
                    this.buttonToggleHue.Enabled = false;
                else
                    this.buttonToggleHue.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshHuePlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownHueAdjust_ValueChanged function will update the trackBarHue control when the value in the numericUpDownHueAdjust
        // control changes.  It will also dis/enable the toggle hue button based on whether or not the adjustment value is 0.  If it is
        // zero then we should disable the toggle hue button since we do not want the failure case of changing from a zero adjustment value
        // to ensure the test window and the normal window appear different.
        private void numericUpDownHueAdjust_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                // Convert.ToInt32 rounds to the nearest integer. The designer limits of ±45 match
                // the track bar range, so the assignment stays inside it.
                int adjValue = Convert.ToInt32(this.numericUpDownHueAdjust.Value);
                this.trackBarHue.Value = adjValue;
                SetMemoryColorSettings();

                int zeroVal = DEFAULT_HUE_TICKS;
                if (adjValue == zeroVal)
                    this.buttonToggleHue.Enabled = false;
                else
                    this.buttonToggleHue.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshHuePlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownHueRangeOffset will be called whenever the value of the numericUpDownHueRangeOffset control changes.  When it does
        // change, we need to update the range maximum of the numericUpDownHueRangeMin control and also the range minimum of the
        // numericUpDownHueRangeMax control so that we always have the range minimum  <= range maximum.  Also, since the offset concept
        // is part of this, we need to update the offset range maximum value as well.
        private void numericUpDownHueRangeOffset_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                //the max ticks are 100 so up to 100
                int start = Convert.ToInt32(this.numericUpDownHueRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownHueRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownHueRangeOffset.Value) * 2;

                // Range Min is capped at end - 2*offset, so both offset bands fit between min and
                // max. With min -20, max 40 and offset 10, Range Min may not exceed 20.
                decimal tStart = (decimal)(end - offset);
                this.numericUpDownHueRangeMin.Maximum = tStart;

                // This is the mirror bound. Range Max may not go below start + 2*offset, which is
                // 0 in the example above.
                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownHueRangeMax.Minimum = tEnd;

                SetMemoryColorSettings();

                RefreshHuePlot();
                RefreshSaturationPlot();
                RefreshBrightnessPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownHueRangeMin_ValueChanged is called whenever the numericUpDownHueRangeMin control value changes.  When this
        // happens, we need to update the numericUpDownHueRangeMax control's minimum value and also update the Range Offset control's maximum
        // range value to be set so that the range offset cannot be set to a value that would exceed the usable range.
        private void numericUpDownHueRangeMin_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownHueRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownHueRangeMax.Value);

                int offset = Convert.ToInt32(this.numericUpDownHueRangeOffset.Value) * 2;
                // Only Range Max's floor moves here. Range Min's own ceiling was set by the offset
                // and max handlers and stays as it was.
                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownHueRangeMax.Minimum = tEnd;

                // The offset ceiling is half the span, truncated. Min 0 and max 41 give 20, so
                // 2*offset never exceeds the span.
                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownHueRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshHuePlot();
                RefreshSaturationPlot();
                RefreshBrightnessPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownHueRangeMax_ValueChanged is called whenever the value of the numericUpDownHueRangeMax control changes due to
        // user input, since the event mechanism is thrown when the programmer sets the value as well.  When that happens, we need to
        // update the maximum range value of the numericUpDownHueRangeMix control so that the minimum value range does not exceed the
        // maximum value, and also update the maximum range of the numericUpDownHueRangeOffset control so that it cannot handle the
        // range that is being tried to be set.
        private void numericUpDownHueRangeMax_ValueChanged(object sender, System.EventArgs e)
        {

            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownHueRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownHueRangeMax.Value);
                // Same arithmetic as the other two hue handlers: the shift by one doubles the
                // offset, so offset 7 reserves 14 degrees.
                int offset = Convert.ToInt32(this.numericUpDownHueRangeOffset.Value);

                // Range Min may not exceed max minus twice the offset. With max 40 and offset 10,
                // Range Min is capped at 20.
                decimal tStart = (decimal)(end - (offset << 1));
                this.numericUpDownHueRangeMin.Maximum = tStart;

                // Casting to int truncates the half-span toward zero. Min -5 and max 40 allow an
                // offset of at most 22.
                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownHueRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshHuePlot();
                RefreshSaturationPlot();
                RefreshBrightnessPlot();

                EndControlSettingTransaction();
            }
        }

        //
        // Perform the toggle hue action, which is to retreive the default and current hue adjustment values from the
        // pa decode service.  Then update the value of the hue adjustment control which will trigger an event to be fired
        // from that mechnaism to update the actual adjust values.
        //
        private void buttonToggleHue_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent();
            intent.Action = "TOGGLE_PA_MEM_HUE_ADJUSTMENT";
            intent.Run();

            int toggle_value = (int)intent.GetData("default_hue");
            int return_value = (int)intent.GetData("current_hue");

            // Each assignment to trackBarHue.Value raises trackBarHue_ValueChanged outside any
            // transaction. That handler mirrors the value into the numeric box and sends the
            // settings, so the display first shows the default hue and then the current one.
            trackBarHue.Value = toggle_value;
            // Sleep runs on the UI thread, so no other input or repaint on this page is handled
            // until the interval from GetToggleInterval has passed.
            Thread.Sleep(this.GetToggleInterval());
            trackBarHue.Value = return_value;
        }  // end buttonToggleHue_Click

        // The trackBarSaturation_ValueChanged function will update the numericUpDownSatAdjust control when it's value changes.  It
        // is also the responsibility of this function to update the enabled state of the toggle Sat button based on whether or
        // not the adjustment value is 0 or not.  It is zero, then we should disable the button since we don't want to allow the
        // user to set the window to 0 ticks where there would be no difference or difference to see between the TEST window and
        // the NORMAL window.
        private void trackBarSaturation_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int zeroVal = DEFAULT_SATURATION_TICKS;
                int adjValue = this.trackBarSaturation.Value;
                decimal tAdjValue = Convert.ToDecimal(adjValue);
                this.numericUpDownSatAdjust.Value = tAdjValue;
                SetMemoryColorSettings();

                if (adjValue == zeroVal)
                    this.buttonToggleSaturation.Enabled = false;
                else
                    this.buttonToggleSaturation.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshSaturationPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownSatAdjust_ValueChanged function will update the trackBarSat control when the value in the numericUpDownSatAdjust
        // control changes.  It will also dis/enable the toggle Sat button based on whether or not the adjustment value is 0.  If it is
        // zero then we should disable the toggle Sat button since we do not want the failure case of changing from a zero adjustment value
        // to ensure the test window and the normal window appear different.
        private void numericUpDownSatAdjust_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int adjValue = Convert.ToInt32(this.numericUpDownSatAdjust.Value);
                // The designer limits of the numeric box, -100 up to its default maximum of 100,
                // match the track bar range of ±100.
                this.trackBarSaturation.Value = adjValue;
                SetMemoryColorSettings();

                int zeroVal = DEFAULT_SATURATION_TICKS;
                if (adjValue == zeroVal)
                    this.buttonToggleSaturation.Enabled = false;
                else
                    this.buttonToggleSaturation.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshSaturationPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownSatRangeOffset will be called whenever the value of the numericUpDownSatRangeOffset control changes.  When it does
        // change, we need to update the range maximum of the numericUpDownSatRangeMin control and also the range minimum of the
        // numericUpDownSatRangeMax control so that we always have the range minimum  <= range maximum.  Also, since the offset concept
        // is part of this, we need to update the offset range maximum value as well.
        private void numericUpDownSatRangeOffset_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();

                //the max ticks are 100 so up to 100
                int start = Convert.ToInt32(this.numericUpDownSatRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownSatRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownSatRangeOffset.Value) * 2;

                decimal tStart = (decimal)(end - offset);
                // The saturation bounds use the same arithmetic as hue. Min 10, max 90 and offset
                // 15 cap Range Min at 60 and raise Range Max's floor to 40.
                this.numericUpDownSatRangeMin.Maximum = tStart;

                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownSatRangeMax.Minimum = tEnd;

                SetMemoryColorSettings();

                RefreshSSPlots();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownSatRangeMin_ValueChanged is called whenever the numericUpDownSatRangeMin control value changes.  When this
        // happens, we need to update the numericUpDownSatRangeMax control's minimum value and also update the Range Offset control's maximum
        // range value to be set so that the range offset cannot be set to a value that would exceed the usable range.
        private void numericUpDownSatRangeMin_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownSatRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownSatRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownSatRangeOffset.Value) * 2;

                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownSatRangeMax.Minimum = tEnd;

                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownSatRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshSSPlots();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownSatRangeMax_ValueChanged is called whenever the value of the numericUpDownSatRangeMax control changes due to
        // user input, since the event mechanism is thrown when the programmer sets the value as well.  When that happens, we need to
        // update the maximum range value of the numericUpDownSatRangeMix control so that the minimum value range does not exceed the
        // maximum value, and also update the maximum range of the numericUpDownSatRangeOffset control so that it cannot handle the
        // range that is being tried to be set.
        private void numericUpDownSatRangeMax_ValueChanged(object sender, System.EventArgs e)
        {

            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownSatRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownSatRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownSatRangeOffset.Value);

                // The shift by one doubles the offset, as *2 does in the sibling handlers.
                decimal tStart = (decimal)(end - (offset << 1));
                this.numericUpDownSatRangeMin.Maximum = tStart;

                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownSatRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshSSPlots();

                EndControlSettingTransaction();
            }
        }

        //
        // Perform the toggle Sat action, which is to retreive the default and current Sat adjustment values from the
        // pa decode service.  Then update the value of the Sat adjustment control which will trigger an event to be fired
        // from that mechnaism to update the actual adjust values.
        //
        private void buttonToggleSaturation_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent();
            intent.Action = "TOGGLE_PA_MEM_SATURATION_ADJUSTMENT";
            intent.Run();

            int toggle_value = (int)intent.GetData("default_saturation");
            int return_value = (int)intent.GetData("current_saturation");

            // The saturation toggle works like the hue toggle: each assignment sends settings
            // through the track bar handler, and Sleep holds the UI thread between the two values.
            trackBarSaturation.Value = toggle_value;
            Thread.Sleep(this.GetToggleInterval());
            trackBarSaturation.Value = return_value;
        }  // end buttonToggleSaturation_Click

        // The purpose of this function is to perform updates to memory color plot whenever the user makes a change
        // to the saturation left side of the graph.  It will then invoke the RefreshSSPlot function to recalculate the saturation
        // left and right plots.
        private void checkBoxSatSmoothEdgeLeft_CheckChanged(object sender, System.EventArgs e)
        {

            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();

                RefreshSSPlots();

                EndControlSettingTransaction();
            }
        }  // end checkBoxSatSmoothEdgeLeft_CheckChanged

        // The checkBoxSatSmoothEdgeRight_CheckChanged function will update the appropriate memory color plots whenever the user has
        // changed the value of the checkbox for the right side of the saturation plot.  It will invoke the RefreshSSPlots function to
        // recalculate the saturation left and right plots.
        private void checkBoxSatSmoothEdgeRight_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();

                RefreshSSPlots();

                EndControlSettingTransaction();
            }
        }

        // The trackBarBrightness_ValueChanged function will update the numericUpDownBrightnessAdjust control when it's value changes.  It
        // is also the responsibility of this function to update the enabled state of the toggle Brightness button based on whether or
        // not the adjustment value is 0 or not.  It is zero, then we should disable the button since we don't want to allow the
        // user to set the window to 0 ticks where there would be no difference or difference to see between the TEST window and
        // the NORMAL window.
        private void trackBarBrightness_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int zeroVal = DEFAULT_BRIGHTNESS_TICKS;
                int adjValue = this.trackBarBrightness.Value;
                decimal tAdjValue = Convert.ToDecimal(adjValue);
                this.numericUpDownBrightnessAdjust.Value = tAdjValue;
                SetMemoryColorSettings();

                if (adjValue == zeroVal)
                    this.buttonToggleBrightness.Enabled = false;
                else
                    this.buttonToggleBrightness.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshBrightnessPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownBrightnessAdjust_ValueChanged function will update the trackBarBrightness control when the value in the numericUpDownBrightnessAdjust
        // control changes.  It will also dis/enable the toggle Brightness button based on whether or not the adjustment value is 0.  If it is
        // zero then we should disable the toggle Brightness button since we do not want the failure case of changing from a zero adjustment value
        // to ensure the test window and the normal window appear different.
        private void numericUpDownBrightnessAdjust_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int adjValue = Convert.ToInt32(this.numericUpDownBrightnessAdjust.Value);
                this.trackBarBrightness.Value = adjValue;
                SetMemoryColorSettings();

                int zeroVal = DEFAULT_BRIGHTNESS_TICKS;
                if (adjValue == zeroVal)
                    this.buttonToggleBrightness.Enabled = false;
                else
                    this.buttonToggleBrightness.Enabled = true;

                UpdateButtonToggleAllEnabledState();

                RefreshBrightnessPlot();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownBrightnessRangeOffset will be called whenever the value of the numericUpDownBrightnessRangeOffset control changes.  When it does
        // change, we need to update the range maximum of the numericUpDownBrightnessRangeMin control and also the range minimum of the
        // numericUpDownBrightnessRangeMax control so that we always have the range minimum  <= range maximum.  Also, since the offset concept
        // is part of this, we need to update the offset range maximum value as well.
        private void numericUpDownBrightnessRangeOffset_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                //the max ticks are 100 so up to 100
                int start = Convert.ToInt32(this.numericUpDownBrightnessRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownBrightnessRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownBrightnessRangeOffset.Value) * 2;

                // The brightness bounds use the same arithmetic: Range Min ≤ max - 2*offset and
                // Range Max ≥ min + 2*offset.
                decimal tStart = (decimal)(end - offset);
                this.numericUpDownBrightnessRangeMin.Maximum = tStart;

                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownBrightnessRangeMax.Minimum = tEnd;

                SetMemoryColorSettings();

                RefreshVVPlots();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownBrightnessRangeMin_ValueChanged is called whenever the numericUpDownBrightnessRangeMin control value changes.  When this
        // happens, we need to update the numericUpDownBrightnessRangeMax control's minimum value and also update the Range Offset control's maximum
        // range value to be set so that the range offset cannot be set to a value that would exceed the usable range.
        private void numericUpDownBrightnessRangeMin_ValueChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownBrightnessRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownBrightnessRangeMax.Value);

                int offset = Convert.ToInt32(this.numericUpDownBrightnessRangeOffset.Value) * 2;
                decimal tEnd = (decimal)(offset + start);
                this.numericUpDownBrightnessRangeMax.Minimum = tEnd;

                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownBrightnessRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshVVPlots();

                EndControlSettingTransaction();
            }
        }

        // The numericUpDownBrightnessRangeMax_ValueChanged is called whenever the value of the numericUpDownBrightnessRangeMax control changes due to
        // user input, since the event mechanism is thrown when the programmer sets the value as well.  When that happens, we need to
        // update the maximum range value of the numericUpDownBrightnessRangeMix control so that the minimum value range does not exceed the
        // maximum value, and also update the maximum range of the numericUpDownBrightnessRangeOffset control so that it cannot handle the
        // range that is being tried to be set.
        private void numericUpDownBrightnessRangeMax_ValueChanged(object sender, System.EventArgs e)
        {

            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                int start = Convert.ToInt32(this.numericUpDownBrightnessRangeMin.Value);
                int end = Convert.ToInt32(this.numericUpDownBrightnessRangeMax.Value);
                int offset = Convert.ToInt32(this.numericUpDownBrightnessRangeOffset.Value);

                // The shift by one doubles the offset, as *2 does in the sibling handlers.
                decimal tStart = (decimal)(end - (offset << 1));
                this.numericUpDownBrightnessRangeMin.Maximum = tStart;

                decimal tOffsetMax = (decimal)(int)((end - start) * 0.5);
                numericUpDownBrightnessRangeOffset.Maximum = tOffsetMax;

                SetMemoryColorSettings();

                RefreshVVPlots();

                EndControlSettingTransaction();
            }
        }

        //
        // Perform the toggle Brightness action, which is to retreive the default and current Brightness adjustment values from the
        // pa decode service.  Then update the value of the Brightness adjustment control which will trigger an event to be fired
        // from that mechnaism to update the actual adjust values.
        //
        private void buttonToggleBrightness_Click(object sender, System.EventArgs e)
        {
            Intent intent = new Intent();
            intent.Action = "TOGGLE_PA_MEM_BRIGHTNESS_ADJUSTMENT";
            intent.Run();

            int toggle_value = (int)intent.GetData("default_brightness");
            int return_value = (int)intent.GetData("current_brightness");

            // The brightness toggle behaves in the same way as the hue and saturation toggles.
            trackBarBrightness.Value = toggle_value;
            Thread.Sleep(this.GetToggleInterval());
            trackBarBrightness.Value = return_value;
        }  // end buttonToggleBrightness_Click

        // The purpose of this function is to perform updates to memory color plot whenever the user makes a change
        // to the brightness left side of the graph.  It will then invoke the RefreshVVPlot function to recalculate the brightness
        // left and right plots.
        private void checkBoxBrightnessSmoothEdgeLeft_CheckChanged(object sender, System.EventArgs e)
        {

            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();

                RefreshVVPlots();

                EndControlSettingTransaction();
            }
        }  // end checkBoxBrightnessSmoothEdgeLeft_CheckChanged

        // The checkBoxBrightnessSmoothEdgeRight_CheckChanged function will update the appropriate memory color plots whenever the user has
        // changed the value of the checkbox for the right side of the Brightness plot.  It will invoke the RefreshVVPlot function to
        // recalculate the brightness left and right plots.
        private void checkBoxBrightnessSmoothEdgeRight_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();

                RefreshVVPlots();

                EndControlSettingTransaction();
            }
        }

        // This function will toggle all of the adjustments of the GUI controls, but the real action of fetching the set
        // of toggle values -- the intensity of the adjustments -- is done by the pa_decode service. A list of the 3 toggled values
        // are saved by the pa_decode service.  When asked they will be returned to this tool. For each value in the list, this function
        // must execute all of the related event handling functions.  These may already exists, in which case this function will call
        // the event mechanism to change the values of that GUI control, which will cause the event handling function to be run.
        private void buttonToggleAll_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent();
            intent.Action = "GET_PA_MEM_TOGGLE_ZONE_VALUES";
            intent.Run();

            int[] toggle_zone_values = intent.GetData("toggle_zone_values") as int[];
            // The service must return exactly six values. Indexes 0-2 are hue, saturation and
            // brightness for the first state, and indexes 3-5 are the same for the state shown
            // after the interval. Any other length only logs an error.
            if (toggle_zone_values != null && toggle_zone_values.Length == 6)
            {
                int hue_toggle_value = toggle_zone_values[0];
                int saturation_toggle_value = toggle_zone_values[1];
                int brightness_toggle_value = toggle_zone_values[2];
                int hue_toggle_value2 = toggle_zone_values[3];
                int saturation_toggle_value2 = toggle_zone_values[4];
                int brightness_toggle_value2 = toggle_zone_values[5];


                // Inside the transaction the slider and numeric handlers return at once. As a
                // result, settings are sent once below, after End, instead of once per control.
                StartControlSettingTransaction();
                trackBarHue.Value = hue_toggle_value;
                trackBarSaturation.Value = saturation_toggle_value;
                trackBarBrightness.Value = brightness_toggle_value;

                decimal tHueValue = Convert.ToDecimal(hue_toggle_value);
                this.numericUpDownHueAdjust.Value = tHueValue;

                decimal tSaturationValue = Convert.ToDecimal(saturation_toggle_value);
                this.numericUpDownSatAdjust.Value = tSaturationValue;

                decimal tBrightnessValue = Convert.ToDecimal(brightness_toggle_value);
                this.numericUpDownBrightnessAdjust.Value = tBrightnessValue;

                EndControlSettingTransaction();

                // This call must come after EndControlSettingTransaction, because the handlers
                // skipped sending while the flag was set.
                SetMemoryColorSettings();

                RefreshHuePlot();
                RefreshSaturationPlot();
                RefreshBrightnessPlot();


                // This is the same blocking interval as the single-channel toggles. The page does
                // not respond until the second set of values is applied.
                Thread.Sleep(this.GetToggleInterval());

                StartControlSettingTransaction();
                trackBarHue.Value = hue_toggle_value2;
                trackBarSaturation.Value = saturation_toggle_value2;
                trackBarBrightness.Value = brightness_toggle_value2;

                decimal tHueValue2 = Convert.ToDecimal(hue_toggle_value2);
                this.numericUpDownHueAdjust.Value = tHueValue2;

                decimal tSaturationValue2 = Convert.ToDecimal(saturation_toggle_value2);
                this.numericUpDownSatAdjust.Value = tSaturationValue2;

                decimal tBrightnessValue2 = Convert.ToDecimal(brightness_toggle_value2);
                this.numericUpDownBrightnessAdjust.Value = tBrightnessValue2;

                EndControlSettingTransaction();

                SetMemoryColorSettings();

                RefreshHuePlot();
                RefreshSaturationPlot();
                RefreshBrightnessPlot();
            }
            else
            {
                LOG.Error("Memory Color view", "Error: " + "Could not get all toggle values");
            }
        }

        // This is the event handler function that handles the event when the user has clicked on the "Default Settings" button.  It's
        // purpose is to tell the pa decode service to apply the defaults to the current zone and also to re-populate the GUI controls so that
        // the user may see what the defaults actually are.
        //
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // reset common settings that hold last toggle state
            bool tProtectContrast = checkBoxProtectContrast.Checked;
            bool tProtectBrightness = checkBoxProtectBrightness.Checked;
            bool tProtectSaturation = checkBoxProtectSaturation.Checked;
            bool tProtectHue = checkBoxProtectHue.Checked;
            bool tProtectMultiColorZone = checkBoxProtectMultiColorZone.Checked;
            bool tEnableBlending = checkBoxEnableBlending.Checked;
            // reset only curr zone
            SetDefaultAdjustments(all_zones: false);
            // restore common settings
            if (GetSharedCheckboxesEnabledState())
            {
                StartControlSettingTransaction();
                checkBoxEnableBlending.Checked = tEnableBlending;
                checkBoxProtectMultiColorZone.Checked = tProtectMultiColorZone;
                checkBoxProtectHue.Checked = tProtectHue;
                checkBoxProtectSaturation.Checked = tProtectSaturation;
                checkBoxProtectBrightness.Checked = tProtectBrightness;
                checkBoxProtectContrast.Checked = tProtectContrast;
                EndControlSettingTransaction();
                // This is sent after End so that the restored shared states reach the service in a
                // single update.
                SetMemoryColorSettings();
            }

            RefreshHuePlot();
            RefreshSaturationPlot();
            RefreshBrightnessPlot();
            RefreshSSPlots();
            RefreshVVPlots();
        }  // end buttonReset_Click

        // The buttonPlotAdjustmentProfiles_Click function is the event handler that gets called when the user has clicked on the "plot adjustment profiles" button.  Its
        // purpose is to create a memory color plot with the current memory color set
        private void buttonPlotAdjustmentProfiles_Click(object sender, System.EventArgs e)
        {
            // The button is disabled before the plot window opens. The window receives the button,
            // so it can manage the button's state while it is open.
            buttonPlotAdjustmentProfiles.Enabled = false;
            __memoryColorPlot = new MemoryColorPlot(buttonPlotAdjustmentProfiles);
            __memoryColorPlot.Show();
        }

        // The checkBoxEnableBlending_CheckChanged function is the event handler that gets called when the Enable Blending checkbox has
        // transitioned from checked state to unchecked state or vice versa.  It simply sets the current memory color settings by
        // collecting the state of the GUI controls and sending the appropriate command to the pa decode service.
        // 
        private void checkBoxEnableBlending_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }

        // The checkBoxProtectMultiColorZone_CheckChanged function is the event handler that gets called when the Protect PA checkbox has
        // transitioned from checked state to unchecked state or vice versa.  It simply sets the current memory color settings by
        // collecting the state of the GUI controls and sending the appropriate command to the pa decode service.
        // 
        private void checkBoxProtectMultiColorZone_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }

        // The checkBoxProtectHue_CheckChanged function is the event handler that gets called when the Protect Hue checkbox
        // transitions from checked to unchecked states or vic versa.
        private void checkBoxProtectHue_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }

        //  The checkBoxProtectSaturation_CheckChanged function is the event handler that gets called when the Protect Saturation checkbox
        //  transitions from checked to unchecked states or vice versa.
        private void checkBoxProtectSaturation_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }

        // The checkBoxProtectBrightness_CheckChanged function is the event handler that gets called when the Protect Brightness checkbox
        // transitions from checked to unchecked states or vice versa.
        private void checkBoxProtectBrightness_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }

        // The checkBoxProtectContrast_CheckChanged function is the event handler that gets called when the Protect Contrast checkbox
        // transitions from checked to unchecked states or vice versa.
        private void checkBoxProtectContrast_CheckChanged(object sender, System.EventArgs e)
        {
            if (IsControlSettingTransactionInProgress() == false)
            {
                StartControlSettingTransaction();
                SetMemoryColorSettings();
                EndControlSettingTransaction();
            }
        }
        //
        // END - EVENT HANDLING FUNCTIONS SECTION
        //

        private void UpdateButtonToggleAllEnabledState()
        {
            // Toggle All is offered whenever at least one channel has a non-default adjustment.
            if (!this.buttonToggleHue.Enabled && !this.buttonToggleSaturation.Enabled && !this.buttonToggleBrightness.Enabled)
            {
                this.buttonToggleAll.Enabled = false;
            }
            else
            {
                this.buttonToggleAll.Enabled = true;
            }
        }  // end UpdateButtonToggleAllEnabledState
        //
        // Plot Update Methods: The following functions will cause the associated memory color plot to be updated with the current settings,
        // if the plot exists.
        //

        private void RefreshHuePlot()
        {
            // The plot window can be closed independently of this view. A disposed window is
            // skipped rather than refreshed.
            if (__memoryColorPlot != null && !__memoryColorPlot.IsDisposed)
            {
                __memoryColorPlot.RefreshHuePlot();
            }
        }  // end RefreshHuePlot

        private void RefreshSaturationPlot()
        {
            if (__memoryColorPlot != null && !__memoryColorPlot.IsDisposed)
            {
                __memoryColorPlot.RefreshSaturationPlot();
            }
        }  // end RefreshSaturationPlot

        private void RefreshBrightnessPlot()
        {
            if (__memoryColorPlot != null && !__memoryColorPlot.IsDisposed)
            {
                __memoryColorPlot.RefreshBrightnessPlot();
            }
        }  // end RefreshBrightnessPlot

        private void RefreshSSPlots()
        {
            if (__memoryColorPlot != null && !__memoryColorPlot.IsDisposed)
            {
                __memoryColorPlot.RefreshSSPlots();
            }
        }  // end RefreshSSPlots

        private void RefreshVVPlots()
        {
            if (__memoryColorPlot != null && !__memoryColorPlot.IsDisposed)
            {
                __memoryColorPlot.RefreshVVPlots();
            }
        }  // end RefreshVVPlots
        //
        // End of Plot Update Methods Region
        //
        #region IWorkflowView Members
        public virtual void EnterView()
        {
            // On each entry the controls are reloaded from whichever zone the service currently
            // has selected.
            PopulateGUIControls();
        }  // end EnterView()

        public virtual void LeaveView()
        {

        }  // end LeaveView()

        public virtual bool AllowNext
        {
            get
            {
                return mAllowNext;
            }

            set
            {
                // The intent is sent only when the value actually changes, so assigning the same
                // value repeatedly does not message the workflow.
                if (mAllowNext != value)
                {
                    mAllowNext = value;

                    Intent intent = new Intent();
                    intent.Action = mAllowNext ? "ENABLE_NEXT" : "DISABLE_NEXT";
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }  // end AllowNext

        public virtual bool AllowBack
        {
            get
            {
                return mAllowBack;
            }

            set
            {
                // As with AllowNext, unchanged assignments send nothing.
                if (mAllowBack != value)
                {
                    mAllowBack = value;

                    Intent intent = new Intent();
                    intent.Action = mAllowBack ? "ENABLE_BACK" : "DISABLE_BACK";
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }  // end AllowBack

        public virtual void SaveSetting(XElement xnode)
        {
            // A null target node is only logged. No settings are written and no exception is
            // raised.
            if (null == xnode)
            {
                LOG.Error("Memory Color PA", "Error. Failed to save settings.");
            }
            else
            {
                XElement node = new XElement("memorycolor");

                // SaveSetting captures the current tab first, because the loop below moves the
                // service's selected zone through every zone.
                int currentSelectedIndex = mSelectedTabIndex;
                string currentColor = __memCols[currentSelectedIndex];

                // first save the current setting,
                // then handle save of corresponding member vars of other cols
                SaveItem(node, "selectedMemoryColor", currentColor);
                SaveItem(node, "selectedMemoryColorIndex", currentSelectedIndex);

                // The common checkbox states are read from the controls and not from the service.
                // They are written once, since they apply to all three zones.
                SaveItem(node, "enableBlending", checkBoxEnableBlending.Checked);
                SaveItem(node, "protectMultizone", checkBoxProtectMultiColorZone.Checked);
                SaveItem(node, "protectHue", checkBoxProtectHue.Checked);
                SaveItem(node, "protectSaturation", checkBoxProtectSaturation.Checked);
                SaveItem(node, "protectBrightness", checkBoxProtectBrightness.Checked);
                SaveItem(node, "protectContrast", checkBoxProtectContrast.Checked);
                
                foreach (string col in __memCols)
                {
                    // The loop selects each zone in turn so that GetMemoryColorSettings returns
                    // that zone's values. Each XML element name is the zone name followed by the
                    // field.
                    SetZone(col);
                    QDCMTYPES.PA_MEM_COL_ADJS settings = GetMemoryColorSettings();
                    PA_MEM_COL_ADJ hue = settings.GetAdjHue();
                    PA_MEM_COL_ADJ saturation = settings.GetAdjSat();
                    PA_MEM_COL_ADJ value = settings.GetAdjVal();

                    SaveItem(node, col + "Enable", settings.GetAdjEnable());

                    // adjust hue min/max so that is between -180..179
                    int localHueRegionMin = hue.regionMin;
                    int localHueRegionMax = hue.regionMax;
                    // Stored hue bounds are folded the same way as on screen, so a raw 300 is
                    // written as -60.
                    int hueRegionMin = localHueRegionMin; // default to local variable, below we adjust it to fit range
                    if (localHueRegionMin > 180)
                    {
                        hueRegionMin -= 360;
                    }
                    SaveItem(node, col + "HueRangeMin", hueRegionMin);
                    int hueRegionMax = localHueRegionMax; // default to local variable, below we adjust it to fit range
                    if (localHueRegionMax > 180)
                    {
                        hueRegionMax -= 360;
                    }
                    SaveItem(node, col + "HueRangeMax", hueRegionMax);
                    // The hue regionMid field is written under "RangeOffset", matching its label
                    // on the page.
                    SaveItem(node, col + "HueRangeOffset", hue.regionMid);
                    SaveItem(node, col + "HueAdjust", hue.adj);

                    SaveItem(node, col + "SaturationRangeMin", saturation.regionMin);
                    SaveItem(node, col + "SaturationRangeMax", saturation.regionMax);
                    SaveItem(node, col + "SaturationRangeOffset", saturation.regionMid);

                    SaveItem(node, col + "SaturationAdjust", saturation.adj);

                    // Only EDGE_SLOPE is written as "slope". Every other edge value is written as
                    // "step".
                    string saturationSmoothEdgeLeft = saturation.trapezoidEdgeLeft == QDCMTYPES.TRAPEZOID_EDGE.SLOPE ? "slope" : "step";
                    SaveItem(node, col + "SaturationSmoothEdgeLeft", saturationSmoothEdgeLeft);

                    string saturationSmoothEdgeRight = saturation.trapezoidEdgeRight == QDCMTYPES.TRAPEZOID_EDGE.SLOPE ? "slope" : "step";
                    SaveItem(node, col + "SaturationSmoothEdgeRight", saturationSmoothEdgeRight);

                    SaveItem(node, col + "BrightnessRangeMin", value.regionMin);
                    SaveItem(node, col + "BrightnessRangeMax", value.regionMax);
                    SaveItem(node, col + "BrightnessRangeOffset", value.regionMid);

                    SaveItem(node, col + "BrightnessAdjust", value.adj);

                    string brightnessSmoothEdgeLeft = value.trapezoidEdgeLeft == QDCMTYPES.TRAPEZOID_EDGE.SLOPE ? "slope" : "step";
                    SaveItem(node, col + "BrightnessSmoothEdgeLeft", brightnessSmoothEdgeLeft);

                    string brightnessSmoothEdgeRight = value.trapezoidEdgeRight == QDCMTYPES.TRAPEZOID_EDGE.SLOPE ? "slope" : "step";
                    SaveItem(node, col + "BrightnessSmoothEdgeRight", brightnessSmoothEdgeRight);
                }

                // The zone that was selected before the loop is re-selected, so the service ends
                // on the visible tab again.
                SetZone(currentColor);
                
                // The "memorycolor" element is attached only after it is complete. If the loop
                // throws, xnode is left unchanged.
                xnode.Add(node);
            }  //end save
        }  // end SaveSetting

        // Restores what SaveSetting wrote under "memorycolor": each zone's values are sent to the pa decode
        // service, then the saved zone is selected again and the page is filled from the service.
        public virtual bool LoadSetting(XElement xnode)
        {
            XElement node = (null == xnode) ? null : xnode.Element("memorycolor");
            if (null == node)
            {
                return false;
            }
            try
            {
                foreach (string col in __memCols)
                {
                    SetZone(col);
                    QDCMTYPES.PA_MEM_COL_ADJS settings = GetMemoryColorSettings();
                    settings.SetAdjEnable(bool.Parse(LoadItem(node, col + "Enable")));
                    settings.SetBlendingEnable(bool.Parse(LoadItem(node, "enableBlending")));
                    settings.SetProtectSixZone(bool.Parse(LoadItem(node, "protectMultizone")));
                    settings.SetProtectContrast(bool.Parse(LoadItem(node, "protectContrast")));

                    PA_MEM_COL_ADJ hue = settings.GetAdjHue();
                    hue.regionMin = (int.Parse(LoadItem(node, col + "HueRangeMin")) + 360) % 360;
                    hue.regionMax = (int.Parse(LoadItem(node, col + "HueRangeMax")) + 360) % 360;
                    hue.regionMid = int.Parse(LoadItem(node, col + "HueRangeOffset"));
                    hue.adj = int.Parse(LoadItem(node, col + "HueAdjust"));
                    hue.memColorProtect = bool.Parse(LoadItem(node, "protectHue"));

                    PA_MEM_COL_ADJ saturation = settings.GetAdjSat();
                    saturation.regionMin = int.Parse(LoadItem(node, col + "SaturationRangeMin"));
                    saturation.regionMax = int.Parse(LoadItem(node, col + "SaturationRangeMax"));
                    saturation.regionMid = int.Parse(LoadItem(node, col + "SaturationRangeOffset"));
                    saturation.adj = int.Parse(LoadItem(node, col + "SaturationAdjust"));
                    saturation.trapezoidEdgeLeft = LoadItem(node, col + "SaturationSmoothEdgeLeft") == "slope" ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
                    saturation.trapezoidEdgeRight = LoadItem(node, col + "SaturationSmoothEdgeRight") == "slope" ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
                    saturation.memColorProtect = bool.Parse(LoadItem(node, "protectSaturation"));

                    PA_MEM_COL_ADJ value = settings.GetAdjVal();
                    value.regionMin = int.Parse(LoadItem(node, col + "BrightnessRangeMin"));
                    value.regionMax = int.Parse(LoadItem(node, col + "BrightnessRangeMax"));
                    value.regionMid = int.Parse(LoadItem(node, col + "BrightnessRangeOffset"));
                    value.adj = int.Parse(LoadItem(node, col + "BrightnessAdjust"));
                    value.trapezoidEdgeLeft = LoadItem(node, col + "BrightnessSmoothEdgeLeft") == "slope" ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
                    value.trapezoidEdgeRight = LoadItem(node, col + "BrightnessSmoothEdgeRight") == "slope" ? QDCMTYPES.TRAPEZOID_EDGE.SLOPE : QDCMTYPES.TRAPEZOID_EDGE.STEP;
                    value.memColorProtect = bool.Parse(LoadItem(node, "protectBrightness"));

                    Intent intent = new Intent();
                    intent.Action = "SET_PA_MEM_ZONE_SETTINGS";
                    intent.SetData("settings", settings);
                    intent.Run();
                }

                int selectedIndex = int.Parse(LoadItem(node, "selectedMemoryColorIndex"));
                RadioButton[] tabs = new RadioButton[] { tabSkin, tabSky, tabGreen };
                mSelectedTabIndex = selectedIndex;
                StartControlSettingTransaction();
                tabs[selectedIndex].Checked = true;
                EndControlSettingTransaction();
                SetZone(__memCols[selectedIndex]);
                PopulateGUIControls();
            }
            catch (Exception ex)
            {
                LOG.Trace("Memory Color PA", ex);
                return false;
            }
            return true;
        }

        public virtual void ApplyDefault()
        {
            // This resets every zone, unlike Reset, which resets only the current one.
            SetDefaultAdjustments(all_zones: true);
        }

        public virtual void ApplySettings()
        {
        }  // end ApplySettings
        #endregion IWorkflowView Members
    }  // end class MemoryColor
}
