/*
 * Declares the full device contract, combining IBaseDevice and the IEnablerOfGlobalOPMODE switches
 * with lifecycle calls, version and display queries, feature uploads, mode saving, frame capture
 * and blob exchange. Every Upload, SaveToTarget, Set and SaveMode member takes a List<uint> of
 * display ids, so one call can address several displays. The reads, capture checks and frame calls
 * take a single uint id instead. The interface is unsafe because GetCapturedFramePixels takes a
 * raw byte pointer.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
	public unsafe interface IApiDevice : IBaseDevice, IEnablerOfGlobalOPMODE
	{
		 /// <summary>
		 /// Init, Deinit and Connect return a bool while Disconnect returns nothing, so only the
		 /// first three hand the caller a result to check.
		 /// </summary>
		 bool Init();

		 bool Deinit();

		 bool Connect();

		 void Disconnect();

		 /// <summary>
		 /// The two version queries return dictionaries keyed by different enums, MDP_FEATURE and
		 /// SW_FEATURE, and each maps to its own version type.
		 /// </summary>
		 Dictionary<MDP_FEATURE,MdpFeatureVersion> GetMdpFeaturesVersions();

		 Dictionary<SW_FEATURE,ApiVersion> GetApisVersions();

		 List<uint> GetDisplayIds();

		 Dictionary<uint,DisplayResolution> GetDisplayResolutions();

		/// <summary>
		/// The three IGCLUT uploads take the same three ushort channel tables and differ only in
		/// their trailing options. The base form takes disableBeforeUpload, hw_ver_1p1p0 replaces
		/// it with ditherStrength, and hw_ver_2p0p0 adds ditherEnable after that.
		/// </summary>
		void UploadGlobalIGCLUT(
			List<uint> displayIds,
			ushort[] valsR,
			ushort[] valsG,
			ushort[] valsB,
			bool disableBeforeUpload);

		void UploadGlobalIGCLUT_hw_ver_1p1p0(
			List<uint> displayIds,
			ushort[] valsR,
			ushort[] valsG,
			ushort[] valsB,
			uint ditherStrength);

		void UploadGlobalIGCLUT_hw_ver_2p0p0(
			List<uint> displayIds,
			ushort[] valsR,
			ushort[] valsG,
			ushort[] valsB,
			uint ditherStrength,
			bool ditherEnable);

		/// <summary>
		/// HUE, SAT, CONT and VAL each come as an Upload and a SaveToTarget member with identical
		/// parameters, plus Min and Max getters. HUE alone uses integer types, a short value with
		/// int bounds, and SAT has a second range for its threshold ratio.
		/// </summary>
		void UploadGlobalPA_HUE(
			List<uint> displayIds,
			short hue);

		void SaveToTargetGlobalPA_HUE(
			List<uint> displayIds,
			short hue);

		int GetMinGlobalPA_HUE();

		int GetMaxGlobalPA_HUE();

		void UploadGlobalPA_SAT(
			List<uint> displayIds,
			float satRatio,
			float satThreshRatio);

		void SaveToTargetGlobalPA_SAT(
			List<uint> displayIds,
			float satRatio,
			float satThreshRatio);

		float GetMinGlobalPA_SAT();

		float GetMaxGlobalPA_SAT();

		float GetMinGlobalPA_SAT_THRESH();

		float GetMaxGlobalPA_SAT_THRESH();

		void UploadGlobalPA_CONT(
			List<uint> displayIds,
			float contRatio);

		void SaveToTargetGlobalPA_CONT(
			List<uint> displayIds,
			float contRatio);

		float GetMinGlobalPA_CONT();

		float GetMaxGlobalPA_CONT();

		void UploadGlobalPA_VAL(
			List<uint> displayIds,
			float valRatio);

		void SaveToTargetGlobalPA_VAL(
			List<uint> displayIds,
			float valRatio);

		float GetMinGlobalPA_VAL();

		float GetMaxGlobalPA_VAL();

		/// <summary>
		/// The FOL, SKY and SKIN uploads share the QDCMTYPES.PA_MEM_COL_ADJS parameter type, so the
		/// method name alone selects the target.
		/// </summary>
		void UploadGlobalPA_MEM_COL_FOL(
			List<uint> displayIds,
			QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs);

		void UploadGlobalPA_MEM_COL_SKY(
			List<uint> displayIds,
			QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs);

		void UploadGlobalPA_MEM_COL_SKIN(
			List<uint> displayIds,
			QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs);

		/// <summary>
		/// The enable flag and the three int curves travel together in this one call, while the
		/// thresholds go through the separate UploadGlobalPA_SIX_ZONE_THRESHOLDS member.
		/// </summary>
		void UploadGlobalPA_SIX_ZONE(
			List<uint> diplayIds,
			bool enable,
			int[] pHueCurve, 
			int[] pSatCurve, 
			int[] pValCurve);

		void UploadGlobalPA_SIX_ZONE_THRESHOLDS(
			List<uint> diplayIds,
			PA_SIX_ZONE_THRESHOLDS thresholds);

		/// <summary>
		/// PCCM is written to a display list but read back for one display through GetGlobalPCCM,
		/// which returns the value itself.
		/// </summary>
		void UploadGlobalPCCM(
			List<uint> displayIds,
			QDCMTYPES.PCCM pccm,
			bool disableBeforeUpload);

		QDCMTYPES.PCCM GetGlobalPCCM(uint displayId);

		void UploadGlobalGCLUT(
			List<uint> displayIds,
			ushort[] valsR,
			ushort[] valsG,
			ushort[] valsB,
			QDCMTYPES.GC_ROUNDING rounding);

		/// <summary>
		/// GetGlobalGCLUT and GetGlobalGAMUTMAP return only a bool. Their array parameters are not
		/// ref, so any result has to land in arrays the caller has already allocated.
		/// </summary>
		bool GetGlobalGCLUT(
			uint displayId, 
			ushort[] valsR,
			ushort[] valsG,
			ushort[] valsB);

		/// <summary>
		/// GAMUTMAP calls carry two arrays, entries and entries_coarse. The hw_ver_1p1p0 upload has
		/// exactly the base parameter list, so only the choice of method tells them apart.
		/// </summary>
		void UploadGlobalGAMUTMAP(
			List<uint> displayIds,
			QDCMTYPES.GAMUTMAPEntry[] entries,
			QDCMTYPES.GAMUTMAPEntry[] entries_coarse);

		bool GetGlobalGAMUTMAP(
			uint displayId,
			QDCMTYPES.GAMUTMAPEntry[] entries,
			QDCMTYPES.GAMUTMAPEntry[] entries_coarse);

		void UploadGlobalGAMUTMAP_hw_ver_1p1p0(
			List<uint> displayIds,
			QDCMTYPES.GAMUTMAPEntry[] entries,
			QDCMTYPES.GAMUTMAPEntry[] entries_coarse);

		/// <summary>
		/// Depths are taken in g_y, r_cr, b_cb order as uint, unlike the r_cr, g_y, b_cb int order
		/// of IMDPsContextPipe.UploadGlobalDITHER, so arguments must be matched by name when
		/// passing between the two. The hw_ver_2p0p0 form adds a DITHER_MODE.
		/// </summary>
		void UploadGlobalDITHER(
			List<uint> displayIds,
			uint  g_y_depth,
			uint  r_cr_depth,
			uint  b_cb_depth,
			uint  temporalEnable,
			uint[] matrix,
			bool  enable);

		void UploadGlobalDITHER_hw_ver_2p0p0(
			List<uint> displayIds,
			uint  g_y_depth,
			uint  r_cr_depth,
			uint  b_cb_depth,
			uint  temporalEnable,
			uint[] matrix,
			bool  enable,
			QDCMTYPES.DITHER_MODE ditherMode);

		void UploadGlobalPA_DITHER(
			List<uint> displayIds,
			uint  strength,
			uint  offsetEn,
			uint[] matrix);

		/// <summary>
		/// Among the uploads, only the two QSEED3 members return bool, and the hw_ver_1p1p0 form
		/// adds a deBlend value.
		/// </summary>
		bool UploadGlobalQSEED3(
			List<uint> displayIds,
			QDCMTYPES.QSEED3Config cfg);

		bool UploadGlobalQSEED3_hw_ver_1p1p0(
			List<uint> displayIds,
			QDCMTYPES.QSEED3Config cfg,
			uint deBlend);

		void SetColorPattern(
			List<uint> displayIds,
			QDCMTYPES.ColorPattern colorPattern);

		void EnableSolidColor(
			List<uint> displayIds,
			bool enable);

		bool SendWarmCoolLUT(
			List<uint> displayIds,
			float[] LUTDump);

		/// <summary>
		/// Mode saving spans StartSaveModesProc, which takes the mode count and default index, the
		/// SaveMode members, which take one mode name each, and StopSaveModesProc, which takes a
		/// saveToTarget flag. The three versioned SaveMode forms share one parameter list that adds
		/// ModeAttrs to the plain SaveMode.
		/// </summary>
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

		System.Collections.Generic.List<QDCMTYPES.PIXEL_FORMAT> GetFrameCapturePixelFormats(uint displayId);

		bool CanCaptureFrameFromDSPP(uint displayId);

		bool CanCaptureFrameFromLM(uint displayId);

		/// <summary>
		/// CaptureFrame takes a rectangle, a pixel format and a source mode. The format list and
		/// the DSPP and LM checks above are separate per-display queries.
		/// </summary>
		bool CaptureFrame(
			uint displayId,
			System.Drawing.Rectangle rect,
			QDCMTYPES.PIXEL_FORMAT pixelFormat,
			QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource);

		/// <summary>
		/// A caller passing a managed array has to pin it, for example with fixed, to obtain this
		/// pointer.
		/// </summary>
		bool GetCapturedFramePixels(
			uint displayId,
			uint bufferSize,
			byte* buffer);

		/// <summary>
		/// HDR and game blobs are sent as strings to a display list and read back per display by a
		/// typed selector. Only SetGameBlob adds an enable flag.
		/// </summary>
		void SetHDRInfoBlob(
			System.Collections.Generic.List<uint> displayIds,
			String blob);

		String GetHDRInfo(
			uint displayId,
			QDCMTYPES.HDR_INFO_TYPE infoType);

		void SetGameBlob(
			List<uint> displayIds,
			String blob,
			bool enable);

		String GetGameBlob(
			uint displayId,
			QDCMTYPES.GAME_BLOB_TYPE infoType);
	}
}
