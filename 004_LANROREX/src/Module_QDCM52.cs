/*
 * Holds the HDR calibration steps that run through DCCM.Calibration: tone map tables, four
 * sequence classes, and the record types that hold validation measurements and pass flags. Each
 * sequence class keeps its constructor arguments in private fields until Run. Run assigns the ones
 * it needs into a fresh DCCM.CalibrationConfigContext and passes that, with the stored parameters
 * and tables, to one DCCM.Calibration function, returning that function's CalibrationResult.
 * Outcomes are read back through public fields, which are either objects handed to the callee (the
 * gamut result, the default tone map dictionary, or the validation sequence itself) or out
 * arguments. Every Run rebuilds its config context from the stored fields, so the same sequence
 * object can be run again.
 */
using System;
using System.Collections.Generic;
using QDCMTYPES;

namespace LANROREX
{
    /// <summary>
    /// One row of a tone map: an input code with its luminance, and the output code with its
    /// luminance. The parameterless constructor sets all four to zero, so an entry that is created
    /// but never filled reads as code 0 at zero luminance on both sides.
    /// </summary>
    public class ToneMappingLUTEntry
    {
        public int inCode;
        public double inLuminance;
        public int outCode;
        public double outLuminance;

        public ToneMappingLUTEntry()
        {
            inCode = 0;
            inLuminance = 0.0;
            outCode = 0;
            outLuminance = 0.0;
        }
    }
    /// <summary>
    /// Tone map table with the settings it maps between: a mastering luminance range and input code
    /// encoding on one side, and a target luminance range and output code encoding on the other.
    /// Each encoding has its gamma type and its bit depth.
    /// </summary>
    public class ToneMappingLUT
    {
        /// <summary>
        /// Equals the array length at construction. Nothing in this class updates it if
        /// TMLUTentries is later replaced by an array of another size, so code that swaps the array
        /// must set both.
        /// </summary>
        public int numLUTentries;
        public ToneMappingLUTEntry[] TMLUTentries;
        public int inCodeBitDepth;
        public int outCodeBitDepth;
        public UserPickGamma inCodeType;
        public UserPickGamma outCodeType;
        public double masteringLuminanceMax;
        public double masteringLuminanceMin;
        public double targetLuminanceMax;
        public double targetLuminanceMin;

        public ToneMappingLUT(int nEntries, double masteringYmax, double masteringYmin, double targetYmax, double targetYmin, UserPickGamma inputCodeType, UserPickGamma outputCodeType, int inputCodeBitDepth, int outputCodeBitDepth)
        {
            // Allocates nEntries slots, but every slot is null until the caller stores a
            // ToneMappingLUTEntry in it. Zero gives an empty table, and a negative nEntries makes
            // the allocation throw OverflowException.
            TMLUTentries = new ToneMappingLUTEntry[nEntries];
            numLUTentries = nEntries;
            // The four luminance bounds are stored exactly as given; the constructor does not
            // check that a maximum is above its minimum.
            masteringLuminanceMax = masteringYmax;
            masteringLuminanceMin = masteringYmin;
            targetLuminanceMax = targetYmax;
            targetLuminanceMin = targetYmin;
            inCodeType = inputCodeType;
            outCodeType = outputCodeType;
            inCodeBitDepth = inputCodeBitDepth;
            outCodeBitDepth = outputCodeBitDepth;
        }
    }
    /// <summary>
    /// Sequence for the HDR panel gamut mapping step. It keeps its options until Run, then hands a
    /// config context built from them to DCCM.Calibration.Function_RunHDRPanelCalibrationSequence,
    /// together with the objects held in gamutMappingResult and defaultToneMappingLUT.
    /// </summary>
    public class CalibrationSequence_PANEL_GAMUT_MAPPING_FOR_HDR : ICalibrationSequence
    {
        private CommonCalibrationParams __params;
        /// <summary>
        /// Replaced with a new object on each Run. A reference taken before a run still points at
        /// the earlier object.
        /// </summary>
        public GamutMappingValidationResult gamutMappingResult;
        private ColorPatchSet __eColorPatchSet;
        private ColorPatchSet __eGcGtColorPatchSet;
        private UserPickGamma __eUserPickSourceGamma;
        private String __userStrColorPatchSet;
        private String __userStringSourceGamma;
        private UserPickCalibPanelGamma __eCalibPanelGamma;

        private Boolean __enableColorErrorCalculation;
        private Boolean __useNativeWP;
        private Double __targetWP_x;
        private Double __targetWP_y;

        private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;

