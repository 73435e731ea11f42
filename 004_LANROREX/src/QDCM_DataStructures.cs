using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LANROREX
{
    #region GMLUT_SEGMENT
    /// <summary>
    /// Each tuple element corresponds to one of the 17 values of a single axis in the 17^3 3D LUT
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GMLUT_SEGMENT
    {
        /// <summary>
        /// First table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_0;

        /// <summary>
        /// Second table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_1;

        /// <summary>
        /// Third table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_2;

        /// <summary>
        /// Fourth table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_3;

        /// <summary>
        /// Fifth table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_4;

        /// <summary>
        /// Sixth table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_5;

        /// <summary>
        /// Seventh table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_6;

        /// <summary>
        /// Eighth table
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = LANROREX.HWCapabilityMaxes.MAX_GM_NUM_ENTRIES)]
        public uint[] valsGAMUT_TABLE_7;
    }
    #endregion

    #region File-level dtypes
    /// <summary>
    /// Enum Availability
    /// </summary>
    public enum Availability
    {
        /// <summary>
        /// Zero is AVAILABLE, so a default-initialised value reads as available.
        /// </summary>
        AVAILABLE = 0,
        UNAVAILABLE = 1,
    };

    /// <summary>
    /// Represented the chromaticity type, uv or xy
    /// </summary>
    public enum CIEChromaticityType
    {
        CIE_xy = 0,
        CIE_uv = 1
    };

    /// <summary>
    /// Values are cast to and from integers, so the placeholder member must stay to keep the
    /// numbers of the later members unchanged.
    /// </summary>
    public enum CalibMode
    {
        UNDEFINED = 0,
        TONE_RESPONSE,
        TONE_RESPONSE_LUT,
        TONE_RESPONSE_LUT_VERIFICATION,
        TEMPORARY_PLACEHOLDER_UNTIL_CASTING_OF_THIS_ENUM_IS_REMOVED,
        CCM_VERIFICATION,
        GRAYSCALE_RGB_LEVEL_TRACKING,
        BACKLIGHT_BRIGHTNESS_MODULATION,
        CROSSTALK,
        CROSSTALK_GAMMA_2_2,
        LUT_CCM_COMBO,
        WHITE_POINT,
        GRAYSCALE_TRACKING_VERIFICATION,
        WIDE_GAMUT_MAPPING_sRGB_MODE_3_OLED,
        WIDE_GAMUT_MAPPING_sRGB_MODE_1,
        WIDE_GAMUT_MAPPING_sRGB_MODE_2,
        WIDE_GAMUT_MAPPING_sRGB_MODE_3_LCD,
        WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION,
        BACKLIGHT_BRIGHTNESS_MODULATION_WHITE,
        WHITE_POINT_OLED,
        WHITE_POINT_OLED_VERIFICATION,
        WIDE_GAMUT_MAPPING_sRGB_MODE_4,
        WIDE_GAMUT_MAPPING_sRGB_MODE_5,
        PANEL_GAMMA_CORRECTION_GRAY_TRACKING_WHITEPOINT_CORRECTION,
        WIDE_GAMUT_MAPPING_sRGB,
        WIDE_GAMUT_MAPPING_P3,
        WIDE_GAMUT_MAPPING_P3_sRGB,
        WIDE_GAMUT_MAPPING_NTSC,
        WIDE_GAMUT_MAPPING_HDR_MODE_1,
        WIDE_GAMUT_MAPPING_HDR_MODE_2,
        WIDE_GAMUT_MAPPING_HDR_MODE_3,
        WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY,
        NATIVE_COLOR_ERROR_ANALYSIS,
        USER_PICK_GAMUT_MAP_17,
        USER_PICK_GAMUT_MAP_13,
        USER_PICK_GAMUT_MAP_9,
        USER_PICK_GAMUT_MAP_5,
        USER_PICK_PCC,
        USER_PICK_IGC_PCC,
        USER_PICK_PCC_GC,
    };

    /// <summary>
    /// Only OK means success; each other member names the first check that failed.
    /// </summary>
    public enum CalibrationResult
    {
        OK,
        Failed_CommonCalibrationParams_null,
        Failed_MeasuringProbe_null,
        Failed_Folder_blank,
        Failed_Reference_RGB_XYZ_file_missing,
        Failed_Run_error,
    };

    /// <summary> capability struct for ARGC (Adaptive Range Gamut Control) </summary>
    public struct CnfgCapARGC
    {
        /// <summary>
        /// Marshalled without an explicit layout attribute, so the bool uses the default four-byte
        /// Win32 BOOL form.
        /// </summary>
        public bool enabled;

        /// <summary> 
        /// Segment coefficients for the RED color of this LUT 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_ARGC_NUM_SEGMENTS)]
        public ARLUT_SEGMENT[] segmentsRED;

        /// <summary> 
        /// Segment coefficients for the GREEN color of this LUT 
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_ARGC_NUM_SEGMENTS)]
        public ARLUT_SEGMENT[] segmentsGREEN;

        /// <summary>
        /// Segment coefficients for the BLUE color of this LUT
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_ARGC_NUM_SEGMENTS)]
        public ARLUT_SEGMENT[] segmentsBLUE;
    };

    public struct CnfgCapDITHER
    {
        public bool enabled;	// Boolean to determine if this HW capability should be enabled.
    };

    public struct CnfgCapDsppPA_V2
    {
        /// <summary> <remarks> This tells which submodules are to be enabled </remarks> </summary>
        public uint enableMask;

        public uint HUE_ADJUST;

        public uint SAT_ADJUST;
        public uint VAL_ADJUST;
        public uint CONT_ADJUST;

        /// <summary> PA_MEM_SKIN;HUE_ADJUST <summary> </summary> </summary>
        public CnfgCapPA_MEM_COL PA_MEM_COL_SKIN;
        /// <summary> PA_MEM_SKY;HUE_ADJUST <summary> </summary> </summary>
        public CnfgCapPA_MEM_COL PA_MEM_COL_SKY;
        /// <summary> PA_MEM_FOL;HUE_ADJUST <summary> </summary> </summary>
        public CnfgCapPA_MEM_COL PA_MEM_COL_FOL;

        public CnfgCapPA_SIX_ZONE PA_SIX_ZONE;
        public CnfgCapPA_SIX_ZONE_THRESHOLDS PA_SIX_ZONE_THRESHOLDS;
    };

     public struct CnfgCapDsppPA_V3
    {
        /// <summary> <remarks> This tells which submodules are to be enabled </remarks> </summary>
        public uint enableMask;

        /// <summary> 
        /// Tells the hold mask for all submodules
        /// </summary>
        public uint pwlHoldMask;

        public uint HUE_ADJUST;

        public uint SAT_ADJUST;
        public uint VAL_ADJUST;
        public uint CONT_ADJUST;

        /// <summary> PA_MEM_SKIN;HUE_ADJUST <summary> </summary> </summary>       
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_SKIN;
        /// <summary> PA_MEM_SKY;HUE_ADJUST <summary> </summary> </summary>      
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_SKY;
        /// <summary> PA_MEM_FOL;HUE_ADJUST <summary> </summary> </summary>       
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_FOL;

        public CnfgCapPA_SIX_ZONE PA_SIX_ZONE;
        public CnfgCapPA_SIX_ZONE_THRESHOLDS_V3 PA_SIX_ZONE_THRESHOLDS;
    };

    /// <summary>
    /// Structure to contain information about global gamut mapping capabilities.
    /// </summary>
    public struct CnfgCapGM
    {
        public bool enabled;

        /// <summary>
        /// Each colour array must hold exactly MAX_GM_NUM_POINTS elements when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_GM_NUM_POINTS)]
        public GM_POINT_DATA[] segmentsRED;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_GM_NUM_POINTS)]
        public GM_POINT_DATA[] segmentsGREEN;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_GM_NUM_POINTS)]
        public GM_POINT_DATA[] segmentsBLUE;
    };

    /// <summary>
    /// Input Gamma Correction.
    /// </summary>
    public struct CnfgCapIGC
    {
        public bool enabled;

        /// <summary>
        /// The three channel arrays must each hold MAX_IGC_NUM_ENTRIES elements for marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_IGC_NUM_ENTRIES)]
        public uint[] valsCOLOR0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_IGC_NUM_ENTRIES)]
        public uint[] valsCOLOR1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_IGC_NUM_ENTRIES)]
        public uint[] valsCOLOR2;
    };

    public struct CnfgCapPA
    {
        public bool enabled;

        /// <summary>
        /// Each per-bin array must hold NUM_HUE_HISTOGRAM_BINS elements; VAL_ADJUST is a single
        /// value for all bins.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.NUM_HUE_HISTOGRAM_BINS)]
        public uint[] HUE_ADJUST;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.NUM_HUE_HISTOGRAM_BINS)]
        public uint[] SAT_ADJUST;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.NUM_HUE_HISTOGRAM_BINS)]
        public uint[] CONT_ADJUST;

        public uint VAL_ADJUST;
    };

    /// <summary>
    /// PA_SIX_ZONE options
    /// </summary>
    public  struct CnfgCapPA_SIX_ZONE
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_NUM_ENTRIES)]
        public uint[] valsP1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_NUM_ENTRIES)]
        public uint[] valsP0;
    };

    /// <summary>
    /// PA_SIX_ZONE_THRESHOLDS
    /// </summary>
    public  struct CnfgCapPA_SIX_ZONE_THRESHOLDS
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_THRESHOLDS_NUM_ENTRIES)]
        public uint[] threshold;
    };

      /// <summary>
    /// PA_SIX_ZONE_THRESHOLDS
    /// </summary>
    public  struct CnfgCapPA_SIX_ZONE_THRESHOLDS_V3
    {
        /// <summary>
        /// The V3 thresholds use the six-zone entry count, not the threshold count of the older
        /// structure.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_NUM_ENTRIES)]
        public uint[] THRESHOLDS;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_NUM_ENTRIES)]
        public uint[] PWL0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PA_SIX_ZONE_NUM_ENTRIES)]
        public uint[] PWL1;
    };

    public  struct CnfgCapPCC
    {
        public bool enabled;

        /// <summary>
        /// Every coefficient array needs MAX_PCC_NUM_ENTRIES elements or marshalling fails.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_CONSTANT_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_R_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_G_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_B_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_RR_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_GG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_BB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_RG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_BG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_RB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_RGB_COEFF_0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] RED_PLANE_RGB_COEFF_1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_CONSTANT_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_R_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_G_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_B_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_RR_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_GG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_BB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_RG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_BG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_RB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_RGB_COEFF_0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] GREEN_PLANE_RGB_COEFF_1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_CONSTANT_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_R_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_G_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_B_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_RR_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_GG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_BB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_RG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_BG_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_RB_COEFF;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_RGB_COEFF_0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = HWCapabilityMaxes.MAX_PCC_NUM_ENTRIES)]
        public uint[] BLUE_PLANE_RGB_COEFF_1;
    };

    public struct CnfgCapQSEED
    {
        public bool enabled;	// Boolean to determine if this HW capability should be enabled.
        public uint QSEED2_SHARP_SMOOTH_STRENGTH;
    }

    public struct CnfgCapVigPA_V2
    {
        /// <summary> This tells which submodules are to be enabled </summary>
        public uint enableMask;

        public uint HUE_ADJUST;

        public uint SAT_ADJUST;
        public uint VAL_ADJUST;
        public uint CONT_ADJUST;

        /// <summary> PA_MEM_SKIN;HUE_ADJUST <summary> </summary> </summary>
        public CnfgCapPA_MEM_COL PA_MEM_COL_SKIN;
        /// <summary> PA_MEM_SKY;HUE_ADJUST <summary> </summary> </summary> 
        public CnfgCapPA_MEM_COL PA_MEM_COL_SKY;
        /// <summary> PA_MEM_FOL;HUE_ADJUST <summary> </summary> </summary> 
        public CnfgCapPA_MEM_COL PA_MEM_COL_FOL;
    };

    public struct CnfgCapVigPA_V3
    {
        /// <summary> This tells which submodules are to be enabled </summary>
        public uint enableMask;

        /// <summary> 
        /// Tells the hold mask for all submodules
        /// </summary>
        public uint pwlHoldMask;

        public uint HUE_ADJUST;

        public uint SAT_ADJUST;
        public uint VAL_ADJUST;
        public uint CONT_ADJUST;

        /// <summary> PA_MEM_SKIN;HUE_ADJUST <summary> </summary> </summary>
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_SKIN;
        /// <summary> PA_MEM_SKY;HUE_ADJUST <summary> </summary> </summary> 
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_SKY;
        /// <summary> PA_MEM_FOL;HUE_ADJUST <summary> </summary> </summary> 
        public CnfgCapPA_MEM_COL_V3 PA_MEM_COL_FOL;
    };

    /// <summary>
    /// Represents the color patch set
    /// </summary>
    public enum ColorPatchSet
    {
        /// <summary>
        /// Zero marks a set not yet chosen; the numbers of later members depend on this order.
        /// </summary>
        COLOR_PATCH_SET_UNINITIALIZED = 0,
        COLOR_PATCH_SET_24, 
        COLOR_PATCH_SET_28,		    
        COLOR_PATCH_SET_64,
        COLOR_PATCH_SET_216,
        COLOR_PATCH_SET_24_SATURATED, 
        COLOR_PATCH_SET_FROM_FILE,	
        COLOR_PATCH_SET_27_WPC_OLED,
        COLOR_PATCH_SET_WHITE_POINT,
        COLOR_PATCH_SET_28_GM,		
        COLOR_PATCH_SET_64_WPC_OLED,
        COLOR_PATCH_SET_125_WPC_OLED,
        COLOR_PATCH_SET_256_GRAYS,		
        COLOR_PATCH_SET_31_GM,  
        COLOR_PATCH_SET_21_OPTIMIZED_GENERIC,  
        COLOR_PATCH_SET_31_OPTIMIZED_GENERIC,
        COLOR_PATCH_SET_34_GM,
        COLOR_PATCH_SET_34_HDR_UHDA,
        COLOR_PATCH_SET_72_GM_AND_SS,
        COLOR_PATCH_SET_1024_GRAYS,
        COLOR_PATCH_SET_32_GRAYS
    };

    /// <summary>
    /// Represented the result when Data Upgrade is running
    /// </summary>
    public enum DataUpgradeResult
    {
        Success,

        SuccessWithWarnings
    };

    /// Called when a device arrives.
    public delegate void DeviceArrivedHandler();

    /// Called when a device connects.
    public delegate void DeviceConnectedHandler(List<IBaseDevice> connectedDevices);

    /// Called when a device departs.
    public delegate void DeviceDepartedHandler();

    /// Called when a device disconnects.
    public delegate void DeviceDisconnectedHandler(IBaseDevice disconnectedDevice);

    public delegate void DisconnectedHandler(IBaseDevice device);

    /// <summary>
    /// Zero always means the feature is absent, so a default value disables it.
    /// </summary>
    public enum FeatureSupport_DITHER_GLOBAL : int
    { ABSENT = 0, PRESENT = 1, PRESENT_WITH_LUMA_MODE = 2 };

    public enum FeatureSupport_FRAME_CAPTURE : int
    { ABSENT = 0, PRESENT = 1 };

    public enum FeatureSupport_GAME_BLOB : int
    { ABSENT = 0, PRESENT = 1, PRESENT_WITH_DE_ONLY = 2 };

    /// <summary>
    /// Each PRESENT value names the LUT grid sizes supported, for example 17x17x17 holds 4913
    /// points.
    /// </summary>
    public enum FeatureSupport_GM_GLOBAL : int
    { ABSENT = 0, PRESENT_5x5x5_17x17x17 = 1, PRESENT_5x5x5_13x13x13_17x17x17 = 2 };

    public enum FeatureSupport_HDR_INFO : int
    { ABSENT = 0, PRESENT = 1 };

    /// <summary>
    /// PRESENT_257_ENTRIES_DITHER_ON_OFF carries a 257-entry table with switchable dither.
    /// </summary>
    public enum FeatureSupport_IGC_GLOBAL : int
    { ABSENT = 0, PRESENT = 1, PRESENT_WITH_DITHER = 2, PRESENT_257_ENTRIES_DITHER_ON_OFF = 3 };

    public enum FeatureSupport_PA_DITHER_GLOBAL : int
    { ABSENT = 0, PRESENT = 1 };

    public enum FeatureSupport_PA_GLOBAL : int
    { ABSENT = 0, PRESENT = 1 };

    public enum FeatureSupport_PA_MEMORY_COLOR : int
    { ABSENT = 0, PRESENT = 1 };

    public enum FeatureSupport_PA_SIX_ZONE : int
    { ABSENT = 0, PRESENT = 1 }

    /// <summary>
    /// The suffix gives the coefficient matrix shape, 3 rows of 8 or of 11 terms.
    /// </summary>
    public enum FeatureSupport_PCC : int
    { ABSENT = 0, PRESENT_3x8 = 1, PRESENT_3x11 = 2 };

    public enum FeatureSupport_QSEED3 : int
    { ABSENT, PRESENT, PRESENT_WITH_DE_BLEND }

    /// <summary>
    /// Comming from dcm_gamut.h Typedef enum definitions section
    /// </summary>
    public enum GamutCalibrationIntent
    {	
	    COLORIMETRIC = 0, 
	    CPLE = 1
    };

    /// <summary>
    /// MDP generation.
    /// </summary>
    public enum Generation
    {
        MDP_INVALID,
        MDP3,
        MDP4,
        MDP5,
    }

    /// <summary>
    /// Enum of all HW capabilities in QDCM.
    /// </summary>
    public enum HWCapability
    {
        ARGC,
        CSC1,
        DITH,
        GC,
        GM,
        IGC,
        PA,
        PA_HUE,
        PA_SAT,
        PA_VAL,
        PA_CONT,
        PA_MEM_COL_FOL,
        PA_MEM_COL_SKIN,
        PA_MEM_COL_SKY,
        PA_MEM_PROTECT,
        PA_MEM_PROTECT_SAT,
        PA_MEM_PROTECT_HUE,
        PA_MEM_PROTECT_VAL,
        PA_MEM_PROTECT_BLEND,
        PA_MEM_PROTECT_CONT,
        PA_MEM_PROTECT_SIX,
        PA_SIX_ZONE,
        PA_SIX_ZONE_THRESHOLDS,
        PA_MEM_COL_FOL_PWL_HOLD_SAT_LEFT,
        PA_MEM_COL_FOL_PWL_HOLD_SAT_RIGHT,
        PA_MEM_COL_FOL_PWL_HOLD_VAL_LEFT,
        PA_MEM_COL_FOL_PWL_HOLD_VAL_RIGHT,
        PA_MEM_COL_SKIN_PWL_HOLD_SAT_LEFT,
        PA_MEM_COL_SKIN_PWL_HOLD_SAT_RIGHT,
        PA_MEM_COL_SKIN_PWL_HOLD_VAL_LEFT,
        PA_MEM_COL_SKIN_PWL_HOLD_VAL_RIGHT,
        PA_MEM_COL_SKY_PWL_HOLD_SAT_LEFT,
        PA_MEM_COL_SKY_PWL_HOLD_SAT_RIGHT,
        PA_MEM_COL_SKY_PWL_HOLD_VAL_LEFT,
        PA_MEM_COL_SKY_PWL_HOLD_VAL_RIGHT,
        PA_SIX_ZONE_PWL_HOLD_SAT_LEFT,
        PA_SIX_ZONE_PWL_HOLD_SAT_RIGHT,
        PA_SIX_ZONE_PWL_HOLD_VAL_LEFT,
        PA_SIX_ZONE_PWL_HOLD_VAL_RIGHT,
        PA_GAIN,
        PCC,
        QSEED,
        PA_DITH,
        GAME_BLOB
    };

    public enum HWCapabilityCategory
    {
        onOff = 0,

        programmable,
    };
    #endregion

    #region Supporting structs.
    /// <summary>
    /// Pack 4 and Ansi mark this for passing to native code; field order and sizes must match the
    /// native struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 4)]
    public struct HWTargetDisplay
    {
        public byte uSwDisplayID;

        /// <summary>
        /// Must hold exactly DESCRIPTION_STRING_SIZE signed bytes; longer or shorter arrays fail
        /// marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = GlobalConstants.DESCRIPTION_STRING_SIZE)]
        public sbyte[] displayDescription;
    };
    #endregion

    #region Simple Accessor Interfaces
    /**
	 *	Implemented by Generation Accessors.
	 */
    public interface IAccessorOfGameBlob
    {
        void SetGameBlob(List<ICallTrace> callTraces);
        /// <summary>
        /// The same blob is applied to each display in the list; enable switches it on or off.
        /// </summary>
        void SetGameBlob(List<uint> displayIds, string blob, bool enable);
        ICallTrace GetGameBlobcallTrace(uint displayId);
        Dictionary<uint, ICallTrace> GetGameBlobcallTraces();
        ICallTrace CreateGameBlobBlankCallTrace(uint displayId);
        string GetGameBlob(uint displayId, QDCMTYPES.GAME_BLOB_TYPE infoType);
    }

    /**
	 *	Implemented by Generation Accessors.
     * @see HDR_2.0/InterPlatform/DisplayDevice/Hardware/Generations.cs
	 */
    public interface IAccessorOfHDRInfo
    {
        void SetHDRInfoBlob(List<uint> displayIds, string blob);
        string GetHDRInfo(uint displayId, QDCMTYPES.HDR_INFO_TYPE infoType);
    }

    /**
	 *	Implemented by Generation Accessors.
     * @see HDR_2.0/InterPlatform/DisplayDevice/Hardware/Generations.cs
	 */
    public interface IAccessorOfOutputFrame
    {
        /// <summary>
        /// Method to get the entire screen resolution for the given display index
        /// i.e. 1080p or 4k screen resolution
        /// 
        /// Note: uints are used to not be in violation of CS3011
        /// </summary>
        System.Drawing.Rectangle GetOutputFrameRectangle(uint displayId);

        /// <summary>
        /// Method to get validity of frame pixel capture availability using RGB888 format
        /// </summary>
        bool CanGetOutputFramePixelsRGB080808(uint displayId);

        /// <summary>
        /// Method to get validity of frame pixel capture availability using RGB101010 format
        /// </summary>
        bool CanGetOutputFramePixelsRGB101010(uint displayId);

        /// <summary>
        /// Method to get the frame pixel capture of the given rectangle of the frame output using RGB888 format.  
        /// </summary>
        PixelRGB080808[,] GetOutputFramePixelsRGB080808(uint displayId, System.Drawing.Rectangle rect);

        /// <summary>
        /// Method to get the frame pixel capture of the given rectangle of the frame output using RGB101010 format.  
        /// </summary>
        PixelRGB101010[,] GetOutputFramePixelsRGB101010(uint displayId, System.Drawing.Rectangle rect);

        /// <summary>
        /// Method to get the desired output frame pixels for display for the given display
        /// Note: This method SHOULD be used in favor of previous methods as it take pixel scale factor into account.
        /// The V2.7 API also allows the ability to send a desired rectangle area to the driver to constrain the
        /// amount of pixels it copes out from the output frame. (Instead of copying the entire screen output frame
        /// to the client, only that portion of the portion as requested by the client is copied.
        /// </summary>
        QDCMTYPES.OutputFrameResult GetOutputFramePixels(uint displayId, QDCMTYPES.PIXEL_FORMAT format, QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource, bool getFullFrame, System.Drawing.Rectangle rect);

        /// <summary>
        /// Method to bet the frame pixel format availability for the passed in display.  Method
        /// is present to allow clients to check availability of capture of RGB888 and/or RGB101010
        /// bit depth formats for the client in a single call providing a mask of the available formats.
        /// </summary>
        QDCMTYPES.OutputFramePixelFormatAvailability GetOutputFramePixelFormatAvailability(uint displayId);

        /// <summary>
        /// DSPP and LM name the two capture points accepted by GetOutputFramePixels through
        /// captureSource.
        /// </summary>
        bool CanGetOutputFrameFromDSPP(uint displayId);

        bool CanGetOutputFrameFromLM(uint displayId);
   };

    interface IAccessorOfPersistable
    {
        /// <summary>
        /// Files are named from folder plus fileNameCore; Exists checks the same pair, so callers
        /// must pass identical values.
        /// </summary>
        bool Save(IPersistable persistable, string folder, string fileNameCore);

        bool Load(IPersistable persistable, string folder, string fileNameCore);

        bool Exists(string folder, string fileNameCore);
    }
    #endregion
}
