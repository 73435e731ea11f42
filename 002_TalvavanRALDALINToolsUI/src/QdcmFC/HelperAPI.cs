/*
 * Turns calibration intents into calls on virtual hooks that subclasses can replace. Each hook
 * gets the workspace folder from the app context and the target display from the device's selected
 * display ID. Applying a correction engages it through the core and then records its name in the
 * app context. GetCorrection reads that record back, so the reported name comes from it, not from
 * the display. White point LUTs travel as text on save and as flat float arrays on load; frame
 * capture and delay log exceptions and leave the intent's status untouched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Talvavan.RALDALIN.Tools.Framework;
using UI = Talvavan.RALDALIN.Tools.UI.Properties;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Drawing;
using QDCMTYPES;
using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
    /// <summary>
    /// Routes calibration intents to virtual hooks, which answer through the core on the
    /// connected device's selected display.
    /// </summary>
    class HelperAPI : SubBlock
    {
        public HelperAPI()
        {
            this.Name = "HelperAPI";
        }

        /// <summary>
        /// Splits registration between SetIntentHandler and SetFCIntentHandler. The first handles
        /// the two correction queries and the LUT load. The second handles apply, save, frame
        /// capture, the two frame capability queries and delay.
        /// </summary>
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
            // The previous name defaults to "None", the same default GetCorrection uses, so the
            // first apply of a real correction counts as a change.
            var prev = ctx.GetItem("correction", "None");

            // Engaging runs before the context is updated, so if it throws, the stored name and
            // the notification are skipped. Example: stored "None", name "X" engages X, stores it
            // and notifies; applying "X" again re-engages but sends no CORRECTION_CHANGED.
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

            // A missing "lut" entry passes the empty string on to the save hook.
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
                // Each entry is four floats (CT, R, G, B), so 40 floats give a count of 10;
                // integer division drops any trailing partial entry.
                int count = values.Length / 4;
                intent.SetData("count", count);

                intent.SetData("lut", values);
                intent.Status = IntentStatus.Done;
            }
            else
            {
                intent.Status = IntentStatus.Error;
            }
        }

        private void HandleFrameCapture(Intent intent)
        {
            // Exceptions from the capture hook are logged, their message at debug level, and the
            // intent's status stays as it was.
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
                // Interval is in milliseconds and defaults to 2000. Zero or negative values return
                // at once, while positive ones block the handling thread for the whole wait.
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

        /// <summary>
        /// The corrections whose calibration file the display folder holds; null while no device
        /// is connected.
        /// </summary>
        protected virtual List<string> GetCorrectionList(string folder)
        {
            // Without a device there is no selected display to build the folder from, so null is
            // returned, not an empty list.
            if (mDevice == null) return null;

            string display = PathBldr.DisplayFolderFrom(folder, (ushort)mDevice.SelectedDisplayID);
            var list = new List<string>();
            foreach (Correction correction in Enum.GetValues(typeof(Correction)))
            {
                string file = PathFileBldr.CalibrationFile(display, correction);
                // A correction counts when its calibration file exists under its own extension or
                // with the extension swapped to .xml. The Contains check keeps one entry per name,
                // since Enum.GetValues lists aliased values separately while ToString gives them
                // the same name.
                if ((File.Exists(file) || File.Exists(Path.ChangeExtension(file, ".xml"))) && !list.Contains(correction.ToString()))
                {
                    list.Add(correction.ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Engages the named correction on the selected display; the core throws when its tables
        /// are missing.
        /// </summary>
        protected virtual void SetCorrection(string folder, string name)
        {
            // The name is mapped to the core's Correction enum first, and the selected display ID
            // is narrowed to ushort for the call.
            CorrectionEngager.EngageCorrection(mDevice.MDP, folder, (ushort)mDevice.SelectedDisplayID, StringToCorrectionMapper.MapToCorrection(name));
        }

        /// <summary>
        /// The applied correction by name ("correction") and as the core's enum
        /// ("correction_enum"), and while a device is connected the PCC matrix it holds ("pccm").
        /// </summary>
        protected virtual void GetCorrection(Intent intent)
        {
            var name = AppContext.Get().GetItem("correction", "None");
            intent.SetData("correction", name);
            // "None" (nothing engaged yet) names no Correction: the display is in its default mode.
            Correction correction = StringToCorrectionMapper.MapToCorrection(name);
            // Unknown is reported as DEFAULT, so a name the mapper does not recognise still yields
            // a usable mode.
            intent.SetData("correction_enum", correction == Correction.unknown ? Correction.DEFAULT : correction);
            // The PCC matrix is read only from a connected device and set only when the core
            // returns one. Otherwise "pccm" stays unset while the status is still Done.
            if (mDevice != null && mDevice.IsConnected)
            {
                PCCM pccm = mDevice.MDP.GetGlobalPCCM(mDevice.SelectedDisplayID);
                if (pccm != null)
                {
                    intent.SetData("pccm", pccm);
                }
            }
            intent.Status = IntentStatus.Done;
        }


        /// <summary>
        /// The white point LUT text (one "CT, R, G, B" entry a line) as the display's LUT file.
        /// </summary>
        protected virtual void SaveWhitePointLUT(string folder, string lut)
        {
            AccessorOfWarmCoolLUT.Save(folder, (ushort)mDevice.SelectedDisplayID, lut);
        }

        /// <summary>
        /// The display's white point LUT, the OLED calibration's for "oled", as CT, R, G, B floats
        /// per entry. A null result makes the load handler report Failed.
        /// </summary>
        protected virtual float[] LoadWhitePointLUT(string folder, string type = "oled")
        {
            if (mDevice == null) return null;

            string display = PathBldr.DisplayFolderFrom(folder, (ushort)mDevice.SelectedDisplayID);
            // Any type other than "oled" selects the general white point LUT file.
            string file = type == "oled" ? PathFileBldr.WhitePointLut_OLED(display) : PathFileBldr.WhitePointLut(display);
            var lut = new ValWarmCoolLUTDump();
            // A file that fails to load yields null, not an empty array, and HandleLoadLUT turns
            // that into Error.
            if (!lut.LoadSelf(file))
            {
                return null;
            }
            return lut.ToArrayOfFloats();
        }

        /// <summary>
        /// Captures the selected display through the core's output frame accessor: "pixel_format",
        /// "capture_source", "full_frame" and "rectangle" in; the frame's "pixels" (PixelRGB[x, y]),
        /// "width", "height" and "pixel_format" out. A capture that brings no pixels is an Error.
        /// </summary>
        protected virtual void CaptureFrame(Intent intent)
        {
            // Each input has a default: RGB080808 pixels, the DSPP source, full frame and an empty
            // rectangle.
            var format = intent.GetData("pixel_format", PIXEL_FORMAT.PIXEL_FORMAT_RGB080808);
            var source = intent.GetData("capture_source", FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP);
            var full = intent.GetData("full_frame", true);
            var rect = intent.GetData("rectangle", Rectangle.Empty);

            OutputFrameResult frame = mDevice.MDP.GetOutputFramePixels(mDevice.SelectedDisplayID, format, source, full, rect);
            // Success alone is not enough: a null or zero-length pixel array also counts as a
            // failed capture.
            if (frame.success && frame.pixelsRGB != null && frame.pixelsRGB.Length > 0)
            {
                intent.SetData("pixels", frame.pixelsRGB);
                intent.SetData("width", (int)frame.width);
                intent.SetData("height", (int)frame.height);
                // The "pixel_format" entry is overwritten with the format the core reports for the
                // returned frame.
                intent.SetData("pixel_format", frame.pixelFormat);
                intent.Status = IntentStatus.Done;
            }
            else
            {
                intent.PostError("Unable to capture frame.");
            }
        }

        protected virtual void HandleFrameFormat(Intent intent)
        {
            // Reports whether the selected display can give RGB080808 and RGB101010 frames; Done
            // is set once the core has answered.
            OutputFramePixelFormatAvailability formats = mDevice.MDP.GetOutputFramePixelFormatAvailability(mDevice.SelectedDisplayID);
            intent.SetData("can_get_rgb080808", formats.canGetRGB080808);
            intent.SetData("can_get_rgb101010", formats.canGetRGB101010);
            intent.Status = IntentStatus.Done;
        }

        protected virtual void HandleFrameSourceAvailability(Intent intent)
        {
            // The two flags tell whether the selected display's output can be captured from the
            // DSPP source and from the LM source.
            intent.SetData("can_capture_dspp", mDevice.MDP.CanGetOutputFrameFromDSPP(mDevice.SelectedDisplayID));
            intent.SetData("can_capture_lm", mDevice.MDP.CanGetOutputFrameFromLM(mDevice.SelectedDisplayID));
            intent.Status = IntentStatus.Done;
        }
        #endregion
    }
}
