/*
 * Holds fixed colour lookup tables whose entries pair an input RGB point with an output RGB point,
 * each channel on a 0 to 0x1000 scale. A static constructor fills the tables once before first
 * use. GetGAMUTMAPEntriesFor hands a table out by UserPickGM value, and
 * GetCoarseGAMUTMAPEntriesFor thins a 4913-entry table down to 125 entries through
 * GetCoarseGAMUTMAPEntriesFromFine. Values the switches do not list fall through to DBG.Assert and
 * a null return.
 */
using System;

using QDCMTYPES;

namespace LANROREX
{
    public class GAMUTMAPs : Object
    {
        static bool __initializedStatics = false;

        static GAMUTMAPEntry[] __gmUnity;
        static GAMUTMAPEntry[] __gm5;
        static GAMUTMAPEntry[] __gm10;

        static GAMUTMAPEntry[] __gmUnity_17x17x17;
        static GAMUTMAPEntry[] __gmVibrant1_17x17x17;
        static GAMUTMAPEntry[] __gmVibrant2_17x17x17;
        static GAMUTMAPEntry[] __gmLandscape_17x17x17;
        static GAMUTMAPEntry[] __gmGames_17x17x17;
        static GAMUTMAPEntry[] __gmBW_2_17x17x17;
        static GAMUTMAPEntry[] __gmBW_5_17x17x17;
        static GAMUTMAPEntry[] __gmColorInvert_17x17x17;

        // static constructor
        // Only the tables whose names say what they hold are built: the identity maps on the
        // 9x9x9 and 17x17x17 grids and the colour inversion. The other tables are not in the
        // source and stay null.
        static GAMUTMAPs()
        {
            // The grid has nine steps of 0x200 per channel (0, 0x200 … 0x1000), so 9*9*9 = 729
            // entries. Red varies fastest, giving index = r + 9g + 81b in step units; entry 10,
            // for example, is r=0x200, g=0x200, b=0.
            __gmUnity = new GAMUTMAPEntry[729];
            uint i = 0;
            for (uint b = 0; b <= 0x1000; b += 0x200)
                for (uint g = 0; g <= 0x1000; g += 0x200)
                    for (uint r = 0; r <= 0x1000; r += 0x200, ++i)
                    {
                        __gmUnity[i].@in.r = r;
                        __gmUnity[i].@out.r = r;
                        __gmUnity[i].@in.g = g;
                        __gmUnity[i].@out.g = g;
                        __gmUnity[i].@in.b = b;
                        __gmUnity[i].@out.b = b;
                    }

            __gmUnity_17x17x17 = new GAMUTMAPs().gen_3dLUT(UserPickGM.USER_PICK_GM_NONE_17x17x17);

            // gen_3dLUT builds a new array on each call, so rewriting outputs here leaves
            // __gmUnity_17x17x17 as the identity.
            __gmColorInvert_17x17x17 = new GAMUTMAPs().gen_3dLUT(UserPickGM.USER_PICK_GM_NONE_17x17x17);
            for (i = 0; i < __gmColorInvert_17x17x17.Length; ++i)
            {
                // Each output is the channel mirrored about the scale. For example, in 0 gives
                // 0x1000 and in 0x400 gives 0xC00. Inputs never exceed 0x1000, so the unsigned
                // subtraction cannot wrap.
                __gmColorInvert_17x17x17[i].@out.r = 0x1000 - __gmColorInvert_17x17x17[i].@in.r;
                __gmColorInvert_17x17x17[i].@out.g = 0x1000 - __gmColorInvert_17x17x17[i].@in.g;
                __gmColorInvert_17x17x17[i].@out.b = 0x1000 - __gmColorInvert_17x17x17[i].@in.b;
            }
        }

