using System;

namespace LANROREX
{
    /// <summary>
    /// Polynomial colour-correction (PCC) facts that depend on the MDP hardware.
    /// </summary>
    public class PCCCUtils
    {
        /// <summary>
        /// The number of coefficients per colour plane: the MDP5 PCC block takes the constant,
        /// linear, cross, square and RGB terms (c, r, g, b, rr, gg, bb, rg, gb, rb, rgb of a PCCV).
        /// Other generations are not supported and assert.
        /// </summary>
        public static UInt16 MatrixOrderFor(MdpVersion mdpVersion)
        {
            if (mdpVersion.generation == Generation.MDP5)
            {
                return 11;
            }
            DBG.Assert(false, "Unsupported MDP generation for PCC: " + mdpVersion.generation);
            return 0;
        }
    }
}
