namespace LANROREX
{
    /// <summary>
    /// Static utility class
    /// </summary>
    public class FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction
    {
        /// <summary>
        /// The file of one channel of a reference panel gamma in the correction's gamma subfolder
        /// of displayFolder. The file need not exist.
        /// </summary>
        public static string PanelGammaFileFrom(string displayFolder, PanelGamma panelGamma, QDCMTYPES.ColorChannel channel, QDCMTYPES.Correction correction)
        {
            return PathFileBldr.GammaPathFileFromCore(displayFolder + PathBldr.GammaSubfolderPath(correction), panelGamma.ToString(), channel);
        }
    }
}
