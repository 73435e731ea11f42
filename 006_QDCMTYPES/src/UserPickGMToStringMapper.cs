/*
 * Maps each gamut-map preset to its GUI label with a switch. Any value without a case, including
 * an integer cast to UserPickGM, yields "Unknown", so a preset added to the enum also needs a case
 * here.
 */
namespace QDCMTYPES
{
    /// <summary>
    /// The text the GUI shows for a gamut map preset.
    /// </summary>
    public class UserPickGMToStringMapper
    {
        public static string MapToUserString(UserPickGM eUserPickGM)
        {
            switch (eUserPickGM)
            {
                case UserPickGM.USER_PICK_GM_NONE:                   return "None";
                case UserPickGM.USER_PICK_GM_5:                      return "5x5x5";
                case UserPickGM.USER_PICK_GM_10:                     return "10x10x10";
                // The size stays in this label so it does not read the same as the plain "None"
                // preset.
                case UserPickGM.USER_PICK_GM_NONE_17x17x17:          return "None 17x17x17";
                // From here on, the 17x17x17 presets show only their name, without the grid size.
                case UserPickGM.USER_PICK_GM_VIBRANT1_17x17x17:      return "Vibrant 1";
                case UserPickGM.USER_PICK_GM_VIBRANT2_17x17x17:      return "Vibrant 2";
                case UserPickGM.USER_PICK_GM_LANDSCAPE_17x17x17:     return "Landscape";
                case UserPickGM.USER_PICK_GM_GAMES_17x17x17:         return "Games";
                case UserPickGM.USER_PICK_GM_BW_2_17x17x17:          return "Black and White 2";
                case UserPickGM.USER_PICK_GM_BW_5_17x17x17:          return "Black and White 5";
                case UserPickGM.USER_PICK_GM_COLOR_INVERT_17x17x17:  return "Color Invert";
                case UserPickGM.USER_PICK_GM_SRGB:                   return "sRGB";
                case UserPickGM.USER_PICK_GM_SNTSC:                  return "sNTSC";
                case UserPickGM.USER_PICK_GM_DCIP3:                  return "DCI-P3";
                case UserPickGM.USER_PICK_GM_ADOBE_RGB:              return "Adobe RGB";
                case UserPickGM.USER_PICK_GM_EBU:                    return "EBU";
                case UserPickGM.USER_PICK_GM_ITU_R_BT_601:           return "ITU-R BT.601";
                // The label names only 170M, though the member name also includes 169.
                case UserPickGM.USER_PICK_GM_SMPTE_169_170M:         return "SMPTE 170M";
                case UserPickGM.USER_PICK_GM_ITU_R_BT_709:           return "ITU-R BT.709";
            }
            return "Unknown";
        }
    }
}