        private Double __customPanelGamma;
        private Boolean __generateGammaLUT;
        private Boolean __enableNativePreservingPGC;
        private UserPickDisplayTechnology __eDisplayTechnology;
        private DITHERCONFIG __ditherConfig;
        private IGC_DITHERCONFIG __igcDitherConfig;
        /// <summary>
        /// Arrays are stored by reference. Changes the caller makes to their elements after
        /// construction are seen by the next Run.
        /// </summary>
        private int[] __weightingFactorsRGB;
        private ColorPattern __colorPatternConfig;
        private Boolean __useNativeColorGamut;
        private Data_Reuse_Options __dataReuse;
        private Boolean __skipValidation;

        /// <summary>
        /// Null until Run sets it: the default tone map of each source encoding.
        /// </summary>
        public Dictionary<HDRSourceEncoding, ToneMappingLUT> defaultToneMappingLUT;

        public CalibrationSequence_PANEL_GAMUT_MAPPING_FOR_HDR(
    CommonCalibrationParams @params,
    ColorPatchSet eColorPatchSet, 
    ColorPatchSet eGcGtColorPatchSet, 
    UserPickGamma eUserPickGamma,
    String userStrColorPatchSet, 
    String userStringSourceGamma,
     UserPickCalibPanelGamma eCalibPanelGamma, 
    Boolean enableColorErrorCalculation, 
    Boolean useNativeWP,
     Double targetWP_x, 
    Double targetWP_y,
     UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, 
    Double customPanelGamma, Boolean generateGammaLUT, 
    Boolean enableNativePreservingPGC,
     UserPickDisplayTechnology eDisplayTechnology, 
    DITHERCONFIG ditherConfig, 
    IGC_DITHERCONFIG igcDitherConfig,
     Int32[] weightingFactorsRGB, 
    ColorPattern colorPatternConfig, 
    Boolean useNativeColorGamut, 
    Data_Reuse_Options dataReuse, Boolean skipValidation
)
        {
            // Stores a new CommonCalibrationParams built from @params, so this sequence holds a
            // different object from the caller's.
            this.__params = new CommonCalibrationParams(@params);
            this.__eColorPatchSet = eColorPatchSet;
            this.__eGcGtColorPatchSet = eGcGtColorPatchSet;
            this.__eUserPickSourceGamma = eUserPickGamma;
            this.__userStrColorPatchSet = userStrColorPatchSet;
            this.__userStringSourceGamma = userStringSourceGamma;
            this.__eCalibPanelGamma = eCalibPanelGamma;
            this.__enableColorErrorCalculation = enableColorErrorCalculation;
            this.__useNativeWP = useNativeWP;
            this.__targetWP_x = targetWP_x;
            this.__targetWP_y = targetWP_y;
            this.__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
            this.__customPanelGamma = customPanelGamma;
            this.__generateGammaLUT = generateGammaLUT;
            this.__enableNativePreservingPGC = enableNativePreservingPGC;
            this.__eDisplayTechnology = eDisplayTechnology;
            this.__ditherConfig = ditherConfig;
            this.__igcDitherConfig = igcDitherConfig;
            this.__weightingFactorsRGB = weightingFactorsRGB;
            this.__colorPatternConfig = colorPatternConfig;
            this.__useNativeColorGamut = useNativeColorGamut;
            this.__dataReuse = dataReuse;
            this.__skipValidation = skipValidation;
        }

