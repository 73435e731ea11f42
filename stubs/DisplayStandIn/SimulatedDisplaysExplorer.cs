// STAND-IN for the core's ApiDevicesExplorer_TCPIP (README "Stand-ins"); it is not the product's
// code. The program picks it when the DevicesExplorer setting names
// "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn".
using System.Collections.Generic;
using LANROREX;

namespace DisplayStandIn
{
    /// <summary>
    /// Finds one simulated display, attached from the start. Unplugging it (SimulatedDisplay.Unplug)
    /// removes it from the lists and tells the deviceDisconnected listeners.
    /// </summary>
    public class SimulatedDisplaysExplorer : IDevicesExplorer
    {
        private readonly List<IBaseDevice> mDevices = new List<IBaseDevice>();

        public event DeviceConnectedHandler deviceConnected;
        public event DeviceDisconnectedHandler deviceDisconnected;

        public SimulatedDisplaysExplorer()
        {
            var display = new SimulatedDisplay();
            display.disconnected += HandleDisconnected;
            mDevices.Add(display);
        }

        public List<IBaseDevice> GetConnectedMultiDevices()
        {
            return new List<IBaseDevice>(mDevices);
        }

        public List<IBaseDevice> GetConnectedDevices()
        {
            return new List<IBaseDevice>(mDevices);
        }

        /// <summary>
        /// Attaches a display again after it was unplugged, and tells the deviceConnected listeners.
        /// </summary>
        public void Plug(SimulatedDisplay display)
        {
            if (!mDevices.Contains(display))
            {
                display.disconnected += HandleDisconnected;
                mDevices.Add(display);
            }
            DeviceConnectedHandler handler = deviceConnected;
            if (handler != null)
                handler(GetConnectedDevices());
        }

        private void HandleDisconnected(IBaseDevice device)
        {
            device.disconnected -= HandleDisconnected;
            mDevices.Remove(device);
            DeviceDisconnectedHandler handler = deviceDisconnected;
            if (handler != null)
                handler(device);
        }
    }
}
