namespace QDCMTYPES
{
    /// <summary>
    /// Flags kept per white point transition of a calibration.
    /// </summary>
    [System.Flags]
    public enum CalibPerWhitePointTransitionFlags
    {
    }
}
