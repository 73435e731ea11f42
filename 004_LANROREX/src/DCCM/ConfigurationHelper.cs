/*
 * Sets up HDR calibration runs. It sets flags from the calib mode and picks the pattern coverage
 * ratio for each stage and software version. It also programs the pipes for the native panel or
 * for white point correction, and supplies fixed defaults. Each routine writes into the shared
 * CalibrationConfigContext or the pipe and returns a RESULT, which the caller checks against
 * SUCCESS. The fill ratio step reads coverageRatio and writes the chosen value back into that same
 * field.
 */
using LANROREX;
namespace DCCM
{
    partial class ConfigurationHelper
    {
        /// <summary>
        /// Each of the three HDR modes sets the three flags. Any other mode returns
        /// UNSUPPORTED_HDR_CALIBRATION_MODE before writing anything, so the context stays as it
        /// was.
        /// </summary>
        public static RESULT ConfigureCalibContextForHDR(CalibrationConfigContext calibrationConfig)
        {
            switch (calibrationConfig.eCalibMode)
            {
            case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
            {
                calibrationConfig.embedPGCinHDR3DLUT                         = true;
                calibrationConfig.useHwPCCforGM                              = false;
                // In mode 1, usePCCforWPC is true exactly when useNativeWP is false. The other
                // modes clear it regardless.
                bool usePCCForWPC                                            = !(calibrationConfig.useNativeWP);
                calibrationConfig.usePCCforWPC                               = usePCCForWPC;
                break;
            }
            case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
            {
                calibrationConfig.embedPGCinHDR3DLUT                         = false;
                calibrationConfig.useHwPCCforGM                              = false;
                calibrationConfig.usePCCforWPC                               = false;
                break;
            }
            case CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3:
            {
                // Only mode 3 sets useHwPCCforGM, and only mode 1 sets embedPGCinHDR3DLUT.
                calibrationConfig.embedPGCinHDR3DLUT                         = false;
                calibrationConfig.useHwPCCforGM                              = true;
                calibrationConfig.usePCCforWPC                               = false;
                break;
            }
            default:
                return RESULT.UNSUPPORTED_HDR_CALIBRATION_MODE;
            }

            return RESULT.SUCCESS;
        }

        /// <summary>
        /// The pipes as for the panel's inherent gamut: adaptive backlight and every correction
        /// off, unity tables loaded, the run's backlight level set.
        /// </summary>
        public static RESULT ConfigureHwPipesForHDRGamutMappingValidator(CalibrationConfigContext calibrationConfig, IMDPsContextPipe contextPipe,
                                                                        IObserverOfCalibrationRun observer, System.IO.StringWriter logStream)
        {
            // The RESULT from ConfigurePipesForNativePanel is returned unchanged. The status text
            // is still sent when that call fails.
            RESULT result = Module1.ConfigurePipesForNativePanel(contextPipe, calibrationConfig.backlightLevel);
            string status = "Pipes set for the native panel, backlight level " + calibrationConfig.backlightLevel;
            // Both sinks are optional, and each is written only when non-null.
            if (observer != null)
            {
                observer.CalibrationStatusOutput(status);
            }
            if (logStream != null)
            {
                logStream.WriteLine(status);
            }
            return result;
        }

        /// <summary>
        /// Stores the stage's ratio in colorPatternConfig.coverageRatio. A null context or pattern
        /// config asserts and returns EMPTY_DATA_POINTER.
        /// </summary>
        public static RESULT ConfigurePartialFillRatioForHDRCalib(CalibrationConfigContext calibrationConfig, HDRCalibrationStage hdrCalibStage)
        {
            if (calibrationConfig != null && calibrationConfig.colorPatternConfig != null)
            {
                double fillRatio                                    = default;
                // The HDR calibration software version is looked up through the MDP hardware
                // version tied to the device folder, which is derived from the display folder.
                var devFolder                                       = PathBldr.DeviceFolderFromDisplayFolder(calibrationConfig.strDisplayFolder);
                var associatedMdpHwVer                              = FolderAssociator.GetMdpHwVerAssociatedWith(devFolder);
                var hdrCalibSwVer                                   = Module1.GetHdrCalibrationSwVersion(associatedMdpHwVer);
			    switch (hdrCalibStage)
			    {
			    case HDRCalibrationStage.GC_GT_WPC:
			    case HDRCalibrationStage.COLOR_GAMUT_CALIBRATION:
			    {
				    // With VERSION_1 these stages force 1.0. Other versions keep the coverageRatio
				    // already configured, so the caller must set it first.
				    if (hdrCalibSwVer == HDRCalibrationSwVer.VERSION_1)
                    {
                        fillRatio = 1.0;
                    }
                    else
                    {
                        fillRatio = calibrationConfig.colorPatternConfig.coverageRatio;
                    }
					break;
			    }
			    case HDRCalibrationStage.PANEL_PEAK_MIN_MEASUREMENT:
			    {
				    // Example: under VERSION_1 this stage writes 0.1. Under VERSION_2 an existing
				    // coverageRatio of 0.25 is written back unchanged.
				    if (hdrCalibSwVer == HDRCalibrationSwVer.VERSION_1)
                    {
                        fillRatio = 0.1;
                    }
                    else
                    {
                        fillRatio = calibrationConfig.colorPatternConfig.coverageRatio;
                    }
					break;
			    }

			    // These stages use 0.1 for every software version and override any configured
			    // ratio.
			    case HDRCalibrationStage.TONE_MAPPING_OPTIMIZATION:
			    case HDRCalibrationStage.GRAY_TRACKING_VALIDATION:
			    case HDRCalibrationStage.TONE_MAPPING_VALIDATION:
				    fillRatio = 0.1;
					break;

			    case HDRCalibrationStage.COLOR_GAMUT_VALIDATION:
				    fillRatio = 1.0;
					break;

			    // These two validation stages use 0.5.
			    case HDRCalibrationStage.AMAZON_GRAY_TRACKING_VALIDATION:
			    case HDRCalibrationStage.AMAZON_COLOR_GAMUT_VALIDATION:
				    fillRatio = 0.5;
					break;

			    // An unknown stage returns before the write, leaving coverageRatio untouched.
			    default: return RESULT.UNSUPPORTED_MODE;
			    }
                calibrationConfig.colorPatternConfig.coverageRatio = fillRatio;
                return RESULT.SUCCESS;
        }
			DBG.Assert(false, "Empty calibrationConfig or colorPatternConfig context");
            return RESULT.EMPTY_DATA_POINTER;
    }

