/*
 * Holds the settings for a backlight brightness modulation run: its own copy of the common
 * parameters and the chosen color patch set.
 */
namespace LANROREX
{
    public class CalibrationSequence_BACKLIGHT_BRIGHTNESS_MODULATION : ICalibrationSequence
    {
        public CalibrationSequence_BACKLIGHT_BRIGHTNESS_MODULATION(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet)
        {
            __params = new CommonCalibrationParams(@params);

            __eColorPatchSet = eColorPatchSet;
        }
        // Data
        private CommonCalibrationParams __params;
        private LANROREX.ColorPatchSet __eColorPatchSet;
    }
}
