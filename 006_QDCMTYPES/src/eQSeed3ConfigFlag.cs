/*
 * Declares three enums with explicit numbers for QSEED3 configuration, DE strength and upscaling
 * mode.
 */
namespace QDCMTYPES
{
    public enum QSEED3_CONFIG_FLAG
    {
        NONE = 0,
        SHARPNESS = 1,
        UPSCALING = 2,
        TRANSFER_CURVE = 3,
        DE_RING = 4,
        DE_BLEND = 5,
        ALL = 6,
    }

    /// <summary>
    /// Strength numbers skip values: only 0, 4 and 7 have names.
    /// </summary>
    public enum QSEED3_DE_STRENGTH
    {
        LOW = 0,
        MEDIUM = 4,
        HIGH = 7,        
    }

    public enum QSSED3_UPSCALING
    {
        HIGH_QUALITY_VIDEO = 0x00000000,
        HIGH_QUALITY_GRAPHICS = 0x00000001,
        MEDIUM_QUALITY_VIDEO = 0x00000002,
        MEDIUM_QUALITY_GRAPHICS = 0x00000003,
        LOW_POWER = 0x00000004,
    }
}
