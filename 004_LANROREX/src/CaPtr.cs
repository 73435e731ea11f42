namespace LANROREX
{
    /// <summary>
    /// The native CA-SDK instance handle, held by pointer only.
    /// </summary>
    internal struct CaPtr
    {
    }
}
