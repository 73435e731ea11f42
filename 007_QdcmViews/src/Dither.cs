/*
 * A dither settings page: a user control whose enable box, per-channel strength lists, mode box
 * and 4x4 grid of number boxes are turned into "UPDATE_DITHER" or "ENABLE_DITHER_HW" intents for
 * the device. Every control change runs UpdateDither, which reads the whole page and sends the
 * full state at once, not just the changed value. Bulk edits (defaults, clearing, loading) first
 * set a shared in-progress flag, so each control's change event returns early. They then clear the
 * flag and call UpdateDither once. Settings are saved to and restored from a "dither" XML element,
 * and the Next/Back properties announce their changes through intents.
 */
using System.Diagnostics;

using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using static QdcmViews.WorkflowViewSettings;

namespace QdcmViews
{
    using System.Windows.Forms;

    public partial class Dither : UserControl, IWorkflowView
    {
        #region Members

        /// <summary>
        /// Filled in row-major order by Initialize, so index i holds the box at row i /
        /// ColumnCount, column i % ColumnCount; with the 4x4 grid, index 5 is row 1, column 1.
        /// </summary>
        List<NumericUpDown>    __matrixNumericUpDowns;
        /// <summary>
        /// Read by UpdateDither to skip sending while several controls are set in one go. It is a
        /// single bool, not a counter: one End call clears it however many Start calls came before.
        /// </summary>
        bool                   __controlSettingTransactionInProgress;

        #endregion

        #region Constructor and Destructor

        public Dither()
        {
            // -------------------------------------------
            // Initialization of control and class members
            // -------------------------------------------
            try
            {
                InitializeComponent();

                // Must follow InitializeComponent, because it reads the grid's RowCount and
                // ColumnCount and adds boxes to the panel the designer creates.
                Initialize();

                // default state
                mAllowNext = true;
                // The fields are set directly rather than through the properties, so no
                // ENABLE_NEXT or ENABLE_BACK intent is sent during construction.
                mAllowBack = true;
            }
            catch
            {
                // Runs only when construction threw; the base class releases what was built so
                // far, and the rethrow passes the original exception to the caller.
                base.Dispose(true);

                throw;
            }
        }

        #endregion

        #region Private methods

        private void Initialize()
        {
            // create dynamic controls

            #region create the matrix number dialogs

            __matrixNumericUpDowns = new List<NumericUpDown>();

            // With the designer's 4 rows and 4 columns this makes 16 boxes, the count
            // SetDefaultAdjustments asserts against and LoadSetting reads back.
            for (int row = 0; row != tableLayoutPanelMatrix.RowCount; row++)
            {
                for (int col = 0; col != tableLayoutPanelMatrix.ColumnCount; col++)
                {
                    // -----------------
                    // matrix parameters
                    // -----------------
                    var numericUpDown = new NumericUpDown();

                    __matrixNumericUpDowns.Add(numericUpDown);

                    numericUpDown.CreateControl();
                    numericUpDown.Visible       = true;
                    numericUpDown.TextAlign     = HorizontalAlignment.Center;
                    // Setting Parent adds the box to the panel's controls, so the SetColumn and
                    // SetRow calls that follow place it in its cell, where GetControlFromPosition
                    // later finds it.
                    numericUpDown.Parent        = tableLayoutPanelMatrix;
                    // Every box shares one handler, so an edit of any element sends the whole
                    // matrix again through UpdateDither.
                    numericUpDown.ValueChanged += HandleMatrixElement_ValueChanged;

                    tableLayoutPanelMatrix.SetColumn(numericUpDown, col);
                    tableLayoutPanelMatrix.SetRow   (numericUpDown, row);
                }
            }

            #endregion

            // The designer leaves the box checked, so this change raises CheckedChanged during
            // construction: the handler greys out the inputs, clears the selections, zeroes the
            // matrix and sends one ENABLE_DITHER_HW intent with enable false.
            checkBoxEnable.Checked = false;
        }

