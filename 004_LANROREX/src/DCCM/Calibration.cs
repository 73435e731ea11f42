using System;
using System.IO;
using System.Threading;

using LANROREX;
using QDCMTYPES;

namespace DCCM
{
    /// <summary>
    /// The steps of a calibration run: a pattern shown through the context pipe and measured
    /// through the probe, and the white point run the two white point sequences share.
    /// </summary>
    internal partial class Calibration
    {
        #region -- MEASURING FUNCTIONS --
        /// <summary>
        /// Measures each colour of the array (its R, G and B codes at the pattern's bit depth) with
        /// the run's colour pattern, backlight and panel response time, filling in its X, Y and Z.
        /// Stops at the first failed measurement.
        /// </summary>
        internal static RESULT
        Function_MeasurePattern(CalibrationConfigContext calibrationConfig, IMeasuringProbe probe, IMDPsContextPipe contextPipe,
                                ColorMeasurement_RGBXYZ[] measurements, IObserverOfCalibrationRun observer)
        {
            ColorPattern pattern = calibrationConfig.colorPatternConfig;
            foreach (ColorMeasurement_RGBXYZ measurement in measurements)
            {
                RESULT result = Function_MeasurePattern(calibrationConfig.backlightLevel, calibrationConfig.panelResponseTime, pattern.coverageRatio,
                                                        pattern.backColor.bitDepth, pattern.maintainOnPixelRatio, pattern.onPixelRatio, pattern.backColor,
                                                        probe, contextPipe, measurement, observer);
                if (result != RESULT.SUCCESS)
                {
                    return result;
                }
            }
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// Shows one colour (the measurement's R, G and B codes) as a pattern of the given coverage
        /// on the background colour (black when null), waits panelResponseTime milliseconds for the
        /// panel to settle, then measures it.
        /// </summary>
        internal static RESULT
        Function_MeasurePattern(int backlightLevel, int panelResponseTime, double coverageRatio, int bitDepth, bool maintainOnPixelRatio,
                                double onPixelRatio, ColorRGB backColor, IMeasuringProbe probe, IMDPsContextPipe contextPipe,
                                ColorMeasurement_RGBXYZ measurement, IObserverOfCalibrationRun observer)
        {
            ColorRGB foreColor = new ColorRGB((ushort)measurement.R, (ushort)measurement.G, (ushort)measurement.B, (ushort)bitDepth);
            contextPipe.SetBacklightLevel((uint)backlightLevel);
            contextPipe.SetColorPattern(new ColorPattern(foreColor, coverageRatio, maintainOnPixelRatio, onPixelRatio, backColor));
            contextPipe.EnableSolidColor(true);
            Thread.Sleep(panelResponseTime);

            RESULT result = Function_MeasureTone(probe, measurement, bitDepth);
            if (result == RESULT.SUCCESS && observer != null)
            {
                observer.CalibrationMeasured(measurement.R, measurement.G, measurement.B, measurement.X, measurement.Y, measurement.Z);
            }
            return result;
        }

        /// <summary>
        /// Measures the colour on screen through the probe. The tone tells the probe what is shown:
        /// the lit primary, or grey when several channels are lit, at the level of the highest
        /// channel in percent of the full code, and the colour's code values, from which a
        /// simulating probe computes its reading.
        /// </summary>
        internal static unsafe RESULT
        Function_MeasureTone(IMeasuringProbe probe, ColorMeasurement_RGBXYZ measurement, int bitDepth)
        {
            double maxCode = Math.Pow(2, bitDepth) - 1;
            uint level = Math.Max(measurement.R, Math.Max(measurement.G, measurement.B));
            colour_functions tone = colour_functions.GRAY;
            if (measurement.R == level && measurement.G == 0 && measurement.B == 0)
                tone = colour_functions.RED;
            else if (measurement.G == level && measurement.R == 0 && measurement.B == 0)
                tone = colour_functions.GREEN;
            else if (measurement.B == level && measurement.R == 0 && measurement.G == 0)
                tone = colour_functions.BLUE;

            Tone_Info toneInfo;
            Module1.InitToneInfo(&toneInfo);
            toneInfo.tone = tone;
            toneInfo.brightness = (int)Math.Round(100.0 * level / maxCode);
            toneInfo.colour = new rgbcolour((ushort)measurement.R, (ushort)measurement.G, (ushort)measurement.B);

            Probe_Output output;
            Module1.InitProbeOutput(&output);
            if (probe.MeasureXYZ(&toneInfo, &output) != 1)
            {
                return RESULT.MEASUREMENT_FAILURE;
            }
            measurement.X = output.XYZ.X;
            measurement.Y = output.XYZ.Y;
            measurement.Z = output.XYZ.Z;
            return RESULT.SUCCESS;
        }
        #endregion

        #region -- WHITE POINT --
        /// <summary>
        /// The run of CalibrationSequence_WHITE_POINT and _WHITE_POINT_OLED: the sequence's own
        /// settings are in calibrationConfig, the shared ones are taken from params. The outcome
        /// is kept in WhitePointContext, recorded in the correction's calibration file and the
        /// run's log, and engaged on the display.
        /// </summary>
        internal static CalibrationResult
        Function_RunWhitePointSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig, UserPickGamma eUserPickPanelGamma,
                                       UInt16 colorTemp, bool estimateGamma, Correction correction)
        {
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            RESULT result = Function_CalibrateWhitePoint(calibrationConfig, @params.probe, @params.contextPipe, @params.observer,
                                                         eUserPickPanelGamma, colorTemp, estimateGamma, correction);
            return (result == RESULT.SUCCESS) ? CalibrationResult.OK : CalibrationResult.Failed_Run_error;
        }

