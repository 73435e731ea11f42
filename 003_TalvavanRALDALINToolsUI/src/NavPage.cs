using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A tab page showing one view, which fills the page once the tab control has sized the page
    /// (and the view has taken the tab's font). Docked before, the view would first shrink to the
    /// page's default 200 x 100, and Mono, which lays out visible controls only, takes the places
    /// of its hidden anchored controls within that small page as their anchors: shown later, they
    /// run past the page.
    /// </summary>
    public class NavPage : TabPage
    {
        public void DockControl(Control ctrl)
        {
            // A view shown before comes docked in its last page.
            ctrl.Dock = DockStyle.None;
            Controls.Add(ctrl);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (Parent is TabControl && Controls.Count > 0)
            {
                Controls[0].Dock = DockStyle.Fill;
            }
        }
    }
}