        /// <summary>
        /// Used when dither is switched on and by Reset. All three strengths go to HIGH (list index
        /// 3) and mode to "0", then the matrix is filled from the
        /// GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS intent. When that intent succeeds, the flag is
        /// cleared and one update is sent; when it fails, only "Error" is written to the console
        /// and no update is sent.
        /// </summary>
        private void SetDefaultAdjustments()
        {
           
            StartControlSettingTransaction();

            // ====================
            // default STRENGTH[0]
            // ====================
            uint dither = ListBoxIndexFromStrengthValue(LANROREX.DITHER_defaults.STRENGTH_HIGH);
            // While the flag is set, the SelectedIndexChanged handlers these assignments raise
            // return without sending.
            listBoxRedStrength  .SelectedIndex = (int)dither;
            listBoxGreenStrength.SelectedIndex = (int)dither;
            listBoxBlueStrength .SelectedIndex = (int)dither;
            // With the drop-down-list style, setting Text selects the matching item "0" at index
            // 0, which UpdateDither turns into mode 0.
            comboBoxMode        .Text = "0";
           
            // ======================
            // default MATRIX[16]
            // ======================
            Intent intent = new Intent();
            intent.Action = "GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS";

            intent.Run();

            if (intent.Status == IntentStatus.Error)
            {
                
                Console.WriteLine("Error");
            }
            else
            {
                // The list is expected to hold one value per number box, in the same row-major
                // order as the boxes.
                List<uint> elements = intent.GetData("elements") as List<uint>;
                Debug.Assert(elements.Count == __matrixNumericUpDowns.Count);
                for(int i = 0; i < elements.Count;i++)
                {
                    decimal decimalElement = elements[i];

                    // The boxes keep the default NumericUpDown range of 0 to 100, so an element
                    // outside it makes this assignment throw ArgumentOutOfRangeException.
                    __matrixNumericUpDowns[i].Value = decimalElement;
                }
             
                EndControlSettingTransaction();

                UpdateDither();
            }
        }

        /// <summary>
        /// Sends the page's whole state in one intent. With the box unchecked, it sends only a
        /// hardware disable. Otherwise it sends enable, the three strengths, the mode, a fixed
        /// dither mode and all matrix elements.
        /// </summary>
        private void UpdateDither()
        {
            if (IsControlSettingTransactionInProgress())
            {
                return;
            }

            if(this.checkBoxEnable.Checked == false)//check if enable box is checked
            {
                Intent intent = new Intent();
                intent.Action = "ENABLE_DITHER_HW";
                intent.SetData("enable", false);
                intent.Run();

                if (intent.Status == IntentStatus.Error)
                {

                    Console.WriteLine("Error");
                }
            }
            else
            {
                uint[]                __matrixElements;

                // =================
                // matrix parameters
                // =================
                __matrixElements = GetArrayOfMatrixElementsFromMatrixNumericUpDowns();

                // SelectedIndex is cast to uint, so a cleared list's -1 reaches the mapping as
                // uint.MaxValue. Example: "Mid" at index 2 becomes STRENGTH_MID.
                uint red = (uint)StrengthValueFromListBoxIndex((uint)listBoxRedStrength.SelectedIndex);
                uint green = (uint)StrengthValueFromListBoxIndex((uint)listBoxGreenStrength.SelectedIndex);
                uint blue = (uint)StrengthValueFromListBoxIndex((uint)listBoxBlueStrength.SelectedIndex);
                // Any text other than "0", including an empty one, gives 1; "0" gives 0.
                int mode = comboBoxMode.Text != "0" ? 1 : 0;

                Intent intent = new Intent();
                intent.Action = "UPDATE_DITHER";
                intent.SetData("enable", true);
                intent.SetData("red", red);
                intent.SetData("green", green);
                intent.SetData("blue", blue);
                // The service takes the mode as the temporal enable; this page has no luma choice,
                // so it asks for colour interleave.
                intent.SetData("temporal_enable", (uint)mode);
                intent.SetData("dither_mode", QDCMTYPES.DITHER_MODE.DYNAMIC_DITHER_NORMAL);
                // The 16 elements in row-major order, copied into an array by
                // GetArrayOfMatrixElementsFromMatrixNumericUpDowns.
                intent.SetData("matrix", __matrixElements);
                
                intent.Run();

                if (intent.Status == IntentStatus.Error)
                {

                    Console.WriteLine("Error");
                }
            }
        }

