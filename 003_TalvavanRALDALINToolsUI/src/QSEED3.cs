/*
 * Bit flags naming which QSEED3 settings changed, combinable with OR, and the handler signature a
 * control uses to report them.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public delegate void QSEED3ConfigHandler(object sender, QSEED3ConfigFlag flag);

    [Flags]
    public enum QSEED3ConfigFlag
    {
        Mode = 0,
        Sharpness = 1,
        UpScaling = 2,
        TransferCurve = 4,
        DeRing = 8,
    }
}
