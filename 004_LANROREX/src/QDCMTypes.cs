/*
 * Declares shared colour-tuning vocabulary: provider interfaces for a target white point and a
 * toggle duration, enums for mode origin, out-of-range handling strategy, software features and
 * hardware pipeline features, and an RGB-to-XYZ sample struct.
 */
namespace LANROREX
{
    public interface IProviderOfTargetWhitePoint { TargetWhitePoint GetTargetWhitePoint(); }

    /// <summary>
    /// Enum members take implicit values from zero in declaration order. Inserting or reordering a
    /// member changes the number of every member after it, here and in the enums below.
    /// </summary>
    public enum MODES_ORIGIN { DISPLAY_LAB, FACTORY_FLOOR }

    public interface IProviderOfToggleDuration { ushort GetToggleDuration(); }

    public enum ManagementStrategyForOOGOOR
    {
        BYPASS,
        CHOP,
        OOG_CHOP_OOR_CLIP,
        MANAGED_HARDCLIP,
        MANAGED_SOFTCLIP
    }

        /// <summary>
        /// Holds an integer RGB drive level next to its measured double-precision XYZ values, as
        /// one sample pair.
        /// </summary>
        public struct RGBXYZ
        {
          public uint R, G, B;
          public double X, Y, Z;
        }

        public enum SW_FEATURE
      {
        API,
        PA_API,
        MEMCOLOR_API,
        COLORBAL_API,
        SAVEMODES_API,
        ADAPT_BACKLIGHT_API,
        SVI_API,
        DISP_INFO_API,
        QDCM,
        DITHER_API,
        PA_DITHER_API,
        SIX_ZONE_API,
        QDCM_SAVE_MODE_API,
        COLOR_SOURCE_INFO_API,
        IGC_GC_API,
        GMLUT_API,
        PCC_API,
        COMP_INFO_API,
        FRAME_CAPTURE_API,
        VIRTUAL_PCC_GLOBAL_API,
        PANEL_BRIGHTNESS_INFO_API,
        ATTRIBUTE_INFO_API,
        HDR_INFO_API,
        GAME_BLOB_API,
      }

    public enum MDP_FEATURE
    {
      PA_GLOBAL,
      PA_SOURCE,
      MEMCOL_GLOBAL,
      MEMCOL_SOURCE,
      SIXZONE_GLOBAL,
      SIXZONE_SOURCE,
      PCC_GLOBAL,
      PCC_SOURCE,
      GM_GLOBAL,
      GM_SOURCE,
      IGC_SOURCE,
      IGC_GLOBAL,
      GC_MIXER,
      GC_GLOBAL,
      DITHER_GLOBAL,
      PA_DITHER_GLOBAL,
      DITHER_SOURCE,
      FRAME_CAPTURE,
      QSEED3
    }
    
} // namespace QDCM
