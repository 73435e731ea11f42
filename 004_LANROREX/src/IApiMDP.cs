// IApiMDP.cs

using System;
using System.Collections.Generic;

namespace LANROREX {
	/// <summary>
	/// Gathers the per-feature uploader and accessor interfaces with IEnablerOfGlobalOPMODE, so one
	/// object covers every listed global feature. GetDevice returns an IApiDevice.
	/// </summary>
	public interface IApiMDP: IBaseMDP, IEnablerOfGlobalOPMODE, IUploaderOfGlobalIGCLUT, IUploaderOfGlobalIGCLUT_hw_ver_1p1p0,
IUploaderOfGlobalIGCLUT_hw_ver_2p0p0, IUploaderOfGlobalPA_HUE, IUploaderOfGlobalPA_SAT, IUploaderOfGlobalPA_CONT,
IUploaderOfGlobalPA_VAL, IUploaderOfGlobalPA_MEM_COL_FOL, IUploaderOfGlobalPA_MEM_COL_SKIN, IUploaderOfGlobalPA_MEM_COL_SKY,
IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS, IUploaderOfGlobalPA_SIX_ZONE, IUploaderOfGlobalPCCM, IUploaderOfGlobalDITHER,
IUploaderOfGlobalDITHER_hw_ver_2p0p0, IUploaderOfGlobalPA_DITHER, IUploaderOfGlobalQSEED3,
IUploaderOfGlobalQSEED3_hw_ver_1p1p0, IUploaderOfGlobalGCLUT, IUploaderOfGlobalGAMUTMAP, IAccessorOfOutputFrame,
IAccessorOfHDRInfo, IAccessorOfGameBlob
	{
		IApiDevice GetDevice();
		
		/// <summary>
		/// Call traces are grouped by HWCapability. Uploads take a capability with a list of
		/// traces, and single reads take a uint id. GetGlobalCallTraces returns a
		/// Dictionary&lt;uint, ICallTrace&gt;, the same type that
		/// IApiModePopulator.InsertCallTracesOfGlobalCapabilityIntoMode accepts.
		/// </summary>
		void UploadGlobalCallTraces(HWCapability capability, List<ICallTrace> callTraces);

		void UploadGlobalPACallTraces(HWCapability capability, List<ICallTrace> callTraces);

		ICallTrace GetGlobalCallTrace(uint displayId, HWCapability capability);

		Dictionary<uint, ICallTrace> GetGlobalCallTraces(HWCapability capability);

		ICallTrace CreateGlobalBlankCallTrace(uint displayId, HWCapability capability);

		void ApplyToneAdjustment(
			uint displayId, 
			Dictionary<ushort, ushort> adjustment);

		List<HWCapability> GetGlobalHWCapabilities();

		/// <summary>
		/// Of the twelve FeatureSupport getters, only GetFeatureSupport_QSEED3 takes a display id;
		/// the rest take no arguments.
		/// </summary>
		FeatureSupport_DITHER_GLOBAL GetFeatureSupport_DITHER_GLOBAL();

		FeatureSupport_GM_GLOBAL GetFeatureSupport_GM_GLOBAL();

		FeatureSupport_PA_DITHER_GLOBAL GetFeatureSupport_PA_DITHER_GLOBAL();

		FeatureSupport_QSEED3 GetFeatureSupport_QSEED3(uint dispplayId);

		FeatureSupport_FRAME_CAPTURE GetFeatureSupport_FRAME_CAPTURE();

		FeatureSupport_PA_GLOBAL GetFeatureSupport_PA_GLOBAL();

		FeatureSupport_PA_MEMORY_COLOR GetFeatureSupport_PA_MEMORY_COLOR();

		FeatureSupport_PA_SIX_ZONE GetFeatureSupport_PA_SIX_ZONE();

		FeatureSupport_PCC GetFeatureSupport_PCC();

		FeatureSupport_HDR_INFO GetFeatureSupport_HDR_INFO();

		FeatureSupport_IGC_GLOBAL GetFeatureSupport_IGC_GLOBAL();

		FeatureSupport_GAME_BLOB GetFeatureSupport_GAME_BLOB();

		/// <summary>
		/// These members repeat the matching IApiDevice signatures parameter for parameter, so
		/// arguments can be forwarded unchanged.
		/// </summary>
		void SetColorPattern(
			System.Collections.Generic.List<uint> displayIds,
			QDCMTYPES.ColorPattern colorPattern);

		void EnableSolidColor(
			System.Collections.Generic.List<uint> displayIds, 
			bool enable);

		bool SendWarmCoolLUT(
			List<uint> displayIds,
			float[] LUTDump);

		bool StartSaveModesProc(
			List<uint> displayIds,
			MODES_ORIGIN modesOrigin,
			uint num_modes,
			uint default_mode_idx);

		bool StopSaveModesProc(
			List<uint> displayIds,
			MODES_ORIGIN modesOrigin,
			bool saveToTarget);

		bool SaveMode(
			List<uint> displayIds,
			String modeName,
			uint nFeatures,
			int ColorTempLevel);

		bool SaveMode_ver_1_0_1(
			System.Collections.Generic.List<uint> displayIds,
			String modeName,
			QDCMTYPES.ModeAttrs modeAttrs,
			uint nFeatures,
			int ColorTempLevel);

		bool SaveMode_ver_1_0_3(
			System.Collections.Generic.List<uint> displayIds,
			String modeName,
			QDCMTYPES.ModeAttrs modeAttrs,
			uint nFeatures,
			int ColorTempLevel);

		bool SaveMode_ver_2_0_0(
			System.Collections.Generic.List<uint> displayIds,
			String modeName,
			QDCMTYPES.ModeAttrs modeAttrs,
			uint nFeatures,
			int ColorTempLevel);

		/// <summary>
		/// Unlike IApiDevice, blobs here are stored for a single display id. They are fetched by
		/// GetAndClear members that take no id and return one string, and only DisableGameBlob
		/// takes a display list.
		/// </summary>
		void SaveHDRInfoBlob(
			uint displayId, 
			String blob);

		String GetAndClearHDRInfoBlob();

		void SaveGameBlob(
			uint displayId,
			String blob,
			bool enable);

		String GetAndClearGameBlob();

		void DisableGameBlob(
			List<uint> displayIds);

	}
}
