using System;
using System.Collections.Generic;
using System.IO;

using QDCMTYPES;

internal partial class Module1
{
    internal static unsafe void ehb(std.adg* _First, std.adg* _Last)
    {
    }
    /// <summary>
    /// Swaps two ints through a temporary. Both pointers must address valid ints. Passing the same
    /// address twice leaves the value unchanged, because the temporary holds the original value.
    /// </summary>
    internal static unsafe void SwapInts(int* _Left, int* _Right)
    {
        int num;
        *(int*)(&num) = *(int*)_Left;
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = num;
    }
    internal static unsafe void ehe(std.adg* A_0, std.adg* A_1, std.ck A_2)
    {
    }

    /// <summary>
    /// Builds a fresh three-entry table keyed "SKY", "SKIN" and "GREENERY". Every call returns a
    /// new dictionary and new structs, so a caller may change its copy without affecting later
    /// calls.
    /// </summary>
    internal static Dictionary<string, PA_MEM_COL_ADJS> CreateDefaultMemoryColorAdjustments()
    {
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ2;

        PA_MEM_COL_ADJ pA_MEM_COL_ADJ3;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ4;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ5;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ6;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ7;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ8;
        PA_MEM_COL_ADJ pA_MEM_COL_ADJ9;

        // The capacity of 3 is only an initial size. Dictionary.Add throws ArgumentException if a
        // key is added twice, so any new entry needs a distinct name.
        Dictionary<string, PA_MEM_COL_ADJS> dictionary = new Dictionary<string, PA_MEM_COL_ADJS>(3);

        // Only the first of the three adjustments differs between entries. The second and third
        // are (0, 100, 33, 0) for all three keys, and both trailing flags are always false.
        pA_MEM_COL_ADJ9 = new PA_MEM_COL_ADJ(195, 255, 15, 0);
        pA_MEM_COL_ADJ8 = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        pA_MEM_COL_ADJ7 = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        dictionary.Add("SKY", new PA_MEM_COL_ADJS(pA_MEM_COL_ADJ9, pA_MEM_COL_ADJ8, pA_MEM_COL_ADJ7, false, false));

        pA_MEM_COL_ADJ6 = new PA_MEM_COL_ADJ(0, 45, 15, 0);
        pA_MEM_COL_ADJ5 = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        pA_MEM_COL_ADJ4 = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        dictionary.Add("SKIN", new PA_MEM_COL_ADJS(pA_MEM_COL_ADJ6, pA_MEM_COL_ADJ5, pA_MEM_COL_ADJ4, false, false));

        pA_MEM_COL_ADJ3 = new PA_MEM_COL_ADJ(75, 135, 15, 0);
        pA_MEM_COL_ADJ2 = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        pA_MEM_COL_ADJ = new PA_MEM_COL_ADJ(0, 100, 33, 0);
        dictionary.Add("GREENERY", new PA_MEM_COL_ADJS(pA_MEM_COL_ADJ3, pA_MEM_COL_ADJ2, pA_MEM_COL_ADJ, false, false));

        return dictionary;
    }
    internal static bool ehg()
    {
        return false;
    }
    internal static bool ehh()
    {
        return false;
    }
    /// <summary>
    /// Builds a fresh six-entry table, one per named colour zone, each with three adjustments and
    /// the flag set to true. The second and third adjustments are the same for every zone: (10,
    /// 100, 0) and (0, 100, 0).
    /// </summary>
    internal static Dictionary<string, LANROREX.PA_SIX_ZONE_ADJS> CreateDefaultSixZoneAdjustments()
    {
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ0;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ2;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ3;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ4;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ5;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ6;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ7;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ8;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ9;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ10;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ11;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ12;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ13;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ14;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ15;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ16;
        LANROREX.PA_SIX_ZONE_ADJ pA_SIX_ZONE_ADJ17;
        Dictionary<string, LANROREX.PA_SIX_ZONE_ADJS> dictionary = new Dictionary<string, LANROREX.PA_SIX_ZONE_ADJS>(6);
        // The first values of the six zones step by 60 (315, 15, 75, 135, 195, 255), and each
        // second value is 90 more than its first. Reds is the only zone whose second value (45) is
        // smaller than its first (315), so code reading these pairs must accept a pair with low
        // greater than high.
        pA_SIX_ZONE_ADJ17 = new LANROREX.PA_SIX_ZONE_ADJ(315u, 45u, 0);
        pA_SIX_ZONE_ADJ16 = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ15 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Reds", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ17, pA_SIX_ZONE_ADJ16, pA_SIX_ZONE_ADJ15, true));
        pA_SIX_ZONE_ADJ14 = new LANROREX.PA_SIX_ZONE_ADJ(15u, 105u, 0);
        pA_SIX_ZONE_ADJ13 = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ12 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Yellows", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ14, pA_SIX_ZONE_ADJ13, pA_SIX_ZONE_ADJ12, true));
        pA_SIX_ZONE_ADJ11 = new LANROREX.PA_SIX_ZONE_ADJ(75u, 165u, 0);
        pA_SIX_ZONE_ADJ10 = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ9 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Greens", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ11, pA_SIX_ZONE_ADJ10, pA_SIX_ZONE_ADJ9, true));
        pA_SIX_ZONE_ADJ8 = new LANROREX.PA_SIX_ZONE_ADJ(135u, 225u, 0);
        pA_SIX_ZONE_ADJ7 = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ6 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Cyans", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ8, pA_SIX_ZONE_ADJ7, pA_SIX_ZONE_ADJ6, true));
        pA_SIX_ZONE_ADJ5 = new LANROREX.PA_SIX_ZONE_ADJ(195u, 285u, 0);
        pA_SIX_ZONE_ADJ4 = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ3 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Blues", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ5, pA_SIX_ZONE_ADJ4, pA_SIX_ZONE_ADJ3, true));
        pA_SIX_ZONE_ADJ2 = new LANROREX.PA_SIX_ZONE_ADJ(255u, 345u, 0);
        pA_SIX_ZONE_ADJ = new LANROREX.PA_SIX_ZONE_ADJ(10u, 100u, 0);
        pA_SIX_ZONE_ADJ0 = new LANROREX.PA_SIX_ZONE_ADJ(0u, 100u, 0);
        dictionary.Add("Magentas", new LANROREX.PA_SIX_ZONE_ADJS(pA_SIX_ZONE_ADJ2, pA_SIX_ZONE_ADJ, pA_SIX_ZONE_ADJ0, true));
        return dictionary;
    }
    internal static bool ehj()
    {
        return true;
    }
    /// <summary>
    /// Records the message in the ErrorList singleton and also shows it. ehl and ehm only show the
    /// message and do not record it.
    /// </summary>
    internal static void ReportError(string message)
    {
        LANROREX.ErrorList.Instance().Add(message);
        LANROREX.Utils.ShowMessage(message);
    }
    internal static void ehl(string message)
    {
        LANROREX.Utils.ShowMessage(message);
    }
    internal static void ehm(string message)
    {
        LANROREX.Utils.ShowMessage(message);
    }
    /// <summary>
    /// Splits the path into folder, bare name and extension before calling the overload that takes
    /// them separately. For example, "C:\d\out.txt" becomes "C:\d", "out" and "txt". A name with no
    /// extension gives an empty extension.
    /// </summary>
    internal static bool SavePlainTextFile(string text, string pathFile, bool withMessages)
    {
        string extension;
        string fileNameCore;

        string folder = Path.GetDirectoryName(pathFile);

        fileNameCore = Path.GetFileNameWithoutExtension(pathFile);
        extension = Path.GetExtension(pathFile);
        // Path.GetExtension keeps the leading dot, so it is removed here to match the dot-less
        // extension the folder/name/extension overload receives.
        if (extension.StartsWith("."))
        {
            extension = extension.Substring(1);
        }
        return SavePlainTextFile(text, folder, fileNameCore, extension, withMessages);
    }
    /// <summary>
    /// Joins the lines with "\n" after each one, so the text ends in a newline. For example, ["a",
    /// "b"] becomes "a\nb\n". An empty list still writes an empty file.
    /// </summary>
    internal static bool SavePlainTextLines(List<string> texts, string pathFile, bool withMessages)
    {
        string text = string.Empty;
        foreach (string incremental in texts)
        {
            text += incremental + "\n";
        }
        return SavePlainTextFile(text, pathFile, withMessages);
    }
    /// <summary>
    /// Passes every argument unchanged to WriteEncryptedTextFile and returns its success flag.
    /// </summary>
    internal static bool SaveTextFile(string text, string folder, string fileNameCore, string fileNameExtension, bool withMessages)
    {
        bool flag = WriteEncryptedTextFile(text, folder, fileNameCore, fileNameExtension, withMessages);
        return flag;
    }
    /// <summary>
    /// Splits a full path like the plain-text overload does, then calls WriteEncryptedTextFile. The
    /// PCC, tone-map and colour-error writers below all save through this overload.
    /// </summary>
    internal static bool SaveTextFile(string text, string plainPathFile, bool withMessages)
    {
        string extension;
        string text2;
        string text3;

        string folder = Path.GetDirectoryName(plainPathFile);
        text2 = Path.GetFileNameWithoutExtension(plainPathFile);
        extension = Path.GetExtension(plainPathFile);
        if (extension.StartsWith("."))
        {
            extension = extension.Substring(1);
        }
        // Special case for a bare name that, with a dot added, equals
        // FileNameBldr.StringVersionPrefix(). The path parser has then treated the text after that
        // prefix as an extension, so the dot and that text are put back into the name and the
        // extension is cleared. For example, with prefix "P.", "C:\d\P.0042" ends up as name
        // "P.0042" with no extension.
        if (text2 + "." == LANROREX.FileNameBldr.StringVersionPrefix())
        {
            if (extension.StartsWith("."))
            {
                text3 = extension;
            }
            else
            {
                text3 = "." + extension;
            }
            text2 += text3;
            extension = "";
        }
        return WriteEncryptedTextFile(text, folder, text2, extension, withMessages);
    }

