using System;
using System.Diagnostics.CodeAnalysis;

namespace LANROREX
{
    #region Common enums

    /// <summary>
    /// Members without an explicit value are numbered from 0 in declaration order, so VER_1_0_0 is
    /// 0 and VER_3_0_0 is 5.
    /// </summary>
    public enum SaveModeApiVersion
    {
        SAVEMODE_VER_1_0_0,
        SAVEMODE_VER_1_0_1,
        SAVEMODE_VER_1_0_2,
        SAVEMODE_VER_1_0_3,
        SAVEMODE_VER_2_0_0,
        SAVEMODE_VER_3_0_0,
        /// <summary>
        /// Sentinel outside the counted range; the other members start at 0 and count up in
        /// declaration order, so a new version must go before this one to keep the existing
        /// numbers.
        /// </summary>
        SAVEMODE_VER_UNSUPPORTED = -1,
    }

    /// <summary>
    /// Raised with a level, the name of the sender and the text of the message.
    /// </summary>
    public delegate void SystemLogEventHandler(SystemLogLevel level, string source, string message);

    public enum SystemLogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }

    /// <summary>
    /// Four single-byte parts of a version number, each in the range 0 to 255.
    /// </summary>
    public struct TargetXmlVersion
    {
        public byte major;
        public byte minor;
        public byte revision;
        public byte release;

    }
    #endregion

    #region Common enums
    /// <summary>
    /// Enum value as picked by user to select correction method.
    /// It is based on combination of 1. Overall calibration method + 2 Target gamma
    /// </summary>
    /// <remarks>
    /// This enum should be re-generated everytime there is new caibration method/combination
    /// being introduced in QDCM-SP.Please insure this enum is same as C++ side
    /// </remarks>
    public enum UserPickCorrectionType
    {
        /// <summary>
        /// The numbers up to 12 are fixed explicitly; append new correction types only at the end
        /// of the list.
        /// </summary>
        USER_PICK_NONE_CORRECTION = 0,
        USER_PICK_GAMMA_CORRECTION = 1,
        USER_PICK_GAMMA_AND_COLOR_CORRECTION = 2,
        USER_PICK_COLOR_CORRECTION = 3,
        USER_PICK_GAMMA_AND_WHITE_POINT_CORRECTION = 4,
        USER_PICK_GAMMA_REC_709_CORRECTION_AND_COLOR_CORRECTION =5,
        USER_PICK_GAMMA_PC_INTERNET_CORRECTION_AND_COLOR_CORRECTION =6,
        USER_PICK_GAMMA_2P2_CORRECTION_AND_COLOR_CORRECTION = 7,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_3_OLED_CORRECTION= 8,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_1_CORRECTION = 9,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_2_CORRECTION = 10,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_3_LCD_CORRECTION = 11,
        USER_PICK_WHITE_POINT_CORRECTION = 12,
        /// <summary>
        /// Values from here on are implicit, continuing from 12 (this one is 13), so inserting a
        /// member above shifts all the following numbers passed to native code.
        /// </summary>
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_4_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_5_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_5_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_5_OPTION_3_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_MODE_5_OPTION_4_CORRECTION,
        USER_PICK_GAMMA_AND_GRAYSCALE_TRACKING_AND_WHITE_POINT_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_OPTION_3_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_SRGB_OPTION_4_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_P3_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_P3_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_P3_OPTION_3_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_P3_OPTION_4_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_NTSC_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_NTSC_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_NTSC_OPTION_3_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_NTSC_OPTION_4_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_CUSTOM_PRIMARY_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_CUSTOM_PRIMARY_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_CUSTOM_PRIMARY_OPTION_3_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_CUSTOM_PRIMARY_OPTION_4_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_1_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_1_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_2_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_2_OPTION_2_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_3_OPTION_1_CORRECTION,
        USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_3_OPTION_2_CORRECTION,
        PCC,
        IGC,
        GC,
        PA,
        SIX_ZONE,
        GAMUT_MAP_17,
        GAMUT_MAP_17_APPEND_GRAYS,
        GAMUT_MAP_17_GRAYS_CONSTRAINT,
        GAMUT_MAP_17_APPEND_GRAYS_GRAYS_CONSTRAINT,
        GAMUT_MAP_13,
        GAMUT_MAP_13_APPEND_GRAYS,
        GAMUT_MAP_13_GRAYS_CONSTRAINT,
        GAMUT_MAP_13_APPEND_GRAYS_GRAYS_CONSTRAINT,
        GAMUT_MAP_5,
        GAMUT_MAP_5_APPEND_GRAYS,
        GAMUT_MAP_5_GRAYS_CONSTRAINT,
        GAMUT_MAP_5_APPEND_GRAYS_GRAYS_CONSTRAINT,
        GAMUT_MAP_9,
        GAMUT_MAP_9_APPEND_GRAYS,
        GAMUT_MAP_9_GRAYS_CONSTRAINT,
        GAMUT_MAP_9_APPEND_GRAYS_GRAYS_CONSTRAINT,
        PCC_FIT,
        PCC_FIT_APPEND_GRAYS,
        IGC_PCC_FIT,
        IGC_PCC_FIT_APPEND_GRAYS,
        PCC_GC_FIT,
        PCC_GC_FIT_APPEND_GRAYS
    }
    public enum UserPickDataAppendAndContstraintOption
    {
        /// <summary>
        /// Values 0 to 7 are compared by number on the native side, so keep them explicit and
        /// unchanged.
        /// </summary>
        APPEND_NONE = 0,
        APPEND_GRAYS = 1,
        APPEND_NONE_WITH_GRAYS_CONSTRAINT = 2,
        APPEND_GRAYS_WITH_GRAYS_CONSTRAINT = 3,
        APPEND_REDS = 4,
        APPEND_GREENS = 5,
        APPEND_BLUES = 6,
        APPEND_GRAYS_REDS_GREENS_BLUES = 7,
    }

    /// <summary>
    /// Enum value as picked by user for gamma to be corrected on display.
    /// </summary>
    /// <remarks>
    /// This enum should be re-generated everytime there is new target gamma
    /// being presented to end user to select from.
    /// There is a type casting issue in C++ unmanaged code hence some enum values
    /// for temporary place holders are retained at present.
    /// Please insure this enum is same as C++ side
    /// </remarks>
    public enum UserPickCalibPanelGamma
    {
        NONE,
        CUSTOM,
        /// <summary>
        /// These placeholders hold the slots 2 to 4 so that HDTV_REC709 stays at 5; removing or
        /// reordering them shifts every later value away from what the native side expects.
        /// </summary>
        TEMPORARY_PLACEHOLDER_UNTIL_CASTING_OF_THIS_ENUM_IS_REMOVED_1,
        TEMPORARY_PLACEHOLDER_UNTIL_CASTING_OF_THIS_ENUM_IS_REMOVED_2,
        TEMPORARY_PLACEHOLDER_UNTIL_CASTING_OF_THIS_ENUM_IS_REMOVED_3,
        HDTV_REC709,
        PC_INTERNET_SRGB,
        SDTV_REC601,
        HDTV_REC709_WPC,
        PC_INTERNET_SRGB_WPC,
        SDTV_REC601_WPC,
        GAMMA_22,
        GAMMA_24,
        GAMMA_26
    }

    /// <summary>
    /// User picked display technology user for calibration
    /// </summary>
    /// <remarks>
    /// Please insure this enum is same as C++ side
    /// </remarks>
    public enum UserPickDisplayTechnology
    {
        /// <summary>
        /// Implicit values, LCD is 0 and OLED is 1; order matters to the native side.
        /// </summary>
        LCD,
        OLED
    }

    #endregion

    #region Structures

    public enum deviceSetting
    {
        BACKLIGHT_LEVEL,
        WARM_COOL_LUT
    }

    //structure formessurement results
    public struct calibration_measurements
    {
        public UInt32 size;
        public ColorData_RGB[] linearRGB;
        public ColorMeasurement_RGBXYZ[] gamma_corrected_rgb_xyz;
    };

    // This structure is used to send sdr data from managed C# to native C++ interface
    public struct gm_data_option
    {
        public CalibMode eCalibMode;
        public UserPickDataAppendAndContstraintOption dataAppendOption;
        public QDCMTYPES.GAMUTMAPEntry[] gm_entries;
        public ColorMeasurement_RGBXYZ[] gm_validation_measurements;
    };

    // This structure is used to send hdr data from managed C# to native C++ interface
    public struct hdr_data_option
    {
        public CalibMode eCalibMode;
        public UserPickDataAppendAndContstraintOption dataAppendOption;
        public QDCMTYPES.GAMUTMAPEntry[] gm_entries;
        /// <summary>
        /// Two-dimensional arrays; the expected dimensions are set by the native interface and are
        /// not checked here.
        /// </summary>
        public double[,] panel_vpcc;
        public double[,] panel_inversed_vpcc;
        public string hdrConfigXml;
        public ColorMeasurement_RGBXYZ[] gm_validation_measurements;
        public double measuredLuminanceForBlack;
        public double measuredLuminanceFor10PercentWhite;
    };
    #endregion

}
