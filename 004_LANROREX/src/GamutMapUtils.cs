/*
 * Loads gamut map tables from a file through GammaMapFileUtils, into arrays the caller passes or
 * into scratch arrays. The 17x17x17 reader is used when has3dlut13x13x13 is set, and the standard
 * reader otherwise. The class also reports the entry counts of the grids.
 */
using System;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
    public class GamutMapUtils
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool PopulateGMfromFile(String file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entriesCoarse, [MarshalAs(UnmanagedType.U1)] bool has3dlut13x13x13)
        {
            return has3dlut13x13x13 ? GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFile17x17x17WithCoarse(file, entries, entriesCoarse, true) :
                GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFileWithCoarse(file, entries, entriesCoarse, true);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool CanUploadGlobalGAMUTMAPfrom(String file, [MarshalAs(UnmanagedType.U1)] bool has3dlut13x13x13)
        {
            GAMUTMAPEntry[] entries;
            GAMUTMAPEntry[] entriesCoarse;
            // With the flag set, a fine-only load into 4913 entries (17x17x17) is tried first. If
            // that fails, a coarse-only load into 2197 entries (13x13x13) is tried instead.
            if (has3dlut13x13x13)
            {
                entries = new GAMUTMAPEntry[4913];
                entriesCoarse = null;
                if (true == GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFile17x17x17WithCoarse(file, entries, entriesCoarse, true))
                    return true;
                else
                {
                    entries = null;
                    entriesCoarse = new GAMUTMAPEntry[2197];
                }
            }
            else
            {
                // Without the flag, a 4913-entry fine array and a 125-entry (5x5x5) coarse array
                // are filled together.
                entries = new GAMUTMAPEntry[4913];
                entriesCoarse = new GAMUTMAPEntry[125];
            }

            // The arrays are scratch space, and only the success flag leaves this method.
            return (has3dlut13x13x13 ? GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFile17x17x17WithCoarse(file, entries, entriesCoarse, true) :
                GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFileWithCoarse(file, entries, entriesCoarse, true));
        }

        /// <summary>
        /// 729 is 9x9x9, the entry count of a 9-point-per-axis grid.
        /// </summary>
        public static int GetGMEntriesSize() { return 729; }

        public static int GetGM17x17x17EntriesSize() { return 4913; }
        public static int GetGM5x5x5EntriesSize() { return 125; }
        public static int GetGM13x13x13EntriesSize() { return 2197; }

    }
}
