/*
 * Builds the Global PA page in code and forwards each control change straight to the shared
 * HsicVM; only the profile waits for a button. The four enable boxes always send all four states
 * together, the two saturation tracks send together, and any threshold control sends the full set
 * of ten values. EnterView has the view model initialise its LUT each time the page is shown.
 * AddRow places each setting in a two-column table, with its name on the left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Global PA View: HsicVM's hue, saturation, intensity and contrast with their enables, the
    /// six-zone saturation and value thresholds, and the hue, saturation or value profile
    /// </summary>
    internal sealed class GlobalPAView : WorkflowView
    {
        private TableLayoutPanel tableMain;
        private CheckBox chkHue;
        private CheckBox chkSat;
        private CheckBox chkInt;
        private CheckBox chkCon;
        private NumericTrack trackHue;
        private NumericTrack trackSat;
        private NumericTrack trackSatThreshold;
        private NumericTrack trackInt;
        private NumericTrack trackCon;
        private NumericUpDown numSatMin;
        private NumericUpDown numSatMax;
        private NumericUpDown numSatOffset;
        private CheckBox chkSatLeft;
        private CheckBox chkSatRight;
        private NumericUpDown numValMin;
        private NumericUpDown numValMax;
        private NumericUpDown numValOffset;
        private CheckBox chkValLeft;
        private CheckBox chkValRight;
        private ComboBox listProfile;
        private NumericUpDown numProfileHue;
        private NumericUpDown numProfileOffset;
        private FlatButton btnApply;
        /// <summary>
        /// The shared view model from HsicVM.Get, so every instance of this view drives the same
        /// state.
        /// </summary>
        private HsicVM mVM = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public GlobalPAView()
        {
            // The controls get their starting values before any handler is attached, so building
            // the view sends nothing to the view model.
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Initialize Controls with View Models
        /// </summary>
        private void InitializeControls()
        {
            mVM = HsicVM.Get();

            foreach (CheckBox chk in new CheckBox[] { chkHue, chkSat, chkInt, chkCon })
            {
                // Each box's handler reads all four boxes, so one click sends the complete enable
                // state.
                chk.CheckedChanged += (s, e) => mVM.EnableHSIC(chkHue.Checked, chkSat.Checked, chkInt.Checked, chkCon.Checked);
            }
            trackHue.ValueChanged += (s, e) => mVM.SetHue((int)trackHue.Value);
            // Both saturation tracks share one handler, because SetSaturation takes the level and
            // the threshold together.
            trackSat.ValueChanged += HandleSaturationChanged;
            trackSatThreshold.ValueChanged += HandleSaturationChanged;
            trackInt.ValueChanged += (s, e) => mVM.SetBrightness((int)trackInt.Value);
            trackCon.ValueChanged += (s, e) => mVM.SetContrast((int)trackCon.Value);

            foreach (NumericUpDown num in new NumericUpDown[] { numSatMin, numSatMax, numSatOffset, numValMin, numValMax, numValOffset })
            {
                num.ValueChanged += HandleThresholdChanged;
            }
            foreach (CheckBox chk in new CheckBox[] { chkSatLeft, chkSatRight, chkValLeft, chkValRight })
            {
                chk.CheckedChanged += HandleThresholdChanged;
            }
            btnApply.Click += HandleApplyProfile;
        }

        /// <summary>
        /// When User Enter this View
        /// </summary>
        public override void EnterView()
        {
            // Called on every entry, not just the first.
            mVM.InitlializeLUT();
        }

        private void HandleSaturationChanged(object sender, EventArgs e)
        {
            mVM.SetSaturation((int)trackSat.Value, (int)trackSatThreshold.Value);
        }

        private void HandleThresholdChanged(object sender, EventArgs e)
        {
            // Each call sends all six numbers and four edge flags, even when only one of them
            // changed.
            mVM.SetThreshold((int)numSatMin.Value, (int)numSatMax.Value, (int)numSatOffset.Value, chkSatLeft.Checked, chkSatRight.Checked,
                (int)numValMin.Value, (int)numValMax.Value, (int)numValOffset.Value, chkValLeft.Checked, chkValRight.Checked);
        }

        /// <summary>
        /// Sets the chosen profile's offset at the hue, then applies the profiles to the display.
        /// </summary>
        private void HandleApplyProfile(object sender, EventArgs e)
        {
            // The drop-down list with index 0 preselected keeps one of "hue", "sat" or "val"
            // selected.
            string tag = (string)listProfile.SelectedItem;
            // The offset is set first, so ApplyPAProfile applies the profile that already includes
            // it.
            mVM.SetPAProfile(tag, (int)numProfileHue.Value, (int)numProfileOffset.Value);
            mVM.ApplyPAProfile(tag);
        }

        /// <summary>
        /// Hue spans -180 to 180 degrees and the other tracks start at -100. The profile hue runs 0
        /// to 359, and the offset runs -100 to NumericUpDown's default maximum of 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.chkHue = new CheckBox();
            this.chkSat = new CheckBox();
            this.chkInt = new CheckBox();
            this.chkCon = new CheckBox();
            this.trackHue = new NumericTrack();
            this.trackSat = new NumericTrack();
            this.trackSatThreshold = new NumericTrack();
            this.trackInt = new NumericTrack();
            this.trackCon = new NumericTrack();
            this.numSatMin = new NumericUpDown();
            this.numSatMax = new NumericUpDown();
            this.numSatOffset = new NumericUpDown();
            this.chkSatLeft = new CheckBox();
            this.chkSatRight = new CheckBox();
            this.numValMin = new NumericUpDown();
            this.numValMax = new NumericUpDown();
            this.numValOffset = new NumericUpDown();
            this.chkValLeft = new CheckBox();
            this.chkValRight = new CheckBox();
            this.listProfile = new ComboBox();
            this.numProfileHue = new NumericUpDown();
            this.numProfileOffset = new NumericUpDown();
            this.btnApply = new FlatButton();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Global PA";
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.tableMain);
            this.panelB.Padding = new Padding(30, 10, 30, 10);
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 2;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Name = "tableMain";
            // 
            // tracks: the device takes hue in degrees, the others in percent
            // 
            this.trackHue.Minimum = -180M;
            this.trackHue.Maximum = 180M;
            this.trackSat.Minimum = -100M;
            this.trackInt.Minimum = -100M;
            this.trackCon.Minimum = -100M;
            // 
            // six-zone thresholds, with sloped edges
            // 
            this.numSatMin.Value = 10M;
            this.numSatMax.Value = 100M;
            this.numSatOffset.Value = 33M;
            this.numValMax.Value = 100M;
            this.numValOffset.Value = 33M;
            this.chkSatLeft.Checked = true;
            this.chkSatRight.Checked = true;
            this.chkValLeft.Checked = true;
            this.chkValRight.Checked = true;
            // 
            // profile
            // 
            this.listProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.listProfile.Items.AddRange(new object[] { "hue", "sat", "val" });
            this.listProfile.SelectedIndex = 0;
            this.numProfileHue.Maximum = 359M;
            this.numProfileOffset.Minimum = -100M;
            this.btnApply.Color1 = Color.Gainsboro;
            this.btnApply.Color2 = Color.DimGray;
            this.btnApply.ForeColor = Color.Black;
            this.btnApply.HLcolor1 = Color.WhiteSmoke;
            this.btnApply.HLcolor2 = Color.Silver;
            this.btnApply.Size = new Size(100, 28);
            this.btnApply.Text = "Apply";
            AddRow("Enable", Check(this.chkHue, "Hue"), Check(this.chkSat, "Saturation"), Check(this.chkInt, "Intensity"), Check(this.chkCon, "Contrast"));
            AddRow("Hue", this.trackHue);
            AddRow("Saturation", this.trackSat);
            AddRow("Saturation Threshold", this.trackSatThreshold);
            AddRow("Intensity", this.trackInt);
            AddRow("Contrast", this.trackCon);
            AddRow("Saturation Zone", Caption("Min"), this.numSatMin, Caption("Max"), this.numSatMax, Caption("Offset"), this.numSatOffset,
                Check(this.chkSatLeft, "Left Slope"), Check(this.chkSatRight, "Right Slope"));
            AddRow("Value Zone", Caption("Min"), this.numValMin, Caption("Max"), this.numValMax, Caption("Offset"), this.numValOffset,
                Check(this.chkValLeft, "Left Slope"), Check(this.chkValRight, "Right Slope"));
            AddRow("Profile", this.listProfile, Caption("Hue"), this.numProfileHue, Caption("Offset"), this.numProfileOffset, this.btnApply);
            // 
            // GlobalPAView
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Name = "GlobalPAView";
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A row of the table: its name, then one control filling the row or several side by side.
        /// </summary>
        private void AddRow(string name, params Control[] ctrls)
        {
            // ctrls must hold at least one control. A single control is placed directly, while
            // several go into a FlowLayoutPanel.
            Control row = ctrls[0];
            if (ctrls.Length > 1)
            {
                row = new FlowLayoutPanel();
                row.Controls.AddRange(ctrls);
            }
            row.Dock = DockStyle.Fill;
            foreach (Control ctrl in ctrls)
            {
                // Number boxes and drop-downs get black text and a width of 70 whether they stand
                // alone or sit in a flow row.
                if (ctrl is NumericUpDown || ctrl is ComboBox)
                {
                    ctrl.ForeColor = Color.Black;
                    ctrl.Width = 70;
                }
            }
            // The current RowCount is the new row's index, so it must be incremented only after
            // both cells are added; each row is 44 pixels high.
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
            this.tableMain.Controls.Add(Caption(name), 0, this.tableMain.RowCount);
            this.tableMain.Controls.Add(row, 1, this.tableMain.RowCount);
            this.tableMain.RowCount++;
        }

        private static Label Caption(string text)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Margin = new Padding(3, 8, 3, 0);
            return label;
        }

        /// <summary>
        /// Returns the same box it receives, so it can be configured inline within an AddRow call.
        /// </summary>
        private static CheckBox Check(CheckBox chk, string text)
        {
            chk.Text = text;
            chk.AutoSize = true;
            return chk;
        }
    }
}
