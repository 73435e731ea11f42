/*
 * Fills one two-column list with the settings the workflow ran with, followed by the white-point
 * results. It also enables a button that opens the report file in a report window. The list is
 * rebuilt on entering the page, after settings are applied, and on each calibration-end or
 * calibration-fail notification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Last page of the white-point workflow: the settings the workflow ran with and the report
    /// of the calibration, filled in again when the calibration ends, and the calibration report,
    /// opened in a report window.
    /// </summary>
    internal sealed class WPReportView : ReportView
    {
        private ListView listSettings;
        private FlatButton btnReport;
        private HtmlReportForm mReport = null;

        public WPReportView()
        {
            InitializeComponent();
            btnReport.Click += HandleViewReport;
            FrameNotifier.Subscribe(HandleNotification, this);
        }

        private void HandleNotification(Notification note)
        {
            switch (note.ID)
            {
                // Both end and failure refresh the list, so whatever results exist after the run
                // are shown.
                case "CALIBRATION_END":
                case "CALIBRATION_FAIL":
                    LoadReport(); break;
            }
        }

        public override void EnterView()
        {
            LoadReport();
        }

        /// <summary>
        /// Loading a settings file enters this page before the pages before it apply their
        /// settings, so the list is filled again once they have.
        /// </summary>
        public override void ApplySettings()
        {
            LoadReport();
        }

        protected override void LoadReport()
        {
            // Cleared first so that each reload replaces the rows instead of adding to them.
            Clear();
            SettingsVM settings = SettingsVM.Get();
            foreach (string key in settings.Items.Keys)
            {
                listSettings.Items.Add(new ListViewItem(new string[] { key, settings.GetItem(key) }));
            }
            // White-point results follow the settings rows, in the order the report yields them.
            foreach (KeyValuePair<string, string> item in WhitePointVM.Get().Report)
            {
                listSettings.Items.Add(new ListViewItem(new string[] { item.Key, item.Value }));
            }
            // The report button works only once a report file name has been set.
            btnReport.Enabled = !string.IsNullOrEmpty(mVM.FileName);
        }

        protected override void Clear()
        {
            listSettings.Items.Clear();
        }

        private void HandleViewReport(object sender, EventArgs e)
        {
            // One report window is made on first use and reused for later clicks.
            if (mReport == null)
            {
                mReport = new HtmlReportForm();
            }
            mReport.Text = "White Point Report";
            mReport.LoadUri(mVM.FileName);
            mReport.Show();
        }

        private void InitializeComponent()
        {
            this.listSettings = new ListView();
            this.btnReport = new FlatButton();
            this.panelReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "White Point Report";
            // 
            // panelReport
            // 
            this.panelReport.Controls.Add(this.listSettings);
            this.panelReport.Controls.Add(this.btnReport);
            this.panelReport.Padding = new Padding(30, 10, 30, 10);
            // 
            // listSettings
            // 
            this.listSettings.BackColor = Color.FromArgb(61, 64, 65);
            this.listSettings.BorderStyle = BorderStyle.None;
            this.listSettings.Columns.Add("Setting", 300);
            this.listSettings.Columns.Add("Value", 500);
            this.listSettings.Dock = DockStyle.Fill;
            this.listSettings.ForeColor = Color.White;
            this.listSettings.FullRowSelect = true;
            this.listSettings.HeaderStyle = ColumnHeaderStyle.None;
            this.listSettings.Name = "listSettings";
            this.listSettings.TabIndex = 0;
            this.listSettings.View = View.Details;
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
            // WPReportView
            // 
            this.Name = "WPReportView";
            this.panelReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
