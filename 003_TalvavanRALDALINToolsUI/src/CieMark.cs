/*
 * Internal marker kinds for plotted points and lines: point shapes use 1 to 3, and line styles
 * start at 10.
 */
using System.Windows.Forms.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    enum CieMark
    {
        Rectangle = 1,
        Dot = 2,
        Cross = 3,
        DashLine = 10,
        SolidLine = 11,
    }
}
