/*
 * Collects white point calibration and validation values for a report, and builds the paths that
 * report inputs are read from and outputs are written to. WhitePointReport.Scan puts a
 * file-name-to-content map into the shared ReportFiles instance. It then reads the calibration
 * text and the validation text chosen by mode and copies a fixed set of topic values into its
 * Report dictionary. ReportFiles holds tags, folder settings and optional content maps, which
 * decide whether mode and color error text comes from disk, a dictionary or the folder content
 * map. HeaderData reads the same instance to fill header fields, so Folder, FilePrefix and the
 * maps must be set before any lookup.
 */
using System;
using System.IO;
using System.Collections.Generic;

// modified for correction/validation 2.1 format
namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Report for white point configuration for backlight, OLED and gammut mapping
    /// </summary>
    public class WhitePointReport : DataAdapter
    {
        /// <summary>
        /// Seaching target folder of data
        /// </summary>
        private ReportFiles mHandler = null;

        //load folder content as of file name and file content
        private Dictionary<string, string> mReport  = null;

        public WhitePointReport() {
            mReport = new Dictionary<string, string>();
            // All report classes share this one ReportFiles instance, so the folder content set by
            // Scan is also seen by every other user of ReportFiles.Get.
            mHandler = ReportFiles.Get();
        }

        public Dictionary<string, string> Report
        {
            get
            {
                // Returns the live dictionary rather than a copy, so a later Scan clears and
                // refills what a caller already holds.
                return mReport;
            }
        }

        public void Scan(Dictionary<string, string> data, WhitePointReportMode mode) {
            // Replaces the shared FolderContent before scanning, because both scan steps look
            // their files up through the handler rather than through the data argument.
            mHandler.FolderContent = data;

            // Clearing first keeps topics from an earlier scan out of this report when the new
            // data lacks them.
            mReport.Clear();
            ScanCalibration(mode);
            // Validation runs second, so for a shared topic such as "Created on" the validation
            // value overwrites the calibration value. If validation yields null for that topic,
            // UpdateReport skips it and the calibration value stays.
            ScanValidation(mode);
        }

        /// <summary> 
        /// scan White_Point
        /// </summary>
        private void ScanCalibration(WhitePointReportMode mode) {
            if (mHandler.FolderContent == null) return;

            string wp_key = string.Empty;
            // A mode other than LCD or OLED leaves the key empty. EndsWith("") is true for every
            // name, so the lookup then returns the first entry the dictionary enumerates.
            switch (mode) {
                case WhitePointReportMode.LCD:
                    wp_key = "White_Point";
                    break;
                case WhitePointReportMode.OLED:
                    wp_key = "White_Point_(OLED)";
                    break;
            }

            // Matching is by the end of the file name without extension, so "White_Point" finds
            // "X_White_Point.txt" but not "X_White_Point_Validation.txt" or
            // "X_White_Point_(OLED).txt".
            string wp = mHandler.GetFolderContentByKey(wp_key);
            string[] topics = {
                "Created on", "Panel Brightness Level", "Source Gamma", "Measuring Probe",
                "Native White Point", "Native White Luminance", 
                "Normalized Scale Factors",
                "Luminance Loss"
            };
            // Each topic is read from the same text through the inherited GetContentByKey. A null
            // wp or a missing topic only matters if that call returns null, which UpdateReport
            // then ignores.
            foreach (string topic in topics) {
                string value = GetContentByKey(topic, wp);
                UpdateReport(topic, value);
            }
        }

        /// <summary> 
        /// scan White_Point_Validation
        /// </summary>
        private void ScanValidation(WhitePointReportMode mode) {
            if (mHandler.FolderContent == null) return;

            string wpv_key = string.Empty;
            switch (mode) {
                case WhitePointReportMode.LCD:
                    wpv_key = "White_Point_Validation";
                    break;
                case WhitePointReportMode.OLED:
                    wpv_key = "White_Point_Validation_(OLED)";
                    break;
            }

            // The validation names end in "_Validation" or "_Validation_(OLED)", so this lookup
            // never picks up the calibration file chosen above.
            string wpv = mHandler.GetFolderContentByKey(wpv_key);
            // The first four topics repeat the calibration list, so their final values come from
            // the validation file whenever it provides them.
            string[] topics = {
                "Created on", "Panel Brightness Level", "Source Gamma", "Measuring Probe",
                "Achieved White Point", "Achieved White Luminance", "Color Error"
                };
            foreach (string topic in topics) {
                string value = GetContentByKey(topic, wpv);
                UpdateReport(topic, value);
            }
        }

        private void UpdateReport(string key, string value) {
            // Null values are dropped rather than stored, so a missing topic keeps any value it
            // already had from the calibration pass.
            if (key == null || value == null) return;

            // Inserts or overwrites, so a topic never appears twice and the last non-null value
            // wins.
            if (mReport.ContainsKey(key)) {
                mReport[key] = value;
            }
            else {
                mReport.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Creator of correction report for QDCM, calibration and validation files
    /// </summary>
    internal class ReportFiles
    {
        // SINGLETON
        public static ReportFiles sInstance = null;

        // Folder that containts file 
        // qdc_rpt_color_error_[mode].php, 
        // qdc_rpt_correction_[mode].php, 
        // GM_MODE_[mode]

        private Dictionary<string, string> mFileNames = null;

        /// <summary>
        /// constructor
        /// </summary>
        private ReportFiles() {
            // Null content maps select the disk-first path in GetModeContent and
            // GetColorErrorContent until a caller assigns them.
            CorrectionData = null;
            ValidationData = null;
            CalibrationData = null;
            mFileNames = new Dictionary<string, string>();

            // Default tags for mode 5 gamut mapping. The path builders read calibration_tag,
            // validation_tag and sub_folder at call time, so SetTag can retarget them later.
            SetTag("table_title", "sRGB Gamut Mapping");
            SetTag("calibration_tag", "GamutMap-sRGB_Mode_5");
            SetTag("validation_tag", "Gamut_Mapping");
            SetTag("sub_folder", "GM_MODE_5");
        }

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        public static ReportFiles Get() {
            // The instance is created lazily on first use and reused after that, so all settings
            // and maps live for the rest of the process.
            if (sInstance == null) {
                sInstance = new ReportFiles();
            }

            return sInstance;
        }


        /// <summary>
        /// folder
        /// </summary>
        public string Folder { get; set; }

        // prefix of output
        public string FilePrefix { get; set; }

        // suffix of output
        public string FileSuffix { get; set; }

        // correction.zip data as of dictionary
        public Dictionary<string, string> CorrectionData { get; set; }

        // validation.zip data as of dictionary
        public Dictionary<string, string> ValidationData { get; set; }

        // calibration.zip data as of dictionary
        public Dictionary<string, string> CalibrationData { get; set; }

        // load folder content as of file name and file content
        public Dictionary<string, string> FolderContent { get; set; }



        /// <summary>
        /// source of a mode file: file, dictionary or folder content
        /// </summary>
        private enum ModeFileSource
        {
            File,
            ModeDictionary,
            FolderContent

        }
        /// <summary>
        /// Builds the calibration name for a mode in one of three forms. For mode 52, _rhs is "2"
        /// and mode_name is "_Option_2", so the dictionary key becomes "gm_mode__option_2" and the
        /// folder content key becomes Folder + "\\" + FilePrefix +
        /// "GamutMap-sRGB_Mode_5_Option_2.encrypted".
        /// </summary>
        private string GetModeFile(int mode, ModeFileSource src = ModeFileSource.File) {
            string mode_name = null;
            string _lhs = (mode / 10).ToString();
            string _rhs = (mode % 10).ToString();
            // Modes 31 and 32 map to fixed names, 41 and 50 to 54 take their option number from
            // the last digit, and every other mode uses its decimal text. For example, mode 7
            // gives "gm_mode_7".
            switch (mode) {
                case 31:
                    mode_name = "3_LCD";
                    break;
                case 32:
                    mode_name = "3_OLED";
                    break;
                case 41:
                    mode_name = "4_Option_" + _rhs;
                    break;
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                    mode_name = "_Option_" + _rhs;
                    break;
                default:
                    mode_name = mode.ToString();
                    break;
            }
            string str     = string.Empty;
            string tag = GetTag("calibration_tag");
            string _file   = null;
            switch (src) {
                case ModeFileSource.ModeDictionary:
                    // Dictionary keys are lowercased, so entries in CorrectionData must be stored
                    // in lowercase to match.
                    string t = "gm_mode_" + mode_name;
                    return t.ToLower();
                case ModeFileSource.File:
                    str = "\\" + FilePrefix + tag + mode_name;
                    _file = Folder + "\\" + str + ".html";
                    return _file;
                case ModeFileSource.FolderContent:
                    str = "\\" + FilePrefix + tag + mode_name;
                    // The folder content form must match a FolderContent key exactly, because
                    // ReadFolderContent does a plain key lookup.
                    _file = Folder + str + ".encrypted";
                    return _file;
            }
            return _file;
        }
        /// <summary>
        /// Builds the validation name for a mode. Mode 0 returns a fixed key or a file directly in
        /// Folder. Other modes get a ColourCorrection sub folder; for example, mode 41 gives
        /// Folder\ColourCorrection\GM_MODE_4\Option1\ + FilePrefix + "Gamut_Mapping.html" and the
        /// dictionary key "gm_mode_4_option_1".
        /// </summary>
        private string GetColorErrorFile(int mode, ModeFileSource src = ModeFileSource.File) {
            string mode_name = null;
            string _file = null;
            string _lhs = (mode / 10).ToString();
            string _rhs = (mode % 10).ToString();

            string sub_folder = string.Empty;
            string tag = GetTag("validation_tag");
            switch (mode) {
                // Mode 0 always returns from the inner switch, because all three sources are
                // handled there.
                case 0:
                    switch (src) {
                        case ModeFileSource.ModeDictionary:
                            _file = "NATIVE_COLOR_ERROR_ANALYSIS";
                            return _file;
                        case ModeFileSource.File:
                            _file = Folder + "\\" + FilePrefix + tag + ".html";
                            return _file;
                        case ModeFileSource.FolderContent:
                            _file = Folder + "\\" + FilePrefix + tag + ".encrypted";
                            return _file;
                    }
                    sub_folder = "GM_MODE_" + mode_name;
                    break;
                case 31:
                    mode_name = "3_LCD";
                    sub_folder = "GM_MODE_" + mode_name;
                    break;
                case 32:
                    mode_name = "3_OLED";
                    sub_folder = "GM_MODE_" + mode_name;
                    break;
                case 41:
                    mode_name = "4_option_1";
                    sub_folder = "GM_MODE_4\\Option" + _rhs;
                    break;
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                    // For mode 53, mode_name becomes "\\Option3" and, with the default tag,
                    // sub_folder becomes "GM_MODE_5\\Option3". The dictionary key is
                    // "gm_mode_\\option3", backslash included.
                    mode_name = "\\Option" + _rhs;
                    string rs = GetTag("sub_folder");
                    // If the sub_folder tag was set to null, the file path falls back to
                    // Folder\ColourCorrection\\ with an empty sub folder.
                    if (rs == null) {
                        sub_folder = string.Empty;
                    }
                    else {
                        sub_folder = rs + mode_name;
                    }
                    break;
                default:
                    mode_name = mode.ToString();
                    sub_folder = "GM_MODE_" + mode_name;
                    break;
            }


            switch (src) {
                case ModeFileSource.ModeDictionary:
                    string t = "gm_mode_" + mode_name;
                    return t.ToLower();
                case ModeFileSource.File:
                    _file = Folder + "\\ColourCorrection\\" + sub_folder + "\\" + FilePrefix + tag + ".html";
                    return _file;
                case ModeFileSource.FolderContent:
                    _file = Folder + "\\ColourCorrection\\" + sub_folder + "\\" + FilePrefix + tag + ".encrypted";
                    return _file;
            }
            return _file;
        }
        public void SetTag( string key, string name ) {
            // A null or empty key is ignored. A null name is stored, and GetTag then returns null
            // just as it does for an unknown key.
            if (key == null || key == string.Empty) return;

            if (mFileNames.ContainsKey(key)) {
                mFileNames[key] = name;
            }
            else {
                mFileNames.Add(key, name);
            }
        }

        public string GetTag( string key )  {
            // Returns null both for a bad key and for a missing one, which callers such as
            // ScanDeviceInfo treat as "use the default".
            if (key == null || key == string.Empty) return null;

            if (mFileNames.ContainsKey(key)) {
                return mFileNames[key];
            }
            else {
                return null;
            }
        }



        /// <summary>
        /// read correction status from file of qdc_rpt_correction_[mode]
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public string GetModeContent( int mode ) {
            // Where the content comes from depends only on CorrectionData. When it is null, the
            // file on disk is tried first, then FolderContent. When it is set, only the dictionary
            // is used, with no fallback to disk.
            string content = null;
            if ( CorrectionData == null) {
                string file = GetModeFile(mode); // way 1: file
                content = ReadFile(file);
                // ReadFile returns null both for a missing file and for a read error, so either
                // one triggers the folder content lookup.
                if (content == null) {
                    file = GetModeFile(mode, ModeFileSource.FolderContent); // way 3: folder content
                    content = ReadFolderContent(file);
                }
            }
            else {
                string dic = GetModeFile(mode, ModeFileSource.ModeDictionary); // way 2: dictionary
                // The key comes from the ModeDictionary form, so for mode 31 this looks up
                // "gm_mode_3_lcd".
                content = CorrectionData.ContainsKey(dic) ? CorrectionData[dic] : null;
            }
            return content;

        }

        /// <summary>
        /// read color errors from file of qdc_rpt_color_error_[mode]
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public string GetColorErrorContent( int mode ) {
            // Follows the same disk, folder content or dictionary order as GetModeContent, keyed
            // on ValidationData.
            string content = null;
            if ( ValidationData == null) {
                string file = GetColorErrorFile(mode); // way 1: file
                content = ReadFile(file);
                if (content == null) {
                    file = GetColorErrorFile(mode, ModeFileSource.FolderContent); // way 3: folder content
                    content = ReadFolderContent(file);
                }
            }
            else {
                string dic = GetColorErrorFile(mode, ModeFileSource.ModeDictionary);// way 2: dictionary
                // Mode 0 returns native results from CalibrationData, not ValidationData, under
                // the key "NATIVE_COLOR_ERROR_ANALYSIS". It returns null when CalibrationData is
                // absent.
                if (mode == 0) {
                    if ( CalibrationData == null) return null;
                    return CalibrationData.ContainsKey(dic) ? CalibrationData[dic] : null;
                }
                return ValidationData.ContainsKey(dic) ? ValidationData[dic] : null;
            }
            return content;
        }


        /// <summary>
        /// read data from DEVICE_SN.txt
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public string GetDeviceFile( string workspace ) {
            // FilePrefix is applied here too, so the device file name changes with the prefix. A
            // missing file gives null.
            string file = workspace + "\\" + FilePrefix + "DEVICE_SN.txt";
            return ReadFile(file);
        }

        /// <summary>
        /// read data from MDP_HW_VER.txt
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public string GetMDPFile( string workspace ) {
            string file = workspace + "\\" + FilePrefix + "MDP_HW_VER.txt";
            return ReadFile(file);
        }


        /// <summary>
        /// These are resource names, and their order matches the index that GetTemplate accepts.
        /// </summary>
        public static string[] GetTemplates() {
            string[] templates = new string[] {
                "Talvavan.RALDALIN.Tools.UI.HtmlReport.report_template.html",
                "Talvavan.RALDALIN.Tools.UI.HtmlReport.report_gm5_template.html"
            };
            return templates;
        }

        public static string GetTemplate( int index ) {
            string[] templates = new string[] {
                "Talvavan.RALDALIN.Tools.UI.HtmlReport.report_template.html",
                "Talvavan.RALDALIN.Tools.UI.HtmlReport.report_gm5_template.html"
            };
            string template = null;
            // An index outside 0 to 1 returns null instead of throwing.
            if (index >= 0 && index < templates.Length) {
                template = templates[index];
            }
            return template;
        }

        /// <summary>
        /// output report
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="suffix"></param>
        /// <returns>
        /// output file path
        /// </returns>
        public string GetOutput(string filename, string suffix = null) {
            // The default suffix is a local timestamp in the form yyyyMMdd-HHmmss, so calls made
            // in different seconds give different names.
            if (suffix == null) {
                DateTime now = DateTime.Now;
                string fmt = "yyyyMMdd-HHmmss";
                suffix = now.ToString(fmt);
            }

            // Creates Folder\Reports as a side effect, so the returned path is ready to write.
            string _folder = Folder + "\\Reports";
            if (!Directory.Exists(_folder)) {
                Directory.CreateDirectory(_folder);
            }

            List<string> paths = new List<string>();
            string file = string.Empty;
            file = _folder + "\\" + FilePrefix + filename + suffix + ".html";
            paths.Add(file);
            return file;
        }

        /// <summary>
        /// Returns two paths in a fixed order, the GM1-4 report first and the GM5 report second.
        /// Both use one shared suffix, so they pair up by timestamp.
        /// </summary>
        public List<string> GetOutputs( string suffix = null ) {
            if (suffix == null) {
                DateTime now = DateTime.Now;
                string fmt = "yyyyMMdd-HHmmss";
                suffix = now.ToString(fmt);
            }

            string _folder = Folder + "\\Reports";
            if (!Directory.Exists(_folder)) {
                Directory.CreateDirectory(_folder);
            }

            string[] filenames = new string[] { "Report_GM1-4_", "Report_GM5_" };

            List<string> paths = new List<string>();
            string file = string.Empty;
            // Each name is Folder\Reports\ + FilePrefix + base name + suffix + ".html".
            for ( int i = 0; i < filenames.Length; ++i ) {
                file = _folder + "\\" + FilePrefix + filenames[i] + suffix + ".html";
                paths.Add(file);
            }
            return paths;
        }

        /// <summary>
        /// output file
        /// </summary>
        /// <returns></returns>
        public string GetOutputFile(int index) {
            // The timestamp has only second resolution, so two calls within the same second return
            // the same path.
            DateTime now = DateTime.Now;
            string fmt = "yyyyMMdd-HHmmss";
            string time = now.ToString(fmt);

            string _folder = Folder + "\\Reports";
            if (! Directory.Exists(_folder)) {
                Directory.CreateDirectory(_folder);
            }

            // The name takes no FilePrefix, unlike the other output paths.
            string file = _folder + "\\Report_GamutMap_" + time + ".html";
            return file;
        }

        /// <summary>
        /// Common function for reading text file
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        protected string ReadFile(string fname) {
            // Returns null when the file is missing or any exception occurs, so callers can use
            // null as the signal to try another source.
            string text = null;
            try {
                if (File.Exists(fname)) {
                    text = File.ReadAllText(fname);
                }
            }
            catch {
                text = null;
            }
            return text;
        }

        /// <summary>
        /// Exceptions from the write are not caught here and reach the caller.
        /// </summary>
        public void SaveFile(string fname, string text) {
            File.WriteAllText(fname, text);
        }

        protected string ReadFolderContent( string fname) {
            string text = null;
            // This is an exact key match, unlike GetFolderContentByKey, which matches on the end
            // of the file name.
            if (FolderContent != null && FolderContent.ContainsKey(fname)) {
                text = FolderContent[fname];
            }
            return text;
        }

        /// <summary>
        /// Returns the content of the first key whose file name without extension ends with the
        /// given key. Order follows dictionary enumeration, so when several files match, which one
        /// wins depends on that order.
        /// </summary>
        public string GetFolderContentByKey(string key) {
            string text = null;
            if (FolderContent == null) {
                return text;
            }

            var d_keys = FolderContent.Keys;
            foreach (var d_key in d_keys) {
                // Dropping the directory and extension lets the key match regardless of the folder
                // path or the file type.
                string d_name = System.IO.Path.GetFileNameWithoutExtension(d_key);
                if (d_name.EndsWith(key)) {
                    text = FolderContent[d_key];
                    break;
                }
            }

            return text;
        }
    }

    /// <summary>
    /// Header information of html report
    /// </summary>
    internal class HeaderData : DataAdapter
    {
        public HeaderData() {
        }


        /// <summary>
        /// Returns the number of sections that parsed, which is currently 0 or 1 from the device
        /// info step.
        /// </summary>
        public override int Scan() {
            int parsed = 0;
            parsed += ScanDeviceInfo();

            return parsed;
        }


        public void SetTime( DateTime dt ) {
            string fmt, gtime;
            // Stores the time in the form yyyy-MM-dd HH:mm:ss under the gtime field.
            fmt = "yyyy-MM-dd HH:mm:ss";
            gtime = dt.ToString(fmt);
            SetData("gtime", gtime);
        }

        private int ScanDeviceInfo() {
            ReportFiles rp = ReportFiles.Get();
            // A "workspace" tag overrides Folder as the place to look for the device text files.
            // It is not set by default, so Folder is used unless SetTag added one.
            string folder = rp.GetTag("workspace");
            if (folder == null) {
                folder = rp.Folder;
            }

            // The table title is set before the MDP check, so it is present in the header even
            // when this method returns 0.
            string table_title = rp.GetTag("table_title");
            SetData("table_title", table_title);

            string mdp = rp.GetMDPFile(folder);
            // Without the MDP version file, the device field is never set and the scan counts as
            // not parsed.
            if (mdp == null) {
                return 0;
            }

            mdp = mdp.Trim();
            // Trimming first removes trailing newlines that would otherwise stop the exact match
            // in MapMDP.
            mdp = MapMDP(mdp);

            // The device text is stored as read, without trimming, and may be null if that file is
            // missing.
            string device = rp.GetDeviceFile(folder);
            SetData("device", device);

            return 1;
        }

        private string MapMDP( string mdp ) {
            // The entries form rows of three. Matching uses the middle entry of each row, and the
            // result is the third.
            string[] mdp_maps = {
                                    "MDP560", "MDP5.1.0", "MSM8974 V1",
                                    "MDP520", "MDP5.1.1", "MSM8x26",
                                    "MDP561", "MDP5.1.2", "MSM8974",
                                    "MDP580", "MDP5.1.3", "APQ8084",
                                    "MDP540", "MDP5.1.4", "MSM8x62",
                                    "MDP570", "MDP5.1.5", "MSM8994",
                                    "MDP510", "MDP5.1.6", "MSM8916",
                                    "MDP590", "MDP5.1.7", "MSM8996",
                                    "MDP545", "MDP5.1.8", "MSM8x36",
                                    "MDP571", "MDP5.1.9", "MSM8994",
                                    "MDP565", "MDP5.1.10", "MSM8992",
                                    "MDP550", "MDP5.1.11", "MSM8956",
                                    "MDP515", "MDP5.1.12", "MSM8952",
                                    "MDP515", "MDP5.1.14", "MSM8919/MSM8937",
            };

            string device_type = null;
            //build log / mdp_hw_version.txt
            for ( int i = 1; i < mdp_maps.Length - 1; i += 3 ) {
                if ( mdp_maps[i] == mdp ) {
                    device_type = mdp_maps[i + 1];
                }
            }
            return device_type;
        }

    }
}