        /// <summary>
        /// Measures the panel's black and peak luminance for HDR (into gamutMappingResult) and
        /// makes the default tone map of each source encoding from them.
        /// </summary>
        public virtual CalibrationResult Run()
        {
            DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
            calibrationConfig.eColorPatchSet = __eColorPatchSet;
            calibrationConfig.eGcGtColorPatchSet = __eGcGtColorPatchSet;
            calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
            calibrationConfig.userStrColorPatchSet = __userStrColorPatchSet;
            calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
            calibrationConfig.eCalibPanelGamma = __eCalibPanelGamma;
            calibrationConfig.useNativeWP = __useNativeWP;
            // The white point is rebuilt from the two stored coordinates on every Run. It is set
            // even when useNativeWP is true, so the context always carries both the flag and a
            // point.
            calibrationConfig.targetWP = new ColorData_xy(__targetWP_x, __targetWP_y);
            // The target gamut is fixed to DCI_P3 here, and no constructor argument changes it.
            calibrationConfig.targetColorGamut = Gamut.DCI_P3;
            calibrationConfig.dataAppendAndConstraintOption = __dataAppendAndConstraintOption;
            calibrationConfig.customPanelGamma = __customPanelGamma;
            calibrationConfig.generatePanelGammaLUT = __generateGammaLUT;
            calibrationConfig.enableNativePreservingPGC = __enableNativePreservingPGC;
            calibrationConfig.eDisplayTechnology = __eDisplayTechnology;
            calibrationConfig.ditherConfig = __ditherConfig;
            calibrationConfig.igcDitherConfig = __igcDitherConfig;
            calibrationConfig.weightingFactorsRGB = __weightingFactorsRGB;
            calibrationConfig.colorPatternConfig = __colorPatternConfig;
            calibrationConfig.useNativeColorGamut = __useNativeColorGamut;
            calibrationConfig.dataReuse = __dataReuse;
            // Both output objects are created fresh just before the call, so anything an earlier
            // Run left in them is dropped rather than merged. The dictionary starts empty and is
            // keyed by HDRSourceEncoding.
            gamutMappingResult = new GamutMappingValidationResult(0);
            defaultToneMappingLUT = new Dictionary<HDRSourceEncoding, ToneMappingLUT>();
            // The callee receives the same references that gamutMappingResult and
            // defaultToneMappingLUT hold. Anything it stores in them can therefore be read from
            // this sequence's public fields once Run returns. Its CalibrationResult is returned
            // unchanged.
            return DCCM.Calibration.Function_RunHDRPanelCalibrationSequence(__params, calibrationConfig, gamutMappingResult, defaultToneMappingLUT);
        }
    }
    /// <summary>
    /// Sequence for the tone map optimization step. It keeps the input tone map table and the
    /// allowed luminance error for each entry until Run. The code table produced by
    /// DCCM.Calibration.Function_RunHDRToneMapOptimizationSequence comes back through an out
    /// argument into optimizedToneMappingCodeLUT.
    /// </summary>
    public class CalibrationSequence_TONE_MAPPING_OPTIMIZATION : ICalibrationSequence
    {
        private CommonCalibrationParams __params;
        /// <summary>
        /// Null before the first Run. Because Run passes it as an out argument, a normal return
        /// leaves it holding whatever array the callee assigned.
        /// </summary>
        public int[,] optimizedToneMappingCodeLUT;
        private UserPickGamma __eUserPickSourceGamma;
        private String __userStringSourceGamma;
        private UserPickCalibPanelGamma __eCalibPanelGamma;

        private Boolean __enableColorErrorCalculation;
        private Boolean __useNativeWP;
        private Double __targetWP_x;
        private Double __targetWP_y;

        private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;

        private Double __customPanelGamma;
        private UserPickDisplayTechnology __eDisplayTechnology;
        private DITHERCONFIG __ditherConfig;
        private IGC_DITHERCONFIG __igcDitherConfig;
        private HDRSourceEncoding __hdrSourceEncoding;
        private Double __nominalPeakLuminance;
        /// <summary>
        /// Used twice in Run: once to build the colour pattern, and once passed on its own to the
        /// optimization call.
        /// </summary>
        private UInt16 __bitDepthTP;                        // target bit depth
        /// <summary>
        /// The tone map table and the error array are kept by reference, so they are read when Run
        /// executes rather than at construction; edits the caller makes in between take effect.
        /// </summary>
        private Double[,] __toneMappingLUT;
        private Double[] __targetLuminanceErrorForTMLUTentries;
        private Int32[] __weightingFactorsRGB;
        private Boolean __useNativeColorGamut;
        private Data_Reuse_Options __dataReuse;

        public CalibrationSequence_TONE_MAPPING_OPTIMIZATION(
    CommonCalibrationParams @params, 
    UserPickGamma eUserPickGamma, 
    String userStringSourceGamma, 
    UserPickCalibPanelGamma eCalibPanelGamma, 
    Boolean enableColorErrorCalculation,
     Boolean useNativeWP, 
        Double targetWP_x, 
    Double targetWP_y, 
    UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, 
    Double customPanelGamma, 
    UserPickDisplayTechnology eDisplayTechnology, 
    DITHERCONFIG ditherConfig, 
    IGC_DITHERCONFIG igcDitherConfig, 
    HDRSourceEncoding hdrSourceEncoding, 
    Double nominalPeakLuminance, 
    UInt16 bitDepthTP, 
    Double[,] toneMappingLUT, 
    Double[] targetLuminanceErrorForTMLUTentries, 
    Int32[] weightingFactorsRGB,
     Boolean useNativeColorGamut, 
    Data_Reuse_Options dataReuse
)
        {
            this.__params = new CommonCalibrationParams(@params);
            this.__eUserPickSourceGamma = eUserPickGamma;
            this.__userStringSourceGamma = userStringSourceGamma;
            this.__eCalibPanelGamma = eCalibPanelGamma;
            this.__enableColorErrorCalculation = enableColorErrorCalculation;
            this.__useNativeWP = useNativeWP;
            this.__targetWP_x = targetWP_x;
            this.__targetWP_y = targetWP_y;
            this.__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
            this.__customPanelGamma = customPanelGamma;
            this.__eDisplayTechnology = eDisplayTechnology;
            this.__ditherConfig = ditherConfig;
            this.__igcDitherConfig = igcDitherConfig;
            this.__hdrSourceEncoding = hdrSourceEncoding;
            this.__nominalPeakLuminance = nominalPeakLuminance;
            this.__bitDepthTP = bitDepthTP;
            this.__toneMappingLUT = toneMappingLUT;
            this.__targetLuminanceErrorForTMLUTentries = targetLuminanceErrorForTMLUTentries;
            this.__weightingFactorsRGB = weightingFactorsRGB;
            this.__useNativeColorGamut = useNativeColorGamut;
            this.__dataReuse = dataReuse;
        }

