namespace QDCMTYPES
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The result of one probe reading. Code fills it by byte offset, so the layout is fixed:
    /// nBad at 0, XYZ_status2 at 1, XYZ_status at 4 and X, Y, Z as doubles at 8, 16 and 24. A
    /// probe that reads luminance and chromaticity (Yxy) puts them after the XYZ block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Probe_Output
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct XYZ_Values
        {
            public double X;
            public double Y;
            public double Z;
        }

        public sbyte nBad;
        public sbyte XYZ_status2;
        public int XYZ_status;
        public XYZ_Values XYZ;
        public double AbsYxy_luminance;
        public double AbsYxy_x;
        public double AbsYxy_y;
    }
}
