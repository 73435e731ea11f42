/*
 * Holds one indexed configuration block with eight boxed capability slots, each null until
 * assigned. The constructor sets only the index.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public class CnfgBlockDSPP
    {
        public ushort index = 0;

        public ValueType cnfgCapPA = null;
        public ValueType cnfgCapIGC = null;
        public ValueType cnfgCapGM = null;
        public ValueType cnfgCapPCC = null;
        public ValueType cnfgCapARGC = null;
        public ValueType cnfgCapDITHER = null;

        /// <summary>
        /// The V2 and V3 slots are separate from cnfgCapPA, so each can be set on its own.
        /// </summary>
        public ValueType cnfgCapDsppPA_V2 = null;
        public ValueType cnfgCapDsppPA_V3 = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CnfgBlockDSPP(ushort valIndex)
        {
            index = valIndex;
        }
    }
}
