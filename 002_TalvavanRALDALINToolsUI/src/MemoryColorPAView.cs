using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Memory Color PA View: a tab with a VirtualPaMemPane for each memory colour of VirtualPaVM
    /// </summary>
    internal sealed class MemoryColorPAView : WorkflowView
    {
        private TabControl tabColors;

        /// <summary>
        /// Constructor
        /// </summary>
        public MemoryColorPAView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Each pane's hue plot spans its colour's hue range; the pane edits the colour and sends
        /// the memory colours to the display when a control changes.
        /// </summary>
        private void InitializeControls()
        {
            foreach (VirtualPaData.MemColor mem in VirtualPaVM.Get().Data.MemColors)
            {
                VirtualPaMemPane pane = new VirtualPaMemPane();
                pane.Dock = DockStyle.Fill;
                pane.ConfigHueRange(mem.HueRange.Min, mem.HueRange.Max);
                pane.SetEnableText("Enable " + mem.Subblock);
                pane.Bind(mem.Subblock, mem);
                pane.SyncSettings();

                TabPage page = new TabPage(mem.Subblock);
                page.Controls.Add(pane);
                tabColors.TabPages.Add(page);
            }
        }

        private void InitializeComponent()
        {
            this.tabColors = new TabControl();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Memory Color PA";
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.tabColors);
            this.panelB.Padding = new Padding(30, 10, 30, 10);
            // 
            // tabColors
            // 
            this.tabColors.Dock = DockStyle.Fill;
            this.tabColors.Name = "tabColors";
            // 
            // MemoryColorPAView
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Name = "MemoryColorPAView";
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
