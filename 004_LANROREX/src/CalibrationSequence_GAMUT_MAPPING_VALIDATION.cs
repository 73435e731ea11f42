/*
 * Holds the settings for one gamut mapping validation run. The constructor takes every setting at
 * once and stores it in a private field, and no member reads these fields back out, so they can
 * only be set at construction. The public result field is not touched by the constructor and stays
 * null until code outside the class assigns it.
 */
using System;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// The settings for a standard gamut mapping validation. The outcome is exposed through
    /// gamutMappingValidationResult.
    /// </summary>
    public class CalibrationSequence_GAMUT_MAPPING_VALIDATION : ICalibrationSequence
    {
        private CommonCalibrationParams __params;
        private ColorPatchSet __eColorPatchSet;
        private Int32 __pccOrderToApply;
        private UserPickGamma __eUserPickSourceGamma;
        private UserPickCalibPanelGamma __eUserPickCalibPanelGamma;
        /// <summary>
        /// The user strings are stored next to their enum picks, and nothing here checks that a
        /// string agrees with its enum.
        /// </summary>
        private String __userStrColorPatchSet;
        private String __userStringSourceGamma;
        private UserPickCorrectionType __eCorrectionType;

        private Boolean __enableColorErrorCalculation;
        /// <summary>
        /// The target white point is stored as given, with no range check.
        /// </summary>
        private Double __targetWP_x;
        private Double __targetWP_y;

        private Gamut __targetColorGamut;
        private DITHERCONFIG __ditherConfig;
        private IGC_DITHERCONFIG __igcDitherConfig;
        private ColorPattern __colorPatternConfig;
        private Data_Reuse_Options __dataReuse;
        private UserPickDisplayTechnology __eDisplayTechnology;
        private ColorPatchSet __GcGtcolorPatchSet;

        /// <summary>
        /// The custom gamma is kept even when the panel gamma pick is not custom; nothing here
        /// links the two values.
        /// </summary>
        private Double __customPanelGamma;
        private Boolean __enableNativePreservingPGC;
        private Boolean __useNativeWP;
        /// <summary>
        /// A null array is stored as null.
        /// </summary>
        private ColorData_xy[] __targetChromaticitiesForRGB;

        /// <summary>
        /// Public and writable by any holder of the object, so its value is whatever was assigned
        /// last.
        /// </summary>
        public GamutMappingValidationResult gamutMappingValidationResult;

        /// <summary>
        /// Several parameters share a type: two ColorPatchSet values, two strings, three Boolean
        /// and three Double. Swapping any of them at a call site compiles without error, so callers
        /// must keep this exact order.
        /// </summary>
        public CalibrationSequence_GAMUT_MAPPING_VALIDATION(
    CommonCalibrationParams @params, 
    ColorPatchSet eColorPatchSet, 
    Int32 pccOrderToApply, 
    UserPickGamma eUserPickGamma,
     String userStrColorPatchSet,
     String userStringSourceGamma, 
    UserPickCalibPanelGamma eCalibPanelGamma, 
    UserPickCorrectionType eCorrectionType, 
    Boolean enableColorErrorCalculation, 
    Double targetWP_x, 
    Double targetWP_y, 
    Gamut targetColorGamut,
     DITHERCONFIG ditherConfig, 
    IGC_DITHERCONFIG igcDitherConfig, 
    ColorPattern colorPatternConfig,
     Data_Reuse_Options dataReuse, 
    UserPickDisplayTechnology eDisplayTechnology, 
    ColorPatchSet GcGtcolorPatchSet, 
    Double customPanelGamma, 
    Boolean enableNativePreservingPGC, 
    Boolean useNativeWP,
     ColorData_xy[] targetChromaticitiesForRGB
)
        {
            // The shared settings are copied. The target chromaticities array and the other
            // objects are kept by reference, so the caller's later writes to them show up here.
            this.__params = new CommonCalibrationParams(@params);
            this.__eColorPatchSet = eColorPatchSet;
            this.__pccOrderToApply = pccOrderToApply;
            // The eUserPickGamma parameter becomes the source gamma, not the panel gamma.
            this.__eUserPickSourceGamma = eUserPickGamma;
            this.__eUserPickCalibPanelGamma = eCalibPanelGamma;
            this.__userStrColorPatchSet = userStrColorPatchSet;
            this.__userStringSourceGamma = userStringSourceGamma;
            this.__eCorrectionType = eCorrectionType;
            this.__enableColorErrorCalculation = enableColorErrorCalculation;
            this.__targetWP_x = targetWP_x;
            this.__targetWP_y = targetWP_y;
            this.__targetColorGamut = targetColorGamut;
            this.__ditherConfig = ditherConfig;
            this.__igcDitherConfig = igcDitherConfig;
            this.__colorPatternConfig = colorPatternConfig;
            this.__dataReuse = dataReuse;
            this.__eDisplayTechnology = eDisplayTechnology;
            this.__GcGtcolorPatchSet = GcGtcolorPatchSet;
            this.__customPanelGamma = customPanelGamma;
            this.__enableNativePreservingPGC = enableNativePreservingPGC;
            this.__useNativeWP = useNativeWP;
            this.__targetChromaticitiesForRGB = targetChromaticitiesForRGB;
        }
    }
}
