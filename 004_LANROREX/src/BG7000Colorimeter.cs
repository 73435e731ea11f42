using System.Runtime.InteropServices;

namespace LANROREX
{
    /// <summary>
    /// The native BG7000 colorimeter object (264 bytes); MeasuringProbe_BG7000 holds it by pointer
    /// and Module1.cos reads its USB handle at offset 88.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 264)]
    internal struct BG7000Colorimeter
    {
    }
}
