/*
 * Stores the inputs of a crosstalk run at gamma 2.2: a private copy of the common parameters, the
 * patch set, the polynomial orders, the source gamma choice and the user-facing strings.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class CalibrationSequence_CROSSTALK_GAMMA_2_2 : ICalibrationSequence
    {
        /// <summary>
        /// The copy of params is shallow, so it shares the probe, pipe and observer with the
        /// caller. The polyOrders list is kept by reference.
        /// </summary>
        public CalibrationSequence_CROSSTALK_GAMMA_2_2(CommonCalibrationParams @params, ColorPatchSet eColorPatchSet, List<int> polyOrders, 
                    QDCMTYPES.UserPickGamma eUserPickGamma, string userStrColorPatchSet, string userStringSourceGamma)
        {
            __params = new CommonCalibrationParams(@params);

            __eColorPatchSet = eColorPatchSet;
            __polyOrders = polyOrders;
            __eUserPickSourceGamma = eUserPickGamma;

            __userStrColorPatchSet = userStrColorPatchSet;
            __userStringSourceGamma = userStringSourceGamma;
        }
        // Data
        private CommonCalibrationParams __params;

        private LANROREX.ColorPatchSet __eColorPatchSet;
        private List<int> __polyOrders;

        private QDCMTYPES.UserPickGamma __eUserPickSourceGamma;

        private string __userStrColorPatchSet;
        private string __userStringSourceGamma;
    }
}
