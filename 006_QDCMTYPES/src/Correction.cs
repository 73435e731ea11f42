namespace QDCMTYPES
{
    /// <summary>
    /// The corrections a display can carry. The numbers are fixed because code switches on them
    /// as integers (SynchronizeWarmCoolLUT): the 31 corrections that CorrectionEngager engages
    /// sit at 0, 2, 5-23 and 28-37 (WPC_OLED at 9); the others at 1, 3, 4, 24-27 and 38.
    /// The name is written to and read back from mode descriptions (StringToCorrectionMapper).
    /// </summary>
    public enum Correction
    {
        DEFAULT = 0,
        WhitePoint = 1,
        AMOLED_3D_LUT = 2,
        TcomRgbR = 3,
        OSUrgbR = 4,
        HARDWARE_GM = 5,
        HW_AMOLED_1_0_7_4 = 6,
        HW_AMOLED_1_0_11_3 = 7,
        CUSTOM_WP = 8,
        WPC_OLED = 9,
        IGC_DSPP_FULL_GC_DSPP = 10,
        HW_AMOLED_3_2_0_HDR_ADD_ADD_AA = 11,
        HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16 = 12,
        HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ = 13,
        HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS = 14,
        IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY = 15,
        HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY = 16,
        IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD = 17,
        HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD = 18,
        IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ = 19,
        HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ = 20,
        IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION = 21,
        IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC = 22,
        HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA = 23,
        OSUrgbRaw = 24,
        PowerCurve = 25,
        ColorChartRendering = 26,
        GM_PPB_3D = 27,
        HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16 = 28,
        HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ = 29,
        HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS = 30,
        HPD_PANEL_WIEBE = 31,
        HW_AMOLED_3_0_1_3_HDR = 32,
        HW_AMOLED_3_2_0_HDR = 33,
        HARDWARE_GM_HDR = 34,
        HW_AMOLED_1_0_7_4_HDR_V2 = 35,
        HW_AMOLED_3_0_1_3_HDR_ADD_C = 36,
        HW_AMOLED_1_0_1_3_HDR = 37,
        GM_MCB = 38,
        unknown = 39,
    }
}
