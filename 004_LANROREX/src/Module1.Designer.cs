internal partial class Module1
{
    internal static LANROREX.ColorMeasurement_RGBXYZ[] InterpolateGrayTrackingMeasurements(LANROREX.ColorMeasurement_RGBXYZ[] grayTrackingMeasurements, LANROREX.ColorMeasurement_RGBXYZ[] SAMPLED_grayTrackingMeasurements, ushort[] IndicesOfMeasuredSamples, int Effective_NUM_SAMPLES_USED)
    {
        int channel;
        int sample;
        double[] segmentIndices = new double[2];
        int entry;
        int previous;
        double[] segmentValues = new double[2];
        channel = 1;
        while(true)
        {
            sample = 0;
            if(0 < Effective_NUM_SAMPLES_USED - 1)
            {
                while(true)
                {
                    segmentIndices[0] = IndicesOfMeasuredSamples[sample];
                    segmentIndices[1] = IndicesOfMeasuredSamples[sample + 1];
                    if(channel == 1)
                    {
                        segmentValues[0] = SAMPLED_grayTrackingMeasurements[sample].X;
                        segmentValues[1] = SAMPLED_grayTrackingMeasurements[sample + 1].X;
                    }
                    else if(channel == 2)
                    {
                        segmentValues[0] = SAMPLED_grayTrackingMeasurements[sample].Y;
                        segmentValues[1] = SAMPLED_grayTrackingMeasurements[sample + 1].Y;
                    }
                    else if(channel == 3)
                    {
                        segmentValues[0] = SAMPLED_grayTrackingMeasurements[sample].Z;
                        segmentValues[1] = SAMPLED_grayTrackingMeasurements[sample + 1].Z;
                    }
                    double position;
                    int index;
                    double[] coeffs = LANROREX.NumericalUtils.Get2ndOrderPolyCoeff(segmentIndices, segmentValues);
                    if(coeffs[0] == 0 && coeffs[1] == 0)
                    {
                        entry = (int)(segmentIndices[0] + 1);
                        if(entry < segmentIndices[1])
                        {
                            previous = entry - 1;
                            while(true)
                            {
                                if(channel == 1)
                                {
                                    grayTrackingMeasurements[entry].X = grayTrackingMeasurements[previous].X + 0.005;
                                }
                                else if(channel == 2)
                                {
                                    grayTrackingMeasurements[entry].Y = grayTrackingMeasurements[previous].Y + 0.005;
                                }
                                else if(channel == 3)
                                {
                                    grayTrackingMeasurements[entry].Z = grayTrackingMeasurements[previous].Z + 0.005;
                                }
                                entry = entry + 1;
                                previous = previous + 1;
                                if(!(entry < segmentIndices[1]))
                                    break;
                            }
                        }
                    }
                    else
                    {
                        index = (int)(segmentIndices[0] + 1);
                        position = index;
                        if(position < segmentIndices[1])
                        {
                            while(true)
                            {
                                double value = System.Math.Pow(position, 2)*coeffs[0] + coeffs[1]*position;
                                if(channel == 1)
                                {
                                    grayTrackingMeasurements[index].X = value;
                                }
                                else if(channel == 2)
                                {
                                    grayTrackingMeasurements[index].Y = value;
                                }
                                else if(channel == 3)
                                {
                                    grayTrackingMeasurements[index].Z = value;
                                }
                                index = index + 1;
                                position = index;
                                if(!(position < segmentIndices[1]))
                                    break;
                            }
                        }
                    }
                    sample = sample + 1;
                    if(!(sample < Effective_NUM_SAMPLES_USED - 1))
                        break;
                }
            }
            channel = channel + 1;
            if(!(channel <= 3))
                break;
        }
        return grayTrackingMeasurements;
    }

    internal static DCCM.RESULT BuildGamutCalibrationData(LANROREX.ColorData_RGB[] inputLinearRGB, LANROREX.ColorData_XYZ[] normMeasuredXYZ, LANROREX.UserPickDataAppendAndContstraintOption dataOption, LANROREX.ConversionCoeffsRGBXYZ wpAdaptedCoeffs, LANROREX.GamutCalibrationIntent calibIntent, ref LANROREX.ColorData_RGB[] independentData, ref LANROREX.ColorData_RGB[] dependentData)
    {
        int index;
        int count;
        double[,] linearXYZ;
        int gainIndex;
        double[,] scaledXYZ;
        double[] luminanceGains;
        LANROREX.ColorData_RGB[] appendixData;
        double[,] mappedRGB;
        LANROREX.ColorData_RGB[] measuredRGB;
        LANROREX.ColorData_RGB[] targetRGB;
        LANROREX.ColorData_xy[] chromaticities;
        double[,] pccMatrix;
        byte sizesMatch;
        sizesMatch = inputLinearRGB.Length == normMeasuredXYZ.Length ? (byte)1 : (byte)0;
        LANROREX.DBG.Assert(sizesMatch != 0, "Mismatching data size");
        appendixData = LANROREX.ColorUtils.GetAppendixDataFor(dataOption);
        if(calibIntent == 0)
        {
            measuredRGB = LANROREX.ColorUtils.ConvertXYZ2RGB(normMeasuredXYZ, wpAdaptedCoeffs);
            measuredRGB = LANROREX.ColorUtils.ManageOOGOORdata(measuredRGB, wpAdaptedCoeffs, LANROREX.ManagementStrategyForOOGOOR.BYPASS);
            independentData = LANROREX.ColorUtils.AppendRGBdata(measuredRGB, appendixData);
            dependentData = LANROREX.ColorUtils.AppendRGBdata(inputLinearRGB, appendixData);
        }
        else if(calibIntent == LANROREX.GamutCalibrationIntent.CPLE)
        {
            pccMatrix = LANROREX.ColorUtils.GeneratePCCmatrix(20, ToArray2D(normMeasuredXYZ), ToArray2D(inputLinearRGB));
            linearXYZ = LANROREX.NumericalUtils.TransposeMatrix(LANROREX.NumericalUtils.MultiplyMatrices(wpAdaptedCoeffs.RGBtoXYZ_3x3, LANROREX.NumericalUtils.TransposeMatrix(ToArray2D(inputLinearRGB))));
            count = inputLinearRGB.Length;
            chromaticities = new LANROREX.ColorData_xy[count];
            index = 0;
            if(0 < count)
            {
                while(true)
                {
                    chromaticities[index] = LANROREX.ColorUtils.ConvertXYZ2CIExy(new LANROREX.ColorData_XYZ(linearXYZ[index, 0], linearXYZ[index, 1], linearXYZ[index, 2]));
                    index = index + 1;
                    if(!(index < count))
                        break;
                }
            }
            luminanceGains = new double[count];
            gainIndex = 0;
            if(0 < count)
            {
                while(true)
                {
                    luminanceGains[gainIndex] = LANROREX.ColorUtils.ComputeLuminanceGainForCPLE(chromaticities[gainIndex], linearXYZ[gainIndex, 1], wpAdaptedCoeffs, pccMatrix, 0);
                    gainIndex = gainIndex + 1;
                    if(!(gainIndex < count))
                        break;
                }
            }
            scaledXYZ = new double[count, 3];
            index = 0;
            if(0 < count)
            {
                do
                {
                    scaledXYZ[index, 0] = linearXYZ[index, 0]*luminanceGains[index];
                    scaledXYZ[index, 1] = linearXYZ[index, 1]*luminanceGains[index];
                    scaledXYZ[index, 2] = linearXYZ[index, 2]*luminanceGains[index];
                    index = index + 1;
                }
                while(index < count);
            }
            mappedRGB = LANROREX.NumericalUtils.MultiplyMatrices(LANROREX.ColorUtils.GetPolynomialStructure(20, scaledXYZ), LANROREX.NumericalUtils.TransposeMatrix(pccMatrix));
            targetRGB = new LANROREX.ColorData_RGB[count];
            index = 0;
            if(0 < count)
            {
                while(true)
                {
                    targetRGB[index] = new LANROREX.ColorData_RGB(mappedRGB[index, 0], mappedRGB[index, 1], mappedRGB[index, 2]);
                    index = index + 1;
                    if(!(index < count))
                        break;
                }
            }
            independentData = LANROREX.ColorUtils.AppendRGBdata(inputLinearRGB, appendixData);
            dependentData = LANROREX.ColorUtils.AppendRGBdata(targetRGB, appendixData);
        }
        return DCCM.RESULT.SUCCESS;
    }

    internal static int SelectPolynomialOrder(double[,] independentData, double[,] dependentData)
    {
        int testRow;
        int trainRow;
        int testSample;
        double[,] testDependent;
        int testCount;
        int trainCount;
        int sampleCount = independentData.GetLength(0);
        int position;
        int[] trainIndices;
        int[] testIndices;
        int candidateCount;
        int[] largeSetOrders = new int[5];
        largeSetOrders[0] = 20;
        largeSetOrders[1] = 17;
        largeSetOrders[2] = 14;
        largeSetOrders[3] = 11;
        largeSetOrders[4] = 8;
        int orderIndex;
        double[,] testIndependent;
        double[,] trainDependent;
        double[,] trainIndependent;
        int trial;
        int index;
        int[] orderCandidates;
        int[] smallSetOrders = new int[3];
        smallSetOrders[0] = 14;
        smallSetOrders[1] = 11;
        smallSetOrders[2] = 8;
        if(sampleCount >= 25)
        {
            orderCandidates = largeSetOrders;
        }
        else
        {
            orderCandidates = smallSetOrders;
        }
        trainCount = (int)System.Math.Round(sampleCount*0.8);
        testCount = sampleCount - trainCount;
        int[] indices = new int[sampleCount];
        index = 0;
        if(0 < sampleCount)
        {
            while(true)
            {
                indices[index] = index;
                index = index + 1;
                if(!(index < sampleCount))
                    break;
            }
        }
        candidateCount = orderCandidates.Length;
        double[,] meanErrors = new double[500, candidateCount];
        trial = 0;
        while(true)
        {
            int[] shuffled = LANROREX.NumericalUtils.RandomShuffle(indices);
            trainIndices = new int[trainCount];
            testIndices = new int[testCount];
            position = 0;
            if(0 < sampleCount)
            {
                int testPosition = -trainCount;
                while(true)
                {
                    if(position < trainCount)
                        trainIndices[position] = shuffled[position];
                    else
                        testIndices[testPosition] = shuffled[position];
                    position = position + 1;
                    testPosition = testPosition + 1;
                    if(!(position < sampleCount))
                        break;
                }
            }
            orderIndex = 0;
            if(0 < candidateCount)
            {
                double testCountValue = testCount;
                do
                {
                    int order = orderCandidates[orderIndex];
                    trainIndependent = new double[trainCount, 3];
                    trainDependent = new double[trainCount, 3];
                    trainRow = 0;
                    if(0 < trainCount)
                    {
                        do
                        {
                            trainIndependent[trainRow, 0] = independentData[trainIndices[trainRow], 0];
                            trainIndependent[trainRow, 1] = independentData[trainIndices[trainRow], 1];
                            trainIndependent[trainRow, 2] = independentData[trainIndices[trainRow], 2];
                            trainDependent[trainRow, 0] = dependentData[trainIndices[trainRow], 0];
                            trainDependent[trainRow, 1] = dependentData[trainIndices[trainRow], 1];
                            trainDependent[trainRow, 2] = dependentData[trainIndices[trainRow], 2];
                            trainRow = trainRow + 1;
                        }
                        while(trainRow < trainCount);
                    }
                    testIndependent = new double[testCount, 3];
                    testDependent = new double[testCount, 3];
                    testRow = 0;
                    if(0 < testCount)
                    {
                        do
                        {
                            testIndependent[testRow, 0] = independentData[testIndices[testRow], 0];
                            testIndependent[testRow, 1] = independentData[testIndices[testRow], 1];
                            testIndependent[testRow, 2] = independentData[testIndices[testRow], 2];
                            testDependent[testRow, 0] = dependentData[testIndices[testRow], 0];
                            testDependent[testRow, 1] = dependentData[testIndices[testRow], 1];
                            testDependent[testRow, 2] = dependentData[testIndices[testRow], 2];
                            testRow = testRow + 1;
                        }
                        while(testRow < testCount);
                    }
                    double[,] pccMatrix = LANROREX.ColorUtils.GeneratePCCmatrix(order, trainIndependent, trainDependent);
                    double[,] predicted = LANROREX.NumericalUtils.MultiplyMatrices(LANROREX.ColorUtils.GetPolynomialStructure(order, testIndependent), LANROREX.NumericalUtils.TransposeMatrix(pccMatrix));
                    double errorSum = 0;
                    testSample = 0;
                    if(0 < testCount)
                    {
                        do
                        {
                            double errorZ = testDependent[testSample, 2] - predicted[testSample, 2];
                            double errorY = testDependent[testSample, 1] - predicted[testSample, 1];
                            double errorX = testDependent[testSample, 0] - predicted[testSample, 0];
                            double errorXY = System.Math.Pow(errorX/(testDependent[testSample, 0] + 0.0000001), 2) + System.Math.Pow(errorY/(testDependent[testSample, 1] + 0.0000001), 2);
                            double error = System.Math.Sqrt(System.Math.Pow(errorZ/(testDependent[testSample, 2] + 0.0000001), 2) + errorXY);
                            errorSum = error + errorSum;
                            testSample = testSample + 1;
                        }
                        while(testSample < testCount);
                    }
                    meanErrors[trial, orderIndex] = errorSum/testCountValue;
                    orderIndex = orderIndex + 1;
                }
                while(orderIndex < candidateCount);
            }
            trial = trial + 1;
            if(!(trial < 500))
                break;
        }
        double[] medianErrors = new double[candidateCount];
        double bestMedian = double.MaxValue;
        int bestIndex = -1;
        int candidate = 0;
        if(0 < candidateCount)
        {
            do
            {
                System.Collections.ArrayList trialErrors = new System.Collections.ArrayList();
                int trialIndex = 0;
                do
                {
                    trialErrors.Add(meanErrors[trialIndex, candidate]);
                    trialIndex = trialIndex + 1;
                }
                while(trialIndex < 500);
                trialErrors.Sort();
                double median = (double)trialErrors[250];
                medianErrors[candidate] = median;
                double candidateMedian = medianErrors[candidate];
                if(candidateMedian < bestMedian)
                {
                    bestMedian = candidateMedian;
                    bestIndex = candidate;
                }
                candidate = candidate + 1;
            }
            while(candidate < candidateCount);
        }
        return orderCandidates[bestIndex];
    }

    internal static LANROREX.GamutMapLUTEntry[] GenerateCustomGamutExpansionLut(double[,] panelCalibMatrix, LANROREX.ColorData_xy[] targetPrimariesForCustomGamut, LANROREX.ColorData_xy targetWP, LANROREX.CustomGamutExpansionInfo gamutExpansionInfo)
    {
        int red;
        int green;
        int blue;
        int entry;
        LANROREX.ColorData_RGB[] gridRGB;
        LANROREX.ConversionCoeffsRGBXYZ customCoeffs;
        LANROREX.ColorData_RGB[] mappedRGB;
        int polynomialOrder;
        double[,] expandedData;
        double[,] convertedGrid;
        double greenLevel;
        double blueLevel;
        double[,] expansionMatrix;
        double[,] gamutConversion;
        LANROREX.ConversionCoeffsRGBXYZ referenceCoeffs = LANROREX.ColorUtils.AdaptConversionCoeffsToWhitePoint(targetWP, LANROREX.ColorUtils.GetConversionCoeffs((QDCMTYPES.Gamut)7));
        customCoeffs = LANROREX.ColorUtils.ComputeConversionCoeffsForCustomGamut(targetPrimariesForCustomGamut, targetWP);
        gamutConversion = LANROREX.NumericalUtils.MultiplyMatrices(customCoeffs.XYZtoRGB_3x3, referenceCoeffs.RGBtoXYZ_3x3);
        if(gamutExpansionInfo.numExpansionPatchPairs < 11)
        {
            return null;
        }
        expansionMatrix = LANROREX.ColorUtils.GeneratePCCmatrix(11, ToArray2D(gamutExpansionInfo.expansionDataSrc), ToArray2D(gamutExpansionInfo.expansionDataDst));
        gridRGB = new LANROREX.ColorData_RGB[4913];
        entry = 0;
        blue = 0;
        do
        {
            green = 0;
            blueLevel = blue*0.0625;
            do
            {
                red = 0;
                greenLevel = green*0.0625;
                do
                {
                    gridRGB[entry] = new LANROREX.ColorData_RGB(red*0.0625, greenLevel, blueLevel);
                    entry = entry + 1;
                    red = red + 1;
                }
                while(red < 17);
                green = green + 1;
            }
            while(green < 17);
            blue = blue + 1;
        }
        while(blue < 17);
        convertedGrid = LANROREX.NumericalUtils.TransposeMatrix(LANROREX.NumericalUtils.MultiplyMatrices(gamutConversion, LANROREX.NumericalUtils.TransposeMatrix(ToArray2D(gridRGB))));
        expandedData = LANROREX.NumericalUtils.TransposeMatrix(LANROREX.NumericalUtils.MultiplyMatrices(expansionMatrix, LANROREX.NumericalUtils.TransposeMatrix(LANROREX.ColorUtils.GetPolynomialStructure(11, convertedGrid))));
        polynomialOrder = panelCalibMatrix.GetLength(1);
        mappedRGB = LANROREX.ColorUtils.ManageOOGOORdata(ToRgbArray(LANROREX.NumericalUtils.TransposeMatrix(LANROREX.NumericalUtils.MultiplyMatrices(panelCalibMatrix, LANROREX.NumericalUtils.TransposeMatrix(LANROREX.ColorUtils.GetPolynomialStructure(polynomialOrder, expandedData))))), customCoeffs, LANROREX.ManagementStrategyForOOGOOR.CHOP);
        return CreateGamutMapLUT(gridRGB, mappedRGB);
    }

    internal static string GetCalibrationResultText(DCCM.RESULT result)
    {
        switch(result)
        {
            case DCCM.RESULT.SUCCESS:
            return "Passed";
            case DCCM.RESULT.UNSUPPORTED_MODE:
            return "Unsupported mode";
            case DCCM.RESULT.UNSUPPORTED_HDR_CALIBRATION_MODE:
            return "Unsupported HDR calibration mode";
            case DCCM.RESULT.UNSUPPORTED_CALIBRATION_COLOR_SET:
            return "Unsupported calibration color patch set";
            case DCCM.RESULT.MISSING_FILE:
            return "Missing file";
            case DCCM.RESULT.MISSING_COLOR_PATCH_FILE:
            return "Missing ReferenceRGB_XYZ... color patch file";
            case DCCM.RESULT.MISSING_WHITE_PATCH_IN_CALIBRATION_COLOR_SET:
            return "Missing White color in calibration color patch set";
            case DCCM.RESULT.MISSING_RGB_PRIMARY_IN_CALIBRATION_COLOR_SET:
            return "Missing R, G, B primary colors in calibration color patch set";
            case DCCM.RESULT.INVALID_FILE_FORMAT:
            return "Invalid file format";
            case DCCM.RESULT.INVALID_WEIGHTING_FACTOR_FILE:
            return "Invalid Weighing Factor file format";
            case DCCM.RESULT.INVALID_COVERAGE_PERCENTAGE_OF_COLOR_PATCH:
            return "Invalid display screen coverage";
            case DCCM.RESULT.ALLOCATION_FAILURE:
            return "System memory allocation failure";
            case DCCM.RESULT.MEASUREMENT_FAILURE:
            return "Measurement operation failed";
            case DCCM.RESULT.PANEL_MIN_MAX_MEASUREMENT_FAILURE:
            return "Fail to measure panel min / max luminance";
            case DCCM.RESULT.RGB_SCALE_FACTOR_COMPUTATION_FOR_WPC_FAILURE:
            return "Fail to calculate rgb scale factors for white point calibration";
            case DCCM.RESULT.RGB_SCALE_FACTOR_COMPUTATION_FOR_WARM_COOL_LUT_FAILURE:
            return "Fail to calculate rgb scale factors for warm cool LUT. Consider changing target WP to be closer to BB or verify settings";
            case DCCM.RESULT.PCC_MATRIX_GENERATION_FAILURE:
            return "Fail to generate PCC matrix";
            case DCCM.RESULT.PCC_MATRIX_LOAD_FAILURE:
            return "Fail to load PCC matrix to device";
            case DCCM.RESULT.UNEXPECTED_LOW_WHITE_LUMINANCE_MEASUREMENT:
            return "Maximum white luminance is too low for calibration";
            case DCCM.RESULT.FILE_SAVE_FAILURE:
            return " Fail to save data file to workspace folder";
            case DCCM.RESULT.SAVE_HDR_BLOB_TO_CALIBRATION_DB_FAILURE:
            return "Fail to save HDR Config to calibration database";
            case DCCM.RESULT.DATA_SAVE_TO_CALIBRATION_DB_FAILURE:
            return "Fail to save data to calibration database";
            case DCCM.RESULT.GAMUTMAP_LUT_UPLOAD_FAILURE:
            return "Fail to load gamut map LUT to device";
            case DCCM.RESULT.GAMUTMAP_LUT_ENTRY_REPLACEMENT_FAILURE:
            return "Fail to update a gamut map LUT entry";
            case DCCM.RESULT.HDR_GAMUTMAP_LOAD_FAILURE:
            return "Fail to load HDR's gamut map LUT";
            case DCCM.RESULT.GAMUTMAP_LUT_MISMATCH:
            return "Size mismatch between gamut map LUTs";
            case DCCM.RESULT.FAIL_TO_LOAD_GAMUTMAP_LUT_FROM_FILE:
            return "Fail to load a gamut map LUT from file";
            case DCCM.RESULT.BLACK_BODY_TABLE_LOOKUP_FAILURE:
            return "Black body table lookup error";
            case DCCM.RESULT.EMPTY_GAMUT_CALIBRATION_CONTEXT_FAILURE:
            return "Empty gamut map calibration configuration context";
            case DCCM.RESULT.MISSING_CUSTOM_PANEL_GAMMA_LUT_DATA:
            return "Gamma LUT calibration data for current custom panel gamma do not exist";
            case DCCM.RESULT.PANEL_GAMMA_LUT_GENERATION_FAILURE:
            case DCCM.RESULT.WHITE_POINT_SEARCH_FAILURE:
            case DCCM.RESULT.NATIVE_PANEL_MEASUREMENT_SANITY_FAILURE:
            break;
            case DCCM.RESULT.PANEL_MIN_LUMINANCE_TOO_HIGH:
            return "Panel Black measurement is too high for HDR";
            case DCCM.RESULT.PANEL_MAX_LUMINANCE_TOO_LOW:
            return "Panel peak luminance is too low for HDR calibration, adjust panel brightness and run again";
            case DCCM.RESULT.FAILED_TO_OPEN_FILE:
            return "Fail to open a file";
            case DCCM.RESULT.EMPTY_FILE_NAME:
            return "File name is empty";
            case DCCM.RESULT.EMPTY_DATA_POINTER:
            return "One of the expected data is empty";
            case DCCM.RESULT.DATA_MISMATCH:
            return "Unexpected data mismatch condition";
            case DCCM.RESULT.INVALID_CUSTOM_PRIMARY_CALIBRATION_CONFIG:
            return "Invalid configuration for custom primary calibration mode";
            case DCCM.RESULT.INVALID_CUSTOM_GAMUT_EXPANSION_CONFIG:
            return "Invalid configuration for custom gamut expansion configuration";
            case DCCM.RESULT.GENERAL_FAILURE:
            return "Failed";
        }
        return "Unknown calibration run status";
    }

    internal static DCCM.HDRCalibrationSwVer GetHdrCalibrationSwVersion(LANROREX.MdpVersion mdpVersion)
    {
        if(mdpVersion.HasSameSwInterfaceAs(new LANROREX.MdpVersion(LANROREX.Generation.MDP5, 4, 0)))
        {
            return DCCM.HDRCalibrationSwVer.VERSION_1;
        }
        if(mdpVersion.HasSameSwInterfaceAs(new LANROREX.MdpVersion(LANROREX.Generation.MDP5, 5, 0)) || mdpVersion.HasSameSwInterfaceAs(new LANROREX.MdpVersion(LANROREX.Generation.MDP5, 6, 0)))
        {
            return DCCM.HDRCalibrationSwVer.VERSION_2;
        }
        return DCCM.HDRCalibrationSwVer.VERSION_2;
    }

    internal static unsafe RgbDepth* InitRgbDepth(RgbDepth* _Result)
    {
        *(int*)_Result = 0;
        *(int*)((nint)_Result + 4) = 0;
        *(int*)((nint)_Result + 8) = 0;
        return _Result;
    }

    internal static LANROREX.ColorPatchSet GetColorPatchSetForCalibMode(LANROREX.CalibMode calibMode)
    {
        int patchSet;
        if((uint)(calibMode - 24) <= 2U)
        {
            patchSet = 13;
        }
        else
        {
            LANROREX.DBG.Assert(false, "Unsupported CalibMode");
            patchSet = 1;
        }
        return (LANROREX.ColorPatchSet)patchSet;
    }
}
