/*
 * Builds an HTML report from an embedded template. LoadTemplate reads the resource for
 * TemplateIndex, expands marker tags into per-mode table columns and a gamut row, and records
 * every {{key}} placeholder. Generate and GenerateFromData then point ReportFiles at a folder, let
 * each data adapter Scan, and replace every placeholder with the adapters' value or "N/A". A file
 * is written only when at least one adapter reports data, and its path is kept in Reports. The
 * adapters are created once in the constructor and keep their stored values across runs, since
 * SetData only adds or updates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Reflection;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class HtmlReport
    {
        /// <summary>
        /// Placeholder names found in the expanded template, without braces, each listed once.
        /// </summary>
        private List<string> mKeys = new List<string>();
        /// <summary>
        /// Expanded template text; only element 0 is written out.
        /// </summary>
        private List<string> mSources = new List<string>();
        private List<string> mReports = new List<string>();
        private HeaderData mHeader = new HeaderData();
        /// <summary>
        /// Adapters in lookup order: header, mode settings, then colour errors.
        /// </summary>
        private List<DataAdapter> mDataList = new List<DataAdapter>();

        public HtmlReport()
        {
            // Index 1 selects the template that LoadTemplate expands with BuildGM5Table.
            TemplateIndex = 1;
            InitializeAdapter();
        }

        private void Initialize()
        {
            GenerateMode5 = true;

            Assembly assembly = Assembly.GetExecutingAssembly();
            string[] templates = ReportFiles.GetTemplates();

            for (int i = 0; i < templates.Length; i++)
            {
                Stream source = assembly.GetManifestResourceStream(templates[i]);

                if (source == null)
                {
                    Console.WriteLine("Resource not found.");
                    continue;
                }

                StreamReader reader = new StreamReader(source);
                string content = reader.ReadToEnd();
                reader.Close();

                // Only templates 0 and 1 are expanded; any other index skips recording keys and
                // text.
                switch (i)
                {
                    case 0:
                        BuildTable(ref content);
                        break;

                    case 1:
                        BuildGM5Table(ref content);
                        break;

                    default:
                        continue;
                }

                GetKeys(content);
                mSources.Add(content);
            }

            InitializeAdapter();
        }

        private void LoadTemplate()
        {
            int index = TemplateIndex;
            Assembly assembly = Assembly.GetExecutingAssembly();
            string resource = ReportFiles.GetTemplate(index);
            Stream source = assembly.GetManifestResourceStream(resource);

            if (source == null)
            {
                Console.WriteLine("Resource not found.");
            }
            else
            {
                // Keys and text are reset only after the resource is found, so keys from an
                // earlier template do not enter this replacement pass.
                mKeys.Clear();
                mSources.Clear();

                StreamReader reader = new StreamReader(source);
                string content = reader.ReadToEnd();
                reader.Close();

                // Indices other than 0 and 1 are used as stored, with no marker expansion or
                // cleanup.
                switch (index)
                {
                    case 0:
                        BuildTable(ref content);
                        break;

                    case 1:
                        BuildGM5Table(ref content);
                        break;
                }

                GetKeys(content);
                mSources.Add(content);
            }
        }

        private void BuildTable(ref string source)
        {
            // Each call inserts one column before the marker tags, so columns appear left to right
            // in call order: Mode 2, Mode 3(LCD), Mode 3(OLED), Mode 4.
            NewRGBMode(ref source, "Mode 2", 2);
            NewRGBMode(ref source, "Mode 3(LCD)", 31);
            NewRGBMode(ref source, "Mode 3(OLED)", 32);
            NewRGBMode(ref source, "Mode 4", 41);
            // Cleanup must come last, because the markers serve as insertion points until every
            // mode is added.
            CleanUp(ref source);
        }

        private void BuildGM5Table(ref string source)
        {
            // Options 1 to 3 map to indices 51 to 53, the same numbers the adapters use in their
            // keys.
            NewRGBMode(ref source, "Option 1", 51);
            NewRGBMode(ref source, "Option 2", 52);
            NewRGBMode(ref source, "Option 3", 53);
            CleanUp(ref source);
        }

        private void NewRGBMode(ref string source, string title, int index)
        {
            StringBuilder sb = new StringBuilder(source);

            string tag = "<script>th</script>";
            string header = "<th class=\"auto-style2\" style=\"width: 150px\">" + title + "</th>" + tag;
            // The marker is put back after the new header cell so that the next mode inserts after
            // it.
            sb.Replace(tag, header);

            NewGMColumn(sb, index);
            NewDEColumn(sb, index);
            NewGamutRow(sb, title, index);

            source = sb.ToString();
        }

        private void NewGMColumn(StringBuilder sb, int index)
        {
            NewGMCell(sb, "cycle", index);
            NewGMCell(sb, "date", index);
            NewGMCell(sb, "pixel", index);
            NewGMCell(sb, "backlight", index);
            NewGMCell(sb, "srcgamma", index);
            NewGMCell(sb, "probe", index);
            NewGMCell(sb, "native", index);
            NewGMCell(sb, "target", index);
            NewGMCell(sb, "patch", index);
            // Correction cells are added only for indices of 50 and above. For lower indices the
            // correction marker is left for CleanUp to blank.
            if (index >= 50) NewGMCell(sb, "correction", index);
            NewGMCell(sb, "numlut", index);
            NewGMCell(sb, "numpcc", index);
            NewGMCell(sb, "dither", index);
        }

        private void NewGMCell(StringBuilder source, string varname, int index)
        {
            // For varname "cycle" and index 2 this produces the placeholder "{{cycle2}}", the key
            // form sRGBModeData stores.
            string variable = varname + index.ToString();
            string key = "{{" + variable + "}}";
            string tag = "<script>" + varname + "</script>";

            string replacement = "<td class=\"auto-style3\" style=\"height: 28px; width: 150px\">" + key + "</td>" + tag;
            // Every occurrence of the marker is replaced, each with a cell followed by the marker
            // again for the next column.
            source.Replace(tag, replacement);
        }

        private void NewDEColumn(StringBuilder sb, int index)
        {
            NewDECell(sb, "cycle", index);
            NewDECell(sb, "date", index);
            NewDECell(sb, "pixel", index);
            NewDECell(sb, "backlight", index);
            NewDECell(sb, "srcgamma", index);
            NewDECell(sb, "probe", index);
            NewDECell(sb, "achieved", index);
            NewDECell(sb, "achievedL", index);
            NewDECell(sb, "target", index);
            NewDECell(sb, "patch", index);
            if (index >= 50) NewDECell(sb, "correction", index);
            NewDECell(sb, "numpcc", index);
            NewDECell(sb, "deavg", index);
            NewDECell(sb, "demin", index);
            NewDECell(sb, "demax", index);
        }

        private void NewDECell(StringBuilder source, string varname, int index)
        {
            // For "deavg" and 31 this gives the placeholder "{{deavg31_t2}}", the key form
            // GMColorErrorData stores; the marker is "<script>deavg_t2</script>".
            string formatted = varname + index.ToString() + "_t2";
            string key = "{{" + formatted + "}}";
            string tag = "<script>" + varname + "_t2</script>";

            string replacement = "<td class=\"auto-style3\" style=\"height: 28px; width: 150px\">" + key + "</td>" + tag;
            source.Replace(tag, replacement);
        }

        private void NewGamutRow(StringBuilder sb, string title, int index)
        {
            // Unlike the columns, each mode adds a whole table row before the gamutrow marker.
            string tag = "<script>gamutrow</script>";
            string tr = "<tr>";
            tr += "<td class=\"auto-style5\" style=\"height: 28px; width: 300px\">" + title + "</td>";
            tr += NewGamutCell("pred", index);
            tr += NewGamutCell("pgreen", index);
            tr += NewGamutCell("pblue", index);
            tr += NewGamutCell("gm", index);
            tr += NewGamutCell("area", index);
            tr += "</tr>";

            tr += tag;

            sb.Replace(tag, tr);
        }

        private string NewGamutCell(string varname, int index)
        {
            // Key form "pred51_t3", as written by GMColorErrorData's GetGamut.
            string variable = varname + index.ToString() + "_t3";
            string key = "{{" + variable + "}}";

            string td = "<td class=\"auto-style3\" style=\"height: 28px; width: 150px\">" + key + "</td>";

            return td;
        }

        private void CleanUp(ref string source)
        {
            string src = source;
            StringBuilder sb = new StringBuilder(source);
            // Each remaining <script>...</script> match becomes a single space. Because '.' does
            // not match a newline, a match stays within one line.
            string pattern = "<script>(.*)</script>";

            Regex regex = new Regex(pattern);
            MatchCollection matches = regex.Matches(src);
            string many = string.Empty;
            string replace = " ";

            int count = matches.Count;

            if (count > 0)
            {
                foreach (Match m in matches)
                {
                    many = m.Groups[0].Value;
                    sb.Replace(many, replace);
                }
            }

            source = sb.ToString();
        }

        private void GetKeys(string source)
        {
            // Group 1 holds the name inside the braces, e.g. "cycle51" from "{{cycle51}}".
            string pattern = "{{([^}]*)}}";
            string src = source;
            Regex regex = new Regex(pattern);

            MatchCollection matches = regex.Matches(src);

            for (int i = 0; i < matches.Count; i++)
            {
                string key = matches[i].Groups[1].Value;

                if (!mKeys.Contains(key)) mKeys.Add(key);
            }
        }

        public List<string> Reports
        {
            get
            {
                return mReports;
            }
        }

        public void SetFileTag(string key, string name)
        {
            ReportFiles files = ReportFiles.Get();
            files.SetTag(key, name);
        }

        public int TemplateIndex { get; set; }
        public bool GenerateMode5 { get; set; }

        public string Generate(string folder, string out_file, string prefix)
        {
            // Reloading clears keys and text, so each run starts from a freshly expanded template.
            LoadTemplate();
            ReportFiles files = ReportFiles.Get();

            files.Folder = folder;
            files.FilePrefix = prefix;

            // Drops data set earlier through LoadData before scanning.
            files.CorrectionData = null;
            files.ValidationData = null;
            files.CalibrationData = null;
            int nfiles = ScanFolder();

            // With nothing scanned no file is written and Reports stays empty, yet out_file is
            // still returned.
            mReports.Clear();

            if (nfiles > 0)
            {
                DateTime date = DateTime.Now;

                string format = "yyyy-MM-ddTHHmmss";
                string label = date.ToString(format);
                string output = out_file;
                // FileMode.Create overwrites an existing file, and FileShare.Read lets others read
                // it during the write.
                FileStream fs = new FileStream(output, FileMode.Create, FileAccess.Write, FileShare.Read);

                StreamWriter sw = new StreamWriter(fs);
                // The header adapter gets the timestamp before placeholders are filled.
                mHeader.SetTime(date);
                string content = UpdateData(mSources[0], date);

                sw.Write(content);
                sw.Close();

                mReports.Add(output);
            }

            return out_file;
        }

        public void LoadData(string type, Dictionary<string, string> data)
        {
            ReportFiles files = ReportFiles.Get();

            switch (type)
            {
                case "calibration":
                    files.CalibrationData = data;
                    break;

                case "correction":
                    files.CorrectionData = data;
                    break;

                case "validation":
                    files.ValidationData = data;
                    break;

                case "folder":
                    files.FolderContent = data;
                    break;
            }
        }

        public string GenerateFromData(string data_dir, string prefix)
        {
            LoadTemplate();
            ReportFiles files = ReportFiles.Get();

            // Unlike Generate, this path keeps data set through LoadData for the scan.
            files.Folder = data_dir;
            files.FilePrefix = prefix;

            int nfiles = ScanFolder();
            string outputFolder = string.Empty;
            mReports.Clear();
            string output = string.Empty;

            if (nfiles > 0)
            {
                DateTime date = DateTime.Now;

                string format = "yyyyMMdd-HHmmss";
                string label = date.ToString(format);
                // The label follows "yyyyMMdd-HHmmss" filled with the current time, and
                // ReportFiles.GetOutput builds the output path from it.
                output = files.GetOutput("Report_GM_", label);
                FileStream fs = new FileStream(output, FileMode.Create, FileAccess.Write, FileShare.Read);

                StreamWriter sw = new StreamWriter(fs);
                mHeader.SetTime(date);
                string content = UpdateData(mSources[0], date);

                sw.Write(content);
                sw.Close();

                mReports.Add(output);
                outputFolder = files.Folder + "\\Reports";
            }

            // Returns the Reports subfolder of the data folder, or an empty string when no adapter
            // found data.
            return outputFolder;
        }

        private void InitializeAdapter()
        {
            // Header
            mDataList.Add(mHeader);
            // Order matters in UpdateData: when several adapters hold a key, the last one in this
            // list wins.
            mDataList.Add(new sRGBModeData());
            mDataList.Add(new GMColorErrorData());
        }

        private int ScanFolder()
        {
            int count = 0;

            foreach (DataAdapter adapter in mDataList)
            {
                // Each adapter returns how many sources it read, and the sum decides whether a
                // report is written.
                count += adapter.Scan();
            }

            return count;
        }

        private string UpdateData(string source, DateTime dt)
        {
            StringBuilder sb = new StringBuilder(source);

            string text = string.Empty;
            string key = string.Empty;

            foreach (string k in mKeys)
            {
                // "N/A" is the default when no adapter holds the key or the stored value is empty.
                text = "N/A";

                foreach (DataAdapter adapter in mDataList)
                {
                    // The loop does not stop at the first hit, so a later adapter holding the key
                    // overrides earlier ones.
                    if (!adapter.HasKey(k)) continue;

                    text = adapter.GetData(k);

                    if ((text == null) || (text == string.Empty))
                    {
                        text = "N/A";
                    }
                }

                key = "{{" + k + "}}";
                // Replaces all occurrences, so a placeholder used twice in the template gets the
                // same value in both places.
                sb.Replace(key, text);
            }

            return sb.ToString();
        }
    }
}
