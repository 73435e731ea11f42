/*
 * Shows a workflow page for PA dither: an Enable check box, strength and offset lists, and a 4x4
 * grid of number spinners, whose state is pushed to the device through Intent actions. Nearly
 * every control event ends in UpdatePADither, which sends either a disable request or one
 * UPDATE_PA_DITHER carrying a strength code, an offset flag and the 16 matrix values. A shared
 * transaction flag lets EnableDitherPA, SetDefaultAdjustments, LoadSetting and ApplyDefault change
 * many controls while the resulting events send nothing, then send one update once the flag is
 * cleared. SaveSetting and LoadSetting carry the same state through a pa_dither XML element.
 */
namespace QdcmViews
{
    using Talvavan.RALDALIN.Tools.Framework;
    using Talvavan.RALDALIN.Tools.UI;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using static QdcmViews.WorkflowViewSettings;

    public partial class DitherPA : UserControl, IWorkflowView
    {
        private Label labelStrength;
        private Label labelOffset;
        private ComboBox comboBoxStrength;
        private ComboBox comboBoxOffset;
        private TableLayoutPanel tableLayoutPanelMatrix;
        private CheckBox checkBoxEnable;
        private Button buttonReset;
        private Label textBoxDescription;
        private Label lbHwSetup;
        private Panel panel1;
        private Container components;
        /// <summary>
        /// Sixteen spinners in row-major order, so list index k sits at row k / 4, column k % 4 of
        /// the grid; built once in Initialize.
        /// </summary>
        private List<NumericUpDown> __matrixNumericUpDowns;
        /// <summary>
        /// While true, UpdatePADither sends nothing and HandleEnable_CheckedChanged ignores the
        /// check box, so a batch of control changes produces no device traffic until the flag is
        /// cleared.
        /// </summary>
        private bool __controlSettingTransactionInProgress;
        /// <summary>
        /// Backing fields for AllowNext and AllowBack; the constructor writes them directly, so no
        /// ENABLE_ or DISABLE_ intent is sent at construction.
        /// </summary>
        protected bool mAllowNext;
        protected bool mAllowBack;

