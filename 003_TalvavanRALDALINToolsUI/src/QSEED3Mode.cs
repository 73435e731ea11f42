/*
 * Lists the QSEED3 operating modes, with zero meaning the feature is disabled.
 */
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public enum QSEED3Mode
    {
        Disable = 0,
        Basic = 1,
        Advance = 2,
    }
}
