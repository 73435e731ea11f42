/*
 * Two ToolStripSystemRenderer subclasses that paint like the system renderer but leave out the
 * strip border, because each overrides the border hook with an empty body.
 */
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// 主界面顶部选项栏ToolStrip的渲染器
    /// </summary>
    internal class TitleBarRender : ToolStripSystemRenderer
    {
        public TitleBarRender()
        {
        }
        /// <summary>
        /// Not calling base is what drops the border line.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }

    /// <summary>
    /// 主界面顶部选项栏ToolStrip的渲染器
    /// </summary>
    internal class CustomTitleBarRender : ToolStripSystemRenderer
    {
        public CustomTitleBarRender()
        {
        }

        #region Rendering
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {

        }
        #endregion
    }
}
