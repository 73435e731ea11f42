/*
 * A workflow step view that hosts a QSEED3 sharpness control and passes its settings to the QSeed3
 * view model. Each update event from the control reads all of its values and calls the view-model
 * method that matches the current mode. On entry, the DE option is shown or hidden according to
 * the selected display's descriptor. Settings are saved to and restored from a "sharpness" child
 * node of the workflow node. Only the fields the chosen mode uses are stored.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Sharpness View
    /// </summary>
    public class SharpnessView : WorkflowView
    {
        private Label lbSharpness;
        private QSEED3ViewDark QSeed3;
        private QSeed3VM mVM = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SharpnessView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Initialize Controls with View Models
        /// </summary>
        private void InitializeControls()
        {
            mVM = QSeed3VM.Get();

            QSeed3.UpdateConfig += HandleQSeed3Update;
            // Overrides the Basic mode set in InitializeComponent, so the view starts out
            // disabled.
            QSeed3.Mode = QSEED3Mode.Disable;
        }

        /// <summary>
        /// When User Enter this View
        /// </summary>
        public override void EnterView()
        {
            DeviceService ds = DeviceService.Get();
            FCDevice device = ds.SelectedDevice;
            // With no device selected, the DE control keeps its previous visibility.
            if (device == null)
                return;

            uint disp_id = device.SelectedDisplayID;
            DeviceDescriptor cap = ds.GetDeviceDescriptor();

            // A display with no entry in the descriptor's Qseed map gets no descriptor, and the DE
            // control is left unchanged.
            QseedDescriptor qn = cap.QseedInfo.ContainsKey(disp_id) ? cap.QseedInfo[disp_id] : null;
            if (qn != null)
            {
                QSeed3.ShowDE(qn.SupportDE);
            }
        }

        /// <summary>
        /// Update Config Handler
        /// </summary>
        private void HandleQSeed3Update(object sender, QSEED3ConfigFlag flag)
        {
            // Every value is read whatever the flag says, so each update sends the full
            // configuration for the current mode; the flag is not consulted.
            QSEED3Mode mode = QSeed3.Mode;
            int[] curve = QSeed3.Curve;
            ushort deRing = (ushort)QSeed3.DeRing;
            int upScaling = QSeed3.UpScaling;
            int sharpness = QSeed3.Sharpness;
            int de = QSeed3.DE;

            switch (mode)
            {
                case QSEED3Mode.Disable:
                    mVM.DisableQSeed3();
                    break;
                case QSEED3Mode.Basic:
                    mVM.SetQSeed3Basic(sharpness, de);
                    break;
                case QSEED3Mode.Advance:
                    // Only Advance mode passes de-ring, up-scaling and the curve to the view
                    // model.
                    mVM.SetQSeed3Advance(sharpness, de, deRing, upScaling, curve);
                    break;
            }
        }

        /// <summary>
        /// Save Settings to Project
        /// </summary>
        /// <param name="xnode">Workflow Node</param>
        public override void SaveSetting(XElement xnode)
        {
            XElement node = new XElement("sharpness");

            // The mode is written in every case because LoadSetting parses it first to decide
            // which other items to read back.
            SaveItem(node, "mode", QSeed3.Mode);

            // DE and the curve are not written in any mode, so loading leaves them at whatever the
            // control currently holds.
            switch (QSeed3.Mode)
            {
                case QSEED3Mode.Disable:
                    break;
                case QSEED3Mode.Basic:
                    SaveItem(node, "sharpness", QSeed3.Sharpness);
                    break;
                case QSEED3Mode.Advance:
                    SaveItem(node, "sharpness", QSeed3.Sharpness);
                    SaveItem(node, "up_scale", QSeed3.UpScaling);
                    SaveItem(node, "de_ring", QSeed3.DeRing);
                    break;
            }

            xnode.Add(node);
        }

        /// <summary>
        /// Load Settings from Project
        /// </summary>
        /// <param name="xnode">Workflow Node</param>
        public override bool LoadSetting(XElement xnode)
        {
            XElement node = xnode.Element("sharpness");
            // A project without a sharpness node returns false and leaves the control untouched.
            if (node == null)
                return false;

            try
            {
                // An unrecognised mode string makes Enum.Parse throw, which the catch below
                // reports as a failed load.
                QSEED3Mode mode = (QSEED3Mode)Enum.Parse(typeof(QSEED3Mode), LoadItem(node, "mode"));
                QSeed3.Mode = mode;

                // Disable mode reads nothing more; each numeric read passes 0 as its fallback.
                switch (mode)
                {
                    case QSEED3Mode.Basic:
                        QSeed3.Sharpness = LoadInt(node, "sharpness", 0);
                        break;
                    case QSEED3Mode.Advance:
                        QSeed3.Sharpness = LoadInt(node, "sharpness", 0);
                        QSeed3.UpScaling = LoadInt(node, "up_scale", 0);
                        QSeed3.DeRing = LoadInt(node, "de_ring", 0);
                        break;
                }
            }
            catch
            {
                // Any exception reports failure, even though the mode may already have been
                // applied to the control by then.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Apply Default Settings
        /// </summary>
        public override void ApplyDefault()
        {
            // Zeroes every tunable value and then switches to Disable; the curve is not reset
            // here.
            QSeed3.Sharpness = 0;
            QSeed3.DE = 0;
            QSeed3.DeRing = 0;
            QSeed3.UpScaling = 0;
            QSeed3.Mode = QSEED3Mode.Disable;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.lbSharpness = new Label();
            this.QSeed3 = new QSEED3ViewDark();
            this.panelTitle.SuspendLayout();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new Size(1070, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new Size(167, 44);
            this.txtTitle.Text = "Sharpness";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.lbSharpness);
            this.panelA.Size = new Size(10, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.QSeed3);
            this.panelB.Location = new Point(10, 60);
            this.panelB.Size = new Size(1060, 590);
            // 
            // lbSharpness
            // 
            this.lbSharpness.Dock = DockStyle.Fill;
            this.lbSharpness.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbSharpness.ForeColor = Color.White;
            this.lbSharpness.Location = new Point(5, 5);
            this.lbSharpness.Name = "lbSharpness";
            this.lbSharpness.Padding = new Padding(30, 20, 0, 0);
            this.lbSharpness.Size = new Size(0, 580);
            this.lbSharpness.TabIndex = 185;
            this.lbSharpness.Text = "\r\n";
            this.lbSharpness.UseMnemonic = false;
            // 
            // QSeed3
            // 
            this.QSeed3.BackColor = Color.FromArgb(61, 64, 65);
            this.QSeed3.DE = 0;
            this.QSeed3.DeRing = 0;
            this.QSeed3.Dock = DockStyle.Fill;
            this.QSeed3.ForeColor = Color.White;
            this.QSeed3.Location = new Point(0, 0);
            this.QSeed3.Mode = QSEED3Mode.Basic;
            this.QSeed3.Name = "QSeed3";
            this.QSeed3.Sharpness = 0;
            this.QSeed3.Size = new Size(1060, 590);
            this.QSeed3.TabIndex = 186;
            this.QSeed3.UpScaling = 0;
            // 
            // SharpnessView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SharpnessView";
            this.Size = new Size(1070, 650);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
