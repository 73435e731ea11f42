/*
 * Holds what gamut calibration needs for one target gamut: its white point, the CIE xy
 * chromaticities of its red, green and blue primaries, and the conversion coefficients ColorUtils
 * computes from them. A custom gamut takes three primaries from the caller, while a standard gamut
 * looks them up by gamut. Before the coefficients are derived, both constructors check through
 * DBG.Assert that the white point lies within the gamut boundary.
 */
using LANROREX;
using QDCMTYPES;
namespace DCCM
{
    class GamutCalibrationContext
    {
        public Gamut targetGamut;
        public LANROREX.ColorData_xy targetGamutWP;
        public LANROREX.ColorData_xy[] chromaticityCIExyForRGB;
        public LANROREX.ConversionCoeffsRGBXYZ gamutConversionCoeffs;
        public GamutCalibrationContext(Gamut gamut, LANROREX.ColorData_xy targetWP, LANROREX.ColorData_xy[] chromaticitiesForRGB)
        {
            targetGamut =  (gamut);
            targetGamutWP = targetWP;
            chromaticityCIExyForRGB = chromaticitiesForRGB;
            LANROREX.DBG.Assert(gamut == QDCMTYPES.Gamut.CUSTOM);
            LANROREX.DBG.Assert((chromaticitiesForRGB != null) && (chromaticitiesForRGB.Length == 3), "Invalid RGB chromaticity coordinates");
            LANROREX.DBG.Assert(LANROREX.ColorUtils.IsWhitePointWithinGamutBoundary(targetWP, chromaticitiesForRGB), "White point is not within target gamut");
            gamutConversionCoeffs = LANROREX.ColorUtils.ComputeConversionCoeffsForCustomGamut(chromaticitiesForRGB, targetWP);
        }
        public GamutCalibrationContext(Gamut gamut, LANROREX.ColorData_xy targetWP)
        {
            targetGamut =  (gamut);
            targetGamutWP = targetWP;
            // Handles standard gamuts only; CUSTOM goes through the other constructor, which takes
            // explicit primaries.
            LANROREX.DBG.Assert(gamut != QDCMTYPES.Gamut.CUSTOM);
            chromaticityCIExyForRGB = LANROREX.ColorUtils.GetRGBprimariesForStandardGamut(targetGamut);
            LANROREX.DBG.Assert(LANROREX.ColorUtils.IsWhitePointWithinGamutBoundary(targetWP, chromaticityCIExyForRGB), "White point is not within target gamut");
            gamutConversionCoeffs = LANROREX.ColorUtils.ComputeConversionCoeffsForCustomGamut(chromaticityCIExyForRGB, targetWP);
        }
    }
}