    /// <summary>
    /// Returns the user-facing label for a panel gamma choice. Only the eight values with a case
    /// get a real label. Any other value, such as GAMMA_22, hits the debug assert and gets the
    /// fallback text.
    /// </summary>
    internal static string CalibPanelGammaToString(LANROREX.UserPickCalibPanelGamma userPickCalibPanelGamma)
    {
        switch (userPickCalibPanelGamma)
        {
            case LANROREX.UserPickCalibPanelGamma.HDTV_REC709:
                {
                    return "HDTV REC709";
                }
            case LANROREX.UserPickCalibPanelGamma.PC_INTERNET_SRGB:
                {
                    return "PC/Internet (sRGB)";
                }
            case LANROREX.UserPickCalibPanelGamma.SDTV_REC601:
                {
                    return "SDTV REC601";
                }
            case LANROREX.UserPickCalibPanelGamma.HDTV_REC709_WPC:
                {
                    return "HDTV REC709 WPC";
                }
            case LANROREX.UserPickCalibPanelGamma.PC_INTERNET_SRGB_WPC:
                {
                    return "PC/Internet (sRGB) WPC";
                }
            case LANROREX.UserPickCalibPanelGamma.SDTV_REC601_WPC:
                {
                    return "SDTV REC601 WPC";
                }
            case LANROREX.UserPickCalibPanelGamma.NONE:
                {
                    return "None";
                }
            case LANROREX.UserPickCalibPanelGamma.CUSTOM:
                {
                    return "Custom";
                }
        }
        // Reached only for enum values without a case above. The assert flags it in debug builds,
        // and callers still receive a non-null string.
        LANROREX.DBG.Assert(false, "Missing code for this UserPickCalibPanelGamma");
        return "User string needs to be assigned to this UserPickCalibPanelGamma";
    }

