/*
 * Holds one display mode's values: ID, name, default flag, backlight level, color temperature
 * level, HDR info blob and mode attributes. It also keeps call traces grouped by hardware
 * capability. The constructor sets everything except the HDR blob and starts with an empty trace
 * map. The map is filled one capability at a time and handed out as the live dictionary.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public class ApiMode
    {
        public byte __oemCustomModeID;
        public string __oemCustomModeName;
        public bool __oemDefaultMode;
        public float __backlightLevel;
        public int __colorTempLevel;
        /// <summary>
        /// The constructor does not set this, so it is null until a caller assigns it.
        /// </summary>
        public string __HDRInfoBlob;
        public QDCMTYPES.ModeAttrs __attrs;
        /// <summary>
        /// Outer key is the capability; each value maps uint keys to call traces for that
        /// capability.
        /// </summary>
        private Dictionary<HWCapability, Dictionary<uint, ICallTrace>> __callTraces;

        public ApiMode
        (
            byte valOemCustomModeID, 
            string valOemCustomModeName, 
            QDCMTYPES.ModeAttrs modeAttrs,
            [MarshalAs(UnmanagedType.U1)] bool valOemDefaultMode,
            float backlightLevel,
            int colorTempLevel
        )
        {
            __oemCustomModeID = valOemCustomModeID;
            __oemCustomModeName = valOemCustomModeName;
            __oemDefaultMode = valOemDefaultMode;
            __backlightLevel = backlightLevel;
            __colorTempLevel = colorTempLevel;
            __attrs = modeAttrs;
            __callTraces = new Dictionary<HWCapability, Dictionary<uint, ICallTrace>>();
        }

        public void InsertCallTracesOfGlobalCapability
        (
            HWCapability capability, 
            Dictionary<uint, ICallTrace> callTraces
        )
        {
            // Assigning by indexer replaces any traces already stored for the same capability
            // instead of throwing on a duplicate key.
            __callTraces[capability] = callTraces;
        }

        public Dictionary<HWCapability, Dictionary<uint, ICallTrace>> GetCallTraces()
        {
            // Returns the internal dictionary itself, so callers that change it change this mode's
            // traces.
            return __callTraces;
        }
    }
}
