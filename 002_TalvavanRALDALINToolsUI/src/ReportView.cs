/*
 * Serves as a base view that shows a report panel and reloads whenever ReportVM raises
 * PropertyChanged. Subclasses fill panelReport by overriding LoadReport and Clear.
 */
using Talvavan.RALDALIN.Tools.Framework;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Talvavan.RALDALIN.Tools.UI
{
    class ReportView : WorkflowView
    {
        protected internal Panel panelReport;
        protected ReportVM mVM = null;
        private IContainer components = null;
        public ReportView()
        {
            InitializeComponent();
            InitializeControls();
        }

        private void InitializeControls()
        {
            mVM = ReportVM.Get();
            // Every property change on the shared view model triggers a full reload, whatever the
            // property name.
            mVM.PropertyChanged += HandleReportChanged;
        }

        private void HandleReportChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadReport();
        }
        /// <summary>
        /// Empty here, so a base ReportView ignores model changes until a subclass overrides it.
        /// </summary>
        protected virtual void LoadReport()
        {
        }
        protected virtual void Clear()
        {
        }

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
            this.panelReport = new Panel();
            this.panelTitle.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new Size(1000, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new Size(237, 44);
            this.txtTitle.Text = "Workflow Report";
            // 
            // panelA
            // 
            this.panelA.Size = new Size(0, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.panelReport);
            this.panelB.Location = new Point(0, 60);
            this.panelB.Size = new Size(1000, 590);
            // 
            // panelReport
            // 
            this.panelReport.Dock = DockStyle.Fill;
            this.panelReport.Location = new Point(0, 0);
            this.panelReport.Name = "panelReport";
            this.panelReport.Size = new Size(1000, 590);
            this.panelReport.TabIndex = 9;
            // 
            // ReportView
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReportView";
            this.Size = new Size(1000, 650);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
