/*
 * Pushes one set of display colour-correction tables to the MDP hardware for a list of displays,
 * choosing a call variant for each stage from the feature-support level the hardware reports.
 * EngageCorrection is the only public entry point and runs the stages in a fixed order: IGC LUT,
 * dither, PCC matrix, PGC LUT, gamut map, PA dither off, then per-display QSEED3 reset. The
 * private helpers unpack each LUT into its red, green and blue entry arrays and forward them with
 * fixed extra arguments. The dither stage must run before the PGC stage, because it sets the
 * dither strength that the PGC upload uses.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    partial class CorrectionEngager
    {
        /// <summary>
        /// Stages whose feature is absent are skipped, so if the IGC support level matches none of
        /// the three checked values, no IGC table is sent. The igcDitherConfig argument is read
        /// only on the two dithered IGC paths.
        /// </summary>
        public static void EngageCorrection(
            IApiMDP apiMdp,
            List<UInt32> displayIds,
            QDCMTYPES.RGBLUT igcLut,
            QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig,
            QDCMTYPES.PCCM pccm,
            QDCMTYPES.RGBLUT pgcLut,
            QDCMTYPES.GAMUTMAPEntry[] gmEntries,
            QDCMTYPES.GAMUTMAPEntry[] gmEntriesCoarse,
            QDCMTYPES.DITHERCONFIG ditherConfig)
        {
            // Upload IGC and igc-dither (if applicable)
            if (apiMdp.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT)
            {
                UploadGlobalIGCLUT(apiMdp, displayIds, igcLut);
            }
            else if (apiMdp.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER)
            {
                // A strength of UNKNOWN falls back to 4u, so the hardware always gets a concrete
                // value; any other strength is passed through unchanged.
                uint igcDitherStrength = igcDitherConfig.strength != IGC_DITHER_STRENGTH.UNKNOWN ? igcDitherConfig.strength : 4u;
                UploadGlobalIGCLUT(apiMdp, displayIds, igcLut, igcDitherStrength);
            }
            else if (apiMdp.GetFeatureSupport_IGC_GLOBAL() == FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF)
            {
                // This variant takes the whole dither config rather than a single strength value.
                UploadGlobalIGCLUT(apiMdp, displayIds, igcLut, igcDitherConfig);
            }

            // Upload MDP DITHER
            uint pgcDitherStrength = 8u;

            // A null config skips the dither upload and leaves the PGC strength at its default of
            // 8u.
            if (ditherConfig != null)
            {
                UploadGlobalDITHER(apiMdp, displayIds, ditherConfig);
                // Worked example: with enable true and redStrength 6, the PGC LUT below is
                // uploaded with strength 6. With enable false, the default 8u is kept whatever the
                // red value is, and green and blue strengths never reach the PGC stage.
                pgcDitherStrength = (ditherConfig.enable) ? ditherConfig.redStrength : 8u;
            }

            // Upload MDP PCC
            UploadGlobalPCCM(apiMdp, displayIds, pccm);

            // Upload MDP PGC
            UploadGlobalGCLUT(apiMdp, displayIds, pgcLut, pgcDitherStrength);

            // Upload Gamut Map Entries (if applicable)
            if (gmEntries != null || gmEntriesCoarse != null)
            {
                // Runs when at least one of the two entry sets is given, so either array may still
                // be null when it reaches the upload.
                Module1.UploadGlobalGamutMap(apiMdp, displayIds, gmEntries, gmEntriesCoarse);
            }

            // Turn off PA_DITHER if it exists
            if (apiMdp.GetFeatureSupport_PA_DITHER_GLOBAL() == FeatureSupport_PA_DITHER_GLOBAL.PRESENT)
            {
                // Only the PRESENT level triggers this call; with any other level the PA dither
                // state is left as it was.
                apiMdp.EnableGlobalPA_DITHER(displayIds, false);
            }

            // Manage per-pipe adaptive scalers
            foreach (UInt32 displayId in displayIds)
            {
                // The support level is queried separately for each display, so displays can take
                // different reset paths. A display matches at most one of the two levels, and
                // displays with any other level are not reset.
                if (apiMdp.GetFeatureSupport_QSEED3(displayId) == FeatureSupport_QSEED3.PRESENT)
                {
                    Module1.ResetGlobalQSEED3(apiMdp, displayId);
                }

                if (apiMdp.GetFeatureSupport_QSEED3(displayId) == FeatureSupport_QSEED3.PRESENT_WITH_DE_BLEND)
                {
                    Module1.ResetGlobalQSEED3_hw_ver_1p1p0(apiMdp, displayId);
                }
            }
        }

        // PRIVATE 
        private static void UploadGlobalIGCLUT(
            IApiMDP apiMdp, 
            List<UInt32> displayIds, 
            QDCMTYPES.RGBLUT igcLut)
        {
            // Sends the three channel arrays of the LUT to every listed display in a single call.
            apiMdp.UploadGlobalIGCLUT(displayIds,
                                      igcLut.entriesR,
                                      igcLut.entriesG,
                                      igcLut.entriesB,
                                      false);
        }

        private static void UploadGlobalIGCLUT(
            IApiMDP apiMdp,
            List<UInt32> displayIds,
            QDCMTYPES.RGBLUT igcLut,
            uint igcDitherStrength)
        {
            // Used for the level that dithers with a single strength value.
            apiMdp.UploadGlobalIGCLUT_hw_ver_1p1p0(
                                      displayIds,
                                      igcLut.entriesR,
                                      igcLut.entriesG,
                                      igcLut.entriesB,
                                      igcDitherStrength);
        }

        private static void UploadGlobalIGCLUT(
            IApiMDP apiMdp,
            List<UInt32> displayIds,
            QDCMTYPES.RGBLUT igcLut,
            QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig)
        {
            apiMdp.UploadGlobalIGCLUT_hw_ver_2p0p0(
                                      displayIds,
                                      igcLut.entriesR,
                                      igcLut.entriesG,
                                      igcLut.entriesB,
                                      igcDitherConfig);
        }

        private static void UploadGlobalPCCM(
            IApiMDP apiMdp, 
            List<UInt32> displayIds,
            QDCMTYPES.PCCM pccMx)
        {
            apiMdp.UploadGlobalPCCM(displayIds, pccMx, false);
        }

        private static void UploadGlobalGCLUT(
            IApiMDP apiMdp, 
            List<UInt32> displayIds,
            QDCMTYPES.RGBLUT pgcLut,
            UInt32 ditherStrength)
        {
            // Every PGC upload uses the 10-to-8-bit rounding mode; only the dither strength
            // changes from call to call.
            apiMdp.UploadGlobalGCLUT(displayIds,
                                     pgcLut.entriesR,
                                     pgcLut.entriesG,
                                     pgcLut.entriesB,
                                     QDCMTYPES.GC_ROUNDING.ROUND_10_BITS_TO_8_BITS,
                                     ditherStrength);
        }

        /// <summary>
        /// Picks the upload call from the global dither support level; the luma-mode variant also
        /// passes ditherMode. Both variants take the pattern from Module1.GetDitherPattern rather
        /// than from ditherConfig.
        /// </summary>
        private static void UploadGlobalDITHER(
            IApiMDP apiMdp,
            List<UInt32> displayIds,
            QDCMTYPES.DITHERCONFIG ditherConfig)
        {
            if (apiMdp.GetFeatureSupport_DITHER_GLOBAL() == FeatureSupport_DITHER_GLOBAL.PRESENT)
            {
                apiMdp.UploadGlobalDITHER(
                    displayIds,
                    ditherConfig.greenStrength, ditherConfig.redStrength,
                    ditherConfig.blueStrength, ditherConfig.temporalEnable,
                    Module1.GetDitherPattern(),
                    ditherConfig.enable);
            }
            else if (apiMdp.GetFeatureSupport_DITHER_GLOBAL() == FeatureSupport_DITHER_GLOBAL.PRESENT_WITH_LUMA_MODE)
            {
                apiMdp.UploadGlobalDITHER_hw_ver_2p0p0(
                    displayIds,
                    ditherConfig.greenStrength, ditherConfig.redStrength,
                    ditherConfig.blueStrength, ditherConfig.temporalEnable,
                    Module1.GetDitherPattern(),
                    ditherConfig.enable, ditherConfig.ditherMode);
            }
            else
            {
                DBG.Assert(false, "CorrectionEngager : UploadDITHER(IApiMDP...) : Missing code");
                throw ( new Exception ("CorrectionEngager : UploadDITHER(IApiMDP...) : Missing code")) ;
            }
        }

        private static void DisableGlobalPA_DITHER(IApiMDP apiMdp, List<UInt32> displayIds)
        {
            apiMdp.EnableGlobalPA_DITHER(displayIds, false);
        }

    }
}
