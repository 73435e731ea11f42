/*
 * Keeps one lazily created explorer that tracks connected devices and tells a single subscriber
 * per event when devices arrive or depart. Both GetConnectedDevices and OnDeviceArrived call
 * RefreshListsOfDevices before reading the shared list. A departure removes the device and clears
 * the stored id.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class ApiDevicesExplorer_TCPIP : IDevicesExplorer, IDisposable
    {

        public DeviceConnectedHandler __handlerOfDeviceConnected;
        public DeviceDisconnectedHandler __handlerOfDeviceDisconnected;
        static ApiDevicesExplorer_TCPIP s__instance;
        List<IBaseDevice> __connectedDevices;
        string __connectedDeviceId;
        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        public static ApiDevicesExplorer_TCPIP Instance()
        {
            if (s__instance == null)
                s__instance = new ApiDevicesExplorer_TCPIP();
            return s__instance;
        }
        public virtual List<IBaseDevice> GetConnectedDevices()
        {
            RefreshListsOfDevices();
            // Returns a copy, so callers who change it leave the internal list untouched.
            return new List<IBaseDevice>(__connectedDevices);
        }

        public virtual event DeviceConnectedHandler deviceConnected
        {
            add
            {
                // Replaces any earlier handler instead of combining with it, so only the latest
                // subscriber is called.
                __handlerOfDeviceConnected = value;
            }
            remove
            {
                // Clears the handler whatever delegate is passed in.
                __handlerOfDeviceConnected = null;
            }
        }
        public virtual event DeviceDisconnectedHandler deviceDisconnected
        {
            add
            {
                __handlerOfDeviceDisconnected = value;
            }
            remove
            {
                __handlerOfDeviceDisconnected = null;
            }
        }
        private ApiDevicesExplorer_TCPIP()
        {
            this.__connectedDevices = new System.Collections.Generic.List<IBaseDevice>();
            this.__connectedDeviceId = "";
        }

        void OnDeviceArrived()
        {
            RefreshListsOfDevices();
            // The handler is skipped when the refresh leaves the list empty.
            if (this.__connectedDevices.Count != 0)
            {
                DeviceConnectedHandler handlerOfDeviceConnected = this.__handlerOfDeviceConnected;
                if (handlerOfDeviceConnected != null)
                {
                    // The subscriber receives the internal list itself, not a copy.
                    handlerOfDeviceConnected(__connectedDevices);
                }
            }
        }
        void OnDeviceDeparted(IBaseDevice device)
        {
            this.__connectedDevices.Remove(device);
            // Clears the id whichever device departed.
            this.__connectedDeviceId = "";
            DeviceDisconnectedHandler handlerOfDeviceDisconnected = this.__handlerOfDeviceDisconnected;
            if (handlerOfDeviceDisconnected != null)
            {
                handlerOfDeviceDisconnected(device);
            }
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
        }
        public void Dispose()
        {
            // The overload body is empty, so nothing is released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
