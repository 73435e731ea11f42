namespace LANROREX
{
    /// <summary>
    /// Hands the tool's settings to the display pipe's blocks.
    /// </summary>
    internal class BridgeToPartner
    {
        /// <summary>
        /// Sends a game blob to the listed displays, or to every display of the device when the
        /// list is null; enable switches the game profile on or off.
        /// </summary>
        internal static DCCM.RESULT SetGameBlobParams(IApiMDP apiMDP, System.Collections.Generic.List<uint> displayIds, string blob, bool enable)
        {
            IAccessorOfGameBlob accessor = apiMDP as IAccessorOfGameBlob;
            if (accessor == null || blob == null)
            {
                return DCCM.RESULT.EMPTY_DATA_POINTER;
            }
            accessor.SetGameBlob(displayIds ?? apiMDP.GetDevice().GetDisplayIds(), blob, enable);
            return DCCM.RESULT.SUCCESS;
        }

        /// <summary>
        /// Writes the HDR configuration of a coded tone-map LUT (its in and out codes, the target
        /// display's luminance range and the HDR parameters) for the correction of the calibration
        /// mode and data option, as the calibration does.
        /// </summary>
        internal static TMStatus GenerateAndTranslateNewTonemapping(int[,] codedTMLUT, double targetDisplayMaxY, double targetDisplayMinY, HDRSystemParams hdrParams,
            IObserverOfCalibrationRun observer, string displayFolder, CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption, bool generateBackupXML, bool validateXML)
        {
            return (Module1.WriteHDRConfigFile(codedTMLUT, targetDisplayMaxY, targetDisplayMinY, hdrParams, observer, displayFolder, calibMode, dataOption, generateBackupXML, validateXML) == DCCM.RESULT.SUCCESS)
                ? TMStatus.SUCCESS : TMStatus.FAILURE;
        }

        /// <summary>
        /// Sends the HDR configuration of the correction to the display as its HDR info blob.
        /// </summary>
        internal static DCCM.RESULT SetToneMappingDataForDisplayPipe(IApiMDP apiMDP, uint displayId, IObserverOfCalibrationRun observer, string displayFolder,
            CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
        {
            return Module1.SendHDRConfigToDisplay(apiMDP, displayId, observer, displayFolder, calibMode, dataOption);
        }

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