        /// <summary>
        /// If InitializeComponent or Initialize throws, flag stays false and the finally disposes
        /// the half-built control before the exception propagates.
        /// </summary>
        public DitherPA()
        {
            this.__controlSettingTransactionInProgress = false;
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.Initialize();
                this.mAllowNext = true;
                this.mAllowBack = true;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Base disposal runs in the finally, so it still happens if disposing the component
            // container throws.
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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
        /// Designer layout. The strength, offset, reset and matrix controls start disabled and the
        /// matrix panel hidden; the handlers are wired here, so later property changes made in code
        /// also reach them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DitherPA));
            this.labelStrength = new System.Windows.Forms.Label();
            this.labelOffset = new System.Windows.Forms.Label();
            this.comboBoxStrength = new System.Windows.Forms.ComboBox();
            this.comboBoxOffset = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanelMatrix = new TableLayoutPanel();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.textBoxDescription = new System.Windows.Forms.Label();
            this.lbHwSetup = new System.Windows.Forms.Label();
            Panel panel1 = new Panel();
            this.panel1 = panel1;

            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelStrength
            // 
            this.labelStrength.AutoSize = true;
            this.labelStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStrength.ForeColor = System.Drawing.Color.White;
            this.labelStrength.Location = new System.Drawing.Point(7, 41);
            this.labelStrength.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelStrength.Name = "labelStrength";
            this.labelStrength.Size = new System.Drawing.Size(75, 20);
            this.labelStrength.TabIndex = 2;
            this.labelStrength.Text = "Strength:";
            // 
            // labelOffset
            // 
            this.labelOffset.AutoSize = true;
            this.labelOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOffset.ForeColor = System.Drawing.Color.White;
            this.labelOffset.Location = new System.Drawing.Point(240, 41);
            this.labelOffset.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(57, 20);
            this.labelOffset.TabIndex = 4;
            this.labelOffset.Text = "Offset:";
            // 
            // comboBoxStrength
            // 
            this.comboBoxStrength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStrength.Enabled = false;
            this.comboBoxStrength.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxStrength.FormattingEnabled = true;
            this.comboBoxStrength.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8"});
            this.comboBoxStrength.Location = new System.Drawing.Point(11, 70);
            this.comboBoxStrength.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxStrength.Name = "comboBoxStrength";
            this.comboBoxStrength.Size = new System.Drawing.Size(148, 24);
            this.comboBoxStrength.TabIndex = 5;
            this.comboBoxStrength.SelectedIndexChanged += new System.EventHandler(this.HandleStrength_SelectedIndexChanged);
            // 
            // comboBoxOffset
            // 
            this.comboBoxOffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOffset.Enabled = false;
            this.comboBoxOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOffset.FormattingEnabled = true;
            this.comboBoxOffset.Items.AddRange(new object[] {
            "0",
            "8"});
            this.comboBoxOffset.Location = new System.Drawing.Point(244, 70);
            this.comboBoxOffset.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.comboBoxOffset.Name = "comboBoxOffset";
            this.comboBoxOffset.Size = new System.Drawing.Size(155, 24);
            this.comboBoxOffset.TabIndex = 6;
            this.comboBoxOffset.SelectedIndexChanged += new System.EventHandler(this.HandleOffset_SelectedIndexChanged);
            // 
            // tableLayoutPanelMatrix
            // 
            this.tableLayoutPanelMatrix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableLayoutPanelMatrix.ColumnCount = 4;
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanelMatrix.Enabled = false;
            this.tableLayoutPanelMatrix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelMatrix.Location = new System.Drawing.Point(11, 196);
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
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Checked = true;
            this.checkBoxEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxEnable.ForeColor = System.Drawing.Color.White;
            this.checkBoxEnable.Location = new System.Drawing.Point(11, 12);
            this.checkBoxEnable.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(78, 24);
            this.checkBoxEnable.TabIndex = 8;
            this.checkBoxEnable.Text = "Enable";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.HandleEnable_CheckedChanged);
            // 
            // buttonReset
            // 
            this.buttonReset.AutoSize = true;
            this.buttonReset.Enabled = false;
            this.buttonReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonReset.ForeColor = System.Drawing.Color.Black;
            this.buttonReset.Location = new System.Drawing.Point(11, 132);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(118, 34);
            this.buttonReset.TabIndex = 9;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.HandleReset_Click);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(30, 46);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(180, 431);
            this.textBoxDescription.TabIndex = 127;
            this.textBoxDescription.Text = resources.GetString("textBoxDescription.Text");
            // 
            // lbHwSetup
            // 
            this.lbHwSetup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbHwSetup.AutoSize = true;
            this.lbHwSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbHwSetup.ForeColor = System.Drawing.Color.White;
            this.lbHwSetup.Location = new System.Drawing.Point(28, 14);
            this.lbHwSetup.Name = "lbHwSetup";
            this.lbHwSetup.Size = new System.Drawing.Size(103, 25);
            this.lbHwSetup.TabIndex = 126;
            this.lbHwSetup.Text = "Dither PA";
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top;
            this.panel1.Controls.Add(this.checkBoxEnable);
            this.panel1.Controls.Add(this.labelStrength);
            this.panel1.Controls.Add(this.labelOffset);
            this.panel1.Controls.Add(this.buttonReset);
            this.panel1.Controls.Add(this.comboBoxStrength);
            this.panel1.Controls.Add(this.comboBoxOffset);
            this.panel1.Controls.Add(this.tableLayoutPanelMatrix);
            this.panel1.Location = new System.Drawing.Point(247, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 413);
            this.panel1.TabIndex = 128;
            // 
            // DitherPA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.lbHwSetup);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "DitherPA";
            this.Size = new System.Drawing.Size(730, 650);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        /// <summary>
        /// Transactions do not nest: a single End clears the flag however many Starts came before
        /// it.
        /// </summary>
        private void StartControlSettingTransaction()
        {
            this.__controlSettingTransactionInProgress = true;
        }

