using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANROREX
{
    /// <summary>
    /// Class to track the removal of devices. Fires DeviceDeparted event to all subscribers.
    /// </summary>
    public partial class DeviceDepartureListener : NativeWindow
    {
        /// <summary>
        /// DeviceDepartureListener application wide 'singleton' instance. Do not reconstruct if an instance already exists
        /// </summary>
        private static DeviceDepartureListener __instance;

        /// <summary>
        /// The dictionary of DeviceDeparted handlers
        /// </summary>
        private Dictionary<DeviceDepartedHandler, DeviceDepartedHandler> __handlers;   //Store the map of handlers

        /// <summary>
        /// Timer added to allow time realease port properly 
        /// </summary>
        private Timer __timer;

        /// <summary>
        /// Adds or removes a DeviceDeparted event handler
        /// </summary>
        public virtual event DeviceDepartedHandler deviceDeparted
        {
            add
            {
                // Keying by the delegate itself means a duplicate add stores the handler only
                // once.
                __handlers[value] = value;
            }
            remove
            {
                // Removing an unknown handler does nothing and does not throw.
                __handlers.Remove(value);
            }
        }

        /// <summary>
        /// Returns the application wide instance of the DeviceDepartureListener. Do not reconstruct if an instance already exists
        /// </summary>
        public static DeviceDepartureListener Instance()
        {
            // This lazy creation is not thread-safe. It must run on the UI thread, because the
            // constructor creates a window handle.
            if (__instance != null)
            {
                return __instance;
            }
            else
            {
                __instance = new DeviceDepartureListener();
                return __instance;
            }
        }

        /// <summary>
        /// Please use the static accessor
        /// 
        /// Instance()
        /// </summary>
        /// 
        protected DeviceDepartureListener()
        {
            __handlers = new Dictionary<DeviceDepartedHandler, DeviceDepartedHandler>();
            // The window handle is needed so that WndProc gets the WM_DEVICECHANGE removal
            // notifications.
            this.CreateHandle(new CreateParams());

            __timer = new Timer();
            __timer.Enabled = false;
            // A 1 ms interval defers departure handling to the next timer tick instead of running
            // it inside WndProc. The port release then happens outside the OS message callback.
            __timer.Interval = 1;
            __timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Runs once the delay after a departure has passed: stops the timer and notifies every
        /// handler. Handlers may add or remove themselves while being notified.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            __timer.Enabled = false;
            foreach (DeviceDepartedHandler handler in new List<DeviceDepartedHandler>(__handlers.Values))
            {
                handler();
            }
        }

        protected override void WndProc(ref Message msg)
        {
            // Listen for operating system messages
            // WParam 32772: DBT_DEVICEREMOVECOMPLETE, which represents a device that has departed.
            if (msg.Msg == 537 && (int)msg.WParam == 32772)  // 537 == WM_DEVICECHANGE, and 32772 == DBT_DEVICEREMOVECOMPLETE
            {
                // Enable timer for detection of the device after the __timer.Interval milliseconds.
                __timer.Enabled = true;
            }

            // The message is always passed on, so other device-change handling is unaffected.
            base.WndProc(ref msg);

        }
    }
}