        /// <summary>
        /// Returns the shared static array itself, so a caller that writes into it changes the
        /// table for every later caller.
        /// </summary>
        public GAMUTMAPEntry[] GetGAMUTMAPEntriesFor( UserPickGM eGM )
        {
            switch (eGM)
            {
                case UserPickGM.USER_PICK_GM_NONE:
                    return __gmUnity;
                case UserPickGM.USER_PICK_GM_5:
                    return __gm5;
                case UserPickGM.USER_PICK_GM_10:
                    return __gm10;
                case UserPickGM.USER_PICK_GM_NONE_17x17x17:
                    return __gmUnity_17x17x17;
                case UserPickGM.USER_PICK_GM_VIBRANT1_17x17x17:
                    return __gmVibrant1_17x17x17;
                case UserPickGM.USER_PICK_GM_VIBRANT2_17x17x17:
                    return __gmVibrant2_17x17x17;
                case UserPickGM.USER_PICK_GM_LANDSCAPE_17x17x17:
                    return __gmLandscape_17x17x17;
                case UserPickGM.USER_PICK_GM_GAMES_17x17x17:
                    return __gmGames_17x17x17;
                case UserPickGM.USER_PICK_GM_BW_2_17x17x17:
                    return __gmBW_2_17x17x17;
                case UserPickGM.USER_PICK_GM_BW_5_17x17x17:
                    return __gmBW_5_17x17x17;
                case UserPickGM.USER_PICK_GM_COLOR_INVERT_17x17x17:
                    return __gmColorInvert_17x17x17;
            }

            DBG.Assert(false, "\n\nUnsupported UserPickGM\n\n");
            return null;
        }

        public GAMUTMAPEntry[] GetCoarseGAMUTMAPEntriesFor( UserPickGM eGM17x17x17 )
        {
            GAMUTMAPEntry[] gmLUT = GetGAMUTMAPEntriesFor(eGM17x17x17);
            if (gmLUT == null)
                return null;

            // Only the 17x17x17 values are coarsened. USER_PICK_GM_NONE, _5 and _10 fall through
            // to the assert and return null.
            switch (eGM17x17x17)
            {
                case UserPickGM.USER_PICK_GM_NONE_17x17x17:
                case UserPickGM.USER_PICK_GM_VIBRANT1_17x17x17:
                case UserPickGM.USER_PICK_GM_VIBRANT2_17x17x17:
                case UserPickGM.USER_PICK_GM_LANDSCAPE_17x17x17:
                case UserPickGM.USER_PICK_GM_GAMES_17x17x17:
                case UserPickGM.USER_PICK_GM_BW_2_17x17x17:
                case UserPickGM.USER_PICK_GM_BW_5_17x17x17:
                case UserPickGM.USER_PICK_GM_COLOR_INVERT_17x17x17:
                    return GetCoarseGAMUTMAPEntriesFromFine(gmLUT);

            }

            DBG.Assert(false, "\n\nUnsupported UserPickGM\n\n");
            return null;
        }

        /// <summary>
        /// Keeps grid indices 0, 4, 8, 12 and 16 on each axis (values 0, 0x400, 0x800, 0xC00,
        /// 0x1000), giving 5*5*5 = 125 entries in the same blue, green, red order. The input must
        /// use the 17-step layout with index r + 17g + 289b.
        /// </summary>
        public GAMUTMAPEntry[] GetCoarseGAMUTMAPEntriesFromFine( GAMUTMAPEntry[] fineEntries )
        {
            GAMUTMAPEntry[] coarseEntries = new GAMUTMAPEntry[125];

            uint coarse = 0;
            // fine tracks the flat index into the 17-step table. A skipped blue plane adds 289 and
            // a skipped green row adds 17, so fine stays aligned. For example, coarse entry 5
            // (green index 4, red 0) takes fine[68].
            uint fine = 0;
            uint i_r, i_g, i_b;
            for (i_b = 0; i_b < 17; ++i_b)
            {
                if ( i_b!=0 && i_b!=4 && i_b!=8 && i_b!=12 && i_b!=16)
                {
                    fine += 17 * 17;
                    continue;
                }

                for (i_g = 0; i_g < 17; ++i_g)
                {
                    if ( i_g!=0 && i_g!=4 && i_g!=8 && i_g!=12 && i_g!=16)
                    {
                        fine += 17;
                        continue;
                    }

                    for( i_r = 0; i_r < 17; ++i_r )
                    {
                        if ( i_r!=0 && i_r!=4 && i_r!=8 && i_r!=12 && i_r!=16)
                        {
                            ++fine;
                            continue;
                        }

                        coarseEntries[coarse++] = fineEntries[fine];

                        ++fine;
                    }
                }
            }

            return coarseEntries;
        }

