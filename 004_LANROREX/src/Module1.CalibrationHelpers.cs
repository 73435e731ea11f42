internal partial class Module1 {
    /// <summary>
    /// Each row is a pair that HasSameSwInterfaceAsAnyMdp5 turns into an MdpVersion of
    /// Generation.MDP5, with column 0 as its second constructor argument and column 1 as its third;
    /// a match here makes GetLutBitDepth return 8.
    /// </summary>
    private static readonly uint[,] Mdp5VersionsWith8BitLut = {
        { 1u, 7u }, { 1u, 14u }, { 1u, 15u }, { 1u, 16u }, { 3u, 0u }, { 3u, 2u }, { 3u, 3u }
    };
    /// <summary>
    /// Same row layout as the 8-bit table; a match here makes GetLutBitDepth return 11, but only
    /// after the 8-bit table has found no match.
    /// </summary>
    private static readonly uint[,] Mdp5VersionsWith11BitLut = {
        { 4u, 0u }, { 4u, 1u }, { 5u, 0u }, { 5u, 2u }, { 5u, 3u }, { 5u, 4u }, { 6u, 0u }, { 6u, 1u }, { 6u, 2u }, { 6u, 3u }, { 6u, 4u }, { 6u, 5u }, { 7u, 0u },
        { 1u, 0u }, { 1u, 1u }, { 1u, 2u }, { 1u, 3u }, { 1u, 5u }, { 1u, 6u }, { 1u, 8u }, { 1u, 9u }, { 1u, 10u }, { 1u, 11u }, { 1u, 12u }
    };

    /// <summary>
    /// Wraps the single display id in a list because the uploader takes a list, then uploads a
    /// default-constructed QSEED3Config for it. The cast throws InvalidCastException if apiMdp does
    /// not implement IUploaderOfGlobalQSEED3.
    /// </summary>
    internal static void ResetGlobalQSEED3(LANROREX.IApiMDP apiMdp, uint displayId) {
        System.Collections.Generic.List<uint> displayIds = new System.Collections.Generic.List<uint>();
        displayIds.Add(displayId);
        ((LANROREX.IUploaderOfGlobalQSEED3)apiMdp).UploadGlobalQSEED3(displayIds, new QDCMTYPES.QSEED3Config());
    }
    /// <summary>
    /// Same reset as ResetGlobalQSEED3, but through the hw_ver_1p1p0 uploader interface, which
    /// takes an extra argument that is passed as 0.
    /// </summary>
    internal static void ResetGlobalQSEED3_hw_ver_1p1p0(LANROREX.IApiMDP apiMdp, uint displayId) {
        System.Collections.Generic.List<uint> displayIds = new System.Collections.Generic.List<uint>();
        displayIds.Add(displayId);
        ((LANROREX.IUploaderOfGlobalQSEED3_hw_ver_1p1p0)apiMdp).UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, new QDCMTYPES.QSEED3Config(), 0u);
    }
    /// <summary>
    /// Exactly one of the two tables is expected: either 4913 fine entries with no coarse entries,
    /// or 2197 coarse entries with no fine entries. A null array counts as zero entries.
    /// </summary>
    internal static void UploadGlobalGamutMap(LANROREX.IApiMDP apiMdp, System.Collections.Generic.List<uint> displayIds, QDCMTYPES.GAMUTMAPEntry[] gmEntries, QDCMTYPES.GAMUTMAPEntry[] gmEntriesCoarse) {
        int fineCount;
        if (gmEntries != null) {
            fineCount = gmEntries.Length;
        } else {
            fineCount = 0;
        }
        int coarseCount;
        if (gmEntriesCoarse != null) {
            coarseCount = gmEntriesCoarse.Length;
        } else {
            coarseCount = 0;
        }
        // For example, fine = 4913 and coarse = null passes; fine = null and coarse = 2197 passes;
        // both supplied, or any other length, fails the assert.
        bool validSizes = (fineCount == 4913 && coarseCount == 0) || (fineCount == 0 && coarseCount == 2197);
        LANROREX.DBG.Assert(validSizes);
        // With a full fine table, the coarse table is derived from it so the uploader always
        // receives both. In the coarse-only case, gmEntries stays as given (null or empty) and
        // coarse goes through unchanged.
        if (fineCount == 4913) {
            LANROREX.DBG.Assert(gmEntriesCoarse == null);
            gmEntriesCoarse = new LANROREX.GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(gmEntries);
        }
        ((LANROREX.IUploaderOfGlobalGAMUTMAP)apiMdp).UploadGlobalGAMUTMAP(displayIds, gmEntries, gmEntriesCoarse);
    }
    /// <summary>
    /// Brings the white point LUT file in displayFolder into line with the chosen correction. For
    /// most corrections the file is removed; correction 9 replaces it with the OLED white point
    /// LUT.
    /// </summary>
    internal static void SynchronizeWarmCoolLUT(string displayFolder, QDCMTYPES.Correction correction) {
        switch (correction) {
        // Every correction listed down to the return deletes the white point LUT. File.Delete does
        // not treat an already missing file as an error.
        case (QDCMTYPES.Correction)0:
        case (QDCMTYPES.Correction)2:
        case (QDCMTYPES.Correction)5:
        case (QDCMTYPES.Correction)6:
        case (QDCMTYPES.Correction)7:
        case (QDCMTYPES.Correction)8:
        case (QDCMTYPES.Correction)10:
        case (QDCMTYPES.Correction)11:
        case (QDCMTYPES.Correction)12:
        case (QDCMTYPES.Correction)13:
        case (QDCMTYPES.Correction)14:
        case (QDCMTYPES.Correction)15:
        case (QDCMTYPES.Correction)16:
        case (QDCMTYPES.Correction)17:
        case (QDCMTYPES.Correction)18:
        case (QDCMTYPES.Correction)19:
        case (QDCMTYPES.Correction)20:
        case (QDCMTYPES.Correction)21:
        case (QDCMTYPES.Correction)22:
        case (QDCMTYPES.Correction)23:
        case (QDCMTYPES.Correction)28:
        case (QDCMTYPES.Correction)29:
        case (QDCMTYPES.Correction)30:
        case (QDCMTYPES.Correction)31:
        case (QDCMTYPES.Correction)32:
        case (QDCMTYPES.Correction)33:
        case (QDCMTYPES.Correction)34:
        case (QDCMTYPES.Correction)35:
        case (QDCMTYPES.Correction)36:
        case (QDCMTYPES.Correction)37:
            System.IO.File.Delete(LANROREX.PathFileBldr.WhitePointLut(displayFolder));
            return;
        case (QDCMTYPES.Correction)1:
            break;
        case (QDCMTYPES.Correction)3:
            break;
        case (QDCMTYPES.Correction)4:
            break;
        case (QDCMTYPES.Correction)9:
            // Reads the OLED LUT text and, if it was obtained, writes it over the regular white
            // point LUT path. When the read yields null, the existing target file is left as it
            // is.
            string oledLut = LANROREX.Utils.GetTextFromFile(LANROREX.PathFileBldr.WhitePointLut_OLED(displayFolder), false);
            if (oledLut != null) {
                SaveTextFile(oledLut, LANROREX.PathFileBldr.WhitePointLut(displayFolder), true);
            }
            return;
        case (QDCMTYPES.Correction)24:
            break;
        case (QDCMTYPES.Correction)25:
            break;
        case (QDCMTYPES.Correction)26:
            break;
        case (QDCMTYPES.Correction)27:
            break;
        }
        LANROREX.DBG.Assert(false, "CorrectionEngager.cpp : SynchronizeWarmCoolLUT(...) : Missing code");
    }
    /// <summary>
    /// Writes fixed defaults at raw byte offsets, so it relies on Probe_Output's memory layout:
    /// byte 0 and byte 1 set to 0, an int at offset 4 set to 1, and three doubles at offsets 8, 16
    /// and 24 zeroed. Bytes 2–3 are not touched. The same pointer is returned so a call can be used
    /// inline.
    /// </summary>
    internal static unsafe QDCMTYPES.Probe_Output* InitProbeOutput(QDCMTYPES.Probe_Output* probeOutput) {
        byte* bytes = (byte*)probeOutput;
        *(sbyte*)bytes = 0;
        *(sbyte*)(bytes + 1) = 0;
        *(int*)(bytes + 4) = 1;
        *(double*)(bytes + 8) = 0d;
        *(double*)(bytes + 16) = 0d;
        *(double*)(bytes + 24) = 0d;
        return probeOutput;
    }
    /// <summary>
    /// Same layout as the other overload, but byte 1 is set to 1 and the three doubles are filled
    /// from r, g and b through a fixed 3×3 linear map.
    /// </summary>
    internal unsafe static QDCMTYPES.Probe_Output* InitProbeOutput(QDCMTYPES.Probe_Output* a, ushort r, ushort g, ushort b)
    {
        *(sbyte*)a = 0;
        *(int*)((byte*)a + 4) = 1;
        *(sbyte*)((byte*)a + 1) = 1;
        // The inputs are not scaled. For r = g = b = 1 the three results are 0.9504701, 1.0000001
        // and 1.08883; for r = g = b = 255 each of these is multiplied by 255.
        double green = g;
        double red = r;
        double blue = b;
        *(double*)((byte*)a + 8) = green * 0.185554 + red * 0.5767309 + blue * 0.1881852;
        *(double*)((byte*)a + 16) = green * 0.6273491 + red * 0.2973769 + blue * 0.0752741;
        *(double*)((byte*)a + 24) = red * 0.0270343 + green * 0.0706872 + blue * 0.9911085;
        return a;
    }
    /// <summary>
    /// Sets an int at offset 0 to -1, an int at offset 4 to 3 and an int at offset 12 to 100. Bytes
    /// 8–11 and anything after offset 16 keep whatever values they already had, so callers relying
    /// on those fields must set them.
    /// </summary>
    internal static unsafe Tone_Info* InitToneInfo(Tone_Info* toneInfo) {
        byte* bytes = (byte*)toneInfo;
        *(int*)bytes = -1;
        *(int*)(bytes + 4) = 3;
        *(int*)(bytes + 12) = 100;
        return toneInfo;
    }
    /// <summary>
    /// Returns the LUT bit depth for an MDP version by matching it against the two MDP5 tables
    /// through HasSameSwInterfaceAs, so a match need not be an exact version match.
    /// </summary>
    internal static ushort GetLutBitDepth(LANROREX.MdpVersion mdpVersion) {
        if (HasSameSwInterfaceAsAnyMdp5(mdpVersion, Mdp5VersionsWith8BitLut)) {
            return 8;
        }
        // The 8-bit table is checked first, so a version that matches rows in both tables gets 8.
        if (HasSameSwInterfaceAsAnyMdp5(mdpVersion, Mdp5VersionsWith11BitLut)) {
            return 11;
        }
        // For a version in neither table, 0 is returned after the assert, and callers must not
        // treat it as a usable depth.
        LANROREX.DBG.Assert(false, "Unsupported MDP version or missing code");
        return 0;
    }
    /// <summary>
    /// Scans the rows in order and stops at the first match. A table with no rows yields false.
    /// </summary>
    private static bool HasSameSwInterfaceAsAnyMdp5(LANROREX.MdpVersion mdpVersion, uint[,] versions) {
        for (int i = 0; i < versions.GetLength(0); i++) {
            if (mdpVersion.HasSameSwInterfaceAs(new LANROREX.MdpVersion(LANROREX.Generation.MDP5, versions[i, 0], versions[i, 1]))) {
                return true;
            }
        }
        return false;
    }
    internal static double powl(double _X, double _Y) {
        return System.Math.Pow(_X, _Y);
    }
    internal static double pow(double _Xx, double _Yx) {
        return System.Math.Pow(_Xx, _Yx);
    }
    /// <summary>
    /// Maps each calibration mode to its display text.
    /// </summary>
    internal static string CalibModeToString(LANROREX.CalibMode calibMode) {
        switch (calibMode) {
        case LANROREX.CalibMode.UNDEFINED:
            return "Undefined";
        case LANROREX.CalibMode.TONE_RESPONSE:
            return "Tone Response";
        case LANROREX.CalibMode.TONE_RESPONSE_LUT:
            return "Tone Response with LUT Generation";
        case LANROREX.CalibMode.TONE_RESPONSE_LUT_VERIFICATION:
            return "Tone Response with LUT Verification";
        // The placeholder value, and any value with no case here, falls through to the assert and
        // returns the generic fallback text.
        case LANROREX.CalibMode.TEMPORARY_PLACEHOLDER_UNTIL_CASTING_OF_THIS_ENUM_IS_REMOVED:
            break;
        case LANROREX.CalibMode.CCM_VERIFICATION:
            return "CCM Generation with Verification";
        case LANROREX.CalibMode.GRAYSCALE_RGB_LEVEL_TRACKING:
            return "Color Error Estimation";
        case LANROREX.CalibMode.BACKLIGHT_BRIGHTNESS_MODULATION:
            return "Backlight Brightness Modulation";
        case LANROREX.CalibMode.CROSSTALK:
            return "RG RB GB Crosstalk";
        case LANROREX.CalibMode.CROSSTALK_GAMMA_2_2:
            return "RG RB GB Crosstalk Gamma 2.2";
        case LANROREX.CalibMode.LUT_CCM_COMBO:
            return "Gamma LUTs and CCM Generation";
        case LANROREX.CalibMode.WHITE_POINT:
            return "White Point Calibration";
        case LANROREX.CalibMode.GRAYSCALE_TRACKING_VERIFICATION:
            return "Grayscale Tracking Verification";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_OLED:
            return "GamutMap-sRGB Mode 3 OLED";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_1:
            return "GamutMap-sRGB Mode 1";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_2:
            return "GamutMap-sRGB Mode 2";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_3_LCD:
            return "GamutMap-sRGB Mode 3 LCD";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION:
            return "Gamut Mapping Error Estimation";
        case LANROREX.CalibMode.BACKLIGHT_BRIGHTNESS_MODULATION_WHITE:
            return "Panel Brightness Level Modulation White";
        case LANROREX.CalibMode.WHITE_POINT_OLED:
            return "White Point Calibration OLED";
        case LANROREX.CalibMode.WHITE_POINT_OLED_VERIFICATION:
            return "White Point Verification OLED";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_4:
            return "GamutMap-sRGB Mode 4";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB_MODE_5:
            return "GamutMap-sRGB Mode 5";
        case LANROREX.CalibMode.PANEL_GAMMA_CORRECTION_GRAY_TRACKING_WHITEPOINT_CORRECTION:
            return "Panel GC GT WPC";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB:
            return "GamutMap-sRGB";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_P3:
            return "GamutMap-P3";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_P3_sRGB:
            return "GamutMap-P3-sRGB";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_NTSC:
            return "GamutMap-NTSC";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1:
            return "GamutMap-HDR Mode 1";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2:
            return "GamutMap-HDR Mode 2";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3:
            return "GamutMap-HDR Mode 3";
        case LANROREX.CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY:
            return "GamutMap-Custom";
        case LANROREX.CalibMode.NATIVE_COLOR_ERROR_ANALYSIS:
            return "Gamut Map Validation(sRGB)";
        }
        LANROREX.DBG.Assert(false, "Missing code for this CalibMode");
        return "User string needs to be assigned to this CalibMode";
    }
    /// <summary>
    /// Builds one string from the settings that affect calibration. A setting that is not in use is
    /// replaced by a fixed neutral value, so changing it does not change the signature.
    /// </summary>
    internal static string GetSettingsSignature(LANROREX.Settings settings) {
        LANROREX.ColorData_xy targetWhitePoint;
        // With the native white point, x and y become 0 and appear as "0.0000". Otherwise each is
        // rounded to 4 places, midpoint away from zero, before formatting; for example, 0.312749
        // becomes "0.3127".
        if (settings.useNativeWP) {
            targetWhitePoint = new LANROREX.ColorData_xy(0d, 0d);
        } else {
            targetWhitePoint = new LANROREX.ColorData_xy(System.Math.Round(settings.target_WP.x, 4, System.MidpointRounding.AwayFromZero), System.Math.Round(settings.target_WP.y, 4, System.MidpointRounding.AwayFromZero));
        }
        // These defaults (0, mode 0, patch set 3) stand in whenever the panel gamma is not CUSTOM.
        // The custom gamma is rounded to 2 places, so 2.345 and 2.35 can produce the same text.
        double customGamma = 0d;
        ushort customGammaMode = 0;
        LANROREX.CustomGammaPatchSet customGammaPatchSet = (LANROREX.CustomGammaPatchSet)3;
        if (settings.panel_gamma == LANROREX.GammaType.CUSTOM) {
            customGamma = System.Math.Round(settings.custom_panel_gamma, 2, System.MidpointRounding.AwayFromZero);
            customGammaMode = settings.custom_gamma_mode;
            customGammaPatchSet = settings.custom_gamma_patchset;
        }
        // With the native gamut, all four weights are fixed at 1 regardless of the stored
        // weighting factors.
        ushort redWeight = 1;
        ushort greenWeight = 1;
        ushort blueWeight = 1;
        ushort whiteWeight = 1;
        if (!settings.useNativeGamut) {
            redWeight = settings.red_weighting_factor;
            greenWeight = settings.green_weighting_factor;
            blueWeight = settings.blue_weighting_factor;
            whiteWeight = settings.white_weighting_factor;
        }
        double onPixelRatio = settings.onPixelRatio;
        // The parts are joined with no separator, in this fixed order. Convert.ToString and the
        // "N2"/"N4" formats use the current culture, so the decimal and group separators in the
        // result follow that culture.
        return string.Concat(new string[] {
            System.Convert.ToString((int)settings.panel_type),
            System.Convert.ToString(settings.panel_brightness),
            System.Convert.ToString((int)settings.content_gamma),
            System.Convert.ToString(settings.content_dither_strength),
            System.Convert.ToString((int)settings.panel_gamma),
            customGamma.ToString("N2"),
            System.Convert.ToString(customGammaMode),
            System.Convert.ToString((int)customGammaPatchSet),
            System.Convert.ToString(settings.ditherConfig.enable),
            System.Convert.ToString(settings.ditherConfig.temporalEnable),
            System.Convert.ToString(settings.ditherConfig.redStrength),
            System.Convert.ToString(settings.ditherConfig.greenStrength),
            System.Convert.ToString(settings.ditherConfig.blueStrength),
            System.Convert.ToString(settings.ditherConfig.ditherMode),
            System.Convert.ToString(settings.test_pattern_bit_depth),
            System.Convert.ToString(settings.test_pattern_coverage),
            targetWhitePoint.x.ToString("N4"),
            targetWhitePoint.y.ToString("N4"),
            System.Convert.ToString(settings.useNativeWP),
            System.Convert.ToString(settings.useNativeGamut),
            System.Convert.ToString(redWeight),
            System.Convert.ToString(greenWeight),
            System.Convert.ToString(blueWeight),
            System.Convert.ToString(whiteWeight),
            onPixelRatio.ToString("N2"),
            System.Convert.ToString(settings.bg_r),
            System.Convert.ToString(settings.bg_g),
            System.Convert.ToString(settings.bg_b)
        });
    }
    /// <summary>
    /// The text is parsed as a UInt16 and then cast to byte, so a value from 256 to 65535 keeps
    /// only its low 8 bits in the default unchecked context; for example, "300" gives 44.
    /// Non-numeric text or a value above 65535 throws.
    /// </summary>
    internal static unsafe void ReadXmlValue(byte* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = (byte)System.Convert.ToUInt16(element.Value);
        }
    }
    /// <summary>
    /// Each numeric overload writes through the pointer only when the element exists, so the
    /// caller's existing value remains as the default for a missing element.
    /// </summary>
    internal static unsafe void ReadXmlValue(ushort* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = System.Convert.ToUInt16(element.Value);
        }
    }
    internal static unsafe void ReadXmlValue(short* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = System.Convert.ToInt16(element.Value);
        }
    }
    /// <summary>
    /// The text is parsed as a double using the current culture and then narrowed to float, which
    /// may lose precision.
    /// </summary>
    internal static unsafe void ReadXmlValue(float* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = (float)System.Convert.ToDouble(element.Value);
        }
    }
    internal static unsafe void ReadXmlValue(double* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = System.Convert.ToDouble(element.Value);
        }
    }
    internal static unsafe void ReadXmlValue(uint* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            *param = System.Convert.ToUInt32(element.Value);
        }
    }
    /// <summary>
    /// The match is exact and case-sensitive: only "True" and "False" are recognised, and any other
    /// text, such as "true", gives UNDEFINED. These are the strings that ToXmlString(bool)
    /// produces.
    /// </summary>
    internal static unsafe void ReadXmlValue(LANROREX.BOOL_STATE* param, System.Xml.Linq.XElement element) {
        if (element != null) {
            if (element.Value == "True") {
                *param = LANROREX.BOOL_STATE.TRUE;
            } else if (element.Value == "False") {
                *param = LANROREX.BOOL_STATE.FALSE;
            } else {
                *param = LANROREX.BOOL_STATE.UNDEFINED;
            }
        }
    }
    internal static void ReadXmlValue(string param, System.Xml.Linq.XElement element) {
        if (element != null && element.Value.GetType() == param.GetType()) {
            _ = element.Value;
        }
    }
    /// <summary>
    /// Returns null for a missing element, but an empty string for an element that is present with
    /// no content.
    /// </summary>
    internal static string ReadXmlString(System.Xml.Linq.XElement element) {
        if (element != null) {
            return element.Value;
        }
        return null;
    }
    /// <summary>
    /// All ToXmlString overloads use Convert.ToString with the current culture, which matches how
    /// the ReadXmlValue overloads parse the values back.
    /// </summary>
    internal static string ToXmlString(float value) {
        return System.Convert.ToString(value);
    }
    internal static string ToXmlString(double value) {
        return System.Convert.ToString(value);
    }
    internal static string ToXmlString(uint value) {
        return System.Convert.ToString(value);
    }
    internal static string ToXmlString(ushort value) {
        return System.Convert.ToString(value);
    }
    internal static string ToXmlString(short value) {
        return System.Convert.ToString(value);
    }
    internal static string ToXmlString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool value) {
        return System.Convert.ToString(value);
    }
    /// <summary>
    /// Parses the first size entries of str into vals, with vals[i] taken from str[i]. A size of
    /// zero or less writes nothing; both arrays need at least size elements, and any entry that is
    /// not a valid UInt16 throws.
    /// </summary>
    internal static void ParseUShortArray(ushort[] vals, string[] str, int size) {
        int index = 0;
        if (0 < size) {
            do {
                vals[index] = System.Convert.ToUInt16(str[index]);
                index = index + 1;
            } while (index < size);
        }
    }
}
