/*
 * Engages one color correction on one panel. It gathers the correction's PCC matrix, IGC LUT, GC
 * LUT, optional dither settings and gamut map from the panel's display folder, passes them to the
 * multi-panel EngageCorrection overload, then records the engaged correction in the folder. Which
 * optional pieces are built depends on the MDP's feature-support queries: global dither, global GM
 * and IGC dither variants. HDR corrections also upload an HDR info blob read from the folder, and
 * this happens only after the correction has been engaged. A required asset that comes back null
 * raises an exception before anything is recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LANROREX
{
    public partial class CorrectionEngager
    {
        /// <summary>
        /// Only the corrections listed in the outer switch are handled; any other value asserts and
        /// throws. Work proceeds in a fixed order: folder, matrix, IGC LUT, dither, GC LUT, gamut
        /// map, IGC dither, engage, HDR blob, record.
        /// </summary>
        public static void EngageCorrection(IBaseMDP mdp, string parentFolder, ushort panelId, QDCMTYPES.Correction correction)
        {
            switch (correction)
            {
                case QDCMTYPES.Correction.DEFAULT:
                case QDCMTYPES.Correction.AMOLED_3D_LUT:
                case QDCMTYPES.Correction.HARDWARE_GM:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3:
                case QDCMTYPES.Correction.WPC_OLED:
                case QDCMTYPES.Correction.CUSTOM_WP:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
                case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
                case QDCMTYPES.Correction.HPD_PANEL_WIEBE:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
                case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
                case QDCMTYPES.Correction.HARDWARE_GM_HDR:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
                case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
                case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
                    {
                        string assetDisplayFolder = PathBldr.DisplayFolderFrom(parentFolder, panelId);
                        // Creating the display folder when it is absent gives the asset readers
                        // and the final record step a folder to work in.
                        if (Directory.Exists(assetDisplayFolder) == false)
                        {
                            Directory.CreateDirectory(assetDisplayFolder);
                        }

                        // The matrix is not checked here; a null result is caught by the combined
                        // payload check further down, which throws.
                        var matrix = FunctionProvider_GetPCCMForCorrection.GetPCCMForCorrection(correction, assetDisplayFolder);

                        // Get IGC+LUT
                        IApiMDP apiMDP = mdp as LANROREX.IApiMDP;
                        // The asset work needs IApiMDP feature queries. When the MDP does not
                        // implement it, the code only asserts and then still falls through to
                        // recording.
                        if (null != apiMDP)
                        {
                            // This hardware IGC LUT size is used both to build the IGC LUT and to
                            // shape the GC LUT. The GC builder switches to dithered tables when
                            // the size is 257.
                            uint igcLUTSize = IGCLUTUtils.GetIGCLUTSize(apiMDP);
                            // Fixed picks are used here: 1.8 as the user pick and 2.2 as the
                            // combo.
                            var rgbIGCLUT = FunctionProvider_GetIGCLUTForCorrection.GetIGCLUTForCorrection(correction, assetDisplayFolder, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2, igcLUTSize);
                            // Stays null when the MDP reports no global dither, and the engage
                            // call then receives null for the GC dither.
                            QDCMTYPES.DITHERCONFIG gcDitherConfig = null;
                            if (apiMDP.GetFeatureSupport_DITHER_GLOBAL() != FeatureSupport_DITHER_GLOBAL.ABSENT)
                            {
                                // DEFAULT, CUSTOM_WP and HPD_PANEL_WIEBE get the default config,
                                // and WPC_OLED has its own provider. Every other correction in the
                                // outer list goes to the GM-correction provider with the display
                                // folder.
                                switch (correction)
                                {
                                    case QDCMTYPES.Correction.DEFAULT:
                                    case QDCMTYPES.Correction.CUSTOM_WP:
                                    case QDCMTYPES.Correction.HPD_PANEL_WIEBE:
                                    {
                                        gcDitherConfig = FunctionProvider_GetDITHERCONFIGForCorrection.GetDefaultDITHERCONFIG();
                                        break;
                                    }
                                    case QDCMTYPES.Correction.WPC_OLED:
                                    {
                                        gcDitherConfig = FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforWPC_OLEDCorrection(correction, assetDisplayFolder);
                                        break;
                                    }
                                    default:
                                    {
                                        gcDitherConfig = FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforGMCorrection(correction, assetDisplayFolder);
                                        break;
                                    }
                                }

                                // When global dither is supported, a missing config is fatal
                                // rather than silently engaging without dither.
                                if (null == gcDitherConfig)
                                {
                                    throw new Exception("CorrectionEngager::EngageCorrection(...) failed to apply correction");
                                }
                            }

                            // The GC LUT builder takes the red dither strength only from an
                            // enabled config. With no config or a disabled one the strength falls
                            // back to 8; for example, an MDP without global dither always gets 8.
                            uint ditherStrength;
                            if (gcDitherConfig != null && gcDitherConfig.enable == true)
                            {
                                ditherStrength = gcDitherConfig.redStrength;
                            }
                            else
                            {
                                ditherStrength = 8;
                            }

                            // Rounding is 10 bits to 8 bits with user pick 1.8 and no extension
                            // string; the IGC LUT size and dither strength chosen above are passed
                            // through.
                            var rgbGCLUT = FunctionProvider_GetGCLUTForCorrection.GetGCLUTForCorrection(correction, QDCMTYPES.GC_ROUNDING.ROUND_10_BITS_TO_8_BITS, assetDisplayFolder, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8, null, igcLUTSize, ditherStrength);

                            // All three payload parts are required; if the IGC LUT, the matrix or
                            // the GC LUT is null, the else branch throws.
                            if (rgbIGCLUT != null && false == (matrix == null) && false == (rgbGCLUT == null))
                            {
                                var isHDRCorrection = false;

                                QDCMTYPES.GAMUTMAPEntry[] mdpGamutMapEntries17 = null;
                                QDCMTYPES.GAMUTMAPEntry[] mdpGamutMapEntries13 = null;

                                // Without global GM support both gamut-map arrays stay null and
                                // are passed to the engage call as null.
                                if (apiMDP.GetFeatureSupport_GM_GLOBAL() != FeatureSupport_GM_GLOBAL.ABSENT)
                                {

                                    // The array sizes are the cube counts of the two grids: 17 ×
                                    // 17 × 17 = 4913 and 13 × 13 × 13 = 2197 entries.
                                    mdpGamutMapEntries17 = new QDCMTYPES.GAMUTMAPEntry[4913];
                                    mdpGamutMapEntries13 = new QDCMTYPES.GAMUTMAPEntry[2197];

                                    bool loadGMFromFile = false;

                                    // The first group loads its gamut map from the standard GM
                                    // file, and the second group loads it from the HDR GM file and
                                    // also marks the run as HDR. Any other correction uses the
                                    // built-in USER_PICK_GM_NONE 17x17x17 table and no 13-grid.
                                    switch (correction)
                                    {
                                        case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS:
                                        case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY:
                                        case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY:
                                        case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD:
                                        case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD:
                                        case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                                        case QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ:
                                        case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION:
                                        case QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS:
                                        {
                                            loadGMFromFile = true;
                                            break;
                                        }
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR:
                                        case QDCMTYPES.Correction.HARDWARE_GM_HDR:
                                        case QDCMTYPES.Correction.HW_AMOLED_1_0_7_4_HDR_V2:
                                        case QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_C:
                                        case QDCMTYPES.Correction.HW_AMOLED_1_0_1_3_HDR:
                                        {
                                            loadGMFromFile = true;
                                            isHDRCorrection = true;
                                            break;
                                        }
                                        default:
                                        {
                                            // This replaces the freshly allocated 4913-entry array
                                            // with the table returned by GAMUTMAPs.
                                            mdpGamutMapEntries17 = new GAMUTMAPs().GetGAMUTMAPEntriesFor(QDCMTYPES.UserPickGM.USER_PICK_GM_NONE_17x17x17);
                                            mdpGamutMapEntries13 = null;
                                            break;
                                        }
                                    }

                                    if (loadGMFromFile)
                                    {
                                        // HDR corrections take their gamut map from a different
                                        // file path than non-HDR ones, even for the same display
                                        // folder.
                                        string gmFile = isHDRCorrection ? PathBldr.HDRGMFilePathFrom(assetDisplayFolder, correction) : PathBldr.GMFilePathFrom(assetDisplayFolder, correction);
                                        // The upload check runs before any parsing, so a file the
                                        // MDP cannot take fails fast with the common failure
                                        // exception.
                                        if (apiMDP.CanUploadGlobalGAMUTMAPfrom(gmFile) == false)
                                        {
                                            throw new Exception("CorrectionEngager::EngageCorrection(...) failed to apply correction");
                                        }
                                        // The 17-grid is tried first and the 13-grid only if that
                                        // fails. The grid that was not filled is set to null, so
                                        // exactly one array reaches the engage call, and a file
                                        // that fits neither grid throws.
                                        if (apiMDP.PopulateGAMUTMAPfrom(gmFile, mdpGamutMapEntries17, null))
                                        {
                                            mdpGamutMapEntries13 = null;
                                        }
                                        else if (apiMDP.PopulateGAMUTMAPfrom(gmFile, null, mdpGamutMapEntries13))
                                        {
                                            mdpGamutMapEntries17 = null;
                                        }
                                        else
                                        {
                                            throw new Exception("CorrectionEngager::EngageCorrection(...) failed to apply correction");
                                        }
                                    }
                                }


                                // IGC dither is built only for the two IGC feature variants that
                                // carry dither; for every other variant null is passed.
                                QDCMTYPES.IGC_DITHERCONFIG formattedIGCDitherConfig = null;

                                if (apiMDP.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER || apiMDP.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF)
                                {
                                    formattedIGCDitherConfig = LANROREX.FunctionProvider_GetIGCDitherConfigForCorrection.GetIGCDitherConfigForCorrection(correction, assetDisplayFolder);
                                }

                                // A one-element panel list lets the multi-panel overload, and
                                // later the HDR blob upload, serve this single panel.
                                List<uint> panelIds = new List<uint>() { panelId };
                                // The gamut-map and dither arguments may be null here as described
                                // above; the GC dither config goes last.
                                CorrectionEngager.EngageCorrection(apiMDP, panelIds, rgbIGCLUT, formattedIGCDitherConfig, matrix, rgbGCLUT, mdpGamutMapEntries17, mdpGamutMapEntries13, gcDitherConfig);

                                // Some HDR corrections additionally need a HDR config blob which tells SDM about the max PQ codevalue for the panel.
                                // This must be uploaded post HDR correction engagement.
                                if (true == isHDRCorrection)
                                {
                                    // The HDR config file path is derived from the display folder
                                    // and the correction, separately from the HDR GM file used
                                    // above.
                                    string hdrFile = PathBldr.HDRConfigFilePathFrom(assetDisplayFolder, correction);

                                        // The tone map (17 × 2) and the three 17-entry sampling
                                        // grids are allocated before reading so the file reader
                                        // has arrays to fill.
                                        HDRMetadataConfig hdrconfig = new HDRMetadataConfig
                                        {
                                            tone_map = new ushort[17, 2],
                                            sampling_grid_r = new ushort[17],
                                            sampling_grid_g = new ushort[17],
                                            sampling_grid_b = new ushort[17],
                                        };
                                        string hdrInfoBlob = hdrconfig.readHDRConfigFromFile(hdrFile);
                                        // A null blob means the HDR config could not be read. It
                                        // asserts and throws, but by this point the correction has
                                        // already been engaged on the panel and the record step is
                                        // skipped.
                                        if(null != hdrInfoBlob)
                                        {
                                            apiMDP.SetHDRInfoBlob(panelIds, hdrInfoBlob);
                                        }
                                        else
                                        {
                                            DBG.Assert(false, "CorrectionEngager::EngageCorrection(...) No HDR Blob found for HDR correction");
                                            throw new Exception("CorrectionEngager::EngageCorrection(...) failed to apply correction");
                                        }
                                }
                            }
                            else
                            {
                                // Reached when the matrix, the IGC LUT or the GC LUT is null; no
                                // engage call has been made at this point.
                                throw new Exception("CorrectionEngager::EngageCorrection(...) failed to apply correction");
                            }// Did we get the correction payload
                        }
                        else
                        {
                            // Only an assert; execution continues to the record step without
                            // engaging anything.
                            DBG.Assert(false, "CorrectionEngager : EngageCorrection(IBaseMDP...) : Coding error");
                        }
                        // Runs after the IApiMDP branch whichever way it went, and is skipped only
                        // when an exception has already left the method.
                        EngagedCorrectionRecorder.Record(assetDisplayFolder, correction);
                    }
                    break;

                default:
                // Corrections outside the handled list assert in debug and then throw in every
                // build.
                DBG.Assert(false, "CorrectionEngager : EngageCorrection(...) : Unsupported correction");
                throw new Exception("CorrectionEngager : EngageCorrection(...) : Unsupported correction");

            }
        }
    }
}
