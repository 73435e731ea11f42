internal partial class Module1
{
	/// <summary>
	/// Copies one array header onto another and returns the target. The shared row vector is
	/// assigned by AssignRowRefVector, then the two ints in int slots 2 and 3 are copied. When both
	/// pointers are the same, nothing is touched.
	/// </summary>
	internal static unsafe TNT.abd* AssignArray(TNT.abd* target, TNT.abd* source)
	{
		// Skipping self-assignment keeps AssignRowRefVector from being handed the same vector as
		// both source and target.
		if (target != source)
		{
			AssignRowRefVector((TNT.abe*)target, (TNT.abe*)source);
			((int*)target)[2] = ((int*)source)[2];
			((int*)target)[3] = ((int*)source)[3];
		}
		return target;
	}

	/// <summary>
	/// Builds a reference-counted vector of n four-byte slots. Pointer field 0 holds the data block
	/// and field 1 holds a separately allocated counter set to 1. For n of zero or less, both
	/// fields stay null and nothing is allocated.
	/// </summary>
	internal static unsafe TNT.abe* ConstructRefVector(TNT.abe* vector, int n)
	{
		void** fields = (void**)vector;
		fields[0] = null;
		fields[1] = null;
		if (n >= 1)
		{
			uint size;
			// 1073741823 is the largest count whose byte size, n times 4, fits in a uint. For
			// example, n = 3 asks for 12 bytes, while a larger n requests uint.MaxValue instead of
			// a wrapped-around small size.
			if ((uint)n <= 1073741823u)
			{
				size = (uint)(n << 2);
			}
			else
			{
				size = uint.MaxValue;
			}
			fields[0] = AllocateMemory(size);
			void* refCount = @new(4u);
			fields[1] = refCount;
			*(int*)refCount = 1;
		}
		return vector;
	}

	/// <summary>
	/// Builds the empty form: the data and counter pointers are both null, which DestroyRefVector
	/// treats as nothing to free.
	/// </summary>
	internal static unsafe TNT.abe* ConstructRefVector(TNT.abe* vector)
	{
		void** fields = (void**)vector;
		fields[0] = null;
		fields[1] = null;
		return vector;
	}

	/// <summary>
	/// Reads pointer field 0, the data block, as an array of row pointers.
	/// </summary>
	internal static unsafe double** GetRefVectorData(TNT.abe* vector)
	{
		return *(double***)vector;
	}

	/// <summary>
	/// Follows the same steps as AssignArray: assign the shared row vector, then copy int slots 2
	/// and 3, with a guard against copying onto itself.
	/// </summary>
	internal static unsafe TNT.abd* CopyArray(TNT.abd* target, TNT.abd* source)
	{
		if (target != source)
		{
			AssignRowRefVector((TNT.abe*)target, (TNT.abe*)source);
			((int*)target)[2] = ((int*)source)[2];
			((int*)target)[3] = ((int*)source)[3];
		}
		return target;
	}

	/// <summary>
	/// Releases a vector built by ConstructRefVector. A null counter marks an empty vector, so
	/// nothing is freed. Otherwise the counter and the data block are both released and the data
	/// pointer is cleared.
	/// </summary>
	internal static unsafe void DestroyRefVector(TNT.abe* vector)
	{
		void** fields = (void**)vector;
		void* refCount = fields[1];
		if (refCount != null)
		{
			delete(refCount, 4u);
			void* data = fields[0];
			if (data != null)
			{
				FreeMemory(data);
			}
			fields[0] = null;
		}
	}

	/// <summary>
	/// Looks up the six hue adjustments by name in sixZoneIndexes and passes them to
	/// BuildSixZoneCurve in the fixed order red, yellow, green, cyan, blue, magenta; that call
	/// fills sixZonesLUT. A missing key throws KeyNotFoundException from the dictionary, and an
	/// index past the end of sixZonesUserInput throws IndexOutOfRangeException.
	/// </summary>
	internal static void ApplySixZones(LANROREX.SIX_ZONE_ATTRIBUTE colorAttribute, System.Collections.Generic.Dictionary<string, uint> sixZoneIndexes, int[] sixZonesUserInput, int[] sixZonesLUT)
	{
		int reds = sixZonesUserInput[(int)sixZoneIndexes["Reds"]];
		int yellows = sixZonesUserInput[(int)sixZoneIndexes["Yellows"]];
		int greens = sixZonesUserInput[(int)sixZoneIndexes["Greens"]];
		int cyans = sixZonesUserInput[(int)sixZoneIndexes["Cyans"]];
		int blues = sixZonesUserInput[(int)sixZoneIndexes["Blues"]];
		int magentas = sixZonesUserInput[(int)sixZoneIndexes["Magentas"]];
		BuildSixZoneCurve(colorAttribute, reds, yellows, greens, cyans, blues, magentas, sixZonesLUT);
	}

	/// <summary>
	/// Maps a calibration mode and a data option to a correction code. The results agree with the
	/// single-argument GetCorrection: for example, USER_PICK_GAMUT_MAP_17 with APPEND_GRAYS gives
	/// the same code as GAMUT_MAP_17_APPEND_GRAYS. Any pair not listed asserts and returns
	/// default(Correction).
	/// </summary>
	internal static QDCMTYPES.Correction GetCorrection(LANROREX.CalibMode calibMode, LANROREX.UserPickDataAppendAndContstraintOption dataOption)
	{
		QDCMTYPES.Correction correction = default(QDCMTYPES.Correction);
		switch (calibMode)
		{
		case LANROREX.CalibMode.USER_PICK_GAMUT_MAP_17:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		case LANROREX.CalibMode.USER_PICK_GAMUT_MAP_13:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		case LANROREX.CalibMode.USER_PICK_GAMUT_MAP_5:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		// The PCC, IGC_PCC and PCC_GC modes accept only APPEND_NONE and APPEND_GRAYS. The two
		// grays-constraint options fall through to the asserting default branch.
		case LANROREX.CalibMode.USER_PICK_PCC:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.AMOLED_3D_LUT;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HARDWARE_GM;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		case LANROREX.CalibMode.USER_PICK_IGC_PCC:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.HW_AMOLED_1_0_7_4;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		case LANROREX.CalibMode.USER_PICK_PCC_GC:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HPD_PANEL_WIEBE;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		case LANROREX.CalibMode.USER_PICK_GAMUT_MAP_9:
			switch (dataOption)
			{
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_NONE_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ;
				break;
			case LANROREX.UserPickDataAppendAndContstraintOption.APPEND_GRAYS_WITH_GRAYS_CONSTRAINT:
				correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS;
				break;
			default:
				LANROREX.DBG.Assert(false, "Unsupported UserPickDataAppendAndContstraintOption");
				break;
			}
			break;
		default:
			LANROREX.DBG.Assert(false, "Unsupported CalibMode");
			break;
		}
		return correction;
	}

	/// <summary>
	/// Maps each user pick correction type to its correction code. A type not listed asserts and
	/// returns default(Correction).
	/// </summary>
	internal static QDCMTYPES.Correction GetCorrection(LANROREX.UserPickCorrectionType userPickCorrection)
	{
		QDCMTYPES.Correction correction = default(QDCMTYPES.Correction);
		switch (userPickCorrection)
		{
		case LANROREX.UserPickCorrectionType.PCC:
			correction = QDCMTYPES.Correction.WhitePoint;
			break;
		case LANROREX.UserPickCorrectionType.IGC:
			correction = QDCMTYPES.Correction.TcomRgbR;
			break;
		case LANROREX.UserPickCorrectionType.GC:
			correction = QDCMTYPES.Correction.OSUrgbR;
			break;
		case LANROREX.UserPickCorrectionType.PA:
			correction = QDCMTYPES.Correction.OSUrgbRaw;
			break;
		case LANROREX.UserPickCorrectionType.SIX_ZONE:
			correction = QDCMTYPES.Correction.PowerCurve;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_17:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_AA;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_17_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_CAM16;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_17_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_DC_REJ;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_17_APPEND_GRAYS_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_2_0_HDR_ADD_ADD_NEW_CS;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_13:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_INTERP_ADD_ONLY;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_13_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_INTERP_ADD_ONLY;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_13_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_13_APPEND_GRAYS_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_5:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_CAM16_UCS_INTERP_ADD_ADD_DC_REJ;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_5_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3_CAM16_UCS_INTERP_ADD_ADD_DC_REJ;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_5_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_5_APPEND_GRAYS_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP_COLOR_SPACE_LIMINATION_DYNAMIC;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_9:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_9_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_CAM16;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_9_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_DC_REJ;
			break;
		case LANROREX.UserPickCorrectionType.GAMUT_MAP_9_APPEND_GRAYS_GRAYS_CONSTRAINT:
			correction = QDCMTYPES.Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_NEW_CS;
			break;
		case LANROREX.UserPickCorrectionType.PCC_FIT:
			correction = QDCMTYPES.Correction.AMOLED_3D_LUT;
			break;
		case LANROREX.UserPickCorrectionType.PCC_FIT_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HARDWARE_GM;
			break;
		case LANROREX.UserPickCorrectionType.IGC_PCC_FIT:
			correction = QDCMTYPES.Correction.HW_AMOLED_1_0_7_4;
			break;
		case LANROREX.UserPickCorrectionType.IGC_PCC_FIT_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HW_AMOLED_1_0_11_3;
			break;
		case LANROREX.UserPickCorrectionType.PCC_GC_FIT:
			correction = QDCMTYPES.Correction.IGC_DSPP_FULL_GC_DSPP;
			break;
		case LANROREX.UserPickCorrectionType.PCC_GC_FIT_APPEND_GRAYS:
			correction = QDCMTYPES.Correction.HPD_PANEL_WIEBE;
			break;
		default:
			LANROREX.DBG.Assert(false, "Unsupported UserPickCorrectionType");
			break;
		}
		return correction;
	}

	internal static void DeleteFile(string folder, string fileNameCore, string fileNameExtension)
	{
		DeleteFileIfExists(folder, fileNameCore, fileNameExtension);
	}

	/// <summary>
	/// Splits a full path into folder, core name, and extension with its leading dot removed, then
	/// deletes through DeleteFileIfExists.
	/// </summary>
	internal static void DeleteFile(string plainPathFile)
	{
		string folder = System.IO.Path.GetDirectoryName(plainPathFile);
		string core = System.IO.Path.GetFileNameWithoutExtension(plainPathFile);
		string extension = System.IO.Path.GetExtension(plainPathFile);
		if (extension.StartsWith("."))
		{
			extension = extension.Substring(1);
		}
		// When the core plus a dot equals the version prefix, the extension is joined back onto
		// the core and the extension is emptied. DeleteFileIfExists keeps an empty extension, so
		// the name it builds is the joined core followed by a trailing dot.
		if (core + "." == LANROREX.FileNameBldr.StringVersionPrefix())
		{
			string suffix;
			if (extension.StartsWith("."))
			{
				suffix = extension;
			}
			else
			{
				suffix = "." + extension;
			}
			core = core + suffix;
			extension = "";
		}
		DeleteFileIfExists(folder, core, extension);
	}

	/// <summary>
	/// An empty extension is kept as empty, so the path ends in "core." Any other extension is
	/// replaced by the result of GetTextFileExtension(), so only that extension is ever deleted.
	/// </summary>
	internal static void DeleteFileIfExists(string folder, string fileNameCore, string fileNameExtension)
	{
		string extension;
		if (fileNameExtension == "")
		{
			extension = fileNameExtension;
		}
		else
		{
			extension = GetTextFileExtension();
		}
		// The folder and name are joined with a backslash, so a folder that already ends in a
		// separator yields a doubled one.
		string fileName = fileNameCore + "." + extension;
		string path = folder + "\\" + fileName;
		// Checking first means a missing file is skipped without error.
		if (System.IO.File.Exists(path))
		{
			System.IO.File.Delete(path);
		}
	}

	/// <summary>
	/// Wraps a fresh copy of the dither pattern in a list.
	/// </summary>
	internal static System.Collections.Generic.List<uint> GetDitherPatternList()
	{
		return new System.Collections.Generic.List<uint>(GetDitherPattern());
	}

	/// <summary>
	/// Returns a new array on each call, so a caller may change it without affecting later calls.
	/// The sixteen entries hold each value from 0 to 15 exactly once.
	/// </summary>
	internal static uint[] GetDitherPattern()
	{
		return new uint[] { 3u, 15u, 1u, 13u, 11u, 7u, 9u, 5u, 0u, 12u, 2u, 14u, 8u, 4u, 10u, 6u };
	}

	internal static QDCMTYPES.DITHERCONFIG GetDefaultDitherConfig()
	{
		return new QDCMTYPES.DITHERCONFIG(false, 8u, 8u, 8u, 0u, default(QDCMTYPES.DITHER_MODE));
	}

	/// <summary>
	/// Returns the file contents read by GetStringFromFile, passing withMessages through.
	/// </summary>
	internal static string ConvertFile(string file, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool withMessages)
	{
		string result;
		if (System.IO.Path.GetExtension(file) == "." + GetTextFileExtension())
		{
			result = LANROREX.FileUtils.GetStringFromFile(file, withMessages);
		}
		else
		{
			result = LANROREX.FileUtils.GetStringFromFile(file, withMessages);
		}
		return result;
	}

	/// <summary>
	/// Reads the file through GetStrFromFile with the ".txt" extension.
	/// </summary>
	internal static string ConvertToTxt(string fileTxt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool withMessages)
	{
		return LANROREX.FileUtils.GetStrFromFile(fileTxt, ".txt");
	}

	/// <summary>
	/// Reads the file through GetStrFromFile with the ".html" extension.
	/// </summary>
	internal static string ConvertToHtml(string fileTxt, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool withMessages)
	{
		return LANROREX.FileUtils.GetStrFromFile(fileTxt, ".html");
	}

	/// <summary>
	/// Looks for the panel GC extension in the folder for the MDP version's marketing name. A
	/// single "&lt;name&gt;.txt" file is preferred. Failing that, the path of the "_R" file is
	/// returned, but only when the "_R", "_G" and "_B" files all exist. In every other case the
	/// result is null, which callers must check.
	/// </summary>
	internal static string GetExtensionPanelGCFile(string extensionName, LANROREX.MdpVersion mdpVersion)
	{
		string folder = LANROREX.PathFileBldr.ExtensionsPanelGCFolder(LANROREX.MdpVersion.GetMarketingNameFromMdpVersion(mdpVersion));
		string file = folder + "//" + extensionName + ".txt";
		if (!System.IO.File.Exists(file))
		{
			if (System.IO.File.Exists(folder + "//" + extensionName + "_R.txt") && System.IO.File.Exists(folder + "//" + extensionName + "_G.txt") && System.IO.File.Exists(folder + "//" + extensionName + "_B.txt"))
			{
				file = folder + "//" + extensionName + "_R.txt";
			}
			else
			{
				file = null;
			}
		}
		return file;
	}

	/// <summary>
	/// Reads each native rgb_entry as six ints: input r, g, b followed by output r, g, b. dst must
	/// hold at least count entries; because count is a ushort, at most 65535 entries are copied.
	/// </summary>
	internal static unsafe void CopyGamutMapEntries(QDCMTYPES.GAMUTMAPEntry[] dst, rgb_entry* pSrc, ushort count)
	{
		for (ushort index = 0; index < count; index++)
		{
			int* entry = (int*)(pSrc + index);
			dst[index].@in.r = (uint)entry[0];
			dst[index].@in.g = (uint)entry[1];
			dst[index].@in.b = (uint)entry[2];
			dst[index].@out.r = (uint)entry[3];
			dst[index].@out.g = (uint)entry[4];
			dst[index].@out.b = (uint)entry[5];
		}
	}

	/// <summary>
	/// Reverse of the overload above: writes the managed entries into native six-int records in the
	/// same field order.
	/// </summary>
	internal static unsafe void CopyGamutMapEntries(rgb_entry* pDst, QDCMTYPES.GAMUTMAPEntry[] src, ushort count)
	{
		for (ushort index = 0; index < count; index++)
		{
			int* entry = (int*)(pDst + index);
			entry[0] = (int)src[index].@in.r;
			entry[1] = (int)src[index].@in.g;
			entry[2] = (int)src[index].@in.b;
			entry[3] = (int)src[index].@out.r;
			entry[4] = (int)src[index].@out.g;
			entry[5] = (int)src[index].@out.b;
		}
	}

	/// <summary>
	/// Copies count six-int records field by field between two native buffers.
	/// </summary>
	internal static unsafe void CopyGamutMapEntries(rgb_entry* pDst, rgb_entry* pSrc, ushort count)
	{
		for (ushort index = 0; index < count; index++)
		{
			int* target = (int*)(pDst + index);
			int* source = (int*)(pSrc + index);
			target[0] = source[0];
			target[1] = source[1];
			target[2] = source[2];
			target[3] = source[3];
			target[4] = source[4];
			target[5] = source[5];
		}
	}

	/// <summary>
	/// Sets all six fields of every entry from indexFirst to indexLast, inclusive, to valueToSet.
	/// When indexFirst is greater than indexLast, nothing is written.
	/// </summary>
	internal static unsafe void FillGamutMapEntries(rgb_entry* pDst, uint valueToSet, ushort indexFirst, ushort indexLast)
	{
		ushort index = indexFirst;
		if (indexFirst <= indexLast)
		{
			do
			{
				int* entry = (int*)(pDst + index);
				entry[0] = (int)valueToSet;
				entry[1] = (int)valueToSet;
				entry[2] = (int)valueToSet;
				entry[3] = (int)valueToSet;
				entry[4] = (int)valueToSet;
				entry[5] = (int)valueToSet;
				index = (ushort)(index + 1);
			} while (index <= indexLast);
		}
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool IsIdentityGamutMap(rgb_entry* entries, ushort indexFirst, ushort indexLast)
	{
		ushort index = indexFirst;
		if (indexFirst <= indexLast)
		{
			do
			{
				int* entry = (int*)(entries + index);
				if (entry[0] != entry[3] || entry[1] != entry[4] || entry[2] != entry[5])
				{
					return false;
				}
				index = (ushort)(index + 1);
			} while (index <= indexLast);
		}
		return true;
	}

	/// <summary>
	/// Copies each entry's input colour into a new array of the same length. A null table asserts
	/// and returns null.
	/// </summary>
	internal static LANROREX.ColorData_RGB[] GetInputRGB(LANROREX.GamutMapLUTEntry[] gamutMapLUT)
	{
		if (gamutMapLUT == null)
		{
			LANROREX.DBG.Assert(false, "Empty GamutMapLUT");
			return null;
		}
		LANROREX.ColorData_RGB[] inputs = new LANROREX.ColorData_RGB[gamutMapLUT.Length];
		for (int index = 0; index < gamutMapLUT.Length; index++)
		{
			inputs[index] = new LANROREX.ColorData_RGB(gamutMapLUT[index].inputRGB);
		}
		return inputs;
	}

	/// <summary>
	/// Works like GetInputRGB, but copies the output colours.
	/// </summary>
	internal static LANROREX.ColorData_RGB[] GetOutputRGB(LANROREX.GamutMapLUTEntry[] gamutMapLUT)
	{
		if (gamutMapLUT == null)
		{
			LANROREX.DBG.Assert(false, "Empty GamutMapLUT");
			return null;
		}
		LANROREX.ColorData_RGB[] outputs = new LANROREX.ColorData_RGB[gamutMapLUT.Length];
		for (int index = 0; index < gamutMapLUT.Length; index++)
		{
			outputs[index] = new LANROREX.ColorData_RGB(gamutMapLUT[index].outputRGB);
		}
		return outputs;
	}

	/// <summary>
	/// Pairs the two arrays index by index into a new table. If either array is null, or the
	/// lengths differ, it asserts and returns null.
	/// </summary>
	internal static LANROREX.GamutMapLUTEntry[] CreateGamutMapLUT(LANROREX.ColorData_RGB[] inLUTEntries, LANROREX.ColorData_RGB[] outLUTEntries)
	{
		if (inLUTEntries != null && outLUTEntries != null)
		{
			int count = inLUTEntries.Length;
			if (count != outLUTEntries.Length)
			{
				LANROREX.DBG.Assert(false, "Dimension mismatch");
				return null;
			}
			LANROREX.GamutMapLUTEntry[] lut = new LANROREX.GamutMapLUTEntry[count];
			for (int index = 0; index < lut.Length; index++)
			{
				lut[index] = new LANROREX.GamutMapLUTEntry(inLUTEntries[index], outLUTEntries[index]);
			}
			return lut;
		}
		LANROREX.DBG.Assert(false, "Empty handle");
		return null;
	}

	/// <summary>
	/// Derives the per-axis node count from the table size by a rounded cube root: 4913 entries
	/// give 17, 2197 give 13, and 125 give 5. Only those three sizes are accepted; any other
	/// asserts and returns null.
	/// </summary>
	internal static int[] GetBaseNodes(LANROREX.GamutMapLUTEntry[] gamutMapLUT)
	{
		LANROREX.ColorData_RGB[] inputs = GetInputRGB(gamutMapLUT);
		int nodeCount = (int)System.Math.Round(System.Math.Pow((double)inputs.Length, 0.3333333333333333));
		switch (nodeCount)
		{
		case 17:
		case 13:
		case 5:
			int found = 0;
			int[] nodes = new int[nodeCount];
			// Collects the gray entries, where R, G and B are equal, in table order, and each one
			// becomes a node value truncated to int. For example, if the grays met in a 5-node
			// table have inputs 0, 64, 128, 192 and 255, the result is those five values in that
			// order.
			for (int index = 0; index < gamutMapLUT.Length; index++)
			{
				LANROREX.ColorData_RGB input = inputs[index];
				double red = input.R;
				double green = input.G;
				if (red == green && green == input.B)
				{
					nodes[found] = (int)red;
					found = found + 1;
				}
			}
			return nodes;
		}
		LANROREX.DBG.Assert(false, "Unexpected number of base node entries");
		return null;
	}

	/// <summary>
	/// Returns a copy of the output colour of the first entry whose input equals the given colour
	/// under ColorData_RGB_EqualityComparer, or null if none matches. The table itself is not
	/// changed.
	/// </summary>
	internal static LANROREX.ColorData_RGB FindOutputRGB(LANROREX.GamutMapLUTEntry[] gamutMapLUT, LANROREX.ColorData_RGB inGamutMapLUTentry)
	{
		for (int index = 0; index < gamutMapLUT.Length; index++)
		{
			if (new LANROREX.ColorData_RGB_EqualityComparer().Equals(gamutMapLUT[index].inputRGB, inGamutMapLUTentry))
			{
				return new LANROREX.ColorData_RGB(gamutMapLUT[index].outputRGB);
			}
		}
		return null;
	}

	/// <summary>
	/// Overwrites, in place, the output R, G and B of the first entry whose input matches, and
	/// returns true. Later entries with the same input are left alone. Returns false when nothing
	/// matches.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool SetOutputRGB(LANROREX.GamutMapLUTEntry[] gamutMapLUT, LANROREX.ColorData_RGB inGamutMapLUTentry, LANROREX.ColorData_RGB newOutGamutMapLUTentry)
	{
		for (int index = 0; index < gamutMapLUT.Length; index++)
		{
			if (new LANROREX.ColorData_RGB_EqualityComparer().Equals(gamutMapLUT[index].inputRGB, inGamutMapLUTentry))
			{
				gamutMapLUT[index].outputRGB.R = newOutGamutMapLUTentry.R;
				gamutMapLUT[index].outputRGB.G = newOutGamutMapLUTentry.G;
				gamutMapLUT[index].outputRGB.B = newOutGamutMapLUTentry.B;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// No setup is done; the device pointer is returned as it is.
	/// </summary>
	internal static unsafe std.random_device* ConstructRandomDevice(std.random_device* device)
	{
		return device;
	}

	/// <summary>
	/// The device argument is not read; each value comes from ReadRandomDevice.
	/// </summary>
	internal static unsafe uint NextRandomDeviceValue(std.random_device* device)
	{
		return ReadRandomDevice();
	}

	/// <summary>
	/// Tells which side of the directed line from boundary[0] to boundary[1] the point lies on,
	/// using the z component of the cross product of (boundary[0] - point) and (boundary[1] -
	/// boundary[0]). With a boundary from (0,0) to (1,0), the point (0,-1) gives z = -1 and returns
	/// true, while (0,1) gives z = 1 and returns false. A point on the line gives 0 and counts as
	/// true.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsPointRightOfBoundary(LANROREX.CartesianPoint2D point, LANROREX.CartesianPoint2D[] boundary)
	{
		bool isValid = boundary.Length == 2;
		// The assert does not return early: the first two points are used whatever the array
		// length.
		LANROREX.DBG.Assert(isValid, "Wrong boundary information");
		double[] toBoundary = new double[] { boundary[0].x - point.x, boundary[0].y - point.y, 0d };
		double[] boundaryVector = new double[] { boundary[1].x - boundary[0].x, boundary[1].y - boundary[0].y, 0d };
		return LANROREX.NumericalUtils.GetCrossProductOf3DVectors(toBoundary, boundaryVector)[2] <= 0d;
	}

	/// <summary>
	/// The vector layout is three pointers: begin, end, and end of capacity. This sets the iterator
	/// to field 1, the end.
	/// </summary>
	internal static unsafe std.adg* GetVectorEnd(std.lf* vector, std.adg* iterator)
	{
		*(int**)iterator = ((int**)vector)[1];
		return iterator;
	}

	/// <summary>
	/// Sets the iterator to field 0, the first element.
	/// </summary>
	internal static unsafe std.adg* GetVectorBegin(std.lf* vector, std.adg* iterator)
	{
		*(int**)iterator = *(int**)vector;
		return iterator;
	}

	/// <summary>
	/// Slot 1249 holds the tempering mask used by NextMersenneTwister; -1 sets every bit, so that
	/// step is effectively unmasked. The state is then seeded with multiplier 1812433253.
	/// </summary>
	internal static unsafe std.adh* ConstructMt19937(std.adh* engine, uint seed)
	{
		((int*)engine)[1249] = -1;
		SeedMersenneTwister((std.adk*)engine, seed, 1812433253u);
		return engine;
	}

	/// <summary>
	/// Works like ConstructMt19937, but with a caller-chosen tempering mask and seed multiplier.
	/// </summary>
	internal static unsafe std.adk* ConstructMersenneTwister(std.adk* engine, uint seed, uint temperingMask, uint multiplier)
	{
		((uint*)engine)[1249] = temperingMask;
		SeedMersenneTwister(engine, seed, multiplier);
		return engine;
	}

	/// <summary>
	/// Stores only the element pointer; the container argument is not used.
	/// </summary>
	internal static unsafe std.adg* ConstructVectorIterator(std.adg* iterator, int* pointer, std._Container_base0* container)
	{
		*(int**)iterator = pointer;
		return iterator;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool AllocateVector(std.lf* vector, uint newCapacity)
	{
		int** fields = (int**)vector;
		fields[0] = null;
		fields[1] = null;
		fields[2] = null;
		if (newCapacity == 0u)
		{
			return false;
		}
		if (newCapacity > 1073741823u)
		{
			ThrowVectorTooLong();
		}
		int* buffer = AllocateIntBuffer((std.li*)vector, newCapacity);
		fields[0] = buffer;
		fields[1] = buffer;
		fields[2] = buffer + newCapacity;
		return true;
	}

	/// <summary>
	/// Fills state slots 1 to 624. Slot 1 gets the seed, and each following slot i+1 gets i plus
	/// (the previous value xored with itself shifted right by 30) times the multiplier. Setting the
	/// index in slot 0 to 624 makes the first NextMersenneTwister call run RefillLower before any
	/// value is read.
	/// </summary>
	internal static unsafe void SeedMersenneTwister(std.adk* engine, uint seed, uint multiplier)
	{
		uint* state = (uint*)engine;
		state[1] = seed;
		uint previous = seed;
		int position = 1;
		do
		{
			uint value = (uint)position + ((previous >> 30) ^ previous) * multiplier;
			state[position + 1] = value;
			previous = value;
			position = position + 1;
		} while (position < 624);
		state[0] = 624u;
	}

	internal static unsafe std.adm* ConstructVectorConstIterator(std.adm* iterator, int* pointer, std._Container_base0* container)
	{
		*(int**)iterator = pointer;
		return iterator;
	}

	/// <summary>
	/// Exchanges the two ints through a temporary; passing the same pointer twice leaves the value
	/// unchanged.
	/// </summary>
	internal static unsafe void Swap(int* left, int* right)
	{
		int temp = *left;
		*left = *right;
		*right = temp;
	}

	internal static unsafe std.lm* ForwardFunction(std.lm* value)
	{
		return value;
	}

	/// <summary>
	/// Builds an empty vector: begin, end and capacity pointers are all null, and the allocator is
	/// not read.
	/// </summary>
	internal static unsafe std.lh* ConstructEmptyVector(std.lh* vector, std.li* allocator)
	{
		int** fields = (int**)vector;
		fields[0] = null;
		fields[1] = null;
		fields[2] = null;
		return vector;
	}

	/// <summary>
	/// Sets the layout that NextRandomIndex and NextRandomBits read: the engine pointer, then 32 as
	/// the bits per draw, then -1 (all bits set) as the largest accepted draw.
	/// </summary>
	internal static unsafe std.adq* ConstructRandomRange(std.adq* range, std.adh* engine)
	{
		*(std.adh**)range = engine;
		((int*)range)[1] = 32;
		((int*)range)[2] = -1;
		return range;
	}

	internal static uint GetMaxValue()
	{
		return uint.MaxValue;
	}

	internal static uint GetMinValue()
	{
		return 0u;
	}

	internal static unsafe int* GetIteratorPointer(std.adg* iterator)
	{
		return *(int**)iterator;
	}

	internal static unsafe std.li* Forward(std.li* argument)
	{
		return argument;
	}

	/// <summary>
	/// Clears the three vector pointers, as ConstructEmptyVector does; the tag and allocator are
	/// not read.
	/// </summary>
	internal static unsafe std.ll* ConstructCompressedPair(std.ll* pair, std._One_then_variadic_args_t tag, std.li* allocator)
	{
		int** fields = (int**)pair;
		fields[0] = null;
		fields[1] = null;
		fields[2] = null;
		return pair;
	}

	/// <summary>
	/// Returns a value in [0, index) with equal chance for each, using rejection. The shift is
	/// split into fields[1]-1 and then 1 because C# masks a uint shift count to five bits: a single
	/// shift by 32 would leave the value unchanged, while 31 followed by 1 clears it. With 32 bits
	/// per draw, one pass is enough and limit becomes 4294967295.
	/// </summary>
	internal static unsafe int NextRandomIndex(std.adq* range, int index)
	{
		int* fields = (int*)range;
		uint result;
		uint limit;
		do
		{
			result = 0u;
			limit = 0u;
			while (limit < (uint)(index - 1))
			{
				result = result << fields[1] - 1 << 1;
				uint value;
				do
				{
					value = NextMersenneTwister(*(std.adk**)range);
				} while (value > (uint)fields[2]);
				result = result | value;
				limit = limit << fields[1] - 1 << 1 | (uint)fields[2];
			}
		} while (result / (uint)index >= limit / (uint)index && (int)(limit % (uint)index) != index - 1);
		return (int)(result % (uint)index);
	}

	internal static unsafe int* UnwrapIterator(std.adg* iterator)
	{
		return *(int**)iterator;
	}

	/// <summary>
	/// Draws until the value is at most the mask in slot 2. With the -1 mask set by
	/// ConstructRandomRange, the first draw is always kept.
	/// </summary>
	internal static unsafe uint NextRandomBits(std.adq* range)
	{
		uint* mask = (uint*)range + 2;
		uint value;
		do
		{
			value = NextMersenneTwister(*(std.adk**)range);
		} while (value > *mask);
		return value;
	}

	/// <summary>
	/// The state uses these uint slots: slot 0 holds the read index, slots 1 to 1248 hold a
	/// double-length buffer of two 624-word halves, and slot 1249 holds the tempering mask. Reading
	/// runs through one half while the other is regenerated: at index 624, RefillLower writes the
	/// upper half; at 1248, RefillUpper rewrites the lower half and resets the index to 0.
	/// </summary>
	internal static unsafe uint NextMersenneTwister(std.adk* engine)
	{
		uint* state = (uint*)engine;
		uint index = state[0];
		if (index == 624u)
		{
			RefillLower(engine);
		}
		else if (1248u <= index)
		{
			RefillUpper(engine);
		}
		index = state[0];
		uint value = state[index + 1];
		state[0] = index + 1;
		// C# binds & tighter than ^, so this xors in (value >> 11) masked by slot 1249. The next
		// two lines mask before shifting, because the parentheses group the & first.
		value = value ^ state[1249] & value >> 11;
		value = value ^ (value & 0xFF3A58ADu) << 7;
		value = value ^ (value & 0xFFFFDF8Cu) << 15;
		return value >> 18 ^ value;
	}

	/// <summary>
	/// Builds the upper half, slots 625 to 1248, from the lower half. Each step takes the top bit
	/// of one word and the low 31 bits of the next, shifts that right by 1, and xors in 0x9908B0DF
	/// when the combined word is odd. The result is then xored with the word 397 places ahead.
	/// </summary>
	internal static unsafe void RefillLower(std.adk* engine)
	{
		uint* current = (uint*)engine + 2;
		uint remaining = 624u;
		do
		{
			// ((a ^ b) & 0x7FFFFFFF) ^ a keeps a's top bit and b's low 31 bits. On the last step,
			// b is slot 625, which the first step wrote, so the half wraps around.
			uint value = ((current[-1] ^ current[0]) & 0x7FFFFFFFu) ^ current[-1];
			uint twist;
			if ((value & 1u) == 0u)
			{
				twist = 0u;
			}
			else
			{
				twist = 0x9908B0DFu;
			}
			// current[396] starts at slot 398. Once it passes slot 624, it reads words that this
			// pass has already written.
			current[623] = current[396] ^ value >> 1 ^ twist;
			current = current + 1;
			remaining = remaining - 1u;
		} while (remaining > 0u);
	}

	/// <summary>
	/// Rewrites the lower half, slots 1 to 624, from the upper half, then sets the index to 0. The
	/// three stages let the word 397 places ahead wrap from the end of the upper half back to the
	/// newly written lower words.
	/// </summary>
	internal static unsafe void RefillUpper(std.adk* engine)
	{
		uint* state = (uint*)engine;
		// The first 227 steps: slots 625 to 851, each paired with its next word, produce slots 1
		// to 227, xored with slots 1022 to 1248.
		uint* current = state + 625;
		uint remaining = 227u;
		do
		{
			uint* next = current + 1;
			uint value = ((*next ^ *current) & 0x7FFFFFFFu) ^ *current;
			uint twist;
			if ((value & 1u) == 0u)
			{
				twist = 0u;
			}
			else
			{
				twist = 0x9908B0DFu;
			}
			current[-624] = current[397] ^ value >> 1 ^ twist;
			current = next;
			remaining = remaining - 1u;
		} while (remaining > 0u);
		// The next 396 steps: slots 852 to 1247 produce slots 228 to 623. The third word now comes
		// from slots 1 to 396, which were already rewritten above.
		current = state + 852;
		remaining = 396u;
		do
		{
			uint* next = current + 1;
			uint value = ((*next ^ *current) & 0x7FFFFFFFu) ^ *current;
			uint twist;
			if ((value & 1u) == 0u)
			{
				twist = 0u;
			}
			else
			{
				twist = 0x9908B0DFu;
			}
			current[-624] = current[-851] ^ value >> 1 ^ twist;
			current = next;
			remaining = remaining - 1u;
		} while (remaining > 0u);
		// The last word pairs slot 1248's top bit with the low bits of the new slot 1, and xors in
		// slot 397 to complete slot 624.
		uint last = ((state[1248] ^ state[1]) & 0x7FFFFFFFu) ^ state[1248];
		uint lastTwist;
		if ((last & 1u) == 0u)
		{
			lastTwist = 0u;
		}
		else
		{
			lastTwist = 0x9908B0DFu;
		}
		state[624] = state[397] ^ last >> 1 ^ lastTwist;
		state[0] = 0u;
	}
}
