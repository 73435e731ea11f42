/*
 * Runs a six-zone picture adjustment panel: a colour zone from reds to magentas is picked from a
 * list, and that zone's hue, saturation and brightness adjustments and ranges are edited with
 * track bars and numeric boxes. Each setting goes out as an Intent, which is an action string plus
 * optional data, run synchronously and followed by a console line with its response.
 * PopulateGUIControls then reads the zone back with GET_PA_SIX_ZONE_VALUES and writes the values
 * into the controls. The adjustment numeric boxes write into their track bars, and the track bars'
 * ValueChanged handlers send the Adjust intents. Toggle actions apply one set of values, refresh,
 * sleep for the configured interval, then apply the restore values and refresh again.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using Talvavan.RALDALIN.Tools.UI;
using Talvavan.RALDALIN.Tools.Framework;
using Message = System.Windows.Forms.Message;
using Talvavan.RALDALIN.Tools;

namespace QdcmViews
{
    public partial class SixZonePA : UserControl
    {        
        /// <summary>
        /// Container that owns the components created with it, such as the colour wheel;
        /// Dispose(true) disposes it.
        /// </summary>
        private IContainer components;
        private FlatButton buttonToggleAllZones;
        private FlatButton buttonResetAllZones;
        private FlatButton buttonToggleHue;
        private Label labelHueAdjust;
        private NumericUpDown numericUpDownHueAdjust;
        private Label labelSatAdjust;
        private NumericUpDown numericUpDownSatAdjust;
        private Label labelBrightnessAdjust;
        private NumericUpDown numericUpDownBrightnessAdjust;
        private TrackBar trackBarSaturation;
        private HSIColorWheelControl wheel;
        private ColorList listBoxSixZones;
        private TextBox textBoxHueZoneStart;
        private Label labelHueZoneStart;
        private Label labelHueZoneEnd;
        private TextBox textBoxHueZoneEnd;
        private Label labelSatRangeMin;
        private NumericUpDown numericUpDownSatRangeMin;
        private Label labeSaturationEndPoints;
        private FlatButton buttonToggleSaturation;
        private Label labelBrightnessEndPoints;
        private TrackBar trackBarBrightness;
        private Label labelBrightnessRangeMax;
        private NumericUpDown numericUpDownBrightnessRangeMax;
        private Label labelBrightnessRangeMin;
        private NumericUpDown numericUpDownBrightnessRangeMin;
        private FlatButton buttonToggleBrightness;
        /// <summary>
        /// Hue track bar backgrounds keyed by zone name; the keys must match the list entry names
        /// and the strings GetZoneNameFromIndex returns, or the lookup in PopulateGUIControls
        /// fails.
        /// </summary>
        private Dictionary<string, System.Drawing.Image> __sixZoneArrayImages;
        private FlatButton buttonPlotAdjustmentProfiles;        
        private TrackBarEx trackBarHueSixZones;
        private Label labelTitle;
        private TextBox textBoxDescription;
        private Label labelHueAdjustment;
        private Label labelSaturation;
        private Label labelBrightness;
        /// <summary>
        /// Boxed HSIColor; HsiColor hands it out as-is and SetHsiColor replaces it.
        /// </summary>
        private ValueType hsiColor = new HSIColor();
        private ValueType orgHsiColor = new HSIColor();
        private FlatButton buttonResetZone;
        private FlatButton buttonToggleZone;
        /// <summary>
        /// Order matters: InitializeComponent creates the list, track bars and boxes that
        /// InitializeTrackbars fills, and SetDefaultAdjustments needs both the controls and the
        /// image dictionary before PopulateGUIControls writes into them.
        /// </summary>
        public SixZonePA()
        {
            try
            {
                InitializeComponent();
				InitializeTrackbars();

				// Update all GUI controls
				SetDefaultAdjustments();
            }
            catch
            {
                // Disposes the partly built control, then throw; rethrows the original exception
                // with its stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// With disposing true, components are released first, and the finally block makes
        /// base.Dispose(true) run even if that throws; the finalizer path calls only
        /// base.Dispose(false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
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
        /// Builds and lays out every child control and wires its handlers. The decimal arrays whose
        /// last element is -2147483648 set the sign bit, so hue is limited to -45..45 and the
        /// saturation and brightness adjustments to -100..100, the same ranges as their track bars.
        /// The range boxes keep NumericUpDown's default 0..100. The zone start and end text boxes
        /// are disabled, so they only display values.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            
            this.wheel = new HSIColorWheelControl(this.components);
            this.listBoxSixZones = new ColorList();
            this.buttonToggleAllZones = new FlatButton();
            this.buttonResetAllZones = new FlatButton();
            this.buttonToggleHue = new FlatButton();
            this.labelHueAdjust = new System.Windows.Forms.Label();
            this.numericUpDownHueAdjust = new System.Windows.Forms.NumericUpDown();
            this.trackBarHueSixZones = new TrackBarEx();
            this.labelHueZoneStart = new System.Windows.Forms.Label();
            this.textBoxHueZoneStart = new System.Windows.Forms.TextBox();
            this.textBoxHueZoneEnd = new System.Windows.Forms.TextBox();
            this.labelHueZoneEnd = new System.Windows.Forms.Label();
            this.labelSatRangeMin = new System.Windows.Forms.Label();
            this.labelSatAdjust = new System.Windows.Forms.Label();
            this.numericUpDownSatRangeMin = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSatAdjust = new System.Windows.Forms.NumericUpDown();
            this.labeSaturationEndPoints = new System.Windows.Forms.Label();
            this.trackBarSaturation = new System.Windows.Forms.TrackBar();
            this.buttonToggleSaturation = new FlatButton();
            this.labelBrightnessRangeMax = new System.Windows.Forms.Label();
            this.labelBrightnessAdjust = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessRangeMax = new System.Windows.Forms.NumericUpDown();
            this.buttonToggleBrightness = new FlatButton();
            this.labelBrightnessRangeMin = new System.Windows.Forms.Label();
            this.numericUpDownBrightnessAdjust = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightnessRangeMin = new System.Windows.Forms.NumericUpDown();
            this.labelBrightnessEndPoints = new System.Windows.Forms.Label();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.buttonResetZone = new FlatButton();
			this.buttonToggleZone = new FlatButton();
            this.buttonPlotAdjustmentProfiles = new FlatButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelHueAdjustment = new System.Windows.Forms.Label();
            this.labelSaturation = new System.Windows.Forms.Label();
            this.labelBrightness = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAdjust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatAdjust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAdjust)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // wheel
            // 
            this.wheel.BackColor = System.Drawing.Color.Transparent;
            this.wheel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.wheel.Location = new System.Drawing.Point(31, 200);
            this.wheel.Name = "wheel";
            this.wheel.Size = new System.Drawing.Size(300, 300);
            this.wheel.TabIndex = 0;
            // 
            // listBoxSixZones
            // 
            this.listBoxSixZones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.listBoxSixZones.ItemHeight = 35;
            this.listBoxSixZones.ItemWidth = 50;
            this.listBoxSixZones.Location = new System.Drawing.Point(31, 545);
            this.listBoxSixZones.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxSixZones.Name = "listBoxSixZones";
            this.listBoxSixZones.SelectedIndex = 0;
            this.listBoxSixZones.Size = new System.Drawing.Size(310, 40);
            this.listBoxSixZones.TabIndex = 2;
            this.listBoxSixZones.SelectedIndexChanged += new System.EventHandler(this.ZoneSelectedChanged);
            // 
            // buttonToggleAllZones
            // 
            this.buttonToggleAllZones.Anchor = AnchorStyles.Top;
            this.buttonToggleAllZones.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonToggleAllZones.Color2 = System.Drawing.Color.DimGray;
            this.buttonToggleAllZones.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleAllZones.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleAllZones.HLcolor1 = System.Drawing.Color.White;
            this.buttonToggleAllZones.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonToggleAllZones.Location = new System.Drawing.Point(31, 595);
            this.buttonToggleAllZones.Name = "buttonToggleAllZones";
            this.buttonToggleAllZones.Size = new System.Drawing.Size(150, 30);
            this.buttonToggleAllZones.TabIndex = 1;
            this.buttonToggleAllZones.Text = "Toggle All Zones";
            this.buttonToggleAllZones.UseVisualStyleBackColor = true;
            this.buttonToggleAllZones.Click += new System.EventHandler(this.HandleToggleAllZonesClick);
            // 
            // buttonResetAllZones
            // 
            this.buttonResetAllZones.Anchor = AnchorStyles.Top;
            this.buttonResetAllZones.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonResetAllZones.Color2 = System.Drawing.Color.DimGray;
            this.buttonResetAllZones.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResetAllZones.ForeColor = System.Drawing.Color.Black;
            this.buttonResetAllZones.HLcolor1 = System.Drawing.Color.White;
            this.buttonResetAllZones.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonResetAllZones.Location = new System.Drawing.Point(191, 595);
            this.buttonResetAllZones.Name = "buttonResetAllZones";
            this.buttonResetAllZones.Size = new System.Drawing.Size(150, 30);
            this.buttonResetAllZones.TabIndex = 0;
            this.buttonResetAllZones.Text = "Reset All Zones";
            this.buttonResetAllZones.UseVisualStyleBackColor = true;
            this.buttonResetAllZones.Click += new System.EventHandler(this.HandleResetAllZonesClick);
            // 
            // buttonToggleHue
            // 
            this.buttonToggleHue.Anchor = AnchorStyles.Top;
            this.buttonToggleHue.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonToggleHue.Color2 = System.Drawing.Color.DimGray;
            this.buttonToggleHue.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleHue.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleHue.HLcolor1 = System.Drawing.Color.White;
            this.buttonToggleHue.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonToggleHue.Location = new System.Drawing.Point(867, 127);
            this.buttonToggleHue.Name = "buttonToggleHue";
            this.buttonToggleHue.Size = new System.Drawing.Size(113, 30);
            this.buttonToggleHue.TabIndex = 3;
            this.buttonToggleHue.Text = "Toggle Hue";
            this.buttonToggleHue.UseVisualStyleBackColor = true;
            this.buttonToggleHue.Click += new System.EventHandler(this.HandleHueToggleClick);
            // 
            // labelHueAdjust
            // 
            this.labelHueAdjust.AutoSize = true;
            this.labelHueAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.labelHueAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueAdjust.ForeColor = System.Drawing.Color.White;
            this.labelHueAdjust.Location = new System.Drawing.Point(936, 62);
            this.labelHueAdjust.Name = "labelHueAdjust";
            this.labelHueAdjust.Size = new System.Drawing.Size(51, 17);
            this.labelHueAdjust.TabIndex = 1;
            this.labelHueAdjust.Text = "(degr.)";
            // 
            // numericUpDownHueAdjust
            // 
            this.numericUpDownHueAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownHueAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownHueAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownHueAdjust.Location = new System.Drawing.Point(867, 60);
            this.numericUpDownHueAdjust.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.numericUpDownHueAdjust.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            -2147483648});
            this.numericUpDownHueAdjust.Name = "numericUpDownHueAdjust";
            this.numericUpDownHueAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownHueAdjust.TabIndex = 0;
            this.numericUpDownHueAdjust.ValueChanged += new System.EventHandler(this.HandleHueNumericUpDownChanged);            
            // 
            // trackBarHueSixZones
            // 
            this.trackBarHueSixZones.BackColor = System.Drawing.SystemColors.Control;
            this.trackBarHueSixZones.BarHeight = 15;
            this.trackBarHueSixZones.Location = new System.Drawing.Point(480, 60);
            this.trackBarHueSixZones.Maximum = 45;
            this.trackBarHueSixZones.Minimum = -45;
            this.trackBarHueSixZones.Name = "trackBarHueSixZones";
            this.trackBarHueSixZones.Offset = 0;
            this.trackBarHueSixZones.ShowMinMax = true;
            this.trackBarHueSixZones.Size = new System.Drawing.Size(356, 59);
            this.trackBarHueSixZones.TabIndex = 59;
            this.trackBarHueSixZones.Tag = "";
            this.trackBarHueSixZones.Value = -38;
            this.trackBarHueSixZones.ValueChanged += new System.EventHandler(this.TrackBarHueChanged);
            // 
            // labelHueZoneStart
            // 
            this.labelHueZoneStart.AutoSize = true;
            this.labelHueZoneStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65))))); 
            this.labelHueZoneStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueZoneStart.ForeColor = System.Drawing.Color.White;
            this.labelHueZoneStart.Location = new System.Drawing.Point(524, 132);
            this.labelHueZoneStart.Name = "labelHueZoneStart";
            this.labelHueZoneStart.Size = new System.Drawing.Size(105, 17);
            this.labelHueZoneStart.TabIndex = 62;
            this.labelHueZoneStart.Text = "Zone Hue Start";
            // 
            // textBoxHueZoneStart
            // 
            this.textBoxHueZoneStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxHueZoneStart.Enabled = false;
            this.textBoxHueZoneStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxHueZoneStart.ForeColor = System.Drawing.Color.White;
            this.textBoxHueZoneStart.Location = new System.Drawing.Point(481, 129);
            this.textBoxHueZoneStart.Name = "textBoxHueZoneStart";
            this.textBoxHueZoneStart.Size = new System.Drawing.Size(37, 26);
            this.textBoxHueZoneStart.TabIndex = 61;
            // 
            // textBoxHueZoneEnd
            // 
            this.textBoxHueZoneEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxHueZoneEnd.Enabled = false;
            this.textBoxHueZoneEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxHueZoneEnd.ForeColor = System.Drawing.Color.White;
            this.textBoxHueZoneEnd.Location = new System.Drawing.Point(800, 129);
            this.textBoxHueZoneEnd.Name = "textBoxHueZoneEnd";
            this.textBoxHueZoneEnd.Size = new System.Drawing.Size(37, 26);
            this.textBoxHueZoneEnd.TabIndex = 63;
            // 
            // labelHueZoneEnd
            // 
            this.labelHueZoneEnd.AutoSize = true;
            this.labelHueZoneEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.labelHueZoneEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueZoneEnd.ForeColor = System.Drawing.Color.White;
            this.labelHueZoneEnd.Location = new System.Drawing.Point(696, 132);
            this.labelHueZoneEnd.Name = "labelHueZoneEnd";
            this.labelHueZoneEnd.Size = new System.Drawing.Size(100, 17);
            this.labelHueZoneEnd.TabIndex = 64;
            this.labelHueZoneEnd.Text = "Zone Hue End";
            // 
            // labelSatRangeMin
            // 
            this.labelSatRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatRangeMin.ForeColor = System.Drawing.Color.White;
            this.labelSatRangeMin.Location = new System.Drawing.Point(374, 240);
            this.labelSatRangeMin.Name = "labelSatRangeMin";
            this.labelSatRangeMin.Size = new System.Drawing.Size(80, 17);
            this.labelSatRangeMin.TabIndex = 1;
            this.labelSatRangeMin.Text = "Range Min:";
            // 
            // labelSatAdjust
            // 
            this.labelSatAdjust.AutoSize = true;
            this.labelSatAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSatAdjust.ForeColor = System.Drawing.Color.White;
            this.labelSatAdjust.Location = new System.Drawing.Point(936, 252);
            this.labelSatAdjust.Name = "labelSatAdjust";
            this.labelSatAdjust.Size = new System.Drawing.Size(30, 17);
            this.labelSatAdjust.TabIndex = 1;
            this.labelSatAdjust.Text = "(%)";
            // 
            // numericUpDownSatRangeMin
            // 
            this.numericUpDownSatRangeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownSatRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatRangeMin.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatRangeMin.Location = new System.Drawing.Point(377, 263);
            this.numericUpDownSatRangeMin.Name = "numericUpDownSatRangeMin";
            this.numericUpDownSatRangeMin.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatRangeMin.TabIndex = 0;
            this.numericUpDownSatRangeMin.ValueChanged += new System.EventHandler(this.HandleSaturationMinRangeNumericUpDownChanged);
            // 
            // numericUpDownSatAdjust
            // 
            this.numericUpDownSatAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownSatAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownSatAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownSatAdjust.Location = new System.Drawing.Point(867, 247);
            this.numericUpDownSatAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownSatAdjust.Name = "numericUpDownSatAdjust";
            this.numericUpDownSatAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownSatAdjust.TabIndex = 0;
            this.numericUpDownSatAdjust.ValueChanged += new System.EventHandler(this.HandleSaturationNumericUpDownChanged);
            // 
            // labeSaturationEndPoints
            // 
            this.labeSaturationEndPoints.AutoSize = true;
            this.labeSaturationEndPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labeSaturationEndPoints.ForeColor = System.Drawing.Color.White;
            this.labeSaturationEndPoints.Location = new System.Drawing.Point(482, 247);
            this.labeSaturationEndPoints.Name = "labeSaturationEndPoints";
            this.labeSaturationEndPoints.Size = new System.Drawing.Size(373, 17);
            this.labeSaturationEndPoints.TabIndex = 90;
            this.labeSaturationEndPoints.Text = "-100                                    0                                        100";
            // 
            // trackBarSaturation
            // 
            this.trackBarSaturation.Anchor = AnchorStyles.Top;
            this.trackBarSaturation.AutoSize = false;
            this.trackBarSaturation.CausesValidation = false;
            this.trackBarSaturation.LargeChange = 50;
            this.trackBarSaturation.Location = new System.Drawing.Point(480, 279);
            this.trackBarSaturation.Maximum = 100;
            this.trackBarSaturation.Minimum = -100;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.Size = new System.Drawing.Size(365, 45);
            this.trackBarSaturation.TabIndex = 7;
            this.trackBarSaturation.TickFrequency = 50;
            this.trackBarSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSaturation.ValueChanged += new System.EventHandler(this.TrackBarSaturationChanged);
            // 
            // buttonToggleSaturation
            // 
            this.buttonToggleSaturation.Anchor = AnchorStyles.Top;
            this.buttonToggleSaturation.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonToggleSaturation.Color2 = System.Drawing.Color.DimGray;
            this.buttonToggleSaturation.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleSaturation.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleSaturation.HLcolor1 = System.Drawing.Color.White;
            this.buttonToggleSaturation.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonToggleSaturation.Location = new System.Drawing.Point(866, 294);
            this.buttonToggleSaturation.Name = "buttonToggleSaturation";
            this.buttonToggleSaturation.Size = new System.Drawing.Size(113, 30);
            this.buttonToggleSaturation.TabIndex = 88;
            this.buttonToggleSaturation.Text = "Toggle Saturation";
            this.buttonToggleSaturation.UseVisualStyleBackColor = true;
            this.buttonToggleSaturation.Click += new System.EventHandler(this.HandleSaturationToggleClick);
            // 
            // labelBrightnessRangeMax
            // 
            this.labelBrightnessRangeMax.AutoSize = true;
            this.labelBrightnessRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessRangeMax.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessRangeMax.Location = new System.Drawing.Point(374, 463);
            this.labelBrightnessRangeMax.Name = "labelBrightnessRangeMax";
            this.labelBrightnessRangeMax.Size = new System.Drawing.Size(83, 17);
            this.labelBrightnessRangeMax.TabIndex = 3;
            this.labelBrightnessRangeMax.Text = "Range Max:";
            // 
            // labelBrightnessAdjust
            // 
            this.labelBrightnessAdjust.AutoSize = true;
            this.labelBrightnessAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessAdjust.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessAdjust.Location = new System.Drawing.Point(936, 421);
            this.labelBrightnessAdjust.Name = "labelBrightnessAdjust";
            this.labelBrightnessAdjust.Size = new System.Drawing.Size(30, 17);
            this.labelBrightnessAdjust.TabIndex = 1;
            this.labelBrightnessAdjust.Text = "(%)";
            // 
            // numericUpDownBrightnessRangeMax
            // 
            this.numericUpDownBrightnessRangeMax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownBrightnessRangeMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessRangeMax.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessRangeMax.Location = new System.Drawing.Point(377, 483);
            this.numericUpDownBrightnessRangeMax.Name = "numericUpDownBrightnessRangeMax";
            this.numericUpDownBrightnessRangeMax.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessRangeMax.TabIndex = 2;
            this.numericUpDownBrightnessRangeMax.ValueChanged += new System.EventHandler(this.HandleBrightnessMaxRangeNumericUpDownChanged);
            // 
            // buttonToggleBrightness
            // 
            this.buttonToggleBrightness.Anchor = AnchorStyles.Top;
            this.buttonToggleBrightness.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonToggleBrightness.Color2 = System.Drawing.Color.DimGray;
            this.buttonToggleBrightness.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleBrightness.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleBrightness.HLcolor1 = System.Drawing.Color.White;
            this.buttonToggleBrightness.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonToggleBrightness.Location = new System.Drawing.Point(866, 479);
            this.buttonToggleBrightness.Name = "buttonToggleBrightness";
            this.buttonToggleBrightness.Size = new System.Drawing.Size(113, 30);
            this.buttonToggleBrightness.TabIndex = 92;
            this.buttonToggleBrightness.Text = "Toggle Brightness";
            this.buttonToggleBrightness.UseVisualStyleBackColor = true;
            this.buttonToggleBrightness.Click += new System.EventHandler(this.HandleBrightnessToggleClick);
            // 
            // labelBrightnessRangeMin
            // 
            this.labelBrightnessRangeMin.AutoSize = true;
            this.labelBrightnessRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessRangeMin.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessRangeMin.Location = new System.Drawing.Point(374, 407);
            this.labelBrightnessRangeMin.Name = "labelBrightnessRangeMin";
            this.labelBrightnessRangeMin.Size = new System.Drawing.Size(80, 17);
            this.labelBrightnessRangeMin.TabIndex = 1;
            this.labelBrightnessRangeMin.Text = "Range Min:";
            // 
            // numericUpDownBrightnessAdjust
            // 
            this.numericUpDownBrightnessAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownBrightnessAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessAdjust.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessAdjust.Location = new System.Drawing.Point(867, 416);
            this.numericUpDownBrightnessAdjust.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownBrightnessAdjust.Name = "numericUpDownBrightnessAdjust";
            this.numericUpDownBrightnessAdjust.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessAdjust.TabIndex = 0;
            this.numericUpDownBrightnessAdjust.ValueChanged += new System.EventHandler(this.HandleBrightnessNumericUpDownChanged);
            // 
            // numericUpDownBrightnessRangeMin
            // 
            this.numericUpDownBrightnessRangeMin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.numericUpDownBrightnessRangeMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownBrightnessRangeMin.ForeColor = System.Drawing.Color.White;
            this.numericUpDownBrightnessRangeMin.Location = new System.Drawing.Point(377, 427);
            this.numericUpDownBrightnessRangeMin.Name = "numericUpDownBrightnessRangeMin";
            this.numericUpDownBrightnessRangeMin.Size = new System.Drawing.Size(63, 26);
            this.numericUpDownBrightnessRangeMin.TabIndex = 0;
            this.numericUpDownBrightnessRangeMin.ValueChanged += new System.EventHandler(this.HandleBrightnessMinRangeNumericUpDownChanged);
            // 
            // labelBrightnessEndPoints
            // 
            this.labelBrightnessEndPoints.AutoSize = true;
            this.labelBrightnessEndPoints.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightnessEndPoints.ForeColor = System.Drawing.Color.White;
            this.labelBrightnessEndPoints.Location = new System.Drawing.Point(482, 416);
            this.labelBrightnessEndPoints.Name = "labelBrightnessEndPoints";
            this.labelBrightnessEndPoints.Size = new System.Drawing.Size(373, 17);
            this.labelBrightnessEndPoints.TabIndex = 90;
            this.labelBrightnessEndPoints.Text = "-100                                    0                                        100";
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Anchor = AnchorStyles.Top;
            this.trackBarBrightness.AutoSize = false;
            this.trackBarBrightness.CausesValidation = false;
            this.trackBarBrightness.LargeChange = 50;
            this.trackBarBrightness.Location = new System.Drawing.Point(480, 436);
            this.trackBarBrightness.Maximum = 100;
            this.trackBarBrightness.Minimum = -100;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(365, 45);
            this.trackBarBrightness.TabIndex = 89;
            this.trackBarBrightness.TickFrequency = 50;
            this.trackBarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.TrackBarBrightnessChanged);
            // 
            // buttonPlotAdjustmentProfiles
            // 
            this.buttonPlotAdjustmentProfiles.Anchor = AnchorStyles.Top;
            this.buttonPlotAdjustmentProfiles.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonPlotAdjustmentProfiles.Color2 = System.Drawing.Color.DimGray;
            this.buttonPlotAdjustmentProfiles.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPlotAdjustmentProfiles.ForeColor = System.Drawing.Color.Black;
            this.buttonPlotAdjustmentProfiles.HLcolor1 = System.Drawing.Color.White;
            this.buttonPlotAdjustmentProfiles.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonPlotAdjustmentProfiles.Location = new System.Drawing.Point(829, 595);
            this.buttonPlotAdjustmentProfiles.Name = "buttonPlotAdjustmentProfiles";
            this.buttonPlotAdjustmentProfiles.Size = new System.Drawing.Size(150, 30);
            this.buttonPlotAdjustmentProfiles.TabIndex = 93;
            this.buttonPlotAdjustmentProfiles.Text = "Plot Adjustment Profiles";
            this.buttonPlotAdjustmentProfiles.UseVisualStyleBackColor = true;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = AnchorStyles.Top;
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(30, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(204, 58);
            this.labelTitle.TabIndex = 94;
            this.labelTitle.Text = "Six Zone Picture\nAdjustment";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = AnchorStyles.Top;
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(31, 80);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(277, 104);
            this.textBoxDescription.TabIndex = 95;
            this.textBoxDescription.Text = "Zone-based picture adjustments for hue, saturation, and brightness in six color " +
    "zones.";
            // 
            // labelHueAdjustment
            // 
            this.labelHueAdjustment.Anchor = AnchorStyles.Top;
            this.labelHueAdjustment.AutoSize = true;
            this.labelHueAdjustment.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHueAdjustment.ForeColor = System.Drawing.Color.White;
            this.labelHueAdjustment.Location = new System.Drawing.Point(360, 30);
            this.labelHueAdjustment.Name = "labelHueAdjustment";
            this.labelHueAdjustment.Size = new System.Drawing.Size(49, 24);
            this.labelHueAdjustment.TabIndex = 176;
            this.labelHueAdjustment.Text = "Hue";
            // 
            // labelSaturation
            // 
            this.labelSaturation.Anchor = AnchorStyles.Top;
            this.labelSaturation.AutoSize = true;
            this.labelSaturation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaturation.ForeColor = System.Drawing.Color.White;
            this.labelSaturation.Location = new System.Drawing.Point(359, 190);
            this.labelSaturation.Name = "labelSaturation";
            this.labelSaturation.Size = new System.Drawing.Size(103, 24);
            this.labelSaturation.TabIndex = 177;
            this.labelSaturation.Text = "Saturation";
            // 
            // labelBrightness
            // 
            this.labelBrightness.Anchor = AnchorStyles.Top;
            this.labelBrightness.AutoSize = true;
            this.labelBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBrightness.ForeColor = System.Drawing.Color.White;
            this.labelBrightness.Location = new System.Drawing.Point(359, 367);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(108, 24);
            this.labelBrightness.TabIndex = 178;
            this.labelBrightness.Text = "Brightness";
			// 
			// buttonResetZone
			// 
			this.buttonResetZone.Anchor = AnchorStyles.Top;
			this.buttonResetZone.Color1 = System.Drawing.Color.Gainsboro;
			this.buttonResetZone.Color2 = System.Drawing.Color.DimGray;
			this.buttonResetZone.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonResetZone.ForeColor = System.Drawing.Color.Black;
			this.buttonResetZone.HLcolor1 = System.Drawing.Color.White;
			this.buttonResetZone.HLcolor2 = System.Drawing.Color.Silver;
			this.buttonResetZone.Location = new System.Drawing.Point(527, 536);
			this.buttonResetZone.Name = "buttonResetZone";
			this.buttonResetZone.Size = new System.Drawing.Size(113, 30);
			this.buttonResetZone.TabIndex = 179;
			this.buttonResetZone.Text = "Reset Zone";
			this.buttonResetZone.UseVisualStyleBackColor = true;
			this.buttonResetZone.Click += new System.EventHandler(this.HandleResetZoneClick);
			// 
			// buttonToggleZone
			// 
			this.buttonToggleZone.Anchor = AnchorStyles.Top;
			this.buttonToggleZone.Color1 = System.Drawing.Color.Gainsboro;
			this.buttonToggleZone.Color2 = System.Drawing.Color.DimGray;
			this.buttonToggleZone.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonToggleZone.ForeColor = System.Drawing.Color.Black;
			this.buttonToggleZone.HLcolor1 = System.Drawing.Color.White;
			this.buttonToggleZone.HLcolor2 = System.Drawing.Color.Silver;
			this.buttonToggleZone.Location = new System.Drawing.Point(683, 536);
			this.buttonToggleZone.Name = "buttonToggleZone";
			this.buttonToggleZone.Size = new System.Drawing.Size(113, 30);
			this.buttonToggleZone.TabIndex = 180;
			this.buttonToggleZone.Text = "Toggle Zone";
			this.buttonToggleZone.UseVisualStyleBackColor = true;
			this.buttonToggleZone.Click += new System.EventHandler(this.HandleToggleZoneClick);
			// 
			// SixZonePA
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
			this.Controls.Add(this.buttonToggleZone);
			this.Controls.Add(this.buttonResetZone);
            this.Controls.Add(this.labelBrightness);			
			this.Controls.Add(this.buttonToggleBrightness);
			this.Controls.Add(this.labelBrightnessAdjust);
			this.Controls.Add(this.labelBrightnessRangeMax);
            this.Controls.Add(this.numericUpDownBrightnessAdjust);
			this.Controls.Add(this.labelSaturation);
			this.Controls.Add(this.numericUpDownBrightnessRangeMax);			
			this.Controls.Add(this.labelBrightnessEndPoints);
			this.Controls.Add(this.trackBarBrightness);
			this.Controls.Add(this.labelSatRangeMin);
			this.Controls.Add(this.numericUpDownSatRangeMin);
			this.Controls.Add(this.labelBrightnessRangeMin);
			this.Controls.Add(this.buttonToggleHue);
			this.Controls.Add(this.labelSatAdjust);
			this.Controls.Add(this.numericUpDownBrightnessRangeMin);
			this.Controls.Add(this.buttonToggleSaturation);
			this.Controls.Add(this.labelHueAdjust);
			this.Controls.Add(this.labelHueAdjustment);
			this.Controls.Add(this.numericUpDownSatAdjust);
			this.Controls.Add(this.numericUpDownHueAdjust);			
            this.Controls.Add(this.labeSaturationEndPoints);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.trackBarSaturation);
            this.Controls.Add(this.trackBarHueSixZones);
            this.Controls.Add(this.labelHueZoneStart);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.textBoxHueZoneStart);
            this.Controls.Add(this.buttonPlotAdjustmentProfiles);
            this.Controls.Add(this.textBoxHueZoneEnd);            
            this.Controls.Add(this.labelHueZoneEnd);
			this.Controls.Add(this.buttonResetAllZones);	
            this.Controls.Add(this.buttonToggleAllZones);		
            this.Controls.Add(this.wheel);
            this.Controls.Add(this.listBoxSixZones);
            this.Name = "SixZonePA";
			this.Size = new System.Drawing.Size(1000, 650);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHueAdjust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatRangeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSatAdjust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessAdjust)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightnessRangeMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();            
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Raised only through SetHsiColor with raiseChanged true, that is from WheelChanged, and
        /// not from the HsiColor setter.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Setting this stores the colour without raising Changed, so assignments made in code
        /// never notify listeners.
        /// </summary>
        public ValueType HsiColor
        {
            get { return hsiColor; }
            set { SetHsiColor(value, false); }
        }

        /// <summary>
        /// Copies the wheel's current colour and notifies Changed listeners.
        /// </summary>
        void WheelChanged(object o, EventArgs e)
        {
            SetHsiColor(wheel.hsiColor, true);
        }

        void HsiChanged(object o, EventArgs e)
        {            
        }

        /// <summary>
        /// Stores the colour and, when asked, tells the Changed listeners.
        /// </summary>
        void SetHsiColor(ValueType color, bool raiseChanged)
        {
            hsiColor = color;
            if (raiseChanged && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads the six zone images and fills the zone list; the order of the Add calls gives the
        /// list indexes 0 to 5 that SetZone sends and GetZoneNameFromIndex maps back.
        /// </summary>
        private void InitializeTrackbars()
        {
			#region Set images
			// The resource set is named after the executing assembly plus ".ControlResource";
			// GetObject returns null for a missing entry name, which would store a null image.
			ResourceManager rm = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".ControlResource", Assembly.GetExecutingAssembly());
			__sixZoneArrayImages = new Dictionary<string, System.Drawing.Image>(6);
			__sixZoneArrayImages.Add("Reds", (System.Drawing.Image)rm.GetObject("RedZone"));
			__sixZoneArrayImages.Add("Yellows", (System.Drawing.Image)rm.GetObject("YellowZone"));
			__sixZoneArrayImages.Add("Greens", (System.Drawing.Image)rm.GetObject("GreenZone"));
			__sixZoneArrayImages.Add("Cyans", (System.Drawing.Image)rm.GetObject("CyanZone"));
			__sixZoneArrayImages.Add("Blues", (System.Drawing.Image)rm.GetObject("BlueZone"));
			__sixZoneArrayImages.Add("Magentas", (System.Drawing.Image)rm.GetObject("MagentaZone"));
			#endregion

			// Each entry takes a colour, the zone name and a short label; the Blues entry passes
			// an extra Color argument.
			listBoxSixZones.Add(Color.FromArgb(255, 0, 0), "Reds", "R");
			listBoxSixZones.Add(Color.FromArgb(255, 255, 0), "Yellows", "Y");
			listBoxSixZones.Add(Color.FromArgb(0, 255, 0), "Greens", "G");
			listBoxSixZones.Add(Color.FromArgb(0, 255, 255), "Cyans", "C");
			listBoxSixZones.Add(Color.FromArgb(0, 0, 255), "Blues", Color.WhiteSmoke, "B");
			listBoxSixZones.Add(Color.FromArgb(255, 0, 255), "Magentas", "M");			
			// Starts on the red image to match SelectedIndex 0.
			trackBarHueSixZones.BackgroundImage = __sixZoneArrayImages["Reds"];
			listBoxSixZones.SelectedIndex = 0;
        }

        #region "Helper functions"
        /// <summary>
        /// Resets the selected zone to its defaults, then reads the zone values back into the
        /// controls and uploads thresholds. The constructor and Reset Zone both use it.
        /// </summary>
        private void SetDefaultAdjustments()
        {
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS";

			intentA.Run();

			// The response is printed only when the status is not Error, and an empty response
			// prints "No Response"; on Error nothing is printed. The other setters follow the same
			// pattern.
			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}

            // Get values and update GUI controls            
			PopulateGUIControls();  
            // Runs after the controls are refreshed, so the thresholds are uploaded once the
            // defaults have been set.
            UploadSixZoneThresholds();
		}

        /// <summary>
        /// Same sequence as SetDefaultAdjustments, but with the action that resets all zones.
        /// </summary>
        private void SetDefaultAdjustmentsAllZones()
        {
            Intent intentA = new Intent();
            intentA.Action = "SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS_ALL_ZONES";

            intentA.Run();

            if (intentA.Status != IntentStatus.Error)
            {
                string errorResponse = intentA.GetData("response") as string;
                Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
            }

            // Get values and update GUI controls            
            PopulateGUIControls();
            UploadSixZoneThresholds();
        }

        /// <summary>
        /// Tells the receiver which zone is selected, sending both its display text and its list
        /// index.
        /// </summary>
        private void SetZone(string name, int index)
        {
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_SELECTED_SIX_ZONE";

			intentA.SetData("selected_zone_text", name);
			intentA.SetData("selected_zone_index", index);

			intentA.Run();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}				
		}

        /// <summary>
        /// Shows one set of all-zone tables for the toggle interval, then applies a second set.
        /// Both sets come from a single GET intent, and the method returns early if that intent
        /// reports an error or its data is not an int[][].
        /// </summary>
        private void ToggleAllZones()
        {
            Intent intentA = new Intent();
            intentA.Action = "GET_PA_SIX_ZONE_TOGGLE_ALL_ZONES_VALUES";

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                return;
            }

            // Expected rows: 0 to 2 are the hue, saturation and brightness tables to show, and 3
            // to 5 are the tables that restore them.
            int[][] toggleValues = new int[6][];
            toggleValues = intentA.GetData("all_zones_toggle_values") as int[][];

            if (toggleValues == null)
            {
                Console.WriteLine("Unable to toggle all zones");
                return;
            }

            int[] hueZone = new int[6];
            int[] hueZoneInverse = new int[6];
            int[] saturationZone = new int[6];
            int[] saturationZoneInverse = new int[6];
            int[] brightnessZone = new int[6];
            int[] brightnessZoneInverse = new int[6];

            hueZone = toggleValues[0];
            saturationZone = toggleValues[1];
            brightnessZone = toggleValues[2];
            hueZoneInverse = toggleValues[3];
            saturationZoneInverse = toggleValues[4];
            brightnessZoneInverse = toggleValues[5];
      
            // Store current zone
            string prevZoneText = listBoxSixZones.SelectedItem.Text;
            // The current zone is captured once and sent again before each LUT upload.
            int prevZoneIndex = listBoxSixZones.SelectedIndex;
            
            // Set GUI toggle values
            SetZone(prevZoneText, prevZoneIndex); // Important - must call first to update internal layer mixer LUT
            // Sends the hue, saturation and brightness tables in that order, then refreshes the
            // controls so they show the toggled state.
            SetSixZoneLUTs(hueZone, saturationZone, brightnessZone);
            PopulateGUIControls();

            // Wait then toggle back
            System.Threading.Thread.Sleep(GetToggleInterval());

            // Set GUI default values
            SetZone(prevZoneText, prevZoneIndex); // Important - must call first to update internal layer mixer LUT
            // Applies the restore tables from rows 3 to 5.
            SetSixZoneLUTs(hueZoneInverse, saturationZoneInverse, brightnessZoneInverse);
            PopulateGUIControls();         
        }

        /// <summary>
        /// Per-zone counterpart of ToggleAllZones: it applies single hue, saturation and brightness
        /// values instead of whole tables.
        /// </summary>
        private void ToggleZone()
        {
            Intent intentA = new Intent();
            intentA.Action = "GET_PA_SIX_ZONE_TOGGLE_ZONE_VALUES";

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                return;
            }

            // Expected layout: 0 to 2 are the hue, saturation and brightness values to show, and 3
            // to 5 are the restore values. Each must be a boxed int, or the (int) unbox throws
            // InvalidCastException.
            ValueType[] toggleValues = new ValueType[6];
            toggleValues = intentA.GetData("zone_toggle_values") as ValueType[];

            if (toggleValues == null)
            {
                Console.WriteLine("Unable to toggle zone values");
                return;
            }            

            // Set GUI toggle values            
            AdjustHue((int)toggleValues[0]);            
            AdjustSaturation((int)toggleValues[1]);
            AdjustBrightness((int)toggleValues[2]);            
			PopulateGUIControls();

            // Wait then toggle back
            System.Threading.Thread.Sleep(GetToggleInterval());

            // Set GUI default values            
            AdjustHue((int)toggleValues[3]);            
            AdjustSaturation((int)toggleValues[4]);
            AdjustBrightness((int)toggleValues[5]);            
            PopulateGUIControls();
        }

        /// <summary>
        /// Sends a hue offset for the selected zone. The hue track bar's ValueChanged and the
        /// toggle code call it.
        /// </summary>
        private void AdjustHue(int hue_value)
		{
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_HUE_ADJUSTMENT";

			intentA.SetData("value", hue_value);

			intentA.Run();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}

		/// <summary>
		/// Sends a saturation adjustment; it is reached from the saturation track bar and the
		/// toggle code.
		/// </summary>
		private void AdjustSaturation(int saturation_value)
		{
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT";

			intentA.SetData("value", saturation_value);

			intentA.Run();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}

		/// <summary>
		/// The controls are refreshed right after Run and before the status check, so they are
		/// reread even when the intent reports an error.
		/// </summary>
		private void AdjustSaturationMinRange(int saturation_min_range_value)
		{
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_SATURATION_MIN_RANGE";

			intentA.SetData("value", saturation_min_range_value);		
		
			intentA.Run();				

			// Get values and update GUI controls to reflect changes			
			PopulateGUIControls();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}

		/// <summary>
		/// Sends a brightness adjustment; it is reached from the brightness track bar and the
		/// toggle code.
		/// </summary>
		private void AdjustBrightness(int brightness_value)
		{

			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT";

			intentA.SetData("value", brightness_value);

			intentA.Run();				

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}

		/// <summary>
		/// Like AdjustSaturationMinRange, this refreshes the controls before checking the status.
		/// </summary>
		private void AdjustBrightnessMinRange(int brightness_min_range_value)
		{
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_BRIGHTNESS_MIN_RANGE";

			intentA.SetData("value", brightness_min_range_value);			

			intentA.Run();				

			// Get values and update GUI controls to reflect changes
			PopulateGUIControls();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}

		/// <summary>
		/// Same order as the other range setters: run, refresh the controls, then print the
		/// response.
		/// </summary>
		private void AdjustBrightnessMaxRange(int brightness_max_range_value)
		{
			Intent intentA = new Intent();
			intentA.Action = "SET_PA_SIX_ZONE_BRIGHTNESS_MAX_RANGE";

			intentA.SetData("value", brightness_max_range_value);
			
			intentA.Run();				

			// Get values and update GUI controls to reflect changes
			PopulateGUIControls();

			if (intentA.Status != IntentStatus.Error)
			{
				string errorResponse = intentA.GetData("response") as string;
				Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
			}
		}       

        /// <summary>
        /// Passes the three tables to the receiver as they are; nothing here checks their lengths.
        /// </summary>
        private void SetSixZoneLUTs(int[] hueZones, int[] saturationZones, int[] brightnessZones)
        {
            Intent intentA = new Intent();
            intentA.Action = "SET_PA_SIX_ZONE_LUTS";
            
            intentA.SetData("hue_zones_values", hueZones);
            intentA.SetData("saturation_zones_values", saturationZones);
            intentA.SetData("brightness_zones_values", brightnessZones);

            intentA.Run();

            if (intentA.Status != IntentStatus.Error)
            {
                string errorResponse = intentA.GetData("response") as string;
                Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
            }
        }

        /// <summary>
        /// Called after both reset paths, once the controls have been refreshed.
        /// </summary>
        private void UploadSixZoneThresholds()
        {
            Intent intentA = new Intent();
            intentA.Action = "UPLOAD_PA_SIX_ZONE_THRESHOLDS";

            intentA.Run();

            if (intentA.Status != IntentStatus.Error)
            {
                string errorResponse = intentA.GetData("response") as string;
                Console.WriteLine((errorResponse == string.Empty ? "No Response" : errorResponse));
            }
        }       

        /// <summary>
        /// Reads the selected zone and writes it into the controls, and only when the intent did
        /// not fail. Index map: 0 hue adjust, 1 zone hue end, 2 zone hue start, 3 saturation
        /// adjust, 5 saturation range min, 6 brightness adjust, 7 brightness range max, 8
        /// brightness range min, 9 zone index. Each element is unboxed with (int) or formatted with
        /// "{0,0}", which prints the plain value.
        /// </summary>
        private void PopulateGUIControls()
        {          
			Intent intentA = new Intent();
			intentA.Action = "GET_PA_SIX_ZONE_VALUES";

			intentA.Run();

            ValueType[] zoneValues = new ValueType[10];

			if (intentA.Status != IntentStatus.Error)
			{
				zoneValues = intentA.GetData("zone_values") as ValueType[];

				// Hue
				numericUpDownHueAdjust.Text = string.Format("{0,0}", zoneValues[0]);
				// Setting a track bar's Value raises its ValueChanged when the value differs, so
				// the value read here is sent back through the matching Adjust method.
				trackBarHueSixZones.Value = (int)zoneValues[0];
                textBoxHueZoneEnd.Text = string.Format("{0,0}", zoneValues[1]);
                textBoxHueZoneStart.Text = string.Format("{0,0}", zoneValues[2]);
				// Saturation
				numericUpDownSatAdjust.Text = string.Format("{0,0}", zoneValues[3]);
				trackBarSaturation.Value = (int)zoneValues[3];
				numericUpDownSatRangeMin.Text = string.Format("{0,0}", zoneValues[5]);
				// Brightness
				numericUpDownBrightnessAdjust.Text = string.Format("{0,0}", zoneValues[6]);
				trackBarBrightness.Value = (int)zoneValues[6];
				numericUpDownBrightnessRangeMax.Text = string.Format("{0,0}", zoneValues[7]);
				numericUpDownBrightnessRangeMin.Text = string.Format("{0,0}", zoneValues[8]);

                // Update zone image
                String zoneName = GetZoneNameFromIndex((int)zoneValues[9]);
                // The zone index must be 0 to 5; any other value yields an empty name, which has
                // no entry in the image dictionary.
                trackBarHueSixZones.BackgroundImage = __sixZoneArrayImages[zoneName];
			}
		}

        /// <summary>
        /// Maps a list index to the dictionary key for that zone, for example 3 gives "Cyans"; any
        /// index outside 0 to 5 returns an empty string.
        /// </summary>
        private String GetZoneNameFromIndex(int index)
        {
            String retVal = "";

            switch (index)
            {
                case 0:
                    retVal = "Reds";
                    break;
                case 1:
                    retVal = "Yellows";
                    break;
                case 2:
                    retVal = "Greens";
                    break;
                case 3:
                    retVal = "Cyans";
                    break;
                case 4:
                    retVal = "Blues";
                    break;
                case 5:
                    retVal = "Magentas";
                    break;
            }
            return retVal;
        }

        private int GetToggleInterval()
        {
            // Set up an option to create a toggle interval between toggling from set and default values. 
            //This was requested because the user may not be able to differentiate between the two values
            // without an interval. Default to 3 secs for the interval if no value set in options

            Intent intentA = new Intent();
            intentA.Action = "GET_OPTIONS";
            intentA.SetData("toggle_interval", null);

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error: Unable to get toggle interval. Defaulting to 3 seconds.");
                return 3000;
            }                      

            // The value is in seconds and 3 is passed as the fallback; for example 2 gives 2000
            // ms, and 0 gives no pause.
            int toggle_interval = intentA.GetData<int>("toggle_interval", 3);

            // A negative setting falls back to the same 3000 ms as an intent error.
            if (toggle_interval < 0)
            {
                return 3000;
            }
            
            return toggle_interval * 1000;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The toggle intent returns the current and default hue as boxed ints. The default is
        /// shown for the interval and the current value is then restored, with a refresh after each
        /// step.
        /// </summary>
        private void HandleHueToggleClick(object sender, EventArgs e)
        {
            Intent intentA = new Intent();
            intentA.Action = "TOGGLE_PA_SIX_ZONE_HUE_ADJUSTMENT";

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                return;
            }

            int currentHue = (int)intentA.GetData("current_hue");
            int defaultHue = (int)intentA.GetData("default_hue");

            //Output
            AdjustHue(defaultHue);
            PopulateGUIControls();

            //Set back
            System.Threading.Thread.Sleep(GetToggleInterval());
            AdjustHue(currentHue);
            PopulateGUIControls();
        }

        /// <summary>
        /// The track bar is the single place where hue edits become AdjustHue calls; the numeric
        /// box reaches this handler by setting the track bar's Value.
        /// </summary>
        private void TrackBarHueChanged(object sender, EventArgs e)
        {
            // Input
            TrackBarEx trackBar = (TrackBarEx)sender;
            AdjustHue(trackBar.Value);
        }

        /// <summary>
        /// The numeric box and track bar share the range -45..45, so this assignment stays inside
        /// the track bar's limits.
        /// </summary>
        private void HandleHueNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;            
            trackBarHueSixZones.Value = (int)dValue;
        }

        /// <summary>
        /// Same show-default-then-restore sequence as the hue toggle, with the saturation values.
        /// </summary>
        private void HandleSaturationToggleClick(object sender, EventArgs e)
        {
            Intent intentA = new Intent();
            intentA.Action = "TOGGLE_PA_SIX_ZONE_SATURATION_ADJUSTMENT";

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                return;
            }

            int currentSaturation = (int)intentA.GetData("current_saturation");
            int defaultSaturation = (int)intentA.GetData("default_saturation");

            //Output
            AdjustSaturation(defaultSaturation);
            PopulateGUIControls();

            //Set back
            System.Threading.Thread.Sleep(GetToggleInterval());
            AdjustSaturation(currentSaturation);
            PopulateGUIControls();
        }

        private void TrackBarSaturationChanged(object sender, EventArgs e)
        {
            // Input
            TrackBar trackBar = (TrackBar)sender;
            AdjustSaturation(trackBar.Value);
        }

        /// <summary>
        /// Box and track bar both span -100..100, and setting the track bar's Value raises its
        /// ValueChanged when the value differs, which sends AdjustSaturation.
        /// </summary>
        private void HandleSaturationNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;            
            trackBarSaturation.Value = (int)dValue;
        }

        /// <summary>
        /// Unlike the adjustment boxes, the range boxes call their setter directly, and that setter
        /// refreshes every control.
        /// </summary>
        private void HandleSaturationMinRangeNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;
            AdjustSaturationMinRange((int)dValue);
        }

        /// <summary>
        /// Same show-default-then-restore sequence as the hue toggle, with the brightness values.
        /// </summary>
        private void HandleBrightnessToggleClick(object sender, EventArgs e)
        {
            Intent intentA = new Intent();
            intentA.Action = "TOGGLE_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT";

            intentA.Run();

            if (intentA.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                return;
            }

            int currentBrightness = (int)intentA.GetData("current_brightness");
            int defaultBrightness = (int)intentA.GetData("default_brightness");

            //Output
            AdjustBrightness(defaultBrightness);
            PopulateGUIControls();

            //Set back
            System.Threading.Thread.Sleep(GetToggleInterval());
            AdjustBrightness(currentBrightness);
            PopulateGUIControls();
        }

        private void TrackBarBrightnessChanged(object sender, EventArgs e)
        {
            // Input
            TrackBar trackBar = (TrackBar)sender;
            AdjustBrightness(trackBar.Value);
        }

        private void HandleBrightnessNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;            
            // Box and track bar both span -100..100, so the assignment is in range, and the track
            // bar's ValueChanged then sends AdjustBrightness.
            trackBarBrightness.Value = (int)dValue;
        }

        private void HandleBrightnessMinRangeNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;
            AdjustBrightnessMinRange((int)dValue);
        }

        private void HandleBrightnessMaxRangeNumericUpDownChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            decimal dValue = nud.Value;
            AdjustBrightnessMaxRange((int)dValue);
        }

        /// <summary>
        /// Resets every zone, then refreshes the controls and uploads thresholds.
        /// </summary>
        private void HandleResetAllZonesClick(object sender, EventArgs e)
        {
            SetDefaultAdjustmentsAllZones();
        }

		/// <summary>
		/// Resets the selected zone only.
		/// </summary>
		private void HandleResetZoneClick(object sender, EventArgs e)
		{
			SetDefaultAdjustments();
		}

        private void HandleToggleAllZonesClick(object sender, EventArgs e)
        {
            ToggleAllZones();
        }

        private void HandleToggleZoneClick(object sender, EventArgs e)
        {
            ToggleZone();
        }

        /// <summary>
        /// Tells the receiver which zone is now selected before reading its values, so the controls
        /// and hue background show the new zone.
        /// </summary>
        private void ZoneSelectedChanged(object sender, EventArgs e)
        {
            SetZone(listBoxSixZones.SelectedItem.Text, listBoxSixZones.SelectedIndex);
            PopulateGUIControls();
        }        
        #endregion      
    }
}
