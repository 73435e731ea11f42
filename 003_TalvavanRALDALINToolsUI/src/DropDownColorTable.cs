/*
 * Supplies the colors that a ToolStripProfessionalRenderer reads when it paints strips, menus and
 * buttons, replacing the professional defaults with a flat scheme. Gradient begin, middle and end
 * stops get the same color, so those gradients paint as solid fills. Hovered buttons paint gray
 * with a matching border, and borders elsewhere blend into the white background.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class DropDownColorTable : ProfessionalColorTable
    {

        Color btn1 = Color.White;
        Color btn2 = Color.Red;
        Color bg1 = Color.White;
        Color button_bg = Color.White;
        /// <summary>
        /// The selected border and all three selected gradient stops use this color, so a hovered
        /// button shows as one uniform gray block.
        /// </summary>
        Color hover = Color.Gray;


        public override Color ToolStripGradientBegin { get { return bg1; } }
        public override Color ToolStripGradientEnd { get { return bg1; } }
        public override Color ToolStripGradientMiddle { get { return bg1; } }

        public override Color ButtonSelectedBorder { get { return hover; } }
        public override Color ButtonSelectedGradientBegin { get { return hover; } }
        public override Color ButtonSelectedGradientMiddle { get { return hover; } }
        public override Color ButtonSelectedGradientEnd { get { return hover; } }

        public override Color ButtonPressedGradientBegin { get { return btn1; } }
        /// <summary>
        /// The pressed border matches the background, so no outline shows while a button is held
        /// down.
        /// </summary>
        public override Color ButtonPressedBorder { get { return bg1; } }

        /// <summary>
        /// Only the begin stop is overridden, so the other overflow gradient stops keep their
        /// inherited values.
        /// </summary>
        public override Color OverflowButtonGradientBegin { get { return bg1; } } 

        public override Color ButtonSelectedHighlight { get { return bg1; } }

        public override Color ImageMarginRevealedGradientBegin { get { return bg1; } }

        public override Color ToolStripDropDownBackground { get { return bg1; } }
        public override Color MenuBorder { get { return bg1; } }
        public override Color MenuItemBorder { get { return btn1; } }
        public override Color ImageMarginGradientBegin { get { return btn1; } }
        public override Color ImageMarginGradientMiddle { get { return bg1; } }
        public override Color ImageMarginGradientEnd { get { return bg1; } }
        public override Color ToolStripBorder { get { return bg1; } }
    }
}