        /// <summary>
        /// Reports true when every entry's input point is all zero, as in a freshly allocated
        /// array; output values are not examined. A zero-length array also returns true.
        /// </summary>
        public bool isEmpty( GAMUTMAPEntry[] gmLUT )
        {
            DBG.Assert((gmLUT != null), "Empty handle" );

            int i;
            int count = gmLUT.Length;
            for (i = 0; i < count; ++i)
            {
                if (gmLUT[i].@in.r != 0)
                    return false;
                if (gmLUT[i].@in.g != 0)
                    return false;
                if (gmLUT[i].@in.b != 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Matches GetGAMUTMAPEntriesFor for every value except USER_PICK_GM_NONE_17x17x17. For
        /// that value it builds a fresh identity table instead of returning a stored one.
        /// </summary>
        GAMUTMAPEntry[] gen_3dLUT( UserPickGM eGM )
        {
            switch( eGM )
            {
                case UserPickGM.USER_PICK_GM_NONE:
                    return __gmUnity;
                case UserPickGM.USER_PICK_GM_5:
                    return __gm5;
                case UserPickGM.USER_PICK_GM_10:
                    return __gm10;
                case UserPickGM.USER_PICK_GM_NONE_17x17x17:
                    uint i;
                    // There are 17 steps of 0x100 per channel, so 17*17*17 = 4913 entries. Red
                    // varies fastest, as in the 9-step grid.
                    GAMUTMAPEntry[] gmLUT = new GAMUTMAPEntry[4913];
                    uint r, g, b;
                    for( i = 0, b = 0; b <= 0x1000; b += 0x100)
                        for( g = 0; g <= 0x1000; g += 0x100)
                            for( r = 0; r <= 0x1000; r += 0x100, ++i)
                            {
                                gmLUT[i].@in.r = r;
                                gmLUT[i].@out.r = r;
                                gmLUT[i].@in.g = g;  
                                gmLUT[i].@out.g = g;  
                                gmLUT[i].@in.b = b;  
                                gmLUT[i].@out.b = b;  
                            }
                    return gmLUT;
                case UserPickGM.USER_PICK_GM_VIBRANT1_17x17x17:
                    return __gmVibrant1_17x17x17;
                case UserPickGM.USER_PICK_GM_VIBRANT2_17x17x17:
                    return __gmVibrant2_17x17x17;
                case UserPickGM.USER_PICK_GM_LANDSCAPE_17x17x17:
                    return __gmLandscape_17x17x17;
                case UserPickGM.USER_PICK_GM_GAMES_17x17x17:
                    return __gmGames_17x17x17;
                case UserPickGM.USER_PICK_GM_BW_2_17x17x17:
                    return __gmBW_2_17x17x17;
                case UserPickGM.USER_PICK_GM_BW_5_17x17x17:
                    return __gmBW_5_17x17x17;
                case UserPickGM.USER_PICK_GM_COLOR_INVERT_17x17x17:
                    return __gmColorInvert_17x17x17;
            }

            DBG.Assert(false, "\n\nUnsupported UserPickGM\n\n");
            return null;
        }


        /// <summary>
        /// Fills gmLUT from a flat array of six values per entry (in r, g, b, then out r, g, b). It
        /// runs only when gmLUT has exactly 4913 entries and rawLUT exactly 29478 values. Otherwise
        /// it returns false and leaves gmLUT untouched.
        /// </summary>
        bool CopyLUT( ushort[] rawLUT, GAMUTMAPEntry[] gmLUT)
        {
            // The read position peaks at 29478, which fits in a ushort.
            ushort @in = 0;
            if( gmLUT.Length == 4913 && rawLUT.Length == 3*4913*2)
            {
                int gm = 0;
                do
                {
                    gmLUT[gm].@in.r = rawLUT[@in++];
                    gmLUT[gm].@in.g = rawLUT[@in++];
                    gmLUT[gm].@in.b = rawLUT[@in++];
                    gmLUT[gm].@out.r = rawLUT[@in++];          
                    gmLUT[gm].@out.g = rawLUT[@in++];          
                    gmLUT[gm].@out.b = rawLUT[@in++];
                    ++gm;
                }
                while (gm < 4913);

                return true;
            }
            return false;
        }
    }
}
