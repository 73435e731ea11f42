using System.Runtime.InteropServices;

/// <summary>
/// Native working memory of a calibration run. Its buffers are released by Module1.ReleaseMemContext: unitySram
/// and the 32-bit pointers at offsets 40, 44 and 92.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 96)]
internal unsafe struct MemContext
{
    [FieldOffset(0)] public void* unitySram;
}
