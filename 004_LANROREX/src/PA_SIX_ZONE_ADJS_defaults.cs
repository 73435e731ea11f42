/*
 * Returns the six-zone default adjustments, keyed by string, from DefaultAdjustments.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class PA_SIX_ZONE_ADJS_defaults
    {
        public static Dictionary<string, PA_SIX_ZONE_ADJS> Create()
        {
            return DefaultAdjustments.CreateSixZoneAdjs();
        }
    }
}
