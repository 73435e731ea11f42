/*
 * A WinForms pane that edits one VirtualPaData.MemColor entry: enable and blend switches, hue,
 * saturation and brightness offsets, protect flags, and three TrapezoidPlot ranges. Bind ties each
 * control property to a model property under a name built from the given prefix. SyncSettings
 * pulls model values into the controls while flagLoading is set, so the change handlers do not
 * echo them back. User edits go through HandleControlValueChanged or HandleEnable, which call Push
 * on the changed control and then mVM.Apply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Talvavan.RALDALIN.Tools.UI
{
    public sealed class VirtualPaMemPane: BindableView
    {
        private TableLayoutPanel tableMain;
        private Label label19;
        private CheckBox chkEnable;
        private Label label11;
        private Panel pValEdge;
        private TrapezoidPlot plotEdgeV;
        private CheckBox chkValL;
        private CheckBox chkValR;
        private Label label13;
        private Label label14;
        private NumericTrack trackH;
        private NumericTrack trackS;
        private Label label15;
        private NumericTrack trackV;
        private Label label10;
        private Panel pSatEdge;
        private TrapezoidPlot plotEdgeS;
        private CheckBox chkSatL;
        private CheckBox chkSatR;
        private Label label20;
        private TrapezoidPlot plotH;
        private Label label1;
        private Panel pSatChecks;
        private Panel pValChecks;
        private Panel panel3;
        private CheckBox chkProtectH;
        private CheckBox chkProtectS;
        private CheckBox chkProtectV;
        private Label label2;
        private CheckBox chkProtectC;
        private Panel panel1;
        private CheckBox chkBlend;
        private Label label3;
        private NumericTrack trackBlend;

        /// <summary>
        /// True only inside SyncSettings; handlers that check it ignore changes made while loading.
        /// </summary>
        bool flagLoading = false;
        VirtualPaVM mVM = null;

        private IContainer components = null;

        #region UI EVENT HANDLERS

        public VirtualPaMemPane()
        {
            InitializeComponent();
            InitializeControls();
        }

        void InitializeControls()
        {
            mVM = VirtualPaVM.Get();

            // trackH already has HandleControlValueChanged from the designer; this second handler
            // moves plotH's top to the hue value and does not check flagLoading.
            trackH.ValueChanged += HandleHueValueChanged;
            ShowBlendAdjust(false);
        }

        void ShowBlendAdjust(bool visible)
        {
            ShowRow(tableMain, trackBlend, visible);
        }

        /// <summary>
        /// Builds the hue plot from a base point at the origin, a top point at (min, -50) and a
        /// bottom point at (max, 50). For example, ConfigHueRange(0, 45) gives (0, -50) and (45,
        /// 50). It then loads the data and sets the top to 45.
        /// </summary>
        public void ConfigHueRange(int min, int max)
        {
            Point BASE_PT = new Point(0, 0);
            Point TOP_PT = new Point(min, -50);
            Point BOTTOM_PT = new Point(max, 50);

            plotH.ConfigPlot(BASE_PT, TOP_PT, BOTTOM_PT, true);
            plotH.LoadData(15, min, max);
            plotH.SetTop(45);
        }

        public void SetEnableText(string text)
        {
            chkEnable.Text = text;
        }

        #endregion

        #region BINDING

        public void Bind(string name, VirtualPaData.MemColor mem)
        {          
            // Clearing first drops the bindings of any previously bound entry. A null entry leaves
            // the pane unbound.
            ClearBinds();
            if (mem == null) return;

            // With name "red", the keys become "red_enable", "red_h", and so on, and the hue range
            // becomes "red_hue_range_min".
            string prefix = name + "_";

            // types
            Bind(prefix + "enable", chkEnable, "Checked", mem, "Enable");
            Bind(prefix + "enable_blend", chkBlend, "Checked", mem, "EnableBlend");
            Bind(prefix + "blend", trackBlend, "Value", mem, "Blend");

            Bind(prefix + "h", trackH, "Value", mem, "Hue");
            Bind(prefix + "s", trackS, "Value", mem, "Saturation");
            Bind(prefix + "v", trackV, "Value", mem, "Brightness");

            Bind(prefix + "protect_h", chkProtectH, "Checked", mem, "ProtectH");
            Bind(prefix + "protect_s", chkProtectS, "Checked", mem, "ProtectS");
            Bind(prefix + "protect_v", chkProtectV, "Checked", mem, "ProtectV");
            Bind(prefix + "protect_c", chkProtectC, "Checked", mem, "ProtectC");           
 
            // ranges
            BindRangeControl(prefix + "hue_range", plotH, mem.HueRange, false);
            BindRangeControl(prefix + "sat_edge", plotEdgeS, mem.SatEdge);
            BindRangeControl(prefix + "val_edge", plotEdgeV, mem.ValEdge);
        }

        /// <summary>
        /// Min, Max and Offset are always bound. LeftEdge and RightEdge are bound only when
        /// enable_edge is true, and the hue range passes false.
        /// </summary>
        void BindRangeControl(string name, TrapezoidPlot plot, VirtualPaData.RangeControl range, bool enable_edge = true)
        {
            string prefix = name + "_";

            if (enable_edge)
            {
                Bind(prefix + "left", plot, "LeftEdge", range, "Left");
                Bind(prefix + "right", plot, "RightEdge", range, "Right");
            }
            Bind(prefix + "min", plot, "Min", range, "Min");
            Bind(prefix + "max", plot, "Max", range, "Max");
            Bind(prefix + "offset", plot, "Offset", range, "Offset");
 
        }  

        #endregion BINDING       

        void HandleEnable(object sender, EventArgs e)
        {
            if (flagLoading) return;

            // Shared by chkEnable and chkBlend. The order is push, then refresh the enabled state,
            // then apply.
            Push(sender);
            ValidateEnable();
            mVM.Apply();
        }

        #region SYNCING
       

        public void Enable(bool en)
        {
            // AutoCheck serves as the lock flag. When it is false, the user cannot toggle
            // chkEnable and ValidateEnable treats the pane as disabled.
            chkEnable.AutoCheck = en;
            ValidateEnable();
        }

        void ValidateEnable()
        {
            // disable base editing
            bool st = chkEnable.AutoCheck;
            // AutoCheck is saved before EnableControl and restored after it, so that call does not
            // change the lock set by Enable.
            bool en = (chkEnable.Checked && chkEnable.AutoCheck);
            EnableControl(tableMain, en);
            chkEnable.AutoCheck = st;

            // blend enable/disable
            bool blend = (en && chkBlend.Checked);
            // The blend track is enabled only when the pane is enabled and blending is checked.
            trackBlend.Enabled = blend;
        }

        #endregion SYNCING

        #region CONTROL EVENT BINDING
       
        void HandleControlValueChanged(object sender, EventArgs e)
        {
            if (flagLoading) return;
            Push(sender);
            mVM.Apply();
        }

        void HandleHueValueChanged(object sender, EventArgs e)
        {
            int h = (int)trackH.Value;
            plotH.SetTop(h);
        }

        void HandleEdgeControlChanged(object sender, EventArgs e)
        {
            if (flagLoading) return;
            // Copies the checkbox states into the plot edge flags. SyncSettings does the reverse.
            plotEdgeS.LeftEdge = chkSatL.Checked;
            plotEdgeS.RightEdge = chkSatR.Checked;

            plotEdgeV.LeftEdge = chkValL.Checked;
            plotEdgeV.RightEdge = chkValR.Checked;
        }

        #endregion CONTROL EVENT BINDING
        public void SyncSettings()
        {
            // The order matters. Set the flag, Pull, redraw the plots, mirror the plot edges into
            // the checkboxes, and revalidate before clearing the flag.
            flagLoading = true;

            Pull();

            // patch other controls
            plotH.UpdatePlot();
            plotEdgeS.UpdatePlot();
            plotEdgeV.UpdatePlot();

            chkSatL.Checked = plotEdgeS.LeftEdge;
            chkSatR.Checked = plotEdgeS.RightEdge;
            chkValL.Checked = plotEdgeV.LeftEdge;
            chkValR.Checked = plotEdgeV.RightEdge;

            ValidateEnable();
            flagLoading = false;
        }       

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The table has 6 columns and 10 rows. Row 0 holds the enable and blend checks, row 1 the
        /// blend track, row 2 hue, row 3 the hue plot, rows 4-5 saturation and its edge, rows 6-7
        /// brightness and its edge, and row 8 contrast protect. Hue runs from -45 to 45, saturation
        /// and brightness from -100 to 100, and blend from 0 to 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.label19 = new Label();
            this.label11 = new Label();
            this.pValEdge = new Panel();
            this.plotEdgeV = new TrapezoidPlot();
            this.label13 = new Label();
            this.label14 = new Label();
            this.trackH = new NumericTrack();
            this.trackS = new NumericTrack();
            this.label15 = new Label();
            this.trackV = new NumericTrack();
            this.label10 = new Label();
            this.label20 = new Label();
            this.pSatEdge = new Panel();
            this.plotEdgeS = new TrapezoidPlot();
            this.plotH = new TrapezoidPlot();
            this.label1 = new Label();
            this.pSatChecks = new Panel();
            this.chkSatR = new CheckBox();
            this.chkSatL = new CheckBox();
            this.chkProtectS = new CheckBox();
            this.pValChecks = new Panel();
            this.chkValR = new CheckBox();
            this.chkValL = new CheckBox();
            this.chkProtectV = new CheckBox();
            this.panel3 = new Panel();
            this.chkProtectH = new CheckBox();
            this.label2 = new Label();
            this.chkProtectC = new CheckBox();
            this.panel1 = new Panel();
            this.chkBlend = new CheckBox();
            this.chkEnable = new CheckBox();
            this.label3 = new Label();
            this.trackBlend = new NumericTrack();
            this.tableMain.SuspendLayout();
            this.pValEdge.SuspendLayout();
            this.pSatEdge.SuspendLayout();
            this.pSatChecks.SuspendLayout();
            this.pValChecks.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.BackColor = Color.FromArgb(61, 64, 65);
            this.tableMain.ColumnCount = 6;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableMain.Controls.Add(this.label19, 5, 4);
            this.tableMain.Controls.Add(this.label11, 0, 7);
            this.tableMain.Controls.Add(this.pValEdge, 3, 7);
            this.tableMain.Controls.Add(this.label13, 0, 2);
            this.tableMain.Controls.Add(this.label14, 0, 4);
            this.tableMain.Controls.Add(this.trackH, 1, 2);
            this.tableMain.Controls.Add(this.trackS, 1, 4);
            this.tableMain.Controls.Add(this.label15, 0, 6);
            this.tableMain.Controls.Add(this.trackV, 1, 6);
            this.tableMain.Controls.Add(this.label10, 0, 5);
            this.tableMain.Controls.Add(this.label20, 5, 6);
            this.tableMain.Controls.Add(this.pSatEdge, 3, 5);
            this.tableMain.Controls.Add(this.plotH, 3, 3);
            this.tableMain.Controls.Add(this.label1, 0, 3);
            this.tableMain.Controls.Add(this.pSatChecks, 4, 5);
            this.tableMain.Controls.Add(this.pValChecks, 4, 7);
            this.tableMain.Controls.Add(this.panel3, 4, 3);
            this.tableMain.Controls.Add(this.label2, 0, 8);
            this.tableMain.Controls.Add(this.chkProtectC, 2, 8);
            this.tableMain.Controls.Add(this.panel1, 2, 0);
            this.tableMain.Controls.Add(this.label3, 0, 1);
            this.tableMain.Controls.Add(this.trackBlend, 1, 1);
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tableMain.Location = new Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 10;
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            this.tableMain.RowStyles.Add(new RowStyle());
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            this.tableMain.RowStyles.Add(new RowStyle());
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.tableMain.Size = new Size(616, 500);
            this.tableMain.TabIndex = 191;
            // 
            // label19
            // 
            this.label19.Anchor = AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label19.Location = new Point(587, 227);
            this.label19.Name = "label19";
            this.label19.Padding = new Padding(0, 3, 0, 0);
            this.label19.Size = new Size(23, 23);
            this.label19.TabIndex = 200;
            this.label19.Text = "%";
            this.label19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label11.AutoSize = true;
            this.tableMain.SetColumnSpan(this.label11, 3);
            this.label11.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(141, 389);
            this.label11.Margin = new Padding(3, 15, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(71, 32);
            this.label11.TabIndex = 199;
            this.label11.Text = "Brightness\r\nEdge";
            // 
            // pValEdge
            // 
            this.pValEdge.Controls.Add(this.plotEdgeV);
            this.pValEdge.Dock = DockStyle.Fill;
            this.pValEdge.Location = new Point(215, 374);
            this.pValEdge.Margin = new Padding(0);
            this.pValEdge.Name = "pValEdge";
            this.pValEdge.Size = new Size(277, 83);
            this.pValEdge.TabIndex = 199;
            // 
            // plotEdgeV
            // 
            this.plotEdgeV.AxisColor = Color.Silver;
            this.plotEdgeV.Dock = DockStyle.Fill;
            this.plotEdgeV.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.plotEdgeV.LeftEdge = true;
            this.plotEdgeV.Location = new Point(0, 0);
            this.plotEdgeV.Margin = new Padding(0);
            this.plotEdgeV.Max = 90;
            this.plotEdgeV.Min = 10;
            this.plotEdgeV.Name = "plotEdgeV";
            this.plotEdgeV.Offset = 20;
            this.plotEdgeV.RightEdge = true;
            this.plotEdgeV.Size = new Size(277, 83);
            this.plotEdgeV.TabIndex = 197;
            this.plotEdgeV.PlotChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(85, 83);
            this.label13.Name = "label13";
            this.label13.Size = new Size(35, 18);
            this.label13.TabIndex = 160;
            this.label13.Text = "Hue";
            // 
            // label14
            // 
            this.label14.Anchor = AnchorStyles.Right;
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(45, 229);
            this.label14.Name = "label14";
            this.label14.Size = new Size(75, 18);
            this.label14.TabIndex = 162;
            this.label14.Text = "Saturation";
            // 
            // trackH
            // 
            this.trackH.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableMain.SetColumnSpan(this.trackH, 4);
            this.trackH.Dock = DockStyle.Fill;
            this.trackH.Location = new Point(123, 75);
            this.trackH.Margin = new Padding(0);
            this.trackH.Maximum = 45M;
            this.trackH.Minimum = -45M;
            this.trackH.Name = "trackH";
            this.trackH.Size = new Size(461, 35);
            this.trackH.Step = 1M;
            this.trackH.TabIndex = 11;
            this.trackH.Value = 0M;
            this.trackH.ValueChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // trackS
            // 
            this.trackS.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableMain.SetColumnSpan(this.trackS, 4);
            this.trackS.Dock = DockStyle.Fill;
            this.trackS.Location = new Point(123, 221);
            this.trackS.Margin = new Padding(0);
            this.trackS.Maximum = 100M;
            this.trackS.Minimum = -100M;
            this.trackS.Name = "trackS";
            this.trackS.Size = new Size(461, 35);
            this.trackS.Step = 1M;
            this.trackS.TabIndex = 12;
            this.trackS.Value = 0M;
            this.trackS.ValueChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // label15
            // 
            this.label15.Anchor = AnchorStyles.Right;
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label15.Location = new Point(42, 347);
            this.label15.Name = "label15";
            this.label15.Size = new Size(78, 18);
            this.label15.TabIndex = 164;
            this.label15.Text = "Brightness";
            // 
            // trackV
            // 
            this.trackV.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableMain.SetColumnSpan(this.trackV, 4);
            this.trackV.Dock = DockStyle.Fill;
            this.trackV.Location = new Point(123, 339);
            this.trackV.Margin = new Padding(0);
            this.trackV.Maximum = 100M;
            this.trackV.Minimum = -100M;
            this.trackV.Name = "trackV";
            this.trackV.Size = new Size(461, 35);
            this.trackV.Step = 1M;
            this.trackV.TabIndex = 14;
            this.trackV.Value = 0M;
            this.trackV.ValueChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // label10
            // 
            this.label10.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label10.AutoSize = true;
            this.tableMain.SetColumnSpan(this.label10, 3);
            this.label10.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label10.Location = new Point(141, 271);
            this.label10.Margin = new Padding(3, 15, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(71, 32);
            this.label10.TabIndex = 198;
            this.label10.Text = "Saturation \r\nEdge";
            // 
            // label20
            // 
            this.label20.Anchor = AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label20.Location = new Point(587, 345);
            this.label20.Name = "label20";
            this.label20.Padding = new Padding(0, 3, 0, 0);
            this.label20.Size = new Size(23, 23);
            this.label20.TabIndex = 201;
            this.label20.Text = "%";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pSatEdge
            // 
            this.pSatEdge.Controls.Add(this.plotEdgeS);
            this.pSatEdge.Dock = DockStyle.Fill;
            this.pSatEdge.Location = new Point(215, 256);
            this.pSatEdge.Margin = new Padding(0);
            this.pSatEdge.Name = "pSatEdge";
            this.pSatEdge.Size = new Size(277, 83);
            this.pSatEdge.TabIndex = 198;
            // 
            // plotEdgeS
            // 
            this.plotEdgeS.AxisColor = Color.Silver;
            this.plotEdgeS.Dock = DockStyle.Fill;
            this.plotEdgeS.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.plotEdgeS.LeftEdge = true;
            this.plotEdgeS.Location = new Point(0, 0);
            this.plotEdgeS.Margin = new Padding(0);
            this.plotEdgeS.Max = 90;
            this.plotEdgeS.Min = 10;
            this.plotEdgeS.Name = "plotEdgeS";
            this.plotEdgeS.Offset = 20;
            this.plotEdgeS.RightEdge = true;
            this.plotEdgeS.Size = new Size(277, 83);
            this.plotEdgeS.TabIndex = 197;
            this.plotEdgeS.PlotChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // plotH
            // 
            this.plotH.AxisColor = Color.Silver;
            this.plotH.Dock = DockStyle.Fill;
            this.plotH.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.plotH.LeftEdge = true;
            this.plotH.Location = new Point(215, 110);
            this.plotH.Margin = new Padding(0);
            this.plotH.Max = 45;
            this.plotH.Min = 0;
            this.plotH.Name = "plotH";
            this.plotH.Offset = 15;
            this.plotH.RightEdge = true;
            this.plotH.Size = new Size(277, 111);
            this.plotH.TabIndex = 202;
            this.plotH.PlotChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.tableMain.SetColumnSpan(this.label1, 3);
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(135, 125);
            this.label1.Margin = new Padding(3, 15, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 16);
            this.label1.TabIndex = 203;
            this.label1.Text = "Hue Range";
            // 
            // pSatChecks
            // 
            this.tableMain.SetColumnSpan(this.pSatChecks, 2);
            this.pSatChecks.Controls.Add(this.chkSatR);
            this.pSatChecks.Controls.Add(this.chkSatL);
            this.pSatChecks.Controls.Add(this.chkProtectS);
            this.pSatChecks.Dock = DockStyle.Fill;
            this.pSatChecks.Location = new Point(495, 259);
            this.pSatChecks.Name = "pSatChecks";
            this.pSatChecks.Padding = new Padding(5, 3, 0, 0);
            this.pSatChecks.Size = new Size(118, 77);
            this.pSatChecks.TabIndex = 204;
            // 
            // chkSatR
            // 
            this.chkSatR.AutoSize = true;
            this.chkSatR.Checked = true;
            this.chkSatR.CheckState = CheckState.Checked;
            this.chkSatR.Dock = DockStyle.Top;
            this.chkSatR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkSatR.Location = new Point(5, 53);
            this.chkSatR.Name = "chkSatR";
            this.chkSatR.Padding = new Padding(2);
            this.chkSatR.Size = new Size(113, 24);
            this.chkSatR.TabIndex = 10;
            this.chkSatR.Text = "Right";
            this.chkSatR.UseVisualStyleBackColor = true;
            this.chkSatR.CheckedChanged += new EventHandler(this.HandleEdgeControlChanged);
            // 
            // chkSatL
            // 
            this.chkSatL.AutoSize = true;
            this.chkSatL.Checked = true;
            this.chkSatL.CheckState = CheckState.Checked;
            this.chkSatL.Dock = DockStyle.Top;
            this.chkSatL.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkSatL.ForeColor = Color.White;
            this.chkSatL.Location = new Point(5, 29);
            this.chkSatL.Name = "chkSatL";
            this.chkSatL.Padding = new Padding(2);
            this.chkSatL.Size = new Size(113, 24);
            this.chkSatL.TabIndex = 9;
            this.chkSatL.Text = "Left";
            this.chkSatL.UseVisualStyleBackColor = true;
            this.chkSatL.CheckedChanged += new EventHandler(this.HandleEdgeControlChanged);
            // 
            // chkProtectS
            // 
            this.chkProtectS.AutoSize = true;
            this.chkProtectS.Checked = true;
            this.chkProtectS.CheckState = CheckState.Checked;
            this.chkProtectS.Dock = DockStyle.Top;
            this.chkProtectS.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkProtectS.Location = new Point(5, 3);
            this.chkProtectS.Name = "chkProtectS";
            this.chkProtectS.Padding = new Padding(2);
            this.chkProtectS.Size = new Size(113, 26);
            this.chkProtectS.TabIndex = 11;
            this.chkProtectS.Text = "Protect";
            this.chkProtectS.UseVisualStyleBackColor = true;
            this.chkProtectS.CheckedChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // pValChecks
            // 
            this.tableMain.SetColumnSpan(this.pValChecks, 2);
            this.pValChecks.Controls.Add(this.chkValR);
            this.pValChecks.Controls.Add(this.chkValL);
            this.pValChecks.Controls.Add(this.chkProtectV);
            this.pValChecks.Location = new Point(495, 377);
            this.pValChecks.Name = "pValChecks";
            this.pValChecks.Padding = new Padding(5, 3, 0, 0);
            this.pValChecks.Size = new Size(118, 75);
            this.pValChecks.TabIndex = 205;
            // 
            // chkValR
            // 
            this.chkValR.AutoSize = true;
            this.chkValR.Checked = true;
            this.chkValR.CheckState = CheckState.Checked;
            this.chkValR.Dock = DockStyle.Top;
            this.chkValR.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkValR.Location = new Point(5, 53);
            this.chkValR.Margin = new Padding(3, 20, 3, 3);
            this.chkValR.Name = "chkValR";
            this.chkValR.Padding = new Padding(2);
            this.chkValR.Size = new Size(113, 24);
            this.chkValR.TabIndex = 10;
            this.chkValR.Text = "Right";
            this.chkValR.UseVisualStyleBackColor = true;
            this.chkValR.CheckedChanged += new EventHandler(this.HandleEdgeControlChanged);
            // 
            // chkValL
            // 
            this.chkValL.AutoSize = true;
            this.chkValL.Checked = true;
            this.chkValL.CheckState = CheckState.Checked;
            this.chkValL.Dock = DockStyle.Top;
            this.chkValL.FlatAppearance.BorderSize = 0;
            this.chkValL.FlatAppearance.CheckedBackColor = Color.DeepSkyBlue;
            this.chkValL.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkValL.Location = new Point(5, 29);
            this.chkValL.Margin = new Padding(3, 20, 0, 3);
            this.chkValL.Name = "chkValL";
            this.chkValL.Padding = new Padding(2);
            this.chkValL.Size = new Size(113, 24);
            this.chkValL.TabIndex = 9;
            this.chkValL.Text = "Left";
            this.chkValL.UseVisualStyleBackColor = true;
            this.chkValL.CheckedChanged += new EventHandler(this.HandleEdgeControlChanged);
            // 
            // chkProtectV
            // 
            this.chkProtectV.AutoSize = true;
            this.chkProtectV.Checked = true;
            this.chkProtectV.CheckState = CheckState.Checked;
            this.chkProtectV.Dock = DockStyle.Top;
            this.chkProtectV.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkProtectV.Location = new Point(5, 3);
            this.chkProtectV.Name = "chkProtectV";
            this.chkProtectV.Padding = new Padding(2);
            this.chkProtectV.Size = new Size(113, 26);
            this.chkProtectV.TabIndex = 11;
            this.chkProtectV.Text = "Protect";
            this.chkProtectV.UseVisualStyleBackColor = true;
            this.chkProtectV.CheckedChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // panel3
            // 
            this.tableMain.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.chkProtectH);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(495, 113);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new Padding(5, 12, 0, 0);
            this.panel3.Size = new Size(118, 105);
            this.panel3.TabIndex = 206;
            // 
            // chkProtectH
            // 
            this.chkProtectH.AutoSize = true;
            this.chkProtectH.Checked = true;
            this.chkProtectH.CheckState = CheckState.Checked;
            this.chkProtectH.Dock = DockStyle.Top;
            this.chkProtectH.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkProtectH.ForeColor = Color.White;
            this.chkProtectH.Location = new Point(5, 12);
            this.chkProtectH.Name = "chkProtectH";
            this.chkProtectH.Padding = new Padding(2);
            this.chkProtectH.Size = new Size(113, 26);
            this.chkProtectH.TabIndex = 10;
            this.chkProtectH.Text = "Protect";
            this.chkProtectH.UseVisualStyleBackColor = true;
            this.chkProtectH.CheckedChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(55, 466);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 18);
            this.label2.TabIndex = 207;
            this.label2.Text = "Contrast";
            // 
            // chkProtectC
            // 
            this.chkProtectC.AutoSize = true;
            this.chkProtectC.Checked = true;
            this.chkProtectC.CheckState = CheckState.Checked;
            this.tableMain.SetColumnSpan(this.chkProtectC, 2);
            this.chkProtectC.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkProtectC.Location = new Point(138, 462);
            this.chkProtectC.Margin = new Padding(3, 5, 3, 3);
            this.chkProtectC.Name = "chkProtectC";
            this.chkProtectC.Padding = new Padding(3);
            this.chkProtectC.Size = new Size(81, 28);
            this.chkProtectC.TabIndex = 208;
            this.chkProtectC.Text = "Protect";
            this.chkProtectC.UseVisualStyleBackColor = true;
            this.chkProtectC.CheckedChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // panel1
            // 
            this.tableMain.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.chkBlend);
            this.panel1.Controls.Add(this.chkEnable);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(135, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(449, 40);
            this.panel1.TabIndex = 209;
            // 
            // chkBlend
            // 
            this.chkBlend.AutoSize = true;
            this.chkBlend.Dock = DockStyle.Left;
            this.chkBlend.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkBlend.Location = new Point(143, 0);
            this.chkBlend.Name = "chkBlend";
            this.chkBlend.Padding = new Padding(40, 2, 0, 2);
            this.chkBlend.Size = new Size(184, 40);
            this.chkBlend.TabIndex = 199;
            this.chkBlend.Text = "Enable Blending";
            this.chkBlend.UseVisualStyleBackColor = true;
            this.chkBlend.CheckedChanged += new EventHandler(this.HandleEnable);
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Dock = DockStyle.Left;
            this.chkEnable.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.chkEnable.Location = new Point(0, 0);
            this.chkEnable.Margin = new Padding(0);
            this.chkEnable.Name = "chkEnable";
            this.chkEnable.Padding = new Padding(10, 2, 0, 2);
            this.chkEnable.Size = new Size(143, 40);
            this.chkEnable.TabIndex = 198;
            this.chkEnable.Text = "Enable Control";
            this.chkEnable.UseVisualStyleBackColor = true;
            this.chkEnable.CheckedChanged += new EventHandler(this.HandleEnable);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(75, 48);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 18);
            this.label3.TabIndex = 210;
            this.label3.Text = "Blend";
            // 
            // trackBlend
            // 
            this.trackBlend.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableMain.SetColumnSpan(this.trackBlend, 4);
            this.trackBlend.Dock = DockStyle.Fill;
            this.trackBlend.Location = new Point(123, 40);
            this.trackBlend.Margin = new Padding(0);
            this.trackBlend.Maximum = 100M;
            this.trackBlend.Minimum = 0M;
            this.trackBlend.Name = "trackBlend";
            this.trackBlend.Size = new Size(461, 35);
            this.trackBlend.Step = 1M;
            this.trackBlend.TabIndex = 211;
            this.trackBlend.Value = 0M;
            this.trackBlend.ValueChanged += new EventHandler(this.HandleControlValueChanged);
            // 
            // VirtualPaMemPane
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Controls.Add(this.tableMain);
            this.Name = "VirtualPaMemPane";
            this.Size = new Size(616, 500);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.pValEdge.ResumeLayout(false);
            this.pSatEdge.ResumeLayout(false);
            this.pSatChecks.ResumeLayout(false);
            this.pSatChecks.PerformLayout();
            this.pValChecks.ResumeLayout(false);
            this.pValChecks.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
