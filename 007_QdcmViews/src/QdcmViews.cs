/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace QdcmViews
{
    public delegate void ExitPanelGcFreedrawCallbackType();
}
