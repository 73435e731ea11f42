using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Represents the style that the panel paints.
    /// </summary>
    public enum CaptionPanelStyle : int
    {
        HeaderBand,
        UnderLine,
        ExpandBand,
    }
}
