namespace QDCMTYPES
{
    /// <summary>
    /// A 1D LUT per channel. The arrays are held, not copied.
    /// </summary>
    public class RGBLUT
    {
        public ushort[] entriesR;
        public ushort[] entriesG;
        public ushort[] entriesB;

        public RGBLUT(ushort[] valEntriesR, ushort[] valEntriesG, ushort[] valEntriesB)
        {
            this.entriesR = valEntriesR;
            this.entriesG = valEntriesG;
            this.entriesB = valEntriesB;
        }
    }
}
