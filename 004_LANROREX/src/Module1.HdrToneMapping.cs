/*
 * Sends HDR tone-map configuration and game-blob XML to displays through an IApiMDP, and builds
 * HDR gamut-map LUTs and tone-mapping curves from node grids, tone-mapping LUTs and panel
 * polynomial (PCC) matrices. The send methods check their inputs, report progress through an
 * optional observer and return a DCCM.RESULT code instead of throwing. The three
 * Generate*GamutMapLUT methods follow the same pipeline: expand the nodes to RGB, linearize,
 * convert to XYZ, apply the tone-mapped luminance, convert back to RGB, optionally apply the panel
 * PCC and gamma, then normalize. The remaining helpers copy measurement buffers between unmanaged
 * and managed form, fill a payload struct, and wrap C runtime byte I/O.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LANROREX;

    internal partial class Module1
    {
        /// <summary>
        /// Loads the HDR config XML that matches the correction type derived from calibMode and
        /// dataOption, and sends it as an HDR info blob to the single given display only.
        /// </summary>
        internal static DCCM.RESULT SendHDRConfigToDisplay(IApiMDP apiMDP, uint displayId, IObserverOfCalibrationRun observer, string strFolder, CalibMode calibMode, UserPickDataAppendAndContstraintOption dataOption)
        {
            if (apiMDP == null)
            {
                DBG.Assert(false, "Null device ptr");
                return DCCM.RESULT.EMPTY_DATA_POINTER;
            }
            // The correction type picks which config file is read, so the same folder can hold one
            // file per correction.
            QDCMTYPES.Correction correction = Module1.GetCorrection(calibMode, dataOption);
            string configPath = LANROREX.PathBldr.HDRConfigFilePathFrom(strFolder, correction);
            // A null path means no config file exists for this correction type, which is reported
            // as an unsupported HDR mode rather than as a missing file.
            if (configPath == null)
            {
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("Invalid HDR correction type");
                }
                return DCCM.RESULT.UNSUPPORTED_HDR_CALIBRATION_MODE;
            }
            LANROREX.HDRMetadataConfig hdrMetadataConfig = new LANROREX.HDRMetadataConfig();
            // The tone map (17 rows of 2 values) and the three 17-entry sampling grids are sized
            // before the file is read into the object.
            hdrMetadataConfig.tone_map = new ushort[17, 2];
            hdrMetadataConfig.sampling_grid_r = new ushort[17];
            hdrMetadataConfig.sampling_grid_g = new ushort[17];
            hdrMetadataConfig.sampling_grid_b = new ushort[17];
            string xmlStr = hdrMetadataConfig.readHDRConfigFromFile(configPath);
            DCCM.RESULT result;
            if (xmlStr != null)
            {
                List<uint> displayIds = new List<uint>();
                displayIds.Add(displayId);
                // SUCCESS is returned once the blob is handed to SetHDRInfoBlob; nothing it
                // returns is checked here.
                apiMDP.SetHDRInfoBlob(displayIds, xmlStr);
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("Sending HDR Blob to target");
                }
                result = DCCM.RESULT.SUCCESS;
            }
            else
            {
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("Fail to read HDR_Config.xml");
                }
                result = DCCM.RESULT.FAILED_TO_OPEN_FILE;
            }
            return result;
        }

        /// <summary>
        /// Finds the game blob file in strFolder, reads it, and forwards the XML together with the
        /// enable flag stored in the config to SendGameBlob.
        /// </summary>
        internal static DCCM.RESULT SendGameBlobFromFolder(IApiMDP apiMDP, IObserverOfCalibrationRun observer, string strFolder)
        {
            if (apiMDP == null)
            {
                DBG.Assert(false, "Null device ptr");
                return DCCM.RESULT.EMPTY_DATA_POINTER;
            }
            string blobPath = PathFileBldr.GameBlobFile(strFolder);
            // A null path is reported as MISSING_FILE, unlike a file that exists but cannot be
            // read, which gives FAILED_TO_OPEN_FILE.
            if (blobPath == null)
            {
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("No Game Blob file found");
                }
                return DCCM.RESULT.MISSING_FILE;
            }
            LANROREX.GameBlobConfig gameBlobConfig = new LANROREX.GameBlobConfig();
            string xmlStr = gameBlobConfig.readFromFile(blobPath);
            DCCM.RESULT result;
            if (xmlStr != null)
            {
                // This call must come before is_GameBlob_enabled is read on the next line, because
                // the flag passed to SendGameBlob is taken from the object after the settings are
                // applied.
                gameBlobConfig.setEnableFlagsAccordingToSettings();
                result = Module1.SendGameBlob(apiMDP, observer, xmlStr, gameBlobConfig.is_GameBlob_enabled);
            }
            else
            {
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("Fail to read Game Blob xml");
                }
                result = DCCM.RESULT.FAILED_TO_OPEN_FILE;
            }
            return result;
        }

        /// <summary>
        /// Sends the XML to every display ID the device reports, not to a single display.
        /// </summary>
        internal static DCCM.RESULT SendGameBlob(IApiMDP apiMDP, IObserverOfCalibrationRun observer, string xmlStr, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (apiMDP != null && xmlStr != null)
            {
                List<uint> displayIds = apiMDP.GetDevice().GetDisplayIds();
                ((IAccessorOfGameBlob)apiMDP).SetGameBlob(displayIds, xmlStr, enable);
                if (observer != null)
                {
                    observer.CalibrationStatusOutput("Sending Game Blob to target");
                }
                return DCCM.RESULT.SUCCESS;
            }
            // Reached when apiMDP or xmlStr is null; both cases return the same code.
            DBG.Assert(false, "Null device ptr or Game Mode ptr");
            return DCCM.RESULT.EMPTY_DATA_POINTER;
        }

        /// <summary>
        /// Returns the pointer to the larger pointed-to value; on a tie it returns _Left.
        /// </summary>
        internal static unsafe uint* MaxRef(uint* _Left, uint* _Right)
        {
            uint* result;
            if (*_Left >= *_Right)
            {
                result = _Left;
            }
            else
            {
                result = _Right;
            }
            return result;
        }


        /// <summary>
        /// Copies sizeMeasurementData entries from the unmanaged buffer into managed objects, runs
        /// the measurement, then writes the results back into the same buffer, so the caller's
        /// buffer must hold at least that many entries.
        /// </summary>
        internal unsafe static DCCM.RESULT MeasurePattern(DCCM.CalibrationConfigContext calibConfig, IMeasuringProbe probe, IMDPsContextPipe contextPipe, int sizeMeasurementData, XYZ_Measurement* xyzMeasurementData, IObserverOfCalibrationRun observer)
        {
            ColorMeasurement_RGBXYZ[] measurements = new ColorMeasurement_RGBXYZ[sizeMeasurementData];
            for (int i = 0; i < measurements.Length; i++)
            {
                // Each slot gets a new object before FromXyzMeasurements fills it, so the copy
                // never writes into a null element.
                measurements[i] = new ColorMeasurement_RGBXYZ();
            }
            Module1.FromXyzMeasurements(xyzMeasurementData, measurements, (uint)sizeMeasurementData);
            DCCM.RESULT result = DCCM.Calibration.Function_MeasurePattern(calibConfig, probe, contextPipe, measurements, observer);
            // The results are copied back even when the measurement returns a failure code, so the
            // buffer always holds whatever state the measurement left.
            Module1.ToXyzMeasurements(measurements, xyzMeasurementData, (uint)sizeMeasurementData);
            return result;
        }

        /// <summary>
        /// Writes a 16-byte layout into a: the length as a 32-bit int at offset 0, the property as
        /// a 32-bit int at offset 4, and the 64-bit payload address at offset 8.
        /// </summary>
        internal unsafe static HdrPropertyPayload* InitHdrPropertyPayload(HdrPropertyPayload* a, HdrProperty propertyName, ulong payloadPtr, uint payloadLength)
        {
            *(int*)a = (int)payloadLength;
            *(int*)((byte*)a + 4) = (int)propertyName;
            *(long*)((byte*)a + 8) = (long)payloadPtr;
            return a;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool ReadFileByte(sbyte* _Byte, _iobuf* _File)
        {
            int value = Module1.fgetc(_File);
            bool result;
            if (value == -1)
            {
                result = false;
            }
            else
            {
                _Byte[0] = (sbyte)value;
                result = true;
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool WriteFileByte(sbyte _Byte, _iobuf* _File)
        {
            int success;
            if (Module1.fputc(_Byte, _File) == -1)
            {
                success = 0;
            }
            else
            {
                success = 1;
            }
            return (byte)success != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool UngetFileByte(sbyte* _Byte, _iobuf* _File)
        {
            int success;
            // The cast to byte keeps a negative sbyte such as -1 from sign-extending to EOF: -1
            // becomes 255, which ungetc accepts, while EOF itself would always be rejected.
            if (Module1.ungetc((byte)_Byte[0], _File) == -1)
            {
                success = 0;
            }
            else
            {
                success = 1;
            }
            return (byte)success != 0;
        }

        /// <summary>
        /// Builds a gamut-map LUT for HDR input in BT.2020 primaries, mapped into DCI-P3 output.
        /// </summary>
        internal static GamutMapLUTEntry[] GenerateHDRGamutMapLUT(double[] gamutMapNodes, double[,] normToneMappingLUT, double[,] panelPCC, [MarshalAs(UnmanagedType.U1)] bool isPGCembedded, [MarshalAs(UnmanagedType.U1)] bool isHwPCCenabled, UserPickCalibPanelGamma panelGamma, HDRSystemParams hdrParams)
        {
            // Expands the node values into a grid of RGB inputs on a 0 to 4096 scale; these same
            // inputs are paired with the outputs at the end.
            ColorData_RGB[] lutInput = ColorUtils.GenerateGamutMapLUTinputFromNodes(gamutMapNodes, 4096.0);
            ColorData_RGB[] linearRGB = ColorUtils.ApplyEOTFforHDR(lutInput, hdrParams);

            // With the SMPTE 2084 signal curve the EOTF result is divided by 10000, so that
            // luminance is on the 0 to 1 scale used by the BT.2020 matrix below.
            if (hdrParams.signalGamma == QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084)
            {
                for (int i = 0; i < linearRGB.Length; i++)
                {
                    linearRGB[i] = linearRGB[i] / 10000.0;
                }
            }

            // Multiplying the 3x3 matrix by the transposed N x 3 data gives a 3 x N result, and
            // transposing it back gives one XYZ row per LUT sample.
            double[,] xyzData = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(ColorUtils.GetConversionCoeffs(QDCMTYPES.Gamut.BT2020).RGBtoXYZ_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(linearRGB))));
            double[] toneMappedLum = ColorUtils.ComputeToneMappedLuminance(Module1.ToXyzArray(xyzData), normToneMappingLUT);
            // Chrominance is rescaled to match the tone-mapped luminance instead of the luminance
            // being replaced alone.
            ColorData_XYZ[] adjustedXYZ = ColorUtils.AdjustChrominanceForToneMappedLuminance(Module1.ToXyzArray(xyzData), toneMappedLum);
            ConversionCoeffsRGBXYZ conversionCoeffs = ColorUtils.GetConversionCoeffs(QDCMTYPES.Gamut.DCI_P3);
            // Converts to DCI-P3 RGB, and the CHOP strategy handles values that fall outside the
            // gamut or the range.
            ColorData_RGB[] targetRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.XYZtoRGB_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(adjustedXYZ))))), conversionCoeffs, ManagementStrategyForOOGOOR.CHOP);
            ColorData_RGB[] outputRGB;
            // With hardware PCC enabled, no panel polynomial is applied here, so the target RGB is
            // copied straight to the output.
            if (isHwPCCenabled)
            {
                // The first LUT entry is forced to zero output in both branches.
                targetRGB[0] = new ColorData_RGB(0.0, 0.0, 0.0);
                outputRGB = new ColorData_RGB[targetRGB.Length];
                for (int i = 0; i < targetRGB.Length; i++)
                {
                    outputRGB[i] = new ColorData_RGB(targetRGB[i]);
                }
            }
            else
            {
                // The polynomial expansion has one term per PCC column, and multiplying by the
                // transposed PCC gives one row of panel RGB per sample.
                ColorData_RGB[] panelRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.MultiplyMatrices(ColorUtils.GetPolynomialStructure(panelPCC.GetLength(1), Module1.ToArray2D(targetRGB)), NumericalUtils.TransposeMatrix(panelPCC))), conversionCoeffs, ManagementStrategyForOOGOOR.CHOP);
                panelRGB[0] = new ColorData_RGB(0.0, 0.0, 0.0);
                // Panel gamma is applied only when PGC is embedded and the gamma is one of these
                // three standard curves; otherwise the linear panel RGB is copied.
                if (isPGCembedded && (panelGamma == UserPickCalibPanelGamma.SDTV_REC601 || panelGamma == UserPickCalibPanelGamma.HDTV_REC709 || panelGamma == UserPickCalibPanelGamma.PC_INTERNET_SRGB))
                {
                    outputRGB = ColorUtils.ApplyGammaCorrection(panelRGB, Module1.ToUserPickGamma(panelGamma));
                }
                else
                {
                    outputRGB = new ColorData_RGB[panelRGB.Length];
                    for (int i = 0; i < panelRGB.Length; i++)
                    {
                        outputRGB[i] = new ColorData_RGB(panelRGB[i]);
                    }
                }
            }
            // Pairs each grid input with its output and scales the LUT back to the 4096 range.
            return ColorUtils.NormalizeGamutMapLUT(Module1.CreateGamutMapLUT(lutInput, outputRGB), 4096.0);
        }

        /// <summary>
        /// Same pipeline as the HDR version, except that the input is linearized with a 2.6 gamma
        /// and both the input and the output use DCI-P3 primaries.
        /// </summary>
        internal static GamutMapLUTEntry[] GenerateDCIP3GamutMapLUT(double[] gamutMapNodes, double[,] normToneMappingLUT, double[,] panelPCC, [MarshalAs(UnmanagedType.U1)] bool isPGCembedded, [MarshalAs(UnmanagedType.U1)] bool isHwPCCenabled, UserPickCalibPanelGamma panelGamma)
        {
            ColorData_RGB[] lutInput = ColorUtils.GenerateGamutMapLUTinputFromNodes(gamutMapNodes, 4096.0);
            ColorData_RGB[] linearRGB = ColorUtils.ApplyInverseGammaCorrection(lutInput, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6);
            ConversionCoeffsRGBXYZ conversionCoeffs = ColorUtils.GetConversionCoeffs(QDCMTYPES.Gamut.DCI_P3);
            double[,] xyzData = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.RGBtoXYZ_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(linearRGB))));
            double[] toneMappedLum = ColorUtils.ComputeToneMappedLuminance(Module1.ToXyzArray(xyzData), normToneMappingLUT);
            ColorData_XYZ[] adjustedXYZ = ColorUtils.AdjustChrominanceForToneMappedLuminance(Module1.ToXyzArray(xyzData), toneMappedLum);
            ColorData_RGB[] targetRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.XYZtoRGB_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(adjustedXYZ))))), conversionCoeffs, ManagementStrategyForOOGOOR.CHOP);
            ColorData_RGB[] outputRGB;
            if (isHwPCCenabled)
            {
                targetRGB[0] = new ColorData_RGB(0.0, 0.0, 0.0);
                outputRGB = new ColorData_RGB[targetRGB.Length];
                for (int i = 0; i < targetRGB.Length; i++)
                {
                    outputRGB[i] = new ColorData_RGB(targetRGB[i]);
                }
            }
            else
            {
                ColorData_RGB[] panelRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.MultiplyMatrices(ColorUtils.GetPolynomialStructure(panelPCC.GetLength(1), Module1.ToArray2D(targetRGB)), NumericalUtils.TransposeMatrix(panelPCC))), conversionCoeffs, ManagementStrategyForOOGOOR.CHOP);
                panelRGB[0] = new ColorData_RGB(0.0, 0.0, 0.0);
                if (isPGCembedded && (panelGamma == UserPickCalibPanelGamma.SDTV_REC601 || panelGamma == UserPickCalibPanelGamma.HDTV_REC709 || panelGamma == UserPickCalibPanelGamma.PC_INTERNET_SRGB))
                {
                    outputRGB = ColorUtils.ApplyGammaCorrection(panelRGB, Module1.ToUserPickGamma(panelGamma));
                }
                else
                {
                    outputRGB = new ColorData_RGB[panelRGB.Length];
                    for (int i = 0; i < panelRGB.Length; i++)
                    {
                        outputRGB[i] = new ColorData_RGB(panelRGB[i]);
                    }
                }
            }
            return ColorUtils.NormalizeGamutMapLUT(Module1.CreateGamutMapLUT(lutInput, outputRGB), 4096.0);
        }

        /// <summary>
        /// Builds a Display P3 LUT; there is no hardware-PCC branch, so panelPCC is always applied.
        /// </summary>
        internal static GamutMapLUTEntry[] GenerateDisplayP3GamutMapLUT(double[] gamutMapNodes, double[,] normToneMappingLUT, double[,] panelPCC, [MarshalAs(UnmanagedType.U1)] bool isPGCembedded, UserPickCalibPanelGamma panelGamma)
        {
            ColorData_RGB[] baseRGBarr = ColorUtils.GenerateGamutMapLUTinputFromNodes(gamutMapNodes, 4096.0);
            // The input is linearized with the inverse SMPTE 2084 curve here, whereas the HDR
            // version uses ApplyEOTFforHDR and a divide by 10000.
            ColorData_RGB[] linearRGB = ColorUtils.ApplyInverseGammaCorrection(baseRGBarr, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084);
            // This fixed 3x3 matrix is applied to the linear RGB before the Display P3
            // coefficients are used.
            double[,] gamutConversion = new double[3, 3];
            gamutConversion[0, 0] = 1.343578659584;
            gamutConversion[0, 1] = -0.282180244794;
            gamutConversion[0, 2] = -0.061397826882;
            gamutConversion[1, 0] = -0.06529845862;
            gamutConversion[1, 1] = 1.075787535967;
            gamutConversion[1, 2] = -0.010489829537;
            gamutConversion[2, 0] = 0.002822012068;
            gamutConversion[2, 1] = -0.019597890069;
            gamutConversion[2, 2] = 1.016777188107;
            ConversionCoeffsRGBXYZ conversionCoeffs = ColorUtils.GetConversionCoeffs(QDCMTYPES.Gamut.DISPLAY_P3);
            ColorData_RGB[] convertedRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(gamutConversion, NumericalUtils.TransposeMatrix(Module1.ToArray2D(linearRGB))))), conversionCoeffs, ManagementStrategyForOOGOOR.CHOP);
            double[,] xyzData = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.RGBtoXYZ_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(convertedRGB))));
            double[] toneMappedLum = ColorUtils.ComputeToneMappedLuminance(Module1.ToXyzArray(xyzData), normToneMappingLUT);
            ColorData_XYZ[] adjustedXYZ = ColorUtils.AdjustChrominanceForToneMappedLuminance(Module1.ToXyzArray(xyzData), toneMappedLum);
            double[,] inputCArrayRGB = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.XYZtoRGB_3x3, NumericalUtils.TransposeMatrix(Module1.ToArray2D(adjustedXYZ))));
            // Unlike the other two generators, the PCC output is limited with OOG_CHOP_OOR_CLIP
            // instead of CHOP.
            ColorData_RGB[] panelRGB = ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.MultiplyMatrices(ColorUtils.GetPolynomialStructure(panelPCC.GetLength(1), inputCArrayRGB), NumericalUtils.TransposeMatrix(panelPCC))), conversionCoeffs, ManagementStrategyForOOGOOR.OOG_CHOP_OOR_CLIP);
            panelRGB[0] = new ColorData_RGB(0.0, 0.0, 0.0);
            ColorData_RGB[] outputRGB;
            if (isPGCembedded && (panelGamma == UserPickCalibPanelGamma.SDTV_REC601 || panelGamma == UserPickCalibPanelGamma.HDTV_REC709 || panelGamma == UserPickCalibPanelGamma.PC_INTERNET_SRGB))
            {
                outputRGB = ColorUtils.ApplyGammaCorrection(panelRGB, Module1.ToUserPickGamma(panelGamma));
            }
            else
            {
                outputRGB = new ColorData_RGB[panelRGB.Length];
                for (int i = 0; i < panelRGB.Length; i++)
                {
                    outputRGB[i] = new ColorData_RGB(panelRGB[i]);
                }
            }
            return ColorUtils.NormalizeGamutMapLUT(Module1.CreateGamutMapLUT(baseRGBarr, outputRGB), 4096.0);
        }

        /// <summary>
        /// Maps coded values through a tone-compression curve from the mastering display's
        /// luminance range into the target display's range, working in normalized SMPTE 2084 coded
        /// space.
        /// </summary>
        internal static double[] ComputeToneCompressionCurve(double[] codedInput, double masteringDisplayMaxY, double masteringDisplayMinY, double targetDisplayMaxY, double targetDisplayMinY)
        {
            int count = codedInput.Length;
            double masteringMinNorm = masteringDisplayMinY / 10000.0;
            // range is the coded width of the mastering range; the mastering maximum must exceed
            // its minimum, otherwise every division by range below fails.
            double range = ColorUtils.ApplyGammaCorrection(masteringDisplayMaxY / 10000.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) - ColorUtils.ApplyGammaCorrection(masteringMinNorm, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084);
            // minLum and maxLum are the target display limits on the same normalized scale, where
            // 0 is the mastering minimum and 1 is the mastering maximum.
            double minLum = (ColorUtils.ApplyGammaCorrection(targetDisplayMinY / 10000.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) - ColorUtils.ApplyGammaCorrection(masteringMinNorm, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084)) / range;
            double maxLum = (ColorUtils.ApplyGammaCorrection(targetDisplayMaxY / 10000.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) - ColorUtils.ApplyGammaCorrection(masteringMinNorm, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084)) / range;
            // The knee starts at 1.5*maxLum-0.5; for example maxLum 0.8 gives a knee of 0.7, and
            // maxLum 1 gives a knee of 1, which turns compression off.
            double kneeStart = maxLum * 1.5 - 0.5;
            double[] normalized = new double[count];
            double[] compressed = new double[count];
            double[] lifted = new double[count];
            double[] output = new double[count];
            for (int i = 0; i < count; i++)
            {
                // Each input is normalized against the mastering range and then clamped to 0..1.
                normalized[i] = (codedInput[i] - ColorUtils.ApplyGammaCorrection(masteringMinNorm, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084)) / range;
                if (normalized[i] > 1.0)
                {
                    normalized[i] = 1.0;
                }
                if (normalized[i] < 0.0)
                {
                    normalized[i] = 0.0;
                }
                // Values below the knee pass through unchanged, and so does everything when the
                // knee is at or above 1.
                if (normalized[i] < kneeStart || kneeStart >= 1.0)
                {
                    compressed[i] = normalized[i];
                }
                else if (normalized[i] >= kneeStart && normalized[i] <= 1.0)
                {
                    double span = 1.0 - kneeStart;
                    // t runs from 0 at the knee to 1 at the top, and the spline bends the segment
                    // from the knee toward maxLum with an end slope of zero.
                    double t = (normalized[i] - kneeStart) / span;
                    compressed[i] = NumericalUtils.ComputeCubicHermiteSpline(t, kneeStart, maxLum, span, 0.0);
                }
                double value = compressed[i];
                // Lifts the black level: at value 0 the result is minLum, and at value 1 the
                // (1-v)^4 term vanishes and the result stays 1.
                lifted[i] = Math.Pow(1.0 - value, 4.0) * minLum + value;
                // Turns the normalized value back into the coded range and then decodes it with
                // the inverse SMPTE 2084 curve.
                output[i] = ColorUtils.ApplyInverseGammaCorrection(ColorUtils.ApplyGammaCorrection(masteringMinNorm, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) + lifted[i] * range, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084);
            }
            return output;
        }

        /// <summary>
        /// Derives a tone-mapping LUT from the gamut-map outputs at the gray nodes, converting them
        /// back to panel luminance; returns null when the virtual PCC file cannot be read.
        /// </summary>
        internal static double[,] DeriveToneMappingLUTFromGamutMap(DCCM.CalibrationConfigContext calibrationConfig, double[,] origToneMappingLUT, ColorData_RGB[] outputRGBforGrayNodesInGMLUT, double[] inputNodesForGamutMapLUT, double targetDisplayMaxLuminance, double targetDisplayMinLuminance, DCCM.HDRCalibrationSwVer hdrCalibSwVer)
        {
            bool flag = true;
            int num = outputRGBforGrayNodesInGMLUT.Length;
            // The gray outputs are scaled by 1/4095 to the 0..1 range.
            double[,] matrix = NumericalUtils.ScaleMatrix(Module1.ToArray2D(outputRGBforGrayNodesInGMLUT), 1.0 / 4095.0);
            // When PGC is embedded in the 3D LUT, the panel gamma is removed element by element
            // before the colorimetric conversion.
            if (calibrationConfig.embedPGCinHDR3DLUT == flag)
            {
                for (int i = 0; i < num; i++)
                {
                    for (int j = 0; j < bij; j++)
                    {
                        matrix[i, j] = ColorUtils.ApplyInverseGammaCorrection(matrix[i, j], Module1.ToUserPickGamma(calibrationConfig.eCalibPanelGamma));
                    }
                }
            }
            ConversionCoeffsRGBXYZ conversionCoeffs = ColorUtils.GetConversionCoeffs(QDCMTYPES.Gamut.DCI_P3);
            double[,] panelRGB;
            if (calibrationConfig.useHwPCCforGM == flag)
            {
                panelRGB = new double[num, bij];
                for (int k = 0; k < num; k++)
                {
                    for (int l = 0; l < bij; l++)
                    {
                        panelRGB[k, l] = matrix[k, l];
                    }
                }
            }
            else
            {
                QDCMTYPES.Correction correction = Module1.GetCorrection(calibrationConfig.eCalibMode, calibrationConfig.dataAppendAndConstraintOption);
                // The polynomial order of the virtual PCC file depends on hdrCalibSwVer, so each
                // version reads a different file.
                double[,] pcc = Module1.ReadPCCMatrixFromFile(LANROREX.PathBldr.VirtualPCCFilePathFrom(calibrationConfig.strDisplayFolder, correction, DCCM.ConfigurationHelper.GetDefaultPolynomialOrderForVirtualPCC(hdrCalibSwVer)));
                if (pcc == null)
                {
                    return null;
                }
                panelRGB = Module1.ToArray2D(ColorUtils.ManageOOGOORdata(Module1.ToRgbArray(NumericalUtils.MultiplyMatrices(ColorUtils.GetPolynomialStructure(pcc.GetLength(1), matrix), NumericalUtils.TransposeMatrix(pcc))), conversionCoeffs, ManagementStrategyForOOGOOR.OOG_CHOP_OOR_CLIP));
            }
            // Y (column 1) of each DCI-P3 XYZ row is the relative luminance of that gray node.
            double[,] xyzData = NumericalUtils.TransposeMatrix(NumericalUtils.MultiplyMatrices(conversionCoeffs.RGBtoXYZ_3x3, NumericalUtils.TransposeMatrix(panelRGB)));
            double[,] grayEntries = new double[num, 2];
            for (int n = 0; n < num; n++)
            {
                grayEntries[n, 0] = inputNodesForGamutMapLUT[n];
                // Scaling relative Y by the target maximum gives absolute luminance per node.
                grayEntries[n, 1] = xyzData[n, 1] * targetDisplayMaxLuminance;
            }
            // The last gray node is pinned to exactly the target maximum so the curve ends at
            // peak.
            grayEntries[num - 1, 1] = targetDisplayMaxLuminance;
            double[,] result;
            // VERSION_1 keeps the rows of the original LUT and resamples only its outputs; other
            // versions build a new LUT with one row per gray node.
            if (hdrCalibSwVer == DCCM.HDRCalibrationSwVer.VERSION_1)
            {
                result = Module1.ResampleToneMappingLUT(origToneMappingLUT, grayEntries);
            }
            else
            {
                result = new double[num, 2];
                if (0 < num)
                {
                    double luminanceRange = targetDisplayMaxLuminance - targetDisplayMinLuminance;
                    for (int n = 0; n < num; n++)
                    {
                        // x is the node decoded with a 2.6 gamma and mapped into [min, max]; y is
                        // rescaled the same way, so with a maximum of 1000 and a minimum of 0.05,
                        // Y=500 gives 500/1000*999.95+0.05 = 500.025.
                        result[n, 0] = ColorUtils.ApplyInverseGammaCorrection(grayEntries[n, 0] / 4095.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P6) * luminanceRange + targetDisplayMinLuminance;
                        result[n, 1] = grayEntries[n, 1] / targetDisplayMaxLuminance * luminanceRange + targetDisplayMinLuminance;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// For each gamut-map node, looks up the tone-mapped luminance by interpolating in log-log
        /// space in toneMappingLUT, whose column 0 must be ascending.
        /// </summary>
        internal static double[] InterpolateToneMappedLuminance(double[] gamutMapNodes, double[,] toneMappingLUT)
        {
            // The epsilon keeps Log10 finite for zero values, giving about -15.65 instead of
            // negative infinity; for ordinary luminances it changes nothing.
            const double epsilon = 2.220446049250313E-16;
            int num = gamutMapNodes.Length;
            double[] nodeLuminance = new double[num];
            for (int i = 0; i < gamutMapNodes.Length; i++)
            {
                // Multiplying by 0.000244140625 (1/4096) normalizes the node, and decoding with
                // SMPTE 2084 and multiplying by 10000 gives its luminance.
                nodeLuminance[i] = ColorUtils.ApplyInverseGammaCorrection(gamutMapNodes[i] * 0.000244140625, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) * 10000.0;
            }
            double[] result = new double[gamutMapNodes.Length];
            for (int i = 0; i < gamutMapNodes.Length; i++)
            {
                for (int j = 0; j < toneMappingLUT.GetLength(0); j++)
                {
                    // The first row whose input reaches the node's luminance bounds the node from
                    // above.
                    if (nodeLuminance[i] <= toneMappingLUT[j, 0])
                    {
                        double logY;
                        if (j == 0)
                        {
                            // A node at or below the first row takes the first row's output.
                            logY = Math.Log10(toneMappingLUT[0, 1] + epsilon);
                        }
                        else
                        {
                            int prev = j - 1;
                            // For example, a node at 150 between rows (100, 80) and (200, 150)
                            // interpolates log10 values to about 2.063, which gives roughly 115.6.
                            logY = NumericalUtils.GetLinearlyInterpolatedYcoordinate(new CartesianPoint2D(Math.Log10(toneMappingLUT[prev, 0] + epsilon), Math.Log10(toneMappingLUT[prev, 1] + epsilon)), new CartesianPoint2D(Math.Log10(toneMappingLUT[j, 0] + epsilon), Math.Log10(toneMappingLUT[j, 1] + epsilon)), Math.Log10(nodeLuminance[i] + epsilon));
                        }
                        result[i] = Math.Pow(10.0, logY);
                        break;
                    }
                    // A node above every row takes the last row's output; with an empty LUT the
                    // result stays 0.
                    if (j == toneMappingLUT.GetLength(0) - 1)
                    {
                        result[i] = toneMappingLUT[j, 1];
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps every input of curTMLUT and replaces its outputs with values read from the gray
        /// entries, matched by luminance; the gray entries must be in ascending luminance.
        /// </summary>
        internal static double[,] ResampleToneMappingLUT(double[,] curTMLUT, double[,] gamutMapLUTgrayEntries)
        {
            const double epsilon = 2.220446049250313E-16;
            int grayCount = gamutMapLUTgrayEntries.GetLength(0);
            double[] grayLuminance = new double[grayCount];
            for (int i = 0; i < grayCount; i++)
            {
                // Converts each gray node from its 0..4096 code to luminance, the same way
                // InterpolateToneMappedLuminance converts its nodes.
                grayLuminance[i] = ColorUtils.ApplyInverseGammaCorrection(gamutMapLUTgrayEntries[i, 0] * 0.000244140625, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_SMPTE_2084) * 10000.0;
            }
            int lutRows = curTMLUT.GetLength(0);
            double[,] result = new double[lutRows, 2];
            // Row 0 is copied unchanged, so the lowest point of the existing curve is kept.
            result[0, 0] = curTMLUT[0, 0];
            result[0, 1] = curTMLUT[0, 1];
            for (int j = 1; j < lutRows; j++)
            {
                result[j, 0] = curTMLUT[j, 0];
                for (int k = 0; k < grayCount; k++)
                {
                    // An exact luminance match takes the gray output directly, with no
                    // interpolation.
                    if (grayLuminance[k] == curTMLUT[j, 0])
                    {
                        result[j, 1] = gamutMapLUTgrayEntries[k, 1];
                        break;
                    }
                    if (grayLuminance[k] > curTMLUT[j, 0])
                    {
                        int prev = k - 1;
                        // Otherwise the output is interpolated in log-log space between the two
                        // gray entries around this row's input.
                        double logY = NumericalUtils.GetLinearlyInterpolatedYcoordinate(new CartesianPoint2D(Math.Log10(grayLuminance[prev] + epsilon), Math.Log10(gamutMapLUTgrayEntries[prev, 1] + epsilon)), new CartesianPoint2D(Math.Log10(grayLuminance[k] + epsilon), Math.Log10(gamutMapLUTgrayEntries[k, 1] + epsilon)), Math.Log10(curTMLUT[j, 0] + epsilon));
                        result[j, 1] = Math.Pow(10.0, logY);
                        break;
                    }
                    // Rows above the brightest gray entry take its output, so the curve stays flat
                    // past the last node.
                    if (k == grayCount - 1)
                    {
                        result[j, 1] = gamutMapLUTgrayEntries[k, 1];
                        break;
                    }
                }
            }
            return result;
        }
    }
