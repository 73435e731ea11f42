/*
 * Maps a text name to the Correction member with exactly that name.
 */
using System;

namespace QDCMTYPES
{
    public class StringToCorrectionMapper
    {
        public static Correction MapToCorrection(string str)
        {
            foreach (Correction c in Enum.GetValues(typeof(Correction)))
            {
                // Ordinal, case-sensitive comparison. A null or unmatched name falls through to
                // Correction.unknown.
                if (str == c.ToString())
                {
                    return c;
                }
            }
            return Correction.unknown;
        }
    }
}
