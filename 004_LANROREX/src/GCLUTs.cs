/*
 * Holds precomputed 1024-entry gamma lookup tables, exposed through static read-only properties,
 * that map a 10-bit input level to a 10-bit output level. On first use, each getter checks a
 * shared flag and calls InitializeStatics. That method fills every table field in one pass through
 * BuildTable and only then sets the flag. BuildTable samples a curve at i/1023, clamps the result
 * to 0..1 and scales it back to 0..1023, optionally snapping it first to one of the 256 8-bit
 * levels. PanelGammaEntriesFor builds one more table on demand from a user-picked gamma, without
 * caching it.
 */
using System;

namespace LANROREX
{
    public partial class GCLUTs
    {

        /// <summary>
        /// Returns the shared array itself, not a copy, so a caller that writes into it changes
        /// what every later caller of this property reads; every getter below behaves the same way.
        /// </summary>
        public static ushort[] EntriesLinear
        {
            get
            {
                // The first getter to run builds all the tables, not just this one; after that,
                // calls go straight to the return.
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesLinear;
            }
        }

        public static ushort[] EntriesRec709
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesRec709;
            }
        }

        public static ushort[] EntriesPcInternetFor8bitRounding
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesPcInternetFor8bitRounding;
            }
        }

        public static ushort[] EntriesPcInternetFor10bitRounding
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesPcInternetFor10bitRounding;
            }
        }

        public static ushort[] Entries2p2For8bitRounding
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries2p2For8bitRounding;
            }
        }

        public static ushort[] Entries2p2For10bitRounding
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries2p2For10bitRounding;
            }
        }

        public static ushort[] Entries1_OVER_1p9
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_1p9;
            }
        }

        public static ushort[] Entries1_OVER_1p15
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_1p15;
            }
        }

        public static ushort[] Entries1_OVER_2p0
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_2p0;
            }
        }

        public static ushort[] Entries1_OVER_2p1
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_2p1;
            }
        }

        public static ushort[] Entries1p15
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1p15;
            }
        }

        public static ushort[] Entries1p25
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1p25;
            }
        }

        public static ushort[] Entries1p3
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1p3;
            }
        }

        public static ushort[] Entries1_OVER_1p3
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_1p3;
            }
        }

        public static ushort[] Entries1_OVER_1p8
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries1_OVER_1p8;
            }
        }

        public static ushort[] EntriesRec709WithDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesRec709WithDither;
            }
        }

        public static ushort[] EntriesRec709NoDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesRec709NoDither;
            }
        }

        public static ushort[] EntriesPcInternetWithDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesPcInternetWithDither;
            }
        }

        public static ushort[] EntriesPcInternetNoDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entriesPcInternetNoDither;
            }
        }

        public static ushort[] Entries2p2WithDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries2p2WithDither;
            }
        }

        public static ushort[] Entries2p2NoDither
        {
            get
            {
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                return __entries2p2NoDither;
            }
        }

        /// <summary>
        /// Every getter, and GetGCLUTEntriesFor, checks this flag before reading a table, so no
        /// table field is read until InitializeStatics has been called at least once.
        /// </summary>
        private static bool __initializedStatics;

        /// <summary>
        /// Builds every table: 1024 entries on the 10-bit scale (0 to 1023), each the named curve
        /// applied to the entry's position in 0..1. Linear is the identity; Rec709 the BT.709
        /// transfer function; PcInternet the sRGB one; 2p2 the power 1/2.2; 1_OVER_x the power 1/x
        /// and 1px the power x. The 8-bit (NoDither) variants are rounded to the nearest of the 256
        /// 8-bit levels, the 10-bit (WithDither) ones to the nearest 10-bit level.
        /// </summary>
        private static void InitializeStatics()
        {
            // The Rec709 curve is linear below 0.018 and a power curve above it; e.g. i = 10 gives
            // v ≈ 0.00978, and 4.5 × v × 1023 = 45. The sRGB curve switches at 0.0031308 in the
            // same way.
            Func<double, double> rec709 = v => v < 0.018 ? 4.5 * v : 1.099 * Math.Pow(v, 0.45) - 0.099;
            Func<double, double> srgb = v => v <= 0.0031308 ? 12.92 * v : 1.055 * Math.Pow(v, 1.0 / 2.4) - 0.055;
            Func<double, double> twoPointTwo = v => Math.Pow(v, 1.0 / 2.2);

            __entriesLinear = BuildTable(v => v, false);
            __entriesRec709 = BuildTable(rec709, false);
            // This table is built exactly like the one above it (10-bit rounding), so the two hold
            // equal values but are separate arrays. The PcInternet and 2p2
            // For10bitRounding/WithDither pairs and the For8bitRounding/NoDither pairs follow the
            // same pattern.
            __entriesRec709WithDither = BuildTable(rec709, false);
            __entriesRec709NoDither = BuildTable(rec709, true);
            __entriesPcInternetFor8bitRounding = BuildTable(srgb, true);
            __entriesPcInternetFor10bitRounding = BuildTable(srgb, false);
            __entriesPcInternetWithDither = BuildTable(srgb, false);
            __entriesPcInternetNoDither = BuildTable(srgb, true);
            __entries2p2For8bitRounding = BuildTable(twoPointTwo, true);
            __entries2p2For10bitRounding = BuildTable(twoPointTwo, false);
            __entries2p2WithDither = BuildTable(twoPointTwo, false);
            __entries2p2NoDither = BuildTable(twoPointTwo, true);
            __entries1_OVER_1p15 = BuildTable(v => Math.Pow(v, 1.0 / 1.15), false);
            __entries1_OVER_1p3 = BuildTable(v => Math.Pow(v, 1.0 / 1.3), false);
            __entries1_OVER_1p8 = BuildTable(v => Math.Pow(v, 1.0 / 1.8), false);
            __entries1_OVER_1p9 = BuildTable(v => Math.Pow(v, 1.0 / 1.9), false);
            __entries1_OVER_2p0 = BuildTable(v => Math.Pow(v, 1.0 / 2.0), false);
            __entries1_OVER_2p1 = BuildTable(v => Math.Pow(v, 1.0 / 2.1), false);
            __entries1p15 = BuildTable(v => Math.Pow(v, 1.15), false);
            __entries1p25 = BuildTable(v => Math.Pow(v, 1.25), false);
            __entries1p3 = BuildTable(v => Math.Pow(v, 1.3), false);
            // The flag is set only after every assignment above; if a BuildTable call throws, it
            // stays false and the next getter runs the whole build again.
            __initializedStatics = true;
        }

        /// <summary>
        /// Each call parses the pick and allocates a fresh table, and nothing is stored in the
        /// static fields. Because the parse uses the invariant culture, a dot is read as the
        /// decimal point whatever the machine's locale. Text that isn't a number makes double.Parse
        /// throw FormatException.
        /// </summary>
        private static ushort[] PanelGammaEntriesFor(QDCMTYPES.UserPickGamma eUserPickGamma)
        {
            // The pick's GUI text is its gamma, e.g. "2.4".
            double gamma = double.Parse(QDCMTYPES.UserPickGammaToStringMapper.MapToUserString(eUserPickGamma), System.Globalization.CultureInfo.InvariantCulture);
            // The table applies the power 1/gamma, so a pick of 2.4 gives the curve v^(1/2.4), the
            // same shape as the fixed 1_OVER_x tables.
            return BuildTable(v => Math.Pow(v, 1.0 / gamma), false);
        }

        private static ushort[] BuildTable(Func<double, double> curve, bool roundTo8bit)
        {
            // Index i stands for the 10-bit input level i, so the table covers every input from 0
            // to 1023 with no gaps.
            ushort[] table = new ushort[1024];
            for (int i = 0; i < table.Length; i++)
            {
                double v = curve(i / 1023.0);
                // Clamping keeps the scaled value within 0..1023, so the ushort cast cannot go out
                // of range even when floating-point error pushes a curve's value at 1 slightly
                // above 1.
                v = Math.Min(1.0, Math.Max(0.0, v));
                // The 8-bit path first rounds to one of 256 levels and then maps that level back
                // to the 10-bit scale, so only 256 distinct outputs can appear. Take the identity
                // at i = 512, where v ≈ 0.50049: the 10-bit path gives round(512.0) = 512. The
                // 8-bit path gives round(127.63) = 128, then 128 × 1023 / 255 ≈ 513.51, which
                // rounds to 514. Math.Round rounds half to even at exact midpoints.
                table[i] = roundTo8bit ? (ushort)Math.Round(Math.Round(v * 255.0) * 1023.0 / 255.0) : (ushort)Math.Round(v * 1023.0);
            }
            return table;
        }

        /// <summary>
        /// Each field stays null until InitializeStatics runs, so read the tables through the
        /// getters, which trigger that build, rather than through the fields directly.
        /// </summary>
        private static ushort[] __entriesLinear;

        private static ushort[] __entriesRec709;

        private static ushort[] __entriesPcInternetFor8bitRounding;

        private static ushort[] __entriesPcInternetFor10bitRounding;

        private static ushort[] __entries2p2For8bitRounding;

        private static ushort[] __entries2p2For10bitRounding;

        private static ushort[] __entries1_OVER_1p9;

        private static ushort[] __entries1_OVER_1p15;

        private static ushort[] __entries1_OVER_2p0;

        private static ushort[] __entries1_OVER_2p1;

        private static ushort[] __entries1p15;

        private static ushort[] __entries1p25;

        private static ushort[] __entries1p3;

        private static ushort[] __entries1_OVER_1p3;

        private static ushort[] __entries1_OVER_1p8;

        private static ushort[] __entriesRec709WithDither;

        private static ushort[] __entriesRec709NoDither;

        private static ushort[] __entriesPcInternetWithDither;

        private static ushort[] __entriesPcInternetNoDither;

        private static ushort[] __entries2p2WithDither;

        /// <summary>
        /// Like the other 8-bit-rounded tables, this one holds only 256 distinct values, spaced
        /// about four 10-bit steps apart (1023 / 255 ≈ 4.01), from 0 up to 1023.
        /// </summary>
        private static ushort[] __entries2p2NoDither;
    }
}
