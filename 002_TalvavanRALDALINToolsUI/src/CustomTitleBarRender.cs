/*
 * A system-style toolbar renderer whose border override is empty, so tool strips using it draw no
 * border.
 */
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    class CustomTitleBarRender : ToolStripSystemRenderer
    {
        public CustomTitleBarRender()
            : base()
        {
           
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            
        }


    }
}
