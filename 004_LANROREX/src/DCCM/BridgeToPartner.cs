using LANROREX;

namespace DCCM
{
    /// <summary>
    /// Hands the tool's settings to the display pipe's blocks.
    /// </summary>
    internal class BridgeToPartner
    {
        /// <summary>
        /// Uploads the global dither of the config through the pipe, in the variant the hardware
        /// has (with luma mode or without), with the tool's dither pattern. A null config, or
        /// hardware without global dither, leaves the dither as it is.
        /// </summary>
        internal static void ApplyDitherSettingsForDSPP(IMDPsContextPipe contextPipe, QDCMTYPES.DITHERCONFIG ditherConfig)
        {
            if ((object)ditherConfig == null)
            {
                return;
            }
            if (contextPipe.HasGlobalDitherWithLumaMode())
            {
                contextPipe.UploadGlobalDITHER_hw_ver_2p0p0((int)ditherConfig.redStrength, (int)ditherConfig.greenStrength, (int)ditherConfig.blueStrength,
                    (int)ditherConfig.temporalEnable, Module1.GetDitherPattern(), ditherConfig.enable, ditherConfig.ditherMode);
            }
            else if (contextPipe.HasGlobalDither())
            {
                contextPipe.UploadGlobalDITHER((int)ditherConfig.redStrength, (int)ditherConfig.greenStrength, (int)ditherConfig.blueStrength,
                    (int)ditherConfig.temporalEnable, Module1.GetDitherPattern(), ditherConfig.enable);
            }
        }
    }
}
