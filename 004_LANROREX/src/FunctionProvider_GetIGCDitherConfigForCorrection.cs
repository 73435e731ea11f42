/*
 * Chooses the IGC dither configuration for a correction. Some corrections get a fixed config that
 * is enabled at default strength 4. Most others read theirs through the GM description-file
 * provider, and WPC_OLED uses its own description-file provider.
 */
namespace LANROREX
{
    /// <summary>
    /// Static Utility class
    /// </summary>
    public class FunctionProvider_GetIGCDitherConfigForCorrection
    {
        /// <summary>
        /// Corrections not listed assert and return null. EngageCorrection passes that null
        /// straight to the engage call as "no IGC dither".
        /// </summary>
        public static QDCMTYPES.IGC_DITHERCONFIG GetIGCDitherConfigForCorrection
        (
            QDCMTYPES.Correction correction, 
            string displayFolder
        )
        {
            // Built for every call but returned only by the DEFAULT, CUSTOM_WP and HPD_PANEL_WIEBE
            // cases and by two HDR cases. Its values are enabled and strength
            // IGC_DITHER_STRENGTH.DEFAULT, which is 4.
            var ditherConfig = new QDCMTYPES.IGC_DITHERCONFIG(true, IGC_DITHER_STRENGTH.DEFAULT);

            switch (correction)
            {
                case QDCMTYPES.Correction.DEFAULT:
                case QDCMTYPES.Correction.CUSTOM_WP:
                case QDCMTYPES.Correction.HPD_PANEL_WIEBE:
                return ditherConfig;

                case QDCMTYPES.Correction.AMOLED_3D_LUT:
                case QDCMTYPES.Correction.HARDWARE_GM:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
                // These corrections take their IGC dither from the GM description file in the
                // display folder for the given correction.
                return FunctionProvider_GetIGCDitherConfigFromGMDescFile.GetIGCDitherConfigFromGMDescFile(displayFolder,correction);

                case QDCMTYPES.Correction.WPC_OLED:
                return FunctionProvider_GetIGCDitherConfigFromWPC_OLED_DescFile.GetIGCDitherConfigFromWPC_OLED_DescFile(displayFolder);

                // These two HDR corrections use the fixed default config instead of a file.
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
                return ditherConfig;

                // The remaining HDR corrections read their IGC dither from the GM description
                // file, just like the non-HDR GM group.
                case QDCMTYPES.Correction.HARDWARE_GM_HDR:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
                return FunctionProvider_GetIGCDitherConfigFromGMDescFile.GetIGCDitherConfigFromGMDescFile(displayFolder,correction);

                default:
                DBG.Assert(false, "GetIGCDitherConfigForCorrection() : Unexpected Correction or missing code");
                return null;

            }
        }
    }
}