    /// <summary>
    /// Maps the panel gamma choice to the UserPickGamma enum. The mapping is not one-to-one:
    /// SDTV_REC601 and GAMMA_22 both give USER_PICK_GAMMA_2P2.
    /// </summary>
    internal static UserPickGamma ToUserPickGamma(LANROREX.UserPickCalibPanelGamma userPickCalibPanelGamma)
    {
        switch (userPickCalibPanelGamma)
        {
            case LANROREX.UserPickCalibPanelGamma.HDTV_REC709:
                {
                    return UserPickGamma.USER_PICK_GAMMA_REC_709;
                }
            case LANROREX.UserPickCalibPanelGamma.PC_INTERNET_SRGB:
                {
                    return UserPickGamma.USER_PICK_GAMMA_PC_INTERNET;
                }
            case LANROREX.UserPickCalibPanelGamma.SDTV_REC601:
                {
                    return UserPickGamma.USER_PICK_GAMMA_2P2;
                }
            case LANROREX.UserPickCalibPanelGamma.HDTV_REC709_WPC:
                {
                    return UserPickGamma.USER_PICK_GAMMA_REC_709_WPC;
                }
            case LANROREX.UserPickCalibPanelGamma.PC_INTERNET_SRGB_WPC:
                {
                    return UserPickGamma.USER_PICK_GAMMA_PC_INTERNET_WPC;
                }
            case LANROREX.UserPickCalibPanelGamma.SDTV_REC601_WPC:
                {
                    return UserPickGamma.USER_PICK_GAMMA_2P2_WPC;
                }
            // NONE has no direct counterpart and is reported as the custom gamma.
            case LANROREX.UserPickCalibPanelGamma.NONE:
                {
                    return UserPickGamma.USER_PICK_GAMMA_CUSTOM;
                }
            case LANROREX.UserPickCalibPanelGamma.GAMMA_22:
                {
                    return UserPickGamma.USER_PICK_GAMMA_2P2;
                }
            case LANROREX.UserPickCalibPanelGamma.GAMMA_24:
                {
                    return UserPickGamma.USER_PICK_GAMMA_2P4;
                }
            case LANROREX.UserPickCalibPanelGamma.GAMMA_26:
                {
                    return UserPickGamma.USER_PICK_GAMMA_2P6;
                }
        }
        // Values without a case, CUSTOM among them, trigger the assert and fall back to
        // USER_PICK_GAMMA_2P3.
        LANROREX.DBG.Assert(false, "Missing code for this UserPickCalibPanelGamma");
        return UserPickGamma.USER_PICK_GAMMA_2P3;
    }

    /// <summary>
    /// Frees four buffers held by the context and always returns SUCCESS. FreeMemory's result is
    /// not checked, so a failed free is never reported.
    /// </summary>
    internal static unsafe DCCM.RESULT ReleaseMemContext(MemContext* pCtx)
    {
        Module1.FreeMemory(pCtx->unitySram);
        // These three buffers are not reached through named fields. A 32-bit value is read at byte
        // offsets 40, 44 and 92 of the context and passed to FreeMemory as an address, so these
        // offsets must match MemContext's layout.
        Module1.FreeMemory((void*)*(int*)((byte*)pCtx + 40));
        Module1.FreeMemory((void*)*(int*)((byte*)pCtx + 44));
        Module1.FreeMemory((void*)*(int*)((byte*)pCtx + 92));
        DCCM.RESULT result = DCCM.RESULT.SUCCESS;
        return result;
    }

    /// <summary>
    /// Puts the pipe into the state needed for calibration, in a fixed order. CABL is disabled, the
    /// backlight level is set, corrections are turned off, and unity settings are applied. The
    /// method always reports SUCCESS, because the pipe calls return nothing it could check.
    /// </summary>
    internal static DCCM.RESULT ConfigurePipesForNativePanel(LANROREX.IMDPsContextPipe contextPipe, int backLightLevel)
    {
        contextPipe.DisableCABL();
        // The int is cast to uint without a range check, so a negative level wraps. For example,
        // -1 becomes 4294967295.
        contextPipe.SetBacklightLevel((uint)backLightLevel);
        contextPipe.DisableCorrections();
        contextPipe.SetUnitiesRequiredForCalibration();
        DCCM.RESULT result = DCCM.RESULT.SUCCESS;
        return result;
    }

