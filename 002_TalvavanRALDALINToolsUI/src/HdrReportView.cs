/*
 * Lists the reports HdrVM holds, each as a title and a file path, and opens the selected one in a
 * single report window that is reused across clicks. The list is rebuilt each time the page is
 * entered and each time HdrVM raises a change to Report, which can arrive off the UI thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Last page of the HDR workflow: the reports the HDR validation wrote (UHDA, Amazon), listed
    /// again when they are written, the chosen one opened in a report window.
    /// </summary>
    internal sealed class HdrReportView : ReportView
    {
        private ListView listReports;
        private FlatButton btnReport;
        /// <summary>
        /// Created on the first View Report click and reused after that, so each later click
        /// replaces the shown report instead of opening another window.
        /// </summary>
        private HtmlReportForm mReport = null;
        private HdrVM mHdrVM = null;

        public HdrReportView()
        {
            InitializeComponent();
            mHdrVM = HdrVM.Get();
            mHdrVM.PropertyChanged += HandleHdrChanged;
            btnReport.Click += HandleViewReport;
        }

        public override void EnterView()
        {
            LoadReport();
        }

        private void HandleHdrChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "Report")
            {
                return;
            }
            if (InvokeRequired)
            {
                // The change can be raised from a worker thread; BeginInvoke queues the rebuild on
                // the UI thread without blocking the sender.
                BeginInvoke(new MethodInvoker(LoadReport));
            }
            else
            {
                LoadReport();
            }
        }

        protected override void LoadReport()
        {
            Clear();
            foreach (string title in mHdrVM.ReportList.Keys)
            {
                listReports.Items.Add(new ListViewItem(new string[] { title, mHdrVM.ReportList[title].ReportFile }));
            }
            if (listReports.Items.Count > 0)
            {
                // Selecting the first row gives View Report an item to open without the user
                // picking one.
                listReports.Items[0].Selected = true;
            }
            btnReport.Enabled = mHdrVM.ReportExists;
        }

        protected override void Clear()
        {
            listReports.Items.Clear();
        }

        private void HandleViewReport(object sender, EventArgs e)
        {
            if (listReports.SelectedItems.Count == 0)
            {
                return;
            }
            if (mReport == null)
            {
                mReport = new HtmlReportForm();
            }
            mReport.Text = listReports.SelectedItems[0].Text;
            mReport.LoadUri(listReports.SelectedItems[0].SubItems[1].Text);
            mReport.Show();
        }

        private void InitializeComponent()
        {
            this.listReports = new ListView();
            this.btnReport = new FlatButton();
            this.panelReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "HDR Report";
            // 
            // panelReport
            // 
            this.panelReport.Controls.Add(this.listReports);
            this.panelReport.Controls.Add(this.btnReport);
            this.panelReport.Padding = new Padding(30, 10, 30, 10);
            // 
            // listReports
            // 
            this.listReports.BackColor = Color.FromArgb(61, 64, 65);
            this.listReports.BorderStyle = BorderStyle.None;
            this.listReports.Columns.Add("Report", 300);
            this.listReports.Columns.Add("File", 600);
            this.listReports.Dock = DockStyle.Fill;
            this.listReports.ForeColor = Color.White;
            this.listReports.FullRowSelect = true;
            this.listReports.MultiSelect = false;
            this.listReports.Name = "listReports";
            this.listReports.TabIndex = 0;
            this.listReports.View = View.Details;
            // 
            // btnReport
            // 
            this.btnReport.Color1 = Color.Gainsboro;
            this.btnReport.Color2 = Color.DimGray;
            this.btnReport.Dock = DockStyle.Bottom;
            this.btnReport.ForeColor = Color.Black;
            this.btnReport.HLcolor1 = Color.WhiteSmoke;
            this.btnReport.HLcolor2 = Color.Silver;
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new Size(160, 30);
            this.btnReport.TabIndex = 1;
            this.btnReport.Text = "View Report";
            // 
            // HdrReportView
            // 
            this.Name = "HdrReportView";
            this.panelReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
