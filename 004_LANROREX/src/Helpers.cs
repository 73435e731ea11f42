using System.IO;

namespace LANROREX
{
    /// <summary>
    /// Actions the report readers share: where a display folder keeps the HTML report of a
    /// calibration mode or a correction, and reading such a file or any text file of the tool.
    /// Reports are named after their mode or correction with the version prefix of
    /// FileNameBldr.CalibrationHTML, a mode's words joined by underscores (the names the panel
    /// response plot looks for, e.g. Color_Error_Estimation.html).
    /// </summary>
    public class Helpers
    {
        public static string Action_GetCalibModeHtmlFile(string displayFolder, string calibModeName)
        {
            return PathFileBldr.CalibrationHTML(displayFolder, FileNameBldr.CalibrationHTML(calibModeName.Replace(' ', '_') + ".html"));
        }

        /// <summary>
        /// The name a gamut mapping run's option pages start with (then _Option_&lt;n&gt;.html, in
        /// the display folder), the report builder's calibration tag: the sRGB run's after its
        /// mode, GamutMap-sRGB Mode 5, the P3 run's after the P3 gamut mapping.
        /// </summary>
        public static string Action_GetGamutMapOptionPageName(string gamut)
        {
            return (gamut == "P3") ? "P3_Gamut_Mapping" : "GamutMap-" + gamut + "_Mode_5";
        }

        public static string Action_GetCorrectionsHtmlFile(string displayFolder, QDCMTYPES.Correction correction)
        {
            return PathFileBldr.CalibrationHTML(displayFolder, FileNameBldr.CalibrationHTML(PathFileBldr.CorrectionToString(correction) + ".html"));
        }

        public static string Action_GetGamutMappingErrorEstimationHtmlFile(string displayFolder, QDCMTYPES.Correction correction)
        {
            return PathFileBldr.CalibrationHTML(displayFolder, FileNameBldr.CalibrationHTML(PathFileBldr.CorrectionToString(correction) + "_" + CalibMode.WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION + ".html"));
        }

        /// <summary>
        /// The page, read from the file or its encrypted twin; null when neither exists.
        /// </summary>
        public static string Action_GetHtmlContentFromHtmlFile(string htmlFile, bool withMessages)
        {
            string content = FileUtils.GetStrFromFile(htmlFile, ".html");
            if (content == null && withMessages)
            {
                Action_NotifyUser("Can't read file " + htmlFile);
            }
            return content;
        }

        public static string Action_GetFileContent(string pathFile, bool withMessages)
        {
            string content = FileUtils.GetStrFromFile(pathFile, Path.GetExtension(pathFile));
            if (content == null && withMessages)
            {
                DBG.Log(SystemLogLevel.Error, "File", "Can't read file " + pathFile);
            }
            return content;
        }

        public static void Action_NotifyUser(string message)
        {
            Utils.ShowMessage(message);
        }
    }
}
