using System;

namespace Talvavan.RALDALIN.Tools.CIE
{
    /// <summary>
    /// HDR10 signal levels: 10-bit codes on the SMPTE ST 2084 (PQ) curve, where full code stands
    /// for 10000 nits.
    /// </summary>
    public class HDR
    {
        #region variable
        private const int CODE_MAX = 1023;
        private const double PQ_MAX_NITS = 10000.0;
        private const int LUT_NODES = 17;
        #endregion

        #region public method
        /// <summary>
        /// PQ EOTF of a 10-bit code, in nits: 0 gives 0, 1023 gives 10000.
        /// </summary>
        public double Code2Nits(int code)
        {
            double M1 = 0.1593017578125;     // 2610 / (4096 * 4)
            double M2 = 78.84375;            // 2523 / 4096 * 128
            double C1 = 0.8359375;           // 3424 / 4096
            double C2 = 18.8515625;          // 2413 / 4096 * 32
            double C3 = 18.6875;             // 2392 / 4096 * 32

            double e = Math.Pow((double)code / CODE_MAX, 1 / M2);
            double l = Math.Max(e - C1, 0.0) / (C2 - (C3 * e));
            return Math.Pow(l, 1.0 / M1) * PQ_MAX_NITS;
        }

        /// <summary>
        /// Default tone map: 17 nodes of four ints each (index, input code, output code, error),
        /// input codes evenly spread over the 10-bit range. No tone-map curve is given, so each
        /// node passes its code through unchanged with no error.
        /// </summary>
        public int[] TMDefaultLut
        {
            get
            {
                int[] lut = new int[LUT_NODES * 4];
                int step = (CODE_MAX + 1) / (LUT_NODES - 1);
                for (int i = 0; i < LUT_NODES; i++)
                {
                    int code = Math.Min(i * step, CODE_MAX);
                    lut[i * 4] = i;
                    lut[i * 4 + 1] = code;
                    lut[i * 4 + 2] = code;
                    lut[i * 4 + 3] = 0;
                }
                return lut;
            }
        }
        #endregion
    }
}
