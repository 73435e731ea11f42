/*
 * Declares a three-field segment value type and two classes of boxed memory-color fields, all
 * starting null. The V3 class adds a third PWL slot and a blend gain.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public struct ARLUT_SEGMENT
    {
        public UInt32 STARTX_N;
        public UInt32 SLOPE_N;
        public UInt32 OFFSET_N;
        /// <summary>
        /// Sets all three fields at once, taking them in start, slope, offset order.
        /// </summary>
        public ARLUT_SEGMENT(UInt32 start, UInt32 slope, UInt32 offset) { STARTX_N = start; SLOPE_N = slope; OFFSET_N = offset; }
    }

    public class CnfgCapPA_MEM_COL
    {
        public ValueType PWL0 = null;
        public ValueType PWL1 = null;
	    public ValueType HUE = null;
        public ValueType SAT = null;
        public ValueType VAL = null;
    }
    public class CnfgCapPA_MEM_COL_V3
    {
        public ValueType PWL0 = null;
        public ValueType PWL1 = null;
        public ValueType PWL2 = null;
        public ValueType HUE = null;
        public ValueType SAT = null;
        public ValueType VAL = null;
        public ValueType BLEND_GAIN = null;
    }
}
