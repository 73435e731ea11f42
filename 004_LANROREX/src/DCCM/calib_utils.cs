/*
 * Calibration helpers for a display panel. They check black and white luminance before HDR gamut
 * mapping, measure native colours after loading dither settings, and nudge candidate RGB codes
 * away from codes already measured. Normalize turns per-level XYZ readings into normalized Y.
 * GenerateLUT inverts that response into LUT entries. BuildFullLUT resamples those entries into an
 * integer table. The unsafe LUT routines own scratch buffers taken from AllocateMemory and release
 * them with FreeMemory before returning.
 */
using System;
using System.IO;

using LANROREX;
using QDCMTYPES;
using static Module1;

namespace DCCM
{
    internal partial class Calibration
    {
        #region -- DITHERING HELPER FUNCTIONS --
        /// <summary>
        /// Configures the pipes and partial fill window, then measures all-zero black and full-code
        /// white, each up to five times. It fails on the first level that never reaches its limit.
        /// On success it writes both luminances into gamutMappingResult; on any failure
        /// gamutMappingResult is left untouched.
        /// </summary>
        internal static unsafe DCCM.RESULT SetupPanelForHDRGamutMappingCalibration(
                                        DCCM.CalibrationConfigContext calibrationConfig,
                                        IMeasuringProbe               probe,
                                        IMDPsContextPipe              contextPipe,
                                        IObserverOfCalibrationRun     observer,
                                        StringWriter                  logStream,
                                        GamutMappingValidationResult  gamutMappingResult)
        {
            unsafe
            {
                ColorPattern tempColorPattern;

                // Limits in nits, going by the error messages below: black must read at most 2.0,
                // white at least 200.0, and a stored black is never below 0.002.
                var minimumAllowedLuminanceForBlack   = 0.002;
                var maximumAllowedLuminanceForBlack   = 2.0;
                var minimumAllowedPeakLuminanceForHDR = 200.0;

                // For measuring the panel peak and minimum luminance, we need to configure the pipes
                // as if we are doing panel's inherent gamut calibration.
                ConfigurationHelper.ConfigureHwPipesForHDRGamutMappingValidator(calibrationConfig, contextPipe, observer, logStream);

                // Full code for the back colour's bit depth, for example bit depth 10 gives 2^10 -
                // 1 = 1023, used for all three channels of the white patch.
                var lastPanelRGBDepth = (int)Math.Pow(2, (int)(calibrationConfig.colorPatternConfig.backColor.bitDepth)) - 1;
                // These objects are handed to Function_MeasurePattern, and their Y is read
                // afterwards as the measured luminance.
                var zero  = new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, 0);
                var WPmax = new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)lastPanelRGBDepth, (uint)lastPanelRGBDepth, (uint)lastPanelRGBDepth);

                // Configure partial fill window
                var fillRatioResult = DCCM.ConfigurationHelper.ConfigurePartialFillRatioForHDRCalib(calibrationConfig, HDRCalibrationStage.PANEL_PEAK_MIN_MEASUREMENT);
                // A failed fill-ratio setup is returned before any patch is shown.
                if (fillRatioResult != DCCM.RESULT.SUCCESS)
                {
                    return fillRatioResult;
                }

                // Each pass re-measures black; a pass at or below the limit ends the loop and
                // leaves its reading in zero.
                var retry = 5;
                while (retry > 0)
                {
                    {
                        tempColorPattern = calibrationConfig.colorPatternConfig;
                        Function_MeasurePattern(calibrationConfig.backlightLevel, 400, tempColorPattern.coverageRatio, (int)tempColorPattern.backColor.bitDepth, false, ColorPattern.OPR_OFF, null, probe, contextPipe, zero, observer);
                    }
                    if (zero.Y <= maximumAllowedLuminanceForBlack)
                        break;
                    retry--;
                    // Reached only after the fifth reading above 2.0 nits; the last reading goes
                    // into the log message.
                    if (retry == 0)
                    {
                        var error_message = "Panel minimum luminance " + zero.Y + " nits is too high for HDR.";
                        DBG.Log("ERROR", error_message);
                        return DCCM.RESULT.PANEL_MIN_LUMINANCE_TOO_HIGH;
                    }
                };

