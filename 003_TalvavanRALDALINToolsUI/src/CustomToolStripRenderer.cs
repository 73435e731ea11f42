/*
 * Paints ToolStrip items with the colors of the DropDownColorTable passed to the constructor, and
 * draws no outer border around the strip, while item text is still drawn by the base renderer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class CustomToolStripRenderer : ToolStripProfessionalRenderer
    {
        Color dark = Color.FromArgb(43, 44, 45);
        Color light = Color.White;
        public CustomToolStripRenderer(DropDownColorTable colorTable) : base(colorTable) { }

     
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (e.Item.Bounds.Contains(e.ToolStrip.PointToClient(Cursor.Position)))
            {
            }
            base.OnRenderItemText(e);
        }

        /// <summary>
        /// The body is empty and base is not called, so the default strip border is never drawn.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