        private void EndControlSettingTransaction()
        {
            this.__controlSettingTransactionInProgress = false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsControlSettingTransactionInProgress()
        {
            return this.__controlSettingTransactionInProgress;
        }

        private void Initialize()
        {
            this.__matrixNumericUpDowns = new List<NumericUpDown>();
            // RowCount by ColumnCount, 4 x 4, spinners are added in the same row-major order that
            // the list getter and setter use.
            for (int i = 0; i < this.tableLayoutPanelMatrix.RowCount; i++)
            {
                for (int j = 0; j < this.tableLayoutPanelMatrix.ColumnCount; j++)
                {
                    // Spinners keep the NumericUpDown defaults, a 0 to 100 range with no decimals,
                    // so any value written to them must lie in that range or Value throws.
                    NumericUpDown item = new NumericUpDown();
                    this.__matrixNumericUpDowns.Add(item);
                    item.CreateControl();
                    item.Visible = true;
                    item.TextAlign = HorizontalAlignment.Center;
                    item.Parent = this.tableLayoutPanelMatrix;
                    item.ValueChanged += new EventHandler(this.HandleMatrixElement_ValueChanged);
                    this.tableLayoutPanelMatrix.SetColumn(item, j);
                    this.tableLayoutPanelMatrix.SetRow(item, i);
                }
            }
            // The designer set Checked to true, so this change fires HandleEnable_CheckedChanged;
            // with no transaction open it disables the editors, zeroes the matrix and sends
            // ENABLE_DITHER_PA_HW with false during construction.
            this.checkBoxEnable.Checked = false;
        }

        private void SetDefaultAdjustments()
        {
            // Index 0 selects strength "1" and offset "0"; the open transaction keeps these and
            // the matrix writes from each sending an update.
            this.StartControlSettingTransaction();
            this.comboBoxStrength.SelectedIndex = 0;
            this.comboBoxOffset.SelectedIndex = 0;
            int num = 0;
            Intent intent = new Intent { Action = "GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS" };
            intent.Run();
            // On error the transaction closes without sending anything, leaving the new combo
            // selections and the old matrix values.
            if (intent.Status == IntentStatus.Error)
            {
                Console.WriteLine("Error");
                this.EndControlSettingTransaction();
            }
            else
            {
                List<uint> list = intent.GetData("elements") as List<uint>;
                // The assert checks for 16 elements only in debug builds; the loop runs over the
                // received count.
                bool flag = list.Count == this.__matrixNumericUpDowns.Count;
                Debug.Assert(flag);
                for (num = 0; num < list.Count; num++)
                {
                    decimal num2 = list[num];
                    this.__matrixNumericUpDowns[num].Value = num2;
                }
                // The flag must be cleared before UpdatePADither, otherwise the single update
                // would be dropped.
                this.EndControlSettingTransaction();
                this.UpdatePADither();
            }
        }

        private void UpdatePADither()
        {
            if (!this.IsControlSettingTransactionInProgress())
            {
                Intent intent;
                // The check box state, not any argument, chooses between disabling the hardware
                // and sending the full settings.
                if (!this.checkBoxEnable.Checked)
                {
                    intent = new Intent { Action = "ENABLE_DITHER_PA_HW" };
                    intent.SetData("enable", false);
                    intent.Run();
                    if (intent.Status == IntentStatus.Error)
                    {
                        Console.WriteLine("Error");
                    }
                }
                else
                {
                    uint[] arrayOfMatrixElementsFromMatrixNumericUpDowns = this.GetArrayOfMatrixElementsFromMatrixNumericUpDowns();
                    // Strength text maps to log2(strength) + 1: "1"→1, "2"→2, "4"→3, "8"→4; any
                    // other text leaves 0.
                    uint num = 0u;
                    if (this.comboBoxStrength.Text == "1")
                    {
                        num = 1u;
                    }
                    else if (this.comboBoxStrength.Text == "2")
                    {
                        num = 2u;
                    }
                    else if (this.comboBoxStrength.Text == "4")
                    {
                        num = 3u;
                    }
                    else if (this.comboBoxStrength.Text == "8")
                    {
                        num = 4u;
                    }
                    // Offset becomes a flag: "0" gives 0, "8" or any other text gives 1.
                    int num2 = (this.comboBoxOffset.Text != "0") ? 1 : 0;
                    intent = new Intent { Action = "UPDATE_PA_DITHER" };
                    intent.SetData("strength", num);
                    intent.SetData("offset", (uint)num2);
                    intent.SetData("matrix", arrayOfMatrixElementsFromMatrixNumericUpDowns);
                    intent.Run();
                    // Failures are only written to the console; the controls keep the values that
                    // failed to send.
                    if (intent.Status == IntentStatus.Error)
                    {
                        Console.WriteLine("Error");
                    }
                }
            }
        }

        /// <summary>
        /// Enabling loads device defaults through SetDefaultAdjustments, which sends one update;
        /// disabling clears both selections and zeroes all spinners inside a transaction, then
        /// sends one request, a disable only if the check box is unchecked at that moment.
        /// </summary>
        private void EnableDitherPA([MarshalAs(UnmanagedType.U1)] bool enable)
        {
            int num = 0;
            this.comboBoxStrength.Enabled = enable;
            this.comboBoxOffset.Enabled = enable;
            this.buttonReset.Enabled = enable;
            this.tableLayoutPanelMatrix.Enabled = enable;
            if (enable)
            {
                this.SetDefaultAdjustments();
            }
            else
            {
                this.StartControlSettingTransaction();
                this.comboBoxStrength.SelectedIndex = -1;
                this.comboBoxOffset.SelectedIndex = -1;
                foreach (NumericUpDown down in this.__matrixNumericUpDowns)
                {
                    down.Value = num;
                }
                this.EndControlSettingTransaction();
                this.UpdatePADither();
            }
        }

        /// <summary>
        /// Reads spinners by grid position rather than from the list, row by row; decimal.ToUInt32
        /// drops any fraction.
        /// </summary>
        private List<uint> GetListOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<uint> list = new List<uint>();
            for (int i = 0; i < this.tableLayoutPanelMatrix.RowCount; i++)
            {
                for (int j = 0; j < this.tableLayoutPanelMatrix.ColumnCount; j++)
                {
                    decimal num2 = (this.tableLayoutPanelMatrix.GetControlFromPosition(j, i) as NumericUpDown).Value;
                    list.Add(decimal.ToUInt32(num2));
                }
            }
            return list;
        }

