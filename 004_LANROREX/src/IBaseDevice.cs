/*
 * Declares the base device contract: init and selection handlers, identity and version queries,
 * backlight control, calibration and tuning engagement, payload transfer, picture and video
 * playback, and a disconnected event. Engage and Disengage come in bool-returning pairs over a
 * display list. The interface is unsafe because the two payload senders take raw UInt32 pointers.
 */
using System.Collections.Generic;

namespace LANROREX{

	public unsafe interface IBaseDevice 
	{
		void HandleInit();

		void HandleDeInit();

		void HandleSelect();

		void HandleDeselect();

		bool IsSelected();

		void SetEnableMsgBoxes(bool value);

		MdpVersion GetMdpVersion();

		System.String GetPanelName(uint displayId);

		System.String GetUid();

		void SetUid(System.String val);

		uint GetESN();

		/// <summary>
		/// Backlight is set per display list as uint or float, but GetBacklightLevel takes no
		/// display id and returns a uint.
		/// </summary>
		void SetBacklightLevel(List<uint> displayIds, uint val);

		void SetBacklightLevelFloat(List<uint> displayIds, float val);

		uint GetBacklightLevel();
		
		void DisableCABL();

		bool EngageForCalibration(List<uint> displayIds);
		
		bool DisengageFromCalibration(List<uint> displayIds);
		
		bool EngageForTuning(List<uint> displayIds);
		
		bool DisengageFromTuning(List<uint> displayIds);

		/// <summary>
		/// pPayload comes with a separate payloadSize, and a managed array has to be pinned, for
		/// example with fixed, to pass it.
		/// </summary>
		bool SendUserModesToTarget(
			System.UInt32* pPayload, 
			System.UInt32 payloadSize,
			System.Boolean factoryMode);

		bool SendWarmCoolLUTToTarget(
			System.UInt32* pPayload,
			System.UInt32 payloadSize,
			System.Boolean factoryMode);

		/**********************************************************************/
		/*				SHOW PICTURE API										*/
		/**********************************************************************/
		QDCMTYPES.SHOW_PICTURE_RESULT  ShowPicture(
			System.String pathFilePicture);
		
		/**********************************************************************/
		/*				PLAY VIDEO API											*/
		/**********************************************************************/
		QDCMTYPES.PLAY_VIDEO_RESULT  PlayVideo(
			System.String pathFileVideo);

		QDCMTYPES.PLAY_VIDEO_RESULT  DeleteVideo(
			System.String video);

		QDCMTYPES.PLAY_VIDEO_RESULT PauseVideo();

		QDCMTYPES.PLAY_VIDEO_RESULT StopVideo();

		event DisconnectedHandler disconnected;

	}
}
