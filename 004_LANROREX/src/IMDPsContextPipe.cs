/*
 * Declares calls that, unlike IApiDevice, take no display id at all. They cover colour patterns,
 * unity settings, backlight, CABL, and PCCM, GCLUT, IGCLUT, GAMUTMAP and DITHER uploads plus
 * dither capability checks. The file-based uploads return bool while the fromMem forms return
 * nothing, so only loads from files give the caller a result.
 */
using System;

namespace LANROREX
{
	public interface IMDPsContextPipe
	{
		void SetColorPattern(QDCMTYPES.ColorPattern colorPattern);

		void EnableSolidColor(bool enable);

		void DisableCorrections();

		void SetUnitiesRequiredForCalibration();

		void SetUnitiesRequiredAfterCalibration();

		void SetUnityPCCM();

		void SetUnityGCLUT();

		void SetUnityIGCLUT();

		void SetBacklightLevel(uint val);

		void SetBacklightLevelFloat(float val);

		void DisableCABL();

		System.UInt16 GetPCCMColumnCount();

		bool UploadPCCM(System.String filePCCM);

		void UploadPCCMfromMem(QDCMTYPES.PCCM pccm);

		bool HasIGCDither();

		bool HasIGCDitherWithEnableFlag();

		bool HasGlobalDither();

		bool HasGlobalDitherWithLumaMode();

		void UploadGCLUT(QDCMTYPES.UserPickGamma gamma, uint ditherStrength);

		bool UploadGCLUT(String fileR, String fileG, String fileB);

		void UploadGCLUTfromMem(
			 ushort[] valsR,
			 ushort[] valsG,
			 ushort[] valsB);

		/// <summary>
		/// The three UploadIGCLUTfromMem overloads differ only in the last argument: an
		/// IGC_DITHERCONFIG, an int strength, or nothing.
		/// </summary>
		void UploadIGCLUTfromMem(
			 ushort[] valsR,
			 ushort[] valsG,
			 ushort[] valsB,
			 QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig);

		void UploadIGCLUTfromMem(
			 ushort[] valsR,
			 ushort[] valsG,
			 ushort[] valsB,
			 int igcDitherStrength);

		void UploadIGCLUTfromMem(
			 ushort[] valsR,
			 ushort[] valsG,
			 ushort[] valsB);

		bool UploadGAMUTMAP(System.String file);

		void UploadGAMUTMAPfromMem(QDCMTYPES.GAMUTMAPEntry[] entries);

		/// <summary>
		/// Depths come in r_cr, g_y, b_cb order as int, unlike the g_y-first uint order of
		/// IApiDevice.UploadGlobalDITHER.
		/// </summary>
		void UploadGlobalDITHER(
			int  r_cr_depth,
			int  g_y_depth,
			int  b_cb_depth,
			int  mode,
			uint[] matrix,
			bool  enable);

		void UploadGlobalDITHER_hw_ver_2p0p0(
			int  r_cr_depth,
			int  g_y_depth,
			int  b_cb_depth,
			int  temporalEnable,
			uint[] matrix,
			bool  enable,
			QDCMTYPES.DITHER_MODE ditherMode);

	}
}
