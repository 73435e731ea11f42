/*
 * Holds pairs of source and destination RGB colours for gamut expansion, built either from arrays
 * or by Load. Load reads a JSON file into filetype, format and a flat float array, then splits
 * that array into the pairs, returning null whenever a check fails.
 */
using System.IO;
using System.Web.Script.Serialization;

namespace LANROREX
{
	//Structure to hold custom gamut expansion settings when user changes default expansion settings
	public class CustomGamutExpansionInfo
	{
		public int numExpansionPatchPairs;
		public ColorData_RGB[] expansionDataSrc;
		public ColorData_RGB[] expansionDataDst;
		public string filetype { set; get; }
		public string format { set; get; }
		public float[] data { set; get; }

		public static CustomGamutExpansionInfo Load(string filePath)
		{
			// Exceptions from reading the file or deserializing it are not caught here and reach
			// the caller.
			var jsonObject = File.ReadAllText(filePath);
			var result = new JavaScriptSerializer().Deserialize<CustomGamutExpansionInfo>(jsonObject);

			DBG.Assert(result.filetype != null, "Missing filetype in gamut color map file");
			if (result.filetype == null)
			{
				return null;
			}

			DBG.Assert(result.filetype == "gamut_color_map", "Invalid filetype of gamut color map file");
			if (result.filetype != "gamut_color_map")
			{
				return null;
			}

			DBG.Assert(result.format != null, "Missing format in gamut color map file");
			if (result.format == null)
			{
				return null;
			}

			DBG.Assert(result.format == "rgbrgb", "Invalid format of gamut color map file");
			if (result.format != "rgbrgb")
			{
				return null;
			}

			DBG.Assert(result.data != null, "Missing data in gamut color map file");
			if (result.data == null)
			{
				return null;
			}

			//number of entries
			int entriesCount = result.data.GetLength(0) / 6;
			// data must hold a whole number of six-float entries. For example, 12 values give 2
			// entries; 13 values also give 2 by integer division, but 2 × 6 ≠ 13, so null is
			// returned.
			DBG.Assert(entriesCount * 6 == result.data.GetLength(0), "Missing elements in data in gamut color map file");
			if (entriesCount * 6 != result.data.GetLength(0))
			{
				return null;
			}

			result.numExpansionPatchPairs = entriesCount;
			result.expansionDataSrc = new ColorData_RGB[entriesCount];
			result.expansionDataDst = new ColorData_RGB[entriesCount];
			// kk points one past each entry's start: entry 0 uses data[0..2] as source and
			// data[3..5] as destination, and entry 1 uses data[6..8] and data[9..11].
			for (int ii = 0, kk = 1; ii < entriesCount; ii++)
			{
				var dataArray = result.data;
				result.expansionDataSrc[ii] = new ColorData_RGB(dataArray[kk - 1], dataArray[kk + 0], dataArray[kk + 1]);
				result.expansionDataDst[ii] = new ColorData_RGB(dataArray[kk + 2], dataArray[kk + 3], dataArray[kk + 4]);
				kk += 6;
			}

			return result;
		}

		/// <summary>
		/// Copies each pair into new ColorData_RGB objects. Both arrays need at least numEntries
		/// elements, and numEntries 0 gives empty arrays rather than the nulls of the parameterless
		/// constructor.
		/// </summary>
		public CustomGamutExpansionInfo(int numEntries, ColorData_RGB[] expDataSrc, ColorData_RGB[] expDataDst)
		{
			numExpansionPatchPairs = numEntries;
			expansionDataSrc = new ColorData_RGB[numEntries];
			expansionDataDst = new ColorData_RGB[numEntries];
			for (var ii = 0; ii < numEntries; ii++)
			{
				expansionDataSrc[ii] = new ColorData_RGB(expDataSrc[ii]);
				expansionDataDst[ii] = new ColorData_RGB(expDataDst[ii]);
			}
		}

		public CustomGamutExpansionInfo()
		{
			numExpansionPatchPairs = 0;
			expansionDataSrc = null;
			expansionDataDst = null;
		}
	}
}
