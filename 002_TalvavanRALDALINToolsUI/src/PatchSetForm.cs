/*
 * Edits a patch set on a working copy: OnLoad copies the caller's PatchSetName and patches into
 * mPatches. The buttons add or remove entries there, and after every change UpdateList redraws
 * both the text list and the patch preview. Only OK writes the name and patches back, into the
 * given PatchSet or a new one, and sets DialogResult; Cancel leaves both properties untouched. The
 * caller sets PatchSetName and PatchSet before the form loads.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Patch set dialog: the name of a set and its colours, added by R, G, B or removed; OK writes
    /// them into PatchSet (a new set when none was given).
    /// </summary>
    internal class PatchSetForm : ToolForm
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchSetForm"/> class.
        /// </summary>
        public PatchSetForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the patch set
        /// </summary>
        public string PatchSetName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the patch set to edit; after OK, the edited or new set
        /// </summary>
        public PatchSet PatchSet { get; set; }

        #endregion

        #region Private Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.txtName.Text = this.PatchSetName;
            if (this.PatchSet != null)
            {
                // Only the entries are copied, into a separate list, so removing entries here
                // leaves the caller's list unchanged until OK.
                this.mPatches.List.AddRange(this.PatchSet.List);
            }
            this.UpdateList();
        }

        private void UpdateList()
        {
            // The list is rebuilt in mPatches order, so a list index is also an index into
            // mPatches.List; the Remove branch relies on this.
            this.listPatches.Items.Clear();
            foreach (ColorPatch patch in this.mPatches.List)
            {
                this.listPatches.Items.Add(patch);
            }

            this.patchView.LoadPatchSet(this.mPatches, 1, this.mPatches.List.Count);
        }

        private void HandleButtonClick(object sender, EventArgs e)
        {
            if (sender == this.btnAdd)
            {
                this.mPatches.Add(new ColorPatch((int)this.numR.Value, (int)this.numG.Value, (int)this.numB.Value));
                this.UpdateList();
            }
            else if (sender == this.btnRemove)
            {
                int index = this.listPatches.SelectedIndex;
                // An index of -1 means nothing is selected, so nothing is removed.
                if (index < 0)
                    return;
                this.mPatches.Remove(this.mPatches.List[index]);
                this.UpdateList();
            }
            else if (sender == this.btnOK)
            {
                // The trimmed name is accepted even when it is empty.
                this.PatchSetName = this.txtName.Text.Trim();
                if (this.PatchSet == null)
                {
                    this.PatchSet = new PatchSet();
                }
                this.PatchSet.Name = this.PatchSetName;
                // The contents of the given set are replaced in place, so a caller holding that
                // object sees the new patches.
                this.PatchSet.List.Clear();
                this.PatchSet.List.AddRange(this.mPatches.List);
                // Setting DialogResult closes the form when it is shown with ShowDialog.
                this.DialogResult = DialogResult.OK;
            }
            else if (sender == this.btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.listPatches = new System.Windows.Forms.ListBox();
            this.patchView = new Talvavan.RALDALIN.Tools.UI.PatchList();
            this.lbR = new System.Windows.Forms.Label();
            this.numR = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.lbG = new System.Windows.Forms.Label();
            this.numG = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.lbB = new System.Windows.Forms.Label();
            this.numB = new Talvavan.RALDALIN.Tools.UI.NumericTextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.lbName);
            this.mainPanel.Controls.Add(this.txtName);
            this.mainPanel.Controls.Add(this.listPatches);
            this.mainPanel.Controls.Add(this.lbR);
            this.mainPanel.Controls.Add(this.numR);
            this.mainPanel.Controls.Add(this.lbG);
            this.mainPanel.Controls.Add(this.numG);
            this.mainPanel.Controls.Add(this.lbB);
            this.mainPanel.Controls.Add(this.numB);
            this.mainPanel.Controls.Add(this.btnAdd);
            this.mainPanel.Controls.Add(this.btnRemove);
            this.mainPanel.Controls.Add(this.patchView);
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Size = new System.Drawing.Size(556, 418);
            // 
            // lbName
            // 
            this.lbName.ForeColor = System.Drawing.Color.White;
            this.lbName.Location = new System.Drawing.Point(20, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(60, 26);
            this.lbName.Text = "Name";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.txtName.Location = new System.Drawing.Point(80, 20);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(456, 26);
            this.txtName.TabIndex = 0;
            // 
            // listPatches
            // 
            this.listPatches.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.listPatches.Font = new System.Drawing.Font("Courier New", 11F);
            this.listPatches.ForeColor = System.Drawing.Color.White;
            this.listPatches.Location = new System.Drawing.Point(20, 60);
            this.listPatches.Name = "listPatches";
            this.listPatches.Size = new System.Drawing.Size(220, 214);
            this.listPatches.TabIndex = 1;
            // 
            // lbR
            // 
            this.lbR.ForeColor = System.Drawing.Color.White;
            this.lbR.Location = new System.Drawing.Point(260, 60);
            this.lbR.Name = "lbR";
            this.lbR.Size = new System.Drawing.Size(20, 26);
            this.lbR.Text = "R";
            this.lbR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numR
            // 
            this.numR.DecimalPlaces = 0;
            this.numR.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numR.Increment = 1;
            this.numR.Location = new System.Drawing.Point(280, 60);
            this.numR.Max = 255;
            this.numR.Min = 0;
            this.numR.Name = "numR";
            this.numR.Size = new System.Drawing.Size(60, 26);
            this.numR.TabIndex = 2;
            this.numR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numR.Value = 0;
            // 
            // lbG
            // 
            this.lbG.ForeColor = System.Drawing.Color.White;
            this.lbG.Location = new System.Drawing.Point(350, 60);
            this.lbG.Name = "lbG";
            this.lbG.Size = new System.Drawing.Size(20, 26);
            this.lbG.Text = "G";
            this.lbG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numG
            // 
            this.numG.DecimalPlaces = 0;
            this.numG.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numG.Increment = 1;
            this.numG.Location = new System.Drawing.Point(370, 60);
            this.numG.Max = 255;
            this.numG.Min = 0;
            this.numG.Name = "numG";
            this.numG.Size = new System.Drawing.Size(60, 26);
            this.numG.TabIndex = 3;
            this.numG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numG.Value = 0;
            // 
            // lbB
            // 
            this.lbB.ForeColor = System.Drawing.Color.White;
            this.lbB.Location = new System.Drawing.Point(440, 60);
            this.lbB.Name = "lbB";
            this.lbB.Size = new System.Drawing.Size(20, 26);
            this.lbB.Text = "B";
            this.lbB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numB
            // 
            this.numB.DecimalPlaces = 0;
            this.numB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.numB.Increment = 1;
            this.numB.Location = new System.Drawing.Point(460, 60);
            this.numB.Max = 255;
            this.numB.Min = 0;
            this.numB.Name = "numB";
            this.numB.Size = new System.Drawing.Size(60, 26);
            this.numB.TabIndex = 4;
            this.numB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numB.Value = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Location = new System.Drawing.Point(280, 100);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(110, 32);
            this.btnAdd.TabIndex = 5;
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // btnRemove
            // 
            this.btnRemove.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.ForeColor = System.Drawing.Color.White;
            this.btnRemove.Location = new System.Drawing.Point(410, 100);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(110, 32);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // patchView
            // 
            this.patchView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.patchView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.patchView.Location = new System.Drawing.Point(20, 290);
            this.patchView.Name = "patchView";
            this.patchView.Size = new System.Drawing.Size(516, 60);
            this.patchView.TabIndex = 7;
            // 
            // btnOK
            // 
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(296, 366);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 32);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(426, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.HandleButtonClick);
            // 
            // PatchSetForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderColor = System.Drawing.SystemColors.Highlight;
            this.ClientSize = new System.Drawing.Size(560, 452);
            this.Name = "PatchSetForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Patchset";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Fields

        // Patches being edited; written into PatchSet on OK
        private PatchSet mPatches = new PatchSet();

        private Label lbName;
        private TextBox txtName;
        private ListBox listPatches;
        private PatchList patchView;
        private Label lbR;
        private NumericTextBox numR;
        private Label lbG;
        private NumericTextBox numG;
        private Label lbB;
        private NumericTextBox numB;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        #endregion
    }
}
