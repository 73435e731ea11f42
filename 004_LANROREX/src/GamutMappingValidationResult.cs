using QDCMTYPES;

namespace LANROREX
{
    public class GamutMappingValidationResult
    {
        public int numColorData;
        public double maxDE00;
        public double minDE00;
        public double avgDE00;
        public double measuredLuminanceForBlack;
        public double measuredLuminanceFor10PercentWhite;
        public ChromaticityMeasurementAndDE00[] colorMeasurementsAndDE00;
        public ColorData_xy[] measuredCIExyForRGB;
        public ColorData_uv[] measuredCIEuvForRGB;
        public double gamutAreaInCIExy;
        public double gamutAreaInCIEuv;
        public double gamutAreaPercentageRelativeToNTSCinCIExy;
        public double gamutAreaPercentageRelativeToNTSCinCIEuv;

        public ColorData_xy targetWhiteCIExy;
        public double targetWhiteCCT;
        public ColorData_xy achievedWhiteCIExy;
        public double achievedWhiteCCT;
        public double achievedWhiteLuminance;

        public double elapsedTimeInMs;

        public UserPickCorrectionType correctionType;


        /// <summary>
        /// This result gathers the patch colour errors, the primary chromaticities, the gamut area
        /// and the white point outcome of one gamut mapping validation.
        /// </summary>
        public GamutMappingValidationResult(int nColorData)
        {
            numColorData = nColorData;
            // The array is allocated with nColorData slots but nothing is placed in them. Each
            // slot holds the element type's default value until it is filled. A negative count
            // throws OverflowException, and zero gives an empty array.
            colorMeasurementsAndDE00 = new ChromaticityMeasurementAndDE00[nColorData];

            // Both chromaticity arrays are sized by Module1.bij, not by nColorData. Their length
            // is therefore fixed for every result, whatever the patch count.
            measuredCIExyForRGB = new ColorData_xy[Module1.bij];
            measuredCIEuvForRGB = new ColorData_uv[Module1.bij];

            // The gamut areas and their percentages stay at 0.0 until computed. A zero here means
            // the value was not filled in, not an empty gamut.
            gamutAreaInCIExy = 0.0;
            gamutAreaInCIEuv = 0.0;
            gamutAreaPercentageRelativeToNTSCinCIExy = 0.0;
            gamutAreaPercentageRelativeToNTSCinCIEuv = 0.0;


            maxDE00 = 0.0;
            minDE00 = 0.0;
            avgDE00 = 0.0;
            measuredLuminanceForBlack = 0.0;
            measuredLuminanceFor10PercentWhite = 0.0;

            // The target and achieved white points start as fresh objects, not null. This lets a
            // result be read before validation without a null check, though its values are then
            // only defaults.
            targetWhiteCIExy = new ColorData_xy();
            targetWhiteCCT = 0.0;

            achievedWhiteCIExy = new ColorData_xy();
            achievedWhiteCCT = 0.0;

            achievedWhiteLuminance = 0.0;
            elapsedTimeInMs = 0.0;

            // A new result records no correction type until the run sets one.
            correctionType = UserPickCorrectionType.USER_PICK_NONE_CORRECTION;
        }
    }
}