        /// <summary>
        /// Moves each tone map entry's out code until the panel shows its target luminance within
        /// the entry's error, into optimizedToneMappingCodeLUT (in code, out code per entry).
        /// </summary>
        public virtual CalibrationResult Run()
        {
            DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
            calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
            calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
            calibrationConfig.eCalibPanelGamma = __eCalibPanelGamma;
            calibrationConfig.useNativeWP = __useNativeWP;
            // Unlike the gamut mapping sequence, this Run sets no target gamut, colour patch sets
            // or gamma LUT flag. Those context members keep whatever the
            // DCCM.CalibrationConfigContext constructor gives them.
            calibrationConfig.targetWP = new ColorData_xy(__targetWP_x, __targetWP_y);
            calibrationConfig.dataAppendAndConstraintOption = __dataAppendAndConstraintOption;
            calibrationConfig.customPanelGamma = __customPanelGamma;
            calibrationConfig.eDisplayTechnology = __eDisplayTechnology;
            calibrationConfig.ditherConfig = __ditherConfig;
            calibrationConfig.igcDitherConfig = __igcDitherConfig;
            calibrationConfig.weightingFactorsRGB = __weightingFactorsRGB;
            calibrationConfig.useNativeColorGamut = __useNativeColorGamut;
            calibrationConfig.dataReuse = __dataReuse;
            // The colour pattern is not a constructor argument here. A ColorRGB built from
            // bitDepthTP is wrapped in a new ColorPattern on every Run.
            calibrationConfig.colorPatternConfig = new ColorPattern(new ColorRGB(__bitDepthTP));
            // The table, the error limits, the source encoding and the bit depth are passed as
            // separate arguments, not through the context. The out argument writes straight into
            // optimizedToneMappingCodeLUT.
            return DCCM.Calibration.Function_RunHDRToneMapOptimizationSequence(__params, calibrationConfig, __toneMappingLUT, __targetLuminanceErrorForTMLUTentries,
                                                                                __hdrSourceEncoding, __bitDepthTP, out optimizedToneMappingCodeLUT);
        }

    }
    /// <summary>
    /// Pairs one RGB/XYZ measurement with its CIE uv chromaticity. The first constructor builds new
    /// objects from its arguments, so the record shares neither of them with the caller. A null
    /// dataUV throws NullReferenceException when its u is read. The parameterless constructor
    /// starts both members as default-constructed objects rather than nulls.
    /// </summary>
    public class UHDA_MeasurementData
    {
        public ColorMeasurement_RGBXYZ measurementRGBXYZ;
        public ColorData_uv measurementCIEuv;

        public UHDA_MeasurementData(ColorMeasurement_RGBXYZ dataRGBXYZ, ColorData_uv dataUV)
        {
            measurementRGBXYZ = new ColorMeasurement_RGBXYZ(dataRGBXYZ);
            measurementCIEuv = new ColorData_uv(dataUV.u, dataUV.v);
        }

        public UHDA_MeasurementData()
        {
            measurementRGBXYZ = new ColorMeasurement_RGBXYZ();
            measurementCIEuv = new ColorData_uv();
        }
    }
    /// <summary>
    /// Measured and reference chromaticity side by side. Both are new ColorData_uv objects built
    /// from the arguments, not the argument objects themselves.
    /// </summary>
    public class UHDA_MeasuredAndReferenceCIEuvData
    {
        public ColorData_uv measuredCIEuv;
        public ColorData_uv referenceCIEuv;

