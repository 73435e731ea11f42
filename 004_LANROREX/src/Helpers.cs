using System.IO;

namespace LANROREX
{
    /// <summary>
    /// Actions the report readers share: where a display folder keeps the HTML report of a
    /// calibration mode or a correction, and reading such a file or any text file of the tool.
    /// Reports are named after their mode or correction with the version prefix of
    /// FileNameBldr.CalibrationHTML.
    /// </summary>
    public class Helpers
    {
        public static string Action_GetCalibModeHtmlFile(string displayFolder, string calibModeName)
        {
            return PathFileBldr.CalibrationHTML(displayFolder, FileNameBldr.CalibrationHTML(calibModeName + ".html"));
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
