using System;

namespace LANROREX
{
    /// <summary>
    /// Default data of the display pipeline. DITHER is the 4x4 ordered-dither matrix of
    /// Module1.GetDitherPattern.
    /// </summary>
    public class WinCmnAvsDefaults
    {
        public class DITHER
        {
            public static UInt32[] pdwDitherData = Module1.GetDitherPattern();
        }
    }
}
