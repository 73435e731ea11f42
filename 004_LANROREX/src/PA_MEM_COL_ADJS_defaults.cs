/*
 * Returns the memory color default adjustments, keyed by string, from DefaultAdjustments.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class PA_MEM_COL_ADJS_defaults
    {
        public static Dictionary<string, QDCMTYPES.PA_MEM_COL_ADJS> Create()
        {
            return DefaultAdjustments.CreateMemColAdjs();
        }
    }
}