        /// <summary>
        /// Inverse of StrengthValueFromListBoxIndex: maps the four strength constants to list
        /// positions 0 to 3 in Off, Low, Mid, Hi order. Any other value asserts in debug builds and
        /// gives 0, which selects Off.
        /// </summary>
        private uint ListBoxIndexFromStrengthValue(uint eDither)
        {
            switch(eDither)
            {
                case LANROREX.DITHER_defaults.STRENGTH_OFF:
                    return 0;
                case LANROREX.DITHER_defaults.STRENGTH_LOW:
                    return 1;
                case LANROREX.DITHER_defaults.STRENGTH_MID:
                    return 2;
                case LANROREX.DITHER_defaults.STRENGTH_HIGH:
                    return 3;
                default:
                    Debug.Assert(false, "Dither: Invalid Strength selection");
                    return 0;
            }
        }

        /// <summary>
        /// Index 0 maps to OFF and index 3 to HIGH, the order of the lists (Off, Low, Mid, Hi) as
        /// in the panel dither of the panel gamma view. An out-of-range index, including -1 from a
        /// cleared list, asserts in debug builds and falls back to HIGH.
        /// </summary>
        private uint StrengthValueFromListBoxIndex(uint index)
        {
            switch (index)
            {
                case 0:
                    return LANROREX.DITHER_defaults.STRENGTH_OFF;
                case 1:
                    return LANROREX.DITHER_defaults.STRENGTH_LOW;
                case 2:
                    return LANROREX.DITHER_defaults.STRENGTH_MID;
                case 3:
                    return LANROREX.DITHER_defaults.STRENGTH_HIGH;
                default:
                    Debug.Assert(false, "Dither: Invalid Strength selection");
                    return LANROREX.DITHER_defaults.STRENGTH_HIGH;
            }
        }

        /// <summary>
        /// Reads cells by grid position, not through the box list, in the same row-major order
        /// Initialize used, so element k is the box at row k / ColumnCount, column k % ColumnCount.
        /// Decimal.ToUInt32 drops any fraction.
        /// </summary>
        private List<uint> GetListOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<uint> matrixElements = new List<uint>();

            for (int row = 0; row != tableLayoutPanelMatrix.RowCount; row++)
            {
                for (int col = 0; col != tableLayoutPanelMatrix.ColumnCount; col++)
                {
                    NumericUpDown dialog = tableLayoutPanelMatrix.GetControlFromPosition(col, row) as NumericUpDown;

                    // =======
                    // element
                    // =======
                    decimal    decimalElem = dialog.Value;

                    matrixElements.Add(Decimal.ToUInt32(decimalElem));
                }
            }

            return matrixElements;
        }

        /// <summary>
        /// Writes elements in the same row-major order. The list needs at least RowCount *
        /// ColumnCount entries, or the indexer throws ArgumentOutOfRangeException. Each assignment
        /// raises ValueChanged, so callers wrap this in a setting transaction.
        /// </summary>
        private void SetListOfMatrixElementsToMatrixNumericUpDowns(List<uint> elements)
        {
            int    offset     = 0;

            for (int row = 0; row != tableLayoutPanelMatrix.RowCount; row++)
            {
                for (int col = 0; col != tableLayoutPanelMatrix.ColumnCount; col++)
                {
                    NumericUpDown dialog = tableLayoutPanelMatrix.GetControlFromPosition(col, row) as NumericUpDown;

                    // =======
                    // element
                    // =======
                    decimal    decimalElem = elements[offset++];

                    dialog.Value = decimalElem;
                }
            }
        }

        /// <summary>
        /// Copies the list into an array for the "matrix" data of the UPDATE_DITHER intent.
        /// </summary>
        private uint [] GetArrayOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<uint> elements = GetListOfMatrixElementsFromMatrixNumericUpDowns();
            uint[] array = new uint[elements.Count];
            for (int index = 0; index < elements.Count; index++)
                array[index] = elements[index];

            return array;
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Enables or greys out every input together with the box. Checking it loads the defaults
        /// and sends them. Unchecking it clears the selections to -1 and zeroes the matrix under
        /// the flag, so none of those changes sends anything; UpdateDither then sends a single
        /// hardware disable.
        /// </summary>
        private void HandleEnable_CheckedChanged(object sender, EventArgs e)
        {
            bool        state = checkBoxEnable.Checked;

            listBoxRedStrength  .Enabled   = state;
            listBoxGreenStrength.Enabled   = state;
            listBoxBlueStrength .Enabled   = state;
            comboBoxMode        .Enabled   = state;

            labelRedStrength    .Enabled   = state;
            labelGreenStrength  .Enabled   = state;
            labelBlueStrength   .Enabled   = state;
            labelMode           .Enabled   = state;
            buttonReset         .Enabled   = state;
            tableLayoutPanelMatrix.Enabled = state;

            if(state == true)
            {
                SetDefaultAdjustments();
            }
            else
            {
                StartControlSettingTransaction();

                listBoxRedStrength  .SelectedIndex = -1;
                listBoxGreenStrength.SelectedIndex = -1;
                listBoxBlueStrength .SelectedIndex = -1;
                comboBoxMode        .SelectedIndex = -1;

                int zero = 0;
                foreach (var matrixNumericUpDown in __matrixNumericUpDowns)
                {
                    decimal decimalElem = zero;

                    matrixNumericUpDown.Value = decimalElem;
                }

                EndControlSettingTransaction();

                UpdateDither();
            }
        }

