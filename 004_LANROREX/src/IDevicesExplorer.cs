/*
 * Returns connected devices, with a separate multi-device list, and declares connected and
 * disconnected events.
 */
using System.Collections.Generic;

namespace LANROREX {

	public interface IDevicesExplorer
	{
		List<IBaseDevice> GetConnectedMultiDevices();

		List<IBaseDevice> GetConnectedDevices();

		event DeviceConnectedHandler deviceConnected;
		event DeviceDisconnectedHandler deviceDisconnected;
	}
}