    /// <summary>
    /// Turns the calibration mode into the ordered list of gamut targets to calibrate, all sharing
    /// the config's target white point. Unknown modes and bad custom primaries return null. Every
    /// other path enqueues at least one item, so callers can tell failure by null rather than by an
    /// empty queue.
    /// </summary>
    internal static Queue<DCCM.GamutCalibrationContext> BuildGamutCalibrationQueue(DCCM.CalibrationConfigContext calibrationConfig)
    {
        Queue<DCCM.GamutCalibrationContext> queue = new Queue<DCCM.GamutCalibrationContext>();
        LANROREX.CalibMode eCalibMode = calibrationConfig.eCalibMode;
        if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_P3_sRGB)
        {
            if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_P3)
            {
                if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_sRGB)
                {
                    if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_NTSC)
                    {
                        if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1 && eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_2 && eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_3)
                        {
                            if (eCalibMode != LANROREX.CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY)
                            {
                                LANROREX.DBG.Assert(false, "Missing code for this gamut calibration mode");
                                return null;
                            }
                            LANROREX.ColorData_xy[] customGamutRGBprimaries = calibrationConfig.customGamutRGBprimaries;
                            // Custom calibration needs exactly three xy primaries. A null array or
                            // any other length is rejected with an assert and null.
                            if (customGamutRGBprimaries != null && customGamutRGBprimaries.Length == 3)
                            {
                                DCCM.GamutCalibrationContext item = new DCCM.GamutCalibrationContext(Gamut.CUSTOM, calibrationConfig.targetWP, customGamutRGBprimaries);
                                queue.Enqueue(item);
                            }
                            else
                            {
                                LANROREX.DBG.Assert(false, "Missing/Invalid RGB primaries info");
                                return null;
                            }
                        }
                        else
                        {
                            // All three HDR modes calibrate to the same BT2020 target.
                            DCCM.GamutCalibrationContext item2 = new DCCM.GamutCalibrationContext(Gamut.BT2020, calibrationConfig.targetWP);
                            queue.Enqueue(item2);
                        }
                    }
                    else
                    {
                        DCCM.GamutCalibrationContext item3 = new DCCM.GamutCalibrationContext(Gamut.BT601_525, calibrationConfig.targetWP);
                        queue.Enqueue(item3);
                    }
                }
                else
                {
                    DCCM.GamutCalibrationContext item4 = new DCCM.GamutCalibrationContext(Gamut.SRGB, calibrationConfig.targetWP);
                    queue.Enqueue(item4);
                }
            }
            else
            {
                DCCM.GamutCalibrationContext item5 = new DCCM.GamutCalibrationContext(Gamut.DCI_P3, calibrationConfig.targetWP);
                queue.Enqueue(item5);
            }
        }
        else
        {
            // The combined mode yields two items, and since Queue is first-in first-out, the sRGB
            // target is dequeued before DCI-P3.
            DCCM.GamutCalibrationContext item6 = new DCCM.GamutCalibrationContext(Gamut.SRGB, calibrationConfig.targetWP);
            queue.Enqueue(item6);
            DCCM.GamutCalibrationContext item7 = new DCCM.GamutCalibrationContext(Gamut.DCI_P3, calibrationConfig.targetWP);
            queue.Enqueue(item7);
        }
        return queue;
    }

    /// <summary>
    /// Uploads the global dither LUT using whichever variant the pipe reports. The plain variant is
    /// checked first. The luma-mode variant also receives ditherMode. If the pipe supports neither,
    /// nothing is uploaded but SUCCESS is still returned. Strengths and the temporal flag are cast
    /// to int for both calls.
    /// </summary>
    internal unsafe static DCCM.RESULT UploadGlobalDither(LANROREX.IMDPsContextPipe contextPipe, DITHERCONFIG ditherConfig)
    {
        bool flag = true;
        if (contextPipe.HasGlobalDither() == flag)
        {
            uint[] lUTData = GetDitherPattern();
            contextPipe.UploadGlobalDITHER((int)ditherConfig.redStrength, (int)ditherConfig.greenStrength, (int)ditherConfig.blueStrength, (int)ditherConfig.temporalEnable, lUTData, ditherConfig.enable);
        }
        else if (contextPipe.HasGlobalDitherWithLumaMode() == flag)
        {
            // Same pattern source as the plain branch. This call differs only in passing the extra
            // ditherMode argument.
            uint[] lUTData2 = GetDitherPattern();
            contextPipe.UploadGlobalDITHER_hw_ver_2p0p0((int)ditherConfig.redStrength, (int)ditherConfig.greenStrength, (int)ditherConfig.blueStrength, (int)ditherConfig.temporalEnable, lUTData2, ditherConfig.enable, ditherConfig.ditherMode);
        }
        return DCCM.RESULT.SUCCESS;
    }



    /// <summary>
    /// Returns a pointer to the character data of a native string object, which stores short text
    /// inline and longer text on the heap.
    /// </summary>
    internal unsafe static sbyte* GetStringData(std.di* a)
    {
        sbyte* pointer = (sbyte*)a;
        uint num = (uint)a->_Myres;
        // When _Myres is at least 16, the first 32 bits of the object hold the address of the
        // characters, so that address is returned. Otherwise the characters start at the object
        // itself. For example, _Myres 15 returns the object's own address, and 31 follows the
        // stored pointer.
        return (16u <= num) ? ((sbyte*)(*(int*)a)) : pointer;
    }

    /// <summary>
    /// Reads a gamut-map LUT from a text file with one entry per line: input R G B, then output R G
    /// B. It returns null if the file cannot be read, if there are too few lines, or if any used
    /// line does not have exactly six fields. Lines beyond numLUTentries are ignored.
    /// </summary>
    internal static LANROREX.GamutMapLUTEntry[] ReadGamutMapLUTFromFile(string filenameGamutMapLUT, int numLUTentries)
    {
        char[] array = new char[]
    {
      ' ',
      '\t',
      '\r',
      '\n'
    };
        LANROREX.GamutMapLUTEntry[] array2 = new LANROREX.GamutMapLUTEntry[numLUTentries];
        string text = LANROREX.FileUtils.GetStrFromFile(filenameGamutMapLUT, ".txt");
        bool flag = text == null;
        LANROREX.GamutMapLUTEntry[] result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries handles CRLF and LF files
            // alike and drops blank lines, so blank lines do not count toward the entry total.
            string[] array3 = text.Split(new char[]
            {
        '\r',
        '\n'
            }, StringSplitOptions.RemoveEmptyEntries);
            // For example, asking for 4096 entries from a file with 4095 non-blank lines returns
            // null instead of a partly filled array.
            bool flag2 = numLUTentries > array3.Length;
            if (flag2)
            {
                result = null;
            }
            else
            {
                for (int i = 0; i < numLUTentries; i++)
                {
                    string text2 = array3[i];
                    bool flag3 = text2 == null;
                    if (flag3)
                    {
                        return null;
                    }
                    string[] array4 = text2.Split(array, StringSplitOptions.RemoveEmptyEntries);
                    bool flag4 = array4.Length != 6;
                    if (flag4)
                    {
                        return null;
                    }
                    LANROREX.ColorData_RGB inputRGB = new LANROREX.ColorData_RGB(Convert.ToDouble(array4[0]), Convert.ToDouble(array4[1]), Convert.ToDouble(array4[2]));
                    LANROREX.ColorData_RGB outputRGB = new LANROREX.ColorData_RGB(Convert.ToDouble(array4[3]), Convert.ToDouble(array4[4]), Convert.ToDouble(array4[5]));
                    array2[i] = new LANROREX.GamutMapLUTEntry(inputRGB, outputRGB);
                }
                result = array2;
            }
        }
        return result;
    }

    internal static double[,] ReadPCCMatrixFromFile(string filenamePCCM)
    {
        char[] array = new char[]
    {
      ' ',
      '\t',
      '\r',
      '\n'
    };
        string text = LANROREX.LANROREXFileUtils2.ReadLineFromFile(filenamePCCM, 0, false);
        bool flag = text == null;
        double[,] result;
        if (flag)
        {
            result = null;
        }
        else
        {
            string[] array2 = text.Split(array, StringSplitOptions.RemoveEmptyEntries);
            int num;
            double[,] matrix;
            // Only these column counts are accepted: 3, 4, 5, 7, 8, 10, 11, 13, 14, 16, 17, 19 and
            // 20. Counts of 6, 9, 12, 15 and 18 return null, as do counts below 3 or above 20.
            switch (num = array2.Length)
            {
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                case 10:
                case 11:
                case 13:
                case 14:
                case 16:
                case 17:
                case 19:
                case 20:
                    matrix = new double[3, num];
                    break;
                default:
                    return null;
            }
            for (int idx = 0; idx < 3; ++idx)
            {
                text = LANROREX.LANROREXFileUtils2.ReadLineFromFile(filenamePCCM, (short)idx, false);
                bool flag2 = text == null;
                if (flag2)
                {
                    return null;
                }
                array2 = text.Split(array, StringSplitOptions.RemoveEmptyEntries);
                bool flag3 = array2.Length != num;
                if (flag3)
                {
                    return null;
                }
                for (int idx2 = 0; idx2 < num; ++idx2)
                {
                    matrix[idx, idx2] = Convert.ToDouble(array2[idx2]);
                }
            }
            result = matrix;
        }
        return result;
    }

    /// <summary>
    /// Parses a PCC matrix from text in the same layout ReadPCCMatrixFromFile expects and
    /// PCCMatrixToString produces. It needs exactly three non-blank lines of space- or
    /// tab-separated numbers with one of the allowed column counts.
    /// </summary>
    internal static double[,] ParsePCCMatrix(string stringPCC)
    {
        char[] separator = new char[]
    {
      '\r',
      '\n'
    };
        char[] separator2 = new char[]
    {
      ' ',
      '\t'
    };
        bool flag = stringPCC == null;
        double[,] result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // Blank lines are dropped before counting. For example, "1 0 0\r\n0 1 0\r\n0 0 1\r\n"
            // gives three lines and a 3x3 identity matrix, while a fourth non-blank line makes the
            // method return null.
            string[] array = stringPCC.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            bool flag2 = array.Length != 3;
            if (flag2)
            {
                result = null;
            }
            else
            {
                string[] array2 = array[0].Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                int num;
                double[,] matrix;
                switch (num = array2.Length)
                {
                    case 3:
                    case 4:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 11:
                    case 13:
                    case 14:
                    case 16:
                    case 17:
                    case 19:
                    case 20:
                        matrix = new double[3, num];
                        break;
                    default:
                        return null;
                }
                for (int i = 0; i < 3; i++)
                {
                    // Each row is checked against the column count taken from the first row. A row
                    // with one value too many or too few returns null.
                    array2 = array[i].Split(separator2, StringSplitOptions.RemoveEmptyEntries);
                    bool flag3 = array2.Length != num;
                    if (flag3)
                    {
                        return null;
                    }
                    for (int j = 0; j < num; j++)
                    {
                        matrix[i, j] = Convert.ToDouble(array2[j]);
                    }
                }
                result = matrix;
            }
        }
        return result;
    }

    /// <summary>
    /// Formats the matrix with PCCMatrixToString and saves it, mapping a failed save to
    /// FILE_SAVE_FAILURE.
    /// </summary>
    internal static DCCM.RESULT SavePCCMatrixToFile(double[,] pccMatrix, string pccFileName)
    {
        string value = PCCMatrixToString(pccMatrix);
        bool flag = value == string.Empty;
        DCCM.RESULT result;
        if (flag)
        {
            result = DCCM.RESULT.EMPTY_DATA_POINTER;
        }
        else
        {
            // Saving through SaveTextFile applies the version-prefix naming rule and hands the
            // text to WriteEncryptedTextFile.
            bool flag2 = !SaveTextFile(value, pccFileName, false);
            if (flag2)
            {
                result = DCCM.RESULT.FILE_SAVE_FAILURE;
            }
            else
            {
                result = DCCM.RESULT.SUCCESS;
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the first three rows of the matrix, one row per CRLF-terminated line. Every value is
    /// followed by a space. A matrix with fewer than three rows throws IndexOutOfRangeException.
    /// </summary>
    internal static string PCCMatrixToString(double[,] pccMatrix)
    {
        string text = string.Empty;
        int length = pccMatrix.GetLength(1);
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < length; j++)
            {
                // Each value is right-aligned in 24 characters with 18 decimals. For example, 1.0
                // becomes four spaces then "1.000000000000000000". ParsePCCMatrix discards the
                // padding by splitting with RemoveEmptyEntries.
                text += string.Format("{0,24:F18} ", pccMatrix[i, j]);
            }
            text += "\r\n";
        }
        return text;
    }

    /// <summary>
    /// Writes a two-column tone-mapping LUT as text, one row per line. Only columns 0 and 1 are
    /// written, so the array needs at least two columns. A LUT with no rows still saves an empty
    /// file.
    /// </summary>
    internal static DCCM.RESULT SaveToneMappingLUTToFile(double[,] toneMappingLUT, string filenameToneMappingLUT)
    {
        string text = string.Empty;
        int length = toneMappingLUT.GetLength(0);
        for (int i = 0; i < length; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                // Each value takes 12 characters with 6 decimals. For example, 0.5 becomes "
                // 0.500000 " including the trailing space.
                text += string.Format("{0,12:F6} ", toneMappingLUT[i, j]);
            }
            text += "\r\n";
        }
        bool flag = !SaveTextFile(text, filenameToneMappingLUT, false);
        DCCM.RESULT result;
        if (flag)
        {
            result = DCCM.RESULT.FILE_SAVE_FAILURE;
        }
        else
        {
            result = DCCM.RESULT.SUCCESS;
        }
        return result;
    }

    /// <summary>
    /// Writes one comma-separated line per measurement: the index, RGB, XYZ, CIE xy and u'v'
    /// values, and the DE00 error. The measurement array length must equal numColorData, and the
    /// filename must not be null.
    /// </summary>
    internal static DCCM.RESULT SaveColorErrorInfoToFile(LANROREX.ColorErrorComputationResult colorErrorResult, LANROREX.ColorMeasurement_RGBXYZ[] measurementData, string filenameColorErrorInfo)
    {
        // A length mismatch is reported as FILE_SAVE_FAILURE rather than a separate code, so
        // callers cannot tell it from a failed write.
        bool flag = measurementData.Length != colorErrorResult.numColorData;
        DCCM.RESULT result;
        if (flag)
        {
            LANROREX.DBG.Assert(false, "Data dimension mismatch");
            result = DCCM.RESULT.FILE_SAVE_FAILURE;
        }
        else
        {
            bool flag2 = filenameColorErrorInfo == null;
            if (flag2)
            {
                LANROREX.DBG.Assert(false, "Invalid filename for color error info");
                result = DCCM.RESULT.EMPTY_FILE_NAME;
            }
            else
            {
                string text = string.Empty;
                int numColorData = colorErrorResult.numColorData;
                for (int i = 0; i < numColorData; i++)
                {
                    object[] array = new object[]
                    {
            i,
            measurementData[i].R,
            measurementData[i].G,
            measurementData[i].B,
            measurementData[i].X,
            measurementData[i].Y,
            measurementData[i].Z,
            colorErrorResult.colorMeasurementsAndDE00[i].measuredCIExy.x,
            colorErrorResult.colorMeasurementsAndDE00[i].measuredCIExy.y,
            colorErrorResult.colorMeasurementsAndDE00[i].measuredCIEuv.u,
            colorErrorResult.colorMeasurementsAndDE00[i].measuredCIEuv.v,
            colorErrorResult.colorMeasurementsAndDE00[i].errorDE00
                    };
                    // Column widths keep rows aligned. The index and RGB use integer format in 3
                    // characters, XYZ use 4 decimals in 8, xy and u'v' use 4 decimals in 7, and
                    // DE00 uses 3 decimals in 6.
                    text += string.Format("{0,3:d}, {1,3:d}, {2,3:d}, {3,3:d}, {4,8:f4}, {5,8:f4}, {6,8:f4}, {7,7:f4}, {8,7:f4}, {9,7:f4}, {10,7:f4}, {11,6:f3}", array);
                    text += "\r\n";
                }
                bool flag3 = !SaveTextFile(text, filenameColorErrorInfo, false);
                if (flag3)
                {
                    result = DCCM.RESULT.FILE_SAVE_FAILURE;
                }
                else
                {
                    result = DCCM.RESULT.SUCCESS;
                }

            }
        }
        return result;
    }
    /// <summary>
    /// Builds an HDR metadata config from the coded tone map, the target luminance range and fixed
    /// output settings. It fills the panel PCC from either unit scales or the display's virtual PCC
    /// file, then writes the main file and optionally a backup. Both file paths come from the
    /// display folder and the correction chosen for the calibration mode and data option.
    /// </summary>
    internal static DCCM.RESULT WriteHDRConfigFile(int[,] codedTMLUT, double targetDisplayMaxY, double targetDisplayMinY, LANROREX.HDRSystemParams hdrParams, LANROREX.IObserverOfCalibrationRun observer, string strDisplayFolder, LANROREX.CalibMode calibMode, LANROREX.UserPickDataAppendAndContstraintOption dataOption, bool generateBackupXML, bool validateXML)
    {
        LANROREX.HDRMetadataConfig hDRMetadataConfig = new LANROREX.HDRMetadataConfig();
        int length = codedTMLUT.GetLength(0);
        hDRMetadataConfig.tone_map = new ushort[length, 2];
        hDRMetadataConfig.sampling_grid_r = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.sampling_grid_g = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.sampling_grid_b = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.panel_color_mode = "DCIP3";
        hDRMetadataConfig.panel_max_luminance = targetDisplayMaxY;
        hDRMetadataConfig.panel_min_luminance = targetDisplayMinY;
        hDRMetadataConfig.nominal_peak_luminance = hdrParams.nominalPeakLuminance;
        hDRMetadataConfig.SDR_peak_luminance = 400.0;
        hDRMetadataConfig.output_gamma_space = "2p2";
        hDRMetadataConfig.output_gamma_value = 2.2;
        for (int i = 0; i < length; i++)
        {
            // The casts to ushort are unchecked, so values outside 0 to 65535 wrap silently. For
            // example, 65536 becomes 0 and -1 becomes 65535.
            hDRMetadataConfig.tone_map[i, 0] = (ushort)codedTMLUT[i, 0];
            hDRMetadataConfig.tone_map[i, 1] = (ushort)codedTMLUT[i, 1];
        }
        // The correction picked here selects both the virtual PCC file and the HDR config file
        // under the display folder, so the two files always belong to the same correction.
        Correction folderIndex = GetCorrection(calibMode, dataOption);
        string hrdConfigFileName;
        string pccfileName;

        string strDeviceFolder = LANROREX.PathBldr.DeviceFolderFromDisplayFolder(strDisplayFolder);
        // The MDP hardware version associated with the device folder decides the HDR software
        // version. That version sets the polynomial order in the PCC file path and whether the PCC
        // file is read at all.
        DCCM.HDRCalibrationSwVer mdpHwVerAssociated = GetHdrCalibrationSwVersion(LANROREX.FolderAssociator.GetMdpHwVerAssociatedWith(strDeviceFolder));

        pccfileName = LANROREX.PathBldr.VirtualPCCFilePathFrom(strDisplayFolder, folderIndex, DCCM.ConfigurationHelper.GetDefaultPolynomialOrderForVirtualPCC(mdpHwVerAssociated));
        hrdConfigFileName = LANROREX.PathBldr.HDRConfigFilePathFrom(strDisplayFolder, folderIndex);

        // If either path cannot be built, the method returns FILE_SAVE_FAILURE without writing
        // anything.
        if (pccfileName != null && hrdConfigFileName != null)
        {
            QDCMTYPES.PCCM pccm = new QDCMTYPES.PCCM();

            // VERSION_2 does not read the PCC file. It uses a PCCM built from scale factors of 1.0
            // for red, green and blue instead.
            if (mdpHwVerAssociated == DCCM.HDRCalibrationSwVer.VERSION_2)
            {
                pccm = new QDCMTYPES.PCCM(new QDCMTYPES.RgbScaleFactor(1.0, 1.0, 1.0));
            }
            else
            {
                LANROREX.PCCMatrixUtils.PopulatePCCMFromFile(pccfileName, pccm);
            }

            // All eleven coefficients of each channel are copied field by field. A coefficient
            // added to PCCM must also be copied here, or the HDR file keeps its constructed
            // default.
            hDRMetadataConfig.panel_pcc.r.c = pccm.r.c;
            hDRMetadataConfig.panel_pcc.r.r = pccm.r.r;
            hDRMetadataConfig.panel_pcc.r.g = pccm.r.g;
            hDRMetadataConfig.panel_pcc.r.b = pccm.r.b;
            hDRMetadataConfig.panel_pcc.r.rg = pccm.r.rg;
            hDRMetadataConfig.panel_pcc.r.gb = pccm.r.gb;
            hDRMetadataConfig.panel_pcc.r.rb = pccm.r.rb;
            hDRMetadataConfig.panel_pcc.r.rr = pccm.r.rr;
            hDRMetadataConfig.panel_pcc.r.gg = pccm.r.gg;
            hDRMetadataConfig.panel_pcc.r.bb = pccm.r.bb;
            hDRMetadataConfig.panel_pcc.r.rgb = pccm.r.rgb;

            hDRMetadataConfig.panel_pcc.g.c = pccm.g.c;
            hDRMetadataConfig.panel_pcc.g.r = pccm.g.r;
            hDRMetadataConfig.panel_pcc.g.g = pccm.g.g;
            hDRMetadataConfig.panel_pcc.g.b = pccm.g.b;
            hDRMetadataConfig.panel_pcc.g.rg = pccm.g.rg;
            hDRMetadataConfig.panel_pcc.g.gb = pccm.g.gb;
            hDRMetadataConfig.panel_pcc.g.rb = pccm.g.rb;
            hDRMetadataConfig.panel_pcc.g.rr = pccm.g.rr;
            hDRMetadataConfig.panel_pcc.g.gg = pccm.g.gg;
            hDRMetadataConfig.panel_pcc.g.bb = pccm.g.bb;
            hDRMetadataConfig.panel_pcc.g.rgb = pccm.g.rgb;

            hDRMetadataConfig.panel_pcc.b.c = pccm.b.c;
            hDRMetadataConfig.panel_pcc.b.r = pccm.b.r;
            hDRMetadataConfig.panel_pcc.b.g = pccm.b.g;
            hDRMetadataConfig.panel_pcc.b.b = pccm.b.b;
            hDRMetadataConfig.panel_pcc.b.rg = pccm.b.rg;
            hDRMetadataConfig.panel_pcc.b.gb = pccm.b.gb;
            hDRMetadataConfig.panel_pcc.b.rb = pccm.b.rb;
            hDRMetadataConfig.panel_pcc.b.rr = pccm.b.rr;
            hDRMetadataConfig.panel_pcc.b.gg = pccm.b.gg;
            hDRMetadataConfig.panel_pcc.b.bb = pccm.b.bb;
            hDRMetadataConfig.panel_pcc.b.rgb = pccm.b.rgb;

            hDRMetadataConfig.dspp_sampling_grid_type = "custom";
            hDRMetadataConfig.dspp_sampling_grid_size = 17U;

            // If the main config file cannot be written, a save failure is returned.
            if (hDRMetadataConfig.writeHDRConfigToFile(hrdConfigFileName, false) != true)
            {
                return DCCM.RESULT.FILE_SAVE_FAILURE;
            }

            // The backup write's result is ignored, so a failed backup still returns SUCCESS once
            // the main file has been written.
            if (generateBackupXML)
            {
                string hrdConfigFolder;
                hrdConfigFolder = LANROREX.PathBldr.HDRConfigBackupFilePathFrom(strDisplayFolder, folderIndex);
                hDRMetadataConfig.writeHDRConfigToFile(hrdConfigFolder, false);
            }


            return DCCM.RESULT.SUCCESS;
        }
        else
        {
            return DCCM.RESULT.FILE_SAVE_FAILURE;
        }
    }

    /// <summary>
    /// Outputs File for HDR Calibration having tone maps to simulate.
    /// </summary>
    /// <param name="filename">The filename.</param>
    /// <param name="codedTMLUT">The coded tone map LUT.</param>
    /// <param name="targetDisplayMaxY">The target display maximum Y.</param>
    /// <param name="targetDisplayMinY">The target display minimum Y.</param>
    /// <returns>The success status.</returns>
    internal static DCCM.RESULT WriteHDRSimulationConfigFile(string filename, int[,] codedTMLUT, double targetDisplayMaxY, double targetDisplayMinY)
    {
        // Writes a standalone HDR config for simulation to the given path. It differs from
        // WriteHDRConfigFile in three ways: the nominal peak luminance is fixed at 1500, no PCC
        // file is read, and the output is written with the writer's second argument set to true.
        var hDRMetadataConfig = new LANROREX.HDRMetadataConfig();
        int rowCount = codedTMLUT.GetLength(0);
        hDRMetadataConfig.tone_map = new ushort[rowCount, 2];

        for (int i = 0; i < rowCount; i++)
        {
            hDRMetadataConfig.tone_map[i, 0] = (ushort)codedTMLUT[i, 0];
            hDRMetadataConfig.tone_map[i, 1] = (ushort)codedTMLUT[i, 1];
        }

        hDRMetadataConfig.sampling_grid_r = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.sampling_grid_g = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.sampling_grid_b = LANROREX.HDRMetadataConfig.sampling_grid;
        hDRMetadataConfig.panel_color_mode = "DCIP3";
        hDRMetadataConfig.panel_max_luminance = targetDisplayMaxY;
        hDRMetadataConfig.panel_min_luminance = targetDisplayMinY;
        hDRMetadataConfig.nominal_peak_luminance = 1500.0;
        hDRMetadataConfig.SDR_peak_luminance = 400.0;
        hDRMetadataConfig.output_gamma_space = "2p2";
        hDRMetadataConfig.output_gamma_value = 2.2;

      
        // Only the diagonal PCC terms are set to 1.0. Every other coefficient keeps the value the
        // HDRMetadataConfig constructor gave it.
        hDRMetadataConfig.panel_pcc.r.r = 1.0;
        hDRMetadataConfig.panel_pcc.g.g = 1.0;
        hDRMetadataConfig.panel_pcc.b.b = 1.0;

        hDRMetadataConfig.dspp_sampling_grid_type = "custom";
        hDRMetadataConfig.dspp_sampling_grid_size = 17U;

        // writeHDRConfigToFile's result is converted to SUCCESS or FILE_SAVE_FAILURE.
        return hDRMetadataConfig.writeHDRConfigToFile(filename, true) == true
            ? DCCM.RESULT.SUCCESS
            : DCCM.RESULT.FILE_SAVE_FAILURE;
    }
}