        /// <summary>
        /// The button is enabled only while the box is checked, so the defaults it applies are sent
        /// with dither on.
        /// </summary>
        private void HandleReset_Click (object sender, EventArgs e)
        {
            SetDefaultAdjustments();
        }

        /// <summary>
        /// Each strength, mode and matrix handler resends the full state, and each returns at once
        /// during a setting transaction.
        /// </summary>
        private void HandleRedStrength_SelectedIndexChanged (object sender, EventArgs e)
        {
            UpdateDither();
        }

        private void HandleGreenStrength_SelectedIndexChanged (object sender, EventArgs e)
        {
            UpdateDither();
        }

        private void HandleBlueStrength_SelectedIndexChanged (object sender, EventArgs e)
        {
            UpdateDither();
        }

        private void HandleMode_SelectedIndexChanged (object sender, EventArgs e)
        {
            UpdateDither();
        }

        private void HandleMatrixElement_ValueChanged (object sender, EventArgs e)
        {
            UpdateDither();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Nothing is done on entering or leaving the page; the device is updated from the control
        /// handlers and LoadSetting.
        /// </summary>
        public virtual void EnterView ()
        {
        }

        public virtual void LeaveView ()
        {
        }

        /// <summary>
        /// Writes a "dither" child under xnode holding the check state, the three list indexes (-1
        /// when cleared), the mode text and one item per matrix element, named from
        /// matrixNumericUpDownValue0 upward. A null node is logged and nothing is written.
        /// </summary>
        public virtual void SaveSetting(XElement xnode)
        {
            if (null == xnode)
            {
                LOG.Error("Dither", "Error. Failed to save settings.");
                return;
            }
            XElement xelement = new XElement("dither");
            SaveItem(xelement, "checkBoxEnableChecked", checkBoxEnable.Checked.ToString());
            SaveItem(xelement, "listBoxRedStrengthIndex", listBoxRedStrength.SelectedIndex.ToString());
            SaveItem(xelement, "listBoxGreenStrengthIndex", listBoxGreenStrength.SelectedIndex.ToString());
            SaveItem(xelement, "listBoxBlueStrengthIndex", listBoxBlueStrength.SelectedIndex.ToString());
            SaveItem(xelement, "comboBoxModeText", comboBoxMode.Text);

            // =================
            // matrix parameters
            // =================
            List<uint> __matrixElements = new List<uint>();
            __matrixElements = GetListOfMatrixElementsFromMatrixNumericUpDowns();
            for (int i = 0; i < __matrixElements.Count; ++i)
            {
                string name = "matrixNumericUpDownValue" + i.ToString();
                SaveItem(xelement, name, __matrixElements[i].ToString());
            }

            xnode.Add(xelement);
        }

        /// <summary>
        /// Restores what SaveSetting wrote under "dither", then sends the device one update.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            // A null node, or one without a "dither" child, returns false and leaves the page
            // unchanged.
            XElement xelement = (null == xnode) ? null : xnode.Element("dither");
            if (null == xelement)
            {
                return false;
            }
            try
            {
                // This runs before the transaction starts, so if it changes the box,
                // CheckedChanged first applies the defaults or the cleared state. The saved values
                // below then overwrite them without sending.
                checkBoxEnable.Checked = bool.Parse(LoadItem(xelement, "checkBoxEnableChecked"));
                StartControlSettingTransaction();
                listBoxRedStrength  .SelectedIndex = int.Parse(LoadItem(xelement, "listBoxRedStrengthIndex"));
                listBoxGreenStrength.SelectedIndex = int.Parse(LoadItem(xelement, "listBoxGreenStrengthIndex"));
                listBoxBlueStrength .SelectedIndex = int.Parse(LoadItem(xelement, "listBoxBlueStrengthIndex"));
                comboBoxMode        .Text          = LoadItem(xelement, "comboBoxModeText");
                List<uint> elements = new List<uint>();
                // Reads one value per number box; a value that does not parse as uint, or one
                // outside the boxes' range when assigned, ends in the catch.
                for (int i = 0; i < __matrixNumericUpDowns.Count; ++i)
                {
                    elements.Add(uint.Parse(LoadItem(xelement, "matrixNumericUpDownValue" + i.ToString())));
                }
                SetListOfMatrixElementsToMatrixNumericUpDowns(elements);
            }
            catch (Exception ex)
            {
                // A failure returns false with the controls partly restored and nothing more sent;
                // the finally still clears the flag.
                LOG.Trace("Dither", ex);
                return false;
            }
            finally
            {
                EndControlSettingTransaction();
            }
            // Reached only on success: one update carrying the restored state.
            UpdateDither();
            return true;
        }

