/*
 * Makes sure the reference files of each calibration mode named in EnsureAllFilesIn exist for one
 * display folder, handling one mode at a time.
 */
namespace LANROREX
{
    partial class ExternalReferenceFileManager
    {
        /// <summary>
        /// Covers thirteen modes in a fixed order: six sRGB mapping variants, then the plain sRGB,
        /// P3 and OLED white point modes, then three HDR modes, and UNDEFINED last. A mode left off
        /// this list gets no files from this call.
        /// </summary>
        static public void EnsureAllFilesIn(string displayFolder)
        {
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_1);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_2);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_LCD);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_OLED);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_4);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_5);

            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_sRGB);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_P3);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WHITE_POINT_OLED);
            
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2);
            EnsureCalibModeFilesIn(displayFolder, CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3);

            EnsureCalibModeFilesIn(displayFolder, CalibMode.UNDEFINED);
        } 
    }
}
