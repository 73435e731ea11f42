namespace LANROREX
{
    /// <summary>
    /// The native CA-SDK probe handle, held by pointer only.
    /// </summary>
    internal struct ProbePtr
    {
    }
}
