/*
 * Keeps a list box in step with a service's preset list and its current pick, and lets the user
 * change the pick or add a file. Every action name is built from the pick string; for example,
 * pick "A" gives GET_USERPICK_A_PRESETS, GET_USERPICK_A, SET_USERPICK_A and
 * ADD_USERPICK_A_EXTENSION. The list is reread on EnterView and on each DEVICE_CONNECTED
 * notification. A user's selection change sends SET_USERPICK and then runs the update action. One
 * flag, shared by ReadPresets, SetUserPick and LoadSetting, stops a send while the code itself
 * moves the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using static QdcmViews.WorkflowViewSettings;

namespace QdcmViews
{
    /// <summary>
    /// A tuning page for a service that keeps a list of presets and extension files and the
    /// user's pick (GET_USERPICK_x_PRESETS, GET_/SET_USERPICK_x, ADD_USERPICK_x_EXTENSION): it
    /// lists them, and a choice is sent as the pick, then applied with the service's update action.
    /// </summary>
    public class UserPickControl : UserControl, IWorkflowView
    {
        private Label lbTitle;
        private Label textBoxDescription;
        private Label labelPresets;
        private ListBox listBoxPresets;
        private FlatButton buttonAdd;
        private Panel panel1;

        private readonly string __pick;
        private readonly string __updateAction;
        /// <summary>
        /// This name is the XML element name, so SaveSetting and LoadSetting only find each other's
        /// data if both use the same setting name.
        /// </summary>
        private readonly string __settingName;
        /// <summary>
        /// True only while the code itself sets the selection, so that SelectedIndexChanged does
        /// not send back a value that came from the service or the settings.
        /// </summary>
        private bool __controlSettingTransactionInProgress;
        /// <summary>
        /// AllowNext and AllowBack return these, and the constructor sets both to true.
        /// </summary>
        protected bool mAllowNext;
        protected bool mAllowBack;

        /// <summary>
        /// pick is the part of the service's action names after USERPICK_ (for example "GM").
        /// </summary>
        public UserPickControl(string title, string description, string pick, string updateAction, string settingName)
        {
            __pick = pick;
            __updateAction = updateAction;
            __settingName = settingName;
            // If building the controls or subscribing throws, the control disposes itself before
            // rethrowing, so no half-built control is left behind.
            try
            {
                InitializeComponent();
                lbTitle.Text = title;
                textBoxDescription.Text = description;
                mAllowNext = true;
                mAllowBack = true;
                FrameNotifier.Subscribe(HandleNotification, this);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void InitializeComponent()
        {
            this.lbTitle = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.Label();
            this.labelPresets = new System.Windows.Forms.Label();
            this.listBoxPresets = new System.Windows.Forms.ListBox();
            this.buttonAdd = new FlatButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(28, 14);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.TabIndex = 126;
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBoxDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.textBoxDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDescription.ForeColor = System.Drawing.Color.White;
            this.textBoxDescription.Location = new System.Drawing.Point(30, 56);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(200, 400);
            this.textBoxDescription.TabIndex = 127;
            // 
            // labelPresets
            // 
            this.labelPresets.AutoSize = true;
            this.labelPresets.ForeColor = System.Drawing.Color.White;
            this.labelPresets.Location = new System.Drawing.Point(7, 12);
            this.labelPresets.Name = "labelPresets";
            this.labelPresets.TabIndex = 0;
            this.labelPresets.Text = "Presets:";
            // 
            // listBoxPresets
            // 
            this.listBoxPresets.FormattingEnabled = true;
            this.listBoxPresets.ItemHeight = 20;
            this.listBoxPresets.Location = new System.Drawing.Point(11, 41);
            this.listBoxPresets.Name = "listBoxPresets";
            this.listBoxPresets.Size = new System.Drawing.Size(300, 304);
            this.listBoxPresets.TabIndex = 1;
            this.listBoxPresets.SelectedIndexChanged += new System.EventHandler(this.HandlePresets_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Color1 = System.Drawing.Color.Gainsboro;
            this.buttonAdd.Color2 = System.Drawing.Color.DimGray;
            this.buttonAdd.Font = new System.Drawing.Font("Arial Rounded MT Bold", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.ForeColor = System.Drawing.Color.Black;
            this.buttonAdd.HLcolor1 = System.Drawing.Color.White;
            this.buttonAdd.HLcolor2 = System.Drawing.Color.Silver;
            this.buttonAdd.Location = new System.Drawing.Point(11, 360);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(150, 30);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add...";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.HandleAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel1.Controls.Add(this.labelPresets);
            this.panel1.Controls.Add(this.listBoxPresets);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Location = new System.Drawing.Point(247, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 413);
            this.panel1.TabIndex = 128;
            // 
            // UserPickControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxDescription);
            this.Controls.Add(this.lbTitle);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserPickControl";
            this.Size = new System.Drawing.Size(730, 650);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The service's list and pick, shown without sending them back.
        /// </summary>
        private void ReadPresets()
        {
            Intent intent = new Intent("GET_USERPICK_" + __pick + "_PRESETS");
            intent.Run();
            List<object> presets = intent.GetData("presets") as List<object>;
            // Without a list, the old items stay shown and the pick is not read.
            if (presets == null)
            {
                LOG.Error(lbTitle.Text, "Error: no presets");
                return;
            }

            intent = new Intent("GET_USERPICK_" + __pick);
            intent.Run();
            // The pick defaults to -1 when the service returns no index.
            int index = intent.GetData<int>("index", -1);

            // Items.Clear resets the selection and raises SelectedIndexChanged, so the flag must
            // be on before it.
            __controlSettingTransactionInProgress = true;
            listBoxPresets.Items.Clear();
            listBoxPresets.Items.AddRange(presets.ToArray());
            // An index past the end means no selection; with 4 presets, index 4 gives -1.
            listBoxPresets.SelectedIndex = (index < presets.Count) ? index : -1;
            __controlSettingTransactionInProgress = false;
        }

        /// <summary>
        /// Sends the selected item as the pick, then has the service apply it to the display.
        /// </summary>
        private void SetUserPick()
        {
            // Nothing is sent while the code moves the selection or when nothing is selected.
            if (__controlSettingTransactionInProgress || listBoxPresets.SelectedIndex < 0)
            {
                return;
            }

            Intent intent = new Intent("SET_USERPICK_" + __pick);
            intent.SetData("index", listBoxPresets.SelectedIndex);
            intent.SetData("item", listBoxPresets.SelectedItem);
            intent.Run();
            // The update action runs only after SET has run, so the service applies the new pick.
            Intent.Run(__updateAction);
        }

        protected virtual void HandleNotification(Notification note)
        {
            if (note.ID == "DEVICE_CONNECTED")
            {
                ReadPresets();
            }
        }

        private void HandlePresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUserPick();
        }

        /// <summary>
        /// The service adds a file it can read and that is not in the list yet; the file is then
        /// listed, to be chosen like a preset.
        /// </summary>
        private void HandleAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Cancelling the dialog returns without contacting the service.
            if (openFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            Intent intent = new Intent("ADD_USERPICK_" + __pick + "_EXTENSION");
            intent.SetData("file_name", openFileDialog.FileName);
            intent.Run();
            object preset = intent.GetData("preset");
            if (preset == null)
            {
                MessageBox.Show(this, "The file was not added: it is in the list already, or it could not be read.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // The new item is appended but not selected; it is sent as the pick only once the user
            // clicks it.
            listBoxPresets.Items.Add(preset);
        }

        public virtual void EnterView()
        {
            ReadPresets();
        }

        public virtual void LeaveView()
        {
            // Each choice reaches the display when it is made.
        }

        public virtual bool AllowNext
        {
            get { return mAllowNext; }
        }

        public virtual bool AllowBack
        {
            get { return mAllowBack; }
        }

        public virtual void SaveSetting(XElement xnode)
        {
            if (null == xnode)
            {
                LOG.Error(lbTitle.Text, "Error. Failed to save settings.");
                return;
            }
            XElement content = new XElement(__settingName);
            // The list box's Text is the selected item's text, or empty when nothing is selected.
            SaveItem(content, "listBoxPresetsText", listBoxPresets.Text);
            // Each call appends a new element; LoadSetting reads only the first element with this
            // name.
            xnode.Add(content);
        }

        /// <summary>
        /// Chooses the item SaveSetting recorded, by its text, and sends it to the display.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            XElement content = (null == xnode) ? null : xnode.Element(__settingName);
            if (null == content)
            {
                return false;
            }
            // The list must already be filled by ReadPresets, or no match is found and false is
            // returned.
            int index = listBoxPresets.FindStringExact(LoadItem(content, "listBoxPresetsText"));
            if (index < 0)
            {
                return false;
            }
            __controlSettingTransactionInProgress = true;
            listBoxPresets.SelectedIndex = index;
            __controlSettingTransactionInProgress = false;
            // Setting SelectedIndex to the index already selected raises no event, so the pick is
            // sent here, exactly once, whether or not the selection changed.
            SetUserPick();
            return true;
        }

        public virtual void ApplyDefault()
        {
            // The service keeps its own default pick; nothing is sent until a choice is made.
        }

        public virtual void ApplySettings()
        {
            // LoadSetting sends what it restores.
        }
    }
}
