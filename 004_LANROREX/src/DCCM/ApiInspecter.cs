using LANROREX;

namespace DCCM
{
    /// <summary>
    /// Sets the display pipe's DSPP blocks for a calibration run.
    /// </summary>
    internal class ApiInspecter
    {
        /// <summary>
        /// IGC, PCC and GC start from unity; then the panel gamma correction (PGC) takes the given
        /// per-channel GC LUT, or else the curve of the picked panel gamma (none leaves it at
        /// unity), with the dither strength of the GC dither config (8 without one, as the
        /// correction engager does); a given PCC matrix and gamut map are uploaded last. The picks
        /// are reported to the observer and the run's log. The IGC stays at unity, so the source
        /// gamma and the IGC dither config are only reported.
        /// </summary>
        internal static RESULT SetPGCandOtherDSPPBlocks(
            IMDPsContextPipe contextPipe,
            IObserverOfCalibrationRun observer,
            System.IO.TextWriter logStream,
            UserPickCalibPanelGamma calibPanelGamma,
            ushort[] gcEntriesR,
            ushort[] gcEntriesG,
            ushort[] gcEntriesB,
            QDCMTYPES.UserPickGamma userPickSourceGamma,
            QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig,
            QDCMTYPES.DITHERCONFIG ditherConfig,
            QDCMTYPES.PCCM pccm,
            QDCMTYPES.GAMUTMAPEntry[] gmEntries)
        {
            if (contextPipe == null)
            {
                return RESULT.EMPTY_DATA_POINTER;
            }
            contextPipe.SetUnitiesRequiredForCalibration();

            if (gcEntriesR != null && gcEntriesG != null && gcEntriesB != null)
            {
                contextPipe.UploadGCLUTfromMem(gcEntriesR, gcEntriesG, gcEntriesB);
            }
            else if (calibPanelGamma != UserPickCalibPanelGamma.NONE)
            {
                contextPipe.UploadGCLUT(Module1.ToUserPickGamma(calibPanelGamma), ((object)ditherConfig != null) ? ditherConfig.redStrength : 8u);
            }
            if (pccm != null)
            {
                contextPipe.UploadPCCMfromMem(pccm);
            }
            if (gmEntries != null)
            {
                contextPipe.UploadGAMUTMAPfromMem(gmEntries);
            }

            string status = "DSPP blocks: panel gamma " + calibPanelGamma + ", source gamma " + userPickSourceGamma
                + ((igcDitherConfig != null) ? ", IGC dither " + (igcDitherConfig.enable ? "on " : "off ") + igcDitherConfig.strength : "");
            if (observer != null)
            {
                observer.CalibrationStatusOutput(status);
            }
            if (logStream != null)
            {
                logStream.WriteLine(status);
            }
            return RESULT.SUCCESS;
        }
    }
}
