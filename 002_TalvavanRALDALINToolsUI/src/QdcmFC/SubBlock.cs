using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
    /// <summary>
    /// A service of the calibration layer bound to the connected device. DeviceService creates
    /// and starts the blocks when the device connects and hands each the device.
    /// </summary>
    abstract class SubBlock : Service
    {
        protected FCDevice mDevice = null;

        public FCDevice Device
        {
            get { return mDevice; }
            set { mDevice = value; }
        }

        /// <summary>
        /// Registers a handler for an action that works on the device: without a connected
        /// device the intent gets the Error status and the message "No device connected".
        /// </summary>
        protected void SetFCIntentHandler(string action, IntentHandler handler)
        {
            SetIntentHandler(action, intent =>
            {
                if (mDevice == null || !mDevice.IsConnected)
                {
                    intent.PostError("No device connected");
                    return;
                }
                handler(intent);
            });
        }

        /// <summary>
        /// A block whose actions take no described data registers none.
        /// </summary>
        protected override void RegisterDataTypes()
        {
        }
    }
}
