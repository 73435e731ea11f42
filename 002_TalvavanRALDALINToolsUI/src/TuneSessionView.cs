/*
 * Shows the tuning sessions held by the shared TuneSessionVM as rows in a details list. New,
 * Remove and Load call the view model and then rebuild the rows; Save hands the list to the view
 * model without rebuilding. Each row keeps its session in Tag, which Remove uses to tell the view
 * model which session to drop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Tune Sessions View: TuneSessionVM's sessions, one row each; new sessions, removed ones and
    /// the list saved to the workspace, or sessions loaded from a file.
    /// </summary>
    internal sealed class TuneSessionView : WorkflowView
    {
        private TableLayoutPanel tableMain;
        private ListView listSessions;
        private FlatButton btnNew;
        private FlatButton btnRemove;
        private FlatButton btnSave;
        private FlatButton btnLoad;
        private OpenFileDialog dlgOpen;
        private TuneSessionVM mVM = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public TuneSessionView()
        {
            InitializeComponent();
            mVM = TuneSessionVM.Get();
            btnNew.Click += HandleNew;
            btnRemove.Click += HandleRemove;
            // Saves through the view model only; the rows are not rebuilt.
            btnSave.Click += (s, e) => mVM.SaveSession();
            btnLoad.Click += HandleLoad;
        }

        /// <summary>
        /// When User Enter this View
        /// </summary>
        public override void EnterView()
        {
            ListSessions();
        }

        /// <summary>
        /// Lists the sessions, the row's tag the session
        /// </summary>
        private void ListSessions()
        {
            // Rebuilt from scratch each time, so the rows always follow the view model's current
            // list and order.
            listSessions.Items.Clear();
            foreach (TuneSession session in mVM.SessionList)
            {
                TuneSessionContext ctxt = session.Context;
                // Values must stay in the order of the headers set in InitializeComponent: name,
                // created, updated, brightness, content gamut, correction.
                ListViewItem item = new ListViewItem(new string[] { session.Name, ctxt.GetDate("CreatedAt"), ctxt.GetDate("UpdatedAt"),
                    ctxt.Brightness.ToString(), ctxt.ContentGamut.ToString(), ctxt.Correction });
                item.Tag = session;
                listSessions.Items.Add(item);
            }
        }

        private void HandleNew(object sender, EventArgs e)
        {
            mVM.NewSession();
            ListSessions();
            // Rebuilding the rows cleared any selection, so the last row is selected afterwards.
            listSessions.Items[listSessions.Items.Count - 1].Selected = true;
        }

        private void HandleRemove(object sender, EventArgs e)
        {
            if (listSessions.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, "Choose the session to remove.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // MultiSelect is off, so the first selected row is the only one.
            mVM.RemoveSession((TuneSession)listSessions.SelectedItems[0].Tag);
            ListSessions();
        }

        private void HandleLoad(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog(this) != DialogResult.OK) return;
            mVM.LoadSessions(dlgOpen.FileName);
            ListSessions();
            // This checks the whole session list after loading, not how many sessions the file
            // added.
            if (mVM.SessionList.Count == 0)
            {
                MessageBox.Show(this, "No session was loaded from the file.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.listSessions = new ListView();
            this.btnNew = new FlatButton();
            this.btnRemove = new FlatButton();
            this.btnSave = new FlatButton();
            this.btnLoad = new FlatButton();
            this.dlgOpen = new OpenFileDialog();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Tune Sessions";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.tableMain);
            this.panelA.Padding = new Padding(10);
            this.panelA.Size = new Size(180, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.listSessions);
            this.panelB.Padding = new Padding(10);
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 2;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableMain.AutoSize = true;
            this.tableMain.Dock = DockStyle.Top;
            this.tableMain.Name = "tableMain";
            AddButton(this.tableMain, this.btnNew, "New");
            AddButton(this.tableMain, this.btnRemove, "Remove");
            AddButton(this.tableMain, this.btnSave, "Save");
            AddButton(this.tableMain, this.btnLoad, "Load...");
            // 
            // listSessions
            // 
            this.listSessions.Columns.Add("Name", 200);
            this.listSessions.Columns.Add("Created", 120);
            this.listSessions.Columns.Add("Updated", 120);
            this.listSessions.Columns.Add("Brightness", 80);
            this.listSessions.Columns.Add("Content Gamut", 110);
            this.listSessions.Columns.Add("Correction", 90);
            this.listSessions.Dock = DockStyle.Fill;
            this.listSessions.FullRowSelect = true;
            this.listSessions.HideSelection = false;
            this.listSessions.MultiSelect = false;
            this.listSessions.Name = "listSessions";
            this.listSessions.View = View.Details;
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "Tune sessions (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // TuneSessionView
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TuneSessionView";
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
