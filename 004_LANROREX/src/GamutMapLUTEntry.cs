using System.Linq;

namespace LANROREX
{
	/// <summary>
	/// This structure contains one entry in the Gamut Map LUT showing the conversion from input RGB to output RGB.
	/// </summary>
	public class GamutMapLUTEntry
	{
		#region Public Fields

		/// <summary>
		/// Both entries hold copies, so one input RGB object can be reused to build many LUT
		/// entries.
		/// </summary>
		public ColorData_RGB inputRGB;		//The RGB data within the full gamut of Source where a mapping is needed
		public ColorData_RGB outputRGB;		//The RGB data within the full gamut of Target after mapping is applied on the Source RGB values
		#endregion Public Fields

		#region Ctors

		/// <summary>
		/// Parameterized constructor
		/// </summary>
		/// <param name="inEntry">The input RGB entry</param>
		/// <param name="outEntry">The output RGB entry</param>
		public GamutMapLUTEntry(ColorData_RGB inEntry, ColorData_RGB outEntry)
		{
			// Neither entry may be null, because each is cloned.
			inputRGB = new ColorData_RGB(inEntry);
			outputRGB = new ColorData_RGB(outEntry);
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public GamutMapLUTEntry()
		{
			// The default constructor creates both RGB objects, so the fields are never null after
			// construction.
			inputRGB = new ColorData_RGB();
			outputRGB = new ColorData_RGB();
		}

		#endregion Ctors
	}
}
