/*
 * Builds the colour patterns for HDR validation runs and measures the panel's native red, green,
 * blue and white at a range of coverage ratios. GetColorPatterns picks a fixed 8-bit or 10-bit
 * table by validation mode, or derives tone-mapping grays from the luminance LUT. Unless the
 * calibration version is VERSION_1, it then remaps those patterns through ColorUtils using the
 * same LUT. MeasureNativeRGBWCoveragePattern changes the shared calibrationConfig coverage ratio
 * before each measurement, puts it back afterwards and saves the readings to a text file. The
 * remaining helpers wrap Math.Pow and map a calibration mode and data option to a correction type.
 */
using System;
using System.Collections.Generic;
using DCCM;
using LANROREX;
using QDCMTYPES;
using System.Windows.Forms;
using System.IO;

internal partial class Module1
{
    /// <summary>
    /// Returns one pattern per test step for the given mode. The size of the result follows
    /// patterncount, except in the VERSION_2 tone-mapping path, which returns whatever length the
    /// five-argument overload produces. lumToneMappingLUT is read only in the tone-mapping branch
    /// and in the version 2 paths, so a VERSION_1 call for any other mode never reads it.
    /// </summary>
    internal static ColorData_RGB[] GetColorPatterns(CalibrationConfigContext calibrationConfig, HDRValidationMode validationMode, HDRCalibrationSwVer hdrCalibrationVer, double[,] lumToneMappingLUT)
    {
        int patterncount = 0;
        ColorData_RGB[] colorPatterns;
        int i;

        int panelBitDepth;

        // Depth comes from the back colour of the pattern config, not from
        // calibrationConfig.panelDepth. In the fixed-table modes any value other than 10 (8, 12 or
        // anything else) selects the 8-bit table.
        panelBitDepth = calibrationConfig.colorPatternConfig.backColor.bitDepth;

        // Each count must equal the number of rows in the matching table below, because every loop
        // is bounded by colorPatterns.Length. A table with fewer rows throws
        // IndexOutOfRangeException, and extra rows are silently ignored.
        switch (validationMode)
        {
            case HDRValidationMode.UHDA_WIDE_COLOR_GAMUT:
                patterncount = 6;
                break;
            case HDRValidationMode.UHDA_GRAY_TRACKING:
                patterncount = 10;
                break;
            case HDRValidationMode.UHDA_TONE_MAPPING:
                patterncount = 17;
                break;
            case HDRValidationMode.AMAZON_GRAY_TRACKING:
                patterncount = 5;
                break;
            case HDRValidationMode.AMAZON_COLOR_GAMUT:
                patterncount = 56;
                break;
            // An unlisted mode leaves patterncount at 0. None of the table branches match, so
            // VERSION_1 returns an empty array and the last branch converts an empty array.
            default:
                break;
        }

        colorPatterns = new ColorData_RGB[patterncount];

        #region UHDA_WIDE_COLOR_GAMUT color patterns
        if (validationMode == HDRValidationMode.UHDA_WIDE_COLOR_GAMUT)
        {
            // Both tables are read at the same index, so row i of the 8-bit table and row i of the
            // 10-bit table must describe the same pattern.
            int[,] colorpallete_8bit = {
                                    {255, 000, 000},
                                    {000, 255, 000},
                                    {000, 000, 255},
                                    {146, 079, 000},
                                    {112, 152, 061},
                                    {080, 055, 153}
                                };

            int[,] colorpallete_10bit = {
                                    {1023, 000, 000},
                                    {000, 1023, 000},
                                    {000, 000, 1023},
                                    {586, 318, 000},
                                    {450, 610, 244},
                                    {321, 221, 615}
                                };

            // The depth test sits inside the loop, but the depth never changes, so every entry
            // comes from the same table.
            for (i = 0; i < colorPatterns.Length; i = i + 1)
            {
                if (panelBitDepth == 10)
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_10bit[i, 0], colorpallete_10bit[i, 1], colorpallete_10bit[i, 2]);
                }
                else
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_8bit[i, 0], colorpallete_8bit[i, 1], colorpallete_8bit[i, 2]);
                }
            }
        }
        #endregion

        #region UHDA_GRAY_TRACKING color patterns
        else if (validationMode == HDRValidationMode.UHDA_GRAY_TRACKING)
        {
            // Ten gray levels, indexed in step with each other; each chosen gray is written to all
            // three channels.
            int[] gray_10bit = { 254, 386, 451, 482, 513, 544, 575, 606, 637, 668 };
            int[] gray_8bit = { 63, 96, 112, 120, 128, 136, 143, 151, 159, 167 };

            for (i = 0; i < colorPatterns.Length; i = i + 1)
            {
                if (panelBitDepth == 10)
                {
                    colorPatterns[i] = new ColorData_RGB(gray_10bit[i], gray_10bit[i], gray_10bit[i]);
                }
                else
                {
                    colorPatterns[i] = new ColorData_RGB(gray_8bit[i], gray_8bit[i], gray_8bit[i]);
                }
            }
        }
        #endregion

        #region UHDA_TONE_MAPPING color patterns
        else if (validationMode == HDRValidationMode.UHDA_TONE_MAPPING)
        {
            // Sized 17 to match patterncount for this mode, which is also the loop bound.
            int[] graysQ = new int[17];
            double graysF;

            for (i = 0; i < colorPatterns.Length; i = i + 1)
            {
                // Row i, column 0 of the LUT is PQ-encoded at the panel depth against a 10000
                // peak, with row 0 column 0 as the offset. The LUT therefore needs at least 17
                // rows.
                graysQ[i] = ColorUtils.ComputeOffsetAdjustedOETF(lumToneMappingLUT[i, 0], panelBitDepth, lumToneMappingLUT[0, 0], 10000, UserPickGamma.USER_PICK_GAMMA_SMPTE_2084);
                // The integer code is widened to double only because it is passed to the
                // ColorData_RGB constructor.
                graysF = graysQ[i];
                colorPatterns[i] = new ColorData_RGB(graysF, graysF, graysF);
            }
        }
        #endregion

        #region AMAZON_GRAY_TRACKING color patterns
        else if (validationMode == HDRValidationMode.AMAZON_GRAY_TRACKING)
        {
            int[,] colorpallete_8bit = {
                                    {052, 052, 052},
                                    {103, 103, 103},
                                    {153, 153, 153},
                                    {205, 205, 205},
                                    {255, 255, 255}
                                };

            int[,] colorpallete_10bit = {
                                    {207, 207, 207},
                                    {413, 413, 413},
                                    {614, 614, 614},
                                    {821, 821, 821},
                                    {1023, 1023, 1023}
                                };

            for (i = 0; i < colorPatterns.Length; i = i + 1)
            {
                if (panelBitDepth == 10)
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_10bit[i, 0], colorpallete_10bit[i, 1], colorpallete_10bit[i, 2]);
                }
                else
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_8bit[i, 0], colorpallete_8bit[i, 1], colorpallete_8bit[i, 2]);
                }
            }
        }
        #endregion

        #region AMAZON_COLOR_GAMUT color patterns
        else if (validationMode == HDRValidationMode.AMAZON_COLOR_GAMUT)
        {
            int[,] colorpallete_8bit = {
                                    {255, 255, 255},
                                    {177, 164, 143},
                                    {173, 151, 128},
                                    {144, 152, 111},
                                    {78 , 91 , 59 },
                                    {88 , 105, 108},
                                    {178, 131, 120},
                                    {104, 86 , 77 },
                                    {112, 110, 135},
                                    {148, 133, 146},
                                    {102, 76 , 118},
                                    {171, 178, 128},
                                    {178, 133, 121},
                                    {98 , 97 , 91 },
                                    {139, 95 , 82 },
                                    {135, 102, 80 },
                                    {161, 152, 125},
                                    {92 , 69 , 64 },
                                    {178, 171, 130},
                                    {152, 144, 116},
                                    {163, 155, 139},
                                    {65 , 72 , 45 },
                                    {103, 88 , 76 },
                                    {130, 126, 178},
                                    {152, 105, 120},
                                    {178, 129, 116},
                                    {166, 130, 105},
                                    {149, 172, 114},
                                    {143, 165, 177},
                                    {160, 164, 113},
                                    {124, 128, 177},
                                    {117, 88 , 138},
                                    {178, 142, 160},
                                    {117, 96 , 153},
                                    {149, 125, 94 },
                                    {178, 166, 136},
                                    {159, 119, 98 },
                                    {156, 177, 174},
                                    {54 , 28 , 23 },
                                    {178, 161, 123},
                                    {177, 164, 124},
                                    {173, 173, 174},
                                    {178, 152, 157},
                                    {156, 146, 178},
                                    {104, 77 , 57 },
                                    {154, 126, 97 },
                                    {129, 91 , 74 },
                                    {178, 131, 118},
                                    {118, 93 , 68 },
                                    {178, 165, 125},
                                    {156, 153, 107},
                                    {117, 74 , 63 },
                                    {139, 92 , 82 },
                                    {112, 124, 76 },
                                    {120, 138, 165},
                                    {117, 74 , 64 }
                                };

            int[,] colorpallete_10bit = {
                                    {1023, 1023, 1023},
                                    {707 , 654 , 571 },
                                    {692 , 604 , 510 },
                                    {575 , 608 , 444 },
                                    {312 , 363 , 233 },
                                    {350 , 420 , 430 },
                                    {711 , 523 , 478 },
                                    {415 , 345 , 307 },
                                    {449 , 439 , 537 },
                                    {593 , 532 , 583 },
                                    {405 , 303 , 471 },
                                    {683 , 710 , 513 },
                                    {710 , 532 , 481 },
                                    {392 , 387 , 363 },
                                    {556 , 378 , 327 },
                                    {538 , 406 , 317 },
                                    {644 , 607 , 499 },
                                    {369 , 274 , 255 },
                                    {711 , 683 , 520 },
                                    {607 , 575 , 463 },
                                    {650 , 621 , 556 },
                                    {256 , 288 , 177 },
                                    {410 , 350 , 303 },
                                    {519 , 505 , 712 },
                                    {608 , 420 , 477 },
                                    {711 , 514 , 462 },
                                    {664 , 519 , 420 },
                                    {594 , 688 , 454 },
                                    {570 , 659 , 710 },
                                    {640 , 654 , 452 },
                                    {495 , 509 , 706 },
                                    {466 , 350 , 551 },
                                    {711 , 566 , 641 },
                                    {467 , 382 , 611 },
                                    {595 , 500 , 373 },
                                    {711 , 664 , 542 },
                                    {636 , 476 , 392 },
                                    {625 , 706 , 697 },
                                    {214 , 111 , 092 },
                                    {710 , 645 , 490 },
                                    {706 , 655 , 495 },
                                    {693 , 692 , 697 },
                                    {711 , 607 , 627 },
                                    {622 , 584 , 711 },
                                    {415 , 307 , 227 },
                                    {616 , 504 , 387 },
                                    {514 , 364 , 294 },
                                    {711 , 524 , 471 },
                                    {472 , 372 , 270 },
                                    {710 , 659 , 500 },
                                    {622 , 612 , 425 },
                                    {466 , 294 , 250 },
                                    {557 , 369 , 328 },
                                    {448 , 496 , 304 },
                                    {481 , 552 , 660 },
                                    {466 , 293 , 255 }
                                };

            for (i = 0; i < colorPatterns.Length; i = i + 1)
            {
                if (panelBitDepth == 10)
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_10bit[i, 0], colorpallete_10bit[i, 1], colorpallete_10bit[i, 2]);
                }
                else
                {
                    colorPatterns[i] = new ColorData_RGB(colorpallete_8bit[i, 0], colorpallete_8bit[i, 1], colorpallete_8bit[i, 2]);
                }
            }
        }
        #endregion

        // Version 1 hands back the table or LUT-derived values exactly as built.
        if (hdrCalibrationVer == HDRCalibrationSwVer.VERSION_1)
        {
            return colorPatterns;
        }
        else if (hdrCalibrationVer == HDRCalibrationSwVer.VERSION_2 && validationMode == HDRValidationMode.UHDA_TONE_MAPPING)
        {
            // This path throws away the grays built above and asks the five-argument overload for
            // a fresh set. It passes peak 10000, then LUT cells [0,0], [16,1] and [0,1]. The
            // scaling below divides by 4095, so the overload's values are treated as codes in the
            // range 0 to 4095.
            ColorData_RGB[] graysFrom16to4095 = GetColorPatterns(calibrationConfig, 10000, lumToneMappingLUT[0, 0], lumToneMappingLUT[16, 1], lumToneMappingLUT[0, 1]);

            ColorData_RGB[] adjustedColorPatterns = new ColorData_RGB[graysFrom16to4095.Length];

            // For a depth of 10, maxVal is 1023; for 8 it is 255.
            int maxVal = (int)(Math.Pow(2, panelBitDepth) - 1);

            for (i = 0; i < graysFrom16to4095.Length; i = i + 1)
            {
                ColorData_RGB grayVal = graysFrom16to4095[i];
                // Averages the three channels, rescales from 4095 to maxVal and rounds. Example: a
                // gray of 4095 on a 10-bit panel gives (4095*3)/3*1023/4095 = 1023. The same gray
                // on an 8-bit panel gives 255.
                double adj = Math.Round((grayVal.G + grayVal.R + grayVal.B) / 3 * maxVal / 4095);
                adjustedColorPatterns[i] = new ColorData_RGB(adj, adj, adj);
            }
            return adjustedColorPatterns;
        }
        else
        {
            ColorData_RGB[] adjustedColorPatterns = new ColorData_RGB[patterncount];
            // These are the same three cells the version 2 tone-mapping path uses: [0,0] as the
            // minimum, [16,1] as the mid value and [0,1] as the maximum.
            double minLuminance = lumToneMappingLUT[0, 0];
            double midLuminance = lumToneMappingLUT[16, 1];
            double maxLuminance = lumToneMappingLUT[0, 1];

            // The LUT is coded at 10 bits with PQ (HDR10) encoding and a 10000 peak, whatever the
            // panel depth, as the conversion after it reads this coded table.
            int[,] codedData = ColorUtils.ConvertLinearTMLUTtoCodedTMLUT(lumToneMappingLUT, 10, HDRSourceEncoding.HDR10, 10000, minLuminance, midLuminance, maxLuminance);

            // The panel depth is passed as both the input and the output depth of the patterns.
            // The coded LUT is described to the conversion as 10-bit with a 10000 peak, matching
            // how it was built just above.
            adjustedColorPatterns = ColorUtils.ConvertBT2020PQdataToP3REC601data(colorPatterns, panelBitDepth, panelBitDepth, codedData, 10, 10000, minLuminance, midLuminance, maxLuminance);
            return adjustedColorPatterns;
        }
    }
    /// <summary>
    /// Runs ten measurement rounds at coverage ratios 10 to 100. Each round shows full red, green,
    /// blue and white at the peak code and prints the XYZ readings and the X/Y/Z additivity ratios.
    /// It then writes all readings to NativeRGBWforVaryingCoverage.txt under the correction folder.
    /// The first non-SUCCESS result from pipeline setup or from a measurement is returned at once.
    /// </summary>
    internal static RESULT MeasureNativeRGBWCoveragePattern(CalibrationConfigContext calibrationConfig, IMeasuringProbe probe, IMDPsContextPipe contextPipe, IObserverOfCalibrationRun observer, ref StreamWriter logStream)
    {
        RESULT result;
        int peakLumVal;

        double[] patternCount;

        ColorMeasurement_RGBXYZ[] XYZTemp;

        Dictionary<double, ColorMeasurement_RGBXYZ[]> XYZ;

        double xRatio;
        double yRatio;
        double zRatio;

        int i;

        string res;

        string resStreamnameLocal;

        double originalCoverageRatio;

        res = string.Empty;

        RgbBitDepth localPanelDepth = calibrationConfig.panelDepth;

        // The channel depths are only asserted equal; the peak code below is taken from the back
        // colour bit depth instead.
        DBG.Assert(((localPanelDepth.r == localPanelDepth.g) && (localPanelDepth.g == localPanelDepth.b)), "Inconsistent panel depth between RGB channels");
        // Blending is switched on before the DSPP blocks are set, so measurements run with it
        // active.
        EnableHDRClientBlending(contextPipe, calibrationConfig.backlightLevel);

        // Sets the PGC and other DSPP blocks with gamma NONE and null tables. Any failure aborts
        // before a single pattern is shown.
        result = ApiInspecter.SetPGCandOtherDSPPBlocks(contextPipe, observer, logStream, UserPickCalibPanelGamma.NONE, null, null, null, default(UserPickGamma), null, null, null, null);
        if (result !=  RESULT.SUCCESS)
        {
            return result;
        }

        // Peak code for the back colour depth: 8 bits gives 255, 10 bits gives 1023.
        peakLumVal = (int)Math.Pow(2, (double)calibrationConfig.colorPatternConfig.backColor.bitDepth) - 1;

        // Fills the ratios 10, 20, …, 100. They also serve as the dictionary keys and as the
        // percentage printed in each output line.
        patternCount = new double[10];
        for (i = 0; i < 10; i = i + 1)
        {
            patternCount[i] = ((i + 1) * 10);
        }
        XYZ = new Dictionary<double, ColorMeasurement_RGBXYZ[]>();

        // Saved because the loop overwrites the shared config value for every measurement.
        originalCoverageRatio = calibrationConfig.colorPatternConfig.coverageRatio;

        for (i = 0; i < patternCount.Length; i = i + 1)
        {
            // A new array is needed on every round because the dictionary keeps a reference to it.
            // Reusing one array would make every key point at the last round's readings.
            XYZTemp = new ColorMeasurement_RGBXYZ[4];

            // The order red, green, blue, white is relied on below, where indexes 0 to 3 are read
            // back as r, g, b and w.
            XYZTemp[0] = new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)peakLumVal, 0, 0);
            XYZTemp[1] = new ColorMeasurement_RGBXYZ(0, 0, 0, 0, (uint)peakLumVal, 0);
            XYZTemp[2] = new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, (uint)peakLumVal);
            XYZTemp[3] = new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)peakLumVal, (uint)peakLumVal, (uint)peakLumVal);
            // Function_MeasurePattern reads the coverage from the config, so it has to be set
            // before each measurement.
            calibrationConfig.colorPatternConfig.coverageRatio = patternCount[i];
            // The readings are taken from XYZTemp after this call, so the entries passed in here
            // are the ones later printed and saved.
            result = Calibration.Function_MeasurePattern(calibrationConfig, probe, contextPipe, XYZTemp, null);
            if (result != RESULT.SUCCESS)
            {
                return result;
            }

            // The keys 10 to 100 are distinct, so no round overwrites another.
            XYZ[patternCount[i]] = XYZTemp;

            ColorMeasurement_RGBXYZ r = XYZ[patternCount[i]][0];
            ColorMeasurement_RGBXYZ g = XYZ[patternCount[i]][1];
            ColorMeasurement_RGBXYZ b = XYZ[patternCount[i]][2];
            ColorMeasurement_RGBXYZ w = XYZ[patternCount[i]][3];

            // Compares the sum of the primaries with white for each tristimulus channel. Example:
            // R.Y=50, G.Y=150, B.Y=20 and W.Y=220 give a yRatio of 220/220 = 1.000, meaning red,
            // green and blue add up exactly to white in Y.
            xRatio = (r.X + g.X + b.X) / w.X;
            yRatio = (r.Y + g.Y + b.Y) / w.Y;
            zRatio = (r.Z + g.Z + b.Z) / w.Z;

            // Five status lines per ratio go to the observer as each round completes. The
            // percentage is cast to int for the d format.
            observer.CalibrationStatusOutput(string.Format("{0,3:d}%) R - (X,Y,Z) = ({1,7:F3}, {2,7:F3}, {3,7:F3})",
                                                 (int)patternCount[i], XYZ[patternCount[i]][0].X, XYZ[patternCount[i]][0].Y, XYZ[patternCount[i]][0].Z));
            observer.CalibrationStatusOutput(string.Format("{0,3:d}%) G - (X,Y,Z) = ({1,7:F3}, {2,7:F3}, {3,7:F3})",
                                                 (int)patternCount[i], XYZ[patternCount[i]][1].X, XYZ[patternCount[i]][1].Y, XYZ[patternCount[i]][1].Z));
            observer.CalibrationStatusOutput(string.Format("{0,3:d}%) B - (X,Y,Z) = ({1,7:F3}, {2,7:F3}, {3,7:F3})",
                                                 (int)patternCount[i], XYZ[patternCount[i]][2].X, XYZ[patternCount[i]][2].Y, XYZ[patternCount[i]][2].Z));
            observer.CalibrationStatusOutput(string.Format("{0,3:d}%) W - (X,Y,Z) = ({1,7:F3}, {2,7:F3}, {3,7:F3})",
                                                 (int)patternCount[i], XYZ[patternCount[i]][3].X, XYZ[patternCount[i]][3].Y, XYZ[patternCount[i]][3].Z));
            observer.CalibrationStatusOutput(string.Format("{0,3:d}%) X/Y/Z Ratio = ({1,7:F3}, {2,7:F3}, {3,7:F3})",
                                                 (int)patternCount[i], xRatio, yRatio, zRatio));

            // Each file row holds the ratio, the R, G and B codes and the X, Y and Z values. Every
            // ratio adds four colour rows and one ratio row, so a full run writes 50 rows.
            string resRTemp = string.Format("{0,3:d}, {1,3:d}, {2,3:d}, {3,3:d}, {4,7:F3}, {5,7:F3}, {6,7:F3} \r\n", (int)patternCount[i],
                                                                      XYZ[patternCount[i]][0].R, XYZ[patternCount[i]][0].G, XYZ[patternCount[i]][0].B,
                                                                       XYZ[patternCount[i]][0].X, XYZ[patternCount[i]][0].Y, XYZ[patternCount[i]][0].Z);

            string resGTemp = string.Format("{0,3:d}, {1,3:d}, {2,3:d}, {3,3:d}, {4,7:F3}, {5,7:F3}, {6,7:F3} \r\n", (int)patternCount[i],
                                                                      XYZ[patternCount[i]][1].R, XYZ[patternCount[i]][1].G, XYZ[patternCount[i]][1].B,
                                                                       XYZ[patternCount[i]][1].X, XYZ[patternCount[i]][1].Y, XYZ[patternCount[i]][1].Z);

            string resBTemp = string.Format("{0,3:d}, {1,3:d}, {2,3:d}, {3,3:d}, {4,7:F3}, {5,7:F3}, {6,7:F3} \r\n", (int)patternCount[i],
                                                                      XYZ[patternCount[i]][2].R, XYZ[patternCount[i]][2].G, XYZ[patternCount[i]][2].B,
                                                                       XYZ[patternCount[i]][2].X, XYZ[patternCount[i]][2].Y, XYZ[patternCount[i]][2].Z);

            string resWTemp = string.Format("{0,3:d}, {1,3:d}, {2,3:d}, {3,3:d}, {4,7:F3}, {5,7:F3}, {6,7:F3} \r\n", (int)patternCount[i],
                                                                      XYZ[patternCount[i]][3].R, XYZ[patternCount[i]][3].G, XYZ[patternCount[i]][3].B,
                                                                       XYZ[patternCount[i]][3].X, XYZ[patternCount[i]][3].Y, XYZ[patternCount[i]][3].Z);

            string resRatioTemp = string.Format("{0,3:d}, {1,5:F3}, {2,5:F3}, {3,5:F3} \r\n", (int)patternCount[i],
                                                                      xRatio, yRatio, zRatio);
            // Results build up only in memory; nothing is written until all ten rounds succeed.
            res = res + resRTemp + resGTemp + resBTemp + resWTemp + resRatioTemp;
        }

        // Restores the caller's ratio so later steps that read the config see the original value.
        calibrationConfig.colorPatternConfig.coverageRatio = originalCoverageRatio;

        Correction targetFolder = GetCorrection(calibrationConfig.eCalibMode, calibrationConfig.dataAppendAndConstraintOption);

        // The folder is the display folder joined with the correction folder, which is chosen from
        // the calibration mode and data option; the file name is fixed.
        resStreamnameLocal = calibrationConfig.strDisplayFolder + "\\" + LANROREX.PathFileBldr.CorrectionToString(targetFolder) + "\\" + "NativeRGBWforVaryingCoverage.txt";

        // A failed save returns OBSERVER_POINTS_READ_WRITE_ERROR. The readings exist only in res,
        // so they are lost with it.
        if (!SaveTextFile(res, resStreamnameLocal, false))
        {
            return RESULT.OBSERVER_POINTS_READ_WRITE_ERROR;
        }

        return RESULT.SUCCESS;
    }
    /// <summary>
    /// Returns a double, so the caller must cast for integer use. Example: Power(2, 10) gives
    /// 1024.0, and subtracting 1 gives the 10-bit peak code 1023.
    /// </summary>
    internal static double Power(int baseValue, ushort exponent)
    {
        return Math.Pow(baseValue, exponent);
    }
    /// <summary>
    /// Maps the three HDR wide-gamut modes, each with APPEND_NONE or APPEND_GRAYS, to six
    /// correction types. Option 1 corresponds to APPEND_NONE and option 2 to APPEND_GRAYS.
    /// </summary>
    internal static UserPickCorrectionType ToUserPickCorrectionType(CalibMode calibMode,UserPickDataAppendAndContstraintOption dataOption)
    {
        UserPickCorrectionType corrType = UserPickCorrectionType.USER_PICK_NONE_CORRECTION;

        // Any data option other than the two handled raises the assertion inside the matching mode
        // branch.
        if(calibMode == CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1)
        {
            if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_NONE)
            {
                corrType =  UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_1_OPTION_1_CORRECTION;
            }
            else if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_GRAYS)
            {
                corrType = UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_1_OPTION_2_CORRECTION;
            }
            else
            {
                DBG.Assert(false,"Invalid option");
            }
        }
        else if(calibMode == CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2)
        {
            if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_NONE)
            {
                corrType = UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_2_OPTION_1_CORRECTION;
            }
            else if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_GRAYS)
            {
                corrType = UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_2_OPTION_2_CORRECTION;
            }
            else
            {
                DBG.Assert(false,"Invalid option");
            }
        }
        else if(calibMode == CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3)
        {
            if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_NONE)
            {
                corrType = UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_3_OPTION_1_CORRECTION;
            }
            else if(dataOption == UserPickDataAppendAndContstraintOption.APPEND_GRAYS)
            {
                corrType = UserPickCorrectionType.USER_PICK_WIDE_GAMUT_MAPPING_TO_HDR_MODE_3_OPTION_2_CORRECTION;
            }
            else
            {
                DBG.Assert(false,"Invalid option");
            }
        }
        else
        {
            // A calibration mode other than the three wide-gamut HDR modes also raises the
            // assertion.
            DBG.Assert(false, "Invalid option");
        }

        // When no pairing matched and execution continues past the assertion,
        // USER_PICK_NONE_CORRECTION is returned.
        return corrType;
    }
}
