/*
 * Holds the settings for a panel-only calibration sequence that covers gamut conversion, gamma
 * transition and white point. The constructor is the only member: it takes the common parameters,
 * the colour patch set, gamma choices, white-point target, display technology, dither options and
 * colour pattern, and keeps them in private fields.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using LANROREX;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace LANROREX
{
	/// <summary>
	/// This class represents the Gamut Conversion and Gamma Transition Calibration Sequence for Panel only.
	/// It derives from the ICalibrationSequence interface.
	/// </summary>
	public class CalibrationSequence_PANEL_GC_GT_WPC : ICalibrationSequence
	{
		#region Private Fields

		private CommonCalibrationParams __params;
		private ColorPatchSet __eGcGtColorPatchSet;
		private QDCMTYPES.UserPickGamma __eUserPickSourceGamma;
		private UserPickCalibPanelGamma __eCalibPanelGamma;
		private bool __useNativeWP;
		/// <summary>
		/// Target white point as CIE xy coordinates, stored whatever value __useNativeWP has.
		/// </summary>
		private double __targetWP_x;
		private double __targetWP_y;
		private double __customPanelGamma;
		private UserPickDisplayTechnology __eDisplayTechnology;

		/// <summary>
		/// The dither and colour-pattern configurations are kept exactly as they were passed to the
		/// constructor.
		/// </summary>
		private QDCMTYPES.DITHERCONFIG __ditherConfig;
		private QDCMTYPES.IGC_DITHERCONFIG __igcDitherConfig;
		private QDCMTYPES.ColorPattern __colorPatternConfig;

		#endregion Private Fields
		#region Ctors
		
		/// <summary>
		/// The flag is marked for marshalling as a one-byte value. The common parameters are
		/// wrapped in a new CommonCalibrationParams built from the argument.
		/// </summary>
		public CalibrationSequence_PANEL_GC_GT_WPC(CommonCalibrationParams @params, ColorPatchSet eGcGtColorPatchSet,
			QDCMTYPES.UserPickGamma eUserPickGamma, UserPickCalibPanelGamma eCalibPanelGamma, 
			[MarshalAs(UnmanagedType.U1)] bool useNativeWP, double targetWP_x, double targetWP_y, double customPanelGamma,UserPickDisplayTechnology eDisplayTechnology, 
			QDCMTYPES.DITHERCONFIG ditherConfig,QDCMTYPES. IGC_DITHERCONFIG igcDitherConfig, QDCMTYPES.ColorPattern colorPatternConfig)
		{
			//Params
			__params = new CommonCalibrationParams(@params);
			__eGcGtColorPatchSet = eGcGtColorPatchSet;
			__eUserPickSourceGamma = eUserPickGamma;
			__eCalibPanelGamma = eCalibPanelGamma;
			__useNativeWP = useNativeWP;
			__targetWP_x = targetWP_x;
			__targetWP_y = targetWP_y;
			__customPanelGamma = customPanelGamma;
			__eDisplayTechnology = eDisplayTechnology;

			__ditherConfig = ditherConfig;
			__igcDitherConfig = igcDitherConfig;
			__colorPatternConfig = colorPatternConfig;
		}

		#endregion Ctors
	}
}