        public virtual void ApplyDefault ()
        {
        }

        public virtual void ApplySettings ()
        {
        }

        /// <summary>
        /// Sends ENABLE_NEXT or DISABLE_NEXT with this view only when the value changes; setting
        /// the same value again sends nothing.
        /// </summary>
        public virtual bool AllowNext
        {
            get
            {
                return mAllowNext;
            }
            set
            {
                if (mAllowNext != value)
                {
                    mAllowNext = value;

                    Intent  intent = new Intent();

                    intent.Action = mAllowNext ? "ENABLE_NEXT" : "DISABLE_NEXT";
                    intent.SetData("view", this);

                    intent.Run();
                }
            }
        }
        /// <summary>
        /// Same rule as AllowNext, with the ENABLE_BACK and DISABLE_BACK actions.
        /// </summary>
        public virtual bool AllowBack
        {
            get
            {
                return mAllowBack;
            }
            set
            {
                if (mAllowBack != value)
                {
                    mAllowBack = value;

                    Intent intent = new Intent();

                    intent.Action = mAllowBack ? "ENABLE_BACK" : "DISABLE_BACK";
                    intent.SetData("view", this);

                    intent.Run();
                }
            }
        }

        #endregion

        #region Disposing

        /// <summary>
        /// With disposing true, the designer components are released first, and the finally makes
        /// sure the base class is disposed even if that throws. From a finalizer, only the base
        /// class runs.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // dispose the designer components
                    DisposeComponents();
                }
                finally
                {
                    // dispose managed resources
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #endregion
        private void StartControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = true;
        }

        private void EndControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = false;
        }

        private bool IsControlSettingTransactionInProgress()
        {
            return __controlSettingTransactionInProgress;
        }

        protected bool mAllowNext;
        protected bool mAllowBack;

        #region Component Designer generated code

        private System.Windows.Forms.Label labelGreenStrength;
        private System.Windows.Forms.Label labelRedStrength;
        private System.Windows.Forms.Label labelBlueStrength;
        private System.Windows.Forms.ListBox listBoxRedStrength;
        private System.Windows.Forms.ListBox listBoxBlueStrength;
        private System.Windows.Forms.ListBox listBoxGreenStrength;
        private System.Windows.Forms.Label labelMode;
        /// <summary>
        /// Its RowCount and ColumnCount, 4 and 4 here, set how many number boxes Initialize creates
        /// and the order of the matrix lists.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMatrix;
        private System.Windows.Forms.CheckBox checkBoxEnable;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.ComboBox comboBoxMode;
        private System.Windows.Forms.Label textBoxDescription;
        private System.Windows.Forms.Label lbHwSetup;
        private System.Windows.Forms.Panel panelContainer;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The strength list items Off, Low, Mid, Hi must keep the order the strength mappings use,
        /// and the mode items "0" and "1" match UpdateDither's text test. The inputs start disabled
        /// while the enable box starts checked, which Initialize then clears.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dither));
            this.labelGreenStrength = new System.Windows.Forms.Label();
            this.labelRedStrength = new System.Windows.Forms.Label();
            this.labelBlueStrength = new System.Windows.Forms.Label();
            this.labelMode = new System.Windows.Forms.Label();
            this.listBoxRedStrength = new System.Windows.Forms.ListBox();
            this.listBoxBlueStrength = new System.Windows.Forms.ListBox();
            this.listBoxGreenStrength = new System.Windows.Forms.ListBox();
            this.tableLayoutPanelMatrix = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.comboBoxMode = new System.Windows.Forms.ComboBox();
            this.textBoxDescription = new System.Windows.Forms.Label();
            this.lbHwSetup = new System.Windows.Forms.Label();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelGreenStrength
            // 
            this.labelGreenStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGreenStrength.AutoSize = true;
            this.labelGreenStrength.Enabled = false;
            this.labelGreenStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGreenStrength.ForeColor = System.Drawing.Color.White;
            this.labelGreenStrength.Location = new System.Drawing.Point(168, 47);
            this.labelGreenStrength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelGreenStrength.Name = "labelGreenStrength";
            this.labelGreenStrength.Size = new System.Drawing.Size(112, 18);
            this.labelGreenStrength.TabIndex = 1;
            this.labelGreenStrength.Text = "Green Strength:";
            // 
            // labelRedStrength
            // 
            this.labelRedStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelRedStrength.AutoSize = true;
            this.labelRedStrength.Enabled = false;
            this.labelRedStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRedStrength.ForeColor = System.Drawing.Color.White;
            this.labelRedStrength.Location = new System.Drawing.Point(31, 47);
            this.labelRedStrength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRedStrength.Name = "labelRedStrength";
            this.labelRedStrength.Size = new System.Drawing.Size(98, 18);
            this.labelRedStrength.TabIndex = 3;
            this.labelRedStrength.Text = "Red Strength:";
            // 
            // labelBlueStrength
            // 
            this.labelBlueStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelBlueStrength.AutoSize = true;
            this.labelBlueStrength.Enabled = false;
            this.labelBlueStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBlueStrength.ForeColor = System.Drawing.Color.White;
            this.labelBlueStrength.Location = new System.Drawing.Point(324, 47);
            this.labelBlueStrength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelBlueStrength.Name = "labelBlueStrength";
            this.labelBlueStrength.Size = new System.Drawing.Size(100, 18);
            this.labelBlueStrength.TabIndex = 5;
            this.labelBlueStrength.Text = "Blue Strength:";
            // 
            // labelMode
            // 
            this.labelMode.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelMode.AutoSize = true;
            this.labelMode.Enabled = false;
            this.labelMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMode.ForeColor = System.Drawing.Color.White;
            this.labelMode.Location = new System.Drawing.Point(474, 47);
            this.labelMode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(53, 20);
            this.labelMode.TabIndex = 7;
            this.labelMode.Text = "Mode:";
            // 
            // listBoxRedStrength
            // 
            this.listBoxRedStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.listBoxRedStrength.Enabled = false;
            this.listBoxRedStrength.FormattingEnabled = true;
            this.listBoxRedStrength.ItemHeight = 20;
            this.listBoxRedStrength.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Mid",
            "Hi"});
            this.listBoxRedStrength.Location = new System.Drawing.Point(35, 69);
            this.listBoxRedStrength.Name = "listBoxRedStrength";
            this.listBoxRedStrength.Size = new System.Drawing.Size(94, 104);
            this.listBoxRedStrength.TabIndex = 10;
            this.listBoxRedStrength.SelectedIndexChanged += new System.EventHandler(this.HandleRedStrength_SelectedIndexChanged);
            // 
            // listBoxBlueStrength
            // 
            this.listBoxBlueStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.listBoxBlueStrength.Enabled = false;
            this.listBoxBlueStrength.FormattingEnabled = true;
            this.listBoxBlueStrength.ItemHeight = 20;
            this.listBoxBlueStrength.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Mid",
            "Hi"});
            this.listBoxBlueStrength.Location = new System.Drawing.Point(327, 69);
            this.listBoxBlueStrength.Name = "listBoxBlueStrength";
            this.listBoxBlueStrength.Size = new System.Drawing.Size(103, 104);
            this.listBoxBlueStrength.TabIndex = 11;
            this.listBoxBlueStrength.SelectedIndexChanged += new System.EventHandler(this.HandleBlueStrength_SelectedIndexChanged);
            // 
            // listBoxGreenStrength
            // 
            this.listBoxGreenStrength.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.listBoxGreenStrength.Enabled = false;
            this.listBoxGreenStrength.FormattingEnabled = true;
            this.listBoxGreenStrength.ItemHeight = 20;
            this.listBoxGreenStrength.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Mid",
            "Hi"});
            this.listBoxGreenStrength.Location = new System.Drawing.Point(172, 69);
            this.listBoxGreenStrength.Name = "listBoxGreenStrength";
            this.listBoxGreenStrength.Size = new System.Drawing.Size(108, 104);
            this.listBoxGreenStrength.TabIndex = 12;
            this.listBoxGreenStrength.SelectedIndexChanged += new System.EventHandler(this.HandleGreenStrength_SelectedIndexChanged);
            // 
            // tableLayoutPanelMatrix
            // 
            this.tableLayoutPanelMatrix.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.tableLayoutPanelMatrix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanelMatrix.ColumnCount = 4;
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.Enabled = false;
            this.tableLayoutPanelMatrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelMatrix.Location = new System.Drawing.Point(35, 249);
            this.tableLayoutPanelMatrix.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanelMatrix.Name = "tableLayoutPanelMatrix";
            this.tableLayoutPanelMatrix.RowCount = 4;
            this.tableLayoutPanelMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.Size = new System.Drawing.Size(160, 137);
            this.tableLayoutPanelMatrix.TabIndex = 7;
            this.tableLayoutPanelMatrix.Visible = false;
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEnable.ForeColor = System.Drawing.Color.White;
            this.checkBoxEnable.Location = new System.Drawing.Point(35, 5);
            this.checkBoxEnable.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(78, 24);
            this.checkBoxEnable.TabIndex = 13;
            this.checkBoxEnable.Text = "Enable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.HandleEnable_CheckedChanged);
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonReset.AutoSize = true;
            this.buttonReset.Enabled = false;
            this.buttonReset.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.ForeColor = System.Drawing.Color.Black;
            this.buttonReset.Location = new System.Drawing.Point(34, 202);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(86, 28);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.HandleReset_Click);
            // 
            // comboBoxMode
            // 
            this.comboBoxMode.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMode.Enabled = false;
            this.comboBoxMode.FormattingEnabled = true;
            this.comboBoxMode.Items.AddRange(new object[] {
            "0",
            "1"});
            this.comboBoxMode.Location = new System.Drawing.Point(477, 70);
            this.comboBoxMode.Name = "comboBoxMode";
            this.comboBoxMode.Size = new System.Drawing.Size(70, 28);
            this.comboBoxMode.TabIndex = 14;
            this.comboBoxMode.SelectedIndexChanged += new System.EventHandler(this.HandleMode_SelectedIndexChanged);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxDescription.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(27, 52);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(180, 473);
            this.textBoxDescription.TabIndex = 125;
            this.textBoxDescription.Text = resources.GetString("textBoxDescription.Text");
            // 
            // lbHwSetup
            // 
            this.lbHwSetup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbHwSetup.AutoSize = true;
            this.lbHwSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHwSetup.ForeColor = System.Drawing.Color.White;
            this.lbHwSetup.Location = new System.Drawing.Point(33, 7);
            this.lbHwSetup.Name = "lbHwSetup";
            this.lbHwSetup.Size = new System.Drawing.Size(83, 29);
            this.lbHwSetup.TabIndex = 124;
            this.lbHwSetup.Text = "Dither";
            // 
            // panelContainer
            // 
            this.panelContainer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelContainer.Controls.Add(this.checkBoxEnable);
            this.panelContainer.Controls.Add(this.labelGreenStrength);
            this.panelContainer.Controls.Add(this.comboBoxMode);
            this.panelContainer.Controls.Add(this.labelRedStrength);
            this.panelContainer.Controls.Add(this.buttonReset);
            this.panelContainer.Controls.Add(this.labelBlueStrength);
            this.panelContainer.Controls.Add(this.labelMode);
            this.panelContainer.Controls.Add(this.tableLayoutPanelMatrix);
            this.panelContainer.Controls.Add(this.listBoxRedStrength);
            this.panelContainer.Controls.Add(this.listBoxGreenStrength);
            this.panelContainer.Controls.Add(this.listBoxBlueStrength);
            this.panelContainer.Location = new System.Drawing.Point(235, 17);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(599, 453);
            this.panelContainer.TabIndex = 126;
            // 
            // Dither
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.lbHwSetup);
            this.Controls.Add(this.panelContainer);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Dither";
            this.Size = new System.Drawing.Size(874, 650);
            this.panelContainer.ResumeLayout(false);
            this.panelContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
