/*
 * A workflow step view that lets the user pick one correction from a list supplied by the
 * correction view model, and applies that correction when the user moves on. The view binds to the
 * view model when it is built. When SyncData receives "CorrectionList" it rebuilds the drop-down,
 * and when it receives "Correction" it mirrors the view model's current correction into the
 * selection. The list is loaded on first entry if it has not arrived yet, and a warning label is
 * shown while the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class CorrectionListView : WorkflowView
    {
        private Label label6;
        private TableLayoutPanel tableMain;
        protected ComboBox listCorrection;
        protected Label label1;
        private CorrectionVM mVM = null;
        /// <summary>
        /// Holds the last list read from the view model. It stays null until the first refresh, and
        /// SyncData and EnterView use that null to tell that nothing has been loaded yet.
        /// </summary>
        private List<string> mList = null;
        private Label lbWarn;
        private System.ComponentModel.IContainer components = null;

        /** Constructor */
        public CorrectionListView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /** Initialize Controls with View Model */
        private void InitializeControls()
        {
            // View Model
            mVM = CorrectionVM.Get();
            Bind(mVM);
        }

        /** Sync Data */
        protected override void SyncData(string property)
        {
            switch (property)
            {
                case "CorrectionList":
                    UpdateCorrectionList();
                    break;
                case "Correction":
                    if (mList == null)
                        return;
                    // Matches by string equality against the cached list, so only an existing
                    // entry is selected; an unknown correction leaves the current selection as it
                    // is.
                    string item = mList.Find(x => x.Equals(mVM.Correction));
                    if (item != null)
                    {
                        listCorrection.SelectedItem = item;
                    }
                    break;
            }
        }

        /** When User Enter this View */
        public override void EnterView()
        {
            // Loads only on first entry; later list changes arrive through SyncData.
            if (mList == null)
                UpdateCorrectionList();
        }

        /** The chosen correction is engaged when the user moves on */
        public override void OnNext()
        {
            // With an empty list nothing is selected, so nothing is applied.
            if (listCorrection.SelectedItem != null)
                mVM.Apply(listCorrection.SelectedItem.ToString());
        }

        /** Update the Correction List */
        private void UpdateCorrectionList() {
			// Re-invokes itself on the control's own thread when called from another thread,
			// because WinForms controls may only be changed on the thread that created them.
			if (this.InvokeRequired) {
				VoidHandler i = new VoidHandler (this.UpdateCorrectionList);
				this.Invoke (i, null);
				return;
			}
            listCorrection.Items.Clear();
            List<string> list = mVM.List;
            mList = list;
			if ((list != null) && (list.Count > 0))
			{
				listCorrection.Items.AddRange((list.ToArray()));
				// Preselects the first entry, so OnNext applies a correction even if the user
				// never opens the list.
				listCorrection.SelectedIndex = 0;
			}
			// The warning shows exactly when the view model's list was null or empty.
			lbWarn.Visible = listCorrection.Items.Count == 0;
        }

        /** Clean up any resources being used */
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label6 = new Label();
            this.tableMain = new TableLayoutPanel();
            this.lbWarn = new Label();
            this.listCorrection = new ComboBox();
            this.label1 = new Label();
            this.panelTitle.SuspendLayout();
            this.panelB.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new Size(813, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new Size(237, 44);
            this.txtTitle.Text = "Apply Correction";
            // 
            // panelA
            // 
            this.panelA.Size = new Size(0, 434);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.tableMain);
            this.panelB.Location = new Point(0, 60);
            this.panelB.Size = new Size(813, 434);
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(-64, 20);
            this.label6.Name = "label6";
            this.label6.Size = new Size(207, 29);
            this.label6.TabIndex = 184;
            this.label6.Text = "Apply Correction";
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 5;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 5F));
            this.tableMain.Controls.Add(this.lbWarn, 2, 2);
            this.tableMain.Controls.Add(this.listCorrection, 2, 1);
            this.tableMain.Controls.Add(this.label1, 1, 1);
            this.tableMain.Dock = DockStyle.Top;
            this.tableMain.Location = new Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 4;
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableMain.RowStyles.Add(new RowStyle());
            this.tableMain.RowStyles.Add(new RowStyle());
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableMain.Size = new Size(813, 250);
            this.tableMain.TabIndex = 0;
            // 
            // lbWarn
            // 
            this.tableMain.SetColumnSpan(this.lbWarn, 2);
            this.lbWarn.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbWarn.ForeColor = Color.FromArgb(255, 128, 128);
            this.lbWarn.Location = new Point(286, 59);
            this.lbWarn.Margin = new Padding(3);
            this.lbWarn.Name = "lbWarn";
            this.lbWarn.Padding = new Padding(5, 5, 0, 5);
            this.lbWarn.Size = new Size(481, 74);
            this.lbWarn.TabIndex = 188;
            this.lbWarn.Text = "No correction detected. Run a calibration workflow to generate new correction.";
            // 
            // listCorrection
            // 
            this.listCorrection.Anchor = AnchorStyles.Left;
            this.listCorrection.BackColor = Color.FromArgb(61, 64, 65);
            this.listCorrection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.listCorrection.FlatStyle = FlatStyle.Flat;
            this.listCorrection.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listCorrection.ForeColor = Color.White;
            this.listCorrection.FormattingEnabled = true;
            this.listCorrection.ItemHeight = 18;
            this.listCorrection.Location = new Point(293, 25);
            this.listCorrection.Margin = new Padding(10, 5, 5, 5);
            this.listCorrection.Name = "listCorrection";
            this.listCorrection.Size = new Size(326, 26);
            this.listCorrection.TabIndex = 190;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(193, 28);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(86, 20);
            this.label1.TabIndex = 191;
            this.label1.Text = "Correction:";
            // 
            // CorrectionListView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Controls.Add(this.label6);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CorrectionListView";
            this.Size = new Size(813, 494);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.panelTitle, 0);
            this.Controls.SetChildIndex(this.panelA, 0);
            this.Controls.SetChildIndex(this.panelB, 0);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelB.ResumeLayout(false);
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
