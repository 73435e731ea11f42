/*
 * Declares the enums for a user's display picks: a gamma curve, a GM choice and a
 * UserPickColorEnhPCC choice, plus the TRAPEZOID_EDGE shape. Each picking enum begins with an
 * UNKNOWN member equal to 0, which is also what any unset field of these types holds. Only
 * UserPickColorEnhPCC fixes its numbers explicitly; the others number their members by position.
 */
namespace QDCMTYPES
{
    /// <summary>
    /// Values are implicit, so UNKNOWN is 0, LINEAR is 1 and CUSTOM, the last of 31 members, is 30;
    /// inserting or reordering a member renumbers every later one, which changes any stored or
    /// exchanged number.
    /// </summary>
    public enum UserPickGamma
    {
        USER_PICK_GAMMA_UNKNOWN,
        USER_PICK_GAMMA_LINEAR,
        USER_PICK_GAMMA_REC_709,
        USER_PICK_GAMMA_PC_INTERNET,
        USER_PICK_GAMMA_2P2,
        USER_PICK_GAMMA_1_OVER_1P15,
        USER_PICK_GAMMA_1_OVER_1P3,
        USER_PICK_GAMMA_1_OVER_1P8,
        USER_PICK_GAMMA_1_OVER_1P9,
        USER_PICK_GAMMA_1_OVER_2P0,
        USER_PICK_GAMMA_1_OVER_2P1,
        USER_PICK_GAMMA_1P15,
        USER_PICK_GAMMA_1P25,
        USER_PICK_GAMMA_CORRECTION,
        USER_PICK_GAMMA_SMPTE_2084,
        USER_PICK_GAMMA_HLG,
        USER_PICK_GAMMA_REC_709_WPC,
        USER_PICK_GAMMA_PC_INTERNET_WPC,
        USER_PICK_GAMMA_2P2_WPC,
        USER_PICK_GAMMA_1P7,
        USER_PICK_GAMMA_1P8,
        USER_PICK_GAMMA_1P9,
        USER_PICK_GAMMA_2P0,
        USER_PICK_GAMMA_2P1,
        USER_PICK_GAMMA_2P3,
        USER_PICK_GAMMA_2P4,
        USER_PICK_GAMMA_2P5,
        USER_PICK_GAMMA_2P6,
        USER_PICK_GAMMA_2P7,
        USER_PICK_GAMMA_2P8,
        USER_PICK_GAMMA_CUSTOM,
    }

    /// <summary>
    /// Numbered by position from UNKNOWN at 0 to ITU_R_BT_709 at 19. NONE (1) and NONE_17x17x17 (4)
    /// are separate values, so code must not treat them as equal.
    /// </summary>
    public enum UserPickGM
    {
        USER_PICK_GM_UNKNOWN,
        USER_PICK_GM_NONE,
        USER_PICK_GM_5,
        USER_PICK_GM_10,
        USER_PICK_GM_NONE_17x17x17,
        USER_PICK_GM_VIBRANT1_17x17x17,
        USER_PICK_GM_VIBRANT2_17x17x17,
        USER_PICK_GM_LANDSCAPE_17x17x17,
        USER_PICK_GM_GAMES_17x17x17,
        USER_PICK_GM_BW_2_17x17x17,
        USER_PICK_GM_BW_5_17x17x17,
        USER_PICK_GM_COLOR_INVERT_17x17x17,
        USER_PICK_GM_SRGB,
        USER_PICK_GM_SNTSC,
        USER_PICK_GM_DCIP3,
        USER_PICK_GM_ADOBE_RGB,
        USER_PICK_GM_EBU,
        USER_PICK_GM_ITU_R_BT_601,
        USER_PICK_GM_SMPTE_169_170M,
        USER_PICK_GM_ITU_R_BT_709,
    }

    /// <summary>
    /// SLOPE is 0 and STEP is 1, so a default TRAPEZOID_EDGE is SLOPE.
    /// </summary>
    public enum TRAPEZOID_EDGE
    {
        SLOPE,
        STEP,        
    }

    /// <summary>
    /// The explicit numbers 0 to 32 match declaration order, so moving lines keeps each name's
    /// number. C# still allows casting any other int to this type, and such a value matches no name
    /// here.
    /// </summary>
    public enum UserPickColorEnhPCC
    {
        USER_PICK_COLOR_ENH_PCC_UNKNOWN = 0,
        USER_PICK_COLOR_ENH_PCC_NONE = 1,
        USER_PICK_COLOR_ENH_PCC_RED_ONLY = 2,
        USER_PICK_COLOR_ENH_PCC_GREEN_ONLY = 3,
        USER_PICK_COLOR_ENH_PCC_BLUE_ONLY = 4,
        USER_PICK_COLOR_ENH_PCC_BAR = 5,
        USER_PICK_COLOR_ENH_PCC_BLU = 6,
        USER_PICK_COLOR_ENH_PCC_BON = 7,
        USER_PICK_COLOR_ENH_PCC_BW2 = 8,
        USER_PICK_COLOR_ENH_PCC_BW5 = 9,
        USER_PICK_COLOR_ENH_PCC_CAN = 10,
        USER_PICK_COLOR_ENH_PCC_COI = 11,
        USER_PICK_COLOR_ENH_PCC_EMB = 12,
        USER_PICK_COLOR_ENH_PCC_FLA = 13,
        USER_PICK_COLOR_ENH_PCC_GAM = 14,
        USER_PICK_COLOR_ENH_PCC_GLA = 15,
        USER_PICK_COLOR_ENH_PCC_GOT = 16,
        USER_PICK_COLOR_ENH_PCC_LAN = 17,
        USER_PICK_COLOR_ENH_PCC_MEA = 18,
        USER_PICK_COLOR_ENH_PCC_MIN = 19,
        USER_PICK_COLOR_ENH_PCC_OZ1 = 20,
        USER_PICK_COLOR_ENH_PCC_SCN = 21,
        USER_PICK_COLOR_ENH_PCC_SEP = 22,
        USER_PICK_COLOR_ENH_PCC_THE = 23,
        USER_PICK_COLOR_ENH_PCC_VIB = 24,
        USER_PICK_COLOR_ENH_PCC_CBD = 25,
        USER_PICK_COLOR_ENH_PCC_CBP = 26,
        USER_PICK_COLOR_ENH_PCC_CBT = 27,
        USER_PICK_COLOR_ENH_PCC_UD1 = 28,
        USER_PICK_COLOR_ENH_PCC_UD2 = 29,
        USER_PICK_COLOR_ENH_PCC_UD3 = 30,
        USER_PICK_COLOR_ENH_PCC_UD4 = 31,
        USER_PICK_COLOR_ENH_PCC_UD5 = 32,
    }
}
