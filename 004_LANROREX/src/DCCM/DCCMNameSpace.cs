/*
 * Declares the enums for HDR calibration: its stages, the software version, the validation modes
 * and the result codes. Every enum starts at an explicit zero, and each later member takes the
 * next integer in declaration order.
 */
namespace DCCM
{
    /// <summary>
    /// Members are numbered by position, so GC_GT_WPC is 0 and COLOR_GAMUT_CALIBRATION is 1.
    /// Inserting or reordering members changes any stored or exchanged numbers.
    /// </summary>
    public enum HDRCalibrationStage
    {
        GC_GT_WPC = 0,
        COLOR_GAMUT_CALIBRATION,
        PANEL_PEAK_MIN_MEASUREMENT,
        TONE_MAPPING_OPTIMIZATION,
        COLOR_GAMUT_VALIDATION,
        GRAY_TRACKING_VALIDATION,
        TONE_MAPPING_VALIDATION,
        AMAZON_GRAY_TRACKING_VALIDATION,
        AMAZON_COLOR_GAMUT_VALIDATION
    }

    /// <summary>
    /// VERSION_INVALID is 0, so an unassigned field of this type reads as invalid rather than as a
    /// real version.
    /// </summary>
    public enum HDRCalibrationSwVer
    {
        VERSION_INVALID = 0,
        VERSION_1,
        VERSION_2
    }

    /// <summary>
    /// Numbering runs from UHDA_WIDE_COLOR_GAMUT as 0 up to AMAZON_COLOR_GAMUT as 4.
    /// </summary>
    public enum HDRValidationMode
    {
        UHDA_WIDE_COLOR_GAMUT = 0,  // for UHD Alliance Hybrid Log Gamma color gamut validation
        UHDA_GRAY_TRACKING,         // for UHD Alliance Hybrid Log Gamma grayscale tracking validation
        UHDA_TONE_MAPPING,          // for UHD Alliance Hybrid Log Gamma end-to-end tracking validation
        AMAZON_GRAY_TRACKING,       // for Amazon grayscale tracking validation
        AMAZON_COLOR_GAMUT          // for Amazon color gamut validation
    }

    /// <summary>
    /// SUCCESS is 0, so a zero-initialized result reads as success and every nonzero value is a
    /// failure code.
    /// </summary>
    public enum RESULT
    {
        SUCCESS = 0,
        UNSUPPORTED_MODE,
        UNSUPPORTED_HDR_CALIBRATION_MODE,
        UNSUPPORTED_CALIBRATION_COLOR_SET,
        MISSING_FILE,
        MISSING_COLOR_PATCH_FILE,
        MISSING_WHITE_PATCH_IN_CALIBRATION_COLOR_SET,
        MISSING_RGB_PRIMARY_IN_CALIBRATION_COLOR_SET,
        INVALID_FILE_FORMAT,
        INVALID_WEIGHTING_FACTOR_FILE,
        INVALID_COVERAGE_PERCENTAGE_OF_COLOR_PATCH,
        ALLOCATION_FAILURE,
        MEASUREMENT_FAILURE,
        PANEL_MIN_MAX_MEASUREMENT_FAILURE,
        RGB_SCALE_FACTOR_COMPUTATION_FOR_WPC_FAILURE,
        RGB_SCALE_FACTOR_COMPUTATION_FOR_WARM_COOL_LUT_FAILURE,
        PCC_MATRIX_GENERATION_FAILURE,
        PCC_MATRIX_LOAD_FAILURE,
        UNEXPECTED_LOW_WHITE_LUMINANCE_MEASUREMENT,
        FILE_SAVE_FAILURE,
        SAVE_HDR_BLOB_TO_CALIBRATION_DB_FAILURE,
        DATA_SAVE_TO_CALIBRATION_DB_FAILURE,
        GAMUTMAP_LUT_UPLOAD_FAILURE,
        GAMUTMAP_LUT_ENTRY_REPLACEMENT_FAILURE,
        HDR_GAMUTMAP_LOAD_FAILURE,
        GAMUTMAP_LUT_MISMATCH,
        FAIL_TO_LOAD_GAMUTMAP_LUT_FROM_FILE,
        BLACK_BODY_TABLE_LOOKUP_FAILURE,
        EMPTY_GAMUT_CALIBRATION_CONTEXT_FAILURE,
        MISSING_CUSTOM_PANEL_GAMMA_LUT_DATA,
        PANEL_GAMMA_LUT_GENERATION_FAILURE,
        PANEL_MIN_LUMINANCE_TOO_HIGH,
        PANEL_MAX_LUMINANCE_TOO_LOW,
        FAILED_TO_OPEN_FILE,
        EMPTY_FILE_NAME,
        EMPTY_DATA_POINTER,
        DATA_MISMATCH,
        INVALID_CUSTOM_PRIMARY_CALIBRATION_CONFIG,
        INVALID_CUSTOM_GAMUT_EXPANSION_CONFIG,
        WHITE_POINT_SEARCH_FAILURE,
        NATIVE_PANEL_MEASUREMENT_SANITY_FAILURE,
        OBSERVER_POINTS_READ_WRITE_ERROR,
        /// <summary>
        /// GENERAL_FAILURE is 42, since it is the forty-third member counted from SUCCESS at 0.
        /// Adding a code above it raises this value.
        /// </summary>
        GENERAL_FAILURE
    }
}
