using System;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// The settings for a panel check covering the GC, GT and WPC stages. It exposes no result
    /// field.
    /// </summary>
    public class CalibrationSequence_PANEL_GC_GT_WPC_VALIDATION : ICalibrationSequence
    {
        private CommonCalibrationParams __params;
        private ColorPatchSet __eColorPatchSet;
        private UserPickGamma __eUserPickSourceGamma;
        private UserPickCalibPanelGamma __eCalibPanelGamma;

        private Double __targetWP_x;
        private Double __targetWP_y;

        private Double __customPanelGamma;
        private DITHERCONFIG __ditherConfig;
        private IGC_DITHERCONFIG __igcDitherConfig;
        private ColorPattern __colorPatternConfig;

        public CalibrationSequence_PANEL_GC_GT_WPC_VALIDATION(
    CommonCalibrationParams @params, 
    ColorPatchSet eColorPatchSet, 
    UserPickGamma eUserPickGamma,
     UserPickCalibPanelGamma eCalibPanelGamma, 
    Double customPanelGamma, 
    Double targetWP_x, 
    Double targetWP_y, 
    DITHERCONFIG ditherConfig, IGC_DITHERCONFIG igcDitherConfig, ColorPattern colorPatternConfig
)
        {
            // The shared settings are copied so that a later change to the common settings cannot
            // alter this run's setup.
            this.__params = new CommonCalibrationParams(@params);
            this.__eColorPatchSet = eColorPatchSet;
            this.__eUserPickSourceGamma = eUserPickGamma;
            this.__eCalibPanelGamma = eCalibPanelGamma;
            this.__targetWP_x = targetWP_x;
            this.__targetWP_y = targetWP_y;
            this.__customPanelGamma = customPanelGamma;
            this.__ditherConfig = ditherConfig;
            this.__igcDitherConfig = igcDitherConfig;
            this.__colorPatternConfig = colorPatternConfig;
        }
    }
}
