/*
 * Runs a patch-validation screen: a grid lists patch sets with tick boxes, the highlighted set is
 * drawn in the patch view, and the Measure button passes the ticked sets to the MeasureVM. The
 * view model's "measurements" and "progress" notices arrive through SyncData, which adds new
 * results to the result list and refreshes the progress bar. Tick-box clicks keep the set and
 * color counters current, and those counters gate measuring. Saving a new or edited set rebuilds
 * the grid, which clears every tick and resets the counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using StartForm;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    // Controller class for main view
    internal sealed class ValidationView : WorkflowView
    {
        // View controls
        private Button              btnMeasure;
        private Panel               pRGB;
        private NumericTextBox      numR;
        private NumericTextBox      numB;
        private NumericTextBox      numG;
        private Label               label2;
        private Label               label1;
        private Label               label10;
        private Panel               pPatchSet;
        private Panel               pPatchList;
        private Button              btnNew;
        private Label               lbSep01;
        private Panel               pPatchSetInfo;
        private Label               label4;                 // Macbeth Chart

        private FontDialog          fontDialog1;
        private PatchList           patchView;
        private Panel               pInfo02;
        private Panel               pInfo01;
        private Panel               pProgress;
        private ProgressBar         progressBar;
        private Label               lbProgress;

        private TabControlEx        tabPatchView;
        private TabPage             tabSet;
        private TabPage             tabCustom;
        private TabPage             tabResult;
        private DEList              deList;
        private DataGridView        gridPatchSet;
        private DataGridViewCheckBoxColumn colCheck;
        private DataGridViewTextBoxColumn colName;
        private Button              btnEdit;
        private Label               lbSelection;

        // Data model
        private MeasureVM           mVM = null;
        /// <summary>
        /// Rebuilt on every LoadPatchSets, in the same order as the grid rows, and each row's Tag
        /// points back into it.
        /// </summary>
        private List<PatchSetView>  mPatchSetViews = null;

        // View status
        private int                 mNumOfSelection = 0;
        /// <summary>
        /// Total colors across the ticked sets. Measuring is refused while this is zero, even if
        /// some set is ticked.
        /// </summary>
        private int                 mNumOfColors = 0;
        /// <summary>
        /// How many of mVM.Measurements are already shown in deList, so HandleMeasurements only
        /// appends the newer ones.
        /// </summary>
        private int                 mNumOfResults = 0;

        public ValidationView()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it uses the grid, the tab control and
            // the labels that the designer code creates.
            InitializeControls();
        }

        private void InitializeControls()
        {
            try
            {
                // The view model is created first because LoadPatchSets and UpdateProgress read
                // its PatchSets and MeasureProgress.
                mVM = new MeasureVM();
                this.Bind(mVM);

                // Hide the tab control titles
                tabPatchView.ItemSize = new Size(0, 1);

                // Hook events
                gridPatchSet.SelectionChanged += HandlePatchSetSelection;

                LoadPatchSets();
                UpdateSelection();
                UpdateProgress();

                panelA.BringToFront();
            }
            catch (Exception exp)
            {
                // Setup errors are logged and not rethrown, so the view is still constructed.
                LOG.Trace("Measure - Initialization", exp);
            }
        }
        /// <summary>
        /// Any property name other than these two is ignored.
        /// </summary>
        protected override void SyncData(string property)
        {
            switch (property)
            {
                case "measurements":
                    HandleMeasurements();
                    break;
                case "progress":
                    HandleProgress();
                    break;
            }
        }

        // Event handlers

        private void HandlePatchSetSelection(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most the first selected row matters.
            DataGridViewSelectedRowCollection rows = gridPatchSet.SelectedRows;
            if (rows == null || rows.Count == 0)
                return;
            DataGridViewRow row = rows[0];
            PatchSetView psv = row.Tag as PatchSetView;
            if (psv == null)
                return;

            // Set the patch view
            patchView.LoadPatchSet(psv.PatchSet, psv.Rows, psv.Cols);
            // For a set named "Macbeth Chart" holding 24 patches, this reads "Macbeth Chart - 24
            // Colors".
            label4.Text = psv.Name + " - " + psv.PatchSet.List.Count + " Colors";
            // Switches back to the set tab, even when the result tab is showing.
            tabPatchView.SelectedTab = tabSet;
        }

        // Loads the patch sets, on control startup and after a set is saved
        private void LoadPatchSets()
        {
            // A fresh list, so calling this again after a save does not duplicate views.
            mPatchSetViews = new List<PatchSetView>();

            // Load patch sets from view model
            List<PatchSet> sets = mVM.PatchSets;
            // Indices 0 to 6 are the predefined sets, so at least seven sets are needed. With
            // fewer, the grid stays empty. The custom sets follow them.
            if (sets.Count <= 6)
                return;

            // The first two always have different shapes from the rest
            ImportPatchSet(sets[0], 4, 6);
            // Shapes are 4 by 6 and 2 by 6, so 24 and 12 cells are laid out.
            ImportPatchSet(sets[1], 2, 6);

            // Each of the rest is shown as a single line, e.g. a 10-color set becomes 1 row × 10
            // columns.
            for (int i = 2; i < sets.Count;++i )
            {
                int n = sets[i].List.Count;
                ImportPatchSet(sets[i], 1, n);
            }

            // Clear and load the views
            gridPatchSet.Rows.Clear();
            // Grid rows are added in the same order as mPatchSetViews.
            for (int i = 0; i < mPatchSetViews.Count; ++i)
            {
                NewPatchSetRow(mPatchSetViews[i]);
            }
        }

        // Event handlers
        private void HandleGridDataClicked(object sender, DataGridViewCellEventArgs e)
        {
            // CellContentClick also fires for the name column, and those clicks are ignored.
            if (e.ColumnIndex != colCheck.Index)
                return;

            // Process checkbox selection only
            List<PatchSet> sel = GetSelection();
            if (sel == null)
            {
                mNumOfColors = 0;
                mNumOfSelection = 0;
            }
            else
            {
                // Ticking a 24-color set and a 12-color set gives mNumOfColors 36 and
                // mNumOfSelection 2.
                int n = sel == null ? 0 : sel.Sum(x => x.List.Count);
                mNumOfColors = n;
                mNumOfSelection = sel.Count;
            }
            UpdateSelection();
            UpdateProgress();
        }

        #region View status controls

        private void UpdateSelection()
        {
            // With the example above this shows "Selection: 2 sets, 36 colors".
            string txt = "Selection: " + Convert.ToString(mNumOfSelection) + " sets, ";
            txt += Convert.ToString(mNumOfColors) + " colors";
            this.lbSelection.Text = txt;
        }
        
        private void UpdateProgress()
        {
            int cur = mVM.MeasureProgress.Progress;
            int total = mVM.MeasureProgress.Total;

            // Synced automatically on trigger
            string txt = cur.ToString() + " / " + total.ToString();
            this.lbProgress.Text = txt;
            progressBar.Minimum = 0;
            // Maximum is set before Value so that Value is checked against the new range. A cur
            // below 0 or above total throws ArgumentOutOfRangeException.
            progressBar.Maximum = total;
            progressBar.Value = cur;
        }

        #endregion

        // Constructs a grid row with checkbox column and name column
        private void NewPatchSetRow(PatchSetView view)
        {
            // Rows.Add returns the index of the new row. Its tick-box cell is left at its default
            // value.
            int ri = gridPatchSet.Rows.Add();
            if (ri < 0)
                return;

            DataGridViewRow row = gridPatchSet.Rows[ri];
            // Cell 1 is the name column and cell 0 is the tick box. The Tag is what the selection
            // and tick handlers use to reach the set.
            row.Cells[1].Value = view.Name;
            row.Cells[1].ReadOnly = true;
            row.Tag = view;
        }
        private void ImportPatchSet(PatchSet set, int rows, int cols)
        {
            PatchSetView psv = new PatchSetView(set, rows, cols);
            mPatchSetViews.Add(psv);
        }



        #region Patch set selection control methods

        // Returns a list of selected patch sets from the patch set control column
        private List<PatchSet> GetSelection()
        {
            List<PatchSet> list = new List<PatchSet>();
            int n = gridPatchSet.Rows.Count;
            for (int i = 0; i < n; ++i)
            {
                DataGridViewRow row = gridPatchSet.Rows[i];
                DataGridViewCheckBoxCell cell = row.Cells[0] as DataGridViewCheckBoxCell;
                if (cell == null)
                    continue;
                // Reads the state as shown, including an edit not yet committed, so the click that
                // fired HandleGridDataClicked is already counted.
                if ((bool)cell.EditingCellFormattedValue)
                {
                    // Selected item in checkbox column
                    PatchSetView psv = row.Tag as PatchSetView;
                    if (psv == null)
                        continue;
                    list.Add(psv.PatchSet);
                }
            }
            return list;
        }
        #endregion


        // Event handlers
        private void HandleButtonClick(object sender, EventArgs e)
        {
            if (sender == btnMeasure)
            {
                List<PatchSet> sel = GetSelection();
                // Nothing is measured when no set is ticked or the ticked sets hold no colors.
                if (sel == null || sel.Count == 0 || mNumOfColors == 0)
                    return;
                // The result tab is shown before measuring starts so that results appear there as
                // they arrive.
                UpdateProgress();
                tabPatchView.SelectedTab = tabResult;
                this.mVM.Measure(sel);
            }
            else if (sender == btnNew)
            {
                PatchSetForm diag = new PatchSetForm();
                diag.Text = "New Patchset";
                diag.PatchSetName = "<Untitled Patchset>";
                // The set is saved only when the dialog closes with OK. Cancelling changes
                // nothing.
                if (diag.ShowDialog() == DialogResult.OK)
                    SavePatchSet(diag.PatchSet);
            }
            else if (sender == btnEdit)
            {
                // Only the custom sets can be edited
                PatchSet set = GetSelectedPatchSet();
                // The highlighted row decides which set is edited, not the ticked rows. Non-custom
                // sets are left alone.
                if (set == null || !mVM.IsCustom(set))
                    return;
                PatchSetForm diag = new PatchSetForm();
                diag.Text = "Edit Patchset";
                diag.PatchSetName = set.Name;
                // The dialog gets the existing set object, and whatever it returns in PatchSet is
                // saved.
                diag.PatchSet = set;
                if (diag.ShowDialog() == DialogResult.OK)
                    SavePatchSet(diag.PatchSet);
            }
        }

        // Keeps the set and lists the sets again, with no set ticked
        private void SavePatchSet(PatchSet set)
        {
            // Reloading rebuilds every row with an empty tick box, so both counters are reset to
            // match the grid.
            mVM.SavePatchSet(set);
            LoadPatchSets();
            // Redraws the patch view for whichever row is selected once the grid is rebuilt.
            HandlePatchSetSelection(gridPatchSet, EventArgs.Empty);
            mNumOfSelection = 0;
            mNumOfColors = 0;
            UpdateSelection();
        }

        // The set of the highlighted row
        private PatchSet GetSelectedPatchSet()
        {
            DataGridViewSelectedRowCollection rows = gridPatchSet.SelectedRows;
            if (rows == null || rows.Count == 0)
                return null;
            PatchSetView psv = rows[0].Tag as PatchSetView;
            return psv == null ? null : psv.PatchSet;
        }

        // Lists the results not shown yet, one row each
        private void HandleMeasurements()
        {
            // With 3 measurements and mNumOfResults at 1, entries 1 and 2 are appended and the
            // counter ends at 3.
            List<PatchMeasurement> list = mVM.Measurements;
            // A new measurement starts with no results
            if (list.Count == 0)
            {
                deList.Clear();
                mNumOfResults = 0;
            }
            for (; mNumOfResults < list.Count; ++mNumOfResults)
            {
                PatchMeasurement m = list[mNumOfResults];
                // Forces alpha to 255 whatever the top byte of the ToRGB value is, so the swatch
                // is opaque.
                Color c = Color.FromArgb(255, Color.FromArgb(m.Patch.ToRGB()));
                // X, Y, Z and DE are rounded to two decimals, for example 41.2367 becomes 41.24.
                deList.AddData(c, (float)Math.Round(m.Measurement.X, 2), (float)Math.Round(m.Measurement.Y, 2),
                    (float)Math.Round(m.Measurement.Z, 2), (float)Math.Round(m.DE, 2));
            }
        }
        private void HandleProgress()
        {
            UpdateProgress();
        }
      
        // View controller data structures
        private sealed class PatchSetView
        {
            /// <summary>
            /// The set shown for one grid row, with the row and column counts that patchView lays
            /// it out in.
            /// </summary>
            public PatchSet PatchSet { get; set; }
            public int Rows { get; set; }
            public int Cols { get; set; }

            public PatchSetView(PatchSet patches, int rows, int cols)
            {
                this.PatchSet = patches;
                this.Rows = rows;
                this.Cols = cols;
            }

            /// <summary>
            /// Falls back to "Patch Set" when no set is attached.
            /// </summary>
            public string Name { get { return this.PatchSet == null ? "Patch Set" : this.PatchSet.Name; } }
        }

        #region Designer code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed on explicit disposal. Base cleanup always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the grid and the tab control sit in panelA, the three buttons sit in
        /// panelB, and the selection and progress labels sit at the bottom. It wires the three
        /// buttons' Click events to HandleButtonClick and the grid's CellContentClick to
        /// HandleGridDataClicked.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.pRGB = new System.Windows.Forms.Panel();
            this.numB = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numG = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numR = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.pPatchSet = new System.Windows.Forms.Panel();
            this.pPatchSetInfo = new System.Windows.Forms.Panel();
            this.tabPatchView = new StartForm.TabControlEx();
            this.tabSet = new System.Windows.Forms.TabPage();
            this.patchView = new Talvavan.RALDALIN.Tools.UI.PatchList();
            this.tabCustom = new System.Windows.Forms.TabPage();
            this.tabResult = new System.Windows.Forms.TabPage();
            this.deList = new Talvavan.RALDALIN.Tools.UI.DEList();
            this.pInfo01 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.pPatchList = new System.Windows.Forms.Panel();
            this.gridPatchSet = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbSep01 = new System.Windows.Forms.Label();
            this.pInfo02 = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lbSelection = new System.Windows.Forms.Label();
            this.lbProgress = new System.Windows.Forms.Label();
            this.pProgress = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.btnEdit = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.pRGB.SuspendLayout();
            this.pPatchSet.SuspendLayout();
            this.pPatchSetInfo.SuspendLayout();
            this.tabPatchView.SuspendLayout();
            this.tabSet.SuspendLayout();
            this.tabCustom.SuspendLayout();
            this.tabResult.SuspendLayout();
            this.pInfo01.SuspendLayout();
            this.pPatchList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPatchSet)).BeginInit();
            this.pInfo02.SuspendLayout();
            this.pProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new System.Drawing.Size(1000, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new System.Drawing.Size(233, 44);
            this.txtTitle.Text = "Panel Validation";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.pPatchSet);
            this.panelA.Controls.Add(this.pProgress);
            this.panelA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelA.Padding = new System.Windows.Forms.Padding(30, 5, 5, 5);
            this.panelA.Size = new System.Drawing.Size(1000, 620);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.btnMeasure);
            this.panelB.Controls.Add(this.btnEdit);
            this.panelB.Controls.Add(this.btnNew);
            this.panelB.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelB.Location = new System.Drawing.Point(813, 60);
            this.panelB.Padding = new System.Windows.Forms.Padding(30, 0, 30, 0);
            this.panelB.Size = new System.Drawing.Size(187, 620);
            // 
            // pRGB
            // 
            this.pRGB.Controls.Add(this.numB);
            this.pRGB.Controls.Add(this.label2);
            this.pRGB.Controls.Add(this.numG);
            this.pRGB.Controls.Add(this.label1);
            this.pRGB.Controls.Add(this.numR);
            this.pRGB.Controls.Add(this.label10);
            this.pRGB.Location = new System.Drawing.Point(33, 37);
            this.pRGB.Name = "pRGB";
            this.pRGB.Padding = new System.Windows.Forms.Padding(10, 7, 10, 0);
            this.pRGB.Size = new System.Drawing.Size(397, 40);
            this.pRGB.TabIndex = 89;
            // 
            // numB
            // 
            this.numB.DecimalPlaces = 0;
            this.numB.Dock = System.Windows.Forms.DockStyle.Left;
            this.numB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numB.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numB.Location = new System.Drawing.Point(288, 7);
            this.numB.Max = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numB.Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numB.Name = "numB";
            this.numB.Size = new System.Drawing.Size(70, 26);
            this.numB.TabIndex = 2;
            this.numB.Text = "0";
            this.numB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numB.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(243, 7);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(20, 3, 5, 0);
            this.label2.Size = new System.Drawing.Size(45, 23);
            this.label2.TabIndex = 122;
            this.label2.Text = "B";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numG
            // 
            this.numG.DecimalPlaces = 0;
            this.numG.Dock = System.Windows.Forms.DockStyle.Left;
            this.numG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numG.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numG.Location = new System.Drawing.Point(173, 7);
            this.numG.Max = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numG.Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numG.Name = "numG";
            this.numG.Size = new System.Drawing.Size(70, 26);
            this.numG.TabIndex = 1;
            this.numG.Text = "0";
            this.numG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numG.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(126, 7);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(20, 3, 5, 0);
            this.label1.Size = new System.Drawing.Size(47, 23);
            this.label1.TabIndex = 121;
            this.label1.Text = "G";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numR
            // 
            this.numR.DecimalPlaces = 0;
            this.numR.Dock = System.Windows.Forms.DockStyle.Left;
            this.numR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numR.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numR.Location = new System.Drawing.Point(56, 7);
            this.numR.Max = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numR.Min = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numR.Name = "numR";
            this.numR.Size = new System.Drawing.Size(70, 26);
            this.numR.TabIndex = 0;
            this.numR.Text = "0";
            this.numR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numR.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Dock = System.Windows.Forms.DockStyle.Left;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(10, 7);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(20, 3, 5, 0);
            this.label10.Size = new System.Drawing.Size(46, 23);
            this.label10.TabIndex = 120;
            this.label10.Text = "R";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnMeasure
            // 
            this.btnMeasure.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnMeasure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMeasure.ForeColor = System.Drawing.Color.White;
            this.btnMeasure.Location = new System.Drawing.Point(29, 148);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(134, 40);
            this.btnMeasure.TabIndex = 44;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // pPatchSet
            // 
            this.pPatchSet.Controls.Add(this.pPatchSetInfo);
            this.pPatchSet.Controls.Add(this.pPatchList);
            this.pPatchSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatchSet.Location = new System.Drawing.Point(30, 5);
            this.pPatchSet.Name = "pPatchSet";
            this.pPatchSet.Size = new System.Drawing.Size(965, 516);
            this.pPatchSet.TabIndex = 124;
            // 
            // pPatchSetInfo
            // 
            this.pPatchSetInfo.Controls.Add(this.tabPatchView);
            this.pPatchSetInfo.Controls.Add(this.pInfo01);
            this.pPatchSetInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatchSetInfo.Location = new System.Drawing.Point(300, 0);
            this.pPatchSetInfo.Name = "pPatchSetInfo";
            this.pPatchSetInfo.Padding = new System.Windows.Forms.Padding(5);
            this.pPatchSetInfo.Size = new System.Drawing.Size(665, 516);
            this.pPatchSetInfo.TabIndex = 3;
            // 
            // tabPatchView
            // 
            this.tabPatchView.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabPatchView.Controls.Add(this.tabSet);
            this.tabPatchView.Controls.Add(this.tabCustom);
            this.tabPatchView.Controls.Add(this.tabResult);
            this.tabPatchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPatchView.Location = new System.Drawing.Point(5, 43);
            this.tabPatchView.Name = "tabPatchView";
            this.tabPatchView.SelectedIndex = 0;
            this.tabPatchView.Size = new System.Drawing.Size(655, 468);
            this.tabPatchView.TabIndex = 125;
            // 
            // tabSet
            // 
            this.tabSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabSet.Controls.Add(this.patchView);
            this.tabSet.Location = new System.Drawing.Point(-1, -1);
            this.tabSet.Name = "tabSet";
            this.tabSet.Padding = new System.Windows.Forms.Padding(3);
            this.tabSet.Size = new System.Drawing.Size(657, 445);
            this.tabSet.TabIndex = 0;
            this.tabSet.Text = "PatchSet";
            // 
            // patchView
            // 
            this.patchView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.patchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.patchView.Location = new System.Drawing.Point(3, 3);
            this.patchView.Name = "patchView";
            this.patchView.Size = new System.Drawing.Size(649, 437);
            this.patchView.TabIndex = 90;
            // 
            // tabCustom
            // 
            this.tabCustom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabCustom.Controls.Add(this.pRGB);
            this.tabCustom.Location = new System.Drawing.Point(-1, -1);
            this.tabCustom.Name = "tabCustom";
            this.tabCustom.Padding = new System.Windows.Forms.Padding(3);
            this.tabCustom.Size = new System.Drawing.Size(657, 445);
            this.tabCustom.TabIndex = 1;
            this.tabCustom.Text = "Custom";
            // 
            // tabResult
            // 
            this.tabResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tabResult.Controls.Add(this.deList);
            this.tabResult.Location = new System.Drawing.Point(-1, -1);
            this.tabResult.Name = "tabResult";
            this.tabResult.Padding = new System.Windows.Forms.Padding(3);
            this.tabResult.Size = new System.Drawing.Size(657, 445);
            this.tabResult.TabIndex = 2;
            this.tabResult.Text = "Result";
            // 
            // deList
            // 
            this.deList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deList.Location = new System.Drawing.Point(3, 3);
            this.deList.Name = "deList";
            this.deList.Size = new System.Drawing.Size(651, 439);
            this.deList.TabIndex = 91;
            // 
            // pInfo01
            // 
            this.pInfo01.Controls.Add(this.label4);
            this.pInfo01.Dock = System.Windows.Forms.DockStyle.Top;
            this.pInfo01.Location = new System.Drawing.Point(5, 5);
            this.pInfo01.Name = "pInfo01";
            this.pInfo01.Size = new System.Drawing.Size(655, 38);
            this.pInfo01.TabIndex = 92;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label4.Size = new System.Drawing.Size(655, 38);
            this.label4.TabIndex = 0;
            this.label4.Text = "Macbeth Chart - 24 Colors";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pPatchList
            // 
            this.pPatchList.Controls.Add(this.gridPatchSet);
            this.pPatchList.Controls.Add(this.lbSep01);
            this.pPatchList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pPatchList.Location = new System.Drawing.Point(0, 0);
            this.pPatchList.Name = "pPatchList";
            this.pPatchList.Padding = new System.Windows.Forms.Padding(5);
            this.pPatchList.Size = new System.Drawing.Size(300, 516);
            this.pPatchList.TabIndex = 1;
            // 
            // gridPatchSet
            // 
            this.gridPatchSet.AllowUserToAddRows = false;
            this.gridPatchSet.AllowUserToDeleteRows = false;
            this.gridPatchSet.AllowUserToResizeRows = false;
            this.gridPatchSet.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.gridPatchSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPatchSet.ColumnHeadersVisible = false;
            this.gridPatchSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridPatchSet.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridPatchSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPatchSet.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.gridPatchSet.Location = new System.Drawing.Point(5, 5);
            this.gridPatchSet.MultiSelect = false;
            this.gridPatchSet.Name = "gridPatchSet";
            this.gridPatchSet.RowHeadersVisible = false;
            this.gridPatchSet.RowTemplate.Height = 25;
            this.gridPatchSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPatchSet.ShowCellErrors = false;
            this.gridPatchSet.Size = new System.Drawing.Size(290, 501);
            this.gridPatchSet.TabIndex = 93;
            this.gridPatchSet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.HandleGridDataClicked);
            // 
            // colCheck
            // 
            this.colCheck.HeaderText = "Select";
            this.colCheck.Name = "colCheck";
            this.colCheck.Width = 40;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            // 
            // lbSep01
            // 
            this.lbSep01.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbSep01.Location = new System.Drawing.Point(5, 506);
            this.lbSep01.Name = "lbSep01";
            this.lbSep01.Size = new System.Drawing.Size(290, 5);
            this.lbSep01.TabIndex = 92;
            // 
            // pInfo02
            // 
            this.pInfo02.Controls.Add(this.progressBar);
            this.pInfo02.Controls.Add(this.lbSelection);
            this.pInfo02.Controls.Add(this.lbProgress);
            this.pInfo02.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pInfo02.Location = new System.Drawing.Point(1, 0);
            this.pInfo02.Name = "pInfo02";
            this.pInfo02.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.pInfo02.Size = new System.Drawing.Size(963, 91);
            this.pInfo02.TabIndex = 91;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(10, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(943, 11);
            this.progressBar.TabIndex = 88;
            // 
            // lbSelection
            // 
            this.lbSelection.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSelection.Location = new System.Drawing.Point(10, 5);
            this.lbSelection.Name = "lbSelection";
            this.lbSelection.Size = new System.Drawing.Size(943, 35);
            this.lbSelection.TabIndex = 90;
            this.lbSelection.Text = "Selection";
            this.lbSelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbProgress
            // 
            this.lbProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lbProgress.Location = new System.Drawing.Point(10, 51);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new System.Drawing.Size(943, 35);
            this.lbProgress.TabIndex = 89;
            this.lbProgress.Text = "1 / 24";
            this.lbProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pProgress
            // 
            this.pProgress.Controls.Add(this.pInfo02);
            this.pProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pProgress.Location = new System.Drawing.Point(30, 521);
            this.pProgress.Name = "pProgress";
            this.pProgress.Padding = new System.Windows.Forms.Padding(1, 0, 1, 3);
            this.pProgress.Size = new System.Drawing.Size(965, 94);
            this.pProgress.TabIndex = 93;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.btnNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnNew.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.btnNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.Location = new System.Drawing.Point(29, 33);
            this.btnNew.Margin = new System.Windows.Forms.Padding(5, 10, 3, 6);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(134, 40);
            this.btnNew.TabIndex = 91;
            this.btnNew.Text = "New ";
            this.btnNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnEdit.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnEdit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkGray;
            this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.Location = new System.Drawing.Point(29, 89);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(5, 10, 3, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(134, 40);
            this.btnEdit.TabIndex = 92;
            this.btnEdit.Text = "Edit";
            this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // ValidationView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.MinimumSize = new System.Drawing.Size(1000, 680);
            this.Name = "ValidationView";
            this.Size = new System.Drawing.Size(1000, 680);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.pRGB.ResumeLayout(false);
            this.pRGB.PerformLayout();
            this.pPatchSet.ResumeLayout(false);
            this.pPatchSetInfo.ResumeLayout(false);
            this.tabPatchView.ResumeLayout(false);
            this.tabSet.ResumeLayout(false);
            this.tabCustom.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            this.pInfo01.ResumeLayout(false);
            this.pPatchList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPatchSet)).EndInit();
            this.pInfo02.ResumeLayout(false);
            this.pProgress.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Designer code
    }
}
