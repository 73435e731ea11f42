/*
 * Holds one indexed configuration block with a single boxed cnfgCapARGC value that starts null.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public class CnfgBlockLM
    {
        public ushort index = 0;

        public ValueType cnfgCapARGC = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CnfgBlockLM(ushort valIndex)
        {
            index = valIndex;
        }
    }
}
