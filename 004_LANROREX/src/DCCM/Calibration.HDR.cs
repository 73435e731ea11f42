using System;
using System.Collections.Generic;
using System.IO;

using LANROREX;
using QDCMTYPES;

namespace DCCM
{
    /// <summary>
    /// The HDR runs: the panel's HDR pre-calibration with its default tone maps, the tone map
    /// optimisation, the tone map validation and the measurement of a tuned tone map. A tone map
    /// is a table of (input luminance, target luminance) rows in nits, its codes 10-bit: the input
    /// coded over the mastering range in the source's encoding (PQ or HLG), the output coded on a
    /// 2.2 gamma over the target display's range, the code the panel is driven with.
    /// </summary>
    internal partial class Calibration
    {
        #region -- HDR --
        /// <summary>
        /// Bit depth of a tone map's codes.
        /// </summary>
        internal const int TM_LUT_BIT_DEPTH = 10;

        /// <summary>
        /// Measurements the optimisation makes at most to bring an entry within its error.
        /// </summary>
        internal const int TM_OPTIMIZATION_PASSES = 8;

        /// <summary>
        /// The run of CalibrationSequence_PANEL_GAMUT_MAPPING_FOR_HDR: the panel's black and peak
        /// luminance measured (a panel whose black is too high or whose peak too low for HDR
        /// fails), and from them the default tone map of each source encoding: the UHDA input
        /// luminances (their first and last the mastering range) through the tone curve onto the
        /// panel's range. The PQ one is written as the HDR correction's configuration.
        /// </summary>
        internal static CalibrationResult
        Function_RunHDRPanelCalibrationSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig,
                                                GamutMappingValidationResult panelResult, Dictionary<HDRSourceEncoding, ToneMappingLUT> toneMaps)
        {
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            StringWriter logStream = BeginHDRLog(calibrationConfig, @params);
            RESULT result = ConfigurationHelper.ConfigureCalibContextForHDR(calibrationConfig);
            if (result == RESULT.SUCCESS)
            {
                result = SetupPanelForHDRGamutMappingCalibration(calibrationConfig, @params.probe, @params.contextPipe, @params.observer, logStream, panelResult);
                @params.contextPipe.EnableSolidColor(false);
            }
            if (result == RESULT.SUCCESS)
            {
                double targetMax = panelResult.measuredLuminanceFor10PercentWhite;
                double targetMin = panelResult.measuredLuminanceForBlack;
                logStream.WriteLine("Panel Black Luminance: " + targetMin.ToString("F4") + " nits");
                logStream.WriteLine("Panel Peak Luminance: " + targetMax.ToString("F1") + " nits");
                double[,] linear = ComputeDefaultToneMap(HDRDataProcessor.GetDefaultInputLuminancesForUHDA(), targetMax, targetMin);
                foreach (HDRSourceEncoding encoding in new[] { HDRSourceEncoding.HDR10, HDRSourceEncoding.BT_2020 })
                {
                    ToneMappingLUT lut = NewToneMappingLUT(linear, encoding);
                    if (lut == null)
                    {
                        result = RESULT.PANEL_MIN_MAX_MEASUREMENT_FAILURE;
                        break;
                    }
                    toneMaps[encoding] = lut;
                }
                for (int i = 0; i < linear.GetLength(0); i++)
                {
                    logStream.WriteLine("Tone Map " + i + ": " + linear[i, 0].ToString("F4") + " nits to " + linear[i, 1].ToString("F4") + " nits");
                }
            }
            if (result == RESULT.SUCCESS)
            {
                // The HDR correction's configuration starts with the PQ signal's default tone map,
                // the one the display is sent until a tuned one is applied.
                ToneMappingLUT pq = toneMaps[HDRSourceEncoding.HDR10];
                int[,] codes = new int[pq.numLUTentries, 2];
                for (int i = 0; i < pq.numLUTentries; i++)
                {
                    codes[i, 0] = pq.TMLUTentries[i].inCode;
                    codes[i, 1] = pq.TMLUTentries[i].outCode;
                }
                string file = PathBldr.HDRConfigFilePathFrom(calibrationConfig.strDisplayFolder,
                                                             Module1.GetCorrection(calibrationConfig.eCalibMode, calibrationConfig.dataAppendAndConstraintOption));
                Directory.CreateDirectory(file.Substring(0, file.LastIndexOf('\\')));
                result = Module1.eiu(codes, pq.targetLuminanceMax, pq.targetLuminanceMin, new HDRSystemParams(UserPickGamma.USER_PICK_GAMMA_SMPTE_2084),
                                     @params.observer, calibrationConfig.strDisplayFolder, calibrationConfig.eCalibMode, calibrationConfig.dataAppendAndConstraintOption, false, false);
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        /// <summary>
        /// The default tone map of the input luminances (nits, rising; the first and last are the
        /// mastering display's black and peak) onto a target display's range, through the tone
        /// curve of the PQ signal (Module1.ejq).
        /// </summary>
        internal static double[,]
        ComputeDefaultToneMap(double[] inputLuminances, double targetMax, double targetMin)
        {
            int count = inputLuminances.Length;
            double[] codedInput = new double[count];
            for (int i = 0; i < count; i++)
            {
                codedInput[i] = ColorUtils.ApplyGammaCorrection(inputLuminances[i] / 10000.0, UserPickGamma.USER_PICK_GAMMA_SMPTE_2084);
            }
            double[] output = Module1.ejq(codedInput, inputLuminances[count - 1], inputLuminances[0], targetMax, targetMin);
            double[,] linear = new double[count, 2];
            for (int i = 0; i < count; i++)
            {
                linear[i, 0] = inputLuminances[i];
                linear[i, 1] = output[i] * 10000.0;
            }
            return linear;
        }

        /// <summary>
        /// A tone map's table with its codes in a source encoding; null when its ranges are not
        /// ranges (a peak not above the black).
        /// </summary>
        internal static ToneMappingLUT
        NewToneMappingLUT(double[,] linear, HDRSourceEncoding encoding)
        {
            int count = linear.GetLength(0);
            double masteringMax = linear[count - 1, 0], masteringMin = linear[0, 0];
            double targetMax = linear[count - 1, 1], targetMin = linear[0, 1];
            int[,] coded = ToneMapCodes(linear, encoding);
            if (coded == null)
                return null;
            ToneMappingLUT lut = new ToneMappingLUT(count, masteringMax, masteringMin, targetMax, targetMin, HDRSourceEncodingToUserPickGammaMapper.MapToUserPickGamma(encoding),
                                                    UserPickGamma.USER_PICK_GAMMA_2P2, TM_LUT_BIT_DEPTH, TM_LUT_BIT_DEPTH);
            for (int i = 0; i < count; i++)
            {
                lut.TMLUTentries[i] = new ToneMappingLUTEntry();
                lut.TMLUTentries[i].inCode = coded[i, 0];
                lut.TMLUTentries[i].inLuminance = linear[i, 0];
                lut.TMLUTentries[i].outCode = coded[i, 1];
                lut.TMLUTentries[i].outLuminance = linear[i, 1];
            }
            return lut;
        }

        /// <summary>
        /// The codes of a tone map's rows, its first and last rows giving the mastering and target
        /// ranges.
        /// </summary>
        internal static int[,]
        ToneMapCodes(double[,] linear, HDRSourceEncoding encoding)
        {
            int last = linear.GetLength(0) - 1;
            if (linear[last, 1] <= linear[0, 1] || linear[last, 0] <= linear[0, 0])
                return null;
            return ColorUtils.ConvertLinearTMLUTtoCodedTMLUT(linear, TM_LUT_BIT_DEPTH, encoding, linear[last, 0], linear[0, 0], linear[last, 1], linear[0, 1]);
        }

        /// <summary>
        /// The run of CalibrationSequence_TONE_MAPPING_OPTIMIZATION: each entry of the tone map
        /// is shown as the grey of its out code (the panel with every correction off, a ten percent
        /// window) and its code moved along the 2.2 gamma until the grey's luminance is within the
        /// entry's error (percent) of its target, or no code comes closer. Gives the in and out
        /// codes of the entries.
        /// </summary>
        internal static CalibrationResult
        Function_RunHDRToneMapOptimizationSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig, double[,] toneMappingLUT,
                                                   double[] targetErrors, HDRSourceEncoding encoding, int bitDepth, out int[,] optimizedLUT)
        {
            optimizedLUT = null;
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            StringWriter logStream = BeginHDRLog(calibrationConfig, @params);
            int[,] coded = ToneMapCodes(toneMappingLUT, encoding);
            RESULT result = (coded == null) ? RESULT.DATA_MISMATCH : SetupHDRMeasurement(calibrationConfig, @params, HDRCalibrationStage.TONE_MAPPING_OPTIMIZATION, logStream);
            if (result == RESULT.SUCCESS)
            {
                optimizedLUT = new int[coded.GetLength(0), 2];
                for (int i = 0; i < coded.GetLength(0) && result == RESULT.SUCCESS; i++)
                {
                    double target = toneMappingLUT[i, 1];
                    double allowed = (targetErrors != null && i < targetErrors.Length) ? targetErrors[i] : 0.0;
                    int code = coded[i, 1];
                    ColorMeasurement_RGBXYZ gray = null;
                    for (int pass = 0; pass < TM_OPTIMIZATION_PASSES; pass++)
                    {
                        gray = ToneMapGray(code, bitDepth);
                        result = Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, new[] { gray }, @params.observer);
                        if (result != RESULT.SUCCESS || gray.Y <= 0 || target <= 0 || Math.Abs(LuminanceError(gray.Y, target)) <= allowed)
                            break;
                        int next = (int)Math.Round(Math.Min(1.0, code / 1023.0 * Math.Pow(target / gray.Y, 1.0 / 2.2)) * 1023.0);
                        if (next == code)
                            break;
                        code = next;
                    }
                    optimizedLUT[i, 0] = coded[i, 0];
                    optimizedLUT[i, 1] = code;
                    if (result == RESULT.SUCCESS)
                    {
                        logStream.WriteLine("Tone Map " + i + ": code " + coded[i, 0] + " to " + code + ", " + gray.Y.ToString("F4") + " nits for " + target.ToString("F4") + " nits");
                    }
                }
                @params.contextPipe.EnableSolidColor(false);
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        /// <summary>
        /// The run of CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR: for the UHDA
        /// validation, the peak white (full code, ten percent window) against the tone map's
        /// target peak, and each tone map entry's grey against its target luminance and the target
        /// white's chromaticity (the measured white's with the native white point). The colour sets
        /// of the UHDA gamut and grey tracking checks and of the Amazon checks are not in the
        /// source; those checks are logged as not run.
        /// </summary>
        internal static CalibrationResult
        Function_RunHDRValidationSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig, double[,] toneMappingLUT,
                                          ValidationTypeOptions options, out UHDA_ValidationResultPW peakWhite, out UHDA_ValidationResultTM toneMap,
                                          out double[] achievedLuminance, out double[] luminanceError)
        {
            peakWhite = null;
            toneMap = null;
            achievedLuminance = luminanceError = null;
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            StringWriter logStream = BeginHDRLog(calibrationConfig, @params);
            HDRSourceEncoding encoding = (calibrationConfig.eUserPickSourceGamma == UserPickGamma.USER_PICK_GAMMA_HLG) ? HDRSourceEncoding.BT_2020 : HDRSourceEncoding.HDR10;
            int[,] coded = ToneMapCodes(toneMappingLUT, encoding);
            RESULT result = (coded == null) ? RESULT.DATA_MISMATCH : RESULT.SUCCESS;
            if (result == RESULT.SUCCESS && options.validateUHDA)
            {
                result = SetupHDRMeasurement(calibrationConfig, @params, HDRCalibrationStage.TONE_MAPPING_VALIDATION, logStream);
                int bitDepth = calibrationConfig.colorPatternConfig.backColor.bitDepth;
                ColorMeasurement_RGBXYZ white = ToneMapGray(1023, bitDepth);
                if (result == RESULT.SUCCESS)
                {
                    result = Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, new[] { white }, @params.observer);
                }
                if (result == RESULT.SUCCESS)
                {
                    int last = toneMappingLUT.GetLength(0) - 1;
                    peakWhite = new UHDA_ValidationResultPW(toneMappingLUT[last, 1], white.Y);
                    logStream.WriteLine("Peak White: " + white.Y.ToString("F1") + " nits for " + toneMappingLUT[last, 1].ToString("F1") + " nits");
                    ColorData_uv referenceUv = ColorUtils.ConvertCIExy2uv(calibrationConfig.useNativeWP && white.Y > 0
                        ? ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(white.X, white.Y, white.Z)) : new ColorData_xy(0.3127, 0.3290));

                    toneMap = new UHDA_ValidationResultTM(coded.GetLength(0));
                    achievedLuminance = new double[coded.GetLength(0)];
                    luminanceError = new double[coded.GetLength(0)];
                    for (int i = 0; i < coded.GetLength(0) && result == RESULT.SUCCESS; i++)
                    {
                        ColorMeasurement_RGBXYZ gray = ToneMapGray(coded[i, 1], bitDepth);
                        result = Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, new[] { gray }, @params.observer);
                        ColorData_uv uv = (gray.Y > 0) ? ColorUtils.ConvertCIExy2uv(ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(gray.X, gray.Y, gray.Z))) : referenceUv;
                        achievedLuminance[i] = gray.Y;
                        luminanceError[i] = LuminanceError(gray.Y, toneMappingLUT[i, 1]);
                        toneMap.measurementsForGrays[i] = new UHDA_MeasurementData(gray, uv);
                        toneMap.measurementErrors[i] = new UHDA_MeasuredVsReferenceYuvError(luminanceError[i], uv.u - referenceUv.u, uv.v - referenceUv.v);
                        logStream.WriteLine("Tone Map " + i + ": " + gray.Y.ToString("F4") + " nits for " + toneMappingLUT[i, 1].ToString("F4") + " nits (" + luminanceError[i].ToString("F2") + "%)");
                    }
                }
                @params.contextPipe.EnableSolidColor(false);
                logStream.WriteLine("UHDA Wide Color Gamut and Gray Tracking: not run, their colour sets are not in the source");
            }
            if (result == RESULT.SUCCESS && options.validateAmazonHDR)
            {
                logStream.WriteLine("Amazon Gray Tracking and Color Gamut: not run, their colour sets are not in the source");
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        /// <summary>
        /// The run of CalibrationSequence_COLOR_MEASUREMENTS_FOR_TMLUT_RETRIEVAL: the grey of each
        /// entry's out code (the last column of the coded tone map) measured, giving per entry its
        /// in code and the luminance the panel shows for it.
        /// </summary>
        internal static CalibrationResult
        Function_RunTMLUTRetrievalSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig, int[,] codedTMLUT,
                                           int bitDepth, out double[,] retrievedTMLUT)
        {
            retrievedTMLUT = null;
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            StringWriter logStream = BeginHDRLog(calibrationConfig, @params);
            RESULT result = (codedTMLUT == null) ? RESULT.EMPTY_DATA_POINTER : SetupHDRMeasurement(calibrationConfig, @params, HDRCalibrationStage.TONE_MAPPING_VALIDATION, logStream);
            if (result == RESULT.SUCCESS)
            {
                int outColumn = codedTMLUT.GetLength(1) - 1;
                retrievedTMLUT = new double[codedTMLUT.GetLength(0), 2];
                for (int i = 0; i < codedTMLUT.GetLength(0) && result == RESULT.SUCCESS; i++)
                {
                    ColorMeasurement_RGBXYZ gray = ToneMapGray(codedTMLUT[i, outColumn], bitDepth);
                    result = Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, new[] { gray }, @params.observer);
                    retrievedTMLUT[i, 0] = codedTMLUT[i, 0];
                    retrievedTMLUT[i, 1] = gray.Y;
                    logStream.WriteLine("Tone Map " + i + ": code " + codedTMLUT[i, outColumn] + ", " + gray.Y.ToString("F4") + " nits");
                }
                @params.contextPipe.EnableSolidColor(false);
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        /// <summary>
        /// The grey of a tone map out code (10-bit) at the pattern's bit depth.
        /// </summary>
        internal static ColorMeasurement_RGBXYZ
        ToneMapGray(int code, int bitDepth)
        {
            uint level = (uint)Math.Round(Math.Max(0, Math.Min(1023, code)) * (Math.Pow(2, bitDepth) - 1) / 1023.0);
            return new ColorMeasurement_RGBXYZ(0, 0, 0, level, level, level);
        }

        /// <summary>
        /// How far a luminance is off its target, in percent of the target.
        /// </summary>
        internal static double
        LuminanceError(double luminance, double target)
        {
            return (target > 0) ? (luminance - target) / target * 100.0 : 0.0;
        }

        /// <summary>
        /// The shared settings of a run (white point, gamut mapping, HDR) taken from params; a
        /// run without a pattern of its own shows each colour full screen on black.
        /// </summary>
        private static CalibrationResult
        Function_PrepareRun(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig)
        {
            if (@params == null)
                return CalibrationResult.Failed_CommonCalibrationParams_null;
            if (@params.probe == null)
                return CalibrationResult.Failed_MeasuringProbe_null;
            if (string.IsNullOrEmpty(@params.displayFolder))
                return CalibrationResult.Failed_Folder_blank;

            calibrationConfig.backlightLevel = @params.backlightLvl;
            calibrationConfig.panelResponseTime = @params.panelRespTime;
            calibrationConfig.panelDepth = @params.depthPanel;
            calibrationConfig.lutDepth = @params.depthLut;
            calibrationConfig.eCalibMode = @params.calibMode;
            calibrationConfig.userStrCalibMode = @params.userStrCalibMode;
            calibrationConfig.userStrPanelPixelFormat = @params.userStrPanelPixelFormat;
            calibrationConfig.strDisplayFolder = @params.displayFolder;
            calibrationConfig.strDeviceSN = @params.SN;
            if (calibrationConfig.colorPatternConfig == null)
            {
                calibrationConfig.colorPatternConfig = new ColorPattern(new ColorRGB((ushort)@params.depthPanel.r));
            }
            return CalibrationResult.OK;
        }

        /// <summary>
        /// The window of the stage and the pipes of the native panel.
        /// </summary>
        private static RESULT
        SetupHDRMeasurement(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params, HDRCalibrationStage stage, StringWriter logStream)
        {
            RESULT result = ConfigurationHelper.ConfigurePartialFillRatioForHDRCalib(calibrationConfig, stage);
            if (result == RESULT.SUCCESS)
            {
                result = ConfigurationHelper.ConfigureHwPipesForHDRGamutMappingValidator(calibrationConfig, @params.contextPipe, @params.observer, logStream);
            }
            return result;
        }

        private static StringWriter
        BeginHDRLog(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params)
        {
            StringWriter logStream = new StringWriter();
            if (@params.observer != null)
            {
                @params.observer.CalibrationStepStarted(calibrationConfig.userStrCalibMode);
            }
            logStream.WriteLine("Created on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            logStream.WriteLine("Panel Brightness Level: " + calibrationConfig.backlightLevel);
            logStream.WriteLine("Measuring Probe: " + @params.probe.GetUid());
            return logStream;
        }

        /// <summary>
        /// Ends the run as the other runs end (EndRun), as the sequence's result.
        /// </summary>
        private static CalibrationResult
        EndHDRRun(CalibrationConfigContext calibrationConfig, IObserverOfCalibrationRun observer, StringWriter logStream, RESULT result)
        {
            return (EndRun(calibrationConfig, observer, logStream, result) == RESULT.SUCCESS) ? CalibrationResult.OK : CalibrationResult.Failed_Run_error;
        }
        #endregion
    }
}
