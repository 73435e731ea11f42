/*
 * Builds a table of panel settings whose controls write into the shared PipeConfigVM and PanelVM
 * singletons and record each choice, as a name and its display text, in SettingsVM. The
 * constructor creates the controls. InitializeControl then sets their starting values and binds
 * six of them before any change handler is attached, so those starting values raise no handler.
 * The two gamma lists are refilled from PipeConfigVM through SyncData and UpdateList. Derived
 * pages turn rows on and off through the Show helpers, GUIConfig and CheckDeviceInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Base of the panel configuration pages: panel type, content and panel gamma (with the
    /// custom gamma of the "Gamma Correction" entry and its gray levels), test-pattern bit depth
    /// and coverage, OPR and IGC dither, kept in PipeConfigVM and listed in SettingsVM.
    /// </summary>
    internal class PanelConfigView : WorkflowView
    {
        /// <summary>
        /// Which optional rows the page may show.
        /// </summary>
        protected class PanelConfigGUI
        {
            /// <summary>
            /// Both default to true, so a row is offered unless a derived page clears it;
            /// ShowCustomMode(bool) and CheckDeviceInfo read the first, and CheckDeviceInfo reads
            /// the second.
            /// </summary>
            public bool ShowCustomMode { get; set; } = true;
            public bool ShowOPR { get; set; } = true;
        }

        protected PanelConfigGUI GUIConfig = new PanelConfigGUI();

        protected TableLayoutPanel tableMain;
        protected ComboBox listPanelType;
        protected ComboBox listContentGamma;
        protected ComboBox listPanelGamma;
        protected ComboBox listBitDepth;
        protected TrackBar trackTPC;
        private Label lbTPC;
        private NumericUpDown numCustomGamma;
        private NumericUpDown numGrayLevel;
        private CheckBox chkGenerateLut;
        private CheckBox chkPreservePGC;
        private CheckBox chkOPR;
        private NumericUpDown numOPR;
        private CheckBox chkIgcDither;
        private NumericUpDown numIgcStrength;
        private Label lbHDRNote;

        /// <summary>Position of the custom ("Gamma Correction") entry in the panel gamma list.</summary>
        protected int mCustomPanelGammaIndex = 3;
        /// <summary>Panel gamma entry last chosen; 0 in HDR selects the custom HDR gamma.</summary>
        protected int mGammaListIndex = 0;

        /// <summary>
        /// Filled by InitializeControl from each singleton's Get method; null until it runs.
        /// </summary>
        protected PipeConfigVM mPipeVM = null;
        protected GamutMapVM mGM5VM = null;
        protected SettingsVM mSetVM = null;

        public PanelConfigView()
        {
            InitializeComponent();
            // InitializeControl needs the controls made by InitializeComponent; because it is
            // virtual and called from the constructor, an override runs before the derived class's
            // constructor body.
            InitializeControl();
        }

        protected virtual void InitializeControl()
        {
            mPipeVM = PipeConfigVM.Get();
            mGM5VM = GamutMapVM.Get();
            mSetVM = SettingsVM.Get();

            // The entries are the PanelType names in declaration order, and both this line and
            // HandlePanelType cast between index and enum, so they agree only while the enum's
            // values run 0, 1, 2 in that order.
            listPanelType.Items.AddRange(Enum.GetNames(typeof(PanelType)));
            listPanelType.SelectedIndex = (int)PanelVM.Get().Type;
            // Index 0 is 8 bit and index 1 is 10 bit, the mapping that HandleBitDepth and
            // CheckDeviceInfo rely on.
            listBitDepth.Items.AddRange(new object[] { "8 bit", "10 bit" });
            listBitDepth.SelectedIndex = 0;

            // Each Bind pairs a key, a settings object and one of its properties with a control
            // and the control property that shows it, for example CustomGamma with
            // numCustomGamma.Value.
            Bind("custom_gamma", mPipeVM.Gamma, "CustomGamma", numCustomGamma, "Value");
            Bind("generate_lut", mPipeVM.Gamma, "GenerateLut", chkGenerateLut, "Checked");
            Bind("preserve_pgc", mPipeVM.Gamma, "PreservePGC", chkPreservePGC, "Checked");
            Bind("gray_levels", mPipeVM.TestPattern, "GrayLevels", numGrayLevel, "Value");
            Bind("enable_opr", mPipeVM.TestPattern, "EnableOPR", chkOPR, "Checked");
            Bind("opr", mPipeVM.TestPattern, "OPR", numOPR, "Value");
            Push();
            Bind(mPipeVM);

            // Handlers are attached only after the starting selections above, so those selections
            // neither write back into the view models nor add SettingsVM entries.
            listPanelType.SelectedIndexChanged += HandlePanelType;
            listContentGamma.SelectedIndexChanged += (s, e) => SetSourceGamma();
            listPanelGamma.SelectedIndexChanged += HandlePanelGamma;
            listBitDepth.SelectedIndexChanged += HandleBitDepth;
            trackTPC.ValueChanged += HandleTPCoverage;
            chkIgcDither.CheckedChanged += (s, e) => ApplyDither();
            numIgcStrength.ValueChanged += (s, e) => ApplyDither();

            // Both gamma lists are filled last and left with no selection, which is why
            // SetSourceGamma and HandlePanelGamma return when SelectedItem is null.
            UpdateList("SourceGammaList");
            UpdateList("PanelGammaList");
        }

        /// <summary>
        /// UpdateList ignores every property name other than the two gamma list names.
        /// </summary>
        protected override void SyncData(string property)
        {
            UpdateList(property);
        }

        protected virtual void UpdateList(string name)
        {
            switch (name)
            {
                case "SourceGammaList":
                    LoadSourceGamma(mPipeVM.SourceGammaList);
                    break;
                case "PanelGammaList":
                    LoadPanelGamma(mPipeVM.PanelGammaList);
                    break;
            }
        }

        protected void LoadSourceGamma(string[] names)
        {
            // Clearing drops the previous selection, so the content gamma must be picked again
            // after every reload; a null array leaves the list empty.
            listContentGamma.Items.Clear();
            if (names != null) listContentGamma.Items.AddRange(names);
        }

        protected void LoadPanelGamma(string[] names)
        {
            listPanelGamma.Items.Clear();
            if (names != null) listPanelGamma.Items.AddRange(names);
        }

        protected virtual void SetSourceGamma()
        {
            if (listContentGamma.SelectedItem == null) return;
            // SetSourceGamma gets the list position, not the entry text, while SettingsVM gets the
            // text.
            mPipeVM.SetSourceGamma(listContentGamma.SelectedIndex, false);
            mSetVM.Add("Content Gamma", listContentGamma.SelectedItem.ToString());
        }

        private void HandlePanelType(object sender, EventArgs e)
        {
            PanelVM.Get().Type = (PanelType)listPanelType.SelectedIndex;
            mSetVM.Add("Panel Type", listPanelType.SelectedItem.ToString());
        }

        private void HandlePanelGamma(object sender, EventArgs e)
        {
            if (listPanelGamma.SelectedItem == null) return;
            string name = listPanelGamma.SelectedItem.ToString();
            // The index is stored before the check below, which shows the custom gamma row only
            // for the entry at mCustomPanelGammaIndex; with the default of 3 that is the fourth
            // entry.
            mGammaListIndex = listPanelGamma.SelectedIndex;
            mPipeVM.SetPanelGamma(name);
            ShowCustomPanelGamma(mGammaListIndex == mCustomPanelGammaIndex);
            mSetVM.Add("Panel Gamma", name);
        }

        private void HandleBitDepth(object sender, EventArgs e)
        {
            // Index 1 gives 10; any other index, including 0, gives 8.
            mPipeVM.TestPattern.BitDepth = listBitDepth.SelectedIndex == 1 ? 10 : 8;
            mSetVM.Add("Test Pattern Bit Depth", listBitDepth.SelectedItem.ToString());
        }

        /// <summary>
        /// The slider holds tenths; HDR keeps a coverage of its own.
        /// </summary>
        protected void HandleTPCoverage(object sender, EventArgs e)
        {
            // The slider runs from 1 to 10, so a value of 7 gives 70, and both the label and the
            // SettingsVM text become "70%".
            int coverage = trackTPC.Value * 10;
            lbTPC.Text = coverage + "%";
            // HDR and the other workflows keep separate coverage values; EnableCoverage below is
            // set in both cases.
            if (AppContext.Get().Workflow == "WORKFLOW_HDR")
            {
                mPipeVM.TestPatternCoverageHDR = coverage;
            }
            else
            {
                mPipeVM.TestPattern.Coverage = coverage;
            }
            mPipeVM.TestPattern.EnableCoverage = mPipeVM.IsEnabled("tp_coverage");
            mSetVM.Add("Test Pattern Coverage", lbTPC.Text);
        }

        protected virtual void ShowCustomPanelGamma(bool enable)
        {
            // The custom gamma value and its options are shown or hidden together; overrides can
            // add more rows.
            ShowRow(tableMain, numCustomGamma, enable);
            ShowCustomMode(enable);
        }

        /// <summary>
        /// The options of the custom gamma (LUT generation, keeping the panel gamma correction).
        /// </summary>
        protected void ShowCustomMode(bool show)
        {
            // When GUIConfig.ShowCustomMode is false this row stays hidden whatever show asks for.
            ShowRow(tableMain, chkGenerateLut, show && GUIConfig.ShowCustomMode);
        }

        /// <summary>
        /// HDR calibrates to the custom gamma of its pipe.
        /// </summary>
        protected void CustomHDRMode()
        {
            ShowRow(tableMain, numCustomGamma, true);
            // GenerateLut is forced on and PreservePGC off, overriding the checkboxes, before Push
            // is called with the gamma settings.
            mPipeVM.Gamma.GenerateLut = true;
            mPipeVM.Gamma.PreservePGC = false;
            Push(mPipeVM.Gamma);
        }

        protected void EnableGrayLevel(bool enable)
        {
            numGrayLevel.Enabled = enable;
        }

        protected void ShowTestPatternCoverage(bool show)
        {
            ShowRow(tableMain, trackTPC, show);
        }

        protected void ShowPanelGamma(bool show)
        {
            ShowRow(tableMain, listPanelGamma, show);
        }

        protected void ShowHDRNote(bool show)
        {
            ShowRow(tableMain, lbHDRNote, show);
        }

        protected void ConfigIgcDither(bool show)
        {
            chkIgcDither.Checked = mPipeVM.Gamma.EnableIgcDither;
            // NumericUpDown throws ArgumentOutOfRangeException if the stored strength lies outside
            // 0 to 15, the range set in InitializeComponent.
            numIgcStrength.Value = mPipeVM.Gamma.IgcDitherStrength;
            ShowRow(tableMain, chkIgcDither, show);
        }

        /// <summary>
        /// Rows and choices the device does not support are hidden or fixed.
        /// </summary>
        protected void CheckDeviceInfo(DeviceDescriptor desc)
        {
            // Without 10-bit support the list is locked at 8 bit; moving it from index 1 to 0
            // raises HandleBitDepth, which sets BitDepth to 8 and records the change.
            listBitDepth.Enabled = desc.Support10BitTP;
            if (!desc.Support10BitTP) listBitDepth.SelectedIndex = 0;
            if (!desc.IgcInfo.HasDither)
            {
                // If the box was checked, unchecking it raises ApplyDither, which stores dither as
                // off and records "Disabled" before the row is hidden.
                chkIgcDither.Checked = false;
                ShowRow(tableMain, chkIgcDither, false);
            }
            ShowRow(tableMain, chkOPR, GUIConfig.ShowOPR);
            // This only hides the custom options; nothing here ever shows them.
            if (!GUIConfig.ShowCustomMode) ShowCustomMode(false);
        }

        protected void ApplyDither()
        {
            mPipeVM.Gamma.EnableIgcDither = chkIgcDither.Checked;
            mPipeVM.Gamma.IgcDitherStrength = (int)numIgcStrength.Value;
            // For example, dither enabled with strength 4 is recorded as "Enabled (4)".
            string text = mPipeVM.Gamma.EnableIgcDither ? "Enabled (" + mPipeVM.Gamma.IgcDitherStrength + ")" : "Disabled";
            mSetVM.Add("IGC Dither", text);
        }

        /// <summary>
        /// The label goes in column 0 and the controls in columns 1 onward; with ColumnCount 3 a
        /// row holds at most two controls, as rows 4, 7, 8 and 9 do.
        /// </summary>
        private void AddRow(int row, string text, params Control[] ctrls)
        {
            Label label = new Label();
            label.Anchor = AnchorStyles.Left;
            label.AutoSize = true;
            label.Text = text;
            tableMain.Controls.Add(label, 0, row);
            for (int i = 0; i < ctrls.Length; i++)
            {
                ctrls[i].Anchor = AnchorStyles.Left;
                tableMain.Controls.Add(ctrls[i], i + 1, row);
            }
        }

        /// <summary>
        /// Creates the controls and fixes their ranges: the coverage slider runs 1 to 10 and starts
        /// at 10, custom gamma 1.00 to 3.00 in steps of 0.05, gray levels 2 to 1024, OPR 0 to 1 in
        /// steps of 0.05, and dither strength 0 to 15. Rows 0 to 10 keep a fixed order, and the
        /// table is placed in panelB.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.listPanelType = new ComboBox();
            this.listContentGamma = new ComboBox();
            this.listPanelGamma = new ComboBox();
            this.listBitDepth = new ComboBox();
            this.trackTPC = new TrackBar();
            this.lbTPC = new Label();
            this.numCustomGamma = new NumericUpDown();
            this.numGrayLevel = new NumericUpDown();
            this.chkGenerateLut = new CheckBox();
            this.chkPreservePGC = new CheckBox();
            this.chkOPR = new CheckBox();
            this.numOPR = new NumericUpDown();
            this.chkIgcDither = new CheckBox();
            this.numIgcStrength = new NumericUpDown();
            this.lbHDRNote = new Label();
            this.SuspendLayout();
            foreach (ComboBox list in new[] { listPanelType, listContentGamma, listPanelGamma, listBitDepth })
            {
                list.DropDownStyle = ComboBoxStyle.DropDownList;
                list.Width = 300;
            }
            this.trackTPC.Minimum = 1;
            this.trackTPC.Maximum = 10;
            this.trackTPC.Value = 10;
            this.trackTPC.Width = 250;
            this.lbTPC.AutoSize = true;
            this.numCustomGamma.DecimalPlaces = 2;
            this.numCustomGamma.Increment = 0.05M;
            this.numCustomGamma.Minimum = 1M;
            this.numCustomGamma.Maximum = 3M;
            this.numGrayLevel.Minimum = 2;
            this.numGrayLevel.Maximum = 1024;
            this.chkGenerateLut.AutoSize = true;
            this.chkGenerateLut.Text = "Generate LUT";
            this.chkPreservePGC.AutoSize = true;
            this.chkPreservePGC.Text = "Preserve panel gamma correction";
            this.chkOPR.AutoSize = true;
            this.chkOPR.Text = "Enable";
            this.numOPR.DecimalPlaces = 2;
            this.numOPR.Increment = 0.05M;
            this.numOPR.Maximum = 1M;
            this.chkIgcDither.AutoSize = true;
            this.chkIgcDither.Text = "Enable";
            this.numIgcStrength.Maximum = 15;
            this.lbHDRNote.AutoSize = true;
            this.lbHDRNote.ForeColor = Color.Orange;
            this.lbHDRNote.Text = "The test patterns are shown in the HDR pipe.";
            // 
            // tableMain
            // 
            this.tableMain.AutoSize = true;
            this.tableMain.ColumnCount = 3;
            this.tableMain.Dock = DockStyle.Top;
            this.tableMain.Name = "tableMain";
            this.tableMain.Padding = new Padding(30, 10, 30, 10);
            this.tableMain.RowCount = 11;
            AddRow(0, "Panel Type", listPanelType);
            AddRow(1, "Content Gamma", listContentGamma);
            AddRow(2, "Panel Gamma", listPanelGamma);
            AddRow(3, "Custom Gamma", numCustomGamma);
            AddRow(4, "Custom Options", chkGenerateLut, chkPreservePGC);
            AddRow(5, "Gray Levels", numGrayLevel);
            AddRow(6, "Test Pattern Bit Depth", listBitDepth);
            AddRow(7, "Test Pattern Coverage", trackTPC, lbTPC);
            AddRow(8, "OPR", chkOPR, numOPR);
            AddRow(9, "IGC Dither", chkIgcDither, numIgcStrength);
            AddRow(10, "", lbHDRNote);
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Panel Configuration";
            // 
            // panelB
            // 
            this.panelB.AutoScroll = true;
            this.panelB.Controls.Add(this.tableMain);
            // 
            // PanelConfigView
            // 
            this.Name = "PanelConfigView";
            this.ResumeLayout(false);
        }
    }
}
