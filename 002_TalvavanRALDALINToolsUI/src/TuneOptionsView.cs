/*
 * Lets the user choose which extension pages a tuning workflow runs after this page. On entering,
 * it asks the factory for the category's extension items, lists them by display name and ticks
 * those already in the workflow's list. Next stays allowed only while at least one is ticked. On
 * Next, or after a saved setting is loaded, the workflow's list is cut back to end at this page
 * and the ticked items are appended.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// First page of a tuning workflow: the views registered for its category, each checked to
    /// be one of the workflow's next pages. Next and a loaded setting make the checked ones the
    /// pages after this one.
    /// </summary>
    internal sealed class TuneOptionsView : WorkflowView
    {
        private CheckedListBox listOptions;
        /// <summary>
        /// Parallel to the rows of listOptions: index i in one is index i in the other, because
        /// LoadOptions fills both in one pass.
        /// </summary>
        private List<WorkflowItem> mOptions = new List<WorkflowItem>();

        public TuneOptionsView()
        {
            InitializeComponent();
            listOptions.ItemCheck += HandleItemCheck;
        }

        /// <summary>
        /// Looked up by key in the shared application context on every read.
        /// </summary>
        private Workflow CurrentWorkflow
        {
            get { return AppContext.Get().GetItem<Workflow>("current_workflow"); }
        }

        /// <summary>
        /// Lists the options, checked where the workflow holds them now.
        /// </summary>
        private void LoadOptions()
        {
            Workflow flow = CurrentWorkflow;
            // With no current workflow, the rows and the Next state are left unchanged.
            if (flow == null) return;

            mOptions = WorkflowFactory.Get().GetExtensions(flow.Category);
            listOptions.Items.Clear();
            foreach (WorkflowItem item in mOptions)
            {
                listOptions.Items.Add(item.DisplayName, flow.List.Contains(item));
            }
            AllowNext = listOptions.CheckedItems.Count > 0;
        }

        private void HandleItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The event comes before the change, so the count is corrected by hand.
            int count = listOptions.CheckedItems.Count;
            // For example, with 2 ticked and one being unticked, the count becomes 2 + 0 - 1 = 1,
            // so Next stays allowed.
            count += (e.NewValue == CheckState.Checked ? 1 : 0) - (e.CurrentValue == CheckState.Checked ? 1 : 0);
            AllowNext = count > 0;
        }

        /// <summary>
        /// The pages after this one become the checked options, in the order listed.
        /// </summary>
        private void ApplyOptions()
        {
            Workflow flow = CurrentWorkflow;
            if (flow == null) return;

            List<WorkflowItem> items = flow.List;
            // This page must be in the workflow's list, and everything after it is dropped. For
            // example, with 5 items and this page at index 1, RemoveRange(2, 3) leaves 2 items
            // before the ticked options are appended.
            int at = items.FindIndex(x => x.View == this);
            items.RemoveRange(at + 1, items.Count - at - 1);
            for (int i = 0; i < mOptions.Count; i++)
            {
                if (listOptions.GetItemChecked(i))
                {
                    items.Add(mOptions[i]);
                }
            }
        }

        public override void EnterView()
        {
            LoadOptions();
        }

        public override void OnNext()
        {
            ApplyOptions();
        }

        public override void SaveSetting(XElement xnode)
        {
            XElement node = new XElement("tune_options");
            for (int i = 0; i < mOptions.Count; i++)
            {
                if (listOptions.GetItemChecked(i))
                {
                    // The option's Name, not its display name, is saved, and LoadSetting matches
                    // on it.
                    node.Add(new XElement("item", mOptions[i].Name));
                }
            }
            xnode.Add(node);
        }

        public override bool LoadSetting(XElement xnode)
        {
            XElement node = XmlFunc.Load(xnode, "tune_options");
            if (node == null) return false;

            // Rebuilds the rows first so that indexes in mOptions match the rows ticked below.
            LoadOptions();
            List<string> names = node.Elements("item").Select(x => x.Value).ToList();
            for (int i = 0; i < mOptions.Count; i++)
            {
                // Saved names that match no option are ignored, and options not named are left
                // unticked.
                listOptions.SetItemChecked(i, names.Contains(mOptions[i].Name));
            }
            // Applied at once, so the workflow's later pages follow the loaded choice without
            // pressing Next.
            ApplyOptions();
            return true;
        }

        private void InitializeComponent()
        {
            this.listOptions = new CheckedListBox();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Tuning Options";
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.listOptions);
            this.panelB.Padding = new Padding(30, 10, 30, 10);
            // 
            // listOptions
            // 
            this.listOptions.BackColor = Color.FromArgb(61, 64, 65);
            this.listOptions.BorderStyle = BorderStyle.None;
            this.listOptions.CheckOnClick = true;
            this.listOptions.Dock = DockStyle.Fill;
            this.listOptions.ForeColor = Color.White;
            this.listOptions.Name = "listOptions";
            this.listOptions.TabIndex = 0;
            // 
            // TuneOptionsView
            // 
            this.Name = "TuneOptionsView";
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
