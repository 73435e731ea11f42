namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Result code of a QdcmServer request.
    /// </summary>
    public enum QdcmResponseCode
    {
        OK,
        InvalidFile,
        NotSupported,
        DeviceError,
        Error
    }
}
