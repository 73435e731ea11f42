using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A tab page showing one view, which fills the page.
    /// </summary>
    public class NavPage : TabPage
    {
        public void DockControl(Control ctrl)
        {
            ctrl.Dock = DockStyle.Fill;
            Controls.Add(ctrl);
        }
    }
}
