/*
 * A workflow page for display calibration with three sections: content gamma (a fixed gamma choice
 * plus dither strength and enable), panel gamma (a selected curve, a second curve for timed
 * toggling, and a chart comparing checked curves), and panel dither (per-channel strengths, mode,
 * a 4x4 matrix and a luma/interleave choice). Every read or write goes through Intent objects
 * named by action string, and device changes are announced with Notification messages. On
 * DEVICE_CONNECTED it reads device info, fills the lists and sends GET_GC_INFO; only when that
 * reaches Done are the LUT size and rounding stored, the correction engaged and the panel gamma
 * controls enabled. A shared control-setting transaction flag lets code set controls without their
 * handlers pushing each step to the device. The DEBUG symbol defined here keeps this file's
 * Debug.Assert checks compiled.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using QDCMTYPES;
using LANROREX;
using CorrectionsModeCategoryForPanelGamma = QDCMTYPES.CorrectionsModeCategoryForPanelGamma;
using System.IO;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System.Xml.Linq;
using static QdcmViews.WorkflowViewSettings;

namespace QdcmViews
{
    /// <summary>
    /// This class can save information to the settings that were passed in.
    /// </summary>
    public partial class PanelGcControl_V1 : UserControl, IWorkflowView
    {
        #region Class constructor and destructor

        /// <summary>
        /// Builds the designer controls, forces the window handle into existence and subscribes to
        /// notifications. If any step throws, constructOK stays false and the finally block
        /// disposes the half-built control; there is no catch, so the exception still reaches the
        /// caller.
        /// </summary>
        public PanelGcControl_V1()
        {
            // This flag is use to determine whether the LUT sizes have already been recorded.
            // We want to call a notification type function only once.
            // See the InitializeUIControls function for details on how this flag is used.
            this.__gcInfoInitialized = false;

            // Set true only as the last step of the try block, so the finally block can tell a
            // completed construction from one that threw part way.
            bool constructOK = false;
            try
            {
                // Creates and wires every designer control; the handle, notification subscription
                // and flags below all assume these controls exist.
                this.InitializeComponent();

                // For the purpose of Intent, the view needs a handle already created
                // Or else the Intent will not work due to the delegate cannot be invoke onto itself
                IntPtr handle = this.Handle;

                // Cause the native Win32 window handle to be created at this point.
                this.mAllowNext = true;
                // Set through the fields, not the AllowNext/AllowBack properties, so no
                // ENABLE_NEXT or ENABLE_BACK intent is sent while the control is still being
                // built.
                this.mAllowBack = true;
                // From here on HandleNotification receives framework notifications; it acts only
                // on DEVICE_CONNECTED and CORRECTION_CHANGED and ignores every other ID.
                FrameNotifier.Subscribe(this.HandleNotification, this);

                // Stays false until EnterView runs, so the folder watcher handlers ignore file
                // events that arrive before the page is shown.
                this.__viewIsActive = false;
                constructOK = true;
            }
            finally
            {
                // Reached with constructOK false only when something in the try block threw.
                if (!constructOK)
                {
                    // Disposes only the base part of the control; the exception keeps propagating
                    // because nothing catches it.
                    base.Dispose(true);
                }
            }
        }

        #endregion

        #region Auto generated Form Designer code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void DisposeComponents()
        {
            // The container is created only when designer components need one, so a null value
            // means there is nothing to dispose.
            if (null != components)
            {
                components.Dispose();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1;
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.labelReferenceGamma = new System.Windows.Forms.Label();
            this.labelCheckGamma = new System.Windows.Forms.Label();
            this.fileSystemWatcherExtensionsFolder = new System.IO.FileSystemWatcher();
            this.linkLabelExtensionsFolder = new System.Windows.Forms.LinkLabel();
            this.labelExtensionsFolder = new System.Windows.Forms.Label();
            this.chartPanelGammaPlot = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.checkedListBoxPanelGammaPlot = new System.Windows.Forms.CheckedListBox();
            this.groupBoxRounding = new System.Windows.Forms.GroupBox();
            this.radioButton10bit = new System.Windows.Forms.RadioButton();
            this.radioButton8bit = new System.Windows.Forms.RadioButton();
            this.fileSystemWatcherCorrectionsFolder = new System.IO.FileSystemWatcher();
            this.textBoxPanelGammaDescription = new System.Windows.Forms.TextBox();
            this.labelTitlePanelGamma = new System.Windows.Forms.Label();
            this.buttonToggleGamma = new FlatButton();
            this.buttonResetSelectedPanelGammaPlot = new FlatButton();
            this.flatButtonCreateFreedraw = new FlatButton();
            this.comboBoxContentGammas = new System.Windows.Forms.ComboBox();
            this.labelContentGamma = new System.Windows.Forms.Label();
            this.labelContentDitherStrength = new System.Windows.Forms.Label();
            this.trackBarContentDitherStrength = new System.Windows.Forms.TrackBar();
            this.labelContentDitherValue = new System.Windows.Forms.Label();
            this.comboBoxPanelGammas = new System.Windows.Forms.ComboBox();
            this.labelTitleContentGamma = new System.Windows.Forms.Label();
            this.comboBoxTogglePanelGammas = new System.Windows.Forms.ComboBox();
            this.comboBoxPanelDitherRedStrength = new System.Windows.Forms.ComboBox();
            this.checkBoxPanelDitherEnable = new System.Windows.Forms.CheckBox();
            this.labelPanelDitherRedStrength = new System.Windows.Forms.Label();
            this.comboBoxPanelDitherMode = new System.Windows.Forms.ComboBox();
            this.comboBoxPanelDitherBlueStrength = new System.Windows.Forms.ComboBox();
            this.comboBoxPanelDitherGreenStrength = new System.Windows.Forms.ComboBox();
            this.labelPanelDitherMode = new System.Windows.Forms.Label();
            this.labelPanelDitherBlueStrength = new System.Windows.Forms.Label();
            this.labelPanelDitherGreenStrength = new System.Windows.Forms.Label();
            this.tableLayoutPanelDitherMatrix = new System.Windows.Forms.TableLayoutPanel();
            this.buttonPanelDitherReset = new FlatButton();
            this.textBoxContentGammaDescription = new System.Windows.Forms.TextBox();
            this.checkBoxContentDitherEnable = new System.Windows.Forms.CheckBox();
            this.panelDitherLumaMode = new System.Windows.Forms.Panel();
            this.optionButtonInterleave = new OptionButton();
            this.optionButtonLuma = new OptionButton();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherExtensionsFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanelGammaPlot)).BeginInit();
            this.groupBoxRounding.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherCorrectionsFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContentDitherStrength)).BeginInit();
            this.panelDitherLumaMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelReferenceGamma
            // 
            this.labelReferenceGamma.AutoSize = true;
            this.labelReferenceGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelReferenceGamma.ForeColor = System.Drawing.Color.White;
            this.labelReferenceGamma.Location = new System.Drawing.Point(240, 165);
            this.labelReferenceGamma.Name = "labelReferenceGamma";
            this.labelReferenceGamma.Size = new System.Drawing.Size(163, 16);
            this.labelReferenceGamma.TabIndex = 52;
            this.labelReferenceGamma.Text = "Reference Panel Gamma:";
            // 
            // labelCheckGamma
            // 
            this.labelCheckGamma.AutoSize = true;
            this.labelCheckGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCheckGamma.ForeColor = System.Drawing.Color.White;
            this.labelCheckGamma.Location = new System.Drawing.Point(490, 165);
            this.labelCheckGamma.Name = "labelCheckGamma";
            this.labelCheckGamma.Size = new System.Drawing.Size(211, 16);
            this.labelCheckGamma.TabIndex = 53;
            this.labelCheckGamma.Text = "Check Panel Gamma (for Toggle):";
            // 
            // fileSystemWatcherExtensionsFolder
            // 
            this.fileSystemWatcherExtensionsFolder.EnableRaisingEvents = true;
            this.fileSystemWatcherExtensionsFolder.SynchronizingObject = this;
            this.fileSystemWatcherExtensionsFolder.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcherExtensionsFolder_Changed);
            this.fileSystemWatcherExtensionsFolder.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcherExtensionsFolder_Created);
            // 
            // linkLabelExtensionsFolder
            // 
            this.linkLabelExtensionsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelExtensionsFolder.AutoEllipsis = true;
            this.linkLabelExtensionsFolder.AutoSize = true;
            this.linkLabelExtensionsFolder.LinkColor = System.Drawing.Color.LightBlue;
            this.linkLabelExtensionsFolder.Location = new System.Drawing.Point(242, 495);
            this.linkLabelExtensionsFolder.Name = "linkLabelExtensionsFolder";
            this.linkLabelExtensionsFolder.Size = new System.Drawing.Size(129, 13);
            this.linkLabelExtensionsFolder.TabIndex = 8;
            this.linkLabelExtensionsFolder.TabStop = true;
            this.linkLabelExtensionsFolder.Text = "linkLabelExtensionsFolder";
            this.linkLabelExtensionsFolder.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExtensionsFolder_LinkClicked);
            // 
            // labelExtensionsFolder
            // 
            this.labelExtensionsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelExtensionsFolder.AutoSize = true;
            this.labelExtensionsFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExtensionsFolder.ForeColor = System.Drawing.Color.White;
            this.labelExtensionsFolder.Location = new System.Drawing.Point(241, 474);
            this.labelExtensionsFolder.Name = "labelExtensionsFolder";
            this.labelExtensionsFolder.Size = new System.Drawing.Size(118, 16);
            this.labelExtensionsFolder.TabIndex = 9;
            this.labelExtensionsFolder.Text = "Extensions Folder:";
            // 
            // chartPanelGammaPlot
            // 
            this.chartPanelGammaPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartPanelGammaPlot.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.chartPanelGammaPlot.BorderlineColor = System.Drawing.Color.Gray;
            this.chartPanelGammaPlot.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.AxisX.Interval = 341;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LineColor = System.Drawing.Color.White;
            chartArea1.AxisX.LineWidth = 2;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisX.Maximum = 1023D;
            chartArea1.AxisX.Minimum = 0D;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.Interval = 341;
            chartArea1.AxisY.LabelStyle.Enabled = false;
            chartArea1.AxisY.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY.LineWidth = 2;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.MajorTickMark.Enabled = false;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.DimGray;
            chartArea1.AxisY.Maximum = 1023D;
            chartArea1.AxisY.Minimum = 0D;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 94F;
            chartArea1.Position.Width = 51.28F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 3F;
            this.chartPanelGammaPlot.ChartAreas.Add(chartArea1);
            legend1.AutoFitMinFontSize = 5;
            legend1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            legend1.ForeColor = System.Drawing.Color.White;
            legend1.Name = "Legend1";
            this.chartPanelGammaPlot.Legends.Add(legend1);
            this.chartPanelGammaPlot.Location = new System.Drawing.Point(243, 272);
            this.chartPanelGammaPlot.Name = "chartPanelGammaPlot";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartPanelGammaPlot.Series.Add(series1);
            this.chartPanelGammaPlot.Size = new System.Drawing.Size(415, 199);
            this.chartPanelGammaPlot.TabIndex = 54;
            this.chartPanelGammaPlot.Text = "chartPanelGammaPlot";
            // 
            // checkedListBoxPanelGammaPlot
            // 
            this.checkedListBoxPanelGammaPlot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxPanelGammaPlot.CheckOnClick = true;
            this.checkedListBoxPanelGammaPlot.FormattingEnabled = true;
            this.checkedListBoxPanelGammaPlot.Location = new System.Drawing.Point(664, 272);
            this.checkedListBoxPanelGammaPlot.Name = "checkedListBoxPanelGammaPlot";
            this.checkedListBoxPanelGammaPlot.Size = new System.Drawing.Size(163, 154);
            this.checkedListBoxPanelGammaPlot.TabIndex = 55;
            this.checkedListBoxPanelGammaPlot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxPanelGammaPlot_MouseUp);
            // 
            // groupBoxRounding
            // 
            this.groupBoxRounding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxRounding.Controls.Add(this.radioButton10bit);
            this.groupBoxRounding.Controls.Add(this.radioButton8bit);
            this.groupBoxRounding.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxRounding.ForeColor = System.Drawing.Color.White;
            this.groupBoxRounding.Location = new System.Drawing.Point(839, 226);
            this.groupBoxRounding.Name = "groupBoxRounding";
            this.groupBoxRounding.Size = new System.Drawing.Size(149, 73);
            this.groupBoxRounding.TabIndex = 65;
            this.groupBoxRounding.TabStop = false;
            this.groupBoxRounding.Text = "Rounding";
            this.groupBoxRounding.Visible = false;
            // 
            // radioButton10bit
            // 
            this.radioButton10bit.AutoSize = true;
            this.radioButton10bit.Location = new System.Drawing.Point(12, 41);
            this.radioButton10bit.Name = "radioButton10bit";
            this.radioButton10bit.Size = new System.Drawing.Size(64, 20);
            this.radioButton10bit.TabIndex = 1;
            this.radioButton10bit.TabStop = true;
            this.radioButton10bit.Text = "10 - bit";
            this.radioButton10bit.UseVisualStyleBackColor = true;
            // 
            // radioButton8bit
            // 
            this.radioButton8bit.AutoSize = true;
            this.radioButton8bit.Location = new System.Drawing.Point(12, 20);
            this.radioButton8bit.Name = "radioButton8bit";
            this.radioButton8bit.Size = new System.Drawing.Size(63, 20);
            this.radioButton8bit.TabIndex = 0;
            this.radioButton8bit.TabStop = true;
            this.radioButton8bit.Text = "  8 - bit";
            this.radioButton8bit.UseVisualStyleBackColor = true;
            this.radioButton8bit.CheckedChanged += new System.EventHandler(this.radioButton8bit_CheckedChanged);
            // 
            // fileSystemWatcherCorrectionsFolder
            // 
            this.fileSystemWatcherCorrectionsFolder.EnableRaisingEvents = true;
            this.fileSystemWatcherCorrectionsFolder.SynchronizingObject = this;
            this.fileSystemWatcherCorrectionsFolder.Changed += new System.IO.FileSystemEventHandler(this.fileSystemWatcherCorrectionsFolder_Changed);
            // 
            // textBoxPanelGammaDescription
            // 
            this.textBoxPanelGammaDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxPanelGammaDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPanelGammaDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPanelGammaDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxPanelGammaDescription.Location = new System.Drawing.Point(20, 170);
            this.textBoxPanelGammaDescription.Multiline = true;
            this.textBoxPanelGammaDescription.Name = "textBoxPanelGammaDescription";
            this.textBoxPanelGammaDescription.Size = new System.Drawing.Size(201, 177);
            this.textBoxPanelGammaDescription.TabIndex = 99;
            this.textBoxPanelGammaDescription.Text = "Select the Panel Gamma.\r\nThe available list will depend on whether the correction" +
    " mode uses pre-defined panel gammas or correction panel gammas.";
            // 
            // labelTitlePanelGamma
            // 
            this.labelTitlePanelGamma.AutoSize = true;
            this.labelTitlePanelGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitlePanelGamma.ForeColor = System.Drawing.Color.White;
            this.labelTitlePanelGamma.Location = new System.Drawing.Point(15, 129);
            this.labelTitlePanelGamma.Name = "labelTitlePanelGamma";
            this.labelTitlePanelGamma.Size = new System.Drawing.Size(305, 29);
            this.labelTitlePanelGamma.TabIndex = 98;
            this.labelTitlePanelGamma.Text = "Panel Gamma Correction";
            // 
            // buttonToggleGamma
            // 
            this.buttonToggleGamma.AutoSize = true;
            this.buttonToggleGamma.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonToggleGamma.Color2 = System.Drawing.Color.DimGray;
            this.buttonToggleGamma.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonToggleGamma.ForeColor = System.Drawing.Color.Black;
            this.buttonToggleGamma.HLcolor1 = System.Drawing.Color.White;
            this.buttonToggleGamma.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonToggleGamma.Location = new System.Drawing.Point(741, 188);
            this.buttonToggleGamma.MarginBound = false;
            this.buttonToggleGamma.Name = "buttonToggleGamma";
            this.buttonToggleGamma.Selected = false;
            this.buttonToggleGamma.Size = new System.Drawing.Size(176, 29);
            this.buttonToggleGamma.TabIndex = 244;
            this.buttonToggleGamma.Text = "Toggle System Gamma";
            this.buttonToggleGamma.UseVisualStyleBackColor = true;
            this.buttonToggleGamma.Click += new System.EventHandler(this.buttonToggleGamma_Click);
            // 
            // buttonResetSelectedPanelGammaPlot
            // 
            this.buttonResetSelectedPanelGammaPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonResetSelectedPanelGammaPlot.AutoSize = true;
            this.buttonResetSelectedPanelGammaPlot.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonResetSelectedPanelGammaPlot.Color2 = System.Drawing.Color.DimGray;
            this.buttonResetSelectedPanelGammaPlot.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonResetSelectedPanelGammaPlot.ForeColor = System.Drawing.Color.Black;
            this.buttonResetSelectedPanelGammaPlot.HLcolor1 = System.Drawing.Color.White;
            this.buttonResetSelectedPanelGammaPlot.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonResetSelectedPanelGammaPlot.Location = new System.Drawing.Point(664, 447);
            this.buttonResetSelectedPanelGammaPlot.MarginBound = false;
            this.buttonResetSelectedPanelGammaPlot.Name = "buttonResetSelectedPanelGammaPlot";
            this.buttonResetSelectedPanelGammaPlot.Selected = false;
            this.buttonResetSelectedPanelGammaPlot.Size = new System.Drawing.Size(163, 25);
            this.buttonResetSelectedPanelGammaPlot.TabIndex = 245;
            this.buttonResetSelectedPanelGammaPlot.Text = "Reset Selected";
            this.buttonResetSelectedPanelGammaPlot.UseVisualStyleBackColor = true;
            this.buttonResetSelectedPanelGammaPlot.Click += new System.EventHandler(this.buttonResetSelectedPanelGammaPlot_Click);
            // 
            // flatButtonCreateFreedraw
            // 
            this.flatButtonCreateFreedraw.AutoSize = true;
            this.flatButtonCreateFreedraw.Color1 = System.Drawing.Color.Gainsboro;
            this.flatButtonCreateFreedraw.Color2 = System.Drawing.Color.DimGray;
            this.flatButtonCreateFreedraw.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flatButtonCreateFreedraw.ForeColor = System.Drawing.Color.Black;
            this.flatButtonCreateFreedraw.HLcolor1 = System.Drawing.Color.White;
            this.flatButtonCreateFreedraw.HLcolor2 = System.Drawing.Color.Silver;
            this.flatButtonCreateFreedraw.Location = new System.Drawing.Point(244, 235);
            this.flatButtonCreateFreedraw.MarginBound = false;
            this.flatButtonCreateFreedraw.Name = "flatButtonCreateFreedraw";
            this.flatButtonCreateFreedraw.Selected = false;
            this.flatButtonCreateFreedraw.Size = new System.Drawing.Size(255, 32);
            this.flatButtonCreateFreedraw.TabIndex = 246;
            this.flatButtonCreateFreedraw.Text = "Create Tone Adjustment Curve";
            this.flatButtonCreateFreedraw.UseVisualStyleBackColor = true;
            this.flatButtonCreateFreedraw.Click += new System.EventHandler(this.buttonCreateFreedraw_Click);
            // 
            // comboBoxContentGammas
            // 
            this.comboBoxContentGammas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxContentGammas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentGammas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxContentGammas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxContentGammas.ForeColor = System.Drawing.Color.White;
            this.comboBoxContentGammas.FormattingEnabled = true;
            this.comboBoxContentGammas.ItemHeight = 20;
            this.comboBoxContentGammas.Location = new System.Drawing.Point(399, 54);
            this.comboBoxContentGammas.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxContentGammas.Name = "comboBoxContentGammas";
            this.comboBoxContentGammas.Size = new System.Drawing.Size(282, 28);
            this.comboBoxContentGammas.TabIndex = 247;
            this.comboBoxContentGammas.SelectedIndexChanged += new System.EventHandler(this.comboBoxContentGammas_SelectedIndexChanged);
            // 
            // labelContentGamma
            // 
            this.labelContentGamma.AutoSize = true;
            this.labelContentGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContentGamma.ForeColor = System.Drawing.Color.White;
            this.labelContentGamma.Location = new System.Drawing.Point(279, 60);
            this.labelContentGamma.Name = "labelContentGamma";
            this.labelContentGamma.Size = new System.Drawing.Size(107, 16);
            this.labelContentGamma.TabIndex = 248;
            this.labelContentGamma.Text = "Content Gamma:";
            // 
            // labelContentDitherStrength
            // 
            this.labelContentDitherStrength.AutoSize = true;
            this.labelContentDitherStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContentDitherStrength.ForeColor = System.Drawing.Color.White;
            this.labelContentDitherStrength.Location = new System.Drawing.Point(240, 96);
            this.labelContentDitherStrength.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.labelContentDitherStrength.Name = "labelContentDitherStrength";
            this.labelContentDitherStrength.Size = new System.Drawing.Size(146, 16);
            this.labelContentDitherStrength.TabIndex = 249;
            this.labelContentDitherStrength.Text = "Content Dither Strength:";
            // 
            // trackBarContentDitherStrength
            // 
            this.trackBarContentDitherStrength.Location = new System.Drawing.Point(392, 95);
            this.trackBarContentDitherStrength.Maximum = 15;
            this.trackBarContentDitherStrength.Name = "trackBarContentDitherStrength";
            this.trackBarContentDitherStrength.Size = new System.Drawing.Size(262, 45);
            this.trackBarContentDitherStrength.TabIndex = 250;
            this.trackBarContentDitherStrength.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarContentDitherStrength.Value = 4;
            this.trackBarContentDitherStrength.ValueChanged += new System.EventHandler(this.trackBarContentDitherStrength_ValueChanged);
            // 
            // labelContentDitherValue
            // 
            this.labelContentDitherValue.AutoSize = true;
            this.labelContentDitherValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContentDitherValue.ForeColor = System.Drawing.Color.White;
            this.labelContentDitherValue.Location = new System.Drawing.Point(660, 95);
            this.labelContentDitherValue.Name = "labelContentDitherValue";
            this.labelContentDitherValue.Size = new System.Drawing.Size(16, 18);
            this.labelContentDitherValue.TabIndex = 252;
            this.labelContentDitherValue.Text = "4";
            // 
            // comboBoxPanelGammas
            // 
            this.comboBoxPanelGammas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxPanelGammas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPanelGammas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPanelGammas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPanelGammas.ForeColor = System.Drawing.Color.White;
            this.comboBoxPanelGammas.FormattingEnabled = true;
            this.comboBoxPanelGammas.ItemHeight = 20;
            this.comboBoxPanelGammas.Location = new System.Drawing.Point(244, 189);
            this.comboBoxPanelGammas.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxPanelGammas.Name = "comboBoxPanelGammas";
            this.comboBoxPanelGammas.Size = new System.Drawing.Size(240, 28);
            this.comboBoxPanelGammas.TabIndex = 253;
            this.comboBoxPanelGammas.SelectedIndexChanged += new System.EventHandler(this.comboBoxPanelGammas_SelectedIndexChanged);
            // 
            // labelTitleContentGamma
            // 
            this.labelTitleContentGamma.AutoSize = true;
            this.labelTitleContentGamma.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitleContentGamma.ForeColor = System.Drawing.Color.White;
            this.labelTitleContentGamma.Location = new System.Drawing.Point(15, 16);
            this.labelTitleContentGamma.Name = "labelTitleContentGamma";
            this.labelTitleContentGamma.Size = new System.Drawing.Size(328, 29);
            this.labelTitleContentGamma.TabIndex = 255;
            this.labelTitleContentGamma.Text = "Content Gamma Correction";
            // 
            // comboBoxTogglePanelGammas
            // 
            this.comboBoxTogglePanelGammas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxTogglePanelGammas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTogglePanelGammas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxTogglePanelGammas.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxTogglePanelGammas.ForeColor = System.Drawing.Color.White;
            this.comboBoxTogglePanelGammas.FormattingEnabled = true;
            this.comboBoxTogglePanelGammas.ItemHeight = 20;
            this.comboBoxTogglePanelGammas.Location = new System.Drawing.Point(493, 189);
            this.comboBoxTogglePanelGammas.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxTogglePanelGammas.Name = "comboBoxTogglePanelGammas";
            this.comboBoxTogglePanelGammas.Size = new System.Drawing.Size(240, 28);
            this.comboBoxTogglePanelGammas.TabIndex = 254;
            this.comboBoxTogglePanelGammas.SelectedIndexChanged += new System.EventHandler(this.comboBoxTogglePanelGammas_SelectedIndexChanged);
            // 
            // comboBoxPanelDitherRedStrength
            // 
            this.comboBoxPanelDitherRedStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxPanelDitherRedStrength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxPanelDitherRedStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPanelDitherRedStrength.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPanelDitherRedStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPanelDitherRedStrength.ForeColor = System.Drawing.Color.White;
            this.comboBoxPanelDitherRedStrength.FormattingEnabled = true;
            this.comboBoxPanelDitherRedStrength.ItemHeight = 20;
            this.comboBoxPanelDitherRedStrength.Location = new System.Drawing.Point(245, 590);
            this.comboBoxPanelDitherRedStrength.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxPanelDitherRedStrength.Name = "comboBoxPanelDitherRedStrength";
            this.comboBoxPanelDitherRedStrength.Size = new System.Drawing.Size(114, 28);
            this.comboBoxPanelDitherRedStrength.TabIndex = 256;
            this.comboBoxPanelDitherRedStrength.SelectedIndexChanged += new System.EventHandler(this.HandlePanelDitherRedStrength_SelectedIndexChanged);
            // 
            // checkBoxPanelDitherEnable
            // 
            this.checkBoxPanelDitherEnable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPanelDitherEnable.AutoSize = true;
            this.checkBoxPanelDitherEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxPanelDitherEnable.ForeColor = System.Drawing.Color.White;
            this.checkBoxPanelDitherEnable.Location = new System.Drawing.Point(245, 535);
            this.checkBoxPanelDitherEnable.Name = "checkBoxPanelDitherEnable";
            this.checkBoxPanelDitherEnable.Size = new System.Drawing.Size(146, 20);
            this.checkBoxPanelDitherEnable.TabIndex = 257;
            this.checkBoxPanelDitherEnable.Text = "Enable Panel Dither";
            this.checkBoxPanelDitherEnable.UseVisualStyleBackColor = true;
            this.checkBoxPanelDitherEnable.CheckedChanged += new System.EventHandler(this.HandlePanelDitherEnable_CheckedChanged);
            // 
            // comboBoxPanelDitherGreenStrength
            // 
            this.comboBoxPanelDitherGreenStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxPanelDitherGreenStrength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxPanelDitherGreenStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPanelDitherGreenStrength.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPanelDitherGreenStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPanelDitherGreenStrength.ForeColor = System.Drawing.Color.White;
            this.comboBoxPanelDitherGreenStrength.FormattingEnabled = true;
            this.comboBoxPanelDitherGreenStrength.ItemHeight = 20;
            this.comboBoxPanelDitherGreenStrength.Location = new System.Drawing.Point(402, 590);
            this.comboBoxPanelDitherGreenStrength.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxPanelDitherGreenStrength.Name = "comboBoxPanelDitherGreenStrength";
            this.comboBoxPanelDitherGreenStrength.Size = new System.Drawing.Size(114, 28);
            this.comboBoxPanelDitherGreenStrength.TabIndex = 258;
            this.comboBoxPanelDitherGreenStrength.SelectedIndexChanged += new System.EventHandler(this.HandlePanelDitherGreenStrength_SelectedIndexChanged);
            // 
            // comboBoxPanelDitherBlueStrength
            // 
            this.comboBoxPanelDitherBlueStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxPanelDitherBlueStrength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxPanelDitherBlueStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPanelDitherBlueStrength.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPanelDitherBlueStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPanelDitherBlueStrength.ForeColor = System.Drawing.Color.White;
            this.comboBoxPanelDitherBlueStrength.FormattingEnabled = true;
            this.comboBoxPanelDitherBlueStrength.ItemHeight = 20;
            this.comboBoxPanelDitherBlueStrength.Location = new System.Drawing.Point(557, 590);
            this.comboBoxPanelDitherBlueStrength.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxPanelDitherBlueStrength.Name = "comboBoxPanelDitherBlueStrength";
            this.comboBoxPanelDitherBlueStrength.Size = new System.Drawing.Size(114, 28);
            this.comboBoxPanelDitherBlueStrength.TabIndex = 259;
            this.comboBoxPanelDitherBlueStrength.SelectedIndexChanged += new System.EventHandler(this.HandlePanelDitherBlueStrength_SelectedIndexChanged);
            // 
            // comboBoxPanelDitherMode
            // 
            this.comboBoxPanelDitherMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxPanelDitherMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.comboBoxPanelDitherMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPanelDitherMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBoxPanelDitherMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPanelDitherMode.ForeColor = System.Drawing.Color.White;
            this.comboBoxPanelDitherMode.FormattingEnabled = true;
            this.comboBoxPanelDitherMode.ItemHeight = 20;
            this.comboBoxPanelDitherMode.Location = new System.Drawing.Point(708, 590);
            this.comboBoxPanelDitherMode.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.comboBoxPanelDitherMode.Name = "comboBoxPanelDitherMode";
            this.comboBoxPanelDitherMode.Size = new System.Drawing.Size(114, 28);
            this.comboBoxPanelDitherMode.TabIndex = 260;
            this.comboBoxPanelDitherMode.SelectedIndexChanged += new System.EventHandler(this.HandlePanelDitherMode_SelectedIndexChanged);
            // 
            // labelPanelDitherRedStrength
            // 
            this.labelPanelDitherRedStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPanelDitherRedStrength.AutoSize = true;
            this.labelPanelDitherRedStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPanelDitherRedStrength.ForeColor = System.Drawing.Color.White;
            this.labelPanelDitherRedStrength.Location = new System.Drawing.Point(242, 567);
            this.labelPanelDitherRedStrength.Name = "labelPanelDitherRedStrength";
            this.labelPanelDitherRedStrength.Size = new System.Drawing.Size(89, 16);
            this.labelPanelDitherRedStrength.TabIndex = 261;
            this.labelPanelDitherRedStrength.Text = "Red Strength:";
            // 
            // labelPanelDitherGreenStrength
            // 
            this.labelPanelDitherGreenStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPanelDitherGreenStrength.AutoSize = true;
            this.labelPanelDitherGreenStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPanelDitherGreenStrength.ForeColor = System.Drawing.Color.White;
            this.labelPanelDitherGreenStrength.Location = new System.Drawing.Point(399, 567);
            this.labelPanelDitherGreenStrength.Name = "labelPanelDitherGreenStrength";
            this.labelPanelDitherGreenStrength.Size = new System.Drawing.Size(100, 16);
            this.labelPanelDitherGreenStrength.TabIndex = 262;
            this.labelPanelDitherGreenStrength.Text = "Green Strength:";
            // 
            // labelPanelDitherBlueStrength
            // 
            this.labelPanelDitherBlueStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPanelDitherBlueStrength.AutoSize = true;
            this.labelPanelDitherBlueStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPanelDitherBlueStrength.ForeColor = System.Drawing.Color.White;
            this.labelPanelDitherBlueStrength.Location = new System.Drawing.Point(554, 567);
            this.labelPanelDitherBlueStrength.Name = "labelPanelDitherBlueStrength";
            this.labelPanelDitherBlueStrength.Size = new System.Drawing.Size(90, 16);
            this.labelPanelDitherBlueStrength.TabIndex = 263;
            this.labelPanelDitherBlueStrength.Text = "Blue Strength:";
            // 
            // labelPanelDitherMode
            // 
            this.labelPanelDitherMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelPanelDitherMode.AutoSize = true;
            this.labelPanelDitherMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPanelDitherMode.ForeColor = System.Drawing.Color.White;
            this.labelPanelDitherMode.Location = new System.Drawing.Point(705, 567);
            this.labelPanelDitherMode.Name = "labelPanelDitherMode";
            this.labelPanelDitherMode.Size = new System.Drawing.Size(46, 16);
            this.labelPanelDitherMode.TabIndex = 264;
            this.labelPanelDitherMode.Text = "Mode:";
            // 
            // tableLayoutPanelDitherMatrix
            // 
            this.tableLayoutPanelDitherMatrix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanelDitherMatrix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanelDitherMatrix.ColumnCount = 4;
            this.tableLayoutPanelDitherMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.Enabled = false;
            this.tableLayoutPanelDitherMatrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelDitherMatrix.Location = new System.Drawing.Point(20, 495);
            this.tableLayoutPanelDitherMatrix.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelDitherMatrix.Name = "tableLayoutPanelDitherMatrix";
            this.tableLayoutPanelDitherMatrix.RowCount = 4;
            this.tableLayoutPanelDitherMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelDitherMatrix.Size = new System.Drawing.Size(160, 137);
            this.tableLayoutPanelDitherMatrix.TabIndex = 265;
            this.tableLayoutPanelDitherMatrix.Visible = false;
            // 
            // buttonPanelDitherReset
            // 
            this.buttonPanelDitherReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonPanelDitherReset.AutoSize = true;
            this.buttonPanelDitherReset.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonPanelDitherReset.Color2 = System.Drawing.Color.DimGray;
            this.buttonPanelDitherReset.Font = new System.Drawing.Font("Arial Rounded MT Bold", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPanelDitherReset.ForeColor = System.Drawing.Color.Black;
            this.buttonPanelDitherReset.HLcolor1 = System.Drawing.Color.White;
            this.buttonPanelDitherReset.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonPanelDitherReset.Location = new System.Drawing.Point(397, 530);
            this.buttonPanelDitherReset.MarginBound = false;
            this.buttonPanelDitherReset.Name = "buttonPanelDitherReset";
            this.buttonPanelDitherReset.Selected = false;
            this.buttonPanelDitherReset.Size = new System.Drawing.Size(156, 25);
            this.buttonPanelDitherReset.TabIndex = 266;
            this.buttonPanelDitherReset.Text = "Reset Panel Dither";
            this.buttonPanelDitherReset.UseVisualStyleBackColor = true;
            this.buttonPanelDitherReset.Click += new System.EventHandler(this.HandlePanelDitherReset_Click);
            // 
            // textBoxContentGammaDescription
            // 
            this.textBoxContentGammaDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxContentGammaDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxContentGammaDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxContentGammaDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxContentGammaDescription.Location = new System.Drawing.Point(20, 60);
            this.textBoxContentGammaDescription.Multiline = true;
            this.textBoxContentGammaDescription.Name = "textBoxContentGammaDescription";
            this.textBoxContentGammaDescription.Size = new System.Drawing.Size(201, 49);
            this.textBoxContentGammaDescription.TabIndex = 267;
            this.textBoxContentGammaDescription.Text = "Select the Content Gamma.";
            // 
            // checkBoxContentDitherEnable
            // 
            this.checkBoxContentDitherEnable.AutoSize = true;
            this.checkBoxContentDitherEnable.Checked = true;
            this.checkBoxContentDitherEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxContentDitherEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.checkBoxContentDitherEnable.ForeColor = System.Drawing.Color.White;
            this.checkBoxContentDitherEnable.Location = new System.Drawing.Point(692, 96);
            this.checkBoxContentDitherEnable.Name = "checkBoxContentDitherEnable";
            this.checkBoxContentDitherEnable.Size = new System.Drawing.Size(156, 20);
            this.checkBoxContentDitherEnable.TabIndex = 268;
            this.checkBoxContentDitherEnable.Text = "Enable Content Dither";
            this.checkBoxContentDitherEnable.UseVisualStyleBackColor = true;
            this.checkBoxContentDitherEnable.CheckedChanged += new System.EventHandler(this.checkBoxContentDitherEnable_CheckChanged);
            // 
            // panelDitherLumaMode
            // 
            this.panelDitherLumaMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelDitherLumaMode.AutoSize = true;
            this.panelDitherLumaMode.Controls.Add(this.optionButtonLuma);
            this.panelDitherLumaMode.Controls.Add(this.optionButtonInterleave);
            this.panelDitherLumaMode.Location = new System.Drawing.Point(654, 525);
            this.panelDitherLumaMode.Name = "panelDitherLumaMode";
            this.panelDitherLumaMode.Size = new System.Drawing.Size(203, 35);
            this.panelDitherLumaMode.TabIndex = 269;
            this.panelDitherLumaMode.Visible = false;
            // 
            // optionButtonInterleave
            // 
            this.optionButtonInterleave.AutoSize = true;
            this.optionButtonInterleave.Dock = System.Windows.Forms.DockStyle.Left;
            this.optionButtonInterleave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.optionButtonInterleave.Location = new System.Drawing.Point(0, 0);
            this.optionButtonInterleave.Name = "optionButtonInterleave";
            this.optionButtonInterleave.Padding = new System.Windows.Forms.Padding(0, 3, 20, 3);
            this.optionButtonInterleave.Size = new System.Drawing.Size(105, 35);
            this.optionButtonInterleave.TabIndex = 0;
            this.optionButtonInterleave.Text = "Interleave";
            this.optionButtonInterleave.UseVisualStyleBackColor = true;
            this.optionButtonInterleave.CheckedChanged += new System.EventHandler(this.HandlePanelDitherLumaMode_CheckedChanged);
            // 
            // optionButtonLuma
            // 
            this.optionButtonLuma.AutoSize = true;
            this.optionButtonLuma.Checked = true;
            this.optionButtonLuma.Dock = System.Windows.Forms.DockStyle.Left;
            this.optionButtonLuma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.optionButtonLuma.Location = new System.Drawing.Point(105, 0);
            this.optionButtonLuma.Name = "optionButtonLuma";
            this.optionButtonLuma.Padding = new System.Windows.Forms.Padding(0, 3, 20, 3);
            this.optionButtonLuma.Size = new System.Drawing.Size(79, 35);
            this.optionButtonLuma.TabIndex = 1;
            this.optionButtonLuma.TabStop = true;
            this.optionButtonLuma.Text = "Luma";
            this.optionButtonLuma.UseVisualStyleBackColor = true;
            this.optionButtonLuma.CheckedChanged += new System.EventHandler(this.HandlePanelDitherLumaMode_CheckedChanged);
            // 
            // PanelGcControl_V1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.panelDitherLumaMode);
            this.Controls.Add(this.checkBoxContentDitherEnable);
            this.Controls.Add(this.textBoxContentGammaDescription);
            this.Controls.Add(this.buttonPanelDitherReset);
            this.Controls.Add(this.tableLayoutPanelDitherMatrix);
            this.Controls.Add(this.labelPanelDitherMode);
            this.Controls.Add(this.labelPanelDitherBlueStrength);
            this.Controls.Add(this.labelPanelDitherGreenStrength);
            this.Controls.Add(this.labelPanelDitherRedStrength);
            this.Controls.Add(this.comboBoxPanelDitherMode);
            this.Controls.Add(this.comboBoxPanelDitherBlueStrength);
            this.Controls.Add(this.comboBoxPanelDitherGreenStrength);
            this.Controls.Add(this.checkBoxPanelDitherEnable);
            this.Controls.Add(this.comboBoxPanelDitherRedStrength);
            this.Controls.Add(this.labelTitleContentGamma);
            this.Controls.Add(this.comboBoxTogglePanelGammas);
            this.Controls.Add(this.comboBoxPanelGammas);
            this.Controls.Add(this.labelContentDitherValue);
            this.Controls.Add(this.trackBarContentDitherStrength);
            this.Controls.Add(this.labelContentDitherStrength);
            this.Controls.Add(this.labelContentGamma);
            this.Controls.Add(this.comboBoxContentGammas);
            this.Controls.Add(this.flatButtonCreateFreedraw);
            this.Controls.Add(this.buttonResetSelectedPanelGammaPlot);
            this.Controls.Add(this.buttonToggleGamma);
            this.Controls.Add(this.textBoxPanelGammaDescription);
            this.Controls.Add(this.labelTitlePanelGamma);
            this.Controls.Add(this.groupBoxRounding);
            this.Controls.Add(this.checkedListBoxPanelGammaPlot);
            this.Controls.Add(this.chartPanelGammaPlot);
            this.Controls.Add(this.labelExtensionsFolder);
            this.Controls.Add(this.linkLabelExtensionsFolder);
            this.Controls.Add(this.labelCheckGamma);
            this.Controls.Add(this.labelReferenceGamma);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "PanelGcControl_V1";
            this.Size = new System.Drawing.Size(1027, 650);
            this.Click += new System.EventHandler(this.buttonResetSelectedPanelGammaPlot_Click);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherExtensionsFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPanelGammaPlot)).EndInit();
            this.groupBoxRounding.ResumeLayout(false);
            this.groupBoxRounding.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcherCorrectionsFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContentDitherStrength)).EndInit();
            this.panelDitherLumaMode.ResumeLayout(false);
            this.panelDitherLumaMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        /// <summary>
        /// Folder returned by PGC_GET_EXTENSION_FOLDER; it may be null or empty, and several places
        /// test it with IsNullOrEmpty before using it for the link text or the watcher path.
        /// </summary>
        private string __extensionsFolder = null;
        /// <summary>
        /// Rounding options reported by GET_GC_INFO; filled in HandleIntentStatus_GetGCInfo.
        /// </summary>
        private GC_ROUNDING[] __gcRoundings = null;
        /// <summary>
        /// Rounding in effect. It starts at GET_GC_INFO's default, changes when the 8-bit radio
        /// button changes, is sent with SET_PGC_ROUNDING and selects which preset LUT entries the
        /// chart plots.
        /// </summary>
        private GC_ROUNDING __gcRounding;
        /// <summary>
        /// Default rounding from GET_GC_INFO, kept alongside the current one.
        /// </summary>
        private GC_ROUNDING __defaultGCRounding;
        /// <summary>
        /// Display folder from GET_DISPLAY_FOLDER, or an empty string when the intent gives none.
        /// Gamma file paths and every correction category lookup are built from it.
        /// </summary>
        private string __displayFolder;
        /// <summary>
        /// Display folder plus the gamma subfolder of the current correction; it is recomputed on
        /// connect, on CORRECTION_CHANGED and in EngageCorrection.
        /// </summary>
        private string __correctionFolder;
        /// <summary>
        /// Correction read from GET_CURRENT_CORRECTION. Together with __displayFolder it decides
        /// the category and therefore which lists, plots and freedraw mode are used.
        /// </summary>
        private Correction __correction;
        /// <summary>
        /// Entries per channel from gc_lut_size. It sizes the plot arrays and bounds the point
        /// loop. Until GET_GC_INFO is Done it is 0, so a plot drawn before then gets no curve
        /// points.
        /// </summary>
        private int __LUT_SIZE;
        /// <summary>
        /// Set true only after GET_GC_INFO completes. CORRECTION_CHANGED engages the panel gamma
        /// and pushes UPDATE_PGC_ADJUSTMENT only once this is true.
        /// </summary>
        private bool __gcInfoInitialized;
        /// <summary>
        /// True while the freedraw dialog is up; the folder watcher handlers check it so the lists
        /// are not rebuilt underneath the dialog.
        /// </summary>
        private bool __inFreedrawMode;
        /// <summary>
        /// True between EnterView and LeaveView; gates the three folder watcher handlers.
        /// </summary>
        private bool __viewIsActive;
        /// <summary>
        /// True only when GET_DEVICE_INFO reports type "API". It gates the connect setup,
        /// correction changes and whether EnterView enables the page.
        /// </summary>
        private bool __supportsFullGCLUT = false;
        /// <summary>
        /// Kept after the dialog ends because the form is hidden, not closed, so ExitFreedrawMode
        /// can still read its most recently saved curve name.
        /// </summary>
        private PanelGcRGBToneAdjustmentFreedrawForm __freedrawForm = null;
        private System.Windows.Forms.Label labelReferenceGamma;
        private System.Windows.Forms.Label labelCheckGamma;
        private System.IO.FileSystemWatcher fileSystemWatcherExtensionsFolder;
        private System.Windows.Forms.LinkLabel linkLabelExtensionsFolder;
        private System.Windows.Forms.Label labelExtensionsFolder;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartPanelGammaPlot;
        private System.Windows.Forms.CheckedListBox checkedListBoxPanelGammaPlot;
        private System.Windows.Forms.GroupBox groupBoxRounding;
        private System.Windows.Forms.RadioButton radioButton10bit;
        private System.Windows.Forms.RadioButton radioButton8bit;
        private System.IO.FileSystemWatcher fileSystemWatcherCorrectionsFolder;
        private System.Windows.Forms.TextBox textBoxPanelGammaDescription;
        private System.Windows.Forms.Label labelTitlePanelGamma;
        private FlatButton buttonToggleGamma;
        private FlatButton buttonResetSelectedPanelGammaPlot;
        private FlatButton flatButtonCreateFreedraw;
        private System.Windows.Forms.ComboBox comboBoxContentGammas;
        private System.Windows.Forms.Label labelContentGamma;
        private System.Windows.Forms.Label labelContentDitherStrength;
        private System.Windows.Forms.TrackBar trackBarContentDitherStrength;
        private System.Windows.Forms.Label labelContentDitherValue;
        private System.Windows.Forms.ComboBox comboBoxPanelGammas;
        private System.Windows.Forms.Label labelTitleContentGamma;
        private System.Windows.Forms.ComboBox comboBoxTogglePanelGammas;
        private System.Windows.Forms.ComboBox comboBoxPanelDitherRedStrength;
        private System.Windows.Forms.CheckBox checkBoxPanelDitherEnable;
        private System.Windows.Forms.Label labelPanelDitherRedStrength;
        private System.Windows.Forms.ComboBox comboBoxPanelDitherMode;
        private System.Windows.Forms.ComboBox comboBoxPanelDitherBlueStrength;
        private System.Windows.Forms.ComboBox comboBoxPanelDitherGreenStrength;
        private System.Windows.Forms.Label labelPanelDitherMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelPanelDitherBlueStrength;
        private System.Windows.Forms.Label labelPanelDitherGreenStrength;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDitherMatrix;
        private FlatButton buttonPanelDitherReset;
        private System.Windows.Forms.TextBox textBoxContentGammaDescription;
        private System.Windows.Forms.CheckBox checkBoxContentDitherEnable;
        private System.Windows.Forms.Panel panelDitherLumaMode;
        private OptionButton optionButtonInterleave;
        private OptionButton optionButtonLuma;
        /// <summary>
        /// Opens a window during which the handlers of the content gamma combo, the dither track
        /// bar and checkbox, the panel gamma combo and every panel dither control skip their device
        /// writes. The flag is a single bool, not a counter, so an inner End would end an enclosing
        /// transaction too.
        /// </summary>
        private void StartControlSettingTransaction()
        {
            this.__controlSettingTransactionInProgress = true;
        }
        private void EndControlSettingTransaction()
        {
            this.__controlSettingTransactionInProgress = false;
        }
        private bool IsControlSettingTransactionInProgress()
        {
            return this.__controlSettingTransactionInProgress;
        }

        /// <summary>
        /// Shared by all three sections of the page; every Start must be matched by an End, or all
        /// later user edits stop reaching the device.
        /// </summary>
        bool __controlSettingTransactionInProgress = false;

        /// <summary>
        /// Index in comboBoxContentGammas of the content gamma in effect. It starts at the Linear
        /// entry and is updated by user picks, LoadSetting and the correction lookups in
        /// SetAdjustmentsContentGamma.
        /// </summary>
        int __userPickContentGammaIndex = 0;
        /// <summary>
        /// Index of the PC_INTERNET entry, set once in InitializeContentGamma and passed as the
        /// correction's content gamma to the inverse gamma lookup.
        /// </summary>
        int __comboCorrectionContentGammaIndex = 0;

        /// <summary>
        /// From support_dither_enable; decides whether the content dither checkbox is visible.
        /// </summary>
        bool __hasContentDitherEnable;
        /// <summary>
        /// IGC LUT size from igc_lut_size; IGCLUT_SIZE_256 is used until the device reports
        /// otherwise.
        /// </summary>
        int __igcLutSize;

        /// <summary>
        /// The 16 matrix editors (4 rows by 4 columns from the designer), built once in
        /// InitializePanelDither in row-major order, so list index = row × 4 + col.
        /// </summary>
        List<NumericUpDown> __panelDitherMatrixNumericUpDowns;
        /// <summary>
        /// From support_dither_luma; when false the luma/interleave panel stays disabled and
        /// UPDATE_DITHER always sends the normal dither mode.
        /// </summary>
        bool __hasPanelDitherLumaMode;

        /// <summary>
        /// Dispatches on note.ID. DEVICE_CONNECTED rebuilds the page for the device;
        /// CORRECTION_CHANGED re-reads the correction and re-derives all three sections from it.
        /// Both act only when the device supports the full GC LUT.
        /// </summary>
        void HandleNotification(Notification note)
        {
            // Device info is read first because SupportsFullGCLUT, tested next, depends on it.
            if (note.ID == "DEVICE_CONNECTED")
            {
                // GetDeviceInfo resets the support flags before asking, so reconnecting to a
                // device without full GC LUT support leaves the page untouched here; EnterView
                // then disables it.
                this.GetDeviceInfo();

                // Only show and enable if PGC is supported
                if (this.SupportsFullGCLUT())
                {
                    // Passing true lets InitializeUIControls record the Linear curve as the user
                    // pick when the correction is IGC_DSPP_FULL_GC_DSPP.
                    this.InitializeUIControls(true);
                    // Runs after InitializeUIControls because the content gamma lookups read
                    // __correction and __displayFolder, which that call has just set.
                    this.InitializeContentGamma();
                    // Panel dither setup likewise depends on the correction and folder read above;
                    // it ends by pushing the dither state.
                    this.InitializePanelDither();

                    // Begin sending the GET_GC_INFO intent
                    this.Initiate_GetGCInfo();
                }
            }
            else if (note.ID == "CORRECTION_CHANGED")
            {
                // Nothing happens on a correction change unless the device supports the full GC
                // LUT.
                if (this.SupportsFullGCLUT())
                {
                    // Re-reads the folders and correction the same way InitializeUIControls does,
                    // but leaves the lists alone.
                    this.__extensionsFolder = this.GetExtensionsFolder();
                    this.__displayFolder = GetDisplayFolder();
                    Correction correction = this.GetCurrentCorrection();
                    this.__correction = correction;
                    this.__correctionFolder = this.__displayFolder + PathBldr.GammaSubfolderPath(correction);

                    // Content gamma and content dither are re-derived from the new correction
                    // inside transactions, then pushed once by UpdateRegistersContentGamma.
                    this.EngageCorrectionContentGamma();
                    this.EngageCorrectionContentDither();
                    this.UpdateRegistersContentGamma();

                    // The panel gamma correction is engaged here only once the GC info has been received.
                    // Before that, HandleIntentStatus_GetGCInfo engages it.
                    if (this.__gcInfoInitialized)
                    {
                        this.EngageCorrection(this.__correction);
                        // Pushes the panel gamma selection that EngageCorrection has just chosen.
                        this.UpdateRegisters();
                    }

                    // Runs whether or not GC info has arrived, so the dither state loaded from the
                    // correction in EngageCorrection or at connect reaches the device.
                    this.UpdateRegistersPanelDither();
                }
            }
        }

        /// <summary>
        /// Runs PGC_GET_EXTENSION_FOLDER and returns its "folder" value; the result is null when
        /// that value is not a string.
        /// </summary>
        string GetExtensionsFolder()
        {
            Intent intent = new Intent();
            intent.Action = "PGC_GET_EXTENSION_FOLDER";
            intent.Run();

            return intent.GetData("folder") as string;
        }
        /// <summary>
        /// A null path becomes an empty string, so callers can append subfolder paths without a
        /// null check.
        /// </summary>
        string GetDisplayFolder()
        {
            Intent intentGetDisplayFolder = new Intent();
            intentGetDisplayFolder.Action = "GET_DISPLAY_FOLDER";
            intentGetDisplayFolder.Run();

            string path = intentGetDisplayFolder.GetData("display_folder") as string;

            if (path == null)
                path = "";

            return path;
        }

        bool SupportsFullGCLUT()
        {
            return this.__supportsFullGCLUT;
        }

        uint GetIGCLUTSize()
        {
            return (uint)this.__igcLutSize;
        }

        /// <summary>
        /// Resets every support flag to its conservative default, then reads GET_DEVICE_INFO. Only
        /// the exact type "API" enables full GC LUT support. igc_lut_size is unboxed with a direct
        /// cast, so the intent must supply it as an int, while the two dither flags fall back to
        /// false when absent.
        /// </summary>
        void GetDeviceInfo()
        {
            this.__supportsFullGCLUT = false;
            this.__igcLutSize = (int)IGCLUTs.IGCLUT_SIZE_256;
            this.__hasContentDitherEnable = false;
            this.__hasPanelDitherLumaMode = false;

            Intent intentGetDisplayInfo = new Intent("GET_DEVICE_INFO");
            intentGetDisplayInfo.Run();

            string type = intentGetDisplayInfo.GetData("type") as string;
            if (type == "API")
                this.__supportsFullGCLUT = true;

            this.__igcLutSize = (int)intentGetDisplayInfo.GetData("igc_lut_size");
            this.__hasContentDitherEnable = intentGetDisplayInfo.GetData<bool>("support_dither_enable", false);
            this.__hasPanelDitherLumaMode = intentGetDisplayInfo.GetData<bool>("support_dither_luma", false);
        }
        /// <summary>
        /// Returns whatever list the last SET_PGC_CATEGORY or refresh prepared. Callers cast the
        /// elements by category: ItemUserPickGamma for assumed panel gammas, String for correction
        /// panel gammas.
        /// </summary>
        List<object> GetPanelGammasList()
        {
            Intent intent = new Intent();
            intent.Action = "GET_USERPICK_PGC_LIST";
            intent.Run();

            List<object> opgList = intent.GetData("pgc_list") as List<object>;

            return opgList;
        }

        /// <summary>
        /// Never returns null: when the intent gives no item, an error is logged and a Linear item
        /// is returned instead.
        /// </summary>
        ItemUserPickGamma GetUserPickedAssumedPanelGammaItem()
        {
            Intent intent = new Intent();
            intent.Action = "GET_USERPICK_ASSUMED_PGC";
            intent.Run();

            ItemUserPickGamma item = intent.GetData("item") as ItemUserPickGamma;

            if (null == item)
            {
                LOG.Error("Panel GC", "Error: Gamma item was null");
                item = new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR);
            }

            return item;
        }

        /// <summary>
        /// Records the pick together with its list index; the item is passed as object because the
        /// list may hold either items or strings.
        /// </summary>
        void SetUserPickedPanelGamma(object item, int index)
        {
            Intent intent = new Intent();
            intent.Action = "SET_USERPICK_PGC";
            intent.SetData("item", item as object);
            intent.SetData("index", index);
            intent.Run();
        }

        /// <summary>
        /// Returns the toggle interval in milliseconds. An Error status or a missing or
        /// non-positive toggle_interval gives 3000; otherwise seconds are multiplied by 1000, so 5
        /// becomes 5000.
        /// </summary>
        int GetToggleInterval()
        {
            Intent intent = new Intent();
            intent.Action = "GET_OPTIONS";
            intent.Run();

            if (intent.Status == IntentStatus.Error)
            {
                LOG.Error("Panel GC view", "Error: Unable to get toggle interval. Defaulting to 3 seconds.");
                return 3000;
            }

            int toggleIntervalSeconds = intent.GetData<int>("toggle_interval", 0);
            if (toggleIntervalSeconds <= 0)
            {
                return 3000;
            }
            else
            {
                return toggleIntervalSeconds * 1000;
            }
        }

        /// <summary>
        /// InitializeUIControls and EngageCorrection call this before reading or refreshing the
        /// panel gamma list.
        /// </summary>
        void SetCorrectionsModeCategory(CorrectionsModeCategoryForPanelGamma category)
        {
            Intent intent = new Intent();
            intent.Action = "SET_PGC_CATEGORY";
            intent.SetData("category", category);
            intent.Run();
        }

        /// <summary>
        /// Only records the rounding; HandleGcRoundingChange follows it with UpdateRegisters when
        /// the change must reach the device.
        /// </summary>
        void SetGCRounding(GC_ROUNDING rounding)
        {
            Intent intent = new Intent();
            intent.Action = "SET_PGC_ROUNDING";
            intent.SetData("rounding", rounding);
            intent.Run();
        }

        /// <summary>
        /// correction_enum is unboxed directly, so the intent must supply a Correction value.
        /// </summary>
        Correction GetCurrentCorrection()
        {
            Intent intent = new Intent();
            intent.Action = "GET_CURRENT_CORRECTION";
            intent.Run();

            return (Correction)intent.GetData("correction_enum");
        }

        /// <summary>
        /// Nothing is read after Run here; the LUT size and roundings are taken in
        /// HandleIntentStatus_GetGCInfo once the status reaches Done.
        /// </summary>
        void Initiate_GetGCInfo()
        {
            Intent intent = new Intent();
            intent.Action = "GET_GC_INFO";
            intent.Sender = this;
            intent.StatusChanged += HandleIntentStatus_GetGCInfo;
            intent.Run();
        }

        /// <summary>
        /// This runs when GET_GC_INFO changes status. On any status other than Done nothing
        /// is stored, the panel gamma controls are not enabled, and __gcInfoInitialized stays
        /// false, so later correction changes do not engage the panel gamma.
        /// </summary>
        void HandleIntentStatus_GetGCInfo(object sender, EventArgs e)
        {
            // The sender is the GET_GC_INFO intent created in Initiate_GetGCInfo.
            Intent intent = (Intent)sender;
            if (intent.Status == IntentStatus.Done)
            {
                // Temporarility store the LUT sizes for later use (in other methods etc).
                this.__LUT_SIZE = (int)intent.GetData("gc_lut_size");

                // Both values are cast directly, so a Done status must carry gc_roundings and
                // gc_default_rounding.
                this.__gcRoundings = (GC_ROUNDING[])intent.GetData("gc_roundings");
                GC_ROUNDING gcDefaultRounding = (GC_ROUNDING)intent.GetData("gc_default_rounding");
                this.__defaultGCRounding = gcDefaultRounding;
                // Each arrival of GC info resets the current rounding to the default, replacing
                // any earlier 8-bit choice.
                this.__gcRounding = gcDefaultRounding;

                // Initialize the UI controls according to the information just received
                this.InitializeUIControlsDependantOnGCInfo();

                // Engages the correction read at connect time; after this, CORRECTION_CHANGED does
                // the engaging itself because the flag below becomes true.
                this.EngageCorrection(this.__correction);
                this.UpdateRegisters();

                // Only now that the GC info is known, the panel gamma controls are enabled
                this.EnableControls(true);

                // Later correction changes engage the panel gamma correction directly.
                this.__gcInfoInitialized = true;
            }
        }

        /// <summary>
        /// Turns the panel gamma controls on or off together, with two exceptions: the toggle
        /// button needs a toggle curve selected, and the folder link needs a non-empty extensions
        /// folder.
        /// </summary>
        private void EnableControls(bool enable)
        {
            // Needs to be enabled so the list is populated for the first time.
            this.comboBoxPanelGammas.Enabled = enable;
            this.comboBoxTogglePanelGammas.Enabled = enable;

            // Needs to be enabled so the list is populated for the first time.
            this.checkedListBoxPanelGammaPlot.Enabled = enable;

            // Enable toggle gamma based on whether the toggle control has an item already selected
            this.buttonToggleGamma.Enabled = (this.comboBoxTogglePanelGammas.SelectedIndex <= -1 ? false : enable);

            this.chartPanelGammaPlot.Enabled = enable;
            this.linkLabelExtensionsFolder.Enabled = (!String.IsNullOrEmpty(this.__extensionsFolder) ? enable : false);
            this.flatButtonCreateFreedraw.Enabled = enable;
            this.buttonResetSelectedPanelGammaPlot.Enabled = enable;
        }

        /// <summary>
        /// Some UI controls need to be initialized before we contact the driver to find out about the LUT sizes. Such
        /// UI controls are initialized here.
        /// Why doesn't every thing initialize here? Because this method can potentially be called multiple times if
        /// the user disconnects and reconnects a device. Anything that can conflict with a state that already exist
        /// will not exist here to prevent errors. Therefore device information which can possibly change from device
        /// to device cannot be initialized here.
        /// </summary>
        void InitializeUIControls(bool initializeItemSelected)
        {
            // The folders and correction are re-read on every call because this runs again after
            // each reconnect.
            this.__extensionsFolder = this.GetExtensionsFolder();

            this.__displayFolder = GetDisplayFolder();
            Correction correction = this.GetCurrentCorrection();
            this.__correction = correction;
            this.__correctionFolder = this.__displayFolder + PathBldr.GammaSubfolderPath(correction);

            // Reset this flag to tell us we are now not in freedraw mode.
            this.__inFreedrawMode = false;

            // Initialize components related to folder watchers
            this.fileSystemWatcherCorrectionsFolder.Path = Directory.GetParent(this.__displayFolder).FullName;
            // The link shows the extensions folder only when it exists on disk; the watcher is
            // then pointed at the folder one level above it.
            if (!String.IsNullOrEmpty(this.__extensionsFolder) && Directory.Exists(this.__extensionsFolder))
            {
                this.linkLabelExtensionsFolder.Text = this.__extensionsFolder;
                this.fileSystemWatcherExtensionsFolder.Path = Directory.GetParent(this.__extensionsFolder).FullName;
            }
            else
            {
                this.linkLabelExtensionsFolder.Text = "Extensions folder unavailable";
                this.linkLabelExtensionsFolder.Enabled = false;
            }

            // Initialize the listboxes
            this.comboBoxPanelGammas.Items.Clear();
            // All three lists are cleared before refilling, so a reconnect does not add duplicate
            // entries.
            this.comboBoxTogglePanelGammas.Items.Clear();
            this.checkedListBoxPanelGammaPlot.Items.Clear();

            // Initialize what the program receives the pre-defined panel gammas or correction panel gammas
            this.SetCorrectionsModeCategory(GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder));

            // Initialize all listboxes (combobox = this.comboBoxPanelGammas  listbox this.comboBoxTogglePanelGammas  checkedListBoxPanelGammaPlot)
            foreach (Object obj in this.GetPanelGammasList())
            {
                // The three lists are filled from the same sequence, so an index in
                // comboBoxPanelGammas names the same curve in the toggle combo and in the checked
                // list. The check-list sync and the toggle button rely on this.
                int selectedItemIndex = this.comboBoxPanelGammas.Items.Add(obj);
                this.comboBoxTogglePanelGammas.Items.Add(obj);
                this.checkedListBoxPanelGammaPlot.Items.Add(obj, false);
                // Because && stops early, the item test runs only when a selection is wanted and
                // the correction is IGC_DSPP_FULL_GC_DSPP; it converts with as, so in that case
                // the item must be an ItemUserPickGamma.
                if (false != initializeItemSelected && Correction.IGC_DSPP_FULL_GC_DSPP == __correction &&
                    UserPickGamma.USER_PICK_GAMMA_LINEAR == (obj as ItemUserPickGamma).GetUserPickGamma())
                {
                    this.SetUserPickedPanelGamma(obj, selectedItemIndex);
                }
            }
        }

        /// <summary>
        /// Some UI controls need to be initialized only after we contact the driver to find out about the LUT sizes. Such
        /// UI controls are initialized here only.
        /// </summary>
        void InitializeUIControlsDependantOnGCInfo()
        {
            // Order matters: the rounding is recorded first so the preset curves plotted below use
            // it, then the default selection is made, then the checked list and chart follow that
            // selection.
            this.SetGCRounding(this.__gcRounding);
            this.SetDefaultAdjustments();
            this.UpdatePanelGammaPlotCheckedListBoxCheckedItems();
            this.UpdatePanelGammaPlot();
        }

        void SetTextForAssumedPanelGammas()
        {
            this.labelReferenceGamma.Text = "Reference Panel Gamma:";
            this.labelCheckGamma.Text = "Check Panel Gamma (for Toggle):";
            this.buttonToggleGamma.Text = "Toggle Panel Gamma";
            this.labelExtensionsFolder.Text = "Extensions Folder:";
            // Linklabel for the extensions folder is updated at an earlier date.
            // e.g. GetExtensionFolder() when initializing view. InitializeUIControls().
            this.linkLabelExtensionsFolder.Text = (String.IsNullOrEmpty(this.__extensionsFolder) ? "Extensions folder unavailable" : this.__extensionsFolder);
            // The freedraw button is shown in the assumed category as well as in the correction
            // category.
            this.flatButtonCreateFreedraw.Visible = true;
        }

        void SetTextForCorrectionPanelGammas(String correctionFolder)
        {
            this.labelReferenceGamma.Text = "Reference System Gamma:";
            this.labelCheckGamma.Text = "Check System Gamma (for Toggle):";
            this.buttonToggleGamma.Text = "Toggle System Gamma";
            this.labelExtensionsFolder.Text = "Corrections Folder:";
            this.linkLabelExtensionsFolder.Text = correctionFolder;
            // In the correction category the watcher watches the correction folder itself, not a
            // parent folder as set in InitializeUIControls.
            this.fileSystemWatcherCorrectionsFolder.Path = correctionFolder;
            this.flatButtonCreateFreedraw.Visible = true;
        }

        /// <summary>
        /// Picks the default panel gamma for the current correction and selects it without pushing
        /// it to the device. The lookup returns either an assumed gamma item or a correction gamma
        /// name, and that entry is found by its exact text in comboBoxPanelGammas. Returns true on
        /// every path that reaches the end.
        /// </summary>
        bool SetDefaultAdjustments()
        {
            int matchFoundIndex = 0;

            // Get the current user picked assumed panel gamma
            ItemUserPickGamma itemToSearch = this.GetUserPickedAssumedPanelGammaItem();
            UserPickGamma pickedAssumedPanelGamma = itemToSearch.GetUserPickGamma();
            String stringToSearch = null;
            // UNKNOWN marks a curve loaded from an extension file, which the lookup can match only
            // by its display text.
            if (pickedAssumedPanelGamma == UserPickGamma.USER_PICK_GAMMA_UNKNOWN)
            {
                stringToSearch = itemToSearch.ToString();
            }

            // Get the matching item
            PanelGCDefaultItem panelGCDefaultItem = FunctionProvider_GetPanelGCItemUserPickOrStringForCorrection.GetPanelGCItemUserPickOrStringForCorrection(__correction, __displayFolder, pickedAssumedPanelGamma, stringToSearch);
            // When the lookup gives an assumed item, its text is searched; otherwise the
            // correction gamma name is searched; if both are null, matchFoundIndex stays 0.
            ItemUserPickGamma defaultItemUserPickGammaToSearch = panelGCDefaultItem.defaultAssumedPanelGamma;
            if (null != defaultItemUserPickGammaToSearch)
            {
                matchFoundIndex = this.comboBoxPanelGammas.FindStringExact(defaultItemUserPickGammaToSearch.ToString());
            }
            else
            {
                // If code reach here expect defaultPanelGamma to be non null
                String defaultStringToSearch = panelGCDefaultItem.defaultCorrectionsPanelGamma;
                if (null != defaultStringToSearch)
                {
                    matchFoundIndex = this.comboBoxPanelGammas.FindStringExact(defaultStringToSearch);
                }
            }

            // The selection below runs the combo handler, which records the pick and redraws but,
            // inside the transaction, does not send UPDATE_PGC_ADJUSTMENT; callers push
            // afterwards.
            this.StartControlSettingTransaction();
            // Example: a default named "X" that is not in the list gives FindStringExact -1, so
            // index 0 is selected instead.
            if (-1 != matchFoundIndex)
            {
                this.comboBoxPanelGammas.SelectedIndex = matchFoundIndex;
            }
            else
            {
                // No default for current selected correction. Insert a dummy selection
                this.comboBoxPanelGammas.SelectedIndex = 0;
            }
            this.EndControlSettingTransaction();

            return true;
        }

        void UpdateRegisters()
        {
            Intent intentUpdatePGCAdjustment = new Intent();
            intentUpdatePGCAdjustment.Action = "UPDATE_PGC_ADJUSTMENT";
            intentUpdatePGCAdjustment.Run();
        }

        /// <summary>
        /// Visually engage a selected correction. That is, change what is displayed on the panel gamma
        /// UI control to reflect if the correction is using assumed panel gammas or corrections panel gammas.
        /// Such methods changing device content are in this.UpdateRegisters()
        /// </summary>
        /// <param name="correction">The correction to change to.</param>
        /// <returns>boolean success status </returns>
        bool EngageCorrection(Correction correction)
        {
            // Recomputed here because the correction passed in may differ from the one the folder
            // was last built for.
            this.__correctionFolder = this.__displayFolder + PathBldr.GammaSubfolderPath(correction);

            // Panel dither controls are loaded first; a correction with no dither configuration
            // returns false before the category, labels or lists are touched.
            if (!UpdatePanelDitherFromCorrection(correction, __displayFolder, false))
                return false;

            // The category decides between assumed panel gammas (modulators disabled) and
            // correction panel gammas (single model, modulators enabled).
            CorrectionsModeCategoryForPanelGamma category = GCLUTUtils.GetCorrectionsModeCategory(correction, __displayFolder);
            this.SetCorrectionsModeCategory(category);

            if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == category)
            {
                this.SetTextForAssumedPanelGammas();
                this.RefreshListBoxesGammasWithAssumedPanelGammas();
                // ExitFreedrawMode runs here even outside freedraw: it re-enables the controls,
                // reloads the list for the category, hides any freedraw form and sends
                // UPDATE_PGC_ADJUSTMENT. The default selection below is then applied on top of
                // that.
                this.ExitFreedrawMode();

                // Select any previously user picked default assumed gamma
                bool setAdjustmentResultStatus = this.SetDefaultAdjustments();
                // SetDefaultAdjustments always returns true, so this check holds; it is compiled
                // because DEBUG is defined at the top of the file.
                Debug.Assert(true == setAdjustmentResultStatus);
                return true;
            }
            else if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == category)
            {
                // The link and the corrections watcher are switched to this correction's folder.
                this.SetTextForCorrectionPanelGammas(this.__correctionFolder);
                this.RefreshListBoxesGammasWithCorrectionPanelGammas();
                this.ExitFreedrawMode();

                // Select default based on what corrections mode the phone is in
                this.SetDefaultAdjustments();
                return true;
            }
            else
            {
                // An unknown category is reported and engaged nothing; the caller receives false.
                DBG.Assert(false, "PanelGcControl_V1::EngageCorrection: Missing code, unknown correction category.");
                DBG.Assert(false, "PanelGcControl_V1::EngageCorrection: Missing code, unknown correction category.");
                return false;
            }
        }

        /// <summary>
        /// If the corrections mode is of type CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled, then
        /// clear and refresh contents of the listbox to retrieve the items from the teb file, and
        /// select the corrections panel gamma based on what the phone is saying (technically stored in the use_gamma variable as per ~/QDCMGAMMA/gamma.h)
        /// </summary>
        void RefreshListBoxesGammasWithCorrectionPanelGammas()
        {
            // The backend rebuilds its correction curve list before it is read back below.
            Intent intent = new Intent();
            intent.Action = "REFRESH_CORRECTIONS_PGC_LIST";
            intent.Run();

            this.comboBoxPanelGammas.Items.Clear();
            // Clearing the toggle list drops its selection, so the toggle button is disabled until
            // a new toggle curve is picked.
            this.buttonToggleGamma.Enabled = false;
            this.comboBoxTogglePanelGammas.Items.Clear();
            this.checkedListBoxPanelGammaPlot.Items.Clear();

            // In this category the list holds curve names as strings; they are added unchecked.
            foreach (String gammaCoreName in this.GetPanelGammasList())
            {
                this.comboBoxPanelGammas.Items.Add(gammaCoreName);
                this.comboBoxTogglePanelGammas.Items.Add(gammaCoreName);
                this.checkedListBoxPanelGammaPlot.Items.Add(gammaCoreName);
            }

            // Nothing is checked right after the refill, so this draws only the linear reference
            // line until a selection checks an item.
            this.UpdatePanelGammaPlot();
        }

        /// <summary>
        /// This method will refresh the two combo boxes and the 
        /// checkedListBoxPanelGammaPlot to include the assumed panel gammas.
        /// </summary>
        void RefreshListBoxesGammasWithAssumedPanelGammas()
        {
            // Re-enables the two combos here because freedraw mode may have disabled them.
            this.comboBoxPanelGammas.Enabled = true;
            this.buttonToggleGamma.Enabled = false;
            this.comboBoxTogglePanelGammas.Enabled = true;

            this.comboBoxPanelGammas.Items.Clear();
            this.comboBoxTogglePanelGammas.Items.Clear();
            this.checkedListBoxPanelGammaPlot.Items.Clear();

            foreach (ItemUserPickGamma item in this.GetPanelGammasList())
            {
                this.comboBoxPanelGammas.Items.Add(item);
                this.comboBoxTogglePanelGammas.Items.Add(item);
                this.checkedListBoxPanelGammaPlot.Items.Add(item, false);
            }

            // As in the correction refill, nothing is checked yet, so only the reference line is
            // drawn.
            this.UpdatePanelGammaPlot();
        }

        /// <summary>
        /// Shows the busy cursor until the next mouse message resets Cursor.Current.
        /// </summary>
        void WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
        }

        void NormalCursor()
        {
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        ///This method adds the new pgc list and repopulates the combobox with
        ///the updated list and also adds the new pgc extensions to the checkedListBox
        ///and also sets the current selected item to the PGC which has been newly added.
        ///List is also refreshed for the toggle combobox.
        /// </summary>
        void AddNewExtensions()
        {
            // Asks the backend to add newly found extension files to the assumed list, then
            // rebuilds all three lists from it and restores the backend's stored pick by index.
            Intent intentRefreshPGCList = new Intent();
            intentRefreshPGCList.Action = "REFRESH_ASSUMED_PGC_LIST_WITH_NEW_EXTENSIONS";
            intentRefreshPGCList.Run();

            List<Object> pgcList = this.GetPanelGammasList();

            //Update the listbox with the updated LIST created above
            this.comboBoxPanelGammas.Items.Clear();
            this.comboBoxTogglePanelGammas.Items.Clear();
            this.checkedListBoxPanelGammaPlot.Items.Clear();
            foreach (ItemUserPickGamma item in pgcList)
            {
                this.comboBoxPanelGammas.Items.Add(item);
                this.comboBoxTogglePanelGammas.Items.Add(item);
                this.checkedListBoxPanelGammaPlot.Items.Add(item, false);
            }

            Intent intentGUserPickPGCIndex = new Intent();
            intentGUserPickPGCIndex.Action = "GET_USERPICK_ASSUMED_PGC";
            intentGUserPickPGCIndex.Run();
            intentGUserPickPGCIndex.GetData("item");
            // The stored pick's index is unboxed directly, so the intent must return it as an int.
            int newSelectedindex = (int)intentGUserPickPGCIndex.GetData("index");

            // Outside a transaction this runs the combo handler, which records the pick, pushes
            // UPDATE_PGC_ADJUSTMENT and redraws the chart.
            this.comboBoxPanelGammas.SelectedIndex = newSelectedindex;
        }


        /// <summary>
        /// Runs on every selection change, whether made by the user or by code.
        /// </summary>
        void comboBoxPanelGammas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pick is recorded even during a control setting transaction; only the device push
            // below is held back.
            this.SetUserPickedPanelGamma(this.comboBoxPanelGammas.SelectedItem, this.comboBoxPanelGammas.SelectedIndex);

            // if we are in a control setting transaction, we might not want to update the register just yet
            // e.g. add items into combo box, when the selection changes correction model, we are in a control setting transaction
            // at the end of the transaction we will update the register.
            if (!IsControlSettingTransactionInProgress())
            {
                this.UpdateRegisters();
            }

            // The checked list and chart follow the new selection, replacing any extra curves the
            // user had checked.
            this.UpdatePanelGammaPlotCheckedListBoxCheckedItems();
            this.UpdatePanelGammaPlot();
        }



        /// <summary>
        /// Opens the folder the link shows (extensions or corrections folder).
        /// </summary>
        void linkLabelExtensionsFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens whatever folder the link shows, extensions or corrections. The text
            // "Extensions folder unavailable" is not a directory, so clicking it does nothing.
            string folder = this.linkLabelExtensionsFolder.Text;
            if (Directory.Exists(folder))
            {
                Process.Start(folder);
            }
        }

        void comboBoxTogglePanelGammas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The toggle button is usable only while a toggle curve is selected.
            this.buttonToggleGamma.Enabled = (this.comboBoxTogglePanelGammas.SelectedIndex == -1) ? false : true;
        }

        /// <summary>
        /// Shows the check curve for the toggle interval, then restores the reference curve.
        /// Example: reference index 2, toggle index 5, interval 3 seconds: index 5 is selected and
        /// pushed, the UI thread sleeps 3000 ms, then index 2 is selected and pushed again.
        /// </summary>
        void buttonToggleGamma_Click(object sender, EventArgs e)
        {
            int toggleSelectedIndex = this.comboBoxTogglePanelGammas.SelectedIndex;
            int normalSelectedIndex = this.comboBoxPanelGammas.SelectedIndex;

            // Both combos need a selection; otherwise the click does nothing.
            if (toggleSelectedIndex > -1 && normalSelectedIndex > -1)
            {
                this.comboBoxPanelGammas.SelectedIndex = this.comboBoxTogglePanelGammas.SelectedIndex;
                this.UpdateRegisters();
                // The sleep blocks the UI thread, so the page does not repaint or respond during
                // the interval.
                System.Threading.Thread.Sleep(this.GetToggleInterval());
                this.comboBoxPanelGammas.SelectedIndex = normalSelectedIndex;
                this.UpdateRegisters();
            }
        }

        /// <summary>
        /// Adds one line series with points (i, vals[i]) for i from 0 to __LUT_SIZE − 1, so vals
        /// must hold at least that many entries. The designer fixes both axes at 0–1023, so a
        /// 1024-entry LUT with values up to 1023 fills the plot.
        /// </summary>
        void PlotChannelFromLUT(UInt16[] vals, System.Windows.Forms.DataVisualization.Charting.Series s, String seriesName, bool setColor, System.Drawing.Color seriesColor)
        {
            // A null series means the caller does not need to keep a reference, so a new one is
            // made here.
            if (null == s)
                s = new System.Windows.Forms.DataVisualization.Charting.Series();

            s.ChartArea = "ChartArea1";
            s.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            s.Legend = "Legend1";
            s.Name = seriesName;
            if (setColor)
            {
                s.Color = seriesColor;
            }
            this.chartPanelGammaPlot.Series.Add(s);

            // The loop bound is the GC LUT size from GET_GC_INFO, not vals.Length.
            for (int i = 0; i < __LUT_SIZE; ++i)
                s.Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint((double)i, (double)(uint)vals[i]));

        }

        /// <summary>
        /// Add assumed panel gammas (presets, or other user picked assumed panel gammas) into plot.
        /// </summary>
        void AddAssumedGammasIntoPlot()
        {
            // Plots each checked assumed curve. Extension items are loaded from their files,
            // correction-type items from the display folder, and presets from the built-in tables
            // for the current rounding. Three channels are drawn only for separate RGB extension
            // files and correction-type items, and only the selected item gets fixed red, green
            // and blue colours.
            UInt16[] valsR = new UInt16[__LUT_SIZE];
            UInt16[] valsG = new UInt16[__LUT_SIZE];
            UInt16[] valsB = new UInt16[__LUT_SIZE];

            System.Windows.Forms.DataVisualization.Charting.Series reference = new System.Windows.Forms.DataVisualization.Charting.Series();
            reference.ChartArea = "ChartArea1";
            reference.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            reference.Legend = "Legend1";
            reference.Name = "Linear Reference Line";
            reference.Color = System.Drawing.Color.LightGray;
            reference.IsVisibleInLegend = false;
            // The diagonal from (0,0) to (1023,1023) matches the fixed axis limits and is hidden
            // from the legend.
            reference.Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(0, 0));
            reference.Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(1023, 1023));
            this.chartPanelGammaPlot.Series.Add(reference);

            // Each checked entry is cast to ItemUserPickGamma, which holds in the assumed
            // category.
            foreach (ItemUserPickGamma item in this.checkedListBoxPanelGammaPlot.CheckedItems)
            {
                UserPickGamma userPickGamma = item.GetUserPickGamma();
                String extensionFileGamma = item.GetExtensionFileGamma();
                String extensionFileGammaG = item.GetExtensionFileGammaG();
                String extensionFileGammaB = item.GetExtensionFileGammaB();

                // UNKNOWN marks an extension curve; it is read from up to three channel files into
                // fresh arrays so no values from an earlier item remain.
                if (UserPickGamma.USER_PICK_GAMMA_UNKNOWN == userPickGamma)
                {
                    System.Diagnostics.Debug.Assert(null != extensionFileGamma);
                    if (null != extensionFileGamma)
                    {
                        valsR = new UInt16[__LUT_SIZE];
                        valsG = new UInt16[__LUT_SIZE];
                        valsB = new UInt16[__LUT_SIZE];
                        GCLUTUtils.PopulateGlobalGCLUTMemFromFile(extensionFileGamma, extensionFileGammaG, extensionFileGammaB, valsR, valsG, valsB);
                    }
                }
                else if (UserPickGamma.USER_PICK_GAMMA_CORRECTION == userPickGamma)
                {
                    // The gamma prefix is removed from the display text to get the core name used
                    // to build the three channel file paths.
                    String cgfileCoreName = item.ToString().Replace(FileNameBldr.PrefixGamma(), "");

                    // These paths are built under the display folder itself, whereas
                    // AddCorrectionGammasIntoPlot adds the correction's gamma subfolder.
                    String pathToR = PathFileBldr.GammaPathFileFromCore(this.__displayFolder, cgfileCoreName, ColorChannel.RED);
                    String pathToG = PathFileBldr.GammaPathFileFromCore(this.__displayFolder, cgfileCoreName, ColorChannel.GREEN);
                    String pathToB = PathFileBldr.GammaPathFileFromCore(this.__displayFolder, cgfileCoreName, ColorChannel.BLUE);

                    // If any of the three channel files is missing, the item is skipped and no
                    // series is added for it.
                    if (!(File.Exists(pathToR) &&
                        File.Exists(pathToG) &&
                        File.Exists(pathToB)))
                    {
                        // Unable to find the gamma file, perhaps they deleted it.
                        continue;
                    }

                    GCLUTUtils.PopulateGlobalGCLUTMemFromFile(pathToR, pathToG, pathToB, valsR, valsG, valsB);
                }
                else
                {
                    // Presets fill only the red array from the built-in table for the current
                    // rounding; a single curve is drawn for them.
                    valsR = new GCLUTs().GetGCLUTEntriesFor(userPickGamma, __gcRounding);
                }

                System.Windows.Forms.DataVisualization.Charting.Series rSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
                // Drawn first under the item's own name with the chart's palette colour; it is
                // renamed and recoloured below when channels are drawn separately.
                this.PlotChannelFromLUT(valsR, rSeries, item.ToString(), false, System.Drawing.Color.DodgerBlue);

                // The G and B channels are plotted only for separate RGB extension files and panel gamma files.
                bool plotSeparateChannels = (null != extensionFileGamma) ? item.IsSeparateRGBExtensionFile() : (UserPickGamma.USER_PICK_GAMMA_CORRECTION == userPickGamma);
                if (plotSeparateChannels)
                {
                    // Comparison is by reference, which works because the combo box and checked
                    // list hold the same item objects.
                    ItemUserPickGamma checkedItem = (ItemUserPickGamma)this.comboBoxPanelGammas.SelectedItem;
                    rSeries.Name = item.ToString() + " - R";
                    if (checkedItem == item)
                        rSeries.Color = System.Drawing.Color.Red;
                    this.PlotChannelFromLUT(valsG, null, item.ToString() + " - G", (checkedItem == item), System.Drawing.Color.LimeGreen);
                    this.PlotChannelFromLUT(valsB, null, item.ToString() + " - B", (checkedItem == item), System.Drawing.Color.DodgerBlue);
                }
            }
        }

        /// <summary>
        /// Add correction panel gammas into plot.
        /// </summary>
        void AddCorrectionGammasIntoPlot()
        {
            // Plots each checked correction curve as three channel series read from the
            // correction's gamma subfolder; only the curve whose name equals the combo selection
            // gets fixed red, green and blue colours.
            UInt16[] valsR = new UInt16[__LUT_SIZE];
            UInt16[] valsG = new UInt16[__LUT_SIZE];
            UInt16[] valsB = new UInt16[__LUT_SIZE];

            System.Windows.Forms.DataVisualization.Charting.Series reference = new System.Windows.Forms.DataVisualization.Charting.Series();
            reference.ChartArea = "ChartArea1";
            reference.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            reference.Legend = "Legend1";
            reference.Name = "Linear Reference Line";
            reference.Color = System.Drawing.Color.LightGray;
            reference.IsVisibleInLegend = false;
            reference.Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(0, 0));
            reference.Points.Add(new System.Windows.Forms.DataVisualization.Charting.DataPoint(1023, 1023));
            this.chartPanelGammaPlot.Series.Add(reference);

            foreach (String item in this.checkedListBoxPanelGammaPlot.CheckedItems)
            {
                // A string comparison here is by value, so a checked name matches the selection
                // even as a separate string instance.
                String checkedItem = (String)this.comboBoxPanelGammas.SelectedItem;

                String cgfileCoreName = item.Replace(FileNameBldr.PrefixGamma(), "");

                // The correction's gamma subfolder is appended to the display folder for each
                // channel path.
                String pathToR = PathFileBldr.GammaPathFileFromCore(this.__displayFolder + PathBldr.GammaSubfolderPath(this.__correction), cgfileCoreName, ColorChannel.RED);
                String pathToG = PathFileBldr.GammaPathFileFromCore(this.__displayFolder + PathBldr.GammaSubfolderPath(this.__correction), cgfileCoreName, ColorChannel.GREEN);
                String pathToB = PathFileBldr.GammaPathFileFromCore(this.__displayFolder + PathBldr.GammaSubfolderPath(this.__correction), cgfileCoreName, ColorChannel.BLUE);

                // A curve missing any channel file is skipped silently.
                if (File.Exists(pathToR) &&
                    File.Exists(pathToG) &&
                    File.Exists(pathToB))
                {
                    GCLUTUtils.PopulateGlobalGCLUTMemFromFile(pathToR, pathToG, pathToB, valsR, valsG, valsB);
                    this.PlotChannelFromLUT(valsR, null, item.ToString() + " - R", (checkedItem == item), System.Drawing.Color.Red);
                    this.PlotChannelFromLUT(valsG, null, item.ToString() + " - G", (checkedItem == item), System.Drawing.Color.LimeGreen);
                    this.PlotChannelFromLUT(valsB, null, item.ToString() + " - B", (checkedItem == item), System.Drawing.Color.DodgerBlue);
                }
                else
                {

                    // Unable to find the gamma file, perhaps they deleted it.
                }
            }
        }


        /// <summary>
        /// This method clears the plot and fills the plot with the gammas 
        /// from checkedlistbox.
        /// </summary>
        void UpdatePanelGammaPlot()
        {
            // Removes every series, including the designer's Series1, so only the series added
            // below are shown.
            this.chartPanelGammaPlot.Series.Clear();

            // The category is recomputed on each call from the current correction and display
            // folder.
            if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                this.AddAssumedGammasIntoPlot();
            }
            else if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                this.AddCorrectionGammasIntoPlot();
            }
            else
            {
                System.Diagnostics.Debug.Assert(false, "PanelGcControl_V1::UpdatePanelGammaPlot() : Unexpected Correction");
            }
            //At the end of foreach loop chart is updated once off refresh
            this.chartPanelGammaPlot.Refresh();
        }

        /// <summary>
        /// Update the items in this.checkedListBoxPanelGammaPlot to reflect the item which is selected in this.comboBoxPanelGammas
        /// </summary>
        void UpdatePanelGammaPlotCheckedListBoxCheckedItems()
        {
            // Both branches do the same thing: uncheck every item, then check the one at
            // comboBoxPanelGammas' index. Because the lists share one order, that index names the
            // same curve.
            if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                // Checking that the value lies between the rows counted in the chart gamma.
                // Over a copy: unchecking changes CheckedIndices (which Mono enumerates live).
                foreach (int checkedItem in new System.Collections.ArrayList(this.checkedListBoxPanelGammaPlot.CheckedIndices))
                {
                    this.checkedListBoxPanelGammaPlot.SetItemChecked(checkedItem, false);
                }
                // A selection of -1, or one past the end of the checked list, leaves nothing
                // checked.
                int selectedIndex = this.comboBoxPanelGammas.SelectedIndex;
                if (selectedIndex < this.checkedListBoxPanelGammaPlot.Items.Count && selectedIndex >= 0)
                {
                    this.checkedListBoxPanelGammaPlot.SetItemChecked(selectedIndex, true);
                }
            }
            else if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                // ideally just one item, but to be safe if there are many uncheck everything.
                foreach (int checkedItem in new System.Collections.ArrayList(this.checkedListBoxPanelGammaPlot.CheckedIndices))
                {
                    // The indices come from CheckedIndices, so this guard keeps any negative value
                    // away from SetItemChecked.
                    if (checkedItem >= 0)
                    {
                        this.checkedListBoxPanelGammaPlot.SetItemChecked(checkedItem, false);
                    }
                }

                // Checking that the value lies between the rows counted in the chart gamma.
                int selectedIndex = this.comboBoxPanelGammas.SelectedIndex;
                if (selectedIndex < this.checkedListBoxPanelGammaPlot.Items.Count && selectedIndex >= 0)
                {
                    this.checkedListBoxPanelGammaPlot.SetItemChecked(selectedIndex, true);
                }
            }
            else
            {
                System.Diagnostics.Debug.Assert(false, "PanelGcControl_V1::UpdatePanelGammaPlotCheckedListBoxCheckedItems() : Unexpected Correction");
            }
        }


        /// <summary>
        /// The chart is redrawn from whatever items are checked when the mouse is released, so the
        /// user can compare extra curves with the selected one.
        /// </summary>
        void checkedListBoxPanelGammaPlot_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UpdatePanelGammaPlot();
        }

        /// <summary>
        /// Restores the checked list to just the selected curve and redraws.
        /// </summary>
        void buttonResetSelectedPanelGammaPlot_Click(object sender, EventArgs e)
        {
            UpdatePanelGammaPlotCheckedListBoxCheckedItems();
            UpdatePanelGammaPlot();
        }

        /// <summary>
        /// Contains necessary logic to dismiss freedraw view and refreshing the UI with the panel gamma extensions result from the freedraw gamma creation.
        /// </summary>
        void ExitFreedrawMode()
        {
            // Runs as the freedraw form's exit callback and from EngageCorrection. It re-enables
            // the controls, reloads the list for the category, selects the most recently saved
            // curve, hides the form and pushes the panel gamma.
            this.checkedListBoxPanelGammaPlot.Enabled = true;
            this.buttonResetSelectedPanelGammaPlot.Enabled = true;
            this.comboBoxPanelGammas.Enabled = true;
            this.comboBoxTogglePanelGammas.Enabled = true;
            // The toggle button comes back only if the toggle combo still has a selection.
            if (this.comboBoxTogglePanelGammas.SelectedIndex != -1)
            {
                this.buttonToggleGamma.Enabled = true;
            }
            // This redraw comes before the lists are rebuilt; the selection set below runs the
            // combo handler, which redraws again.
            this.UpdatePanelGammaPlotCheckedListBoxCheckedItems();
            this.UpdatePanelGammaPlot();
            this.flatButtonCreateFreedraw.Enabled = true;
            this.__inFreedrawMode = false;

            // Assumed category: newly saved extension files are picked up and the stored pick is
            // restored.
            if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                // Refresh the combo box items
                this.AddNewExtensions();
            }
            else if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                // Refresh the combo box items with anything new made
                this.RefreshListBoxesGammasWithCorrectionPanelGammas();

                // Get the current picked correction PGC so we can select it in the UI
                Intent intentGetUserPickCorrectionGCItem = new Intent();
                // Correction category: the backend's stored correction curve and its index are
                // read after the list refresh, so the index matches the new list.
                intentGetUserPickCorrectionGCItem.Action = "GET_USERPICK_CORRECTION_PGC";
                intentGetUserPickCorrectionGCItem.Run();
                object item = intentGetUserPickCorrectionGCItem.GetData("item");
                // The index is unboxed directly and then used as the combo selection.
                int selectedIndex = (int)intentGetUserPickCorrectionGCItem.GetData("index");

                // this will cause the list to be 'updated' with the current selected correction PGC item
                this.comboBoxPanelGammas.SelectedIndex = selectedIndex;
            }

            // Select most recently created panel gamma. This code block must come last because it makes the freedraw UI go invisible.
            // The previous code while invisible also updates the UI. And is a waste of time.
            if (null != this.__freedrawForm && !this.__freedrawForm.IsDisposed)
            {
                // A null name means nothing was saved in the dialog; otherwise the curve is found
                // by its exact text.
                if (null != this.__freedrawForm.GetMostRecentSavedCurveName())
                {
                    int index = this.comboBoxPanelGammas.FindStringExact(this.__freedrawForm.GetMostRecentSavedCurveName());
                    if (-1 != index)
                    {
                        this.comboBoxPanelGammas.SelectedIndex = index;
                        this.SetUserPickedPanelGamma(this.comboBoxPanelGammas.SelectedItem, this.comboBoxPanelGammas.SelectedIndex);
                    }
                }

                // The form is hidden, not disposed, so its saved curve name stays readable later.
                this.__freedrawForm.Hide();
            }
            // Pushes whatever panel gamma is selected after all of the above.
            this.UpdateRegisters();
        }

        /// <summary>
        /// Locks the panel gamma controls, marks freedraw mode and opens a new modal freedraw form
        /// for the selected curve; ExitFreedrawMode undoes the lock through the callback.
        /// </summary>
        void buttonCreateFreedraw_Click(object sender, EventArgs e)
        {
            this.flatButtonCreateFreedraw.Enabled = false;
            this.checkedListBoxPanelGammaPlot.Enabled = false;
            this.buttonResetSelectedPanelGammaPlot.Enabled = false;
            this.comboBoxPanelGammas.Enabled = false;
            this.comboBoxTogglePanelGammas.Enabled = false;
            this.buttonToggleGamma.Enabled = false;
            // Folder watcher handlers ignore events while this is true.
            this.__inFreedrawMode = true;

            // callBackForExitPGCFreedraw doesnt execute within the contents of the following form.
            // instead, callBackForExitPGCFreedraw executes only when the following form closes.
            // This is the reason why 'this.AddNewExtensions();' is not called immediately after.
            // instead must get called inside callBackForExitPGCFreedraw
            // Here, we send correction information because we want to restrict the user from creating an extension with a reserved name
            // Note that the __correction is the same data passed along here. __correction is a member that is synchronized via listening
            // to the notification of CORRECTION_CHANGED.
            bool configurationHasPanelGammasAbilityOnly = false;
            // The form receives true only in the correction category and false in the assumed
            // category.
            if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                configurationHasPanelGammasAbilityOnly = false;
            }
            else if (CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                configurationHasPanelGammasAbilityOnly = true;
            }
            else
            {
                System.Diagnostics.Debug.Assert(false, "PanelGcControl_V1::buttonCreateFreedraw_Click() : Unexpected Correction");
            }
            // The form calls this delegate when it is done, which runs ExitFreedrawMode.
            ExitPanelGcFreedrawCallbackType callBackForExitPGCFreedraw = new ExitPanelGcFreedrawCallbackType(ExitFreedrawMode);
            // A new form is created on every click; the reference to the previous one is replaced.
            this.__freedrawForm = new PanelGcRGBToneAdjustmentFreedrawForm(
                this.comboBoxPanelGammas.SelectedItem,
                configurationHasPanelGammasAbilityOnly,
                this.__displayFolder,
                this.__extensionsFolder,
                this.__correctionFolder,
                callBackForExitPGCFreedraw,
                this.__LUT_SIZE);
            // Blocks here until the form is hidden or closed.
            this.__freedrawForm.ShowDialog();
            // The form is only hidden when closed. Hiding ends the dialog, but Mono gives the
            // window back the input ShowDialog took only when a dialog really closes.
            this.FindForm().Enabled = true;
        }

        /// <summary>
        /// Refreshes the assumed list when the extensions watcher reports a change, but only while
        /// the page is active, not in freedraw mode, and in the assumed category.
        /// </summary>
        void fileSystemWatcherExtensionsFolder_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (this.__viewIsActive &&
                !this.__inFreedrawMode &&
                CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                AddNewExtensions();
            }
        }

        /// <summary>
        /// Same conditions as the Changed handler, for newly created entries.
        /// </summary>
        void fileSystemWatcherExtensionsFolder_Created(object sender, System.IO.FileSystemEventArgs e)
        {
            if (this.__viewIsActive &&
                !this.__inFreedrawMode &&
                CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                AddNewExtensions();
            }
        }

        /// <summary>
        /// Refreshes the correction curve list on folder changes while the page is active, outside
        /// freedraw, and only in the correction category.
        /// </summary>
        void fileSystemWatcherCorrectionsFolder_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            if (this.__viewIsActive &&
                !this.__inFreedrawMode &&
                CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled == GCLUTUtils.GetCorrectionsModeCategory(__correction, __displayFolder))
            {
                RefreshListBoxesGammasWithCorrectionPanelGammas();
            }
        }

        /// <summary>
        /// Called when the user selects a radio button to change the bit depth.
        /// </summary>
        void HandleGcRoundingChange()
        {
            // Checked 8-bit maps to ROUND_10_BITS_TO_8_BITS, anything else to 10-bit. The new
            // rounding is recorded, sent and pushed at once.
            QDCMTYPES.GC_ROUNDING gcRounding = (radioButton8bit.Checked ? QDCMTYPES.GC_ROUNDING.ROUND_10_BITS_TO_8_BITS : QDCMTYPES.GC_ROUNDING.GC_ROUNDING_10bit);

            this.__gcRounding = gcRounding;
            this.SetGCRounding(gcRounding);
            this.UpdateRegisters();
        }

        /// <summary>
        /// Only the 8-bit button has a handler; choosing 10-bit unchecks 8-bit, which raises this
        /// handler too, so one handler covers both buttons.
        /// </summary>
        void radioButton8bit_CheckedChanged(object sender, EventArgs e)
        {
            this.HandleGcRoundingChange();
        }

        /// <summary>
        /// Writes a panelgamma element holding the correction name and the texts of the two
        /// selected curves. An empty string stands for no selection, and LoadSetting looks curves
        /// up by text, so a change in list order does not break restoring.
        /// </summary>
        private void SaveSettingPanelGamma(XElement xnode)
        {
            // check data
            if (null == xnode)
            {
                LOG.Error("Panel GC", "Error. Failed to save settings.");
                return;
            }

            // create xml elements, set their values
            XElement panelgamma = new XElement("panelgamma");

            // A selection of -1 is saved as an empty string.
            int selectedIndex = this.comboBoxPanelGammas.SelectedIndex;
            String selectedItemText;
            if (-1 < selectedIndex)
            {
                selectedItemText = this.comboBoxPanelGammas.SelectedItem.ToString();
            }
            else
            {
                selectedItemText = "";
            }
            int selectedToggleIndex = this.comboBoxTogglePanelGammas.SelectedIndex;
            String selectedToggleItemText;
            if (-1 < selectedToggleIndex)
            {
                selectedToggleItemText = this.comboBoxTogglePanelGammas.SelectedItem.ToString();
            }
            else
            {
                selectedToggleItemText = "";
            }

            // SaveItem comes from the statically imported WorkflowViewSettings; each call adds one
            // named value under panelgamma.
            SaveItem(panelgamma, "correction", this.__correction.ToString());
            SaveItem(panelgamma, "listBoxGammasSelectedItem", selectedItemText);
            SaveItem(panelgamma, "listBoxToggleGammasSelectedItem", selectedToggleItemText);

            // add buttons xml element to settings xml element
            xnode.Add(panelgamma);
        }


        /// <summary>
        /// Fills the content gamma combo with four fixed entries, finds the two indices it needs by
        /// text, shows or hides the dither checkbox, then derives the values from the correction
        /// and pushes them once.
        /// </summary>
        void InitializeContentGamma()
        {
            this.comboBoxContentGammas.Items.Clear();
            this.comboBoxContentGammas.Items.Add(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR));
            this.comboBoxContentGammas.Items.Add(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_REC_709));
            this.comboBoxContentGammas.Items.Add(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_PC_INTERNET));
            this.comboBoxContentGammas.Items.Add(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_2P2));

            // With the order above, the PC_INTERNET entry is index 2 and the Linear entry is index
            // 0, given that the four display texts differ.
            this.__comboCorrectionContentGammaIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_PC_INTERNET).ToString());
            this.__userPickContentGammaIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR).ToString());

            this.__hasContentDitherEnable = HasContentDitherEnable();
            trackBarContentDitherStrength.Enabled = true;
            labelContentDitherValue.Enabled = true;
            checkBoxContentDitherEnable.Visible = this.__hasContentDitherEnable;

            // Inside the transaction, checking the box only enables the track bar and label;
            // nothing is sent yet.
            this.StartControlSettingTransaction();

            // Unconditional set. CheckBox is shown, or not, depending on whether the driver reports support for Dither beforehand
            checkBoxContentDitherEnable.Checked = true;

            this.EndControlSettingTransaction();

            // The correction-based values are set first, and the single push follows.
            this.SetAdjustmentsContentGamma();
            this.SetAdjustmentsContentDither();
            this.UpdateRegistersContentGamma();
        }
        /// <summary>
        /// Asks the correction which content gamma to pick for the current pick and the PC_INTERNET
        /// entry, then selects it, or Linear when it is not in the list. Example: a lookup result
        /// of REC_709 selects index 1.
        /// </summary>
        void SetAdjustmentsContentGamma()
        {
            int foundMatchIndex;

            // Both indices must be valid for the four entries added in InitializeContentGamma.
            UserPickGamma pickedTargetPanelGamma = ((ItemUserPickGamma)this.comboBoxContentGammas.Items[this.__userPickContentGammaIndex]).GetUserPickGamma();
            UserPickGamma pickedCorrectionContentGamma = ((ItemUserPickGamma)this.comboBoxContentGammas.Items[this.__comboCorrectionContentGammaIndex]).GetUserPickGamma();
            UserPickGamma matchGamma = FunctionProvider_GetInverseUserPickGammaForCorrection.GetInverseUserPickGammaForCorrection(__correction, __displayFolder, pickedTargetPanelGamma, pickedCorrectionContentGamma);

            foundMatchIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(matchGamma).ToString());

            // The handler skips its own index update during the transaction, so
            // __userPickContentGammaIndex is set directly below.
            this.StartControlSettingTransaction();

            if (-1 != foundMatchIndex)
            {
                this.__userPickContentGammaIndex = foundMatchIndex;
            }
            else
            {
                this.__userPickContentGammaIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR).ToString());
            }
            // No device write happens here; callers push afterwards with
            // UpdateRegistersContentGamma.
            this.comboBoxContentGammas.SelectedIndex = this.__userPickContentGammaIndex;

            this.EndControlSettingTransaction();
        }
        private void EngageCorrectionContentGamma()
        {
            this.SetAdjustmentsContentGamma();
        }

        /// <summary>
        /// Reads the device's content gamma, dither strength and enable state into the controls
        /// inside a transaction, so nothing is sent back.
        /// </summary>
        private void SyncContentGammaControlSettings()
        {
            this.StartControlSettingTransaction();

            Intent intentGetContentGamma = new Intent("GET_CONTENT_GAMMA");
            intentGetContentGamma.Run();

            #region Update this.__userPickContentGammaIndex
            String intentGetContentGammaData_gamma = intentGetContentGamma.GetData("gamma") as String;

            UserPickGamma matchTargetPanelGamma = UserPickGamma.USER_PICK_GAMMA_LINEAR;

            int foundMatchIndex;
            // These four strings must match the ones UpdateRegistersContentGamma sends; any other
            // string leaves Linear selected.
            switch (intentGetContentGammaData_gamma)
            {
                case "Linear":
                    matchTargetPanelGamma = UserPickGamma.USER_PICK_GAMMA_LINEAR;
                    break;
                case "HDTV REC709":
                    matchTargetPanelGamma = UserPickGamma.USER_PICK_GAMMA_REC_709;
                    break;
                case "PC / Internet (sRGB)":
                    matchTargetPanelGamma = UserPickGamma.USER_PICK_GAMMA_PC_INTERNET;
                    break;
                case "SDTV REC601 (Gamma 2.2)":
                    matchTargetPanelGamma = UserPickGamma.USER_PICK_GAMMA_2P2;
                    break;
                default:
                    DBG.Assert(false, "PanelGcControl_V1::SyncContentGammaControlSettings: Missing code to handle content gamma type string");
                    break;
            }

            // Falls back to the Linear entry if the mapped gamma is not in the combo.
            foundMatchIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(matchTargetPanelGamma).ToString());
            if (-1 != foundMatchIndex)
            {
                this.__userPickContentGammaIndex = foundMatchIndex;
            }
            else
            {
                this.__userPickContentGammaIndex = this.comboBoxContentGammas.FindStringExact(new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR).ToString());
            }
            this.comboBoxContentGammas.SelectedIndex = this.__userPickContentGammaIndex;
            #endregion

            // The strength must lie within the track bar's 0–15 range, or assigning Value throws.
            this.trackBarContentDitherStrength.Value = (int)intentGetContentGamma.GetData("igc_dither_strength");
            this.checkBoxContentDitherEnable.Checked = (bool)intentGetContentGamma.GetData("enable_igc_dither");

            this.EndControlSettingTransaction();
        }
        /// <summary>
        /// Sends the selected content gamma as a driver string together with the dither strength
        /// and enable flag, then announces the change with APPLY_IGC_TONE_ADJUSTMENT.
        /// </summary>
        private void UpdateRegistersContentGamma()
        {
            ItemUserPickGamma item = this.comboBoxContentGammas.SelectedItem as ItemUserPickGamma;
            // With no selection, Linear is sent.
            if (null == item)
            {
                item = new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_LINEAR);
            }
            UserPickGamma userPickUserPickGammaType = item.GetUserPickGamma();

            // The default is incase the current code does not understand the userPick gamma assigned to this.comboBoxContentGammas.SelectedItem as ItemUserPickGamma
            // Here, the string that will get sent to the driver will represent linear.
            String igcGammaType = "Linear";
            // This enum-to-string table must stay in step with the string-to-enum switch in
            // SyncContentGammaControlSettings.
            switch (userPickUserPickGammaType)
            {
                case UserPickGamma.USER_PICK_GAMMA_LINEAR:
                    igcGammaType = "Linear";
                    break;
                case UserPickGamma.USER_PICK_GAMMA_REC_709:
                    igcGammaType = "HDTV REC709";
                    break;
                case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
                    igcGammaType = "PC / Internet (sRGB)";
                    break;
                case UserPickGamma.USER_PICK_GAMMA_2P2:
                    igcGammaType = "SDTV REC601 (Gamma 2.2)";
                    break;
                default:
                    DBG.Assert(false, "PanelGcControl_V1::UpdateRegisterContentGamma: Missing code to handle content gamma enum");
                    break;
            }
            // All three values are sent together, so a change to any one control resends the whole
            // content gamma state.
            Intent intentSetContentGamma = new Intent("SET_CONTENT_GAMMA");
            intentSetContentGamma.SetData("gamma", igcGammaType);
            intentSetContentGamma.SetData("igc_dither_strength", this.trackBarContentDitherStrength.Value);
            intentSetContentGamma.SetData("enable_igc_dither", this.checkBoxContentDitherEnable.Checked);
            intentSetContentGamma.Run();

            // Now trigger a notification which tells the device that new gamma information is available
            Notification applyIgcToneAdjustmentNotification = new Notification("APPLY_IGC_TONE_ADJUSTMENT");
            // Sent after SET_CONTENT_GAMMA so the new values are already stored when the
            // notification goes out.
            applyIgcToneAdjustmentNotification.Send();
        }
        /// <summary>
        /// Sends explicit red, green and blue tables with the dither settings through SET_IGC,
        /// followed by the same apply notification as UpdateRegistersContentGamma.
        /// </summary>
        private void UploadGlobalIGCLUTFromArray(UInt16[] valsR, UInt16[] valsG, UInt16[] valsB, int ditherStrength, bool ditherEnable)
        {
            Intent intentPushIgcLut = new Intent();
            intentPushIgcLut.Action = "SET_IGC";
            intentPushIgcLut.SetData("red", valsR);
            intentPushIgcLut.SetData("green", valsG);
            intentPushIgcLut.SetData("blue", valsB);
            intentPushIgcLut.SetData("igc_dither_strength", ditherStrength);
            intentPushIgcLut.SetData("enable_igc_dither", ditherEnable);
            intentPushIgcLut.Run();

            Notification applyIgcToneAdjustmentNotification = new Notification("APPLY_IGC_TONE_ADJUSTMENT");
            applyIgcToneAdjustmentNotification.Send();
        }
        /// <summary>
        /// During a transaction neither the stored index nor the device changes; the code making
        /// the change sets the index itself.
        /// </summary>
        private void comboBoxContentGammas_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // if we are in a control setting transaction, we might not want to update the register just yet
            // e.g. add items into combo box, when the selection changes correction model, we are in a control setting transaction
            // at the end of the transaction we will update the register.
            if (!IsControlSettingTransactionInProgress())
            {
                // The user's pick becomes the current index before the push.
                this.__userPickContentGammaIndex = this.comboBoxContentGammas.SelectedIndex;
                this.UpdateRegistersContentGamma();
            }
        }

        bool HasContentDitherEnable()
        {
            return this.__hasContentDitherEnable;
        }

        /// <summary>
        /// Loads the correction's content dither configuration into the track bar, label and
        /// checkbox inside a transaction. When the correction has none, the controls keep their
        /// current values and an error is logged.
        /// </summary>
        private void SetAdjustmentsContentDither()
        {
            this.StartControlSettingTransaction();

            {
                IGC_DITHERCONFIG ditherConfigForCorrection = FunctionProvider_GetIGCDitherConfigForCorrection.GetIGCDitherConfigForCorrection(this.__correction, this.__displayFolder);
                // A null configuration means the correction supplied no content dither settings.
                if (null == ditherConfigForCorrection)
                {
                    Talvavan.RALDALIN.Tools.Framework.LOG.Error("Panel GC", "Error. Failed to load Content Dither settings.");
                }
                else
                {
                    // The strength must fall within the 0–15 track bar range, or the assignment
                    // throws.
                    this.trackBarContentDitherStrength.Value = (int)ditherConfigForCorrection.strength;
                    // Set explicitly because ValueChanged does not fire when the value is
                    // unchanged, which would leave a stale label.
                    labelContentDitherValue.Text = this.trackBarContentDitherStrength.Value.ToString();
                    this.checkBoxContentDitherEnable.Checked = ditherConfigForCorrection.enable;
                }
            }

            this.EndControlSettingTransaction();
        }
        private void EngageCorrectionContentDither()
        {
            this.SetAdjustmentsContentDither();
        }

        /// <summary>
        /// The value label follows the track bar even during transactions; only the device push
        /// waits for them to end.
        /// </summary>
        private void trackBarContentDitherStrength_ValueChanged(object sender, System.EventArgs e)
        {
            int ditherValue = this.trackBarContentDitherStrength.Value;
            // Example: moving the bar to 7 shows "7" right away.
            this.labelContentDitherValue.Text = ditherValue.ToString();
            
            if (!IsControlSettingTransactionInProgress())
            {
                this.UpdateRegistersContentGamma();
            }
        }

        /// <summary>
        /// The strength controls are enabled only while content dither is on; the push is skipped
        /// inside transactions.
        /// </summary>
        private void checkBoxContentDitherEnable_CheckChanged(object sender, System.EventArgs e)
        {
            Boolean ditherIsEnabled = this.checkBoxContentDitherEnable.Checked;
            this.trackBarContentDitherStrength.Enabled = ditherIsEnabled;
            this.labelContentDitherValue.Enabled = ditherIsEnabled;

            if (!IsControlSettingTransactionInProgress())
            {
                this.UpdateRegistersContentGamma();
            }
        }

        /// <summary>
        /// Writes a contentgamma element with the selected text, the strength and the enable flag;
        /// LoadSetting reads them back with int.Parse and bool.Parse, so the stored forms must suit
        /// those parsers.
        /// </summary>
        private void SaveSettingContentGamma(XElement xnode)
        {
            // check data
            if (null == xnode)
            {
                LOG.Error("Panel GC", "Error. Failed to save Content Gamma settings.");
                return;
            }

            // create xml elements, set their values
            XElement contentgamma = new XElement("contentgamma");


            int comboBoxContentGammasSelectedIndex = this.comboBoxContentGammas.SelectedIndex;
            String selectedItemText;
            if (-1 < comboBoxContentGammasSelectedIndex)
            {
                selectedItemText = this.comboBoxContentGammas.SelectedItem.ToString();
            }
            else
            {
                selectedItemText = "";
            }
            // Saved as raw values; SaveItem's overloads store the int and the bool.
            int trackBarContentDitherStrengthValue = this.trackBarContentDitherStrength.Value;
            Boolean checkBoxContentDitherEnable = this.checkBoxContentDitherEnable.Checked;

            SaveItem(contentgamma, "comboBoxContentGammasSelectedItem", selectedItemText);
            SaveItem(contentgamma, "trackBarContentDitherStrengthValue", trackBarContentDitherStrengthValue);
            SaveItem(contentgamma, "checkBoxContentDitherEnable", checkBoxContentDitherEnable);

            // add buttons xml element to settings xml element
            xnode.Add(contentgamma);
        }

        /// <summary>
        /// Builds the matrix editors and strength and mode items once, resets the page to dither
        /// off, then loads the correction's configuration and pushes it.
        /// </summary>
        void InitializePanelDither()
        {
            // A one-shot flag: clearing it before building means a later connect skips the build.
            // It must be true on the first call, or the editor list stays null.
            if (GlobalDefinitions.loadMatrix)
            {
                GlobalDefinitions.loadMatrix = false;

                __panelDitherMatrixNumericUpDowns = new List<NumericUpDown>();
                // Creates 16 editors in row-major order and places each at its grid cell, so list
                // index = row × 4 + col; row 1, column 2 is index 6.
                for (int row = 0; row < tableLayoutPanelDitherMatrix.RowCount; ++row)
                {
                    for (int col = 0; col < tableLayoutPanelDitherMatrix.ColumnCount; ++col)
                    {
                        NumericUpDown n = new NumericUpDown();
                        __panelDitherMatrixNumericUpDowns.Add(n);
                        // Each NumericUpDown keeps its default range of 0–100, so matrix values
                        // outside it cannot be assigned.
                        n.CreateControl();
                        n.Visible = true;
                        n.TextAlign = HorizontalAlignment.Center;
                        n.Parent = this.tableLayoutPanelDitherMatrix;
                        // Every element change calls UpdateRegistersPanelDither, which is skipped
                        // during transactions.
                        n.ValueChanged += new EventHandler(HandlePanelDitherMatrixElement_ValueChanged);
                        this.tableLayoutPanelDitherMatrix.SetColumn(n, col);
                        this.tableLayoutPanelDitherMatrix.SetRow(n, row);
                    }
                }

                // The order Off, Low, Mid, High gives indices 0 to 3, the mapping
                // PanelDitherStrengthValueFromListBoxIndex uses.
                comboBoxPanelDitherRedStrength.Items.Clear();
                comboBoxPanelDitherRedStrength.Items.Add("Off");
                comboBoxPanelDitherRedStrength.Items.Add("Low");
                comboBoxPanelDitherRedStrength.Items.Add("Mid");
                comboBoxPanelDitherRedStrength.Items.Add("High");

                comboBoxPanelDitherGreenStrength.Items.Clear();
                comboBoxPanelDitherGreenStrength.Items.Add("Off");
                comboBoxPanelDitherGreenStrength.Items.Add("Low");
                comboBoxPanelDitherGreenStrength.Items.Add("Mid");
                comboBoxPanelDitherGreenStrength.Items.Add("High");

                comboBoxPanelDitherBlueStrength.Items.Clear();
                comboBoxPanelDitherBlueStrength.Items.Add("Off");
                comboBoxPanelDitherBlueStrength.Items.Add("Low");
                comboBoxPanelDitherBlueStrength.Items.Add("Mid");
                comboBoxPanelDitherBlueStrength.Items.Add("High");

                // Mode items "0" and "1"; UPDATE_DITHER sends temporal_enable 0 only when the text
                // is "0".
                comboBoxPanelDitherMode.Items.Clear();
                comboBoxPanelDitherMode.Items.Add("0");
                comboBoxPanelDitherMode.Items.Add("1");
            }

            // The luma/interleave panel stays hidden; EnablePanelDitherControls still tracks its
            // enabled state.
            this.panelDitherLumaMode.Visible = false;

            // If the box was checked, this runs its handler outside a transaction, which blanks
            // the controls and sends the disable; if it was already unchecked nothing fires.
            checkBoxPanelDitherEnable.Checked = false;
            EnablePanelDitherControls(false);

            // Loads the correction's configuration, including its enable flag, then pushes it.
            SetDefaultAdjustmentsPanelDither(false);
            UpdateRegistersPanelDither();
        }
        /// <summary>
        /// Loads the correction's dither configuration, then within a transaction sets the default
        /// matrix and the luma/interleave choice, which replaces the choice loaded from the
        /// correction. Pass true to keep the enable checkbox as the user set it.
        /// </summary>
        void SetDefaultAdjustmentsPanelDither(bool preserveEnableState)
        {
            // Opens and closes its own transaction, so it is called before the one below begins.
            UpdatePanelDitherFromCorrection(__correction, __displayFolder, preserveEnableState);

            this.StartControlSettingTransaction();

            #region 4x4 Dither Matrix Setting
            {
                Intent intentGetDefault4x4DitherMatrixElements = new Intent();
                intentGetDefault4x4DitherMatrixElements.Action = "GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS";
                intentGetDefault4x4DitherMatrixElements.Run();

                // The element count must equal the 16 editors, which the next line asserts.
                List<UInt32> matrix = intentGetDefault4x4DitherMatrixElements.GetData("elements") as List<UInt32>;
                System.Diagnostics.Debug.Assert(matrix.Count == this.__panelDitherMatrixNumericUpDowns.Count);
                for (int i = 0; i < matrix.Count; ++i)
                {
                    decimal convertedElement = (decimal)(matrix[i]);
                    // Each assignment raises ValueChanged; UpdateRegistersPanelDither returns at
                    // once because the transaction is open.
                    this.__panelDitherMatrixNumericUpDowns[i].Value = convertedElement;
                }

                // Luma is the default only on devices that report luma support.
                if (this.__hasPanelDitherLumaMode)
                {
                    this.optionButtonLuma.Checked = true;
                }
                else
                {
                    this.optionButtonInterleave.Checked = true;
                }
            }
            #endregion

            this.EndControlSettingTransaction();
        }

        /// <summary>
        /// Sets the panel dither strengths, mode and luma choice (and, unless preserveEnableState,
        /// the enable box) to the configuration the correction was calibrated with. Nothing is
        /// pushed here. False when the correction has no configuration.
        /// </summary>
        bool UpdatePanelDitherFromCorrection(Correction correction, string displayFolder, bool preserveEnableState)
        {
            // DITHERUtils reads the configuration stored for this correction under the display
            // folder.
            DITHERCONFIG ditherConfig = DITHERUtils.GetPanelDitherConfigFromCorrection(correction, displayFolder);
            if (null == ditherConfig)
            {
                LOG.Error("Panel GC", "Error. Failed to load Panel Dither settings.");
                return false;
            }

            // The assignments below raise the control handlers; the transaction keeps them from
            // pushing.
            this.StartControlSettingTransaction();
            // When the enable state is kept, the controls' enabled state is also left as it is.
            if (!preserveEnableState)
            {
                this.checkBoxPanelDitherEnable.Checked = ditherConfig.enable;
                this.EnablePanelDitherControls(ditherConfig.enable);
            }
            // Strength values map back to indices 3 (High) down to 0 (Off); any other value
            // selects Off.
            this.comboBoxPanelDitherRedStrength.SelectedIndex = (int)this.PanelDitherListBoxIndexFromStrengthValue(ditherConfig.redStrength);
            this.comboBoxPanelDitherGreenStrength.SelectedIndex = (int)this.PanelDitherListBoxIndexFromStrengthValue(ditherConfig.greenStrength);
            this.comboBoxPanelDitherBlueStrength.SelectedIndex = (int)this.PanelDitherListBoxIndexFromStrengthValue(ditherConfig.blueStrength);
            // The mode items are "0" and "1"; any temporal enable other than 0 selects "1".
            this.comboBoxPanelDitherMode.SelectedIndex = (0 != ditherConfig.temporalEnable) ? 1 : 0;
            // Without luma support the option buttons are left as they are.
            if (this.__hasPanelDitherLumaMode)
            {
                this.optionButtonLuma.Checked = (DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED == ditherConfig.ditherMode);
                this.optionButtonInterleave.Checked = !this.optionButtonLuma.Checked;
            }
            this.EndControlSettingTransaction();
            return true;
        }

        /// <summary>
        /// Pushes the panel dither page to the device: a disabled page sends only the disable, an
        /// enabled one the strengths, mode (temporal enable), matrix and luma/interleave choice.
        /// Nothing is sent while a control setting transaction is open.
        /// </summary>
        void UpdateRegistersPanelDither()
        {
            // Returning here lets code set many dither controls and send a single update at the
            // end.
            if (IsControlSettingTransactionInProgress())
            {
                return;
            }

            Intent intent = new Intent();
            // A disabled page sends only ENABLE_DITHER_HW with false; none of the other values are
            // sent.
            if (!this.checkBoxPanelDitherEnable.Checked)
            {
                intent.Action = "ENABLE_DITHER_HW";
                intent.SetData("enable", false);
            }
            else
            {
                intent.Action = "UPDATE_DITHER";
                intent.SetData("enable", true);
                // A combo with no selection has index -1, which as uint is 4294967295; that hits
                // the default case and sends STRENGTH_OFF.
                intent.SetData("red", this.PanelDitherStrengthValueFromListBoxIndex((uint)this.comboBoxPanelDitherRedStrength.SelectedIndex));
                intent.SetData("green", this.PanelDitherStrengthValueFromListBoxIndex((uint)this.comboBoxPanelDitherGreenStrength.SelectedIndex));
                intent.SetData("blue", this.PanelDitherStrengthValueFromListBoxIndex((uint)this.comboBoxPanelDitherBlueStrength.SelectedIndex));
                // Any text other than "0", including an empty one when nothing is selected, sends
                // 1.
                intent.SetData("temporal_enable", (this.comboBoxPanelDitherMode.Text != "0") ? 1u : 0u);
                intent.SetData("matrix", this.PanelDitherGetArrayOfMatrixElementsFromMatrixNumericUpDowns());
                // Enhanced mode is sent only when the device supports luma and Luma is chosen;
                // otherwise normal mode.
                intent.SetData("dither_mode", (this.__hasPanelDitherLumaMode && this.optionButtonLuma.Checked) ? DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED
                                                                                                            : DITHER_MODE.DYNAMIC_DITHER_NORMAL);
            }
            intent.Run();
            // A failure is only logged; the controls keep their values.
            if (intent.Status == IntentStatus.Error)
            {
                LOG.Error("Panel GC", "Error. Failed to update Panel Dither.");
            }
        }

        /// <summary>
        /// Enables or disables every panel dither control except the enable checkbox itself.
        /// </summary>
        void EnablePanelDitherControls(bool enable)
        {
            this.comboBoxPanelDitherRedStrength.Enabled = enable;
            this.comboBoxPanelDitherGreenStrength.Enabled = enable;
            this.comboBoxPanelDitherBlueStrength.Enabled = enable;
            this.comboBoxPanelDitherMode.Enabled = enable;
            this.labelPanelDitherRedStrength.Enabled = enable;
            this.labelPanelDitherGreenStrength.Enabled = enable;
            this.labelPanelDitherBlueStrength.Enabled = enable;
            this.labelPanelDitherMode.Enabled = enable;
            this.buttonPanelDitherReset.Enabled = enable;
            this.tableLayoutPanelDitherMatrix.Enabled = enable;
            // The luma panel stays disabled on devices without luma support, whatever enable says.
            this.panelDitherLumaMode.Enabled = this.__hasPanelDitherLumaMode ? enable : false;
        }

        /// <summary>
        /// Enabling restores the correction's dither values while keeping the checkbox on, then
        /// pushes them. Disabling blanks the combos, zeroes the matrix and sends only the disable.
        /// Inside a transaction only the controls' enabled state changes.
        /// </summary>
        void HandlePanelDitherEnable_CheckedChanged(object sender, System.EventArgs e)
        {
            // The controls are enabled before defaults are loaded so the user sees them at once.
            if (this.checkBoxPanelDitherEnable.Checked)
            {
                this.EnablePanelDitherControls(true);

                if (!IsControlSettingTransactionInProgress())
                {
                    // Passing true keeps the checkbox checked; otherwise the correction's enable
                    // flag could uncheck it straight away.
                    this.SetDefaultAdjustmentsPanelDither(true);
                    this.UpdateRegistersPanelDither();
                }
            }
            else
            {
                // Disabling greys the controls first; the values are cleared below.
                this.EnablePanelDitherControls(false);

                if (!IsControlSettingTransactionInProgress())
                {
                    // The transaction keeps each cleared control from triggering its own push; one
                    // push follows at the end.
                    this.StartControlSettingTransaction();
                    this.comboBoxPanelDitherRedStrength.SelectedIndex = -1;
                    this.comboBoxPanelDitherGreenStrength.SelectedIndex = -1;
                    this.comboBoxPanelDitherBlueStrength.SelectedIndex = -1;
                    this.comboBoxPanelDitherMode.SelectedIndex = -1;

                    int zero = 0;
                    // All 16 editors are set to 0.
                    foreach (NumericUpDown n in this.__panelDitherMatrixNumericUpDowns)
                        n.Value = zero;

                    this.EndControlSettingTransaction();

                    // With the box unchecked this sends only the disable.
                    this.UpdateRegistersPanelDither();
                }
            }
        }
        /// <summary>
        /// Resets strengths, mode, matrix and luma choice to the correction's values without
        /// touching the enable box, then pushes them.
        /// </summary>
        void HandlePanelDitherReset_Click(object sender, System.EventArgs e)
        {
            this.SetDefaultAdjustmentsPanelDither(true);
            this.UpdateRegistersPanelDither();
        }
        /// <summary>
        /// Each panel dither handler just pushes the whole page; the transaction check is done
        /// inside UpdateRegistersPanelDither.
        /// </summary>
        void HandlePanelDitherRedStrength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }
        void HandlePanelDitherGreenStrength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }
        void HandlePanelDitherBlueStrength_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }
        void HandlePanelDitherMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }
        /// <summary>
        /// Raised for every matrix element editor created in InitializePanelDither.
        /// </summary>
        void HandlePanelDitherMatrixElement_ValueChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }
        void HandlePanelDitherLumaMode_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateRegistersPanelDither();
        }

        /// <summary>
        /// Maps combo index 0–3 to the Off, Low, Mid and High strengths.
        /// </summary>
        private uint PanelDitherStrengthValueFromListBoxIndex(uint index)
        {
            switch(index)
            {
                case 0:
                    return DITHER_defaults.STRENGTH_OFF;
                case 1:
                    return DITHER_defaults.STRENGTH_LOW;
                case 2:
                    return DITHER_defaults.STRENGTH_MID;
                case 3:
                    return DITHER_defaults.STRENGTH_HIGH;
                // Any other index, such as the 4294967295 from an empty selection, gives Off after
                // the assertion.
                default:
                    Debug.Assert(false, "Panel Dither: Invalid Strength selection");
                    return DITHER_defaults.STRENGTH_OFF;
            }
        }
        /// <summary>
        /// The reverse of the mapping above; an unknown strength gives index 0 (Off).
        /// </summary>
        private UInt32 PanelDitherListBoxIndexFromStrengthValue(uint eDither)
        {
            switch (eDither)
            {
                case DITHER_defaults.STRENGTH_HIGH:
                    return 3;
                case DITHER_defaults.STRENGTH_MID:
                    return 2;
                case DITHER_defaults.STRENGTH_LOW:
                    return 1;
                case DITHER_defaults.STRENGTH_OFF:
                    return 0;
            }

            // Reached only when the value matches none of the four strengths.
            Debug.Assert(false, "Panel Dither: Invalid Strength selection");
            return 0;
        }

        /// <summary>
        /// Reads the matrix by grid position rather than from the editor list, giving row-major
        /// order with element index = row × ColumnCount + col.
        /// </summary>
        private List<UInt32> PanelDitherGetListOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<UInt32> panelDitherMatrixValues = new List<UInt32>();
            for (int row = 0; row < tableLayoutPanelDitherMatrix.RowCount; ++row)
            {
                for (int col = 0; col < tableLayoutPanelDitherMatrix.ColumnCount; ++col)
                {
                    // Each cell must hold a NumericUpDown, or the as cast gives null and reading
                    // Value throws.
                    decimal fetched_decimal = (tableLayoutPanelDitherMatrix.GetControlFromPosition(col, row) as NumericUpDown).Value;
                    // Values are whole numbers from 0 to 100, so the conversion to UInt32 fits.
                    UInt32 convertedDecimalToInt = Decimal.ToUInt32(fetched_decimal);
                    panelDitherMatrixValues.Add(convertedDecimalToInt);
                }
            }
            return panelDitherMatrixValues;
        }
        /// <summary>
        /// Writes elements back in the same row-major order; the list needs at least 16 entries.
        /// </summary>
        private void PanelDitherSetListOfMatrixElementsToMatrixNumericUpDowns(List<UInt32> elements)
        {
            int n = 0;
            for (int row = 0; row < tableLayoutPanelDitherMatrix.RowCount; ++row)
            {
                for (int col = 0; col < tableLayoutPanelDitherMatrix.ColumnCount; ++col)
                {
                    NumericUpDown set_num = (tableLayoutPanelDitherMatrix.GetControlFromPosition(col, row) as NumericUpDown);
                    // n walks the list in step with the row and column loops, so element 5 goes to
                    // row 1, column 1.
                    decimal convertedIntToDecimal = (decimal)(elements[n]);
                    n += 1;
                    set_num.Value = convertedIntToDecimal;
                }
            }
        }
        /// <summary>
        /// Copies the row-major matrix into an array for the "matrix" value of UPDATE_DITHER.
        /// </summary>
        private UInt32[] PanelDitherGetArrayOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<UInt32> panelDitherMatrixValues = this.PanelDitherGetListOfMatrixElementsFromMatrixNumericUpDowns();
            UInt32[] panelDitherMatrixValuesArray = new UInt32[panelDitherMatrixValues.Count];
            for (int i = 0; i < panelDitherMatrixValues.Count; ++i)
            {
                panelDitherMatrixValuesArray[i] = panelDitherMatrixValues[i];

            }
            return panelDitherMatrixValuesArray;
        }
        /// <summary>
        /// Writes a paneldither element with the enable flag as "True" or "False", the three
        /// strength indices (-1 when none), the mode text and 16 matrix values keyed with suffixes
        /// 0 to 15, matching what LoadSetting reads.
        /// </summary>
        private void SaveSettingPanelDither(XElement xnode)
        {
            // check data
            if (null == xnode)
            {
                LOG.Error("Panel GC", "Error. Failed to save Panel Dither settings.");
                return;
            }

            // create xml elements, set their values
            XElement paneldither = new XElement("paneldither");


            bool checkBoxPanelDitherEnableChecked = this.checkBoxPanelDitherEnable.Checked;
            // bool.ToString gives "True" or "False", which bool.Parse in LoadSetting accepts.
            SaveItem(paneldither, "checkBoxPanelDitherEnableChecked", checkBoxPanelDitherEnableChecked.ToString());
            int comboBoxPanelDitherRedStrengthIndex = this.comboBoxPanelDitherRedStrength.SelectedIndex;
            SaveItem(paneldither, "comboBoxPanelDitherRedStrengthIndex", comboBoxPanelDitherRedStrengthIndex.ToString());
            int comboBoxPanelDitherGreenStrengthIndex = this.comboBoxPanelDitherGreenStrength.SelectedIndex;
            SaveItem(paneldither, "comboBoxPanelDitherGreenStrengthIndex", comboBoxPanelDitherGreenStrengthIndex.ToString());
            int comboBoxPanelDitherBlueStrengthIndex = this.comboBoxPanelDitherBlueStrength.SelectedIndex;
            SaveItem(paneldither, "comboBoxPanelDitherBlueStrengthIndex", comboBoxPanelDitherBlueStrengthIndex.ToString());
            String comboBoxPanelDitherModeText = this.comboBoxPanelDitherMode.Text;
            SaveItem(paneldither, "comboBoxPanelDitherModeText", comboBoxPanelDitherModeText);

            List<UInt32> panelDitherMatrixValues = this.PanelDitherGetListOfMatrixElementsFromMatrixNumericUpDowns();

            // n supplies the key suffix, so the values are stored under
            // panelDitherMatrixNumericUpDownValue0 through panelDitherMatrixNumericUpDownValue15.
            int n = 0;
            foreach (int item in panelDitherMatrixValues)
            {
                int i = n;
                // Row-major order here matches
                // PanelDitherSetListOfMatrixElementsToMatrixNumericUpDowns when loading.
                SaveItem(paneldither, "panelDitherMatrixNumericUpDownValue" + i, item.ToString());
                n++;
            }
            
            // add buttons xml element to settings xml element
            xnode.Add(paneldither);
        }




        #region IWorkflowView Members

        /// <summary>
        /// On a supported device, marks the page active, enables it and pushes the content gamma
        /// and panel dither. The panel gamma is not pushed here.
        /// </summary>
        public virtual void EnterView()
        {
            // The same support flag that gated connect setup decides whether the page can be used.
            if (SupportsFullGCLUT())
            {
                this.__viewIsActive = true;
                this.Enabled = true;
                this.EnableControls(true);

                // Content gamma and dither are pushed again each time the page is entered.
                this.UpdateRegistersContentGamma();
                this.UpdateRegistersPanelDither();
            }
            else
            {
                // Devices without full GC LUT support get a disabled page.
                this.Enabled = false;
            }
        }

        /// <summary>
        /// After this the folder watcher handlers ignore events.
        /// </summary>
        public virtual void LeaveView()
        {
            this.__viewIsActive = false;
        }

        /// <summary>
        /// Backing field for AllowNext; the constructor sets it directly so no intent is sent then.
        /// </summary>
        protected bool mAllowNext;
        public virtual bool AllowNext
        {
            get
            {
                return this.mAllowNext;
            }

            set
            {
                // An intent goes out only when the value really changes; setting the same value
                // twice sends nothing.
                if (this.mAllowNext != value)
                {
                    this.mAllowNext = value;

                    Intent i = new Intent();
                    i.Action = (this.mAllowNext ? "ENABLE_NEXT"
                                                : "DISABLE_NEXT");
                    i.SetData("view", this);
                    i.Run();
                }
            }
        }

        /// <summary>
        /// Backing field for AllowBack, handled the same way as AllowNext.
        /// </summary>
        protected bool mAllowBack;
        public virtual bool AllowBack
        {
            get
            {
                return this.mAllowBack;
            }

            set
            {
                if (this.mAllowBack != value)
                {
                    this.mAllowBack = value;

                    Intent i = new Intent();
                    i.Action = (this.mAllowBack ? "ENABLE_BACK"
                                                : "DISABLE_BACK");
                    i.SetData("view", this);
                    i.Run();
                }
            }
        }

        /// <summary>
        /// Appends three elements to the given node; LoadSetting finds them by name, so their order
        /// does not matter.
        /// </summary>
        public virtual void SaveSetting(XElement xnode)
        {
            this.SaveSettingPanelGamma(xnode);
            this.SaveSettingContentGamma(xnode);
            this.SaveSettingPanelDither(xnode);
        }

        /// <summary>
        /// Restores what SaveSetting wrote: the panel gamma and toggle picks (by their text), the
        /// content gamma and dither, and the panel dither page, each pushed to the device.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            // A null node or any missing section returns false before any control changes.
            if (null == xnode)
            {
                return false;
            }
            XElement panelgamma = xnode.Element("panelgamma");
            XElement contentgamma = xnode.Element("contentgamma");
            XElement paneldither = xnode.Element("paneldither");
            // All three sections must be present; a partial file restores nothing.
            if (null == panelgamma || null == contentgamma || null == paneldither)
            {
                return false;
            }

            try
            {
                // The panel gamma selection is set outside the transaction, so its handler pushes
                // UPDATE_PGC_ADJUSTMENT right away.
                int index = this.comboBoxPanelGammas.FindStringExact(LoadItem(panelgamma, "listBoxGammasSelectedItem"));
                if (-1 < index)
                {
                    this.comboBoxPanelGammas.SelectedIndex = index;
                }
                // A saved toggle text that is not found gives -1 and clears the toggle selection.
                this.comboBoxTogglePanelGammas.SelectedIndex = this.comboBoxTogglePanelGammas.FindStringExact(LoadItem(panelgamma, "listBoxToggleGammasSelectedItem"));

                // From here on the handlers do not push; the content gamma and dither are sent
                // once after the finally block.
                this.StartControlSettingTransaction();
                int contentIndex = this.comboBoxContentGammas.FindStringExact(LoadItem(contentgamma, "comboBoxContentGammasSelectedItem"));
                if (-1 < contentIndex)
                {
                    this.comboBoxContentGammas.SelectedIndex = contentIndex;
                    this.__userPickContentGammaIndex = contentIndex;
                }
                // A value that is not an int or lies outside the track bar's 0–15 range throws and
                // ends up in the catch below.
                this.trackBarContentDitherStrength.Value = int.Parse(LoadItem(contentgamma, "trackBarContentDitherStrengthValue"));
                this.checkBoxContentDitherEnable.Checked = bool.Parse(LoadItem(contentgamma, "checkBoxContentDitherEnable"));

                bool panelDitherEnable = bool.Parse(LoadItem(paneldither, "checkBoxPanelDitherEnableChecked"));
                this.checkBoxPanelDitherEnable.Checked = panelDitherEnable;
                // The controls' enabled state is set here because the checkbox handler does
                // nothing else during the transaction.
                this.EnablePanelDitherControls(panelDitherEnable);
                // Saved indices are restored as they are; -1 clears the selection.
                this.comboBoxPanelDitherRedStrength.SelectedIndex = int.Parse(LoadItem(paneldither, "comboBoxPanelDitherRedStrengthIndex"));
                this.comboBoxPanelDitherGreenStrength.SelectedIndex = int.Parse(LoadItem(paneldither, "comboBoxPanelDitherGreenStrengthIndex"));
                this.comboBoxPanelDitherBlueStrength.SelectedIndex = int.Parse(LoadItem(paneldither, "comboBoxPanelDitherBlueStrengthIndex"));
                this.comboBoxPanelDitherMode.SelectedIndex = this.comboBoxPanelDitherMode.FindStringExact(LoadItem(paneldither, "comboBoxPanelDitherModeText"));
                List<UInt32> matrix = new List<UInt32>();
                // One value per editor, so all 16 keys must be present and parse as UInt32.
                for (int i = 0; i < this.__panelDitherMatrixNumericUpDowns.Count; ++i)
                {
                    matrix.Add(UInt32.Parse(LoadItem(paneldither, "panelDitherMatrixNumericUpDownValue" + i)));
                }
                this.PanelDitherSetListOfMatrixElementsToMatrixNumericUpDowns(matrix);
            }
            catch (Exception ex)
            {
                // Any failure is logged and false is returned; controls already set keep their new
                // values, and nothing more is pushed.
                LOG.Trace("Panel GC", ex);
                return false;
            }
            finally
            {
                // Closes the transaction on both paths, so later user edits push normally again.
                this.EndControlSettingTransaction();
            }

            // Reached only on success: the restored content gamma and panel dither are sent once.
            this.UpdateRegistersContentGamma();
            this.UpdateRegistersPanelDither();
            return true;
        }

        /// <summary>
        /// For each section in turn, resets to the correction's defaults and then pushes, in the
        /// order panel gamma, content gamma, panel dither.
        /// </summary>
        public virtual void ApplyDefault()
        {
            this.SetDefaultAdjustments();
            this.UpdateRegisters();

            this.SetAdjustmentsContentGamma();
            this.SetAdjustmentsContentDither();
            this.UpdateRegistersContentGamma();

            this.SetDefaultAdjustmentsPanelDither(false);
            this.UpdateRegistersPanelDither();
        }

        /// <summary>
        /// Resends the current state of all three sections without changing any control.
        /// </summary>
        public virtual void ApplySettings()
        {
            this.UpdateRegisters();

            this.UpdateRegistersContentGamma();

            this.UpdateRegistersPanelDither();
        }
        #endregion

        /// <summary>
        /// Lets this method's handlers see corrupted-state exceptions under .NET Framework 4 and
        /// later.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The disposing path releases designer components before the base control.
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    // In finally, so the base control is disposed even if releasing the components
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: only the base class cleanup runs.
                base.Dispose(false);
            }
        }
    }
}
