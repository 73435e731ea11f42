namespace QDCMTYPES
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Integration settings handed to a probe by pointer. The probes in this tree accept the
    /// pointer without reading from it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Integration_Control
    {
    }
}
