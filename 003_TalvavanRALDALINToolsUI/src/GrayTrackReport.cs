/*
 * Builds a topic-to-value report from scanned log contents. Scan hands the caller's dictionary to
 * the shared ReportFiles handler, empties the report and runs the validation scan. That scan looks
 * up one log by key and extracts selected topics from it with the inherited GetContentByKey. Each
 * value found goes through UpdateReport, so Report holds only the results of the latest Scan.
 */
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// GrayTrack-保存gt perodic log
    /// </summary>
    public class GrayTrackReport : DataAdapter
    {
        ReportFiles mHandler = null;

        Dictionary<string, string> mReport;

        public GrayTrackReport()
        {
            mReport = new Dictionary<string, string>();
            mHandler = ReportFiles.Get();
        }

        /// <summary>
        /// get report
        /// </summary>
        public Dictionary<string, string> Report { get { return mReport; } }

        /// <summary>
        /// Data source
        /// file-file path
        /// key-topic
        /// value-log content
        /// </summary>
        public void Scan(Dictionary<string, string> data)
        {
            // The data must be assigned before scanning, because both scan methods return early
            // when the handler's content is null and the report then stays empty.
            mHandler.FolderContent = data;

            mReport.Clear();

            ScanValidation();
        }

        #region WhitePoint
        void ScanCalibration(WhitePointReportMode mode)
        {
            if (mHandler.FolderContent == null) return;

            string key = string.Empty;
            // The display mode picks which log to read, and the same topics are then extracted
            // from either log.
            switch (mode)
            {
                //LCD
                case WhitePointReportMode.LCD:
                    key = "White_Point";
                    break;

                //OLED
                case WhitePointReportMode.OLED:
                    key = "White_Point_(OLED)";
                    break;

            }

            string log = mHandler.GetFolderContentByKey(key);

            //topic
            string[] topics = new string[] { "Created on",
                    "Panel Brightness Level",
                    "Source Gamma",
                    "Measuring Probe",
                    "Native White Point",
                    "Native White Luminance",
                    "Normalized Scale Factors",
                    "Luminance Loss" };

            foreach (var topic in topics)
            {
                string value = GetContentByKey(topic, log);

                UpdateReport(topic, value);
            }
        }
        #endregion

        #region Validation
        void ScanValidation()
        {
            if (mHandler.FolderContent == null) return;

            string key = "PANEL_GC_GT_WPC";
            string log = mHandler.GetFolderContentByKey(key);

            // The whole validation log is stored under the key "file"; if the lookup yields null,
            // UpdateReport skips it and no "file" entry appears.
            UpdateReport("file", log);

            //topic           
            string[] topics = new string[] { "Average Error",
                    "Maximum Error",
                    "Minimum Error" };

            foreach (var topic in topics)
            {
                string value = GetContentByKey(topic, log);

                UpdateReport(topic, value);
            }
        }
        #endregion

        /// <summary>
        /// Add or update report data
        /// </summary>
        void UpdateReport(string key, string value)
        {
            // Null keys or values are dropped rather than stored, so a topic missing from the log
            // leaves no entry, and a repeated key replaces the earlier value.
            if (key == null || value == null) return;

            if (mReport.ContainsKey(key))
            {
                mReport[key] = value;
            }
            else
            {
                mReport.Add(key, value);
            }
        }
    }
}
