/*
 * Declares the marker shapes for curve points, numbered from 1 so zero matches no style, and the
 * subpixel layout types, with Pentile as zero.
 */
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Represents the curve point style type.
    /// </summary>
    public enum PointStyle
    {
        Circle = 1,
        Square = 2,
        Cross = 3,
    }

    public enum SprLayoutType
    {
        Pentile = 0,
        DeltaType1,
        DeltaType2,
        DeltaType3,
        RGBW,
    }
}
