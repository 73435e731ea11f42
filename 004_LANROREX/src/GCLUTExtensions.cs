namespace LANROREX
{
    /// <summary>
    /// Static utility class
    /// </summary>
    public static class GCLUTExtensions
    {
        /// <summary>
        /// Fills entries 0..maxLUTEntryIndex from a gamma file (one value per entry, plain or
        /// encrypted). False when the file is missing, holds too few values or a value that is
        /// not an entry; entries may then be partly filled.
        /// </summary>
        public static bool TryPopulateWith(this ushort[] entries, string gammaFile, ushort maxLUTEntryIndex)
        {
            if (gammaFile == null)
            {
                return false;
            }
            return Utils.GCLUTFile2Array(entries, gammaFile, maxLUTEntryIndex);
        }
    }
}