        public UHDA_MeasuredAndReferenceCIEuvData(ColorData_uv measuredUv, ColorData_uv referenceUv)
        {
            measuredCIEuv = new ColorData_uv(measuredUv);
            referenceCIEuv = new ColorData_uv(referenceUv);
        }
    }
    /// <summary>
    /// Adds a luminance to each of the measured and reference chromaticities. The luminances are
    /// plain doubles, and the two uv values are built as new objects, as in the uv pair type above.
    /// </summary>
    public class UHDA_MeasuredAndReferenceYuvData
    {
        public Double measuredLuminance;
        public ColorData_uv measuredCIEuv;
        public Double referenceLuminance;
        public ColorData_uv referenceCIEuv;

        public UHDA_MeasuredAndReferenceYuvData(Double measuredLum, ColorData_uv measuredUv, Double referenceLum,
            ColorData_uv referenceUv)
        {
            measuredLuminance = measuredLum;
            referenceLuminance = referenceLum;
            measuredCIEuv = new ColorData_uv(measuredUv);
            referenceCIEuv = new ColorData_uv(referenceUv);
        }
    }
    /// <summary>
    /// Error of one measurement against its reference: the luminance error as a percentage, and
    /// separate distances along u and along v. The parameterless constructor gives an all-zero
    /// error.
    /// </summary>
    public class UHDA_MeasuredVsReferenceYuvError
    {
        public Double errorPercentageLuminance;
        public Double errorDistanceCIEu;
        public Double errorDistanceCIEv;

        public UHDA_MeasuredVsReferenceYuvError(Double errPercentY, Double errDistU, Double errDistV)
        {
            errorPercentageLuminance = errPercentY;
            errorDistanceCIEu = errDistU;
            errorDistanceCIEv = errDistV;
        }

        public UHDA_MeasuredVsReferenceYuvError()
        {
            errorPercentageLuminance = 0.0;
            errorDistanceCIEu = 0.0;
            errorDistanceCIEv = 0.0;
        }
    }

    /// <summary>
    /// Reference and measured peak white luminance, stored as given; no difference between them is
    /// computed here.
    /// </summary>
    public class UHDA_ValidationResultPW
    {
        public Double referencePeakWhiteLuminance;
        public Double measuredPeakWhiteLuminance;

        public UHDA_ValidationResultPW(Double refWhiteLuminance, Double measuredWhiteLuminance)
        {
            referencePeakWhiteLuminance = refWhiteLuminance;
            measuredPeakWhiteLuminance = measuredWhiteLuminance;
        }

    }

    /// <summary>
    /// Wide colour gamut result. Every array is sized for three entries, and each slot stays null
    /// or zero until it is filled. isPassed starts false and both area percentages start at zero.
    /// </summary>
    public class UHDA_ValidationResultWCG
    {
        public ColorData_XYZ[] measuredXYZofCoverageSet;
        public ColorData_XYZ[] measuredXYZofToleranceSet;

        public UHDA_MeasuredAndReferenceCIEuvData[] measuredAndRefCIEuvOfToleranceSet;
        public UHDA_MeasuredAndReferenceCIEuvData[] measuredAndRefCIEuvOfCoverageSet;

        /// <summary>
        /// Sized three each, the same as the tolerance-set arrays above: one achieved distance and
        /// one target distance per entry.
        /// </summary>
        public double[] achievedDistanceInCIEuvOfToleranceSetVsRef;
        public double[] targetDistanceInCIEuvOfToleranceSetVsRef;

        public double achievedGamutAreaPercentageOfCoverageSetVsP3;
        public double targetGamutAreaPercentageOfCoverageSetVsP3;

        public Boolean isPassed;

        public UHDA_ValidationResultWCG()
        {
            measuredXYZofCoverageSet = new ColorData_XYZ[3];
            measuredXYZofToleranceSet = new ColorData_XYZ[3];

            measuredAndRefCIEuvOfCoverageSet = new UHDA_MeasuredAndReferenceCIEuvData[3];
            measuredAndRefCIEuvOfToleranceSet = new UHDA_MeasuredAndReferenceCIEuvData[3];

            achievedDistanceInCIEuvOfToleranceSetVsRef = new double[3];
            targetDistanceInCIEuvOfToleranceSetVsRef = new double[3];

            achievedGamutAreaPercentageOfCoverageSetVsP3 = 0.0;
            targetGamutAreaPercentageOfCoverageSetVsP3 = 0.0;

            isPassed = false;
        }
    }
    /// <summary>
    /// Grey tracking result for nGrays grey levels. All four arrays are sized nGrays with null
    /// slots until they are set, and numGrays records that size. A negative nGrays throws
    /// OverflowException.
    /// </summary>
    public class UHDA_ValidationResultGT  // Gray Tracking
    {
        public int numGrays;
        public ColorData_XYZ[] measuredXYZforGrays;
        public UHDA_MeasuredAndReferenceYuvData[] measuredAndRefYuvForGrays;
        public UHDA_MeasuredVsReferenceYuvError[] achievedYuvErrors;
        public UHDA_MeasuredVsReferenceYuvError[] targetYuvErrors;

