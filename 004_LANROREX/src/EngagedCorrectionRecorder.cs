namespace LANROREX
{
    /// <summary>
    /// Records in the system log which correction was engaged for a display folder, once the
    /// engagement has completed.
    /// </summary>
    public class EngagedCorrectionRecorder
    {
        public static void Record(string displayFolder, QDCMTYPES.Correction correction)
        {
            DBG.Log(SystemLogLevel.Info, "Correction", "Engaged " + PathFileBldr.CorrectionToString(correction) + " for " + displayFolder);
        }
    }
}
