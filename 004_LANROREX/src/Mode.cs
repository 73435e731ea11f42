/*
 * Describes one custom mode. The constructor sets its ID, name and default flag, and the object
 * also carries backlight and color temperature levels and one list per block type. Each list
 * starts null, so callers must create it before adding to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LANROREX;

namespace LANROREX
{
    public class Mode
    {
        public byte oemCustomModeID = 0;
        public String oemCustomModeName = null;
        public bool oemDefaultMode = false;
        public Int32 backlightLevel = 0;
        public Int32 ColorTempLevel = 0;

        public List<CnfgBlockDMA> cnfgsDMA = null;
        public List<CnfgBlockDSPP> cnfgsDSPP = null;
        public List<CnfgBlockLM> cnfgsLM = null;
        public List<CnfgBlockRGB> cnfgsRGB = null;
        public List<CnfgBlockVIG> cnfgsVIG = null;

        /// <summary>
        /// MarshalAs U1 marshals the default flag as a one-byte boolean for unmanaged callers.
        /// </summary>
        public Mode(Byte valOemCustomModeID, String valOemCustomModeName, [MarshalAs(UnmanagedType.U1)] bool valOemDefaultMode)
        {
            oemCustomModeID = valOemCustomModeID;
            oemCustomModeName = valOemCustomModeName;
            oemDefaultMode = valOemDefaultMode;
        }
    }
}
