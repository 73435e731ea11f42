using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.CIE;

namespace Talvavan.RALDALIN.Tools.UI
{
    class DataMapFC
    {
        /// <summary>
        /// dither
        /// </summary>
        public static QDCMTYPES.DITHERCONFIG Map(DitherConfig dither)
        {
            if (dither == null) return null;
            bool enable = dither.Enable;
            int mode = dither.Mode;
            int r = dither.StrengthR;
            int g = dither.StrengthG;
            int b = dither.StrengthB;
            // Mode is passed as the uint argument, and the DITHER_MODE argument is always its
            // default value.
            var config = new QDCMTYPES.DITHERCONFIG(enable, (uint)r, (uint)g, (uint)b, (uint)mode, default(QDCMTYPES.DITHER_MODE));
            return config;
        }

        /// <summary>
        /// test pattern
        /// </summary>
        public static QDCMTYPES.ColorPattern Map(TestPatternConfig testPattern)
        {
            if (testPattern == null) return null;
            bool enableOPR = testPattern.EnableOPR;
            // With OPR enabled the background keeps the values from the ColorRGB constructor. With
            // it disabled, OPR stays OPR_OFF.
            double opr = QDCMTYPES.ColorPattern.OPR_OFF;
            ushort bitdepth = (ushort)testPattern.BitDepth;
            ushort coverage = (ushort)testPattern.Coverage;
            var backColor = new QDCMTYPES.ColorRGB(bitdepth);
            if (enableOPR)
            {
                opr = testPattern.OPR;
            }
            else
            {
                backColor.R = (ushort)testPattern.BackgroundR;
                backColor.G = (ushort)testPattern.BackgroundG;
                backColor.B = (ushort)testPattern.BackgroundB;
            }
            // Coverage is a percentage here and a fraction downstream, e.g. 50 becomes 0.5.
            var cp = new QDCMTYPES.ColorPattern((double)coverage / 100.0, enableOPR, opr, backColor);
            return cp;
        }
    }
}
