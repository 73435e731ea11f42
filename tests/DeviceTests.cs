/*
 * Drives device actions end to end. A test connects through DeviceService with the explorer
 * setting naming the simulated displays, runs an Intent by action name with key-value data, and
 * then reads the outcome from the simulated panel or the device API. Connected, Panel, Run and Lut
 * are the shared helpers, and every test calls Connected first, so each one starts with a
 * connected device. Bad input surfaces as IntentStatus.Error, sometimes with a message, rather
 * than as an exception in the test.
 */
extern alias core;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DisplayStandIn;
using core::LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The device-side actions, sent as intents the way the services and views send them, through
    /// DeviceService and the core's MDP to the display stand-in, and read back from the display.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Puts the explorer type name into the environment before getting and connecting the
        /// service, and stops the test at once if no device connects.
        /// </summary>
        internal static DeviceService Connected()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            DeviceService ds = DeviceService.Get();
            Assert.True(ds.ConnectDevice());
            return ds;
        }

        /// <summary>
        /// Reaches the panel by casting the selected device's API object to SimulatedDisplay and
        /// asking for the selected display id. It calls Connected on every use, and later tests
        /// still read state set by earlier intents through it.
        /// </summary>
        internal static SimulatedPanel Panel()
        {
            FCDevice dev = Connected().SelectedDevice;
            return ((SimulatedDisplay)dev.ApiDevice).GetPanel(dev.SelectedDisplayID);
        }

        /// <summary>
        /// data must alternate a string key and its value, and an odd count indexes past the end.
        /// Most tests read Status right after this returns, while GET_GC_INFO is waited on.
        /// </summary>
        private static Intent Run(string action, params object[] data)
        {
            Intent intent = new Intent(action);
            for (int i = 0; i < data.Length; i += 2)
            {
                intent.SetData((string)data[i], data[i + 1]);
            }
            intent.Run();
            return intent;
        }

        /// <summary>
        /// Entry i is f(i) cast to ushort, so the values must stay within 0 to 65535.
        /// </summary>
        private static ushort[] Lut(int size, Func<int, int> f)
        {
            return Enumerable.Range(0, size).Select(i => (ushort)f(i)).ToArray();
        }

        [UiFact]
        public void Connect_SendsDeviceConnected_AndActionsWithoutDeviceAreErrors()
        {
            DeviceService ds = Connected();
            // After Disconnect there is no descriptor, and an intent sent with no device ends in
            // Error.
            ds.Disconnect();
            Assert.Null(ds.GetDeviceDescriptor());
            Intent orphan = Run("SET_GC_LUT", "valsR", Lut(1024, i => i));
            Assert.Equal(IntentStatus.Error, orphan.Status);

            var notes = new List<Notification>();
            // Only DEVICE_CONNECTED notes are kept. Unsubscribing in finally stops this handler
            // from collecting notes during other tests.
            NotificationHandler handler = n => { if (n.ID == "DEVICE_CONNECTED") notes.Add(n); };
            FrameNotifier.Subscribe(handler);
            try
            {
                Assert.True(ds.ConnectDevice());
            }
            finally
            {
                FrameNotifier.UnSubscribe(handler);
            }

            // One connect must raise exactly one note, and that note carries the selected device
            // under the key device.
            Assert.Single(notes);
            Assert.Same(ds.SelectedDevice, notes[0].GetData("device"));
            DeviceDescriptor desc = DeviceService.GetDeviceInfo();
            Assert.True(desc.HasFrameCapture && desc.HasPCC_3x11 && desc.HasPA_6_ZONE);
            Assert.Equal(2, desc.NumberOfDisplayIDs);
            Assert.True(desc.QseedInfo[0].SupportDE);
        }

        [UiFact]
        public void GetDeviceInfo_AnswersFromTheDevice()
        {
            Connected();
            Intent info = Run("GET_DEVICE_INFO");
            Assert.Equal(IntentStatus.Done, info.Status);
            Assert.Equal("API", info.GetData("type"));
            Assert.Equal("MDP5.6.0", info.GetData("mdp"));
            Assert.Equal(257, info.GetData("igc_lut_size"));
            Assert.Equal(true, info.GetData("has_frame_capture"));

            Intent gc = Run("GET_GC_INFO");
            // GET_GC_INFO is polled until Done before its data is read.
            Assert.True(Ui.WaitFor(() => gc.Status == IntentStatus.Done));
            Assert.Equal(1024, gc.GetData("gc_lut_size"));
            Assert.Equal(GC_ROUNDING.GC_ROUNDING_OFF, gc.GetData("gc_default_rounding"));
        }

        [UiFact]
        public void SetGCLut_ReachesTheDisplay_AndAShortLutIsAnError()
        {
            FCDevice dev = Connected().SelectedDevice;
            ushort[] lut = Lut(1024, i => 1023 - i);
            // A reversed 1024-entry LUT with rounding off and dither strength 0 must read back
            // unchanged, so any rounding or reordering would show.
            Intent set = Run("SET_GC_LUT", "valsR", lut, "valsG", lut, "valsB", lut, "rounding", GC_ROUNDING.GC_ROUNDING_OFF, "ditherStrength", 0u);
            Assert.Equal(IntentStatus.Done, set.Status);

            var r = new ushort[1024];
            var g = new ushort[1024];
            var b = new ushort[1024];
            Assert.True(dev.ApiDevice.GetGlobalGCLUT(dev.SelectedDisplayID, r, g, b));
            Assert.Equal(lut, r);
            Assert.Equal(lut, b);

            // Sixteen entries do not match the device's 1024-entry table, and the error message
            // names the size expected.
            ushort[] shortLut = Lut(16, i => i);
            Intent bad = Run("SET_GC_LUT", "valsR", shortLut, "valsG", shortLut, "valsB", shortLut);
            Assert.Equal(IntentStatus.Error, bad.Status);
            Assert.Contains("1024", (string)bad.GetData("message"));
        }

        [UiFact]
        public void SetPCC_TakesTheMatrixRowsOrTheScaleFactors()
        {
            FCDevice dev = Connected().SelectedDevice;
            // The 33 values are three rows of eleven, row-major. Index 1 is r.g, 10 is r.c, 13 is
            // g.b (11 + 2) and 32 is b.c (22 + 10).
            double[] rows = Enumerable.Range(0, 33).Select(i => i / 100.0).ToArray();
            Assert.Equal(IntentStatus.Done, Run("SET_PCC", "service", "PCC", "pcc_3x11", rows).Status);
            PCCM pccm = dev.ApiDevice.GetGlobalPCCM(dev.SelectedDisplayID);
            Assert.Equal(0.01, pccm.r.g, 6);
            Assert.Equal(0.10, pccm.r.c, 6);
            Assert.Equal(0.13, pccm.g.b, 6);
            Assert.Equal(0.32, pccm.b.c, 6);

            // Three scale factors put 0.9, 0.8 and 0.7 on the diagonal and clear the off-diagonal
            // terms left by the previous call, such as r.g.
            Assert.Equal(IntentStatus.Done, Run("SET_PCC", "pcc", new double[] { 0.9, 0.8, 0.7 }).Status);
            pccm = dev.ApiDevice.GetGlobalPCCM(dev.SelectedDisplayID);
            Assert.Equal(new[] { 0.9, 0.8, 0.7, 0.0 }, new[] { pccm.r.r, pccm.g.g, pccm.b.b, pccm.r.g });

            // A single value is not enough to form the three scale factors.
            Assert.Equal(IntentStatus.Error, Run("SET_PCC", "pcc", new double[] { 1.0 }).Status);
        }

        [UiFact]
        public void SetSixZone_LutsAndBothThresholdForms_ReachTheDisplay()
        {
            Connected();
            int[] hue = Enumerable.Range(0, 384).ToArray();
            // Saturation is the negated hue ramp, so a mix-up between the two tables would show on
            // readback.
            int[] sat = hue.Select(v => -v).ToArray();
            Assert.Equal(IntentStatus.Done, Run("SET_PA_SIX_ZONE", "hue_lut", hue, "saturation_lut", sat, "brightness_lut", hue).Status);
            SimulatedPanel panel = Panel();
            Assert.Equal(hue, panel.SixZoneHue);
            Assert.Equal(sat, panel.SixZoneSaturation);

            // Thresholds may arrive as ints. The edges read back show 0 mapping to SLOPE and 1 to
            // STEP.
            Run("SET_PA_SIX_ZONE_THRESHOLD", "sat_min", 10, "sat_max", 200, "sat_offset", 3, "val_min", 20, "val_max", 220, "val_offset", 4,
                "sat_edge_left", 0, "sat_edge_right", 1, "val_edge_left", 1, "val_edge_right", 0);
            PA_SIX_ZONE_THRESHOLDS t = Panel().SixZoneThresholds;
            Assert.Equal(new ushort[] { 10, 200, 3, 220 }, new[] { t.GetSatMinThreshold(), t.GetSatMaxThreshold(), t.GetSatOffsetThreshold(), t.GetValMaxThreshold() });
            Assert.Equal(TRAPEZOID_EDGE.STEP, t.GetSatEdgeRight());
            Assert.Equal(TRAPEZOID_EDGE.SLOPE, t.GetSatEdgeLeft());

            // A second call with ushort values and only some keys sets those three thresholds.
            Run("SET_PA_SIX_ZONE_THRESHOLD", "sat_min", (ushort)5, "val_min", (ushort)6, "val_max", (ushort)7);
            t = Panel().SixZoneThresholds;
            Assert.Equal(new ushort[] { 5, 6, 7 }, new[] { t.GetSatMinThreshold(), t.GetValMinThreshold(), t.GetValMaxThreshold() });

            // A six-entry hue LUT is refused.
            Assert.Equal(IntentStatus.Error, Run("SET_PA_SIX_ZONE", "hue_lut", new int[6], "saturation_lut", sat, "brightness_lut", hue).Status);
        }

        [UiFact]
        public void SetPAMem_PicksTheMemoryColourBySubblock()
        {
            Connected();
            var adjs = new PA_MEM_COL_ADJS(new PA_MEM_COL_ADJ(0, 10, 5, 1), new PA_MEM_COL_ADJ(0, 10, 5, 2), new PA_MEM_COL_ADJ(0, 10, 5, 3), true, false);
            // The subblock named foliage is stored under the key FOL, and the same settings object
            // reaches the panel. An unknown subblock name is an error.
            Assert.Equal(IntentStatus.Done, Run("SET_PA_MEM", "flag", "force", "subblock", "foliage", "settings", adjs).Status);
            Assert.Same(adjs, Panel().MemoryColors["FOL"]);
            Assert.Equal(IntentStatus.Error, Run("SET_PA_MEM", "subblock", "GREENERY", "settings", adjs).Status);
        }

        [UiFact]
        public void SetGamutMap_ReachesTheDisplay()
        {
            FCDevice dev = Connected().SelectedDevice;
            var fine = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP.LISTSIZE];
            var coarse = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP.LISTSIZE_COARSE];
            // One field differs from default in each list, so reading 77 and 33 at the same
            // indexes shows that both lists reached the display in place.
            fine[7].@out.g = 77;
            coarse[3].@in.b = 33;
            Assert.Equal(IntentStatus.Done, Run("SET_GAMUT_MAP", "gm_entries", fine, "gm_entries_coarse", coarse).Status);

            var readFine = new GAMUTMAPEntry[fine.Length];
            var readCoarse = new GAMUTMAPEntry[coarse.Length];
            Assert.True(dev.ApiDevice.GetGlobalGAMUTMAP(dev.SelectedDisplayID, readFine, readCoarse));
            Assert.Equal(77u, readFine[7].@out.g);
            Assert.Equal(33u, readCoarse[3].@in.b);
        }

        [UiFact]
        public void Dither_SetAndEnable_ReachTheDisplay()
        {
            Connected();
            uint[] matrix = Enumerable.Range(0, 16).Select(i => (uint)i).ToArray();
            Run("SET_DITHER", "enable", true, "red", 6u, "green", 7u, "blue", 8u, "temporal_enable", 1u, "matrix", matrix,
                "dither_mode", DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED);
            SimulatedPanel panel = Panel();
            // The depths read back in red, green and blue order.
            Assert.Equal(new uint[] { 6, 7, 8 }, panel.DitherDepths);
            Assert.Equal(DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED, panel.DitherMode);
            Assert.True(panel.IsEnabled("DITHER"));

            // ENABLE_DITHER switches the block off without resending its settings.
            Assert.Equal(IntentStatus.Done, Run("ENABLE_DITHER", "enable", false).Status);
            Assert.False(Panel().IsEnabled("DITHER"));

            Run("SET_PA_DITHER", "strength", 3u, "offset", 1u, "matrix", matrix);
            Run("ENABLE_PA_DITHER", "enable", true);
            // PA dither is set and enabled by two separate actions, and both take effect.
            Assert.Equal(3u, Panel().PaDitherStrength);
            Assert.True(Panel().IsEnabled("PA_DITHER"));
        }

        [UiFact]
        public void SetIGC_AndItsToneAdjustment_ReachTheDisplay()
        {
            Connected();
            // The table has 257 entries, where entry i is i * 16.
            ushort[] igc = Lut(257, i => i * 16);
            Assert.Equal(IntentStatus.Done, Run("SET_IGC", "red", igc, "green", igc, "blue", igc, "igc_dither_strength", 4, "enable_igc_dither", true).Status);
            Assert.Equal(igc, Panel().IgcG);
            Assert.Equal(4u, Panel().IgcDitherStrength);

            // The adjustment maps each distinct IGC value to a new one, here half of it. It is
            // checked on red, a different channel from the one read above.
            var halve = igc.Distinct().ToDictionary(v => v, v => (ushort)(v / 2));
            Assert.Equal(IntentStatus.Done, Run("SET_IGC_ADJUSTMENT", "valsAdjustment", halve).Status);
            Assert.Equal(igc.Select(v => (ushort)(v / 2)).ToArray(), Panel().IgcR);
        }

        [UiFact]
        public void SharpnessAndContentGamma_ReachTheDevice()
        {
            Connected();
            Assert.Equal(IntentStatus.Done, Run("SET_SHARPNESS", "value", 5).Status);
            // A sharpness-only change sets just the SHARPNESS flag in the qseed3 config.
            Assert.Equal(5, Panel().Qseed3.sharp);
            Assert.Equal(QSEED3_CONFIG_FLAG.SHARPNESS, Panel().Qseed3.flags);

            // The gamma is named by its display text. The blue IGC table must equal the 257-entry
            // Rec.709 table, and GET_CONTENT_GAMMA returns the same name and dither strength.
            Assert.Equal(IntentStatus.Done, Run("SET_CONTENT_GAMMA", "gamma", "HDTV REC709", "igc_dither_strength", 9, "enable_igc_dither", false).Status);
            Assert.Equal(new IGCLUTs().GetIGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_REC_709, 257), Panel().IgcB);
            Intent get = Run("GET_CONTENT_GAMMA");
            Assert.Equal("HDTV REC709", get.GetData("gamma"));
            Assert.Equal(9, get.GetData("igc_dither_strength"));
        }

        [UiFact]
        public void Folders_AreTheWorkspaceAndItsDisplayFolder()
        {
            DeviceService ds = Connected();
            string workspace = (string)Run("GET_WORKSPACE").GetData("workspace");
            Assert.Equal(Talvavan.RALDALIN.Tools.UI.AppContext.GetWorkSpace(), workspace);
            // The display folder is display 0's folder inside the workspace that the intent
            // reports.
            Assert.Equal(PathBldr.DisplayFolderFrom(workspace, 0), Run("GET_DISPLAY_FOLDER").GetData("display_folder"));
            Assert.Equal(ds.GetDataFolder(), WhitePointContext.Get().GetDisplayFolder());
            Assert.Equal(IntentStatus.Done, Run("GET_OPTIONS").Status);
        }

        [UiFact]
        public void FrameCapture_ShowsTheTestImageThroughTheUploadedLut()
        {
            Connected();
            Intent formats = Run("GET_FRAME_PIXELS_FORMAT_AVAILABILITY");
            Assert.Equal(true, formats.GetData("can_get_rgb101010"));
            Assert.Equal(false, Run("GET_FRAME_SOURCE_MODE_AVAILABILITY").GetData("can_capture_lm"));

            // PCC is reset to unity so that only the inverting LUT shapes the captured values:
            // black comes back as full red and white as zero green.
            Run("SET_PCC", "pcc", new double[] { 1.0, 1.0, 1.0 });
            ushort[] inverse = Lut(1024, i => 1023 - i);
            Run("SET_GC_LUT", "valsR", inverse, "valsG", inverse, "valsB", inverse);

            // Bottom-left is the black end of the grey ramp, top-left the white bar.
            Intent bottom = Run("GET_FRAME_PIXELS", "pixel_format", PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, "full_frame", false, "rectangle", new Rectangle(0, 2399, 2, 1));
            Assert.Equal(IntentStatus.Done, bottom.Status);
            PixelRGB[,] pixels = (PixelRGB[,])bottom.GetData("pixels");
            Assert.Equal(255, pixels[0, 0].R);
            Intent top = Run("GET_FRAME_PIXELS", "pixel_format", PIXEL_FORMAT.PIXEL_FORMAT_RGB101010, "full_frame", false, "rectangle", new Rectangle(0, 0, 1, 1));
            Assert.Equal(0, ((PixelRGB[,])top.GetData("pixels"))[0, 0].G);

            // x 5000 lies outside the frame, so the capture fails.
            Intent outside = Run("GET_FRAME_PIXELS", "full_frame", false, "rectangle", new Rectangle(5000, 0, 1, 1));
            Assert.Equal(IntentStatus.Error, outside.Status);
        }

        [UiFact]
        public void CurrentCorrection_GivesTheCorrectionAndTheDevicePcc()
        {
            Connected();
            Run("SET_PCC", "pcc", new double[] { 0.5, 0.6, 0.7 });
            // The correction is set by name in the app context and reset to None right after the
            // read, so later tests do not see WhitePoint.
            Talvavan.RALDALIN.Tools.UI.AppContext.Get().SetItem("correction", "WhitePoint");
            Intent get = Run("GET_CURRENT_CORRECTION");
            Talvavan.RALDALIN.Tools.UI.AppContext.Get().SetItem("correction", "None");
            Assert.Equal(Correction.WhitePoint, get.GetData("correction_enum"));
            Assert.Equal(0.6, ((PCCM)get.GetData("pccm")).g.g, 6);
        }
    }
}
