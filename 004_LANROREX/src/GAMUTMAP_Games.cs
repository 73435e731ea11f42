/*
 * Declares static state for this partial class: an initialization flag and a UInt16 array.
 */
using System;


namespace LANROREX
{
#pragma warning disable CA1822, CA2211, RCS1163, RCS1213, RCS1224, RCS1225
    public partial class GAMUTMAP_Games
    {
        private static Boolean __initializedStatics = false;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private static UInt16[] __gm_17x17x17;
    }
}
