using System;
using System.IO;
using QDCMTYPES;

namespace GammaMapFileUtils
{
    /// <summary>
    /// Reads gamut-map files: one entry per line, six numbers (input R, G, B, then output R, G,
    /// B), the layout Module1.ReadGamutMapLUTFromFile reads and the gamut-map call traces write. The fine table comes
    /// first, then an optional coarse table.
    /// </summary>
    public class GammaMapFileUtils
    {
        /// <summary>
        /// Fills a 17x17x17 table and its 5x5x5 coarse table. A file holding only the fine table
        /// gets the coarse table sampled from it (GAMUTMAPs.GetCoarseGAMUTMAPEntriesFromFine).
        /// </summary>
        public static bool UpdateGMfromFileWithCoarse(string file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entriesCoarse, bool withMessages)
        {
            GAMUTMAPEntry[] read = ReadEntries(file, withMessages);
            if (read == null || entries == null || read.Length < entries.Length)
            {
                return false;
            }
            Array.Copy(read, entries, entries.Length);
            if (entriesCoarse != null)
            {
                if (read.Length == entries.Length + entriesCoarse.Length)
                {
                    Array.Copy(read, entries.Length, entriesCoarse, 0, entriesCoarse.Length);
                }
                else if (read.Length == entries.Length && entries.Length == 4913 && entriesCoarse.Length == 125)
                {
                    Array.Copy(new LANROREX.GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(entries), entriesCoarse, 125);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills whichever of the two tables is given (17x17x17, or 13x13x13 coarse): the file must
        /// hold exactly the entries of the tables asked for, fine first.
        /// </summary>
        public static bool UpdateGMfromFile17x17x17WithCoarse(string file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entriesCoarse, bool withMessages)
        {
            GAMUTMAPEntry[] read = ReadEntries(file, withMessages);
            int fine = entries == null ? 0 : entries.Length;
            int coarse = entriesCoarse == null ? 0 : entriesCoarse.Length;
            if (read == null || read.Length != fine + coarse)
            {
                return false;
            }
            if (entries != null)
            {
                Array.Copy(read, entries, fine);
            }
            if (entriesCoarse != null)
            {
                Array.Copy(read, fine, entriesCoarse, 0, coarse);
            }
            return true;
        }

        private static GAMUTMAPEntry[] ReadEntries(string file, bool withMessages)
        {
            string text = LANROREX.FileUtils.GetStrFromFile(file, Path.GetExtension(file));
            if (text == null)
            {
                if (withMessages)
                {
                    LANROREX.DBG.Log(LANROREX.SystemLogLevel.Error, "GamutMap", "Missing gamut map file " + file);
                }
                return null;
            }
            string[] lines = text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            GAMUTMAPEntry[] read = new GAMUTMAPEntry[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                string[] vals = lines[i].Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (vals.Length != 6)
                {
                    if (withMessages)
                    {
                        LANROREX.DBG.Log(LANROREX.SystemLogLevel.Error, "GamutMap", "Invalid format in " + file + " line " + (i + 1));
                    }
                    return null;
                }
                read[i].@in.r = (uint)Math.Round(Convert.ToDouble(vals[0]));
                read[i].@in.g = (uint)Math.Round(Convert.ToDouble(vals[1]));
                read[i].@in.b = (uint)Math.Round(Convert.ToDouble(vals[2]));
                read[i].@out.r = (uint)Math.Round(Convert.ToDouble(vals[3]));
                read[i].@out.g = (uint)Math.Round(Convert.ToDouble(vals[4]));
                read[i].@out.b = (uint)Math.Round(Convert.ToDouble(vals[5]));
            }
            return read;
        }
    }
}
