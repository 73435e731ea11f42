namespace QDCMTYPES
{
    /// <summary>
    /// Whether a calibration step passed.
    /// </summary>
    public enum CalOKOrNOK
    {
        OK = 0,
        NOK = 1,
    }
}
