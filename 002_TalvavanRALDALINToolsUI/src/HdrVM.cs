/*
 * Drives the HDR calibration page as one shared instance: it holds the user's HDR settings, a
 * tone-map LUT that the loops read as 17 entries, and the PQ and HLG gamut results.
 * NewCalibration, Apply, RunToneMap, ApplyBlob and MeasureTMLUT pack these settings into intents
 * under string keys, and Run later reads the same keys back with defaults while driving the
 * matching core calibration sequence. On success, Run writes the results back through
 * LoadDefaultToneMap, SetOutCode, SetAchieved and TakeValidationResults. A validation run then
 * saves the tone map to the workspace XML file and fills embedded HTML templates to write the
 * report files. P3Gamut points at whichever gamut is current, and LUT must be set before any of
 * the LUT methods run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /**
     * The ViewModel used to control HDR UI page.
     *
     * @date 2/9/2019
     */
    internal class HdrVM : PropertyNotifier
    {
        /// <summary>
        /// The single shared instance, which Get creates on its first call.
        /// </summary>
        private static HdrVM sInstance = null;

        /// <summary>
        /// Private, so Get is the only way to obtain an instance; construction pulls the other view
        /// models in through Initialize.
        /// </summary>
        private HdrVM()
        {
            Initialize();
        }
        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call,
        /// so all callers share one set of settings and results.
        /// </summary>
        static public HdrVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new HdrVM();
            }
            return sInstance;
        }
        /// <summary>
        /// Passed to the intents as "use_native_gamut"; ValidateNative also reads it, alongside the
        /// white point and panel gamma.
        /// </summary>
        public bool UseNativeGamut { get; set; } = false;
        /// <summary>
        /// HDR mapping mode, starting at 1. Run maps it onto CalibMode by offset from
        /// WIDE_GAMUT_MAPPING_HDR_MODE_1, and BuildHdrString and ApplyHDR use it in the correction
        /// name.
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// Sent as "daac_option"; Run casts it to UserPickDataAppendAndContstraintOption.
        /// </summary>
        public int DataOption { get; set; }
        /// <summary>
        /// Chooses only the UHDA report title: 0 gives HDR_UHDA, 1 gives HDR_Custom, and any other
        /// value gives HDR.
        /// </summary>
        public int TMMode { get; set; }
        /// <summary>
        /// Per-channel weights, each starting at 1, that Run hands to the sequences as an array
        /// ordered R, G, B, W.
        /// </summary>
        public int WeighR { get; set; }
        public int WeighG { get; set; }
        public int WeighB { get; set; }
        public int WeighW { get; set; }
        /// <summary>
        /// Only colours the visual-test cell of the UHDA report, green PASS or red FAIL.
        /// </summary>
        public bool VisualTestPassed { get; set; }

        /// <summary>
        /// Chooses between the HLG and PQ paths; SwitchToHLG sets it together with the current
        /// gamut.
        /// </summary>
        public bool HLGMode { get; set; }

        /// <summary>
        /// Sent as "nominal_display" and starts at 1500; Run falls back to this property when the
        /// intent lacks the key.
        /// </summary>
        public double NominalDisplay { get; set; }

        /// <summary>
        /// Together with EnableAmazonValidation, decides whether RunToneMap queues a validation run
        /// and which reports UpdateReport writes.
        /// </summary>
        public bool EnableUHDAValidation { get; set; }
        public bool EnableAmazonValidation { get; set; }

        /// <summary>
        /// Sent as "reuse" by NewCalibration; Run itself always passes Data_Reuse_Options.NONE to
        /// the sequences.
        /// </summary>
        public bool ReuseCalibration { get; set; }

        /// <summary>
        /// Entry 0 is the starting value of HDRPatchSet. The chosen string is sent unchanged as
        /// "patch_set" to the pre-calibration sequence.
        /// </summary>
        protected string[] mHDRPatchSetList = new[] { "Default HDR Internal Set", "External Set From File" };
        public string HDRPatchSet { get; set; }
        public string[] HDRPatchSetOptions { get { return mHDRPatchSetList; } }

        /// <summary>
        /// Reports keyed by title. UpdateReport clears and refills it, and each item keeps the
        /// dark-themed HTML text and the path of the light-themed file.
        /// </summary>
        public NamedList<HDRReportItem> ReportList;
        public bool ReportExists { get { return ReportList.Keys.Count > 0; } }

        /// <summary>
        /// Maps template placeholder names to values. TakeValidationResults fills it and
        /// GenerateAmazonReport substitutes each key as {{key}}; values "pass" and "fail" become
        /// coloured cells. Entries are not cleared between runs.
        /// </summary>
        public NamedList<string> AmazonReportContext = new NamedList<string>();

        /*
         * Data storage
         ************************************************************************/
        public HDRLutNode[] LUT { get; set; }
        /// <summary>
        /// Measured and tuned tone-map data, plus the validation figures the UHDA report reads:
        /// peak white, tolerance, coverage and grey-track tables.
        /// </summary>
        public HDRToneMapResult ToneMap { get; set; }

        /// <summary>
        /// Alias for the current gamut, PQGamut at start. SetDefaultLUT(int, ...), ResetLUT,
        /// ApplyBlob and MeasureTMLUT all read or write through it, so the last SwitchToHLG decides
        /// which gamut they touch.
        /// </summary>
        public GamutMapResult P3Gamut { get; set; }
        public GamutMapResult PQGamut { get; set; }
        public GamutMapResult HLGGamut { get; set; }

        /// <summary>
        /// Cached view-model and context instances, fetched once in Initialize.
        /// </summary>
        private FCContext mContext = null;
        private AppContext mCtx = null;
        private ReportVM mReport = null;
        private WhitePointVM mWhiteVM = null;
        private GamutMapVM mGM5VM = null;


        /*
         * The list of gamma corrections
         ************************************************************************/
        protected string[] mCorrectionListMode1 = { "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)" };
        /// <summary>
        /// Mode 2 and mode 3 lists add "Gamma Correction", the panel gamma that ValidateNative
        /// rejects in one combination.
        /// </summary>
        protected string[] mCorrectionListMode2 = { "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)", "Gamma Correction" };
        protected string[] mCorrectionListMode3 = { "HDTV REC709", "PC / Internet (sRGB)", "SDTV REC601 (Gamma 2.2)", "Gamma Correction" };
        public string[] HDRPanelGammaList1 { get { return mCorrectionListMode1; } }
        public string[] HDRPanelGammaList2 { get { return mCorrectionListMode2; } }
        public string[] HDRPanelGammaList3 { get { return mCorrectionListMode3; } }

        /// <summary>
        /// Sets every setting's starting value and links to the other shared view models. P3Gamut
        /// is assigned after PQGamut exists so that it aliases the PQ result.
        /// </summary>
        private void Initialize()
        {
            HLGMode = false;
            mContext = FCContext.Get();
            mCtx = AppContext.Get();

            mReport = ReportVM.Get();
            mWhiteVM = WhitePointVM.Get();
            mGM5VM = GamutMapVM.Get();

            // PQGamut and HLGGamut are separate objects; assigning P3Gamut copies only the
            // reference, so later writes through P3Gamut land in PQGamut until a switch.
            ToneMap = new HDRToneMapResult();
            PQGamut = new GamutMapResult();
            HLGGamut = new GamutMapResult();
            P3Gamut = PQGamut;
            Mode = 1;
            WeighB = WeighW = WeighG = WeighR = 1;
            TMMode = 0;
            EnableUHDAValidation = true;
            EnableAmazonValidation = false;
            ReuseCalibration = false;

            ReportList = new NamedList<HDRReportItem>();

            VisualTestPassed = true;
            NominalDisplay = 1500;

            HDRPatchSet = mHDRPatchSetList[0];
        }

        /// <summary>
        /// The target gamut and source colour space are set to P3 before GamutMapVM builds the base
        /// intent. Every key added here is later read back in Run, which supplies its own default
        /// when a key is absent.
        /// </summary>
        private Intent NewCalibration(string action, string name)
        {
            CustomGamutVM cgVM = CustomGamutVM.Get();
            cgVM.SetTargetGamut("P3");

            PipeConfigVM pipeVM = PipeConfigVM.Get();
            pipeVM.SourcePipe.ColorSpace = PipeColorSpace.P3;
            // The pipe's gamma settings supply custom_gamma, generate_lut and preserve_pgc below.
            GammaConfig gamma = pipeVM.Gamma;

            Intent intent = mGM5VM.NewCalibration(action, name);
            intent.SetData("hdr_mode", Mode);
            intent.SetData("daac_option", DataOption);
            intent.SetData("patch_set", HDRPatchSet);
            intent.SetData("use_native_gamut", UseNativeGamut);
            intent.SetData("weight_r", WeighR);
            intent.SetData("weight_g", WeighG);
            intent.SetData("weight_b", WeighB);
            intent.SetData("weight_w", WeighW);
            intent.SetData("hdr_hlg", HLGMode);
            intent.SetData("nominal_display", NominalDisplay);
            intent.SetData("custom_gamma", gamma.CustomGamma);
            intent.SetData("generate_lut", gamma.GenerateLut);
            intent.SetData("preserve_pgc", gamma.PreservePGC);
            intent.SetData("reuse", ReuseCalibration);

            return intent;
        }
        /// <summary>
        /// Queues the pre-calibration as a settings job rather than running it now. The earlier job
        /// under the same action is removed first, so repeated Apply calls keep one such job.
        /// </summary>
        public void Apply()
        {
            string action = "RUN_CALIBRATION_HDR_PRE_CALI";
            SettingsVM vm = SettingsVM.Get();
            vm.RemoveJob(action);

            string name = "P3/D65 Gamut Mapping and Validation";
            Intent intent = NewCalibration(action, name);
            vm.AddJob(name, intent);
        }
        public bool LoadP3GamutData()
        {
            return true;
        }
        /// <summary>
        /// Builds the correction name used as the XML key; for example mode 2 and option 1 give
        /// "HDR Gamut Mapping Mode 2 Option 1", the same text ApplyHDR builds.
        /// </summary>
        public string BuildHdrString(int mode, int option)
        {
            string result = string.Empty;

            result = "HDR Gamut Mapping Mode " + mode.ToString() + " Option " + option.ToString();
            return result;
        }
        /// <summary>
        /// Runs the tone-map intent at once, then, if either validation is enabled, a validation
        /// intent that reuses the same two-column LUT of InY and TargetY. Both lists come from LUT,
        /// so it must be filled first.
        /// </summary>
        public void RunToneMap()
        {
            double[,] lut = GenerateLut(2);
            double[] error_list = GetTargetError();

            String action = "RUN_CALIBRATION_HDR_TONE_MAP";
            // Sent before either intent runs; Run sends its own start, end and fail notices for
            // each intent.
            Notification.Send("BATCH_RUN_START");

            String name = "HDR Tone Map";
            Intent intent = NewCalibration(action, name);
            intent.SetData("hdr_tm_lut", lut);
            intent.SetData("hdr_tm_err", error_list);
            intent.Run();

            // Validation runs when either flag is set, and the flags are passed on so the sequence
            // performs only the checked kinds.
            bool enable_validation = EnableUHDAValidation || EnableAmazonValidation;
            if (enable_validation == true)
            {
                action = "RUN_CALIBRATION_HDR_VALIDATION";
                name = "HDR Validation";
                intent = NewCalibration(action, name);

                intent.SetData("hdr_tm_lut", lut);
                intent.SetData("run_uhda_val", EnableUHDAValidation);
                intent.SetData("run_amazon_val", EnableAmazonValidation);
                intent.Run();
            }
        }
        /// <summary>
        /// Returns false only when all three hold: the native white point is selected, the native
        /// gamut is used, and the panel gamma is "Gamma Correction". Any other combination passes.
        /// </summary>
        public bool ValidateNative()
        {
            PipeConfigVM vm = PipeConfigVM.Get();
            string panelGamma = vm.Gamma.PanelGamma;
            if (mWhiteVM.TargetWhiteSelection == TargetWhiteOption.UseNativeWP && UseNativeGamut == true && panelGamma == "Gamma Correction")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the code LUT of InCode and TuneCode, plus the current gamut's target range ordered
        /// max then min. The intent is built directly, not through NewCalibration, so it carries
        /// only these keys.
        /// </summary>
        public void ApplyBlob()
        {
            int[,] lut = GenerateCodeLut(2);
            double[] target_luminance = new Double[2];
            target_luminance[0] = P3Gamut.TargetLuminMax;
            target_luminance[1] = P3Gamut.TargetLuminMin;

            String action = "APPLY_HDR_BLOB";
            Intent intent = new Intent(action);
            intent.SetData("hdr_mode", Mode);
            intent.SetData("daac_option", DataOption);
            intent.SetData("hdr_tm_lut", lut);
            intent.SetData("target_display", target_luminance);

            intent.SetData("hdr_hlg", HLGMode);
            intent.SetData("nominal_display", NominalDisplay);
            intent.Run();
        }

        /// <summary>
        /// Asks Run to measure the display under the given code LUT. Run takes the target range
        /// from "target_display" and falls back to P3Gamut only when that key is missing.
        /// </summary>
        public void MeasureTMLUT()
        {
            int[,] lut = GenerateCodeLut(2);
            double[] target_luminance = new Double[2];
            target_luminance[0] = P3Gamut.TargetLuminMax;
            target_luminance[1] = P3Gamut.TargetLuminMin;

            String action = "RUN_MEASUREMENT_HDR_TMLUT";
            Intent intent = new Intent(action);
            intent.SetData("hdr_mode", Mode);
            intent.SetData("hdr_code_lut", lut);
            intent.SetData("target_display", target_luminance);
            intent.Run();
        }

        public void ClearReport()
        {
            ReportList.Clear();
        }
        /// <summary>
        /// Ensures the Reports folder exists under the device data folder, returning after logging
        /// if that fails. It then rebuilds ReportList from scratch with one item per enabled
        /// validation and notifies "Report".
        /// </summary>
        public void UpdateReport()
        {
            DeviceService ds = DeviceService.Get();
            string folder = ds.GetDataFolder();
            folder += "\\Reports\\";
            try
            {
                if (Directory.Exists(folder) == false)
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("HDR VM", ex);
                LOG.Error("HDR Report", "Unable to write to folder <" + folder + ">");
                return;
            }

            // Cleared only after the folder check succeeds, so a folder failure leaves the
            // previous reports listed.
            ClearReport();

            HDRReportItem report = null;
            if (EnableUHDAValidation == true)
            {
                report = GenerateUHDAReport(folder);
                ReportList.Add(report.Title, report);
            }

            if (EnableAmazonValidation == true)
            {
                report = GenerateAmazonReport(folder);
                ReportList.Add(report.Title, report);
            }
            Update("Report");
        }
        /// <summary>
        /// Copies the three values into a new item; no method here calls it.
        /// </summary>
        private HDRReportItem NewReportItem(string title, string file, string text)
        {
            HDRReportItem item = new HDRReportItem();
            item.Title = title;
            item.ReportFile = file;
            item.ReportText = text;
            return item;
        }

        /// <summary>
        /// Makes the chosen gamut current and resets LUT from its defaults.
        /// SetDefaultLUT(GamutMapResult) also raises the "Gamut" change.
        /// </summary>
        public void SwitchToHLG(bool hlgmode)
        {
            HLGMode = hlgmode;
            GamutMapResult target = hlgmode ? HLGGamut : PQGamut;
            SetDefaultLUT(target);
        }
        /// <summary>
        /// Fills the UHDA HTML template from ToneMap and the device name. It writes the light theme
        /// to an html file in the given folder and keeps the dark theme as the item's text. Each
        /// measured cell is coloured green or red against its reference column.
        /// </summary>
        private HDRReportItem GenerateUHDAReport(string folder)
        {
            //construct the html report
            string uhda_template = GetTemplate("uhda");
            StringBuilder uhda_builder = new StringBuilder(uhda_template);

            DateTime now = DateTime.Now;
            // The same timestamp is used in the page and in the file name, so both agree.
            string dt = now.ToString("yyyy-MM-dd HH:mm:ss");

            DeviceService ds = DeviceService.Get();
            DeviceDescriptor device = ds.GetDeviceDescriptor();

            string device_name = string.Empty;
            double measured = 0.0;
            double reference = 0.0;
            string key = string.Empty;
            string result = string.Empty;
            if (device != null)
            {
                device_name = device.Name;
            }

            string title = string.Empty;
            switch (TMMode)
            {
                case 0:
                    title = "HDR_UHDA";
                    break;
                case 1:
                    title = "HDR_Custom";
                    break;
                default:
                    title = "HDR";
                    break;
            }

            uhda_builder.Replace("{{tm_mode}}", title);
            uhda_builder.Replace("{{device}}", device_name);
            uhda_builder.Replace("{{date_time}}", dt);
            //Peak White
            uhda_builder.Replace("{{pw_ref}}", ToneMap.PeakWhiteL_Ref.ToString("F0"));
            measured = ToneMap.PeakWhiteL_Measure;
            reference = ToneMap.PeakWhiteL_Ref;
            result = measured.ToString("F0");
            // Peak white passes when the measured value is at least the reference, for example
            // 1010 against 1000 gives a green cell.
            if (measured >= reference)
            {
                result = "<td class=\"greencell\">" + result + "</td>";
            }
            else
            {
                result = "<td class=\"redcell\">" + result + "</td>";
            }
            uhda_builder.Replace("{{pw_m}}", result);

            //Tolerance
            for (int rgb = 0; rgb < 3; rgb++)
            {
                // Placeholders are named {{tol_rn}} with rgb row r and column n. Column 4 is the
                // achieved distance and column 5 the target, as TakeValidationResults fills them.
                // Only column 4 is coloured, green when strictly below the target.
                for (int n = 0; n < 6; n++)
                {
                    key = "{{tol_" + rgb.ToString() + n.ToString() + "}}";
                    result = ToneMap.ToleranceRow[rgb, n].ToString("F4");
                    if (n == 4)
                    {
                        measured = ToneMap.ToleranceRow[rgb, n];
                        reference = ToneMap.ToleranceRow[rgb, 5];
                        if (measured < reference)
                        {
                            result = "<td class=\"greencell\">" + result + "</td>";
                        }
                        else
                        {
                            result = "<td class=\"redcell\">" + result + "</td>";
                        }
                    }
                    uhda_builder.Replace(key, result);
                }
            }
            //Coverage
            for (int rgb = 0; rgb < 3; rgb++)
            {
                for (int n = 0; n < 6; n++)
                {
                    key = "{{cov_" + rgb.ToString() + n.ToString() + "}}";
                    result = ToneMap.CoverageRow[rgb, n].ToString("F4");
                    uhda_builder.Replace(key, result);
                }
            }
            measured = ToneMap.CoveragePerctange;
            reference = ToneMap.CoverageRef;
            result = measured.ToString("F2") + "%";
            // Coverage passes at or above the reference percentage. The cell spans three rows, so
            // the template is expected to leave room for it.
            if (measured >= reference)
            {
                result = "<td rowspan=\"3\" class=\"greencell\">" + result + "</td>";
            }
            else
            {
                result = "<td rowspan=\"3\" class=\"redcell\">" + result + "</td>";
            }
            uhda_builder.Replace("{{cov_ach}}", result);
            uhda_builder.Replace("{{cov_ref}}", ToneMap.CoverageRef.ToString("F1"));

            key = "{{gray_track_row}}";
            string line = "<tr>";
            int value = 0;
            string fmt = "F4";
            // Gray Track
            for (int row = 0; row < 10; row++)
            {
                line = "<tr>";
                value = row + 1;
                line = line + "<td class=\"col1\">" + value.ToString() + "</td>";
                for (int col = 0; col < 10; col++)
                {
                    // Column layout per TakeValidationResults: 0–1 luminance (F3), 2 luminance
                    // error % and 7 its limit (F1), 3–6 u, v and their errors, 8–9 the u, v
                    // limits.
                    if (col < 2)
                    {
                        fmt = "F3";
                    }
                    else if (col == 2 || col == 7)
                    {
                        fmt = "F1";
                    }
                    else
                    {
                        fmt = "F4";
                    }

                    result = ToneMap.GrayTrack[row, col].ToString(fmt);
                    // The luminance error in column 2 is checked against the limit in column 7.
                    // For example, 1.2 against 3.0 gives green; equality gives red.
                    if (col == 2)
                    {
                        measured = ToneMap.GrayTrack[row, col];
                        reference = ToneMap.GrayTrack[row, 7];
                        if (measured < reference)
                        {
                            line = line + "<td class=\"greencell\">" + result + "</td>";
                        }
                        else
                        {
                            line = line + "<td class=\"redcell\">" + result + "</td>";
                        }
                    }
                    else if (col == 5 || col == 6)
                    {
                        measured = ToneMap.GrayTrack[row, col];
                        reference = ToneMap.GrayTrack[row, col + 3];
                        if (measured < reference)
                        {
                            line = line + "<td class=\"greencell\">" + result + "</td>";
                        }
                        else
                        {
                            line = line + "<td class=\"redcell\">" + result + "</td>";
                        }
                    }
                    else
                    {
                        line = line + "<td>" + result + "</td>";
                    }
                }
                line = line + "</tr>";
                if (row < 9)
                {
                    line = line + "{{gray_track_row}}";
                }
                uhda_builder.Replace(key, line);
            }
            if (VisualTestPassed == true)
            {
                result = "<td class=\"greencell\">PASS</td>";
            }
            else
            {
                result = "<td class=\"redcell\">FAIL</td>";
            }
            key = "{{visual_test}}";
            uhda_builder.Replace(key, result);

            string text = uhda_builder.ToString();
            // Two themed copies are made from one text: the dark one is kept for display, the
            // light one is written to disk.
            string dark_result = text.Replace("{{bg}}", "bg-dark");
            string light_result = text.Replace("{{bg}}", "bg-lite");

            string file = string.Empty;
            string tag = "HDR Report";
            HDRReportItem item = null;
            // A new item gets a timestamped file name: "Report_" + title, then "-", year, month
            // and day, a literal T, and hours, minutes and seconds. An existing item keeps its old
            // path, so its file is overwritten.
            if (ReportList.ContainsKey(tag) == false)
            {
                item = new HDRReportItem();
                item.Title = tag;
                string fmt2 = "-yyyy-MM-ddTHHmmss";
                string t = now.ToString(fmt2);
                file = folder + "Report_" + title + t + ".html";
            }
            else
            {
                item = ReportList[tag];
                file = item.ReportFile;
            }

            item.ReportFile = file;
            item.ReportText = dark_result;

            // FileMode.Create truncates any existing file; FileShare.Read lets other readers open
            // it while writing.
            FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Read);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(light_result);
            sw.Close();

            return item;
        }
        /// <summary>
        /// Fills the second validation's template from device, probe, target white point and every
        /// AmazonReportContext entry. Like the UHDA report, it writes the light theme to disk and
        /// keeps the dark theme in the item.
        /// </summary>
        private HDRReportItem GenerateAmazonReport(string folder)
        {
            //construct the html report
            string amz_template = GetTemplate("amazon");
            StringBuilder amz_builder = new StringBuilder(amz_template);

            DateTime now = DateTime.Now;
            string dt = now.ToString("yyyy-MM-dd HH:mm:ss");

            DeviceService ds = DeviceService.Get();
            DeviceDescriptor device = ds.GetDeviceDescriptor();

            string device_name = string.Empty;
            ProbeVM probeVM = ProbeVM.Get();
            // CurrentProbe must be non-null here; only the device name has a null fallback.
            string probe = probeVM.CurrentProbe.Name;
            SettingsVM svm = SettingsVM.Get();
            string tag_wp = svm.GetItem("Target White Point");
            string tag = string.Empty;
            string result = string.Empty;
            if (device != null)
            {
                device_name = device.Name;
            }

            string title = "QDCM HDR Validation (Amazon) Report";
            amz_builder.Replace("{{title}}", title);
            amz_builder.Replace("{{device}}", device_name);
            amz_builder.Replace("{{date_time}}", dt);
            amz_builder.Replace("{{probe}}", probe);
            amz_builder.Replace("{{target_white_point}}", tag_wp);

            // Any key with no matching placeholder is a no-op. Keys whose value is exactly "pass"
            // or "fail" become coloured cells, and all other values are inserted as raw HTML or
            // text.
            foreach (string key in AmazonReportContext.Keys)
            {
                result = AmazonReportContext[key];
                tag = "{{" + key + "}}";
                if (result == "pass" || result == "fail")
                {
                    string txt = string.Empty;
                    if (result == "pass")
                    {
                        txt = "<td class=\"greencell\">PASS</td>";
                    }
                    else
                    {
                        txt = "<td class=\"redcell\">FAIL</td>";
                    }
                    amz_builder.Replace(tag, txt);
                }
                else
                {
                    amz_builder.Replace(tag, result);
                }
            }

            string text = amz_builder.ToString();
            string dark_result = text.Replace("{{bg}}", "bg-dark");
            string light_result = text.Replace("{{bg}}", "bg-lite");

            string item_title = "Amazon HDR Report";
            string item_file = string.Empty;
            HDRReportItem item = null;
            // A new item takes the long report title and a file named with a compact
            // yyyyMMdd-HHmmss stamp.
            if (ReportList.ContainsKey(item_title) == false)
            {
                item = new HDRReportItem();
                item.Title = title;
                string fmt2 = "yyyyMMdd-HHmmss";
                string t = now.ToString(fmt2);
                item_file = folder + "QDCM_HDR_Amazon_Report_" + t + ".html";
            }
            else
            {
                item = ReportList[title];
                item_file = item.ReportFile;
            }

            item.ReportFile = item_file;
            item.ReportText = dark_result;

            FileStream fs = new FileStream(item_file, FileMode.Create, FileAccess.Write, FileShare.Read);
            StreamWriter sw = new StreamWriter(fs);
            sw.Write(light_result);
            sw.Close();

            return item;
        }

        /// <summary>
        /// Builds a 17-row table from LUT. Mode 2 gives InY and TargetY, as sent to the tone-map
        /// and validation runs. Mode 3 adds ToneMap's OutY and TuneY. Any other mode returns null.
        /// </summary>
        public double[,] GenerateLut(int mode = 3)
        {
            double[,] result = null;

            HDRLutNode[] lut = LUT;
            switch (mode)
            {
                case 2:
                    result = new double[17, 2];
                    for (int i = 0; i < 17; i++)
                    {
                        result[i, 0] = lut[i].InY;
                        result[i, 1] = lut[i].TargetY;
                    }
                    break;
                case 3:
                    result = new double[17, 3];
                    for (int i = 0; i < 17; i++)
                    {
                        result[i, 0] = lut[i].InY;
                        result[i, 1] = ToneMap.OutY[i];
                        result[i, 2] = ToneMap.TuneY[i];
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Integer counterpart of GenerateLut: with cnt 2 the columns are InCode and TuneCode, and
        /// any other cnt gives InCode, OutCode and TuneCode. It returns null when LUT is unset.
        /// </summary>
        public int[,] GenerateCodeLut(int cnt = 3)
        {
            int[,] result = new int[17, cnt];

            HDRLutNode[] lut = LUT;
            if (LUT == null) return null;
            if (cnt == 2)
            {
                for (int i = 0; i < 17; ++i)
                {
                    result[i, 0] = lut[i].InCode;
                    result[i, 1] = ToneMap.TuneCode[i];
                }
            }
            else
            {
                for (int i = 0; i < 17; ++i)
                {
                    result[i, 0] = lut[i].InCode;
                    result[i, 1] = ToneMap.OutCode[i];
                    result[i, 2] = ToneMap.TuneCode[i];
                }
            }


            return result;
        }

        /// <summary>
        /// Keeps ToneMap and the LUT node in step for one entry; Run calls it with each optimised
        /// out code.
        /// </summary>
        public void SetOutCode(int idx, int code)
        {
            ToneMap.SetOutCode(idx, code);
            LUT[idx].OutCode = code;
        }
        /// <summary>
        /// Same pairing as SetOutCode but through ToneMap.AdjustCode; ResetLUT and AdjustOutOffset
        /// both go through here.
        /// </summary>
        public void AdjustOutCode(int idx, int code)
        {
            ToneMap.AdjustCode(idx, code);
            LUT[idx].OutCode = code;
        }
        /// <summary>
        /// Offsets from ToneMap's current code, for example OutCode 512 with offset -4 stores 508
        /// in both places.
        /// </summary>
        public void AdjustOutOffset(int idx, int offset)
        {
            int code = ToneMap.OutCode[idx] + offset;
            AdjustOutCode(idx, code);
        }
        /// <summary>
        /// Records a measured luminance and its error on both ToneMap and the LUT node.
        /// </summary>
        public void SetAchieved(int idx, double y, double error)
        {
            ToneMap.SetAchieved(idx, y, error);
            LUT[idx].SetAchieved(y, error, -1);
        }
        /// <summary>
        /// Writes one default entry into the current gamut and sets the LUT node's input code,
        /// input luminance and target luminance.
        /// </summary>
        public void SetDefaultLUT(int idx, int incode, double inY, int outcode, double outY)
        {
            P3Gamut.SetDefaultLUT(idx, incode, inY, outcode, outY);
            LUT[idx].SetInCode(incode, inY);
            LUT[idx].SetTarget(outY, -1);
        }
        public void SetDefaultLUT(GamutMapResult gamut)
        {
            // From here on P3Gamut is the passed object, so SetDefaultLUT(idx, ...) writes
            // into whichever gamut (PQ or HLG) was chosen last.
            P3Gamut = gamut;
            ResetLUT();
            Update("Gamut");
        }
        /// <summary>
        /// Rebuilds every LUT node from the current gamut's defaults: row 0 of the default tables
        /// gives input code and Y, row 1 gives target Y, with the gamut's default error. The out
        /// code is re-applied from ToneMap so the node matches it. LUT needs at least Lut_Size
        /// entries.
        /// </summary>
        public void ResetLUT()
        {
            GamutMapResult gamut = P3Gamut;
            for (int i = 0; i < gamut.Lut_Size; i++)
            {
                int inCode = gamut.DefaultLutCode[0, i]; //input code
                int outCode = ToneMap.OutCode[i];

                double inY = gamut.DefaultLutY[0, i];//input Y
                double outY = gamut.DefaultLutY[1, i];//out Y
                LUT[i].SetInCode(inCode, inY);
                LUT[i].SetTarget(outY, gamut.DefaultDE[i]);

                AdjustOutCode(i, outCode);
            }
        }
        /// <summary>
        /// Collects each of the 17 LUT target errors in order; RunToneMap sends them as
        /// "hdr_tm_err".
        /// </summary>
        public double[] GetTargetError()
        {
            double[] error_list = new double[17];
            HDRLutNode[] lut = LUT;
            for (int i = 0; i < 17; ++i)
            {
                error_list[i] = lut[i].TargetError;
            }
            return error_list;
        }

        /// <summary>
        /// Copies the LUT's target errors into both gamuts' defaults, so a later switch between PQ
        /// and HLG keeps them.
        /// </summary>
        public void SetDefaultDE()
        {
            HDRLutNode[] lut = LUT;
            for (int i = 0; i < 17; i++)
            {
                PQGamut.SetDefaultDE(i, lut[i].TargetError, 1, 300);
                HLGGamut.SetDefaultDE(i, lut[i].TargetError, 1, 300);
            }
        }
        /// <summary>
        /// Sets one error on all 17 nodes, then stores it as the default of both gamuts.
        /// </summary>
        public void SetDefaultDE(double de)
        {
            HDRLutNode[] lut = LUT;
            for (int i = 0; i < 17; i++)
            {
                lut[i].TargetError = de;
            }
            SetDefaultDE();
        }

        /// <summary>
        /// Changes only the LUT nodes; the gamuts' defaults stay as they were, so ResetLUT brings
        /// the old values back.
        /// </summary>
        public void SetTargetDE(double de)
        {
            HDRLutNode[] lut = LUT;
            for (int i = 0; i < 17; i++)
            {
                lut[i].TargetError = de;
            }
        }

        /// <summary>
        /// Applies the correction named by mode and option, for example "HDR Gamut Mapping Mode 1
        /// Option 0", the same format SaveHdrData keys on.
        /// </summary>
        public void ApplyHDR(bool force = false)
        {
            CorrectionVM vm = CorrectionVM.Get();
            string action_key = "Mode " + Mode.ToString();
            string option_key = " Option " + DataOption.ToString();
            string correction = "HDR Gamut Mapping " + action_key + option_key;
            vm.Apply(correction, force);
        }

        /// <summary>
        /// Raises the change notice for the named property; "Report", "Gamut" and "ToneMap" are
        /// used here.
        /// </summary>
        public void Update(string item)
        {
            OnPropertyChanged(item);
        }

        #region HDR Runs
        /// <summary>
        /// Milliseconds the panel is given to show a pattern before it is measured.
        /// </summary>
        private const int PANEL_RESPONSE_TIME = 400;

        /// <summary>
        /// The four actions Run has a case for; any other action would reach Run's switch and leave
        /// the result as Failed_Run_error.
        /// </summary>
        private static readonly string[] sHdrRuns = { "RUN_CALIBRATION_HDR_PRE_CALI", "RUN_CALIBRATION_HDR_TONE_MAP", "RUN_CALIBRATION_HDR_VALIDATION", "RUN_MEASUREMENT_HDR_TMLUT" };

        /// <summary>
        /// The runs of the HDR intents, which the calibration block hands here.
        /// </summary>
        public static bool IsHdrRun(string action)
        {
            // Ordinal exact match, so case or spacing differences make the action not an HDR run.
            return Array.IndexOf(sHdrRuns, action) >= 0;
        }

        /// <summary>
        /// Runs an HDR job on the display with the connected probe through the core's sequence of
        /// its action and takes the outcome in: the pre-calibration's default tone maps (PQ and
        /// HLG gamut), the tone map's optimised out codes, the validation's peak white and
        /// achieved luminances (then the data saved and the reports written), a tuned tone map's
        /// measured luminances.
        /// </summary>
        public CalibrationResult Run(Intent job, FCDevice dev)
        {
            // Without a probe the job fails before the display is engaged, so nothing needs
            // releasing.
            IMeasuringProbe probe = ProbeService.Get().MeasuringProbe;
            string name = job.GetData("name", job.Action);
            if (probe == null)
            {
                job.PostError(name + ": no colour probe connected");
                return CalibrationResult.Failed_MeasuringProbe_null;
            }

            int bitDepth = job.GetData("bit_depth", 8);
            RgbBitDepth depth = new RgbBitDepth(bitDepth, bitDepth, bitDepth);
            // hdr_mode 1 gives MODE_1 and hdr_mode 3 gives the enum value two past it, so the HDR
            // mode values must sit in order after MODE_1.
            CalibMode mode = CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1 + (job.GetData("hdr_mode", 1) - 1);
            CommonCalibrationParams @params = new CommonCalibrationParams(probe, dev.MDP, (ushort)dev.SelectedDisplayID, GC_ROUNDING.ROUND_10_BITS_TO_8_BITS,
                100, PANEL_RESPONSE_TIME, depth, depth, mode, name, AppContext.Get().GetItem("pixel_format", string.Empty), null,
                AppContext.GetWorkSpace(), dev.ApiDevice.GetESN().ToString());

            // The HLG flag picks both the source gamma and the encoding: HLG with BT_2020,
            // otherwise SMPTE 2084 with HDR10.
            bool hlg = job.GetData("hdr_hlg", false);
            UserPickGamma source = hlg ? UserPickGamma.USER_PICK_GAMMA_HLG : UserPickGamma.USER_PICK_GAMMA_SMPTE_2084;
            HDRSourceEncoding encoding = hlg ? HDRSourceEncoding.BT_2020 : HDRSourceEncoding.HDR10;
            UserPickCalibPanelGamma panelGamma = GamutMapVM.ToPanelGamma(job.GetData("panel_gamma", string.Empty));
            bool nativeWP = mWhiteVM.TargetWhiteSelection == TargetWhiteOption.UseNativeWP;
            double x = job.GetData("x", 0.3127);
            double y = job.GetData("y", 0.329);
            UserPickDisplayTechnology technology = job.GetData("panel_type", PanelType.LCD) == PanelType.OLED ? UserPickDisplayTechnology.OLED : UserPickDisplayTechnology.LCD;
            IGC_DITHERCONFIG igcDither = new IGC_DITHERCONFIG(job.GetData("enable_igc_dither", false), (uint)job.GetData("igc_dither_strength", 0));
            // "coverage" is a percentage turned into a fraction, for example the default 100 gives
            // 1.0. The bit depth also sets the pattern's colour depth.
            ColorPattern pattern = new ColorPattern(job.GetData("coverage", 100) / 100.0, false, ColorPattern.OPR_OFF, new ColorRGB((ushort)bitDepth));
            UserPickDataAppendAndContstraintOption option = (UserPickDataAppendAndContstraintOption)job.GetData("daac_option", 0);
            int[] weights = { job.GetData("weight_r", 1), job.GetData("weight_g", 1), job.GetData("weight_b", 1), job.GetData("weight_w", 1) };
            // Only the TMLUT measurement reads this, and it falls back to the current gamut's
            // range when it is null.
            double[] target = job.GetData<double[]>("target_display", null);

            Notification.Send("CALIBRATION_START");
            List<uint> displayIds = new List<uint> { dev.SelectedDisplayID };
            // Starts as a failure, so an action with no case, or an exception, reports failure.
            CalibrationResult result = CalibrationResult.Failed_Run_error;
            // The display is engaged before the try, and the finally releases it whatever the
            // sequence does.
            dev.ApiDevice.EngageForCalibration(displayIds);
            try
            {
                switch (job.Action)
                {
                    case "RUN_CALIBRATION_HDR_PRE_CALI":
                        {
                            CalibrationSequence_PANEL_GAMUT_MAPPING_FOR_HDR sequence = new CalibrationSequence_PANEL_GAMUT_MAPPING_FOR_HDR(@params,
                                ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED, ColorPatchSet.COLOR_PATCH_SET_UNINITIALIZED, source, job.GetData("patch_set", HDRPatchSet),
                                source.ToString(), panelGamma, true, nativeWP, x, y, option, job.GetData("custom_gamma", 2.2f), job.GetData("generate_lut", true),
                                job.GetData("preserve_pgc", false), technology, null, igcDither, weights, pattern, job.GetData("use_native_gamut", false),
                                Data_Reuse_Options.NONE, false);
                            result = sequence.Run();
                            // Both gamuts get their defaults from the one run. SwitchToHLG then
                            // makes the job's gamut current and rebuilds LUT from it.
                            if (result == CalibrationResult.OK)
                            {
                                LoadDefaultToneMap(PQGamut, sequence.defaultToneMappingLUT[HDRSourceEncoding.HDR10]);
                                LoadDefaultToneMap(HLGGamut, sequence.defaultToneMappingLUT[HDRSourceEncoding.BT_2020]);
                                SwitchToHLG(hlg);
                            }
                            break;
                        }
                    case "RUN_CALIBRATION_HDR_TONE_MAP":
                        {
                            CalibrationSequence_TONE_MAPPING_OPTIMIZATION sequence = new CalibrationSequence_TONE_MAPPING_OPTIMIZATION(@params, source, source.ToString(),
                                panelGamma, true, nativeWP, x, y, option, job.GetData("custom_gamma", 2.2f), technology, null, igcDither, encoding,
                                job.GetData("nominal_display", NominalDisplay), (ushort)bitDepth, job.GetData<double[,]>("hdr_tm_lut", null),
                                job.GetData<double[]>("hdr_tm_err", null), weights, job.GetData("use_native_gamut", false), Data_Reuse_Options.NONE);
                            result = sequence.Run();
                            if (result == CalibrationResult.OK)
                            {
                                // Column 1 of each optimised row is the out code. Its row count
                                // sets how many entries are written, so it must not exceed the
                                // LUT's size.
                                for (int i = 0; i < sequence.optimizedToneMappingCodeLUT.GetLength(0); i++)
                                {
                                    SetOutCode(i, sequence.optimizedToneMappingCodeLUT[i, 1]);
                                }
                                Update("ToneMap");
                            }
                            break;
                        }
                    case "RUN_CALIBRATION_HDR_VALIDATION":
                        {
                            CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR sequence = new CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR(@params, source,
                                source.ToString(), nativeWP, option, job.GetData<double[,]>("hdr_tm_lut", null), pattern,
                                new ValidationTypeOptions(job.GetData("run_uhda_val", false), job.GetData("run_amazon_val", false)));
                            result = sequence.Run();
                            if (result == CalibrationResult.OK)
                            {
                                // Results are taken in before SaveHdrData and UpdateReport, so the
                                // saved tone map and the reports show this run.
                                if (sequence.validationResultPW != null)
                                {
                                    ToneMap.PeakWhiteL_Ref = sequence.validationResultPW.referencePeakWhiteLuminance;
                                    ToneMap.PeakWhiteL_Measure = sequence.validationResultPW.measuredPeakWhiteLuminance;
                                }
                                // The achieved and error arrays are read by the same index, so the
                                // error array is expected to be at least as long.
                                for (int i = 0; sequence.achievedLuminanceForTMLUTentries != null && i < sequence.achievedLuminanceForTMLUTentries.Length; i++)
                                {
                                    SetAchieved(i, sequence.achievedLuminanceForTMLUTentries[i], sequence.luminanceErrorPercentageForTMLUTentries[i]);
                                }
                                TakeValidationResults(sequence);
                                SaveHdrData();
                                UpdateReport();
                                Update("ToneMap");
                            }
                            break;
                        }
                    case "RUN_MEASUREMENT_HDR_TMLUT":
                        {
                            CalibrationSequence_COLOR_MEASUREMENTS_FOR_TMLUT_RETRIEVAL sequence = new CalibrationSequence_COLOR_MEASUREMENTS_FOR_TMLUT_RETRIEVAL(@params,
                                source, panelGamma, nativeWP, option, technology, null, igcDither, (ushort)bitDepth,
                                (target != null) ? target[0] : P3Gamut.TargetLuminMax, (target != null) ? target[1] : P3Gamut.TargetLuminMin, job.GetData<int[,]>("hdr_code_lut", null));
                            result = sequence.Run();
                            if (result == CalibrationResult.OK)
                            {
                                for (int i = 0; i < sequence.retrievedTMLUT.GetLength(0); i++)
                                {
                                    double luminance = sequence.retrievedTMLUT[i, 1];
                                    // Error is a percentage of the target, for example 110
                                    // measured against 100 gives 10; a non-positive target gives
                                    // 0.
                                    double error = (LUT[i].TargetY > 0) ? (luminance - LUT[i].TargetY) / LUT[i].TargetY * 100.0 : 0.0;
                                    SetAchieved(i, luminance, error);
                                }
                                Update("ToneMap");
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("HDR", ex);
                result = CalibrationResult.Failed_Run_error;
            }
            finally
            {
                dev.ApiDevice.DisengageFromCalibration(displayIds);
            }

            // On success the job is marked done; otherwise an error is posted with the result
            // code. Each outcome sends its matching notice.
            if (result == CalibrationResult.OK)
            {
                job.Status = IntentStatus.Done;
                LOG.Info("HDR", name + " done");
                Notification.Send("CALIBRATION_END");
            }
            else
            {
                job.PostError(name + " failed: " + result);
                Notification.Send("CALIBRATION_FAIL");
            }
            return result;
        }

        /// <summary>
        /// The validation's checks into the reports: the UHDA wide colour gamut and grey tracking
        /// into the tone map's tolerance, coverage and grey tracking rows, the Amazon grey tracking
        /// and colour gamut into the Amazon report's values.
        /// </summary>
        private void TakeValidationResults(CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR sequence)
        {
            // Fills each of the three tolerance and coverage rows in the column order that
            // GenerateUHDAReport colours. Coverage columns 4 and 5 are the signed u and v
            // differences.
            UHDA_ValidationResultWCG wcg = sequence.validationResultWCG;
            if (wcg != null)
            {
                ToneMap.CoveragePerctange = wcg.achievedGamutAreaPercentageOfCoverageSetVsP3;
                ToneMap.CoverageRef = wcg.targetGamutAreaPercentageOfCoverageSetVsP3;
            }
            for (int k = 0; wcg != null && k < 3; k++)
            {
                UHDA_MeasuredAndReferenceCIEuvData color = wcg.measuredAndRefCIEuvOfToleranceSet[k];
                SetRow(ToneMap.ToleranceRow, k, color.measuredCIEuv.u, color.measuredCIEuv.v, color.referenceCIEuv.u, color.referenceCIEuv.v,
                       wcg.achievedDistanceInCIEuvOfToleranceSetVsRef[k], wcg.targetDistanceInCIEuvOfToleranceSetVsRef[k]);
                color = wcg.measuredAndRefCIEuvOfCoverageSet[k];
                SetRow(ToneMap.CoverageRow, k, color.measuredCIEuv.u, color.measuredCIEuv.v, color.referenceCIEuv.u, color.referenceCIEuv.v,
                       color.measuredCIEuv.u - color.referenceCIEuv.u, color.measuredCIEuv.v - color.referenceCIEuv.v);
            }
            UHDA_ValidationResultGT gt = sequence.validationResultGT;
            // Bounded by both the sequence's grey count and GrayTrack's rows, so extra greys are
            // dropped. Errors are stored as absolute values so that they can be compared with the
            // limits.
            for (int i = 0; gt != null && i < Math.Min(gt.numGrays, ToneMap.GrayTrack.GetLength(0)); i++)
            {
                UHDA_MeasuredAndReferenceYuvData gray = gt.measuredAndRefYuvForGrays[i];
                UHDA_MeasuredVsReferenceYuvError error = gt.achievedYuvErrors[i], limit = gt.targetYuvErrors[i];
                SetRow(ToneMap.GrayTrack, i, gray.measuredLuminance, gray.referenceLuminance, Math.Abs(error.errorPercentageLuminance), gray.measuredCIEuv.u,
                       gray.measuredCIEuv.v, Math.Abs(error.errorDistanceCIEu), Math.Abs(error.errorDistanceCIEv), limit.errorPercentageLuminance,
                       limit.errorDistanceCIEu, limit.errorDistanceCIEv);
            }

            // Builds ready-made HTML rows for the template and stores "pass" or "fail", which
            // GenerateAmazonReport turns into coloured cells.
            HDR_AMAZON_ValidationResultGT amazonGT = sequence.validationResultAmazonGT;
            if (amazonGT != null)
            {
                StringBuilder rows = new StringBuilder();
                for (int i = 0; i < amazonGT.numGrays; i++)
                {
                    ColorMeasurement_RGBXYZ gray = amazonGT.measurementsForGrays[i];
                    HDR_AMAZON_MeasuredUvAndCCT info = amazonGT.measuredRefAndErrorInfo[i];
                    rows.Append(ReportRow(i + 1, gray.R + ", " + gray.G + ", " + gray.B, gray.Y.ToString("F3"), info.measuredCIEuv.u.ToString("F4"),
                                          info.measuredCIEuv.v.ToString("F4"), info.measuredCCT.ToString()));
                }
                AmazonReportContext["gt_rows"] = rows.ToString();
                AmazonReportContext["gt_average_cct"] = amazonGT.averageCCT.ToString("F0");
                AmazonReportContext["gt_result"] = amazonGT.isPassed ? "pass" : "fail";
            }
            HDR_AMAZON_ValidationResultCG amazonCG = sequence.validationResultAmazonCG;
            if (amazonCG != null)
            {
                StringBuilder rows = new StringBuilder();
                for (int i = 0; i < amazonCG.numColors; i++)
                {
                    ColorMeasurement_RGBXYZ color = amazonCG.measurementsForColors[i];
                    HDR_AMAZON_MeasuredChromaticityAndDE00 info = amazonCG.measuredChromaticityAndErrorInfo[i];
                    rows.Append(ReportRow(i + 1, color.R + ", " + color.G + ", " + color.B, color.Y.ToString("F3"), info.measuredCIExy.x.ToString("F4"),
                                          info.measuredCIExy.y.ToString("F4"), info.DE00.ToString("F2")));
                }
                AmazonReportContext["cg_rows"] = rows.ToString();
                AmazonReportContext["cg_average_de"] = amazonCG.averageDE00.ToString("F2");
                AmazonReportContext["cg_max_de"] = amazonCG.maxDE00.ToString("F2");
                AmazonReportContext["cg_result"] = amazonCG.isPassed ? "pass" : "fail";
            }
        }

        /// <summary>
        /// Writes the values into the leading columns of one row; the table needs at least as many
        /// columns as values.
        /// </summary>
        private static void SetRow(double[,] table, int row, params double[] values)
        {
            for (int col = 0; col < values.Length; col++)
            {
                table[row, col] = values[col];
            }
        }

        /// <summary>
        /// For example, step 1 with "a" and "b" gives a row with cells 1, a and b, ending in a
        /// newline.
        /// </summary>
        private static string ReportRow(int step, params string[] values)
        {
            return "<tr><td class=\"col1\">" + step + "</td><td>" + string.Join("</td><td>", values) + "</td></tr>\n";
        }

        /// <summary>
        /// A gamut's default tone map from a pre-calibration's table, with its target range.
        /// </summary>
        private void LoadDefaultToneMap(GamutMapResult gamut, ToneMappingLUT lut)
        {
            gamut.TargetLuminMax = lut.targetLuminanceMax;
            gamut.TargetLuminMin = lut.targetLuminanceMin;
            for (int i = 0; i < lut.numLUTentries; i++)
            {
                ToneMappingLUTEntry entry = lut.TMLUTentries[i];
                gamut.SetDefaultLUT(i, entry.inCode, entry.inLuminance, entry.outCode, entry.outLuminance);
            }
        }
        #endregion

        #region Save / Load Calibration Data
        /// <summary>
        /// The calibration file sits in the workspace folder and is shared by other calibrations,
        /// so SaveHdrData edits it instead of replacing it.
        /// </summary>
        private string GetCalibrationFile()
        {
            string ws = AppContext.GetWorkSpace();
            string file = ws + "\\Calibrations.xml";
            return file;
        }
        /// <summary>
        /// Returns the first HDR element whose Correction text matches, ignoring case, or null when
        /// none does.
        /// </summary>
        private XElement GetHdrNode(XElement xnode, string correction)
        {
            XElement rxNode = null;
            IEnumerable<XElement> xnodes = xnode.Elements("HDR");
            XElement xcnode = null;
            foreach (var elem in xnodes)
            {
                xcnode = elem.Element("Correction");
                if (xcnode.Value.Equals(correction, StringComparison.InvariantCultureIgnoreCase))
                {
                    rxNode = elem;
                    break;
                }
            }
            return rxNode;
        }
        // Save/Load HDR data
        private void SaveHdrData()
        {
            string ws = GetCalibrationFile();
            try
            {
                XDocument xdoc = null;
                if (File.Exists(ws) == true)
                {
                    xdoc = XDocument.Load(ws);
                }
                else
                {
                    xdoc = new XDocument(
                        new XDeclaration("1.0", "utf-8", "true"),
                        new XComment("QDCM Calibration Data"),
                        new XElement("Calibrations",
                            new XAttribute("version", "1.0")));
                }
                XElement root = xdoc.Root;
                string correction = BuildHdrString(Mode, DataOption);
                XElement node = GetHdrNode(root, correction);
                if (node == null)
                {
                    node = new XElement("HDR");
                    root.Add(node);
                }
                // RemoveNodes drops the old children but keeps the element in place, so other HDR
                // entries and the file's other data stay untouched.
                node.RemoveNodes();

                //HDR
                XElement chd = new XElement("Correction", correction);
                node.Add(chd);

                XElement cht = ToneMap.ToXml("ToneMap");
                node.Add(cht);
                xdoc.Save(ws);
            }
            catch (Exception ex)
            {
                LOG.Trace("HDR", ex);
                LOG.Error("HDR", "Failed to save HDR data.");
            }
        }
        /// <summary>
        /// Restores ToneMap for the given correction name. A missing file, entry or ToneMap element
        /// leaves ToneMap unchanged without an error.
        /// </summary>
        public void LoadHdrData(string correction)
        {
            string ws = GetCalibrationFile();
            try
            {
                if (File.Exists(ws) == false)
                {
                    //if no data, return
                    return;
                }
                XDocument xdoc = XDocument.Load(ws);
                XElement root = xdoc.Root;
                XElement node = GetHdrNode(root, correction);
                if (node == null)
                {
                    return;
                }
                XElement child = node.Element("ToneMap");
                if (child != null)
                {
                    ToneMap.FromXml(child);
                }
            }
            catch (Exception ex)
            {
                LOG.Trace("HDR", ex);
                LOG.Error("HDR", "Failed to load HDR tone map.");
            }
        }
        #endregion

        #region Report Generation
        /// <summary>
        /// Reads an embedded HTML template. "amazon" selects its own resource, and any other name,
        /// "uhda" included, selects the default one. It returns null when the resource is absent.
        /// </summary>
        private string GetTemplate(string name)
        {
            string filename = string.Empty;
            switch (name)
            {
                case "amazon":
                    filename = "Talvavan.RALDALIN.Tools.UI.Views.HDR.hdr_report_amazon_template.html";
                    break;
                default:
                    filename = "Talvavan.RALDALIN.Tools.UI.Views.HDR.hdr_report_template.html";
                    break;
            }

            Assembly assembly = Assembly.GetExecutingAssembly();
            Stream strm = assembly.GetManifestResourceStream(filename);
            if (strm == null)
            {
                Console.WriteLine("Resource not found.");
                return null;
            }
            StreamReader reader = new StreamReader(strm);
            string result = reader.ReadToEnd();
            reader.Close();
            return result;
        }
        #endregion
    }
}
