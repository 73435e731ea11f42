using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANROREX
{
    /// <summary>
    /// Class to track the attachment of devices. Fires DeviceArrived event to all subscribers.
    /// </summary>
    public partial class DeviceArrivalListener : NativeWindow
    {
        /// <summary>
        /// DeviceArrivalListener application wide 'singleton' instance. Do not reconstruct if an instance already exists
        /// </summary>
        private static DeviceArrivalListener __instance;

        /// <summary>
        /// The dictionary of DeviceArrived handlers
        /// </summary>
        private Dictionary<DeviceArrivedHandler, DeviceArrivedHandler> __handlers;   //Store the map of handlers

        /// <summary>
        /// Timer that delays the detection of the device after the device arrival notification.
        /// 
        /// The timer interval can be set to tweak the timing of when detection happens.
        /// 
        /// This is started every time the device arrived event gets received.
        /// </summary>
        private Timer __timer;


        /// <summary>
        /// Adds or removes a DeviceArrived event handler
        /// </summary>
        public virtual event DeviceArrivedHandler deviceArrived
        {
            add
            {
                // Handlers are keyed by themselves, so adding the same delegate twice stores it
                // once. A single remove then takes it out completely, unlike a normal multicast
                // event.
                __handlers[value] = value;
            }
            remove
            {
                // Removing a handler that was never added does nothing and does not throw.
                __handlers.Remove(value);
            }
        }

        /// <summary>
        /// Returns the application wide instance of the DeviceArrivalListener. Do not reconstruct if an instance already exists
        /// </summary>
        public static DeviceArrivalListener Instance()
        {
            // The check and the assignment are not synchronised. This accessor assumes it is only
            // called from the UI thread that owns the window handle.
            if (__instance != null)
            {
                return __instance;
            }
            else
            {
                __instance = new DeviceArrivalListener();
                return __instance;
            }
        }

        /// <summary>
        /// Please use the static accessor
        /// 
        /// Instance()
        /// </summary>
        /// 
        protected DeviceArrivalListener()
        {
            __handlers = new Dictionary<DeviceArrivedHandler, DeviceArrivedHandler>();
            // A message-only native window is created so that WndProc receives WM_DEVICECHANGE
            // broadcasts. Without this handle, no arrival is ever seen.
            this.CreateHandle(new CreateParams());

            __timer = new Timer();
            __timer.Enabled = false;
            // Arrival handling is delayed 5000 ms so the device has time to enumerate before
            // detection runs. Each new arrival re-enables the same timer instead of queuing
            // another one.
            __timer.Interval = 5000;
            __timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Runs once the delay after a arrival has passed: stops the timer and notifies every
        /// handler. Handlers may add or remove themselves while being notified.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            __timer.Enabled = false;
            foreach (DeviceArrivedHandler handler in new List<DeviceArrivedHandler>(__handlers.Values))
            {
                handler();
            }
        }

        protected override void WndProc(ref Message msg)
        {
            // Listen for operating system messages
            // WParam 32768: DBT_DEVICEARRIVAL, which represents a device that has arrived.
            if (msg.Msg == 537 && (int)msg.WParam == 32768)  // 537 == WM_DEVICECHANGE, and 32768 == DBT_DEVICEARRIVAL
            {
                // Enable timer for detection of the device after the __timer.Interval milliseconds.
                __timer.Enabled = true;
            }

            // The base handler must still run so that default processing of every message,
            // including device-change ones, is kept.
            base.WndProc(ref msg);

        }

    }
}
