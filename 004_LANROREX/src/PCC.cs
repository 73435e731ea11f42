/*
 * Both methods return PCCCUtils.MatrixOrderFor for the MDP version, so the correction matrix and
 * the OLED gamut matrix have the same order.
 */
using System;

namespace LANROREX
{
    public class PCC
    {
        static public UInt16 CorrectionMatrixOrderFor(MdpVersion mdpVersion)
        {
            return PCCCUtils.MatrixOrderFor(mdpVersion);
        }

        public static UInt16 OledGamutMappingMatrixOrderFor(MdpVersion mdpVersion)
        {
            return PCCCUtils.MatrixOrderFor(mdpVersion);
        }
    }
}
