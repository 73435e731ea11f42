/*
 * Declares the service's shared state and wires the service into the framework. The constructor
 * names the service and runs Initialize, which already sends intents to other services while it
 * builds the gamma list. RegisterHandlers routes every action to the single HandleIntent, and
 * RegisterDataTypes describes the keys each action reads from or writes back to its intent.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
	public partial class PanelGC_Service : Talvavan.RALDALIN.Tools.Framework.Service, IDisposable
	{
		/// <summary>
		/// Index of the assumed pick in __panelGammas. SetUserPickedPanelGamma sets it in the
		/// AnyTypeModulatorsDisabled category, and AddUserPickPanelGammaExtension resets it to 0
		/// when it removes the picked item.
		/// </summary>
		private int __userPickAssumedPanelGamma;
		/// <summary>
		/// The assumed pick itself. UpdateRegistersWithAssumedPanelGamma casts it to
		/// ItemUserPickGamma and falls back to USER_PICK_GAMMA_1P7 when it is null.
		/// </summary>
		private object __userPickAssumedPanelGammaItem;
		private int __initialAssumedPanelGamma;
		/// <summary>
		/// Index of the correction pick. It is -1 until one is set, and while it is negative no
		/// correction is uploaded.
		/// </summary>
		private int __userPickCorrectionPanelGamma;
		/// <summary>
		/// The correction pick. Its ToString gives the list name from which the channel file paths
		/// are rebuilt.
		/// </summary>
		private object __userPickCorrectionPanelGammaItem;
		/// <summary>
		/// Rounding sent with every LUT upload, whether from presets, files or freedraw; Initialize
		/// sets it to ROUND_10_BITS_TO_8_BITS.
		/// </summary>
		private QDCMTYPES.GC_ROUNDING __gcRounding;
		/// <summary>
		/// The pick list: ItemUserPickGamma entries in the assumed category, name strings in the
		/// corrections category.
		/// </summary>
		private System.Collections.Generic.List<object> __panelGammas;
		/// <summary>
		/// Decides which list is built, which pick SetUserPickedPanelGamma writes and which upload
		/// UpdatePanelGammaAdjustment runs.
		/// </summary>
		private QDCMTYPES.CorrectionsModeCategoryForPanelGamma __correctionsModeCategory;
		/// <summary>
		/// When true, Module1.ClampControlPoints runs over every curve segment before sampling. This happens for
		/// both the chart plot and the uploaded LUT, so the two agree.
		/// </summary>
		private bool __freedrawDebugApplyConstraint;
		/// <summary>
		/// One context per freedraw curve. Combined feeds all channels unless
		/// __freedrawSeparateRGBMode is set, in which case R, G and B are used.
		/// </summary>
		private PanelGC_Service.FreedrawContext __freedrawCombinedCtx;
		private PanelGC_Service.FreedrawContext __freedrawRedCtx;
		private PanelGC_Service.FreedrawContext __freedrawGreenCtx;
		private PanelGC_Service.FreedrawContext __freedrawBlueCtx;
		/// <summary>
		/// Chooses which contexts build the LUT on apply and save. It is written to the control
		/// point XML and read back from it.
		/// </summary>
		private bool __freedrawSeparateRGBMode;

		public PanelGC_Service()
		{
			Name = "Panel GC Service";
			// Initialize calls GetExtensionsFolder, so a GET_EXTENSION_FOLDER intent already goes
			// out while the service is being constructed.
			Initialize();
		}

		private void ReleaseResources()
		{
		}

		protected override void RegisterHandlers()
		{
			// Every action goes to the same HandleIntent, which picks a branch by Action. A new
			// action needs a line here to be delivered at all, and a branch there to be answered.
			SetIntentHandler("ADD_USERPICK_PGC_EXTENSION", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("GET_USERPICK_PGC_LIST", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("SET_USERPICK_PGC", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("GET_USERPICK_ASSUMED_PGC", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("GET_USERPICK_CORRECTION_PGC", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("REFRESH_ASSUMED_PGC_LIST_WITH_NEW_EXTENSIONS", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("REFRESH_CORRECTIONS_PGC_LIST", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("UPDATE_PGC_ADJUSTMENT", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("SET_PGC_CATEGORY", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("SET_PGC_ROUNDING", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_APPLY_HWLUT", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_SET_ENABLE_SEPARATE_RGB_MODE", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_SAVE_AS_EXTENSION", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_SAVE_AS_CORRECTION", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_SET_LINEAR_MODE", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
			SetIntentHandler("PGC_GET_EXTENSION_FOLDER", new Talvavan.RALDALIN.Tools.Framework.IntentHandler(HandleIntent));
		}

		protected override void RegisterDataTypes()
		{
			// Each entry pairs an intent data key with a description, and the keys must match the
			// strings HandleIntent reads and writes. Actions that carry no data, such as
			// UPDATE_PGC_ADJUSTMENT and the two REFRESH actions, get no entry.
			SetDataType("ADD_USERPICK_PGC_EXTENSION", new string[2] {"file_name", "loads the given extension file into the PGC list"});
			SetDataType("ADD_USERPICK_PGC_EXTENSION", new string[2] {"file_name", "loads the given extension file into the PGC list"});
			SetDataType("ADD_USERPICK_PGC_EXTENSION", new string[2] {"item", "return value - the extension item that was added"});
			// pgc_list is whichever list the current category last built, so SET_PGC_CATEGORY
			// decides its contents.
			SetDataType("GET_USERPICK_PGC_LIST", new string[2] {"pgc_list", "return value -- the list of assumed or correction gammas, depending on PGC Category set"});
			SetDataType("SET_USERPICK_PGC", new string[2] {"index", "index of selected (assumed or correction) gamma in list"});
			SetDataType("SET_USERPICK_PGC", new string[2] {"item", "object of selected (assumed or correction) gamma in list"});
			SetDataType("GET_USERPICK_ASSUMED_PGC", new string[2] {"index", "index of selected assumed (preset) gamma in list"});
			SetDataType("GET_USERPICK_ASSUMED_PGC", new string[2] {"item", "ItemUserPickGamma of selected assumed (preset) gamma in list"});
			SetDataType("GET_USERPICK_CORRECTION_PGC", new string[2] {"index", "index of selected correction gamma in list"});
			SetDataType("GET_USERPICK_CORRECTION_PGC", new string[2] {"item", "ItemUserPickGamma of selected correction gamma in list"});
			SetDataType("SET_PGC_CATEGORY", new string[2] {"category", "QDCMTYPES::CorrectionsModeCategoryForPanelGamma -- PGC category indicating to use either assumed gamma list or correction gamma list"});
			SetDataType("SET_PGC_ROUNDING", new string[2] {"rounding", "QDCMTYPES::GC_ROUNDING -- PGC rounding setting"});
			SetDataType("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", new string[2] {"combined_control_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", new string[2] {"red_control_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", new string[2] {"green_control_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS", new string[2] {"blue_control_points", "return value - data point list"});
			// HandleIntent matches these curve ids exactly and with case.
			SetDataType("PGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST", new string[2] {"curveId", "curve identifier (Combined, R, G, B)"});
			SetDataType("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", new string[2] {"combined_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", new string[2] {"red_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", new string[2] {"green_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_GET_INTERPOLATED_POINTS_LISTS", new string[2] {"blue_points", "return value - data point list"});
			SetDataType("PGC_FREEDRAW_APPLY_HWLUT", new string[2] {"curveId", "String^ - curve identifier (Combined, R, G, B)"});
			SetDataType("PGC_FREEDRAW_SET_ENABLE_SEPARATE_RGB_MODE", new string[2] {"enable", "Boolean - true to enable Separate RGB mode"});
			SetDataType("PGC_FREEDRAW_SAVE_AS_EXTENSION", new string[2] {"modeName", "String^ - name to give the mode"});
			SetDataType("PGC_FREEDRAW_SAVE_AS_EXTENSION", new string[2] {"success", "Boolean - return value, true if save succeeded"});
			SetDataType("PGC_FREEDRAW_SAVE_AS_CORRECTION", new string[2] {"modeName", "String^ - name to give the mode"});
			SetDataType("PGC_FREEDRAW_SAVE_AS_CORRECTION", new string[2] {"success", "Boolean - return value, true if save succeeded"});
			SetDataType("PGC_FREEDRAW_SAVE_AS_CORRECTION", new string[2] {"formattedModeName", "String^ - return value, formatted mode name (that would appear in list box)"});
			SetDataType("PGC_FREEDRAW_SET_DEBUG_APPLY_CONSTRAINT", new string[2] {"enable", "Boolean - true to enable debug apply constraint"});
			// Setting linear mode does not regenerate the chart points; a refresh for the same
			// curve is needed afterwards.
			SetDataType("PGC_FREEDRAW_SET_LINEAR_MODE", new string[2] {"curveId", "String^ - selects curve to apply setting to [Combined, R, G, B]"});
			SetDataType("PGC_FREEDRAW_SET_LINEAR_MODE", new string[2] {"enable", "Boolean - true to enable linear interpolation mode"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"controlPointsFileName", "String^ - file path and name containing control point data to load from"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"success", "Boolean - return value, true if load succeeded"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"separateRGBEnabled", "Boolean - return value, setting from load file"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"linearModeOnForCombined", "Boolean - return value, setting from load file"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"linearModeOnForRed", "Boolean - return value, setting from load file"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"linearModeOnForGreen", "Boolean - return value, setting from load file"});
			SetDataType("PGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", new string[2] {"linearModeOnForBlue", "Boolean - return value, setting from load file"});
			SetDataType("PGC_GET_EXTENSION_FOLDER", new string[2] {"folder", "String^ - return value, extension folder"});
		}

		/// <summary>
		/// Dispose(true) calls ReleaseResources, whose body is empty, so disposing only suppresses
		/// finalization.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