        /// <summary>
        /// Writes elements in row-major order and needs at least 16 entries. Each changed value
        /// raises ValueChanged, so callers open a transaction to avoid one update per cell.
        /// </summary>
        private void SetListOfMatrixElementsToMatrixNumericUpDowns(List<uint> elements)
        {
            int num = 0;
            for (int i = 0; i < this.tableLayoutPanelMatrix.RowCount; i++)
            {
                for (int index = 0; index < this.tableLayoutPanelMatrix.ColumnCount; index++)
                {
                    NumericUpDown down = this.tableLayoutPanelMatrix.GetControlFromPosition(index, i) as NumericUpDown;
                    decimal value = elements[num];
                    num++;
                    down.Value = value;
                }
            }
        }

        /// <summary>
        /// Copies the list into the uint array sent as the "matrix" data.
        /// </summary>
        private uint[] GetArrayOfMatrixElementsFromMatrixNumericUpDowns()
        {
            List<uint> fromMatrixNumericUpDowns = this.GetListOfMatrixElementsFromMatrixNumericUpDowns();
            uint[] numArray = new uint[fromMatrixNumericUpDowns.Count];
            for (int i = 0; i < fromMatrixNumericUpDowns.Count; i++)
            {
                numArray[i] = fromMatrixNumericUpDowns[i];
            }
            return numArray;
        }

        private void HandleEnable_CheckedChanged(object A_0, EventArgs A_1)
        {
            bool flag = this.checkBoxEnable.Checked;
            // A change made inside a transaction, as in ApplyDefault, is ignored here; that caller
            // runs EnableDitherPA itself.
            if (!this.IsControlSettingTransactionInProgress())
            {
                this.EnableDitherPA(flag);
            }
        }

        private void HandleReset_Click(object A_0, EventArgs A_1)
        {
            this.SetDefaultAdjustments();
        }

        private void HandleStrength_SelectedIndexChanged(object A_0, EventArgs A_1)
        {
            this.UpdatePADither();
        }

        private void HandleOffset_SelectedIndexChanged(object A_0, EventArgs A_1)
        {
            this.UpdatePADither();
        }

        private void HandleMatrixElement_ValueChanged(object A_0, EventArgs A_1)
        {
            this.UpdatePADither();
        }

