/*
 * A fixed dialog that asks the user to pick one default save mode from a list. The caller fills
 * the list with setList from a checked item collection, shows the form, then reads the choice back
 * with GetDefaultSaveMode. Selecting a row stores it in defaultMode and enables OK. OK copies that
 * row's text into __selectedMode, Cancel sets it to null, and both close the form. When the list
 * holds exactly one mode, setList makes it the default so OK works without a click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QdcmViews
{
    /// <summary>
    /// Summary description for SelectSaveModeForm.
    /// </summary>
    public class SelectSaveModeForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelSelectSaveModesLine1;
        private System.Windows.Forms.ListView listViewSaveModes;
        private System.Windows.Forms.ListViewItem defaultMode;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ColumnHeader columnHeaderModeName;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private string __selectedMode;

        public SelectSaveModeForm()
        {
            // If InitializeComponent or the list setup throws, the flag stays false and the
            // finally block disposes the partly built form before the exception propagates.
            bool constructed = false;
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                listViewSaveModes.Items.Clear();

                listViewSaveModes.Enabled = true;
                listViewSaveModes.Visible = true;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container's components are disposed first; base.Dispose(true) sits in finally so
            // it runs even if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSelectSaveModesLine1 = new System.Windows.Forms.Label();
            this.listViewSaveModes = new System.Windows.Forms.ListView();
            this.columnHeaderModeName = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelSelectSaveModesLine1
            // 
            this.labelSelectSaveModesLine1.AutoSize = true;
            this.labelSelectSaveModesLine1.Location = new System.Drawing.Point(163, 19);
            this.labelSelectSaveModesLine1.Name = "labelSelectSaveModesLine1";
            this.labelSelectSaveModesLine1.Size = new System.Drawing.Size(129, 15);
            this.labelSelectSaveModesLine1.TabIndex = 0;
            this.labelSelectSaveModesLine1.Text = "What is default mode?";
            this.labelSelectSaveModesLine1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // listViewSaveModes
            // 
            this.listViewSaveModes.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listViewSaveModes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderModeName});
            this.listViewSaveModes.ForeColor = System.Drawing.SystemColors.WindowText;
            this.listViewSaveModes.FullRowSelect = true;
            this.listViewSaveModes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewSaveModes.HideSelection = false;
            this.listViewSaveModes.ImeMode = System.Windows.Forms.ImeMode.On;
            this.listViewSaveModes.Location = new System.Drawing.Point(123, 51);
            this.listViewSaveModes.MultiSelect = false;
            this.listViewSaveModes.Name = "listViewSaveModes";
            this.listViewSaveModes.Size = new System.Drawing.Size(226, 110);
            this.listViewSaveModes.TabIndex = 1;
            this.listViewSaveModes.UseCompatibleStateImageBehavior = false;
            this.listViewSaveModes.View = System.Windows.Forms.View.Details;
            this.listViewSaveModes.SelectedIndexChanged += new System.EventHandler(this.listViewSaveModes_SelectedIndexChanged);
            // 
            // columnHeaderModeName
            // 
            this.columnHeaderModeName.Text = "                       Mode Name";
            this.columnHeaderModeName.Width = 203;
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonOK.Location = new System.Drawing.Point(274, 186);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(370, 186);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectSaveModeForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(467, 221);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewSaveModes);
            this.Controls.Add(this.labelSelectSaveModesLine1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectSaveModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Default Mode";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public void setList(ListView.CheckedListViewItemCollection list)
        {
            ListViewItem item = null;
            foreach (ListViewItem it in list)
            {
                item = it;
                this.listViewSaveModes.Items.Add(item.Text);
                // The added row is looked up again so its Name key can be set to its text.
                item = this.listViewSaveModes.FindItemWithText(item.Text);
                item.Name = item.Text;
            }

            // Count covers every row in this list, including rows from earlier calls. For example,
            // one checked mode gives one row, which becomes the default, so OK returns its text.
            if (1 == this.listViewSaveModes.Items.Count)
            {
                defaultMode = item;
                this.buttonOK.Enabled = true;
            }
        }

        public string GetDefaultSaveMode()
        {
            // Stays null until OK is clicked, and is null after Cancel.
            return __selectedMode;
        }

        private void buttonOK_Click(object A_0, System.EventArgs A_1)
        {
            // defaultMode is set here, because OK is enabled only when setList or a selection has
            // assigned it.
            __selectedMode = defaultMode.Text;
            Close();
        }

        private void buttonCancel_Click(object A_0, System.EventArgs A_1)
        {
            __selectedMode = null;
            Close();
        }

        private void listViewSaveModes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reset means that clearing the selection disables OK. MultiSelect is off, so the
            // loop takes the only selected row, if there is one.
            defaultMode = null;
            foreach (ListViewItem it in listViewSaveModes.SelectedItems)
            {
                ListViewItem item = it;
                defaultMode = item;
                break;
            }

            if (null != defaultMode)
            {
                this.buttonOK.Enabled = true;
            }
            else
            {
                this.buttonOK.Enabled = false;
            }
        }

    }
}
