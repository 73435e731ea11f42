/*
 * Holds one indexed configuration block with a single boxed cnfgCapIGC value that starts null.
 */
using System;
using LANROREX;

namespace LANROREX
{
    public class CnfgBlockRGB
    {
        public ushort index = 0;

        public ValueType cnfgCapIGC = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CnfgBlockRGB(ushort valIndex)
        {
            index = valIndex;
        }
    }
}
