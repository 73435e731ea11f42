/*
 * Selects a gamma-correction lookup table for a chosen gamma and returns a private copy of it.
 * Both overloads make sure the shared static tables are set up on first use, map the gamma enum to
 * one array through a switch, send the panel-gamma cases to PanelGammaEntriesFor, and clone
 * whatever array was picked. The three-argument overload chooses a dithered or undithered variant
 * for REC_709, PC_INTERNET and 2P2 from the rounding mode and dither strength. The two-argument
 * overload instead chooses a 10-bit or 8-bit rounding variant for PC_INTERNET and 2P2, and uses a
 * single REC_709 table. A gamma with no case leaves the result null.
 */
using System;


namespace LANROREX
{
    public partial class GCLUTs
    {
        /// <summary>
        /// Returns a copy of the table for eUserPickGamma, or null for a value with no case. For
        /// REC_709, PC_INTERNET and 2P2 the no-dither table is used when rounding is
        /// GC_ROUNDING_OFF or ditherStrength is exactly 8, and the dithered table otherwise. For
        /// example, GC_ROUNDING_10bit with ditherStrength 8 gives the NoDither table, while the
        /// same rounding with strength 4 gives the WithDither table. All other gammas ignore both
        /// rounding and ditherStrength.
        /// </summary>
        public UInt16[] GetGCLUTEntriesFor(QDCMTYPES.UserPickGamma eUserPickGamma, QDCMTYPES.GC_ROUNDING rounding, UInt32 ditherStrength)
        {
            // Stays null if the switch reaches default, which also skips the clone step below.
            UInt16[] gclutEntriesForThisGamma = null;

            // The static tables are filled by InitializeStatics on the first call that finds the
            // flag unset, before the switch reads any of them.
            if (!__initializedStatics)
            {
                InitializeStatics();
            }

            switch (eUserPickGamma)
            {
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
                    gclutEntriesForThisGamma  = __entriesLinear;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
                    // Either condition alone picks the no-dither table: rounding switched off, or
                    // a strength of 8, whatever the other argument holds.
                    if(rounding == QDCMTYPES.GC_ROUNDING.GC_ROUNDING_OFF || ditherStrength == 8)
                        gclutEntriesForThisGamma = __entriesRec709NoDither;   
                    else
                        gclutEntriesForThisGamma = __entriesRec709WithDither;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
                    if (rounding == QDCMTYPES.GC_ROUNDING.GC_ROUNDING_OFF || ditherStrength == 8)
                        gclutEntriesForThisGamma = __entriesPcInternetNoDither;
                    else
                        gclutEntriesForThisGamma = __entriesPcInternetWithDither;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:
                    if (rounding == QDCMTYPES.GC_ROUNDING.GC_ROUNDING_OFF || ditherStrength == 8)
                        gclutEntriesForThisGamma = __entries2p2NoDither;
                    else
                        gclutEntriesForThisGamma = __entries2p2WithDither;

                    break;

                // From here on, each gamma maps to a single table that does not depend on rounding
                // or ditherStrength.
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P15:
                    gclutEntriesForThisGamma = __entries1_OVER_1p15;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P3:
                    gclutEntriesForThisGamma = __entries1_OVER_1p3;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P8:
                    gclutEntriesForThisGamma = __entries1_OVER_1p8;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P9:
                    gclutEntriesForThisGamma = __entries1_OVER_1p9;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P0:
                    gclutEntriesForThisGamma = __entries1_OVER_2p0;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P1:
                    gclutEntriesForThisGamma = __entries1_OVER_2p1;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P15:
                    gclutEntriesForThisGamma = __entries1p15;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P25:
                    gclutEntriesForThisGamma = __entries1p25;
                    break;

                // The assumed panel gammas 1.7 to 2.8 (the Panel GC page's presets) are the power
                // 1/gamma, like 2.2, built for each call.
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P9:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P0:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P1:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P3:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P4:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P5:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P7:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P8:
                    // The array built here is cloned below like the static tables, so the caller
                    // gets a copy of it as well.
                    gclutEntriesForThisGamma = PanelGammaEntriesFor(eUserPickGamma);
                    break;

                default:
                    // No table was chosen, so after the assert the method falls through and
                    // returns null.
                    DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
                    break;
            };

            // Clone on a UInt16[] copies every element, so the caller may change the returned
            // table without altering the shared static one that later calls read.
            if (gclutEntriesForThisGamma != null)
                gclutEntriesForThisGamma = (UInt16[])gclutEntriesForThisGamma.Clone();

            // Returns either null or a copy; the cached tables themselves are never handed out.
            return gclutEntriesForThisGamma;
        }