        public Boolean isPassed;

        public UHDA_ValidationResultGT(int nGrays)
        {
            numGrays = nGrays;
            measuredXYZforGrays = new ColorData_XYZ[nGrays];
            measuredAndRefYuvForGrays = new UHDA_MeasuredAndReferenceYuvData[nGrays];
            achievedYuvErrors = new UHDA_MeasuredVsReferenceYuvError[nGrays];
            targetYuvErrors = new UHDA_MeasuredVsReferenceYuvError[nGrays];

            isPassed = false;
        }
    }
    /// <summary>
    /// Tone mapping result, sized in the same way: one measurement record and one error record per
    /// grey level, all null until set. isPassed starts false.
    /// </summary>
    public class UHDA_ValidationResultTM  // Tone Mapping
    {
        public int numGrays;
        public UHDA_MeasurementData[] measurementsForGrays;
        public UHDA_MeasuredVsReferenceYuvError[] measurementErrors;

        public Boolean isPassed;

        public UHDA_ValidationResultTM(int nGrays)
        {
            numGrays = nGrays;
            measurementsForGrays = new UHDA_MeasurementData[nGrays];
            measurementErrors = new UHDA_MeasuredVsReferenceYuvError[nGrays];

            isPassed = false;
        }
    }

    /// <summary>
    /// Measured chromaticity with its correlated colour temperature as a whole number. Unlike the
    /// UHDA records, the constructor keeps the caller's ColorData_uv reference itself, so later
    /// changes to that object show up here. The parameterless constructor leaves it null.
    /// </summary>
    public class HDR_AMAZON_MeasuredUvAndCCT
    {
        public ColorData_uv measuredCIEuv;
        public Int32 measuredCCT;

        public HDR_AMAZON_MeasuredUvAndCCT(ColorData_uv meaUv, Int32 meaCCT)
        {
            measuredCIEuv = meaUv;
            measuredCCT = meaCCT;
        }

        public HDR_AMAZON_MeasuredUvAndCCT()
        {
            this.measuredCIEuv = null;
            this.measuredCCT = 0;
        }
    }
    /// <summary>
    /// Measured xy and uv chromaticity with a DE00 value. Both chromaticity references are stored
    /// as given, and the parameterless constructor leaves them null with DE00 at zero.
    /// </summary>
    public class HDR_AMAZON_MeasuredChromaticityAndDE00
    {
        public ColorData_xy measuredCIExy;
        public ColorData_uv measuredCIEuv;
        public Double DE00;

        public HDR_AMAZON_MeasuredChromaticityAndDE00(ColorData_xy meaXy, ColorData_uv meaUv, Double de)
        {
            measuredCIExy = meaXy;
            measuredCIEuv = meaUv;
            DE00 = de;
        }

        public HDR_AMAZON_MeasuredChromaticityAndDE00()
        {
            measuredCIExy = null;
            measuredCIEuv = null;
            DE00 = 0.0;
        }
    }
    /// <summary>
    /// Grey tracking result for the second validation type: a measurement and a uv/CCT record per
    /// grey level, with arrays sized nGrays and slots null until set. averageCCT is a double while
    /// each measuredCCT is an Int32, so the average can be fractional.
    /// </summary>
    public class HDR_AMAZON_ValidationResultGT  // Gray Tracking
    {
        public Int32 numGrays;
        public ColorMeasurement_RGBXYZ[] measurementsForGrays;
        public HDR_AMAZON_MeasuredUvAndCCT[] measuredRefAndErrorInfo;

        public Double averageCCT;

        public Boolean isPassed;

        public HDR_AMAZON_ValidationResultGT(Int32 nGrays)
        {
            numGrays = nGrays;
            measurementsForGrays  = new ColorMeasurement_RGBXYZ[nGrays];
            measuredRefAndErrorInfo = new HDR_AMAZON_MeasuredUvAndCCT[nGrays];
            averageCCT = 0.0;
            isPassed = false;
        }
    }
    /// <summary>
    /// Colour gamut result. The constructor parameter is named nGrays, but it sizes the per-colour
    /// arrays and sets numColors. maxDE00 and averageDE00 start at zero and isPassed starts false.
    /// </summary>
    public class HDR_AMAZON_ValidationResultCG  // Color Gamut
    {
        public Int32 numColors;
        public ColorMeasurement_RGBXYZ[] measurementsForColors;
        public HDR_AMAZON_MeasuredChromaticityAndDE00[] measuredChromaticityAndErrorInfo;

