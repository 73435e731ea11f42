/*
 * Builds new default-adjustment dictionaries keyed by name, creating fresh objects on every call,
 * so a caller may change what it receives without affecting later calls. The capacities match the
 * entry counts. Keys use the default case-sensitive comparer, so lookups need the exact text, such
 * as "SKY" or "Reds".
 */
using System.Collections.Generic;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// The factory-default picture adjustments: limits, default and user adjustment per memory
    /// colour (SKY, SKIN, GREENERY) and per six-zone hue range.
    /// </summary>
    public class DefaultAdjustments
    {
        public static Dictionary<string, PA_MEM_COL_ADJS> CreateMemColAdjs()
        {
            Dictionary<string, PA_MEM_COL_ADJS> adjs = new Dictionary<string, PA_MEM_COL_ADJS>(3);
            // By the constructor's order, the first adjustment is the hue one and is the only one
            // that differs between colours. The saturation and value adjustments share (0, 100,
            // 33, 0). With adjEnable false and blendingEnable true, every colour starts with
            // adjustment off and blending on.
            adjs.Add("SKY", new PA_MEM_COL_ADJS(new PA_MEM_COL_ADJ(195, 255, 15, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), false, true));
            adjs.Add("SKIN", new PA_MEM_COL_ADJS(new PA_MEM_COL_ADJ(0, 45, 15, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), false, true));
            adjs.Add("GREENERY", new PA_MEM_COL_ADJS(new PA_MEM_COL_ADJ(75, 135, 15, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), new PA_MEM_COL_ADJ(0, 100, 33, 0), false, true));
            return adjs;
        }

        /// <summary>
        /// Each zone's limits span 90 degrees of hue and successive zones start 60 degrees apart.
        /// </summary>
        public static Dictionary<string, PA_SIX_ZONE_ADJS> CreateSixZoneAdjs()
        {
            Dictionary<string, PA_SIX_ZONE_ADJS> adjs = new Dictionary<string, PA_SIX_ZONE_ADJS>(6);
            // The Reds range wraps through 0: from 315 degrees, adding 90 gives 405, which is 45
            // after subtracting 360.
            adjs.Add("Reds", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(315u, 45u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            adjs.Add("Yellows", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(15u, 105u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            adjs.Add("Greens", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(75u, 165u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            adjs.Add("Cyans", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(135u, 225u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            adjs.Add("Blues", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(195u, 285u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            adjs.Add("Magentas", new PA_SIX_ZONE_ADJS(new PA_SIX_ZONE_ADJ(255u, 345u, 0), new PA_SIX_ZONE_ADJ(10u, 100u, 0), new PA_SIX_ZONE_ADJ(0u, 100u, 0), true));
            return adjs;
        }
    }
}
