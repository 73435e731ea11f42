/*
 * Declares what a white-point adjustment control offers its host: target offsets, RGB factors and
 * color temperature to read, and a level, toggle interval and luminance loss to set. It also has
 * manual-mode switches and events raised on white-point or level changes and around each toggle.
 * IntegerEventHandler carries the new relative level as an int, and WhitePointReportMode lists the
 * LCD and OLED report modes.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public delegate void IntegerEventHandler(object sender, int data);

    public interface IWhitePointControl
    {
        int RelativeLevel { set; get; }
        decimal AdjustX { get; }
        decimal AdjustY { get; }
        double FactorR { get; }
        double FactorG { get; }
        double FactorB { get; }
        ushort ColorTemp { get; }
        uint ToggleInterval { set; }
        int LuminanceLoss { set; get; }

        void HideManual(bool hide);
        void SetManual(bool manual);
        void AdjustNativeWhite(decimal x, decimal y);
        void AdjustWhitePoint(decimal x, decimal y);

        event EventHandler WhitePointChanged;

        event IntegerEventHandler RelativeLevelChanged;

        event EventHandler PreToggle;
        event EventHandler PosToggle;
    }

    public enum WhitePointReportMode
    {
        LCD = 0,
        OLED,
    }
}
