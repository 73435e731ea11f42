using System.Runtime.InteropServices;

namespace LANROREX
{
    /// <summary>
    /// One node of a gamut-map axis in CnfgCapGM, as the target lays it out; the tool only passes
    /// it through.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GM_POINT_DATA
    {
    }
}
