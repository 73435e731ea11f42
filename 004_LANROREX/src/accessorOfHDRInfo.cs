/*
 * Passes HDR info requests straight to the IApiDevice given at construction. It sets one blob for
 * a list of displays and reads one info type for a single display.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{

	public class AccessorOfHDRInfo : IAccessorOfHDRInfo
	{
		private IApiDevice _apiDevice;

		public AccessorOfHDRInfo(IApiDevice device)
		{
			this._apiDevice= device;
		}

		public virtual void SetHDRInfoBlob(List<UInt32> displayIds, String blob)
		{
			this._apiDevice.SetHDRInfoBlob(displayIds, blob);
		}

		public virtual String GetHDRInfo(UInt32 displayId, QDCMTYPES.HDR_INFO_TYPE infoType)
		{
			return this._apiDevice.GetHDRInfo(displayId, infoType);

		}
	}

} // namespace QDCM
