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
                result = Module1.WriteHDRConfigFile(codes, pq.targetLuminanceMax, pq.targetLuminanceMin, new HDRSystemParams(UserPickGamma.USER_PICK_GAMMA_SMPTE_2084),
                                     @params.observer, calibrationConfig.strDisplayFolder, calibrationConfig.eCalibMode, calibrationConfig.dataAppendAndConstraintOption, false, false);
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        /// <summary>
        /// The default tone map of the input luminances (nits, rising; the first and last are the
        /// mastering display's black and peak) onto a target display's range, through the tone
        /// curve of the PQ signal (Module1.ComputeToneCompressionCurve).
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
            double[] output = Module1.ComputeToneCompressionCurve(codedInput, inputLuminances[count - 1], inputLuminances[0], targetMax, targetMin);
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
        /// The run of CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR, into its results. For
        /// the UHDA validation: the peak white (full code, ten percent window) against the tone
        /// map's target peak; each tone map entry's grey against its target luminance and the
        /// target white's chromaticity (the measured white's with the native white point); the
        /// wide colour gamut set and the grey tracking greys. For the Amazon validation: its grey
        /// tracking greys and colour gamut set. The colour sets are Module1.GetColorPatterns',
        /// shown as the panel is driven with them and judged against the HDR signal they stand
        /// for (ToneMappedSignal).
        /// </summary>
        internal static CalibrationResult
        Function_RunHDRValidationSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig, double[,] toneMappingLUT,
                                          ValidationTypeOptions options, CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR results)
        {
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            StringWriter logStream = BeginHDRLog(calibrationConfig, @params);
            HDRSourceEncoding encoding = (calibrationConfig.eUserPickSourceGamma == UserPickGamma.USER_PICK_GAMMA_HLG) ? HDRSourceEncoding.BT_2020 : HDRSourceEncoding.HDR10;
            int[,] coded = ToneMapCodes(toneMappingLUT, encoding);
            RESULT result = (coded == null) ? RESULT.DATA_MISMATCH : RESULT.SUCCESS;
            ColorData_uv referenceUv = ColorUtils.ConvertCIExy2uv(new ColorData_xy(0.3127, 0.3290));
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
                    results.validationResultPW = new UHDA_ValidationResultPW(toneMappingLUT[last, 1], white.Y);
                    logStream.WriteLine("Peak White: " + white.Y.ToString("F1") + " nits for " + toneMappingLUT[last, 1].ToString("F1") + " nits");
                    if (calibrationConfig.useNativeWP && white.Y > 0)
                    {
                        referenceUv = ColorUtils.ConvertXYZ2CIEuv(new ColorData_XYZ(white.X, white.Y, white.Z));
                    }

                    UHDA_ValidationResultTM toneMap = new UHDA_ValidationResultTM(coded.GetLength(0));
                    results.validationResultTM = toneMap;
                    results.achievedLuminanceForTMLUTentries = new double[coded.GetLength(0)];
                    results.luminanceErrorPercentageForTMLUTentries = new double[coded.GetLength(0)];
                    for (int i = 0; i < coded.GetLength(0) && result == RESULT.SUCCESS; i++)
                    {
                        ColorMeasurement_RGBXYZ gray = ToneMapGray(coded[i, 1], bitDepth);
                        result = Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, new[] { gray }, @params.observer);
                        ColorData_uv uv = (gray.Y > 0) ? ColorUtils.ConvertCIExy2uv(ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(gray.X, gray.Y, gray.Z))) : referenceUv;
                        double error = LuminanceError(gray.Y, toneMappingLUT[i, 1]);
                        results.achievedLuminanceForTMLUTentries[i] = gray.Y;
                        results.luminanceErrorPercentageForTMLUTentries[i] = error;
                        toneMap.measurementsForGrays[i] = new UHDA_MeasurementData(gray, uv);
                        toneMap.measurementErrors[i] = new UHDA_MeasuredVsReferenceYuvError(error, uv.u - referenceUv.u, uv.v - referenceUv.v);
                        logStream.WriteLine("Tone Map " + i + ": " + gray.Y.ToString("F4") + " nits for " + toneMappingLUT[i, 1].ToString("F4") + " nits (" + error.ToString("F2") + "%)");
                    }
                }
                if (result == RESULT.SUCCESS)
                {
                    result = ValidateUHDAColorGamut(calibrationConfig, @params, toneMappingLUT, results, logStream);
                }
                if (result == RESULT.SUCCESS)
                {
                    result = ValidateUHDAGrayTracking(calibrationConfig, @params, toneMappingLUT, referenceUv, results, logStream);
                }
                @params.contextPipe.EnableSolidColor(false);
            }
            if (result == RESULT.SUCCESS && options.validateAmazonHDR)
            {
                result = ValidateAmazon(calibrationConfig, @params, toneMappingLUT, referenceUv, results, logStream);
                @params.contextPipe.EnableSolidColor(false);
            }
            return EndHDRRun(calibrationConfig, @params.observer, logStream, result);
        }

        #region HDR validation checks
        // The limits of the checks are not in the source; these are the tool's own.
        internal const double UHDA_MIN_P3_COVERAGE = 90.6;      // percent of the P3 area in u'v'
        internal const double UHDA_MAX_COLOR_DISTANCE = 0.01;   // in u'v'
        internal const double UHDA_MAX_GRAY_ERROR = 10.0;       // luminance, percent
        internal const double UHDA_MAX_GRAY_UV_ERROR = 0.005;   // u' and v' each
        internal const double AMAZON_MAX_CCT_ERROR = 500.0;     // kelvin, average grey against the target white
        internal const double AMAZON_MAX_AVERAGE_DE00 = 3.0;
        internal const double AMAZON_MAX_DE00 = 6.0;

        /// <summary>
        /// UHDA wide colour gamut: the first three colours (the signal's primaries) span the
        /// panel's gamut, whose share of the P3 gamut in u'v' is the coverage; the other three are
        /// each within a u'v' distance of the signal's chromaticity.
        /// </summary>
        private static RESULT
        ValidateUHDAColorGamut(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params, double[,] toneMappingLUT,
                               CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR results, StringWriter logStream)
        {
            ColorMeasurement_RGBXYZ[] measured;
            ColorData_XYZ[] reference;
            RESULT result = MeasureValidationColors(calibrationConfig, @params, HDRCalibrationStage.COLOR_GAMUT_VALIDATION, HDRValidationMode.UHDA_WIDE_COLOR_GAMUT,
                                                    toneMappingLUT, logStream, out measured, out reference);
            if (result != RESULT.SUCCESS)
                return result;

            UHDA_ValidationResultWCG wcg = new UHDA_ValidationResultWCG();
            ColorData_xy[] p3 = ColorUtils.GetRGBprimariesForStandardGamut(Gamut.DCI_P3);
            CartesianPoint2D[] panel = new CartesianPoint2D[3], target = new CartesianPoint2D[3];
            bool passed = true;
            for (int k = 0; k < 3; k++)
            {
                wcg.measuredXYZofCoverageSet[k] = ToXYZ(measured[k]);
                ColorData_uv uv = ColorUtils.ConvertXYZ2CIEuv(wcg.measuredXYZofCoverageSet[k]);
                ColorData_uv p3Uv = ColorUtils.ConvertCIExy2uv(p3[k]);
                wcg.measuredAndRefCIEuvOfCoverageSet[k] = new UHDA_MeasuredAndReferenceCIEuvData(uv, p3Uv);
                panel[k] = new CartesianPoint2D(uv.u, uv.v);
                target[k] = new CartesianPoint2D(p3Uv.u, p3Uv.v);

                wcg.measuredXYZofToleranceSet[k] = ToXYZ(measured[k + 3]);
                uv = ColorUtils.ConvertXYZ2CIEuv(wcg.measuredXYZofToleranceSet[k]);
                ColorData_uv signalUv = ColorUtils.ConvertXYZ2CIEuv(reference[k + 3]);
                wcg.measuredAndRefCIEuvOfToleranceSet[k] = new UHDA_MeasuredAndReferenceCIEuvData(uv, signalUv);
                wcg.achievedDistanceInCIEuvOfToleranceSetVsRef[k] = Math.Sqrt(Math.Pow(uv.u - signalUv.u, 2) + Math.Pow(uv.v - signalUv.v, 2));
                wcg.targetDistanceInCIEuvOfToleranceSetVsRef[k] = UHDA_MAX_COLOR_DISTANCE;
                passed &= wcg.achievedDistanceInCIEuvOfToleranceSetVsRef[k] <= UHDA_MAX_COLOR_DISTANCE;
                logStream.WriteLine("UHDA Color " + (k + 4) + ": u'v' (" + uv.u.ToString("F4") + ", " + uv.v.ToString("F4") + ") for (" + signalUv.u.ToString("F4") + ", "
                                    + signalUv.v.ToString("F4") + "), distance " + wcg.achievedDistanceInCIEuvOfToleranceSetVsRef[k].ToString("F4"));
            }
            wcg.achievedGamutAreaPercentageOfCoverageSetVsP3 = NumericalUtils.GetOverlappingAreaOfPolygons(panel, target)
                                                               / NumericalUtils.GetTriangleArea(target[0], target[1], target[2]) * 100.0;
            wcg.targetGamutAreaPercentageOfCoverageSetVsP3 = UHDA_MIN_P3_COVERAGE;
            wcg.isPassed = passed && wcg.achievedGamutAreaPercentageOfCoverageSetVsP3 >= UHDA_MIN_P3_COVERAGE;
            results.validationResultWCG = wcg;
            logStream.WriteLine("UHDA P3 Coverage: " + wcg.achievedGamutAreaPercentageOfCoverageSetVsP3.ToString("F2") + "%, " + (wcg.isPassed ? "passed" : "failed"));
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// UHDA grey tracking: each grey's luminance against the tone mapped signal's and its u'v'
        /// against the target white's.
        /// </summary>
        private static RESULT
        ValidateUHDAGrayTracking(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params, double[,] toneMappingLUT, ColorData_uv referenceUv,
                                 CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR results, StringWriter logStream)
        {
            ColorMeasurement_RGBXYZ[] measured;
            ColorData_XYZ[] reference;
            RESULT result = MeasureValidationColors(calibrationConfig, @params, HDRCalibrationStage.GRAY_TRACKING_VALIDATION, HDRValidationMode.UHDA_GRAY_TRACKING,
                                                    toneMappingLUT, logStream, out measured, out reference);
            if (result != RESULT.SUCCESS)
                return result;

            UHDA_ValidationResultGT gt = new UHDA_ValidationResultGT(measured.Length);
            bool passed = true;
            for (int i = 0; i < measured.Length; i++)
            {
                ColorData_XYZ xyz = ToXYZ(measured[i]);
                ColorData_uv uv = (xyz.Y > 0) ? ColorUtils.ConvertXYZ2CIEuv(xyz) : referenceUv;
                UHDA_MeasuredVsReferenceYuvError error = new UHDA_MeasuredVsReferenceYuvError(LuminanceError(xyz.Y, reference[i].Y), uv.u - referenceUv.u, uv.v - referenceUv.v);
                gt.measuredXYZforGrays[i] = xyz;
                gt.measuredAndRefYuvForGrays[i] = new UHDA_MeasuredAndReferenceYuvData(xyz.Y, uv, reference[i].Y, referenceUv);
                gt.achievedYuvErrors[i] = error;
                gt.targetYuvErrors[i] = new UHDA_MeasuredVsReferenceYuvError(UHDA_MAX_GRAY_ERROR, UHDA_MAX_GRAY_UV_ERROR, UHDA_MAX_GRAY_UV_ERROR);
                passed &= Math.Abs(error.errorPercentageLuminance) <= UHDA_MAX_GRAY_ERROR && Math.Abs(error.errorDistanceCIEu) <= UHDA_MAX_GRAY_UV_ERROR
                          && Math.Abs(error.errorDistanceCIEv) <= UHDA_MAX_GRAY_UV_ERROR;
                logStream.WriteLine("UHDA Gray " + (i + 1) + ": " + xyz.Y.ToString("F4") + " nits for " + reference[i].Y.ToString("F4") + " nits (" + error.errorPercentageLuminance.ToString("F2")
                                    + "%), u'v' error (" + error.errorDistanceCIEu.ToString("F4") + ", " + error.errorDistanceCIEv.ToString("F4") + ")");
            }
            gt.isPassed = passed;
            results.validationResultGT = gt;
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// Amazon: the greys' correlated colour temperature, their average against the target
        /// white's; the colours' DE2000 against the tone mapped signal's (Lab of the target white
        /// at the tone map's peak).
        /// </summary>
        private static RESULT
        ValidateAmazon(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params, double[,] toneMappingLUT, ColorData_uv referenceUv,
                       CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR results, StringWriter logStream)
        {
            ColorMeasurement_RGBXYZ[] measured;
            ColorData_XYZ[] reference;
            RESULT result = MeasureValidationColors(calibrationConfig, @params, HDRCalibrationStage.AMAZON_GRAY_TRACKING_VALIDATION, HDRValidationMode.AMAZON_GRAY_TRACKING,
                                                    toneMappingLUT, logStream, out measured, out reference);
            if (result != RESULT.SUCCESS)
                return result;

            ColorData_xy referenceXy = ColorUtils.ConvertCIEuv2xy(referenceUv);
            HDR_AMAZON_ValidationResultGT gt = new HDR_AMAZON_ValidationResultGT(measured.Length);
            for (int i = 0; i < measured.Length; i++)
            {
                ColorData_xy xy = ColorUtils.ConvertXYZ2CIExy(ToXYZ(measured[i]));
                int cct = (int)ColorUtils.GetCorrelatedColorTemperature(xy);
                gt.measurementsForGrays[i] = measured[i];
                gt.measuredRefAndErrorInfo[i] = new HDR_AMAZON_MeasuredUvAndCCT(ColorUtils.ConvertCIExy2uv(xy), cct);
                gt.averageCCT += cct / (double)measured.Length;
                logStream.WriteLine("Amazon Gray " + (i + 1) + ": " + measured[i].Y.ToString("F4") + " nits, " + cct + " K");
            }
            double targetCCT = ColorUtils.GetCorrelatedColorTemperature(referenceXy);
            gt.isPassed = Math.Abs(gt.averageCCT - targetCCT) <= AMAZON_MAX_CCT_ERROR;
            results.validationResultAmazonGT = gt;
            logStream.WriteLine("Amazon Gray Tracking: average " + gt.averageCCT.ToString("F0") + " K for " + targetCCT.ToString("F0") + " K, " + (gt.isPassed ? "passed" : "failed"));

            result = MeasureValidationColors(calibrationConfig, @params, HDRCalibrationStage.AMAZON_COLOR_GAMUT_VALIDATION, HDRValidationMode.AMAZON_COLOR_GAMUT,
                                             toneMappingLUT, logStream, out measured, out reference);
            if (result != RESULT.SUCCESS)
                return result;

            ColorData_XYZ white = ColorUtils.ConvertCIExy2XYZ(referenceXy);
            double peak = toneMappingLUT[toneMappingLUT.GetLength(0) - 1, 1];
            white = new ColorData_XYZ(white.X * peak, white.Y * peak, white.Z * peak);
            HDR_AMAZON_ValidationResultCG cg = new HDR_AMAZON_ValidationResultCG(measured.Length);
            for (int i = 0; i < measured.Length; i++)
            {
                ColorData_XYZ xyz = ToXYZ(measured[i]);
                ColorData_xy xy = ColorUtils.ConvertXYZ2CIExy(xyz);
                double de = ColorUtils.ComputeDE00(ColorUtils.ConvertXYZ2Lab(white, reference[i]), ColorUtils.ConvertXYZ2Lab(white, xyz), false);
                cg.measurementsForColors[i] = measured[i];
                cg.measuredChromaticityAndErrorInfo[i] = new HDR_AMAZON_MeasuredChromaticityAndDE00(xy, ColorUtils.ConvertCIExy2uv(xy), de);
                cg.maxDE00 = Math.Max(cg.maxDE00, de);
                cg.averageDE00 += de / measured.Length;
                logStream.WriteLine("Amazon Color " + (i + 1) + ": xy (" + xy.x.ToString("F4") + ", " + xy.y.ToString("F4") + "), DE2000 " + de.ToString("F2"));
            }
            cg.isPassed = cg.averageDE00 <= AMAZON_MAX_AVERAGE_DE00 && cg.maxDE00 <= AMAZON_MAX_DE00;
            results.validationResultAmazonCG = cg;
            logStream.WriteLine("Amazon Color Gamut: average DE2000 " + cg.averageDE00.ToString("F2") + ", max " + cg.maxDE00.ToString("F2") + ", " + (cg.isPassed ? "passed" : "failed"));
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// A validation mode's colours measured in the window of their stage: shown as
        /// Module1.GetColorPatterns gives them for the display's HDR calibration version, with
        /// the HDR signal they stand for (its codes as the tables give them) as the reference.
        /// </summary>
        private static RESULT
        MeasureValidationColors(CalibrationConfigContext calibrationConfig, CommonCalibrationParams @params, HDRCalibrationStage stage, HDRValidationMode mode,
                                double[,] toneMappingLUT, StringWriter logStream, out ColorMeasurement_RGBXYZ[] measured, out ColorData_XYZ[] reference)
        {
            measured = null;
            reference = null;
            RESULT result = SetupHDRMeasurement(calibrationConfig, @params, stage, logStream);
            if (result != RESULT.SUCCESS)
                return result;

            MdpVersion mdp = FolderAssociator.GetMdpHwVerAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(calibrationConfig.strDisplayFolder));
            ColorData_RGB[] shown = Module1.GetColorPatterns(calibrationConfig, mode, Module1.GetHdrCalibrationSwVersion(mdp), toneMappingLUT);
            ColorData_RGB[] signal = Module1.GetColorPatterns(calibrationConfig, mode, HDRCalibrationSwVer.VERSION_1, toneMappingLUT);
            measured = new ColorMeasurement_RGBXYZ[shown.Length];
            for (int i = 0; i < shown.Length; i++)
            {
                measured[i] = new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)Math.Round(shown[i].R), (uint)Math.Round(shown[i].G), (uint)Math.Round(shown[i].B));
            }
            reference = ToneMappedSignal(signal, calibrationConfig.colorPatternConfig.backColor.bitDepth, toneMappingLUT);
            return Function_MeasurePattern(calibrationConfig, @params.probe, @params.contextPipe, measured, @params.observer);
        }

        /// <summary>
        /// Colours of the HDR signal (PQ codes over BT.2020 at a bit depth) as a display of the
        /// tone map's target range is to show them, in nits: their luminance through the tone map
        /// as ColorUtils.ConvertBT2020PQdataToP3REC601data maps it onto that range (its black of the
        /// D65 white), their chromaticity kept.
        /// </summary>
        internal static ColorData_XYZ[]
        ToneMappedSignal(ColorData_RGB[] codes, int bitDepth, double[,] toneMappingLUT)
        {
            int last = toneMappingLUT.GetLength(0) - 1;
            double masteringMin = toneMappingLUT[0, 0], targetMax = toneMappingLUT[last, 1], targetMin = toneMappingLUT[0, 1];
            ColorData_RGB[] linear = ColorUtils.ApplyEOTFforHDR(ColorUtils.NormalizeRGB(codes, 1.0, Math.Pow(2, bitDepth) - 1, false),
                                                                new HDRSystemParams(UserPickGamma.USER_PICK_GAMMA_SMPTE_2084));
            ColorData_XYZ[] xyz = ColorUtils.ConvertRGB2XYZ(linear, ColorUtils.GetConversionCoeffs(Gamut.BT2020));
            int[,] codedLUT = ColorUtils.ConvertLinearTMLUTtoCodedTMLUT(toneMappingLUT, 10, HDRSourceEncoding.HDR10, 10000, masteringMin, targetMax, targetMin);
            double[,] relativeLUT = ColorUtils.ConvertCodedTMLUTtoLinearTMLUT(codedLUT, 10, HDRSourceEncoding.HDR10, 10000, masteringMin, targetMax, targetMin);
            ColorData_XYZ[] mapped = ColorUtils.AdjustChrominanceForToneMappedLuminance(xyz, ColorUtils.ComputeToneMappedLuminance(xyz, relativeLUT));
            ColorData_XYZ black = ColorUtils.ConvertCIExy2XYZ(new ColorData_xy(0.3127, 0.3290));
            double range = targetMax - targetMin;
            ColorData_XYZ[] result = new ColorData_XYZ[mapped.Length];
            for (int i = 0; i < mapped.Length; i++)
            {
                result[i] = new ColorData_XYZ(mapped[i].X * range + black.X * targetMin, mapped[i].Y * range + targetMin, mapped[i].Z * range + black.Z * targetMin);
            }
            return result;
        }

        private static ColorData_XYZ ToXYZ(ColorMeasurement_RGBXYZ measurement)
        {
            return new ColorData_XYZ(measurement.X, measurement.Y, measurement.Z);
        }
        #endregion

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
