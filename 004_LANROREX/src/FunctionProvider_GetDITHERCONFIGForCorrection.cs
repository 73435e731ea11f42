using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// The panel dither configuration a correction was calibrated with. Calibrated corrections
    /// keep it in their calibration file (CalibrationDatabase settings); the rest use the default.
    /// </summary>
    public class FunctionProvider_GetDITHERCONFIGForCorrection
    {
        public static DITHERCONFIG GetDefaultDITHERCONFIG()
        {
            return Module1.GetDefaultDitherConfig();
        }

        /// <summary>
        /// A correction without a calibration file gets the default configuration.
        /// </summary>
        public static DITHERCONFIG GetDITHERCONFIGforGMCorrection(Correction correction, string displayFolder)
        {
            Settings settings = new CalibrationDatabase().getSettingsFromFile(displayFolder, correction);
            if (settings == null)
            {
                return GetDefaultDITHERCONFIG();
            }
            return settings.ditherConfig;
        }

        public static DITHERCONFIG GetDITHERCONFIGforWPC_OLEDCorrection(Correction correction, string displayFolder)
        {
            return GetDITHERCONFIGforGMCorrection(correction, displayFolder);
        }
    }
}