        /// <summary>
        /// The returned value is the RESULT of SetPGCandOtherDSPPBlocks. The dither call runs
        /// afterwards whatever that result was.
        /// </summary>
        public static RESULT ConfigureDsppBlocksForWhitePointCorrection(CalibrationConfigContext calibrationConfig, IMDPsContextPipe contextPipe, IObserverOfCalibrationRun observer, System.IO.StringWriter logStream)
        {
            // Derive to an appropriate mode
            var calibPanelGamma = calibrationConfig.eCalibPanelGamma;
            var userPickSourceGamma = calibrationConfig.eUserPickSourceGamma;
            // Only CUSTOM is remapped: REC_709 gives HDTV_REC709, PC_INTERNET gives
            // PC_INTERNET_SRGB, and any other source gamma gives SDTV_REC601.
            if (calibPanelGamma == UserPickCalibPanelGamma.CUSTOM)
            {
                switch (userPickSourceGamma)
                {
                    case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
                        calibPanelGamma = UserPickCalibPanelGamma.HDTV_REC709;
                        break;

                    case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
                        calibPanelGamma = UserPickCalibPanelGamma.PC_INTERNET_SRGB;
                        break;

                    default:
                        calibPanelGamma = UserPickCalibPanelGamma.SDTV_REC601;
                        break;
                }
            }

            // Config the DSPP blocks
            var result = ApiInspecter.SetPGCandOtherDSPPBlocks(
                        contextPipe,
                        observer,
                        logStream,
                        calibPanelGamma,
                        null,
                        null,
                        null,
                        userPickSourceGamma,
                        calibrationConfig.igcDitherConfig,
                        calibrationConfig.ditherConfig,
                        null,
                        null);

            // Also apply the dither settings as requested
            BridgeToPartner.ApplyDitherSettingsForDSPP(contextPipe, calibrationConfig.ditherConfig);

            return result;
        }

        /// <summary>
        /// VERSION_1 gives 10; VERSION_2 and any other value give 13.
        /// </summary>
        public static int GetDefaultPolynomialOrderForVirtualPCC(HDRCalibrationSwVer hdrCalibSwVer)
        {
            int polynomialOrderVirtualPCC;
            switch (hdrCalibSwVer)
            {
                case HDRCalibrationSwVer.VERSION_1:
                    polynomialOrderVirtualPCC = 10;
                    break;

                case HDRCalibrationSwVer.VERSION_2:
                    polynomialOrderVirtualPCC = 13;
                    break;

                default:
                    polynomialOrderVirtualPCC = 13;
                    break;
            }

            return polynomialOrderVirtualPCC;
        }
    }

    class HDRDataProcessor
    {
        /// <summary>
        /// Builds a new 17-entry ascending array on every call, so a caller that edits it does not
        /// affect other callers.
        /// </summary>
        public static double[] GetDefaultInputLuminancesForUHDA()
        {
            var inputLuminances                                 = new double[]
            {
                0.0005, 0.0936, 0.5332, 1.764, 5.0313, 10.1758, 25.2192, 50.3052, 68.8849,
                93.6102, 126.3959, 169.7478, 226.9494, 302.3114, 401.5051, 1318.8258, 4000.0
            };

            return inputLuminances;
        }
    }
}
