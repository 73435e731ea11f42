/*
 * Supplies the default dither table from WinCmnAvsDefaults.DITHER, as a new list or as that array,
 * plus named dither strength constants.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    public class DITHER_defaults
    {
        public static List<UInt32> Create()
        {
            return new List<UInt32>(WinCmnAvsDefaults.DITHER.pdwDitherData);
        }

        public static UInt32[] CreateArray()
        {
            return WinCmnAvsDefaults.DITHER.pdwDitherData;
        }

        public const UInt32 STRENGTH_HIGH = 0;
        public const UInt32 STRENGTH_MID  = 5;
        public const UInt32 STRENGTH_LOW  = 6;
        public const UInt32 STRENGTH_OFF  = 8;
  }
}