        public Double maxDE00;
        public Double averageDE00;

        public Boolean isPassed;

        public HDR_AMAZON_ValidationResultCG(Int32 nGrays)
        {
            numColors = nGrays;
            measurementsForColors = new ColorMeasurement_RGBXYZ[nGrays];
            measuredChromaticityAndErrorInfo = new HDR_AMAZON_MeasuredChromaticityAndDE00[nGrays];
            maxDE00 = 0.0;
            averageDE00 = 0.0;
            isPassed = false;
        }
    }

    /// <summary>
    /// Picks which of the two families of validation result types a validation run covers, with one
    /// flag per family. The parameterless constructor turns both off.
    /// </summary>
    public class ValidationTypeOptions
    {
        public bool validateUHDA;
        public bool validateAmazonHDR;

        public ValidationTypeOptions(bool enableUHDA, bool enableAmazonHDR)
        {
            validateUHDA = enableUHDA;
            validateAmazonHDR = enableAmazonHDR;
        }

        public ValidationTypeOptions()
        {
            validateUHDA = false;
            validateAmazonHDR = false;
        }
    }

    /// <summary>
    /// Validation sequence. Unlike the other sequences, it passes itself to
    /// DCCM.Calibration.Function_RunHDRValidationSequence, so the callee can reach its public
    /// result fields; it uses no out argument.
    /// </summary>
    public class CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR : ICalibrationSequence
    {
        private CommonCalibrationParams __params;

        private UserPickGamma __eUserPickSourceGamma;
        private String __userStringSourceGamma;
        private Boolean __useNativeWP;

        private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;

        private Double[,] __toneMappingLUT;
        private ColorPattern __colorPatternConfig;
        private ValidationTypeOptions __validationOptions;

        /// <summary>
        /// All public result fields start null. Neither the constructor nor Run creates any of
        /// them.
        /// </summary>
        public UHDA_ValidationResultPW validationResultPW;
        public UHDA_ValidationResultWCG validationResultWCG;
        public UHDA_ValidationResultGT validationResultGT;
        public UHDA_ValidationResultTM validationResultTM;

        public HDR_AMAZON_ValidationResultGT validationResultAmazonGT;
        public HDR_AMAZON_ValidationResultCG validationResultAmazonCG;

        /// <summary>
        /// These arrays are null until Run sets them. Each holds one value per tone mapping table
        /// entry.
        /// </summary>
        public double[] achievedLuminanceForTMLUTentries;
        public double[] luminanceErrorPercentageForTMLUTentries;

        public CalibrationSequence_GAMUT_MAPPING_VALIDATION_FOR_HDR(CommonCalibrationParams @params,
            UserPickGamma eUserPickGamma,
            String userStringSourceGamma,
            Boolean useNativeWP,
            UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption,
            Double[,] toneMappingLUT,
            ColorPattern colorPatternConfig, ValidationTypeOptions validationOptions
)
        {
            this.__params = new CommonCalibrationParams(@params);
            this.__eUserPickSourceGamma = eUserPickGamma;
            this.__userStringSourceGamma = userStringSourceGamma;
            this.__useNativeWP = useNativeWP;
            this.__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
            // Kept by reference, so the table's contents are read when Run executes.
            this.__toneMappingLUT = toneMappingLUT;
            this.__colorPatternConfig = colorPatternConfig;
            this.__validationOptions = validationOptions;
        }

        /// <summary>
        /// Validates the tone map: for UHDA the peak white (validationResultPW), tone map
        /// (validationResultTM and the luminance and error per entry), wide colour gamut
        /// (validationResultWCG) and grey tracking (validationResultGT); for Amazon its grey
        /// tracking (validationResultAmazonGT) and colour gamut (validationResultAmazonCG).
        /// </summary>
        public virtual CalibrationResult Run()
        {
            // Only five context members are set here. The panel gamma, the white point
            // coordinates, the display technology and the dither settings stay at whatever the
            // context constructor gives them.
            DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
            calibrationConfig.eUserPickSourceGamma = __eUserPickSourceGamma;
            calibrationConfig.userStrSourceGamma = __userStringSourceGamma;
            calibrationConfig.useNativeWP = __useNativeWP;
            calibrationConfig.dataAppendAndConstraintOption = __dataAppendAndConstraintOption;
            calibrationConfig.colorPatternConfig = __colorPatternConfig;
            // If no options were supplied, a parameterless ValidationTypeOptions is passed
            // instead, so the run sees both flags false rather than null. The stored field itself
            // stays null.
            return DCCM.Calibration.Function_RunHDRValidationSequence(__params, calibrationConfig, __toneMappingLUT, __validationOptions ?? new ValidationTypeOptions(), this);
        }

    }

