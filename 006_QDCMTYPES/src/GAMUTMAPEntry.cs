namespace QDCMTYPES
{
    /// <summary>
    /// One node of a 3D gamut map LUT: the input colour and the colour it maps to.
    /// </summary>
    public struct GAMUTMAPEntry
    {
        public struct RGB
        {
            public uint r;
            public uint g;
            public uint b;
        }

        public RGB @in;
        public RGB @out;
    }
}
