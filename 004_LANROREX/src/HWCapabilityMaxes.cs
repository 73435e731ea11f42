namespace LANROREX
{
    /// <summary>
    /// Array sizes of the capability structs (QDCM_DataStructures.cs). Where the code states the
    /// size elsewhere it is taken from there: the gamut map of 17x17x17 nodes in eight tables split
    /// by index parity (the largest holds 9*9*9), the 256-entry IGC table, the 384-entry six-zone
    /// curves, the six six-zone thresholds (saturation and value minimum, maximum, offset), the 17
    /// nodes of a gamut-map axis, one coefficient set per PCC plane, 16 ARGC segments and 16 hue bins.
    /// </summary>
    public static class HWCapabilityMaxes
    {
        public const int MAX_GM_NUM_ENTRIES = 9 * 9 * 9;
        public const int MAX_GM_NUM_POINTS = 17;
        public const int MAX_IGC_NUM_ENTRIES = 256;
        public const int MAX_PA_SIX_ZONE_NUM_ENTRIES = 384;
        public const int MAX_PA_SIX_ZONE_THRESHOLDS_NUM_ENTRIES = 6;
        public const int MAX_PCC_NUM_ENTRIES = 1;
        public const int MAX_ARGC_NUM_SEGMENTS = 16;
        public const int NUM_HUE_HISTOGRAM_BINS = 16;
    }
}