                // Same five-try pattern for the full-code white patch, now against the 200-nit
                // floor.
                retry = 5;
                while (retry > 0)
                {
                    {
                        tempColorPattern = calibrationConfig.colorPatternConfig;
                        Function_MeasurePattern(calibrationConfig.backlightLevel, 400, tempColorPattern.coverageRatio, (int)tempColorPattern.backColor.bitDepth, false, ColorPattern.OPR_OFF, null, probe, contextPipe, WPmax, observer);
                    }
                    if (WPmax.Y >= minimumAllowedPeakLuminanceForHDR)
                        break;
                    retry--;
                    if (retry == 0)
                    {
                        var error_message = "Panel peak luminance " + WPmax.Y + " nits is too low for HDR.";
                        DBG.Log("ERROR", error_message);
                        return DCCM.RESULT.PANEL_MAX_LUMINANCE_TOO_LOW;
                    }
                };

                // Store the minimum and peak luminance values in the gamutMapping result.
                gamutMappingResult.measuredLuminanceForBlack           = Math.Max(zero.Y, minimumAllowedLuminanceForBlack);
                // The black value stored just above is raised to at least 0.002, so a reading of
                // 0.0005 is stored as 0.002; the white value is stored exactly as measured.
                gamutMappingResult.measuredLuminanceFor10PercentWhite  = WPmax.Y;
                
