/*
 * Holds one indexed configuration block with a single boxed cnfgCapIGC value that starts null.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public class CnfgBlockDMA
    {
        public ushort index = 0;

        public ValueType cnfgCapIGC = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CnfgBlockDMA(ushort valIndex)
        {
            index = valIndex;
        }
    }
}
