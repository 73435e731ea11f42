using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using LANROREX;
using QDCMTYPES;

namespace DCCM
{
    /// <summary>
    /// The gamut mapping run CalibrationSequence_GAMUT_MAPPING and _WIDE_GAMUT_MAPPING share.
    /// </summary>
    internal partial class Calibration
    {
        #region -- GAMUT MAPPING --
        /// <summary>
        /// Order of the polynomial colour correction that maps the target gamut onto the panel and
        /// of the panel model the predictions rest on: r, g, b, their products and rgb, no constant,
        /// so black stays black (NumericalUtils inverts by cofactors, whose cost grows
        /// factorially with the order).
        /// </summary>
        internal const int GM_POLY_ORDER = 7;

        /// <summary>
        /// The data options each gamut mapping run makes a gamut map for, in report order.
        /// </summary>
        internal static readonly UserPickDataAppendAndContstraintOption[] GM_DATA_OPTIONS = {
            UserPickDataAppendAndContstraintOption.APPEND_NONE,
            UserPickDataAppendAndContstraintOption.APPEND_GRAYS,
            UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT,
            UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT };

        /// <summary>
        /// The run of CalibrationSequence_GAMUT_MAPPING (makeGamutMaps) and _WIDE_GAMUT_MAPPING's
        /// colour error estimation: the sequence's own settings are in calibrationConfig, the
        /// shared ones are taken from params.
        /// </summary>
        internal static CalibrationResult
        Function_RunGamutMappingSequence(CommonCalibrationParams @params, CalibrationConfigContext calibrationConfig,
                                         bool enableColorErrorCalculation, bool makeGamutMaps)
        {
            CalibrationResult check = Function_PrepareRun(@params, calibrationConfig);
            if (check != CalibrationResult.OK)
                return check;

            RESULT result = Function_CalibrateGamutMapping(calibrationConfig, @params.probe, @params.contextPipe, @params.observer,
                                                           enableColorErrorCalculation, makeGamutMaps);
            return (result == RESULT.SUCCESS) ? CalibrationResult.OK : CalibrationResult.Failed_Run_error;
        }

