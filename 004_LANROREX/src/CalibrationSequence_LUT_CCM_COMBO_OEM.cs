/*
 * Stores the inputs of a combined LUT and color-correction-matrix calibration run. These are a
 * private copy of the common parameters, the patch set, the polynomial orders, the source gamma
 * choice, the user strings, a PCC signed format and a custom panel gamma.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class CalibrationSequence_LUT_CCM_COMBO_OEM : ICalibrationSequence
    {
        /// <summary>
        /// The params copy is shallow, so the probe, pipe and observer stay shared. polyOrders and
        /// pccSignedFormat are kept by reference, not duplicated.
        /// </summary>
        public CalibrationSequence_LUT_CCM_COMBO_OEM(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, List<int> polyOrders, QDCMTYPES.UserPickGamma eUserPickGamma,
                                               string userStrColorPatchSet, string userStringSourceGamma, 
                                               SignedFormat pccSignedFormat,
                                               double customPanelGamma)
        {
            __params = new CommonCalibrationParams(@params);

            __eColorPatchSet = eColorPatchSet;
            __polyOrders = polyOrders;

            __eUserPickSourceGamma = eUserPickGamma;

            __userStrColorPatchSet = userStrColorPatchSet;
            __userStringSourceGamma = userStringSourceGamma;

            __pccSignedFormat = pccSignedFormat;
            __customPanelGamma = customPanelGamma;
        }
        // Data
        private CommonCalibrationParams __params;
 
        private LANROREX.ColorPatchSet __eColorPatchSet;
        private List<int> __polyOrders;

        private QDCMTYPES.UserPickGamma __eUserPickSourceGamma;

        private string __userStrColorPatchSet;
        private string __userStringSourceGamma;

        private SignedFormat __pccSignedFormat;
        private double __customPanelGamma;
    }
}
