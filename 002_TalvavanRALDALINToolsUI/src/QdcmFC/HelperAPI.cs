using System;
using System.Collections.Generic;
using System.Threading;
using Talvavan.RALDALIN.Tools.Framework;
using UI = Talvavan.RALDALIN.Tools.UI.Properties;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
    /// <summary>
    /// Routes calibration intents to virtual hooks. The base hooks do nothing or return null, so a
    /// derived class must override them before any handler produces data.
    /// </summary>
    class HelperAPI : SubBlock
    {
        public HelperAPI()
        {
            this.Name = "HelperAPI";
        }

        protected override void RegisterHandlers()
        {
            this.SetIntentHandler("GET_CORRECTION_LIST", new IntentHandler(this.HandleCorrectionList));
            this.SetIntentHandler("GET_CURRENT_CORRECTION", new IntentHandler(this.HandleCurrentCorrection));
            this.SetIntentHandler("LOAD_WHITE_POINT_LUT", new IntentHandler(this.HandleLoadLUT));

            this.SetFCIntentHandler("APPLY_CORRECTION", new IntentHandler(this.HandleApplyCorrection));
            this.SetFCIntentHandler("SAVE_WHITE_POINT_LUT", new IntentHandler(this.HandleSaveLUT));
            this.SetFCIntentHandler("GET_FRAME_PIXELS", new IntentHandler(this.HandleFrameCapture));
            this.SetFCIntentHandler("GET_FRAME_PIXELS_FORMAT_AVAILABILITY", new IntentHandler(this.HandleFrameFormat));
            this.SetFCIntentHandler("GET_FRAME_SOURCE_MODE_AVAILABILITY", new IntentHandler(this.HandleFrameSourceAvailability));
            this.SetFCIntentHandler("DELAY", new IntentHandler(this.HandleDelay));
        }

        private void HandleCurrentCorrection(Intent intent)
        {
            if (intent == null) return;
            GetCorrection(intent);
        }

        private void HandleCorrectionList(Intent intent)
        {
            if (intent == null) return;

            var ctx = AppContext.Get();
            var folder = ctx.WorkSpace;

            var list = GetCorrectionList(folder);

            intent.SetData("list", list);
        }

        private void HandleApplyCorrection(Intent intent)
        {
            if (intent == null) return;

            var ctx = AppContext.Get();
            var folder = ctx.WorkSpace;

            var name = intent.GetData("correction", string.Empty);
            // The stored correction defaults to "None", so applying "None" when nothing is stored
            // records nothing and sends no notification.
            var prev = ctx.GetItem("correction", "None");

            // Always applied, even when the name is unchanged. Only the stored value and the
            // CORRECTION_CHANGED notification depend on a change.
            SetCorrection(folder, name);

            if (prev != name)
            {
                ctx.SetItem("correction", name);
                Notification.Send("CORRECTION_CHANGED");
            }
        }

        private void HandleSaveLUT(Intent intent)
        {
            if (intent == null) return;

            var ctx = AppContext.Get();
            var folder = ctx.WorkSpace;

            var lut = intent.GetData("lut", string.Empty);
            SaveWhitePointLUT(folder, lut);
        }

        private void HandleLoadLUT(Intent intent)
        {
            if (intent == null) return;

            var ctx = AppContext.Get();
            var folder = ctx.WorkSpace;

            var type = intent.GetData("panel_type", "oled");
            var values = LoadWhitePointLUT(folder, type);

            if (values != null)
            {
                // Four floats per entry, so 40 values give a count of 10. Integer division drops
                // any leftover values.
                int count = values.Length / 4;
                intent.SetData("count", count);

                intent.SetData("lut", values);
                intent.Status = IntentStatus.Success;
            }
            else
            {
                intent.Status = IntentStatus.Failed;
            }
        }

        private void HandleFrameCapture(Intent intent)
        {
            // Failures are logged, not rethrown, and the intent status is left as it was.
            try
            {
                CaptureFrame(intent);
            }
            catch (Exception ex)
            {
                LOG.Debug("Frame Capture", ex.Message);
                LOG.Error("Frame Capture", "Unable to capture frame.");
            }
        }

        private void HandleDelay(Intent intent)
        {
            try
            {
                // Defaults to 2000 ms, and zero or negative skips the wait. The sleep blocks the
                // thread handling the intent.
                int interval = intent.GetData("interval", 2000);
                if (interval > 0)
                {
                    Thread.Sleep(interval);
                }
            }
            catch (Exception ex)
            {
                LOG.Debug("Delay", ex.Message);
            }
        }

        #region Overridables

        protected virtual List<string> GetCorrectionList(string folder)
        {
            return null;
        }

        protected virtual void SetCorrection(string folder, string name)
        {
            return;
        }

        protected virtual void GetCorrection(Intent intent) { }


        protected virtual void SaveWhitePointLUT(string folder, string lut)
        {

        }

        /// <summary>
        /// A null result makes the load handler report Failed.
        /// </summary>
        protected virtual float[] LoadWhitePointLUT(string folder, string type = "oled")
        {
            return null;
        }

        protected virtual void CaptureFrame(Intent intent) { }

        protected virtual void HandleFrameFormat(Intent intent) { }
        protected virtual void HandleFrameSourceAvailability(Intent intent) { }
        #endregion
    }
}
