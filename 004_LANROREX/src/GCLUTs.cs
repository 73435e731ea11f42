namespace LANROREX
{
    public partial class GCLUTs
    {

        /// <summary>
        /// The getters below share one pattern: build all tables on first use, then return one
        /// table. A new table needs its own private field, a getter with the same flag check, and
        /// code in InitializeStatics that fills it. Without that code the getter returns the
        /// field's default value, null.
        /// </summary>
        public static ushort[] EntriesLinear
        {
            get
            {
                // This check is repeated in every getter so that any property can be the first one
                // touched. The tables are then built on whichever access comes first, rather than
                // at a fixed point in start-up.
                if (!__initializedStatics)
                {
                    InitializeStatics();
                }
                // The getter returns the stored array itself, not a copy, so every caller of a
                // property gets the same instance. Writing into an element changes the table for
                // every other part of the program that reads that property.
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

        /// <summary>
        /// Separate tables are kept for 8-bit and 10-bit rounding because the same curve rounds to
        /// different entries at each output depth. Callers pick the table that matches the target
        /// depth.
        /// </summary>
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

        /// <summary>
        /// The WithDither and NoDither pairs are distinct fields, so the two variants of a curve
        /// can hold different entries and are not read from one array.
        /// </summary>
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
        /// Every public getter checks this flag before reading its table, so no table field is read
        /// until InitializeStatics has been called at least once. Only the getters shown here test
        /// the flag; reading a private table field directly elsewhere in the class skips that step.
        /// </summary>
        private static bool __initializedStatics;

        /// <summary>
        /// Each field below is returned by exactly one public getter of matching name. A field's
        /// value is whatever InitializeStatics assigns to it, and stays null until that happens.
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

        private static ushort[] __entries2p2NoDither;
    }
}
