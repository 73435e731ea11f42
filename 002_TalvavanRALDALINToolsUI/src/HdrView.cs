/*
 * Binds the HDR calibration controls to the shared HdrVM and keeps its tone map plot current.
 * EnterView copies the view model into the controls and refreshes every node, and ApplySettings
 * copies them back; each run button calls it before its job starts on a background thread. Runs
 * and tuning change the view model, whose Gamut and ToneMap notifications are marshalled to the UI
 * thread to redraw the plot. Entry and Out Code drive manual tuning of one entry at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The HDR page of the HDR workflow: HdrVM's calibration settings, its runs (the
    /// pre-calibration, the tone map with its validation, the measurement of the tuned tone map,
    /// the blob sent to the display) and its tone map, plotted as input against target and
    /// achieved luminance.
    /// </summary>
    internal sealed class HdrView : WorkflowView
    {
        private TableLayoutPanel tableMain;
        private ComboBox listMode;
        private ComboBox listDataOption;
        private ComboBox listPatchSet;
        private CheckBox chkNativeGamut;
        private CheckBox chkHLG;
        private NumericUpDown numNominal;
        private CheckBox chkUHDA;
        private CheckBox chkAmazon;
        private CheckBox chkVisualTest;
        private NumericUpDown numEntry;
        private NumericUpDown numOutCode;
        private NumericUpDown numTargetError;
        private FlatButton btnCalibrate;
        private FlatButton btnToneMap;
        private FlatButton btnMeasure;
        private FlatButton btnBlob;
        private HDRPlot plotLut;
        private HdrVM mVM = null;

        public HdrView()
        {
            InitializeComponent();
            mVM = HdrVM.Get();
            listPatchSet.Items.AddRange(mVM.HDRPatchSetOptions);
            mVM.LUT = plotLut.LUT;
            mVM.PropertyChanged += HandlePropertyChanged;
            // The HLG box acts at once instead of waiting for ApplySettings; EnterView also raises
            // this event when it sets the box to a different value.
            chkHLG.CheckedChanged += (s, e) => mVM.SwitchToHLG(chkHLG.Checked);
            // Calibrate first stores this page's settings into the view model with Apply, then
            // runs the queued settings jobs, both on the worker thread.
            btnCalibrate.Click += (s, e) => RunInBackground(() => { mVM.Apply(); SettingsVM.Get().RunJobs(); });
            btnToneMap.Click += (s, e) => RunInBackground(mVM.RunToneMap);
            btnMeasure.Click += (s, e) => RunInBackground(mVM.MeasureTMLUT);
            btnBlob.Click += (s, e) => { ApplySettings(); mVM.ApplyBlob(); };
            numEntry.ValueChanged += (s, e) => ShowEntry();
            numOutCode.ValueChanged += HandleOutCode;
        }

        public override void EnterView()
        {
            txtTitle.Text = "HDR Calibration";
            // Mode counts from 1 and the list from 0, so Mode 2 selects index 1, "Mode 2".
            listMode.SelectedIndex = mVM.Mode - 1;
            listDataOption.SelectedIndex = mVM.DataOption;
            listPatchSet.SelectedItem = mVM.HDRPatchSet;
            chkNativeGamut.Checked = mVM.UseNativeGamut;
            chkHLG.Checked = mVM.HLGMode;
            // NominalDisplay has to lie within the 100 to 10000 range set on this control, since
            // NumericUpDown throws on an out-of-range Value.
            numNominal.Value = (decimal)mVM.NominalDisplay;
            chkUHDA.Checked = mVM.EnableUHDAValidation;
            chkAmazon.Checked = mVM.EnableAmazonValidation;
            chkVisualTest.Checked = mVM.VisualTestPassed;
            // One target error is shown, read from the first node; ApplySettings passes it back
            // through SetTargetDE.
            numTargetError.Value = (decimal)mVM.LUT[0].TargetError;
            mVM.LoadHdrData(mVM.BuildHdrString(mVM.Mode, mVM.DataOption));
            for (int i = 0; i < mVM.LUT.Length; i++)
            {
                // Every node gets its tuned luminance and error before the redraw that decides
                // whether the achieved curve shows.
                ShowTuned(i);
            }
            UpdatePlot();
        }

        public override void ApplySettings()
        {
            mVM.Mode = listMode.SelectedIndex + 1;
            mVM.DataOption = listDataOption.SelectedIndex;
            mVM.HDRPatchSet = (string)listPatchSet.SelectedItem;
            mVM.UseNativeGamut = chkNativeGamut.Checked;
            mVM.NominalDisplay = (double)numNominal.Value;
            mVM.EnableUHDAValidation = chkUHDA.Checked;
            mVM.EnableAmazonValidation = chkAmazon.Checked;
            mVM.VisualTestPassed = chkVisualTest.Checked;
            mVM.SetTargetDE((double)numTargetError.Value);
        }

        /// <summary>
        /// The chosen entry is highlighted in the plot and its tuned out code shown.
        /// </summary>
        private void ShowEntry()
        {
            plotLut.HighlightNode((int)numEntry.Value);
            // Setting this value raises ValueChanged and so HandleOutCode; the guard there stops
            // it from retuning the entry with the code it already has.
            numOutCode.Value = mVM.ToneMap.TuneCode[(int)numEntry.Value];
        }

        /// <summary>
        /// An entry's node in the plot shows its tuned luminance.
        /// </summary>
        private void ShowTuned(int i)
        {
            mVM.LUT[i].SetAchieved(mVM.ToneMap.TuneY[i], mVM.ToneMap.Errors[i]);
        }

        /// <summary>
        /// A new out code tunes the chosen entry (the tone map keeps its first and last entries);
        /// the plot shows the luminance the tone map estimates for it until Measure reads it.
        /// </summary>
        private void HandleOutCode(object sender, EventArgs e)
        {
            int i = (int)numEntry.Value;
            // Returns when the control only echoes the stored code, as it does after ShowEntry
            // sets it.
            if (numOutCode.Value == mVM.ToneMap.TuneCode[i])
            {
                return;
            }
            mVM.AdjustOutCode(i, (int)numOutCode.Value);
            ShowTuned(i);
            UpdatePlot();
        }

        /// <summary>
        /// A run takes the page's settings and goes on a thread of its own; the native white
        /// point, native gamut and custom panel gamma together are refused.
        /// </summary>
        private void RunInBackground(ThreadStart run)
        {
            // Settings are copied on the UI thread before the thread starts, so the run sees the
            // values on the page.
            ApplySettings();
            if (!mVM.ValidateNative())
            {
                LOG.Error("HDR", "The native white point, native gamut and a custom panel gamma cannot be combined.");
                return;
            }
            Thread thd = new Thread(run);
            thd.Name = "HDR";
            thd.IsBackground = true;
            thd.Start();
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Gamut" && e.PropertyName != "ToneMap")
            {
                return;
            }
            // Runs raise these changes from their worker thread, so the redraw is queued on the UI
            // thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdatePlot));
            }
            else
            {
                UpdatePlot();
            }
        }

        /// <summary>
        /// The plot spans the gamut's input range onto its target range; the achieved curve shows
        /// once a node has one; the chosen entry shows with its out code.
        /// </summary>
        private void UpdatePlot()
        {
            ShowEntry();
            GamutMapResult gamut = mVM.P3Gamut;
            // Without this check an empty gamut would index -1.
            if (gamut.Lut_Size > 0)
            {
                // The last value of the default LUT's first row gives the panel peak, paired with
                // the gamut's target maximum.
                plotLut.SetPanelMaxLumin(gamut.DefaultLutY[0, gamut.Lut_Size - 1], gamut.TargetLuminMax);
            }
            // Example: while every node's OutY is 0, only the target curve is drawn; one measured
            // node above 0 turns the achieved curve on.
            plotLut.ShowOutCurve = Array.Exists(plotLut.LUT, node => node.OutY > 0);
            plotLut.UpdateCurve();
        }

        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.listMode = new ComboBox();
            this.listDataOption = new ComboBox();
            this.listPatchSet = new ComboBox();
            this.chkNativeGamut = new CheckBox();
            this.chkHLG = new CheckBox();
            this.numNominal = new NumericUpDown();
            this.chkUHDA = new CheckBox();
            this.chkAmazon = new CheckBox();
            this.chkVisualTest = new CheckBox();
            this.numEntry = new NumericUpDown();
            this.numOutCode = new NumericUpDown();
            this.numTargetError = new NumericUpDown();
            this.btnCalibrate = new FlatButton();
            this.btnToneMap = new FlatButton();
            this.btnMeasure = new FlatButton();
            this.btnBlob = new FlatButton();
            this.plotLut = new HDRPlot();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.tableMain);
            this.panelA.Padding = new Padding(20, 10, 10, 10);
            this.panelA.Size = new Size(380, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.plotLut);
            this.panelB.Padding = new Padding(10);
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 2;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Name = "tableMain";
            this.listMode.Items.AddRange(new object[] { "Mode 1", "Mode 2", "Mode 3" });
            this.listDataOption.Items.AddRange(new object[] { "Option 0", "Option 1" });
            this.numNominal.Maximum = 10000;
            this.numNominal.Minimum = 100;
            this.numEntry.Maximum = 16;
            this.numOutCode.Maximum = 1023;
            this.numTargetError.DecimalPlaces = 1;
            AddRow(this.tableMain, "Mode", this.listMode);
            AddRow(this.tableMain, "Data Option", this.listDataOption);
            AddRow(this.tableMain, "Patch Set", this.listPatchSet);
            AddRow(this.tableMain, "Native Gamut", this.chkNativeGamut);
            AddRow(this.tableMain, "HLG", this.chkHLG);
            AddRow(this.tableMain, "Nominal Peak (nits)", this.numNominal);
            AddRow(this.tableMain, "UHDA Validation", this.chkUHDA);
            AddRow(this.tableMain, "Amazon Validation", this.chkAmazon);
            AddRow(this.tableMain, "Visual Test Passed", this.chkVisualTest);
            AddRow(this.tableMain, "Target Error (%)", this.numTargetError);
            AddRow(this.tableMain, "Entry", this.numEntry);
            AddRow(this.tableMain, "Out Code", this.numOutCode);
            AddButton(this.tableMain, this.btnCalibrate, "Calibrate");
            AddButton(this.tableMain, this.btnToneMap, "Tone Map");
            AddButton(this.tableMain, this.btnMeasure, "Measure");
            AddButton(this.tableMain, this.btnBlob, "Apply Blob");
            // 
            // plotLut
            // 
            this.plotLut.BackColor = Color.FromArgb(51, 54, 55);
            this.plotLut.Dock = DockStyle.Fill;
            this.plotLut.ForeColor = Color.White;
            this.plotLut.Name = "plotLut";
            this.plotLut.Text = "Tone Map";
            // 
            // HdrView
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Name = "HdrView";
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
