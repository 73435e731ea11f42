/*
 * Chooses linear or cubic interpolation; Linear, being zero, is the enum's default value.
 */
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public enum Interpolation
    {
        Linear = 0,
        Cubic = 1,
    }
}
