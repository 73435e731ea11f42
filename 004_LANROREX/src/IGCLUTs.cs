using System;

namespace LANROREX
{
    /// <summary>
    /// The inverse-gamma (IGC) tables: for a gamma pick, the curve that takes content encoded with
    /// that gamma back to linear light, so it undoes the matching GCLUTs curve. The table has one
    /// entry per input code on the 12-bit scale (0 to 4095): 256 entries for codes 0..255, or 257
    /// entries whose last one stands for full scale.
    /// </summary>
    public class IGCLUTs
    {
        public const UInt32 IGCLUT_SIZE_256 = 256;
        public const UInt32 IGCLUT_SIZE_257 = 257;

        /// <summary>
        /// Returns null, after the assert, for a pick with no curve of its own (unknown, custom,
        /// correction, HLG).
        /// </summary>
        public UInt16[] GetIGCLUTEntriesFor(QDCMTYPES.UserPickGamma eUserPickGamma, UInt32 lutSize)
        {
            Func<double, double> curve = null;

            switch (eUserPickGamma)
            {
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_LINEAR:
                    curve = v => v;
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_REC_709_WPC:
                    curve = v => v < 0.081 ? v / 4.5 : Math.Pow((v + 0.099) / 1.099, 1.0 / 0.45);
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET_WPC:
                    curve = v => v <= 0.04045 ? v / 12.92 : Math.Pow((v + 0.055) / 1.055, 2.4);
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:
                    // ST 2084 (PQ): full scale stands for 10000 nits.
                    curve = v =>
                    {
                        double p = Math.Pow(v, 1.0 / 78.84375);
                        return Math.Pow(Math.Max(p - 0.8359375, 0.0) / (18.8515625 - 18.6875 * p), 1.0 / 0.1593017578125);
                    };
                    break;

                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P15: curve = PowerCurve(1.0 / 1.15); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P3: curve = PowerCurve(1.0 / 1.3); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P8: curve = PowerCurve(1.0 / 1.8); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_1P9: curve = PowerCurve(1.0 / 1.9); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P0: curve = PowerCurve(1.0 / 2.0); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1_OVER_2P1: curve = PowerCurve(1.0 / 2.1); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P15: curve = PowerCurve(1.15); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P25: curve = PowerCurve(1.25); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P7: curve = PowerCurve(1.7); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P8: curve = PowerCurve(1.8); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_1P9: curve = PowerCurve(1.9); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P0: curve = PowerCurve(2.0); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P1: curve = PowerCurve(2.1); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2:
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2_WPC: curve = PowerCurve(2.2); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P3: curve = PowerCurve(2.3); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P4: curve = PowerCurve(2.4); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P5: curve = PowerCurve(2.5); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6: curve = PowerCurve(2.6); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P7: curve = PowerCurve(2.7); break;
                case QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P8: curve = PowerCurve(2.8); break;

                default:
                    DBG.Assert(false, "\n\nUnsupported UserPickGamma\n\n");
                    return null;
            }

            // 257 entries split full scale into 256 steps, 256 entries into 255.
            double lastCode = (lutSize == IGCLUT_SIZE_257) ? 256.0 : lutSize - 1.0;
            UInt16[] entries = new UInt16[lutSize];
            for (int i = 0; i < entries.Length; i++)
            {
                double v = Math.Min(1.0, Math.Max(0.0, curve(i / lastCode)));
                entries[i] = (UInt16)Math.Round(v * 4095.0);
            }
            return entries;
        }

        private static Func<double, double> PowerCurve(double gamma)
        {
            return v => Math.Pow(v, gamma);
        }
    }
}