        /// <summary>
        /// Measures, with every correction of the pipe off, the native red, green, blue and white
        /// at full code and the colours of the patch set in the source gamma (and, for the gamut
        /// maps, the grey ramp the data options append). With colour error calculation on, their
        /// DE2000 against the target gamut and white goes to the native colour error page. For the
        /// gamut maps, the panel is characterised by a polynomial colour correction from the
        /// target gamut's linear RGB of each measured colour to the linear drive that showed it;
        /// each data option fits its own correction, makes the 17x17x17 map of it (greys held
        /// grey under the grey constraint), predicts the colours of the set through it and records
        /// the map as its correction (gamut map and calibration file) with its pages.
        /// </summary>
        internal static RESULT
        Function_CalibrateGamutMapping(CalibrationConfigContext calibrationConfig, IMeasuringProbe probe, IMDPsContextPipe contextPipe,
                                       IObserverOfCalibrationRun observer, bool enableColorErrorCalculation, bool makeGamutMaps)
        {
            DateTime start = DateTime.Now;
            if (observer != null)
            {
                observer.CalibrationStepStarted(calibrationConfig.userStrCalibMode);
            }

            int bitDepth = calibrationConfig.colorPatternConfig.backColor.bitDepth;
            uint peak = (uint)Math.Pow(2, bitDepth) - 1;
            UserPickGamma sourceGamma = calibrationConfig.eUserPickSourceGamma;
            ColorData_RGB[] patchCodes = ColorUtils.GetRGBinfoFor(calibrationConfig.eColorPatchSet, sourceGamma, bitDepth);
            RESULT result = (patchCodes == null) ? RESULT.UNSUPPORTED_CALIBRATION_COLOR_SET : RESULT.SUCCESS;

            List<ColorMeasurement_RGBXYZ> colors = new List<ColorMeasurement_RGBXYZ> {
                new ColorMeasurement_RGBXYZ(0, 0, 0, peak, 0, 0), new ColorMeasurement_RGBXYZ(0, 0, 0, 0, peak, 0),
                new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, peak), new ColorMeasurement_RGBXYZ(0, 0, 0, peak, peak, peak) };
            if (result == RESULT.SUCCESS)
            {
                foreach (ColorData_RGB code in patchCodes)
                {
                    colors.Add(new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)code.R, (uint)code.G, (uint)code.B));
                }
                if (makeGamutMaps)
                {
                    foreach (ColorData_RGB gray in ColorUtils.GetAppendixDataFor(UserPickDataAppendAndContstraintOption.APPEND_GRAYS))
                    {
                        uint level = (uint)Math.Round(gray.R * peak);
                        colors.Add(new ColorMeasurement_RGBXYZ(0, 0, 0, level, level, level));
                    }
                }
            }
            int numColors = 4 + ((patchCodes != null) ? patchCodes.Length : 0);
            ColorMeasurement_RGBXYZ[] measured = colors.ToArray();

            if (result == RESULT.SUCCESS)
            {
                contextPipe.DisableCorrections();
                contextPipe.SetUnitiesRequiredForCalibration();
                result = Function_MeasurePattern(calibrationConfig, probe, contextPipe, measured, observer);
                contextPipe.EnableSolidColor(false);
            }
            if (result == RESULT.SUCCESS && measured[3].Y <= 0)
            {
                result = RESULT.UNEXPECTED_LOW_WHITE_LUMINANCE_MEASUREMENT;
            }

            GamutCalibrationContext target = null;
            StringBuilder header = new StringBuilder();
            if (result == RESULT.SUCCESS)
            {
                ColorData_XYZ nativeWhite = new ColorData_XYZ(measured[3].X, measured[3].Y, measured[3].Z);
                calibrationConfig.nativeWP_XYZ = nativeWhite;
                if (calibrationConfig.useNativeWP)
                {
                    calibrationConfig.targetWP = ColorUtils.ConvertXYZ2CIExy(nativeWhite);
                }
                calibrationConfig.effectiveWP = calibrationConfig.targetWP;
                // A custom gamut given no primaries keeps the panel's own.
                if (calibrationConfig.eCalibMode == CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY && calibrationConfig.customGamutRGBprimaries == null)
                {
                    calibrationConfig.useNativeColorGamut = true;
                    calibrationConfig.customGamutRGBprimaries = new ColorData_xy[3];
                    for (int c = 0; c < 3; c++)
                    {
                        calibrationConfig.customGamutRGBprimaries[c] = ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(measured[c].X, measured[c].Y, measured[c].Z));
                    }
                }
                Queue<GamutCalibrationContext> targets = makeGamutMaps ? Module1.BuildGamutCalibrationQueue(calibrationConfig) : null;
                target = (targets != null && targets.Count > 0) ? targets.Peek() : new GamutCalibrationContext(calibrationConfig.targetColorGamut, calibrationConfig.effectiveWP);

                AppendGamutMappingHeader(header, calibrationConfig, probe, start);
                header.Append(PageLine("Full White XYZ", nativeWhite.X.ToString("F3") + ", " + nativeWhite.Y.ToString("F3") + ", " + nativeWhite.Z.ToString("F3")));
                header.Append(PageLine("Target White Point", WhiteText(calibrationConfig.effectiveWP)));
                header.Append(PageLine("Target WP x", calibrationConfig.effectiveWP.x.ToString("F4") + ", Target WP y: " + calibrationConfig.effectiveWP.y.ToString("F4")));
            }

            ColorMeasurement_RGBXYZ[] validation = new ColorMeasurement_RGBXYZ[numColors];
            Array.Copy(measured, validation, numColors);
            if (result == RESULT.SUCCESS && enableColorErrorCalculation)
            {
                ColorErrorComputationResult nativeErrors = ColorUtils.ComputeColorErrors(validation, target.targetGamut, calibrationConfig.effectiveWP,
                                                                                        sourceGamma, bitDepth, target.chromaticityCIExyForRGB);
                if (nativeErrors == null)
                {
                    result = RESULT.MEASUREMENT_FAILURE;
                }
                else if (!WriteGamutMappingPage(makeGamutMaps ? calibrationConfig.strDisplayFolder + "\\" + GM_NATIVE_ERROR_PAGE + ".html"
                                                              : Helpers.Action_GetCalibModeHtmlFile(calibrationConfig.strDisplayFolder, calibrationConfig.userStrCalibMode),
                                                calibrationConfig.userStrCalibMode, header.ToString() + ColorErrorLines(validation, nativeErrors, "Native", bitDepth, numColors)))
                {
                    result = RESULT.FILE_SAVE_FAILURE;
                }
            }

            if (result == RESULT.SUCCESS && makeGamutMaps)
            {
                for (int option = 0; option < GM_DATA_OPTIONS.Length && result == RESULT.SUCCESS; option++)
                {
                    result = Function_MakeGamutMap(calibrationConfig, target, measured, numColors, GM_DATA_OPTIONS[option], option, header.ToString(), observer);
                }
            }

            string status = Module1.GetCalibrationResultText(result);
            if (observer != null)
            {
                observer.CalibrationStepEnded(status);
                observer.CalibrationRunEnded(status);
            }
            return result;
        }

        /// <summary>
        /// One data option's gamut map: the polynomial correction from the target gamut to the
        /// panel fitted on the measured colours (with the grey ramp when the option appends
        /// greys), sampled on the 17x17x17 grid of linear target RGB and chopped to the panel's
        /// range, black held black (and greys grey under the option's constraint); the colours of
        /// the set predicted through it, the map and the calibration file saved as the option's
        /// correction, and its pages written.
        /// </summary>
        internal static RESULT
        Function_MakeGamutMap(CalibrationConfigContext calibrationConfig, GamutCalibrationContext target, ColorMeasurement_RGBXYZ[] measured,
                              int numColors, UserPickDataAppendAndContstraintOption dataOption, int optionIndex, string header,
                              IObserverOfCalibrationRun observer)
        {
            int bitDepth = calibrationConfig.colorPatternConfig.backColor.bitDepth;
            double peak = Math.Pow(2, bitDepth) - 1;
            ColorData_RGB[] appendix = ColorUtils.GetAppendixDataFor(dataOption);
            int numFit = (appendix != null && appendix.Length > 0) ? measured.Length : numColors;

            // Target gamut linear RGB of each measured colour (white Y = 1) and the panel's linear
            // drive that showed it.
            double whiteY = measured[3].Y;
            double[,] shown = new double[measured.Length, 3];
            double[,] drive = new double[measured.Length, 3];
            ColorData_RGB[] driveRGB = new ColorData_RGB[measured.Length];
            ColorData_XYZ[] measuredXYZ = new ColorData_XYZ[measured.Length];
            for (int i = 0; i < measured.Length; i++)
            {
                double[,] xyz = { { measured[i].X / whiteY }, { measured[i].Y / whiteY }, { measured[i].Z / whiteY } };
                double[,] rgb = NumericalUtils.MultiplyMatrices(target.gamutConversionCoeffs.XYZtoRGB_3x3, xyz);
                driveRGB[i] = new ColorData_RGB(PanelLinear(measured[i].R / peak, calibrationConfig),
                                                PanelLinear(measured[i].G / peak, calibrationConfig),
                                                PanelLinear(measured[i].B / peak, calibrationConfig));
                measuredXYZ[i] = new ColorData_XYZ(measured[i].X, measured[i].Y, measured[i].Z);
                for (int c = 0; c < 3; c++)
                {
                    shown[i, c] = rgb[c, 0];
                }
                drive[i, 0] = driveRGB[i].R;
                drive[i, 1] = driveRGB[i].G;
                drive[i, 2] = driveRGB[i].B;
            }
            // The target white is brought within the drive the panel has: when the linear model
            // asks more than full drive for it, the target is scaled down by that much.
            double[,] linearModel = ColorUtils.GeneratePCCmatrix(3, shown, drive);
            double whiteDrive = 1.0;
            for (int r = 0; r < 3; r++)
            {
                whiteDrive = Math.Max(whiteDrive, linearModel[r, 0] + linearModel[r, 1] + linearModel[r, 2]);
            }

            double[,] fitShown = new double[numFit, 3];
            double[,] fitDrive = new double[numFit, 3];
            for (int i = 0; i < numFit; i++)
            {
                for (int c = 0; c < 3; c++)
                {
                    fitShown[i, c] = shown[i, c] * whiteDrive;
                    fitDrive[i, c] = drive[i, c];
                }
            }
            double[,] panelPCC = ColorUtils.GeneratePCCmatrix(GM_POLY_ORDER, fitShown, fitDrive);
            if (panelPCC == null)
            {
                return RESULT.PCC_MATRIX_GENERATION_FAILURE;
            }

            double[] nodes = new double[17];
            for (int k = 0; k < nodes.Length; k++)
            {
                nodes[k] = k * 4096.0 / 16.0;
            }
            GamutMapLUTEntry[] lut = ColorUtils.GenerateGamutMapLUTfromPCC(ColorUtils.GenerateGamutMapLUTinputFromNodes(nodes, 4096.0),
                                                                           NumericalUtils.TransposeMatrix(panelPCC));
            foreach (GamutMapLUTEntry entry in lut)
            {
                entry.outputRGB = new ColorData_RGB(Math.Min(1.0, Math.Max(0.0, entry.outputRGB.R)),
                                                    Math.Min(1.0, Math.Max(0.0, entry.outputRGB.G)),
                                                    Math.Min(1.0, Math.Max(0.0, entry.outputRGB.B)));
            }
            lut = ColorUtils.NormalizeGamutMapLUT(ColorUtils.ModifyGamutMapLUTentry(lut, dataOption), 4096.0);

            ColorData_RGB[] validationCodes = new ColorData_RGB[numColors];
            for (int i = 0; i < numColors; i++)
            {
                validationCodes[i] = new ColorData_RGB(measured[i].R, measured[i].G, measured[i].B);
            }
            ColorPredictionAndDE00[] predictions = ColorUtils.PredictXYZandDE00InfoFor(validationCodes, target.targetGamut, target.chromaticityCIExyForRGB,
                calibrationConfig.effectiveWP, calibrationConfig.eUserPickSourceGamma, bitDepth, lut, driveRGB, measuredXYZ, GM_POLY_ORDER);
            if (predictions == null)
            {
                return RESULT.PCC_MATRIX_GENERATION_FAILURE;
            }
            ColorMeasurement_RGBXYZ[] predicted = new ColorMeasurement_RGBXYZ[numColors];
            for (int i = 0; i < numColors; i++)
            {
                ColorData_XYZ xyz = predictions[i].predictedXYZ;
                predicted[i] = new ColorMeasurement_RGBXYZ(xyz.X, xyz.Y, xyz.Z, measured[i].R, measured[i].G, measured[i].B);
            }
            ColorErrorComputationResult errors = ColorUtils.ComputeColorErrors(predicted, target.targetGamut, calibrationConfig.effectiveWP,
                                                                              calibrationConfig.eUserPickSourceGamma, bitDepth, target.chromaticityCIExyForRGB);
            if (errors == null)
            {
                return RESULT.MEASUREMENT_FAILURE;
            }

            // The maps are saved in the family of gamut map corrections the run's grid setting
            // (GM_NODES_PER_CHANNEL, 9x9x9) names.
            Correction correction = Module1.GetCorrection(CalibMode.USER_PICK_GAMUT_MAP_9, dataOption);
            string folder = calibrationConfig.strDisplayFolder;
            StringBuilder map = new StringBuilder();
            foreach (GamutMapLUTEntry entry in lut)
            {
                map.AppendLine(entry.inputRGB.R + " " + entry.inputRGB.G + " " + entry.inputRGB.B + " " +
                               entry.outputRGB.R + " " + entry.outputRGB.G + " " + entry.outputRGB.B);
            }
            Directory.CreateDirectory(folder + "\\" + PathFileBldr.CorrectionToString(correction));
            if (!Module1.SaveTextFile(map.ToString(), PathBldr.GMFilePathFrom(folder, correction), false))
            {
                return RESULT.FILE_SAVE_FAILURE;
            }
            RESULT result = RecordGamutMapCorrection(calibrationConfig, numFit, correction);
            if (result != RESULT.SUCCESS)
            {
                return result;
            }

            string option = "Option " + optionIndex;
            string gamut = (target.targetGamut == Gamut.SRGB) ? "sRGB" : (target.targetGamut == Gamut.DCI_P3 || target.targetGamut == Gamut.DISPLAY_P3) ? "P3"
                         : (target.targetGamut == Gamut.CUSTOM) ? "Custom" : target.targetGamut.ToString();
            string calibration = header + PageLine("Correction Type", PathFileBldr.CorrectionToString(correction));
            ColorMeasurement_RGBXYZ[] grays = new ColorMeasurement_RGBXYZ[measured.Length - numColors];
            Array.Copy(measured, numColors, grays, 0, grays.Length);
            string title = calibrationConfig.userStrCalibMode + " - " + option;
            if (!WriteGamutMappingPage(folder + "\\" + Helpers.Action_GetGamutMapOptionPageName(gamut) + "_Option_" + optionIndex + ".html", title,
                                       calibration + "<p>" + DataRows("Gray Measurement Data", grays) + "Number of gray tone samples: " + grays.Length +
                                       "<br>\nGM Data Count: " + numFit + "</p>\n") ||
                !WriteGamutMappingPage(folder + "\\" + GM_OPTION_ERROR_PAGE + optionIndex + "\\" + GM_NATIVE_ERROR_PAGE + ".html", title,
                                       calibration + ColorErrorLines(predicted, errors, "Predicted", bitDepth, numFit)))
            {
                return RESULT.FILE_SAVE_FAILURE;
            }
            if (observer != null)
            {
                observer.CalibrationStatusOutput(option + " (" + PathFileBldr.CorrectionToString(correction) + "): average DE2000 " + errors.avgDE00.ToString("F2"));
            }
            return RESULT.SUCCESS;
        }

        /// <summary>
        /// The pages of a gamut mapping run, in the display folder: the colour error of the native
        /// panel, and for each data option its calibration (named after the run,
        /// Helpers.Action_GetGamutMapOptionPageName) and its colour error (under
        /// ColourCorrection\GM_MODE_5\Option&lt;n&gt;), the files the gamut mapping report reads. A
        /// colour error estimation names its page after the run (Color_Error_Estimation).
        /// </summary>
        internal const string GM_NATIVE_ERROR_PAGE = "Gamut_Mapping";
        internal const string GM_OPTION_ERROR_PAGE = "ColourCorrection\\GM_MODE_5\\Option";

        /// <summary>
        /// The linear drive of a panel code (0..1) under the panel gamma the run calibrates to:
        /// the code itself for the native panel.
        /// </summary>
        private static double PanelLinear(double code, CalibrationConfigContext calibrationConfig)
        {
            switch (calibrationConfig.eCalibPanelGamma)
            {
                case UserPickCalibPanelGamma.NONE:
                    return code;
                case UserPickCalibPanelGamma.CUSTOM:
                    return ColorUtils.ApplyInverseGammaCorrection(code, UserPickGamma.USER_PICK_GAMMA_CUSTOM, calibrationConfig.customPanelGamma);
                default:
                    return ColorUtils.ApplyInverseGammaCorrection(code, Module1.ToUserPickGamma(calibrationConfig.eCalibPanelGamma));
            }
        }

        /// <summary>
        /// Saves a gamut map correction's calibration file: the run's settings (the source gamma
        /// its IGC takes, the panel gamma its GC takes, dither, pattern, target white and gamut)
        /// and a unity panel colour matrix, the map itself doing the colour correction.
        /// </summary>
        internal static RESULT
        RecordGamutMapCorrection(CalibrationConfigContext calibrationConfig, int gmDataCount, Correction correction)
        {
            Settings settings = RunSettings(calibrationConfig);
            Calib_data mapper = new Calib_data(settings);
            settings.panel_gamma = mapper.mapPanelGamma(calibrationConfig.eCalibPanelGamma);
            settings.custom_panel_gamma = calibrationConfig.customPanelGamma;
            settings.custom_gamma_patchset = mapper.mapCustomGammaPatchSet(calibrationConfig.eGcGtColorPatchSet);
            settings.useNativeGamut = calibrationConfig.useNativeColorGamut;
            settings.customGamutRGBprimaries = calibrationConfig.customGamutRGBprimaries;

            Calib_data calibData = new Calib_data(settings);
            calibData.data = new Data { panel_pcc = new PCCM(new RgbScaleFactor(1.0, 1.0, 1.0)) };
            return new CalibrationDatabase().saveCorrectionInfoToFile(calibrationConfig.strDisplayFolder, calibData, correction)
                ? RESULT.SUCCESS : RESULT.DATA_SAVE_TO_CALIBRATION_DB_FAILURE;
        }

        private static void AppendGamutMappingHeader(StringBuilder page, CalibrationConfigContext calibrationConfig, IMeasuringProbe probe, DateTime start)
        {
            page.Append(PageLine("Total Cycle Time", ((int)(DateTime.Now - start).TotalSeconds) + " s"));
            page.Append(PageLine("Mode", calibrationConfig.userStrCalibMode));
            page.Append(PageLine("Created on", start.ToString("yyyy-MM-dd HH:mm:ss")));
            page.Append(PageLine("Panel Pixel Format", calibrationConfig.userStrPanelPixelFormat));
            page.Append(PageLine("Panel Brightness Level", calibrationConfig.backlightLevel.ToString()));
            page.Append(PageLine("Source Gamma", calibrationConfig.userStrSourceGamma ?? calibrationConfig.eUserPickSourceGamma.ToString()));
            page.Append(PageLine("Colour Measuring Probe", probe.GetUid()));
            page.Append(PageLine("Using Color Patch Set", calibrationConfig.userStrColorPatchSet ?? Module1.ToString(calibrationConfig.eColorPatchSet)));
            DITHERCONFIG dither = calibrationConfig.ditherConfig;
            page.Append(PageLine("Dither", ((object)dither != null && dither.enable) ? "Enabled (" + dither.redStrength + ")" : "Disabled"));
        }

        /// <summary>
        /// One page of a gamut mapping run: its "topic: value" paragraphs and data, written as a
        /// plain HTML file, the form the report window, the report builder and the panel response
        /// plot open.
        /// </summary>
        private static bool WriteGamutMappingPage(string file, string title, string lines)
        {
            string html = "<html><body><h1>" + title + "</h1>\n" + lines + "</body></html>\n";
            return Module1.SavePlainTextFile(html, Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file), "html", false);
        }

        /// <summary>
        /// A colour error: the achieved white, the primaries and the DE2000 figures, then the test
        /// pattern bit depth and the colours as "Measurement Data", ended by the GM data count.
        /// </summary>
        private static string ColorErrorLines(ColorMeasurement_RGBXYZ[] colors, ColorErrorComputationResult errors, string kind, int bitDepth, int gmDataCount)
        {
            StringBuilder html = new StringBuilder();
            ColorData_XYZ white = new ColorData_XYZ(colors[3].X, colors[3].Y, colors[3].Z);
            html.Append(PageLine("Achieved White Point", WhiteText(ColorUtils.ConvertXYZ2CIExy(white))));
            html.Append(PageLine("Achieved White Luminance", white.Y.ToString("F3") + " nits"));
            string[] primaries = { "Red Primary (x,y)", "Green Primary (x,y)", "Blue Primary (x,y)" };
            for (int c = 0; c < 3; c++)
            {
                ColorData_xy xy = ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(colors[c].X, colors[c].Y, colors[c].Z));
                html.Append(PageLine(primaries[c], xy.x.ToString("F4") + ", " + xy.y.ToString("F4")));
            }
            html.Append(PageLine("Avg. error", errors.avgDE00.ToString("F4") + ", Min. error: " + errors.minDE00.ToString("F4") +
                                               ", Max. error: " + errors.maxDE00.ToString("F4")));
            html.Append("<h2>" + kind + "</h2>\n<p>Test Pattern Bit Depth: " + bitDepth + "-bit<br>\n" + DataRows("Measurement Data", colors) +
                        "GM Data Count: " + gmDataCount + "</p>\n");
            return html.ToString();
        }

        /// <summary>
        /// "topic (R,G,B,X,Y,Z):" and one "R,G,B,X,Y,Z&lt;br&gt;" row per colour, each right after
        /// the last "&lt;br&gt;": the panel response plot reads the rows between the "&lt;br&gt;"s,
        /// the report builder and GamutMapVM a row from "&gt;" to "&lt;br".
        /// </summary>
        private static string DataRows(string topic, ColorMeasurement_RGBXYZ[] colors)
        {
            StringBuilder rows = new StringBuilder(topic + " (R,G,B,X,Y,Z):<br>");
            foreach (ColorMeasurement_RGBXYZ color in colors)
            {
                rows.Append(color.R + "," + color.G + "," + color.B + "," + color.X.ToString("F4") + "," +
                            color.Y.ToString("F4") + "," + color.Z.ToString("F4") + "<br>");
            }
            return rows.ToString();
        }

        private static string PageLine(string topic, string value)
        {
            return "<p>" + topic + ": " + value + "</p>\n";
        }

        private static string WhiteText(ColorData_xy white)
        {
            return (int)ColorUtils.GetCorrelatedColorTemperature(white) + "K (" + white.x.ToString("F4") + ", " + white.y.ToString("F4") + ")";
        }
        #endregion
    }
}
