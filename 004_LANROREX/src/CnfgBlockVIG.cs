/*
 * Holds one indexed configuration block with five boxed capability slots, including separate V2
 * and V3 slots beside cnfgCapPA, all null until assigned.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public class CnfgBlockVIG
    {
        public ushort index = 0;

        public ValueType cnfgCapQSEED = null;
        public ValueType cnfgCapPA = null;
        public ValueType cnfgCapIGC = null;
        public ValueType cnfgCapVigPA_V2 = null;
        public ValueType cnfgCapVigPA_V3 = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CnfgBlockVIG(ushort valIndex)
        {
            index = valIndex;
        }
    }
}
