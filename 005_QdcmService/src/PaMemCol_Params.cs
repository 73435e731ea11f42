/*
 * Plain data containers for six-zone color adjustments. PA_SIX_ZONE_ADJ holds a region's min, max
 * and mid plus a signed adjustment in public fields. PA_SIX_ZONE_ADJS groups hue, saturation and
 * value entries with an enable flag, and hands out its stored objects by reference so callers
 * change them in place. PA_SIX_ZONE_THRESHOLDS holds saturation and value thresholds that
 * constructors set and getters read, with no setters.
 */
using System;
using System.Windows.Forms;


// Memory Color - Structures for Qdcm MenColControls.
// SIX ZONE - Structures for SixZoneControl.

// Memory Color - Structure - data container
namespace QdcmService
{
    /// <summary>
    /// Fields are public and set without checks, so callers change min, max, adj and mid directly.
    /// </summary>
    public class PA_SIX_ZONE_ADJ
    {
        public uint regionMin;
        public uint regionMax;
        public int adj;
        public uint regionMid;

        public PA_SIX_ZONE_ADJ(uint valRegionMin, uint valRegionMax, int valAdj, uint valRegionMid)
        {
            this.regionMin = valRegionMin;
            this.regionMax = valRegionMax;
            this.adj = valAdj;
            this.regionMid = valRegionMid;
        }

        /// <summary>
        /// When no midpoint argument is given, regionMid is fixed at 33.
        /// </summary>
        public PA_SIX_ZONE_ADJ(uint valRegionMin, uint valRegionMax, int valAdj)
        {
            this.regionMin = valRegionMin;
            this.regionMax = valRegionMax;
            this.adj = valAdj;
            this.regionMid = 33;
        }
    }

    /// <summary>
    /// Keeps the three adjustment objects it is given without copying them, so changes made by
    /// whoever built them show here too.
    /// </summary>
    public class PA_SIX_ZONE_ADJS
    {
        private PA_SIX_ZONE_ADJ __adjHue;
        private PA_SIX_ZONE_ADJ __adjSat;
        private PA_SIX_ZONE_ADJ __adjVal;
        private bool __adjSixZoneEnable;

        public PA_SIX_ZONE_ADJS(PA_SIX_ZONE_ADJ adjHue, PA_SIX_ZONE_ADJ adjSat, PA_SIX_ZONE_ADJ adjVal, bool adjSixZoneEnable)
        {
            this.__adjHue = adjHue;
            this.__adjSat = adjSat;
            this.__adjVal = adjVal;
            this.__adjSixZoneEnable = adjSixZoneEnable;
        }

        /// <summary>
        /// Returns the stored object, so writing to its fields changes this set; GetAdjSat and
        /// GetAdjVal work the same way.
        /// </summary>
        public PA_SIX_ZONE_ADJ GetAdjHue()
        {
            PA_SIX_ZONE_ADJ MemColor;
            MemColor = __adjHue;
            return MemColor;
        }

        public PA_SIX_ZONE_ADJ GetAdjSat()
        {
            PA_SIX_ZONE_ADJ MemColor;
            MemColor = __adjSat;
            return MemColor;
        }

        public PA_SIX_ZONE_ADJ GetAdjVal()
        {
            PA_SIX_ZONE_ADJ MemColor;
            MemColor = __adjVal;
            return MemColor;
        }

        public bool GetAdjEnable()
        {
            bool Adjenable;
            Adjenable = __adjSixZoneEnable;
            return Adjenable;
        }

        public void SetAdjEnable(bool AdjEnable)
        {
            __adjSixZoneEnable = AdjEnable;
        }
    }

    /// <summary>
    /// Values are set only by constructors and read through getters; the two offsets have no getter
    /// here.
    /// </summary>
    public class PA_SIX_ZONE_THRESHOLDS
    {
        private ushort __satMinThreshold;
        private ushort __satMaxThreshold;
        private ushort __valMinThreshold;
        private ushort __valMaxThreshold;
        private ushort __satOffsetThreshold;
        private ushort __valOffsetThreshold;

        /// <summary>
        /// Parameters come as saturation min, max and offset, then value min, max and offset. This
        /// is the only constructor that sets the offsets.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort satMax, ushort satOffset,
                               ushort valMin, ushort valMax, ushort valOffset)
        {
            this.__satMinThreshold = satMin;
            this.__satMaxThreshold = satMax;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
            this.__satOffsetThreshold = satOffset;
            this.__valOffsetThreshold = valOffset;
        }

        /// <summary>
        /// Both offsets keep the ushort default of 0.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort satMax, ushort valMin, ushort valMax)
        {
            this.__satMinThreshold = satMin;
            this.__satMaxThreshold = satMax;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;

        }

        /// <summary>
        /// The saturation maximum and both offsets are left at 0.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort valMin, ushort valMax)
        {
            this.__satMinThreshold = satMin;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
        }

        /// <summary>
        /// Sets full 0 to 255 ranges for saturation and value, with offsets at 0.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS()
        {
            __satMinThreshold = 0;
            __satMaxThreshold = 255;
            __valMinThreshold = 0;
            __valMaxThreshold = 255;
        }

        public ushort GetSatMinThreshold()
        {
            ushort REGION_THRESHOLDS_getSatMinThreshold;
            REGION_THRESHOLDS_getSatMinThreshold = __satMinThreshold;
            return REGION_THRESHOLDS_getSatMinThreshold;
        }

        public ushort GetSatMaxThreshold()
        {
            ushort REGION_THRESHOLDS_getSatMaxThreshold;
            REGION_THRESHOLDS_getSatMaxThreshold = __satMaxThreshold;
            return REGION_THRESHOLDS_getSatMaxThreshold;
        }

        public ushort GetValMinThreshold()
        {
            ushort REGION_THRESHOLDS_getValMinThreshold;
            REGION_THRESHOLDS_getValMinThreshold = __valMinThreshold;
            return REGION_THRESHOLDS_getValMinThreshold;
        }

        public ushort GetValMaxThreshold()
        {
            ushort REGION_THRESHOLDS_getValMaxThreshold;
            REGION_THRESHOLDS_getValMaxThreshold = __valMaxThreshold;
            return REGION_THRESHOLDS_getValMaxThreshold;
        }
    }

}
