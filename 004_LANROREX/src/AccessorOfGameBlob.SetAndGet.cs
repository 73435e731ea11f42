/*
 * Records and pushes game blob settings for displays. The list overload hands prepared call traces
 * to the base class's Upload. The three-argument overload stores one CallTrace per display in
 * _callTraces, then sends the same values to the device. GetGameBlobcallTrace returns the stored
 * trace, or a blank one when GetCallTrace returns null. GetGameBlob reads straight from the
 * device.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{

	public partial class AccessorOfGameBlob : BaseUploaderOfGlobalCapability, IAccessorOfGameBlob
	{
		public AccessorOfGameBlob(IApiDevice device) : base(device)
		{
		}

		public virtual void SetGameBlob(List<ICallTrace> callTraces)
		{
			Upload(callTraces);
		}

		public virtual void SetGameBlob(List<UInt32> displayIds, String blob, Boolean enable) 
		{
			foreach (UInt32 displayId in displayIds) {
				// If a display id appears twice in the list, its later entry replaces the earlier
				// one.
				_callTraces[displayId]= new CallTrace(displayId, blob, enable);
			}

			_apiDevice.SetGameBlob(displayIds, blob, enable);
		}

		public virtual ICallTrace GetGameBlobcallTrace(UInt32 displayId)
		{
			ICallTrace callTrace = GetCallTrace(displayId);
			if (callTrace != null) {
				return callTrace;
			} else {
				return CreateGameBlobBlankCallTrace(displayId);
			}
		}

		public virtual Dictionary<UInt32, ICallTrace> GetGameBlobcallTraces()
		{
			return GetCallTraces();
		}  

		public virtual ICallTrace CreateGameBlobBlankCallTrace(UInt32 displayId)
		{
			return new CallTrace(displayId);
		}  

		public virtual String GetGameBlob(UInt32 displayId, QDCMTYPES.GAME_BLOB_TYPE infoType)
		{
			return this._apiDevice.GetGameBlob(displayId, infoType);
		}
	}

} // namespace QDCM
