/*
 * Maps each gamma preset to its GUI label with a switch. Any value without a case falls through to
 * "Unknown", including USER_PICK_GAMMA_UNKNOWN itself and any integer cast to UserPickGamma, so a
 * new preset also needs a case here.
 */
namespace QDCMTYPES
{
    /// <summary>
    /// The text the GUI shows for a gamma preset.
    /// </summary>
    public class UserPickGammaToStringMapper
    {
        public static string MapToUserString(UserPickGamma eUserPickGamma)
        {
            switch (eUserPickGamma)
            {
                case UserPickGamma.USER_PICK_GAMMA_LINEAR:           return "Linear";
                case UserPickGamma.USER_PICK_GAMMA_REC_709:          return "HDTV Rec.709";
                case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET:      return "PC/Internet sRGB";
                // Plain exponent presets print the number with P read as the decimal point; for
                // example, 2P2 gives "2.2".
                case UserPickGamma.USER_PICK_GAMMA_2P2:              return "2.2";
                // The 1_OVER_ presets print as a fraction, so 1_OVER_1P8 gives "1/1.8", which
                // stays distinct from the plain "1.8" label.
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_1P15:      return "1/1.15";
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_1P3:       return "1/1.3";
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_1P8:       return "1/1.8";
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_1P9:       return "1/1.9";
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_2P0:       return "1/2.0";
                case UserPickGamma.USER_PICK_GAMMA_1_OVER_2P1:       return "1/2.1";
                case UserPickGamma.USER_PICK_GAMMA_1P15:             return "1.15";
                case UserPickGamma.USER_PICK_GAMMA_1P25:             return "1.25";
                case UserPickGamma.USER_PICK_GAMMA_CORRECTION:       return "Correction";
                // These are the two curves that HDRSourceEncodingToUserPickGammaMapper can return.
                case UserPickGamma.USER_PICK_GAMMA_SMPTE_2084:       return "SMPTE ST 2084";
                case UserPickGamma.USER_PICK_GAMMA_HLG:              return "HLG";
                // Each _WPC preset shows its base preset's label with " WPC" added; for example,
                // 2P2_WPC gives "2.2 WPC".
                case UserPickGamma.USER_PICK_GAMMA_REC_709_WPC:      return "HDTV Rec.709 WPC";
                case UserPickGamma.USER_PICK_GAMMA_PC_INTERNET_WPC:  return "PC/Internet sRGB WPC";
                case UserPickGamma.USER_PICK_GAMMA_2P2_WPC:          return "2.2 WPC";
                case UserPickGamma.USER_PICK_GAMMA_1P7:              return "1.7";
                case UserPickGamma.USER_PICK_GAMMA_1P8:              return "1.8";
                case UserPickGamma.USER_PICK_GAMMA_1P9:              return "1.9";
                case UserPickGamma.USER_PICK_GAMMA_2P0:              return "2.0";
                case UserPickGamma.USER_PICK_GAMMA_2P1:              return "2.1";
                case UserPickGamma.USER_PICK_GAMMA_2P3:              return "2.3";
                case UserPickGamma.USER_PICK_GAMMA_2P4:              return "2.4";
                case UserPickGamma.USER_PICK_GAMMA_2P5:              return "2.5";
                case UserPickGamma.USER_PICK_GAMMA_2P6:              return "2.6";
                case UserPickGamma.USER_PICK_GAMMA_2P7:              return "2.7";
                case UserPickGamma.USER_PICK_GAMMA_2P8:              return "2.8";
                // The label carries no gamma value; the custom value itself is not shown here.
                case UserPickGamma.USER_PICK_GAMMA_CUSTOM:           return "Custom";
            }
            return "Unknown";
        }
    }
}