        /// <summary>
        /// Measures the native red, green, blue and white at full code (and a mid grey when the
        /// panel gamma is estimated), computes the RGB scale factors that move the white to the
        /// target (the native white itself when calibrationConfig.useNativeWP), records and
        /// uploads the correction (the scale factors as the colour matrix, the panel gamma as the
        /// gamma LUT) and writes the run's log.
        /// </summary>
        internal static RESULT
        Function_CalibrateWhitePoint(CalibrationConfigContext calibrationConfig, IMeasuringProbe probe, IMDPsContextPipe contextPipe,
                                     IObserverOfCalibrationRun observer, UserPickGamma eUserPickPanelGamma, UInt16 colorTemp,
                                     bool estimateGamma, Correction correction)
        {
            StringWriter logStream = new StringWriter();
            if (observer != null)
            {
                observer.CalibrationStepStarted(calibrationConfig.userStrCalibMode);
            }
            logStream.WriteLine("Created on: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            logStream.WriteLine("Panel Brightness Level: " + calibrationConfig.backlightLevel);
            logStream.WriteLine("Source Gamma: " + (calibrationConfig.userStrSourceGamma ?? calibrationConfig.eUserPickSourceGamma.ToString()));
            logStream.WriteLine("Measuring Probe: " + probe.GetUid());

            RESULT result = ConfigurationHelper.ConfigureDsppBlocksForWhitePointCorrection(calibrationConfig, contextPipe, observer, logStream);

            uint peak = (uint)Math.Pow(2, calibrationConfig.colorPatternConfig.backColor.bitDepth) - 1;
            ColorMeasurement_RGBXYZ[] native = new ColorMeasurement_RGBXYZ[estimateGamma ? 5 : 4];
            native[0] = new ColorMeasurement_RGBXYZ(0, 0, 0, peak, 0, 0);
            native[1] = new ColorMeasurement_RGBXYZ(0, 0, 0, 0, peak, 0);
            native[2] = new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, peak);
            native[3] = new ColorMeasurement_RGBXYZ(0, 0, 0, peak, peak, peak);
            if (estimateGamma)
            {
                native[4] = new ColorMeasurement_RGBXYZ(0, 0, 0, (peak + 1) / 2, (peak + 1) / 2, (peak + 1) / 2);
            }
            if (result == RESULT.SUCCESS)
            {
                result = Function_MeasurePattern(calibrationConfig, probe, contextPipe, native, observer);
            }
            contextPipe.EnableSolidColor(false);
            if (result == RESULT.SUCCESS && native[3].Y <= 0)
            {
                result = RESULT.UNEXPECTED_LOW_WHITE_LUMINANCE_MEASUREMENT;
            }

            if (result == RESULT.SUCCESS)
            {
                ColorData_XYZ nativeWhite = new ColorData_XYZ(native[3].X, native[3].Y, native[3].Z);
                ColorData_xy nativeWP = ColorUtils.ConvertXYZ2CIExy(nativeWhite);
                calibrationConfig.nativeWP_XYZ = nativeWhite;
                calibrationConfig.effectiveWP = calibrationConfig.useNativeWP ? nativeWP : calibrationConfig.targetWP;
                logStream.WriteLine("Native White Point: (" + nativeWP.x.ToString("F4") + ", " + nativeWP.y.ToString("F4") + ")");
                logStream.WriteLine("Native White Luminance: " + nativeWhite.Y.ToString("F3") + " nits");
                logStream.WriteLine("Target White Point: (" + calibrationConfig.effectiveWP.x.ToString("F4") + ", " + calibrationConfig.effectiveWP.y.ToString("F4") + ")");

                RgbScaleFactor scaleFactor;
                int luminanceLoss;
                result = ComputeWhitePointCorrection(native, calibrationConfig.effectiveWP, calibrationConfig.colorPatternConfig.backColor.bitDepth,
                                                     out scaleFactor, out luminanceLoss);
                if (result == RESULT.SUCCESS)
                {
                    logStream.WriteLine("Normalized Scale Factors: " + scaleFactor.r.ToString("F4") + ", " + scaleFactor.g.ToString("F4") + ", " + scaleFactor.b.ToString("F4"));
                    logStream.WriteLine("Luminance Loss: " + luminanceLoss + "%");
                    double panelGamma = estimateGamma ? EstimatePanelGamma(native[4], native[3], peak) : 0;
                    result = RecordWhitePointCorrection(calibrationConfig, eUserPickPanelGamma, panelGamma, scaleFactor, correction);
                    if (result == RESULT.SUCCESS)
                    {
                        WhitePointContext context = WhitePointContext.Get();
                        context.Native = new PointFloat((float)nativeWP.x, (float)nativeWP.y);
                        context.Target = new PointFloat((float)calibrationConfig.effectiveWP.x, (float)calibrationConfig.effectiveWP.y);
                        context.CTLevel = calibrationConfig.useNativeWP ? (int)ColorUtils.GetCorrelatedColorTemperature(nativeWP) : colorTemp;
                        context.Luminloss = luminanceLoss;
                        context.BacklightLevel = calibrationConfig.backlightLevel;
                        context.SourceGamma = calibrationConfig.eUserPickSourceGamma;
                        context.PanelGamma = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(calibrationConfig.strDisplayFolder, correction).GetUserPickGamma();
                        context.ScaleFactor = scaleFactor;
                        logStream.WriteLine("Panel Gamma: " + context.PanelGamma + (estimateGamma ? " (estimated " + panelGamma.ToString("F2") + ")" : ""));

                        contextPipe.UploadPCCMfromMem(new PCCM(scaleFactor));
                        contextPipe.UploadGCLUT(context.PanelGamma, ((object)calibrationConfig.ditherConfig != null) ? calibrationConfig.ditherConfig.redStrength : 8u);
                    }
                }
            }

            return EndRun(calibrationConfig, observer, logStream, result);
        }