        public virtual void EnterView()
        {
        }

        public virtual void LeaveView()
        {
        }

        public virtual bool AllowNext
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mAllowNext;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only a real change sends ENABLE_NEXT or DISABLE_NEXT, with this view attached
                // under "view".
                if (this.mAllowNext != value)
                {
                    this.mAllowNext = value;
                    Intent intent = new Intent
                    {
                        Action = this.mAllowNext ? "ENABLE_NEXT" : "DISABLE_NEXT"
                    };
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }

        public virtual bool AllowBack
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mAllowBack;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Same rule as AllowNext, with the BACK actions.
                if (this.mAllowBack != value)
                {
                    this.mAllowBack = value;
                    Intent intent = new Intent
                    {
                        Action = this.mAllowBack ? "ENABLE_BACK" : "DISABLE_BACK"
                    };
                    intent.SetData("view", this);
                    intent.Run();
                }
            }
        }

        public virtual void SaveSetting(XElement xnode)
        {
            // With no parent node the error is logged and nothing is written.
            if (null == xnode)
            {
                LOG.Error("PA Dither", "Error. Failed to save settings.");
            }
            else
            {
                XElement content = new XElement("pa_dither");
                bool isChecked = this.checkBoxEnable.Checked;
                // Item names must match those LoadSetting reads; the check box is stored as
                // bool.ToString text, which bool.Parse reads back.
                SaveItem(content, "checkBoxEnableChecked", isChecked.ToString());
                SaveItem(content, "comboBoxStrengthText", this.comboBoxStrength.Text);
                SaveItem(content, "comboBoxOffsetText", this.comboBoxOffset.Text);
                List<uint> list2 = this.GetListOfMatrixElementsFromMatrixNumericUpDowns();
                int num = 0;
                // Matrix values go out as matrixNumericUpDownValue0 to matrixNumericUpDownValue15
                // in row-major order, e.g. row 1, column 2 is matrixNumericUpDownValue6.
                foreach (int num2 in list2)
                {
                    int num3 = num;
                    SaveItem(content, "matrixNumericUpDownValue" + num3.ToString(), num2.ToString());
                    num++;
                }
                xnode.Add(content);
            }
        }

        /// <summary>
        /// Restores what SaveSetting wrote under "pa_dither", then sends the device one update.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            XElement content = (null == xnode) ? null : xnode.Element("pa_dither");
            if (null == content)
            {
                return false;
            }
            try
            {
                // The check box is set before the transaction opens, so a change fires the
                // handler: turning it on enables the editors and sends the device defaults,
                // turning it off disables them and sends a disable; the loaded values then replace
                // the defaults.
                this.checkBoxEnable.Checked = bool.Parse(LoadItem(content, "checkBoxEnableChecked"));
                this.StartControlSettingTransaction();
                this.comboBoxStrength.Text = LoadItem(content, "comboBoxStrengthText");
                this.comboBoxOffset.Text = LoadItem(content, "comboBoxOffsetText");
                List<uint> elements = new List<uint>();
                for (int i = 0; i < this.__matrixNumericUpDowns.Count; i++)
                {
                    // One value per spinner; a missing or non-numeric item throws and is caught
                    // below.
                    elements.Add(uint.Parse(LoadItem(content, "matrixNumericUpDownValue" + i.ToString())));
                }
                this.SetListOfMatrixElementsToMatrixNumericUpDowns(elements);
            }
            catch (Exception exception)
            {
                LOG.Trace("PA Dither", exception);
                // On failure no update is sent, although controls already assigned keep their
                // loaded values.
                return false;
            }
            finally
            {
                // Clears the flag on success and failure alike, so later control events send
                // updates again.
                this.EndControlSettingTransaction();
            }
            this.UpdatePADither();
            return true;
        }

        public virtual void ApplyDefault()
        {
            // The transaction makes the handler ignore the check box change, so
            // EnableDitherPA(false) runs exactly once whether or not the box was already
            // unchecked, sending a single disable request.
            this.StartControlSettingTransaction();
            this.checkBoxEnable.Checked = false;
            this.EndControlSettingTransaction();
            this.EnableDitherPA(false);
        }

        public virtual void ApplySettings()
        {
        }
    }
}