                return DCCM.RESULT.SUCCESS;
            }
        }

        /// <summary>
        /// Loads the IGC and DSPP dither configurations through the pipe, applies DSPP dither
        /// settings when a dither configuration exists, then measures the configured patterns into
        /// nativeColorMeasurements.
        /// </summary>
        internal static unsafe DCCM.RESULT MeasureNativeColorsWithDithering(
                                        DCCM.CalibrationConfigContext calibrationConfig,
                                        IMeasuringProbe               probe,
                                        IMDPsContextPipe              contextPipe,
                                        IObserverOfCalibrationRun     observer,
                                        StringWriter                  logStream,
                                        ColorMeasurement_RGBXYZ[]     nativeColorMeasurements)
        {
            unsafe
            {
                var panelDepth = calibrationConfig.panelDepth;
                // The panel depth must be the same for R, G and B.
                DBG.Assert(panelDepth.r == panelDepth.g && panelDepth.g == panelDepth.b, "Inconsistent panel depth between RGB channels");

                var pipesResult = ApiInspecter.SetPGCandOtherDSPPBlocks(contextPipe, observer, logStream, UserPickCalibPanelGamma.NONE, null, null, null, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_UNKNOWN, calibrationConfig.igcDitherConfig, calibrationConfig.ditherConfig, null, null);
                // On failure nothing is measured and no dither settings are applied.
                if (pipesResult != DCCM.RESULT.SUCCESS)
                {
                    return pipesResult;
                }

                var ditherConfig = calibrationConfig.ditherConfig;
                // The cast to object forces a reference null test, bypassing any == operator the
                // type may define.
                if ((object)ditherConfig != null)
                {
                    BridgeToPartner.ApplyDitherSettingsForDSPP(contextPipe, ditherConfig);
                }

                return Function_MeasurePattern(calibrationConfig, probe, contextPipe, nativeColorMeasurements, observer);
            }
        }

        /// <summary>
        /// Forwards unchanged to FunctionProvider_GetDITHERCONFIGForCorrection.
        /// </summary>
        internal static QDCMTYPES.DITHERCONFIG
        GetDITHERCONFIGforGMCorrection(QDCMTYPES.Correction correctionGM, string displayFolder)
        {
            return FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforGMCorrection(correctionGM, displayFolder);
        }

        /// <summary>
        /// Forwards unchanged to FunctionProvider_GetDITHERCONFIGForCorrection.
        /// </summary>
        internal static QDCMTYPES.DITHERCONFIG
        GetDITHERCONFIGforWPC_OLEDCorrection(QDCMTYPES.Correction correctionWP, string folder)
        {
            return FunctionProvider_GetDITHERCONFIGForCorrection.GetDITHERCONFIGforWPC_OLEDCorrection(correctionWP, folder);
        }
        #endregion
        #region -- COLOUR FUNCTION HELPER FUNCTIONS --
        /// <summary>
        /// Both bounds are inclusive, so 0.0 and 1.0 count as inside [0, 1].
        /// </summary>
        internal static bool
        IsNormalized(double coeff, double lowerBoundary, double upperBoundary)
        {
            unsafe
            {
                DBG.Assert(lowerBoundary < upperBoundary, "Upper boundary should be larger than lower boundary");
                return (lowerBoundary <= coeff && coeff <= upperBoundary);
            }
        }

        internal static double
        ClampToNormalizedRange(double value)
        {
            unsafe
            {
                // For example, -0.2 gives 0.0 and 1.3 gives 1.0. NaN passes through unchanged,
                // because Math.Max and Math.Min return NaN when either argument is NaN.
                return Math.Min(Math.Max(value, 0.0), 1.0);
            }
        }

        internal static bool
        AreDoublesEqual(double a, double b, double epsilon)
        {
            double absA, absB;
            unsafe
            {
                absA = Math.Abs(a);
                absB = Math.Abs(b);

                // The tolerance is relative to the smaller magnitude. For a = 1000 and b =
                // 1000.0005 with epsilon 1e-6, the allowance is 0.001, so they compare equal. When
                // either value is 0, the allowance is 0 and only an exact match passes.
                return (Math.Abs(a - b) <= ((absA <= absB) ? absA : absB) * epsilon);
            }
        }

        /// <summary>
        /// If the candidate falls within half a code of a colour already in measuredColors, the
        /// code repeatedly lowers two of its channels until no measured colour matches. Negative
        /// channels are then raised to 0.
        /// </summary>
        internal static void
        GamutMapRGB(ColorMeasurement_RGBXYZ[] measuredColors, ColorData_RGB candidateRGB, int maxColorIntensity)
            {
            unsafe
            {
                var rgb = 0;
                if (FindIndexForColor(measuredColors, candidateRGB) != -1)
                {
                    var colourIntensity = maxColorIntensity;
                    // Step size per pass: for maxColorIntensity 1023 it is (1024 * 0.5) / 64 = 8
                    // codes.
                    var minDeltaX = ((double)(colourIntensity + 1) * 0.5) / 64;

                    do
                    {
                        // The channel at full intensity keeps its value and the other two are
                        // lowered. R is tested first, then G. If neither is at full intensity, R
                        // and G are lowered and B is kept.
                        if (AreDoublesEqual(candidateRGB.R, ((double)(colourIntensity)), 0.000001))
                        {
                            candidateRGB.G = candidateRGB.G - minDeltaX;
                            candidateRGB.B = candidateRGB.B - minDeltaX;
                        }
                        else if (AreDoublesEqual(candidateRGB.G, ((double)(colourIntensity)), 0.000001))
                        {
                            candidateRGB.R = candidateRGB.R - minDeltaX;
                            candidateRGB.B = candidateRGB.B - minDeltaX;
                        }
                        else
                        {
                            candidateRGB.R = candidateRGB.R - minDeltaX;
                            candidateRGB.G = candidateRGB.G - minDeltaX;
                        }
                        // The loop repeats until this search finds no measured colour within half
                        // a code on all three channels.
                        rgb = FindIndexForColor(measuredColors, candidateRGB);
                    }
                    while (rgb != -1);
                }
                // Lowering can push a channel below zero, so each channel is floored at 0 here.
                candidateRGB.R = (Math.Max(candidateRGB.R, 0.0));
                candidateRGB.G = (Math.Max(candidateRGB.G, 0.0));
                candidateRGB.B = (Math.Max(candidateRGB.B, 0.0));
            }
        }

        #endregion
        #region -- ARRAY HELPER FUNCTIONS --
        /// <summary>
        /// The index of the measured colour shown with the candidate's R, G and B codes (each
        /// within half a code), or -1 when none was.
        /// </summary>
        internal static int
        FindIndexForColor(ColorMeasurement_RGBXYZ[] measuredColors, ColorData_RGB candidateRGB)
        {
            // The lowest matching index wins when several entries match; an empty array returns
            // -1.
            for (int i = 0; i < measuredColors.Length; i++)
            {
                if (Math.Abs(measuredColors[i].R - candidateRGB.R) < 0.5 && Math.Abs(measuredColors[i].G - candidateRGB.G) < 0.5
                    && Math.Abs(measuredColors[i].B - candidateRGB.B) < 0.5)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the indices of the first three values ordered from largest to smallest, with
        /// ties going to the lower index. For example, {5, 9, 2} gives {1, 0, 2}, and {4, 4, 1}
        /// gives {0, 1, 2}. The input needs at least three elements.
        /// </summary>
        internal static int[]
        ReOrderArrayIndexToRGB(int[] inData) 
        {
            unsafe
            {
                var outData = new int[]{ 0, 0, 0 };

                if (Math.Max(inData[0], Math.Max(inData[1], inData[2]))                == inData[0]) // max is inData[0]
                {
                    outData[0] = 0;
                    outData[1] = (inData[1] < inData[2]) ? 2 : 1;
                    outData[2] = (outData[1] != 1) ? 1 : 2;
                }
                else if (Math.Max(inData[0], Math.Max(inData[1], inData[2])) == inData[1]) // max is inData[1]
                {
                    outData[0] = 1;
                    outData[1] = (inData[0] < inData[2]) ? 2 : 0;
                    outData[2] = (outData[1] != 0) ? 0 : 2;
                    
                }
                else
                {
                    outData[0] = 2; // max is inData[2]
                    outData[1] = (inData[0] < inData[1]) ? 1 : 0;
                    outData[2] = (outData[1] != 0) ? 0 : 1;
                }

                 return outData;
            }

        }
        #endregion
        #region -- LUT HELPER FUNCTIONS --
        /// <summary>
        /// Linear interpolation at a fractional index. For LUT {0, 10, 30} and x2 = 1.25, the
        /// result is (30 - 10) * 0.25 + 10 = 15. Any x2 past the last index is clamped there, so x2
        /// = 5 gives 30.
        /// </summary>
        internal static unsafe void
        InterpolateLUT(double x2, double* LUT, int LUT_Size, double* pResult)
        {
            var lastIndex = LUT_Size - 1;
            if (x2 > lastIndex)
                x2 = lastIndex;

            var lowerIndex = (int)x2;
            // At the last index both ends are the same entry, so the read never goes past the
            // table.
            var upperIndex = (lowerIndex < lastIndex) ? lowerIndex + 1 : lowerIndex;

            *pResult = (LUT[upperIndex] - LUT[lowerIndex]) * (x2 - lowerIndex) + LUT[lowerIndex];
        }

        /// <summary>
        /// Each non-null buffer is released. The pointers are passed by value, so the caller's
        /// copies still hold the old addresses and must not be freed again.
        /// </summary>
        internal static unsafe void
        DeallocateCalibDataMem(double* pCalibDataR, double* pCalibDataG, double* pCalibDataB, double* pCalibDataXRef, double* pCalibDataYRef, double* pCalibDataZRef)
        {
            if (pCalibDataR != null)
                FreeMemory(pCalibDataR);
            if (pCalibDataG != null)
                FreeMemory(pCalibDataG);
            if (pCalibDataB != null)
                FreeMemory(pCalibDataB);
            if (pCalibDataXRef != null)
                FreeMemory(pCalibDataXRef);
            if (pCalibDataYRef != null)
                FreeMemory(pCalibDataYRef);
            if (pCalibDataZRef != null)
                FreeMemory(pCalibDataZRef);
        }

        internal static unsafe int
        BuildFullLUT(LUT_Entry* pLUT_Out, uint* pFull_LUT, int input_size, int output_size, int LUTResolution)
        {
            // Returns 0 for null buffers, a zero size, or an output larger than the input; 1 means
            // the table was written.
            if (pLUT_Out == null || pFull_LUT == null)
                return 0;
            if (input_size == 0 || output_size == 0 || input_size < output_size)
                return 0;

            double inputCount = input_size;
            // Input positions sampled per output entry. For 1024 inputs and 256 outputs, step =
            // 1023 / 255 ≈ 4.012.
            double step       = (inputCount - 1.0) / (output_size - 1.0);
            double maxLevel   = LUTResolution - 1;
            double lower      = -1.0;
            // lower and upper are consecutive integer indices bracketing the current position;
            // they start at -1 and 0.
            double upper      = 0.0;
            var    outIndex   = 0;

            for (var position = 0.0; position < inputCount; position += step, outIndex++)
            {
                // Moves the pair up until upper is the smallest integer at or above the position.
                // For example, position 4.012 gives lower 4 and upper 5, with fraction 0.012.
                while (upper < position)
                {
                    upper = upper + 1.0;
                    lower = lower + 1.0;
                }

                var index = (int)position;
                // The last input entry is always written to the last output slot, independent of
                // outIndex.
                if (index == input_size - 1)
                {
                    pFull_LUT[output_size - 1] = (uint)(pLUT_Out[input_size - 1].value * maxLevel + 0.5);
                }
                else if (index == 0)
                {
                    pFull_LUT[0] = (uint)(pLUT_Out[0].value * maxLevel + 0.5);
                }
                else
                {
                    var lowerValue = pLUT_Out[(int)lower].value;
                    // The interpolated value in 0..1 is scaled to LUTResolution - 1 and rounded
                    // half up. For example, 0.5 with resolution 1024 gives 511.5 + 0.5, which
                    // truncates to 512. At an exact integer position k the fraction is 1, giving
                    // entry k.
                    pFull_LUT[outIndex] = (uint)(((pLUT_Out[(int)upper].value - lowerValue) * (position - lower) / (upper - lower) + lowerValue) * maxLevel + 0.5);
                }
            }
            return 1;
        }

        /// <summary>
        /// Builds evenly spaced levels from 0 to 1 and pairs them with Y divided by the largest Y.
        /// Y is either a weighted sum of X, Y and Z using the Y coefficients, or taken directly
        /// when bPR655_Data is true. Returns 0 when allocation fails or the maximum Y is exactly 0.
        /// </summary>
        internal static unsafe int
        Normalize(MemContext* pCtx, RgbXyzConversCoeffs* rCoeffs, XYZ_Measurement* pMeasurement, int RGB_ColourDepth, NormalizedY* pNormalizedY, bool bPR655_Data, QDCMTYPES.Gamut ColourGamut)
        {
            double* coeffs = rCoeffs->Y_coeffs;

            var measuredY = (double*)AllocateMemory((uint)(RGB_ColourDepth * sizeof(double)));
            if (measuredY == null)
                return 0;

            var maxY = -1000.0;
            if (!bPR655_Data)
            {
                for (int i = 0; i < RGB_ColourDepth; i++)
                {
                    // coeffs[0], coeffs[1] and coeffs[2] weight X, Y and Z respectively.
                    var y = pMeasurement[i].Y * coeffs[1] + pMeasurement[i].X * coeffs[0] + pMeasurement[i].Z * coeffs[2];
                    if (maxY < y)
                        maxY = y;
                    measuredY[i] = y;
                }
            }
            else
            {
                for (int i = 0; i < RGB_ColourDepth; i++)
                {
                    var y = pMeasurement[i].Y;
                    if (maxY < y)
                        maxY = y;
                    measuredY[i] = y;
                }
            }

            if (maxY == 0.0)
            {
                FreeMemory(measuredY);
                return 0;
            }

            // For three samples with Y {0.5, 50, 100}, the levels are {0, 0.5, 1} and the
            // normalized Y values are {0.005, 0.5, 1.0}.
            var step = 1.0 / (RGB_ColourDepth - 1);
            for (int i = 0; i < RGB_ColourDepth; i++)
            {
                measuredY[i]          = measuredY[i] / maxY;
                pNormalizedY[i].level = i * step;
                pNormalizedY[i].Y     = measuredY[i];
            }

            FreeMemory(measuredY);
            return 1;
        }

        /// <summary>
        /// Inverts the normalized response: each LUT level is a target Y, and its output is the
        /// input level that yields that Y. That level is interpolated linearly between the two
        /// measured samples bracketing the target.
        /// </summary>
        internal static unsafe void
        GenerateLUT(NormalizedY* pNormalizedY, LUT_Entry* pLUT_Out, int LUT_ColourDepth, int RGB_ColourDepth, bool bBlackOffsetApplied)
        {
            var lutStart = 0;
            var rgbStart = 0;

            var measuredY   = (double*)AllocateMemory((uint)(RGB_ColourDepth * sizeof(double)));
            var inputLevels = (double*)AllocateMemory((uint)(RGB_ColourDepth * sizeof(double)));
            var lutInput    = (double*)AllocateMemory((uint)(LUT_ColourDepth * sizeof(double)));
            var lutOutput   = (double*)AllocateMemory((uint)(LUT_ColourDepth * sizeof(double)));

            for (int i = 0; i < RGB_ColourDepth; i++)
            {
                inputLevels[i] = pNormalizedY[i].level;
                measuredY[i]   = pNormalizedY[i].Y;
            }

            var step = 1.0 / (LUT_ColourDepth - 1);

            // With a black offset applied, entry 0 is pinned to 0 and the search skips sample 0.
            if (bBlackOffsetApplied)
            {
                lutInput[0]       = 0.0;
                lutOutput[0]      = 0.0;
                pLUT_Out[0].index = 0;
                pLUT_Out[0].value = lutOutput[0];
                lutStart = 1;
                rgbStart = 1;
            }
            else
            {
                // Otherwise every LUT level at or below the measured black Y maps to 0. Inversion
                // then starts at the first level above black.
                for (int a = 0; a < LUT_ColourDepth; a++)
                {
                    var level = a * step;
                    if (measuredY[0] < level)
                    {
                        lutStart = a;
                        rgbStart = 1;
                        break;
                    }
                    lutInput[a]       = level;
                    lutOutput[a]      = 0.0;
                    pLUT_Out[a].index = a;
                    pLUT_Out[a].value = lutOutput[a];
                }
            }

            for (int a = lutStart; a < LUT_ColourDepth; a++)
            {
                var level = a * step;
                lutInput[a] = level;

                // Searches for the first measured sample whose Y exceeds the target level. If none
                // does, lutOutput[a] keeps whatever AllocateMemory returned, so the final entry is forced to
                // 1.0 below.
                for (int g = rgbStart; g < RGB_ColourDepth; g++)
                {
                    var upperY = measuredY[g];
                    if (level < upperY)
                    {
                        var lowerY     = measuredY[g - 1];
                        var lowerLevel = inputLevels[g - 1];
                        var slope      = (inputLevels[g] - lowerLevel) / (upperY - lowerY);
                        // Line through the bracketing samples. For levels {0, 0.5, 1} with Y {0,
                        // 0.25, 1} and target 0.5, the slope is 0.5 / 0.75 ≈ 0.667. The output is
                        // 0.5 + 0.667 * 0.25 ≈ 0.667.
                        lutOutput[a]   = lowerLevel - slope * lowerY + level * slope;
                        break;
                    }
                }

                // Only the last entry is pinned to 1.0, and only when its level computes to
                // exactly 1.0.
                if (lutInput[LUT_ColourDepth - 1] == 1.0 && a == LUT_ColourDepth - 1)
                {
                    lutInput[a]  = 1.0;
                    lutOutput[a] = 1.0;
                }

                pLUT_Out[a].index = a;
                pLUT_Out[a].value = lutOutput[a];
            }

            FreeMemory(measuredY);
            FreeMemory(inputLevels);
            FreeMemory(lutInput);
            FreeMemory(lutOutput);
        }
        #endregion
        #region -- DISPLAY CHARACTERISTIC PARSING FUNCTIONS --
        /// <summary>
        /// True when the first three measurements are, in order, red with X largest, green with Y
        /// largest and blue with Z largest. Ties count as largest, and the array needs at least
        /// three entries.
        /// </summary>
        internal static bool
        IsMDP_RGB_already_maximized(ColorMeasurement_RGBXYZ[] nativeColorMeasurements)
        {
            unsafe
            {
                    var isMDP_already_maximized = false;
                    var red = nativeColorMeasurements[0];
                    if (red.X >= red.Y && red.X >= red.Z)
                    {
                        var green = nativeColorMeasurements[1];
                        if (green.Y >= green.X && green.Y >= green.Z)
                        {
                            var blue = nativeColorMeasurements[2];
                            if (blue.Z >= blue.X && blue.Z >= blue.Y)
                                isMDP_already_maximized = true;
                        }
                    }
                    return isMDP_already_maximized;
            }
        }
        #endregion
        #region -- FILE NAME HELPER FUNCTIONS --
        internal static bool
        IsNameValid(string name)
        {
            // Uses the platform's invalid file-name characters, so the same name can pass on one
            // OS and fail on another.
            var invalidChars = Path.GetInvalidFileNameChars();
            if (string.IsNullOrEmpty(name))
                return false;

            // For example, ".cfg" and "name." are rejected, while "a..b" passes this check.
            if (name.StartsWith(".") || name.EndsWith("."))
                return false;

            foreach (var character in name)
            {
                if (Array.IndexOf(invalidChars, character) >= 0)
                    return false;
            }
            return true;
        }
        #endregion
        #region -- CCT TABLE --

        /// <summary>
        /// Fills table entry i from five consecutive values starting at entries[5i]. Those values
        /// are the CCT, x, y, a value whose reciprocal becomes the slope, and the x intercept. The
        /// method always returns 1.
        /// </summary>
        internal static int
        CCT_Table(ValueType table)
        {
            // Create a map of CCTs for the predefined LUT
            unsafe
            {
                var map = new CCT_Map();
                var entries = map.GetCCT_MapEntriesFor(CCT_Range.CCT_RANGE_2K_TO_20K);
                // j points at the y value of the current record. The loop continues while the
                // record's first value, j - 2, is still inside the array.
                for (int i = 0, j = 2, limit = entries.Length; j - 2 < limit; i++, j = j + 5)
                {
                    ((CCT_TABLE)table).entry[i].CCT         = (int)((double)entries[j - 2]); // CCT is integer. z.B. 6479 becomes 6479
                    ((CCT_TABLE)table).entry[i].CCT_x       = entries[j - 1];
                    ((CCT_TABLE)table).entry[i].CCT_y       = entries[j];
                    ((CCT_TABLE)table).entry[i].CCT_Slope   = 1.0 / (entries[j + 1]);
                    ((CCT_TABLE)table).entry[i].CCT_x_Intercept = entries[j + 2];
                }
                return 1;
            }
        }

        #endregion

    }
}
