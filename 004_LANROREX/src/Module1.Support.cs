using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

/// <summary>
/// Members the other Module1 files and the core call by these names: assertion reports, the
/// tool's text-file writer, the C runtime's allocation and FILE calls, and the reference-counted
/// vector and random-device helpers of the numerical code.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Number of colour channels (R, G, B) of the per-primary arrays.
    /// </summary>
    internal static int bij = 3;

    /// <summary>
    /// Reports a failed assertion (DBG.Assert) as an error in the system log; the caller goes on.
    /// </summary>
    internal static void Crash(string message)
    {
        LANROREX.DBG.Log(LANROREX.SystemLogLevel.Error, "Assert", message);
    }

    /// <summary>
    /// The extension the tool's text files are stored under, without the dot ("encrypted").
    /// </summary>
    internal static string GetTextFileExtension()
    {
        return LANROREX.FileNameBldr.StringFileTxtExtension().TrimStart('.');
    }

    /// <summary>
    /// Writes a text file of the tool: encrypted, as folder\core.GetTextFileExtension(); an empty extension keeps
    /// the core as the whole name (see SaveTextFile).
    /// </summary>
    internal static bool WriteEncryptedTextFile(string text, string folder, string fileNameCore, string fileNameExtension, bool withMessages)
    {
        string fileName = fileNameExtension == "" ? fileNameCore : fileNameCore + "." + GetTextFileExtension();
        return WriteFileBytes(RijndaelEncryptorBytes(text), folder, fileName, withMessages);
    }

    /// <summary>
    /// Writes a plain text file folder\core.extension.
    /// </summary>
    internal static bool SavePlainTextFile(string text, string folder, string fileNameCore, string fileNameExtension, bool withMessages)
    {
        string fileName = fileNameExtension == "" ? fileNameCore : fileNameCore + "." + fileNameExtension;
        return WriteFileBytes(System.Text.Encoding.UTF8.GetBytes(text), folder, fileName, withMessages);
    }

    private static byte[] RijndaelEncryptorBytes(string text)
    {
        return LANROREX.RijndaelEncryptor.Instance().Encrypt(text);
    }

    private static bool WriteFileBytes(byte[] content, string folder, string fileName, bool withMessages)
    {
        try
        {
            if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(Path.Combine(folder, fileName), content);
            return true;
        }
        catch (Exception e)
        {
            if (withMessages)
            {
                ReportError("Could not save " + Path.Combine(folder, fileName) + "\n\n" + e.Message);
            }
            return false;
        }
    }

    // C runtime allocation (malloc/free, operator new/delete).
    internal static void* AllocateMemory(uint size)
    {
        return Marshal.AllocHGlobal(new IntPtr((long)size)).ToPointer();
    }

    internal static void FreeMemory(void* memory)
    {
        if (memory != null)
        {
            Marshal.FreeHGlobal(new IntPtr(memory));
        }
    }

    internal static void* @new(uint size)
    {
        return AllocateMemory(size);
    }

    internal static void delete(void* memory, uint size)
    {
        FreeMemory(memory);
    }

    // C runtime FILE access.
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int fgetc(_iobuf* file);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int fputc(int character, _iobuf* file);

    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int ungetc(int character, _iobuf* file);

    // Reference-counted vectors of the numerical code: word 0 holds the data, word 1 the count.
    private static void ReleaseRefVector(void** fields)
    {
        int* refCount = (int*)fields[1];
        if (refCount != null)
        {
            (*refCount)--;
            if (*refCount < 1)
            {
                FreeMemory(fields[0]);
                delete(refCount, 4u);
            }
        }
        fields[0] = null;
        fields[1] = null;
    }

    private static void AssignRefVector(void** target, void** source)
    {
        if (target == source)
        {
            return;
        }
        if (source[1] != null)
        {
            (*(int*)source[1])++;
        }
        ReleaseRefVector(target);
        target[0] = source[0];
        target[1] = source[1];
    }

    internal static void IntRefVectorDestroy(TNT.abb* vector) { ReleaseRefVector((void**)vector); }

    internal static void DoubleRefVectorDestroy(TNT.abc* vector) { ReleaseRefVector((void**)vector); }

    internal static void RowRefVectorDestroy(TNT.abe* vector) { ReleaseRefVector((void**)vector); }

    internal static void AssignDoubleRefVector(TNT.abc* target, TNT.abc* source) { AssignRefVector((void**)target, (void**)source); }

    internal static void AssignRowRefVector(TNT.abe* target, TNT.abe* source) { AssignRefVector((void**)target, (void**)source); }

    /// <summary>
    /// The linear RGB of each patch of a patch set. The white-point set is defined by its name
    /// (one white patch) and the Macbeth ColorChecker by the chart the program keeps (002
    /// PatchSet, sRGB codes, row by row); the data of the other sets is not in the source, so
    /// they give null, which the callers treat as an unsupported set.
    /// </summary>
    internal static LANROREX.ColorData_RGB[] GetLinearRGBForColorPatchSet(LANROREX.ColorPatchSet colorPatchSet)
    {
        if (colorPatchSet == LANROREX.ColorPatchSet.COLOR_PATCH_SET_WHITE_POINT)
        {
            return new LANROREX.ColorData_RGB[] { new LANROREX.ColorData_RGB(1.0, 1.0, 1.0) };
        }
        if (colorPatchSet == LANROREX.ColorPatchSet.COLOR_PATCH_SET_24)
        {
            int[] chart = {
                0x735244, 0xC29682, 0x627A9D, 0x576C43, 0x8580B1, 0x67BDAA,
                0xD67E2C, 0x505BA6, 0xC15A63, 0x5E3C6C, 0x9DBC40, 0xE0A32E,
                0x383D96, 0x469449, 0xAF363C, 0xE7C71F, 0xBB5695, 0x0885A1,
                0xF3F3F2, 0xC8C8C8, 0xA0A0A0, 0x7A7A79, 0x555555, 0x343434 };
            LANROREX.ColorData_RGB[] linear = new LANROREX.ColorData_RGB[chart.Length];
            for (int i = 0; i < chart.Length; i++)
            {
                linear[i] = new LANROREX.ColorData_RGB(
                    LANROREX.ColorUtils.ApplyInverseGammaCorrection(((chart[i] >> 16) & 0xFF) / 255.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET),
                    LANROREX.ColorUtils.ApplyInverseGammaCorrection(((chart[i] >> 8) & 0xFF) / 255.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET),
                    LANROREX.ColorUtils.ApplyInverseGammaCorrection((chart[i] & 0xFF) / 255.0, QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_PC_INTERNET));
            }
            return linear;
        }
        return null;
    }

    /// <summary>
    /// Builds a six-zone curve for one attribute (hue, saturation or value) from the six zone
    /// adjustments. The curve runs once around the hue circle; each zone's adjustment sits at its
    /// centre (red at 0, yellow at 1/6, ... magenta at 5/6 of the curve) and the entries between
    /// two centres are interpolated linearly, wrapping from magenta back to red.
    /// </summary>
    internal static void BuildSixZoneCurve(LANROREX.SIX_ZONE_ATTRIBUTE colorAttribute, int reds, int yellows, int greens, int cyans, int blues, int magentas, int[] sixZonesLUT)
    {
        int[] zones = new int[] { reds, yellows, greens, cyans, blues, magentas };
        int size = sixZonesLUT.Length;
        for (int i = 0; i < size; i++)
        {
            double position = 6.0 * i / size;
            int zone = (int)position;
            double fraction = position - zone;
            int next = (zone + 1) % 6;
            sixZonesLUT[i] = (int)Math.Round(zones[zone] + (zones[next] - zones[zone]) * fraction);
        }
    }

    /// <summary>
    /// A vector asked to grow beyond what 32-bit sizes can hold.
    /// </summary>
    internal static void ThrowVectorTooLong()
    {
        throw new OutOfMemoryException("vector<T> too long");
    }

    internal static int* AllocateIntBuffer(std.li* vector, uint count)
    {
        return (int*)AllocateMemory(count * 4u);
    }

    /// <summary>
    /// One value of the non-deterministic random device.
    /// </summary>
    internal static uint ReadRandomDevice()
    {
        byte[] bytes = new byte[4];
        using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
        {
            generator.GetBytes(bytes);
        }
        return BitConverter.ToUInt32(bytes, 0);
    }

    /// <summary>
    /// Maps each left/right edge pair to a trapezoid type. Any pair not listed, including values
    /// outside the two edge kinds, asserts and then falls back to NORMAL.
    /// </summary>
    internal static trapezoid_edge_type ToTrapezoidEdgeType(QDCMTYPES.TRAPEZOID_EDGE left, QDCMTYPES.TRAPEZOID_EDGE right)
    {

        if (left == QDCMTYPES.TRAPEZOID_EDGE.STEP)
        {
            if (right == QDCMTYPES.TRAPEZOID_EDGE.STEP)
            {
                return trapezoid_edge_type.NORMAL;
            }
            else if (right == QDCMTYPES.TRAPEZOID_EDGE.SLOPE)
            {
                return trapezoid_edge_type.RIGHT_SLOP;
            }

        }
        else if (left == QDCMTYPES.TRAPEZOID_EDGE.SLOPE)
        {
            if (right == QDCMTYPES.TRAPEZOID_EDGE.STEP)
            {
                return trapezoid_edge_type.LEFT_SLOP;
            }
            else if (right == QDCMTYPES.TRAPEZOID_EDGE.SLOPE)
            {
                // Slopes on both sides map to LEFT_RECT.
                return trapezoid_edge_type.LEFT_RECT;
            }

        }

        LANROREX.DBG.Assert(false, "Missing code to handle this left-right combination");
        return trapezoid_edge_type.NORMAL; //keep the compiler happy
    }
}
