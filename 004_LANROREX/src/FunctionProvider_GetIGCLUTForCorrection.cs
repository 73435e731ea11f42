/*
 * Builds the inverse-gamma (IGC) LUT for a correction. It resolves the inverse gamma pick from the
 * correction, folder, user pick and combo, then generates lutSize entries from IGCLUTs.
 */
namespace LANROREX
{
    /// <summary>
    /// Static utility class
    /// </summary>
    public class FunctionProvider_GetIGCLUTForCorrection
    {
        public static QDCMTYPES.RGBLUT GetIGCLUTForCorrection
        (
            QDCMTYPES.Correction correction, 
            string displayFolder, 
            QDCMTYPES.UserPickGamma userPick,
            QDCMTYPES.UserPickGamma combo,
            uint lutSize
        )
        {
            QDCMTYPES.UserPickGamma gammaPLUGINForCorrection = FunctionProvider_GetInverseUserPickGammaForCorrection.GetInverseUserPickGammaForCorrection(correction, displayFolder, userPick, combo);
            ushort[] lutEntries = new IGCLUTs().GetIGCLUTEntriesFor(gammaPLUGINForCorrection,lutSize);

            // One array serves all three channels, so writing to any channel changes the other
            // two.
            return new QDCMTYPES.RGBLUT(lutEntries, lutEntries, lutEntries);
        }
    }
}