        /// <summary>
        /// Two-argument form with no dither choice. REC_709 always uses its one table, and
        /// PC_INTERNET and 2P2 pick the 10-bit rounding table only for GC_ROUNDING_10bit. Every
        /// other rounding value, GC_ROUNDING_OFF included, picks the 8-bit rounding table; for
        /// example, OFF with 2P2 returns a copy of __entries2p2For8bitRounding.
        /// </summary>
        public UInt16[] GetGCLUTEntriesFor(QDCMTYPES.UserPickGamma eUserPickGamma, QDCMTYPES.GC_ROUNDING rounding)
        {
            UInt16[] gclutEntriesForThisGamma = null;

            if (!__initializedStatics)
            {
                InitializeStatics();
            }

            switch (eUserPickGamma)
            {
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
                    gclutEntriesForThisGamma = __entriesLinear;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
                    // Unlike the three-argument overload, REC_709 has no rounding or dither
                    // variant here.
                    gclutEntriesForThisGamma = __entriesRec709;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
                    if (rounding == QDCMTYPES.GC_ROUNDING.GC_ROUNDING_10bit)
                        gclutEntriesForThisGamma = __entriesPcInternetFor10bitRounding;
                    else
                        gclutEntriesForThisGamma = __entriesPcInternetFor8bitRounding;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:
                    if (rounding == QDCMTYPES.GC_ROUNDING.GC_ROUNDING_10bit)
                        gclutEntriesForThisGamma = __entries2p2For10bitRounding;
                    else
                        gclutEntriesForThisGamma= __entries2p2For8bitRounding;

                    break;

                // The remaining cases match the three-argument overload, table for table.
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P15:
                    gclutEntriesForThisGamma = __entries1_OVER_1p15;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P3:
                    gclutEntriesForThisGamma = __entries1_OVER_1p3;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P8:
                    gclutEntriesForThisGamma = __entries1_OVER_1p8;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P9:
                    gclutEntriesForThisGamma = __entries1_OVER_1p9;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P0:
                    gclutEntriesForThisGamma = __entries1_OVER_2p0;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P1:
                    gclutEntriesForThisGamma = __entries1_OVER_2p1;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P15:
                    gclutEntriesForThisGamma = __entries1p15;
                    break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P25:
                    gclutEntriesForThisGamma = __entries1p25;
                    break;

                // The assumed panel gammas 1.7 to 2.8 (the Panel GC page's presets) are the power
                // 1/gamma, like 2.2, built for each call.
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P9:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P0:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P1:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P3:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P4:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P5:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P7:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P8:
                    gclutEntriesForThisGamma = PanelGammaEntriesFor(eUserPickGamma);
                    break;

                // A gamma with no case leaves the result null, and null is what the caller
                // receives.
                default:
                    DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
                    break;
            };

            // Copying here keeps the static tables unchanged by callers, just as in the other
            // overload.
            if (gclutEntriesForThisGamma != null)
                gclutEntriesForThisGamma = (UInt16[])gclutEntriesForThisGamma.Clone();

            // Callers must handle a null return when the default case was taken.
            return gclutEntriesForThisGamma;
        }

    }




}
