using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The gamut mapping and colour error estimation jobs: the job of the running workflow built
    /// from the panel configuration, run through the core's gamut mapping sequences on the
    /// connected display and probe, and its outcome read back from the pages the run writes in
    /// the display folder: the native colour error ("Gamut" changes when it is loaded), a result
    /// per data option, the HTML report, and the correction of the chosen option engaged.
    /// </summary>
    internal sealed class GamutMapVM : ViewModel, IObserverOfCalibrationRun
    {
        private static GamutMapVM sInstance = null;

        /// <summary>
        /// Milliseconds the panel is given to show a pattern before it is measured.
        /// </summary>
        private const int PANEL_RESPONSE_TIME = 400;

        /// <summary>
        /// The colour error estimation's name: its page is named after it and tells it as its mode,
        /// the form in which the panel response plot finds and reads the page.
        /// </summary>
        private const string COLOR_ERROR_ESTIMATION = "Color Error Estimation";

        private readonly string[] mNativeSourceGamma = { "Linear", "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)" };
        private readonly string[] mPanelGamma = { "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)", "Gamma Correction" };
        private readonly string[] mNativePanelGamma = { "Native", "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)", "Gamma Correction" };
        private readonly GamutMapResult[] mResults = new GamutMapResult[4];

        private GamutMapVM()
        {
        }

        public static GamutMapVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new GamutMapVM();
            }

            return sInstance;
        }

        /// <summary>
        /// Content gammas of the colour error estimation, the native (linear) one first.
        /// </summary>
        public string[] NativeSourceGammaList
        {
            get { return mNativeSourceGamma; }
        }

        /// <summary>
        /// Panel gammas a gamut map is made for; the last one is the custom gamma.
        /// </summary>
        public string[] PanelGammaList
        {
            get { return mPanelGamma; }
        }

        /// <summary>
        /// Panel gammas of the colour error estimation: the native panel first.
        /// </summary>
        public string[] NativePanelGammaList
        {
            get { return mNativePanelGamma; }
        }

        /// <summary>
        /// Colour error of the native panel from the last run; null before one.
        /// </summary>
        public GamutMapResult NativeGamut { get; private set; }

        /// <summary>
        /// The native colour error page of the last run.
        /// </summary>
        public string NativeReportFile { get; private set; }

        /// <summary>
        /// The predicted colour error of a data option's gamut map; null when the last run made
        /// none.
        /// </summary>
        public GamutMapResult GetGamutResult(GamutMapDataOption option)
        {
            return mResults[(int)option];
        }

        /// <summary>
        /// A calibration job: the action, its name and the settings of the panel configuration
        /// (content and panel gamma, test pattern, IGC dither, panel type), the target gamut and
        /// its white, the patch set and the data option to engage.
        /// </summary>
        public Intent NewCalibration(string action, string name)
        {
            PipeConfigVM pipe = PipeConfigVM.Get();
            string source = SettingsVM.Get().GetItem("Content Gamma");
            ConversionCoeffsRGBXYZ srgb = ColorUtils.GetConversionCoeffs(Gamut.SRGB);
            ColorData_xy white = ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(srgb.RGBtoXYZ_3x3[0, 0] + srgb.RGBtoXYZ_3x3[0, 1] + srgb.RGBtoXYZ_3x3[0, 2],
                srgb.RGBtoXYZ_3x3[1, 0] + srgb.RGBtoXYZ_3x3[1, 1] + srgb.RGBtoXYZ_3x3[1, 2], srgb.RGBtoXYZ_3x3[2, 0] + srgb.RGBtoXYZ_3x3[2, 1] + srgb.RGBtoXYZ_3x3[2, 2]));

            Intent intent = new Intent(action);
            intent.SetData("name", name);
            intent.SetData("calib_mode", CustomGamutVM.Get().TargetMode);
            intent.SetData("patch_set", ColorPatchSet.COLOR_PATCH_SET_24.ToString());
            intent.SetData("source_gamma", string.IsNullOrEmpty(source) ? mPanelGamma[2] : source);
            intent.SetData("panel_gamma", pipe.Gamma.PanelGamma ?? mPanelGamma[2]);
            intent.SetData("custom_gamma", pipe.Gamma.CustomGamma);
            intent.SetData("generate_lut", pipe.Gamma.GenerateLut);
            intent.SetData("preserve_pgc", pipe.Gamma.PreservePGC);
            intent.SetData("bit_depth", pipe.TestPattern.BitDepth);
            intent.SetData("coverage", pipe.TestPattern.EnableCoverage ? pipe.TestPattern.Coverage : 100);
            intent.SetData("enable_opr", pipe.TestPattern.EnableOPR);
            intent.SetData("opr", pipe.TestPattern.OPR);
            intent.SetData("enable_igc_dither", pipe.Gamma.EnableIgcDither);
            intent.SetData("igc_dither_strength", pipe.Gamma.IgcDitherStrength);
            intent.SetData("panel_type", PanelVM.Get().Type);
            intent.SetData("x", white.x);
            intent.SetData("y", white.y);
            intent.SetData("daac_option", (int)GamutMapDataOption.Option0);
            return intent;
        }

        /// <summary>
        /// Starts, in the background, the job of the running workflow: a colour error estimation,
        /// or a gamut mapping to sRGB, P3 or the panel's own primaries.
        /// </summary>
        public void RunCalibration()
        {
            string action = "RUN_CALIBRATION_WIDE_GAMUT_MAPPING_MODE_5";
            string name = "sRGB Gamut Mapping";
            switch (AppContext.Get().Workflow)
            {
                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    action = "RUN_COLOR_ERROR_ESTIMATION";
                    name = COLOR_ERROR_ESTIMATION;
                    break;
                case "WORKFLOW_P3_GAMUT_MAPPING":
                    CustomGamutVM.Get().SetTargetGamut("P3");
                    name = "P3 Gamut Mapping";
                    break;
                case "WORKFLOW_GAMUT_MAPPING_CUSTOM":
                    CustomGamutVM.Get().SetTargetGamut("Custom");
                    name = "Custom Gamut Mapping";
                    break;
                default:
                    CustomGamutVM.Get().SetTargetGamut("sRGB");
                    break;
            }
            Intent job = NewCalibration(action, name);
            Thread run = new Thread(() => Run(job));
            run.IsBackground = true;
            run.Start();
        }

        /// <summary>
        /// Runs a job on the selected display with the connected probe and loads its outcome.
        /// </summary>
        public CalibrationResult Run(Intent job)
        {
            FCDevice dev = DeviceService.Get().SelectedDevice;
            IMeasuringProbe probe = ProbeService.Get().MeasuringProbe;
            bool mapping = job.Action != "RUN_COLOR_ERROR_ESTIMATION";
            string name = mapping ? job.GetData("name", job.Action) : COLOR_ERROR_ESTIMATION;
            if (dev == null || probe == null)
            {
                LOG.Error("Gamut Mapping", name + ": a display and a probe must be connected");
                Notification.Send("CALIBRATION_FAIL");
                return CalibrationResult.Failed_MeasuringProbe_null;
            }

            Notification.Send("CALIBRATION_START");
            uint displayId = dev.SelectedDisplayID;
            int bitDepth = job.GetData("bit_depth", 8);
            RgbBitDepth depth = new RgbBitDepth(bitDepth, bitDepth, bitDepth);
            CalibMode mode = mapping ? job.GetData("calib_mode", CalibMode.WIDE_GAMUT_MAPPING_sRGB) : CalibMode.WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION;
            CommonCalibrationParams @params = new CommonCalibrationParams(probe, dev.MDP, (ushort)displayId, GC_ROUNDING.ROUND_10_BITS_TO_8_BITS,
                100, PANEL_RESPONSE_TIME, depth, depth, mode, name, AppContext.Get().GetItem("pixel_format", string.Empty), this,
                AppContext.GetWorkSpace(), dev.ApiDevice.GetESN().ToString());

            string sourceName = job.GetData("source_gamma", mPanelGamma[2]);
            UserPickGamma source = ToSourceGamma(sourceName);
            UserPickCalibPanelGamma panelGamma = ToPanelGamma(job.GetData("panel_gamma", mPanelGamma[2]));
            double customGamma = job.GetData("custom_gamma", 2.2f);
            bool generateLut = job.GetData("generate_lut", true);
            double x = job.GetData("x", 0.3127);
            double y = job.GetData("y", 0.329);
            UserPickDisplayTechnology technology = job.GetData("panel_type", PanelType.LCD) == PanelType.OLED ? UserPickDisplayTechnology.OLED : UserPickDisplayTechnology.LCD;
            IGC_DITHERCONFIG igcDither = new IGC_DITHERCONFIG(job.GetData("enable_igc_dither", false), (uint)job.GetData("igc_dither_strength", 0));
            ColorPattern pattern = new ColorPattern(job.GetData("coverage", 100) / 100.0, job.GetData("enable_opr", false),
                job.GetData("enable_opr", false) ? job.GetData("opr", 0.5f) : ColorPattern.OPR_OFF, new ColorRGB((ushort)bitDepth));
            UserPickDataAppendAndContstraintOption option = (UserPickDataAppendAndContstraintOption)job.GetData("daac_option", 0);
            ColorPatchSet patchSet = (ColorPatchSet)Enum.Parse(typeof(ColorPatchSet), job.GetData("patch_set", ColorPatchSet.COLOR_PATCH_SET_24.ToString()));

            ICalibrationSequence sequence;
            if (mapping)
            {
                sequence = new CalibrationSequence_GAMUT_MAPPING(@params, patchSet, ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED, source, null, sourceName,
                    panelGamma, true, false, x, y, GM_NODES_PER_CHANNEL._9x9x9, option, customGamma, generateLut, job.GetData("preserve_pgc", false),
                    technology, null, igcDither, Data_Reuse_Options.NONE, pattern, null, null);
            }
            else
            {
                sequence = new CalibrationSequence_WIDE_GAMUT_MAPPING(@params, patchSet, source, null, sourceName, panelGamma, true, false, x, y,
                    customGamma, generateLut, technology, null, igcDither);
            }

            List<uint> displayIds = new List<uint> { displayId };
            CalibrationResult result;
            dev.ApiDevice.EngageForCalibration(displayIds);
            try
            {
                result = sequence.Run();
            }
            catch (Exception ex)
            {
                LOG.Trace("Gamut Mapping", ex);
                result = CalibrationResult.Failed_Run_error;
            }
            finally
            {
                dev.ApiDevice.DisengageFromCalibration(displayIds);
            }

            if (result == CalibrationResult.OK)
            {
                string correction = LoadResults(@params.displayFolder, mapping, (int)option, mode, x, y, source, bitDepth);
                if (mapping)
                {
                    GenerateReport(@params.displayFolder, name, CustomGamutVM.Get().TargetGamut);
                    if (correction != null)
                    {
                        CorrectionVM.Get().Apply(correction, true);
                    }
                }
                LOG.Info("Gamut Mapping", name + " done");
                Notification.Send("CALIBRATION_END");
            }
            else
            {
                LOG.Error("Gamut Mapping", name + " failed: " + result);
                Notification.Send("CALIBRATION_FAIL");
            }
            return result;
        }

        /// <summary>
        /// Reads the pages of a run: the native colour error (the colour error estimation's page or
        /// a gamut mapping's Gamut_Mapping.html) and, for a gamut mapping, each data
        /// option's predicted colour error, their DE2000 computed again from the colours they list
        /// against the target (the panel's own primaries for a custom gamut). Returns the
        /// correction the chosen option was saved as.
        /// </summary>
        public string LoadResults(string displayFolder, bool mapping, int option, CalibMode mode, double x, double y, UserPickGamma source, int bitDepth)
        {
            string correction = null;
            string native = mapping ? displayFolder + "\\Gamut_Mapping.html" : Helpers.Action_GetCalibModeHtmlFile(displayFolder, COLOR_ERROR_ESTIMATION);
            string page = File.Exists(native) ? File.ReadAllText(native) : string.Empty;
            ColorData_xy white = ReadWhite(page, x, y);
            Gamut gamut = Gamut.SRGB;
            ColorData_xy[] primaries = null;
            switch (mode)
            {
                case CalibMode.WIDE_GAMUT_MAPPING_P3:
                    gamut = Gamut.DCI_P3;
                    break;
                case CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
                    gamut = Gamut.CUSTOM;
                    primaries = ReadPrimaries(page);
                    break;
            }

            NativeReportFile = native;
            NativeGamut = ReadColorError(page, (mapping ? "Native" : "Color Error") + " DE2000", gamut, white, source, bitDepth, primaries);
            for (int i = 0; i < mResults.Length; i++)
            {
                mResults[i] = null;
                string file = displayFolder + "\\ColourCorrection\\GM_MODE_5\\Option" + i + "\\Gamut_Mapping.html";
                if (mapping && File.Exists(file))
                {
                    string text = File.ReadAllText(file);
                    mResults[i] = ReadColorError(text, "Option " + i + " DE2000", gamut, white, source, bitDepth, primaries);
                    if (i == option)
                    {
                        Match type = Regex.Match(text, "Correction Type:\\s*([^<]*)");
                        correction = type.Success ? type.Groups[1].Value.Trim() : null;
                    }
                }
            }
            OnPropertyChanged("Gamut");
            return correction;
        }

        /// <summary>
        /// The gamut mapping report of the display folder (the report builder's gamut mapping
        /// template), opened from the report page.
        /// </summary>
        private void GenerateReport(string displayFolder, string title, string gamut)
        {
            string folder = displayFolder + "\\Reports";
            Directory.CreateDirectory(folder);
            HtmlReport report = new HtmlReport();
            report.TemplateIndex = 1;
            report.SetFileTag("table_title", title);
            report.SetFileTag("calibration_tag", Helpers.Action_GetGamutMapOptionPageName(gamut));
            string file = report.Generate(displayFolder, folder + "\\Report_GamutMap_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".html", string.Empty);
            if (report.Reports.Count > 0)
            {
                ReportVM.Get().FileName = file;
            }
        }

        private static GamutMapResult ReadColorError(string page, string name, Gamut gamut, ColorData_xy white, UserPickGamma source, int bitDepth, ColorData_xy[] primaries)
        {
            List<ColorMeasurement_RGBXYZ> colors = new List<ColorMeasurement_RGBXYZ>();
            foreach (Match row in Regex.Matches(page, ">(\\d+),(\\d+),(\\d+),([-0-9.]+),([-0-9.]+),([-0-9.]+)<br"))
            {
                colors.Add(new ColorMeasurement_RGBXYZ(double.Parse(row.Groups[4].Value), double.Parse(row.Groups[5].Value), double.Parse(row.Groups[6].Value),
                    uint.Parse(row.Groups[1].Value), uint.Parse(row.Groups[2].Value), uint.Parse(row.Groups[3].Value)));
            }
            if (colors.Count == 0)
            {
                return null;
            }
            ColorErrorComputationResult errors = ColorUtils.ComputeColorErrors(colors.ToArray(), gamut, white, source, bitDepth, primaries);
            return (errors == null) ? null : new GamutMapResult(name, errors);
        }

        private static ColorData_xy ReadWhite(string page, double x, double y)
        {
            Match wp = Regex.Match(page, "Target WP x:\\s*([-0-9.]+), Target WP y:\\s*([-0-9.]+)");
            return wp.Success ? new ColorData_xy(double.Parse(wp.Groups[1].Value), double.Parse(wp.Groups[2].Value)) : new ColorData_xy(x, y);
        }

        private static ColorData_xy[] ReadPrimaries(string page)
        {
            string[] names = { "Red", "Green", "Blue" };
            ColorData_xy[] primaries = new ColorData_xy[3];
            for (int c = 0; c < 3; c++)
            {
                Match xy = Regex.Match(page, names[c] + " Primary \\(x,y\\):\\s*([-0-9.]+), ([-0-9.]+)");
                if (!xy.Success)
                {
                    return null;
                }
                primaries[c] = new ColorData_xy(double.Parse(xy.Groups[1].Value), double.Parse(xy.Groups[2].Value));
            }
            return primaries;
        }

        private static UserPickGamma ToSourceGamma(string name)
        {
            switch (name)
            {
                case "Linear":
                    return UserPickGamma.USER_PICK_GAMMA_LINEAR;
                case "HDTV REC709":
                    return UserPickGamma.USER_PICK_GAMMA_REC_709;
                case "PC / Internet (sRGB)":
                    return UserPickGamma.USER_PICK_GAMMA_PC_INTERNET;
                default:
                    return UserPickGamma.USER_PICK_GAMMA_2P2;
            }
        }

        internal static UserPickCalibPanelGamma ToPanelGamma(string name)
        {
            switch (name)
            {
                case "Native":
                    return UserPickCalibPanelGamma.NONE;
                case "HDTV REC709":
                    return UserPickCalibPanelGamma.HDTV_REC709;
                case "PC / Internet (sRGB)":
                    return UserPickCalibPanelGamma.PC_INTERNET_SRGB;
                case "Gamma Correction":
                    return UserPickCalibPanelGamma.CUSTOM;
                default:
                    return UserPickCalibPanelGamma.SDTV_REC601;
            }
        }

        #region IObserverOfCalibrationRun
        public void CalibrationStatusOutput(string userStrStatus)
        {
            LOG.Info("Gamut Mapping", userStrStatus);
        }

        public void CalibrationMeasured(uint r, uint g, uint b, double x, double y, double z)
        {
            LOG.Debug("Gamut Mapping", string.Format("{0},{1},{2}: {3:F3}, {4:F3}, {5:F3}", r, g, b, x, y, z));
        }

        public void CalibrationMeasured(RGBXYZ measurement)
        {
            CalibrationMeasured(measurement.R, measurement.G, measurement.B, measurement.X, measurement.Y, measurement.Z);
        }

        public void CalibrationStepStarted(string userStrStepName)
        {
            LOG.Info("Gamut Mapping", userStrStepName + " started");
        }

        public void CalibrationStepEnded(string userStrStepEndStatus)
        {
            LOG.Debug("Gamut Mapping", "Step: " + userStrStepEndStatus);
        }

        public void CalibrationRunEnded(string userStrRunEndStatus)
        {
            LOG.Info("Gamut Mapping", "Run: " + userStrRunEndStatus);
        }
        #endregion
    }
}
