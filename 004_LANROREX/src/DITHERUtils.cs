using System;
using System.Windows.Forms;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// DITHERutils is used to temporarily hold hard coded values that need to be present for api that has yet to be written.
    /// This is mainly used to house Dither configurations that need to be used before the API has been written.
    /// </summary>
    public class DITHERUtils
    {

        /// <summary>
        /// Every correction type not listed falls through to the GM configuration, so a new enum
        /// value silently gets that behaviour.
        /// </summary>
        public static QDCMTYPES.DITHERCONFIG GetPanelDitherConfigFromCorrection(QDCMTYPES.Correction correction, String displayFolder)
        {
            switch (correction)
            {
                // These three share the default configuration, and displayFolder is not used for
                // them.
                case QDCMTYPES.Correction.DEFAULT:
                case Correction.CUSTOM_WP:
                case Correction.HPD_PANEL_WIEBE:
                {
                        return FunctionProvider_GetDITHERCONFIGForCorrection.GetDefaultDITHERCONFIG();
                }
                case QDCMTYPES.Correction.WPC_OLED:
                {
                    return FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforWPC_OLEDCorrection(QDCMTYPES.Correction.WPC_OLED,displayFolder);
                }

            }

            return FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforGMCorrection(correction, displayFolder);
        }

    }

}