        /// <summary>
        /// Writes the run's log and tells the observer how the run ended; a log that cannot be
        /// written fails a run that succeeded.
        /// </summary>
        private static RESULT
        EndRun(CalibrationConfigContext calibrationConfig, IObserverOfCalibrationRun observer, StringWriter logStream, RESULT result)
        {
            string status = Module1.GetCalibrationResultText(result);
            logStream.WriteLine("Result: " + status);
            if (!WriteCalibrationLog(calibrationConfig, logStream.ToString()) && result == RESULT.SUCCESS)
            {
                result = RESULT.FILE_SAVE_FAILURE;
                status = Module1.GetCalibrationResultText(result);
            }
            if (observer != null)
            {
                observer.CalibrationStepEnded(status);
                observer.CalibrationRunEnded(status);
            }
            return result;
        }

        /// <summary>
        /// From the native red, green, blue and white measured at full code (the first four
        /// entries), the RGB scale factors that give the target white, by the white point
        /// correction search of ColorUtils over the panel's RGB/XYZ matrices, and the share of the
        /// white luminance they lose, in percent.
        /// </summary>
        internal static RESULT
        ComputeWhitePointCorrection(ColorMeasurement_RGBXYZ[] nativeRGBW, ColorData_xy targetWP, int bitDepth,
                                    out RgbScaleFactor scaleFactor, out int luminanceLoss)
        {
            double maxCode = Math.Pow(2, bitDepth) - 1;
            double whiteY = nativeRGBW[3].Y;
            double[,] codes = new double[4, 3], linear = new double[4, 3], xyz = new double[4, 3], normalizedXYZ = new double[4, 3];
            for (int i = 0; i < 4; i++)
            {
                double[] rgb = { nativeRGBW[i].R, nativeRGBW[i].G, nativeRGBW[i].B };
                double[] measured = { nativeRGBW[i].X, nativeRGBW[i].Y, nativeRGBW[i].Z };
                for (int c = 0; c < 3; c++)
                {
                    codes[i, c] = rgb[c];
                    linear[i, c] = rgb[c] / maxCode;
                    xyz[i, c] = measured[c];
                    normalizedXYZ[i, c] = measured[c] / whiteY;
                }
            }
            double[,] pccRGB2XYZ = ColorUtils.GeneratePCCmatrix(3, codes, xyz);
            double[,] pccXYZ2RGB = ColorUtils.GeneratePCCmatrix(3, normalizedXYZ, linear);

            scaleFactor = ColorUtils.OptimizedGetRGBscaleFactorForWPC(pccXYZ2RGB, pccRGB2XYZ, targetWP, bitDepth);
            luminanceLoss = 0;
            if (scaleFactor == null)
            {
                return RESULT.RGB_SCALE_FACTOR_COMPUTATION_FOR_WPC_FAILURE;
            }
            double scaledY = (pccRGB2XYZ[1, 0] * scaleFactor.r + pccRGB2XYZ[1, 1] * scaleFactor.g + pccRGB2XYZ[1, 2] * scaleFactor.b) * maxCode;
            luminanceLoss = (int)Math.Round(100.0 * (1.0 - scaledY / whiteY));
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// The panel's gamma from a mid grey and the white: the exponent that takes the grey's
        /// share of the code to its share of the white luminance.
        /// </summary>
        internal static double
        EstimatePanelGamma(ColorMeasurement_RGBXYZ gray, ColorMeasurement_RGBXYZ white, uint peak)
        {
            return Math.Log(gray.Y / white.Y) / Math.Log((double)gray.G / peak);
        }

        /// <summary>
        /// The settings every run records in its correction's calibration file: panel type and
        /// brightness, content gamma and its IGC dither, the test pattern, the dither and the
        /// target white; each run adds its panel gamma and patch set.
        /// </summary>
        internal static Settings
        RunSettings(CalibrationConfigContext calibrationConfig)
        {
            Settings settings = new Settings();
            Calib_data mapper = new Calib_data(settings);
            ColorPattern pattern = calibrationConfig.colorPatternConfig;
            settings.panel_type = mapper.mapDisplayType(calibrationConfig.eDisplayTechnology);
            settings.panel_brightness = (ushort)calibrationConfig.backlightLevel;
            settings.content_gamma = mapper.mapSrcContentGamma(calibrationConfig.eUserPickSourceGamma);
            settings.content_dither_strength = (calibrationConfig.igcDitherConfig != null && calibrationConfig.igcDitherConfig.enable) ? (short)calibrationConfig.igcDitherConfig.strength : (short)-1;
            settings.test_pattern_bit_depth = pattern.backColor.bitDepth;
            settings.test_pattern_coverage = (ushort)Math.Round(pattern.coverageRatio * 100);
            settings.onPixelRatio = pattern.onPixelRatio;
            settings.bg_r = pattern.backColor.R;
            settings.bg_g = pattern.backColor.G;
            settings.bg_b = pattern.backColor.B;
            if ((object)calibrationConfig.ditherConfig != null)
            {
                DITHERCONFIG dither = calibrationConfig.ditherConfig;
                settings.ditherConfig.Set(dither.enable, dither.redStrength, dither.greenStrength, dither.blueStrength, dither.temporalEnable, dither.ditherMode);
            }
            settings.useNativeWP = calibrationConfig.useNativeWP;
            settings.target_WP.x = calibrationConfig.effectiveWP.x;
            settings.target_WP.y = calibrationConfig.effectiveWP.y;
            return settings;
        }

        /// <summary>
        /// Saves the correction's calibration file: the run's settings and, as its data, the scale
        /// factors as the panel colour matrix. An estimated panel gamma (non-zero) is kept as a
        /// custom panel gamma, rounded to the tenths the panel gamma tables hold (1.7 to 2.8).
        /// </summary>
        internal static RESULT
        RecordWhitePointCorrection(CalibrationConfigContext calibrationConfig, UserPickGamma eUserPickPanelGamma, double estimatedPanelGamma,
                                   RgbScaleFactor scaleFactor, Correction correction)
        {
            Settings settings = RunSettings(calibrationConfig);
            Calib_data mapper = new Calib_data(settings);
            settings.panel_gamma = mapper.mapSrcContentGamma((estimatedPanelGamma != 0) ? UserPickGamma.USER_PICK_GAMMA_CUSTOM : eUserPickPanelGamma);
            settings.custom_panel_gamma = (estimatedPanelGamma != 0) ? Math.Min(Math.Max(Math.Round(estimatedPanelGamma, 1), 1.7), 2.8) : calibrationConfig.customPanelGamma;
            settings.custom_gamma_patchset = mapper.mapCustomGammaPatchSet(calibrationConfig.eColorPatchSet);

            Directory.CreateDirectory(calibrationConfig.strDisplayFolder + "\\" + PathFileBldr.CorrectionToString(correction));
            Calib_data calibData = new Calib_data(settings);
            calibData.data = new Data { panel_pcc = new PCCM(scaleFactor) };
            return new CalibrationDatabase().saveCorrectionInfoToFile(calibrationConfig.strDisplayFolder, calibData, correction)
                ? RESULT.SUCCESS : RESULT.DATA_SAVE_TO_CALIBRATION_DB_FAILURE;
        }

        /// <summary>
        /// The run's log as the report pages read it, one "topic: value" line per paragraph, saved
        /// in the display folder under the run's name (its words joined by underscores), the way
        /// the tool saves its text files.
        /// </summary>
        internal static bool
        WriteCalibrationLog(CalibrationConfigContext calibrationConfig, string log)
        {
            string html = "<html><body><h1>" + calibrationConfig.userStrCalibMode + "</h1>\n";
            foreach (string line in log.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                html += "<p>" + line + "</p>\n";
            }
            html += "</body></html>\n";
            Directory.CreateDirectory(calibrationConfig.strDisplayFolder);
            string file = PathFileBldr.CalibrationHTML(calibrationConfig.strDisplayFolder, FileNameBldr.CalibrationHTML(calibrationConfig.userStrCalibMode.Replace(' ', '_') + ".html"));
            return Module1.SaveTextFile(html, file, false);
        }
        #endregion
    }
}
