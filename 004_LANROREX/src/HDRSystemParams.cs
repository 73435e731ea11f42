/*
 * Bundles a chosen signal gamma with a nominal peak luminance; both constructors set the gamma.
 */
using System;
using INTPTR = System.IntPtr;
using BYTE = System.Byte;
using SHORT = System.Int16;
using USHORT = System.UInt16;
using UINT = System.UInt32;
using DWORD = System.UInt32;
using BOOL = System.Boolean;
using QDCMTYPES;

namespace LANROREX
{
    public class HDRSystemParams
    {
        public QDCMTYPES.UserPickGamma signalGamma;
        public Double nominalPeakLuminance;

        public HDRSystemParams(
            QDCMTYPES.UserPickGamma gamma,
            Double normPeakY)
        {
            signalGamma = gamma;
            nominalPeakLuminance = normPeakY;
        }

        public HDRSystemParams(
            QDCMTYPES.UserPickGamma gamma)
        {
            // nominalPeakLuminance is not assigned here, so it keeps its default of 0.0.
            signalGamma = gamma;
        }
    }
}
