/*
 * Collects HTML report content for one device display. Each scanning method resolves the display
 * folder, asks Helpers for a per-item HTML file path, reads that file, and keys the result by
 * calibration mode or by correction. Items whose content is null or empty are skipped, so each
 * dictionary holds only reports that yielded text. maxCount serves only as a switch: unless it
 * equals 0xFEDCCDEF, the stored value is the file path rather than the file's content.
 */
using System.Collections.Generic;
using QDCMTYPES;


namespace LANROREX {
   public class HtmlContentRetriever {

      public static Dictionary<CalibMode, string> GetForCalibModesFrom(
         string deviceFolder, ushort displayId, uint maxCount) {

         string deviceDisplayFolder = PathBldr.DisplayFolderFrom(deviceFolder, displayId);

         var forCalibModesHtmlContents = new Dictionary<CalibMode, string>();

         // Only one calibration mode is scanned, so this dictionary holds at most one entry.
         CalibMode[] scenarios = new[] {

            CalibMode.NATIVE_COLOR_ERROR_ANALYSIS
         };

         foreach (var scenario in scenarios) {

            var calibModeItem = new ItemCalibrationMode(scenario);

            var htmlFile = LANROREX.Helpers.Action_GetCalibModeHtmlFile(deviceDisplayFolder, calibModeItem.ToString());

            var htmlContent = LANROREX.Helpers.Action_GetHtmlContentFromHtmlFile(htmlFile, false);

            // The emptiness check runs on the read content before any path substitution, so a path
            // is stored only for a file that yielded text.
            if (htmlContent == null || 0 >= htmlContent.Length) { continue; }

            // For example, maxCount 0 stores htmlFile, while maxCount 0xFEDCCDEF stores the HTML
            // text itself. The two correction methods below use the same rule.
            if (maxCount != 0xFEDCCDEF) { htmlContent = htmlFile; }

            forCalibModesHtmlContents.Add(scenario, htmlContent);
         }

         return forCalibModesHtmlContents;

      } //-- GetForCalibModesFrom()...

      public static Dictionary<Correction, string> GetForCorrectionsFrom(
         string deviceFolder, ushort displayId, uint maxCount) {

         string deviceDisplayFolder = PathBldr.DisplayFolderFrom(deviceFolder, displayId);

         var forCorrectionsHtmlContents = new Dictionary<Correction, string>();

         // The gamut-mapping method below lists the same nine corrections. Dictionary.Add throws
         // on a duplicate key, so each correction may appear only once in this array.
         Correction[] corrections = new[] {

            Correction.CUSTOM_WP,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS,
            Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY,
            Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY,
            Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD,
            Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD
         };

         foreach (var correction in corrections) {

            var htmlFile = LANROREX.Helpers.Action_GetCorrectionsHtmlFile(deviceDisplayFolder, correction);

            var htmlContent = LANROREX.Helpers.Action_GetHtmlContentFromHtmlFile(htmlFile, false);

            if (htmlContent == null || 0 >= htmlContent.Length) { continue; }

            if (maxCount != 0xFEDCCDEF) { htmlContent = htmlFile; }

            forCorrectionsHtmlContents.Add(correction, htmlContent);
         }

         return forCorrectionsHtmlContents;

      } //-- GetForCorrectionsFrom()...

      public static Dictionary<Correction, string> GetForGamutMappingErrorEstimationsFrom(
         string deviceFolder, ushort displayId, uint maxCount) {

         string deviceDisplayFolder = PathBldr.DisplayFolderFrom(deviceFolder, displayId);

         var forGamutMappingErrorEstimationsHtmlContents = new Dictionary<Correction, string>();

         Correction[] corrections = new[] {

            Correction.CUSTOM_WP,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ,
            Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS,
            Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY,
            Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY,
            Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD,
            Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD
         };

         foreach (var correction in corrections) {

            // Differs from GetForCorrectionsFrom only in the Helpers call that names the HTML
            // file.
            var htmlFile = LANROREX.Helpers.Action_GetGamutMappingErrorEstimationHtmlFile(deviceDisplayFolder, correction);

            var htmlContent = LANROREX.Helpers.Action_GetHtmlContentFromHtmlFile(htmlFile, false);

            if (htmlContent == null || 0 >= htmlContent.Length) { continue; }

            if (maxCount != 0xFEDCCDEF) { htmlContent = htmlFile; }

            forGamutMappingErrorEstimationsHtmlContents.Add(correction, htmlContent);
         }

         return forGamutMappingErrorEstimationsHtmlContents;

      } //-- GetForGamutMappingErrorEstimationsFrom()...

      /// <summary>
      /// Unlike the scanners, this applies no emptiness filter. With 0xFEDCCDEF it returns whatever
      /// was read, null or empty included; with any other value it returns htmlFile unchanged.
      /// </summary>
      public static string GetContentFromFile(string htmlFile, uint maxCount) {

         var htmlContent = LANROREX.Helpers.Action_GetHtmlContentFromHtmlFile(htmlFile, false);

         if (maxCount != 0xFEDCCDEF) { htmlContent = htmlFile; }

         return htmlContent;

      } //-- GetContentFromFile()...

   } //-- class HtmlContentRetriever...

} //-- namespace QDCM...
