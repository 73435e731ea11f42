namespace LANROREX
{
    /// <summary>
    /// Static utility class
    /// </summary>
    public class GammaTableReader
    {
        /// <summary>
        /// The file of one channel of the correction's panel gamma named gammaName (the set's name
        /// without the gamma prefix) in the correction's gamma subfolder of displayFolder; the
        /// file that GCLUTExtensions.TryPopulateWith reads. The file need not exist.
        /// </summary>
        public static string GetExtensionsFileGammaForCorrection(string displayFolder, string gammaName, QDCMTYPES.ColorChannel channel, QDCMTYPES.Correction correction)
        {
            return PathFileBldr.GammaPathFileFromCore(displayFolder + PathBldr.GammaSubfolderPath(correction), gammaName, channel);
        }
    }
}