    /// <summary>
    /// Retrieval sequence. The adjusted code table goes to
    /// DCCM.Calibration.Function_RunTMLUTRetrievalSequence, and the table it produces comes back
    /// through an out argument into retrievedTMLUT.
    /// </summary>
    public class CalibrationSequence_COLOR_MEASUREMENTS_FOR_TMLUT_RETRIEVAL : ICalibrationSequence
    {
        private CommonCalibrationParams __params;
        private UserPickGamma __userPickSourceGamma;
        private UserPickCalibPanelGamma __calibPanelGamma;
        private Boolean __useNativeWP;
        private UInt16 __bitDepth;
        private UserPickDataAppendAndContstraintOption __dataAppendAndConstraintOption;
        private UserPickDisplayTechnology __displayTechnology;
        private DITHERCONFIG __ditherConfig;
        private IGC_DITHERCONFIG __igcDitherConfig;
        private double __targetDisplayMaxY;
        private double __targetDisplayMinY;
        /// <summary>
        /// The table goes in as Int32 codes, while retrievedTMLUT comes back as doubles. It is kept
        /// by reference until Run.
        /// </summary>
        private int[,] __adjustedTMLUT;

        /// <summary>
        /// Null before the first Run. Because it is passed as an out argument, the callee must
        /// assign it, so any normal return from Run replaces it.
        /// </summary>
        public double[,] retrievedTMLUT;

        public CalibrationSequence_COLOR_MEASUREMENTS_FOR_TMLUT_RETRIEVAL(
    CommonCalibrationParams @params, 
    UserPickGamma userPickGamma,
     UserPickCalibPanelGamma calibPanelGamma, 
    Boolean useNativeWP, 
    UserPickDataAppendAndContstraintOption dataAppendAndConstraintOption, 
    UserPickDisplayTechnology displayTechnology, 
    DITHERCONFIG ditherConfig,
     IGC_DITHERCONFIG igcDitherConfig, 
    UInt16 bitDepth,
     Double targetDisplayMaxY, 
    Double targetDisplayMinY, 
    Int32[,] adjustedTMLUT
)
        {
            this.__params = new CommonCalibrationParams(@params);
            this.__userPickSourceGamma = userPickGamma;
            this.__calibPanelGamma = calibPanelGamma;
            this.__useNativeWP = useNativeWP;
            this.__bitDepth = bitDepth;
            this.__dataAppendAndConstraintOption = dataAppendAndConstraintOption;
            this.__displayTechnology = displayTechnology;
            this.__ditherConfig = ditherConfig;
            this.__igcDitherConfig = igcDitherConfig;
            this.__targetDisplayMaxY = targetDisplayMaxY;
            this.__targetDisplayMinY = targetDisplayMinY;
            this.__adjustedTMLUT = adjustedTMLUT;
        }

        /// <summary>
        /// Measures the luminance the panel shows for each entry of the adjusted tone map, into
        /// retrievedTMLUT (in code, luminance per entry).
        /// </summary>
        public virtual CalibrationResult Run()
        {
            DCCM.CalibrationConfigContext calibrationConfig = new DCCM.CalibrationConfigContext();
            calibrationConfig.eUserPickSourceGamma = __userPickSourceGamma;
            calibrationConfig.eCalibPanelGamma = __calibPanelGamma;
            calibrationConfig.useNativeWP = __useNativeWP;
            calibrationConfig.dataAppendAndConstraintOption = __dataAppendAndConstraintOption;
            calibrationConfig.eDisplayTechnology = __displayTechnology;
            calibrationConfig.ditherConfig = __ditherConfig;
            calibrationConfig.igcDitherConfig = __igcDitherConfig;
            // The pattern is built from bitDepth, as in the optimization sequence, and bitDepth is
            // also passed on its own to the retrieval call.
            calibrationConfig.colorPatternConfig = new ColorPattern(new ColorRGB(__bitDepth));
            return DCCM.Calibration.Function_RunTMLUTRetrievalSequence(__params, calibrationConfig, __adjustedTMLUT, __bitDepth, out retrievedTMLUT);
        }
    }
}
