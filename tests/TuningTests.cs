/*
 * Drives the program's tuning features against the simulated display and checks what reached the
 * panel, what was written to disk or what came back on the intent. Connected sets the explorer
 * setting and then connects DeviceService. After that, a test either runs named Intent actions
 * through Run or builds a Tuning Options page through Page and sets its controls. The
 * DeviceService, QSeed3VM, VirtualPaVM and TuneSessionVM singletons are shared across tests. Tests
 * that change saved sessions or skin edge flags therefore put them back when they finish, and mode
 * names carry a random suffix.
 */
extern alias core;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DisplayStandIn;
using core::LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The program's own tuning tools on the display stand-in: sharpness, global PA and memory
    /// colours, the sub-pixel config over the adb stand-in, tune sessions, the debug fetches and
    /// the QdcmFC blocks' mode, file, correction and calibration actions.
    /// </summary>
    public class TuningTests
    {
        /// <summary>
        /// The explorer setting is written before ConnectDevice so that DeviceService picks the
        /// simulated displays. A failed connection fails the test here rather than later on a null
        /// device.
        /// </summary>
        private static FCDevice Connected()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            return DeviceService.Get().SelectedDevice;
        }

        private static SimulatedPanel Panel()
        {
            FCDevice dev = Connected();
            // The cast to SimulatedDisplay holds only because Connected chose the simulated
            // explorer. Each Panel() call goes through Connected again and reads the currently
            // selected display.
            return ((SimulatedDisplay)dev.ApiDevice).GetPanel(dev.SelectedDisplayID);
        }

        /// <summary>
        /// Data is a flat list of key/value pairs: Run("SET_PCC", "pcc", arr) sets one key. An odd
        /// count throws on data[i + 1]. The intent is returned after Run so callers can read Status
        /// and GetData.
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
        /// A Tuning Options page, created from its item's type as the item creates it (a new one: the
        /// item's own may sit on a hidden page of the tab, where buttons take no clicks), entered.
        /// </summary>
        private static Control Page(string name)
        {
            // Single throws unless exactly one Tuning extension has this name. EnterView runs
            // before the page is returned, so the controls already hold the device's values when
            // the test sets them.
            Control page = (Control)Activator.CreateInstance(WorkflowFactory.Get().GetExtensions(WorkflowCategory.Tuning).Single(x => x.Name == name).ControlType);
            ((WorkflowView)page).EnterView();
            return page;
        }

        private static string TempFolder()
        {
            // The "N" GUID (32 hex digits, no dashes) gives each call its own folder. The folders
            // are never deleted.
            string folder = Path.Combine(Path.GetTempPath(), "tuning-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string DisplayFolder()
        {
            // Backslashes become forward slashes. Path.Combine then appends with the platform
            // separator, and Windows file calls accept the mixed separators.
            return DeviceService.Get().GetDataFolder().Replace('\\', '/');
        }

        [UiFact]
        public void Sharpness_TheThreeModesReachTheDevice()
        {
            Connected();
            QSeed3VM vm = QSeed3VM.Get();

            // The asserts below expect the four thresholds to arrive as quiet, low, high and
            // dieout, 300 as the clip, 5 as the de-blend and 2 as the medium-quality video
            // upscaling, all with every config flag set.
            Assert.True(vm.SetQSeed3Advance(40, 5, 300, 2, new[] { 10, 20, 30, 40 }));
            QSEED3Config cfg = Panel().Qseed3;
            Assert.Equal(QSEED3_CONFIG_FLAG.ALL, cfg.flags);
            Assert.Equal(new ushort[] { 10, 20, 30, 40, 300 }, new[] { cfg.thr_quiet, cfg.thr_low, cfg.thr_high, cfg.thr_dieout, cfg.clip });
            Assert.Equal(QSSED3_UPSCALING.MEDIUM_QUALITY_VIDEO, cfg.quality);
            Assert.Equal(5u, Panel().Qseed3DeBlend);

            // Basic mode writes the sharpness and sets enable back to 1. Its second argument is
            // not checked.
            Assert.True(vm.SetQSeed3Basic(-20, 3));
            Assert.Equal(-20, Panel().Qseed3.sharp);
            Assert.Equal(1u, Panel().Qseed3.enable);

            Assert.True(vm.DisableQSeed3());
            Assert.Equal(0u, Panel().Qseed3.enable);
        }

        [UiFact]
        public void GlobalPA_HueSaturationContrastIntensityAndThresholdsReachTheDevice()
        {
            Connected();
            // 150 % lies past the device's range and is refused.
            Assert.Equal(IntentStatus.Error, Run("SET_PA_CONTRAST", "contrast", 150).Status);
            // The page sends each change as its value is set, so no apply button is pressed before
            // the panel is read.
            Control page = Page("Global PA");
            ViewsTests.Part<CheckBox>(page, "chkHue").Checked = true;
            ViewsTests.Part<NumericTrack>(page, "trackHue").Value = -30;
            ViewsTests.Part<NumericTrack>(page, "trackSatThreshold").Value = 20;
            ViewsTests.Part<NumericTrack>(page, "trackSat").Value = 50;
            ViewsTests.Part<NumericTrack>(page, "trackCon").Value = -25;
            ViewsTests.Part<NumericTrack>(page, "trackInt").Value = 10;
            ViewsTests.Part<NumericUpDown>(page, "numSatMax").Value = 90;
            ViewsTests.Part<CheckBox>(page, "chkSatRight").Checked = false;

            SimulatedPanel p = Panel();
            Assert.True(p.IsEnabled("PA"));
            Assert.Equal(-30, p.PaHue);
            float[] sent = { p.PaSaturation, p.PaSaturationThreshold, p.PaContrast, p.PaValue };
            // The page sends percentages as fractions: 50 becomes 0.5, 20 becomes 0.2, -25 becomes
            // -0.25 and 10 becomes 0.1. The floats are rounded to 5 places before comparing.
            Assert.Equal(new[] { 0.5, 0.2, -0.25, 0.1 }, sent.Select(v => Math.Round(v, 5)));
            // The page's edge flags go out inverted: a cleared right edge is a step.
            Assert.Equal((ushort)90, p.SixZoneThresholds.GetSatMaxThreshold());
            Assert.Equal(TRAPEZOID_EDGE.STEP, p.SixZoneThresholds.GetSatEdgeRight());
            // The left saturation edge is not touched by the page and stays a slope.
            Assert.Equal(TRAPEZOID_EDGE.SLOPE, p.SixZoneThresholds.GetSatEdgeLeft());
        }

        [UiFact]
        public void MemoryColorPA_AChangedSkinSaturationReachesTheDevice()
        {
            Connected();
            // skin is the shared VirtualPaVM data object itself, so the check on its Saturation
            // sees the page's change without fetching it again.
            VirtualPaData.MemColor skin = VirtualPaVM.Get().Data.Skin;
            // The first tab's pane is the skin's.
            ((NumericTrack)Page("Memory Color PA").Controls.Find("trackS", true)[0]).Value = 30;

            Assert.Equal(30, skin.Saturation);
            PA_MEM_COL_ADJS sent = Panel().MemoryColors["SKIN"];
            Assert.Equal(30, sent.GetAdjSat().adj);
            // 45 comes from the skin defaults, not from the test. It shows that the whole zone's
            // settings went out with the new adjustment.
            Assert.Equal(45, sent.GetAdjHue().regionMax);
            Assert.Equal(skin.ProtectC, sent.GetProtectContrast());
        }

        [UiFact]
        public void MemoryColorPA_ThePageShowsTheSkinsEdgeFlags()
        {
            Connected();
            VirtualPaData.MemColor skin = VirtualPaVM.Get().Data.Skin;
            // The two flags are kept so the finally block can restore them, because later tests
            // see the same VirtualPaVM data.
            bool satRight = skin.SatEdge.Right, valLeft = skin.ValEdge.Left;
            skin.SatEdge.Right = false;
            skin.ValEdge.Left = false;
            try
            {
                // The page is built after the flags are cleared, so its check boxes take their
                // state from the data. The loop climbs parents until it reaches the memory pane
                // and would throw if none were one.
                Control pane = Page("Memory Color PA").Controls.Find("trackS", true)[0].Parent;
                while (!(pane is VirtualPaMemPane)) pane = pane.Parent;
                Assert.False(ViewsTests.Part<CheckBox>(pane, "chkSatR").Checked);
                Assert.False(ViewsTests.Part<CheckBox>(pane, "chkValL").Checked);
            }
            finally
            {
                skin.SatEdge.Right = satRight;
                skin.ValEdge.Left = valLeft;
            }
        }

        [UiFact]
        public void SubPixelPage_TheFilterWidthChosenIsPushedToTheDevice()
        {
            string adb = TempFolder();
            Environment.SetEnvironmentVariable("ADB_STANDIN_DIR", adb);
            // Disconnecting first makes Connected connect again after ADB_STANDIN_DIR points at
            // the new folder.
            DeviceService.Get().Disconnect();
            Connected();

            Control page = Page("Sub-Pixel Rendering");
            Assert.Equal("Pentile", ViewsTests.Part<Label>(page, "lbSprType").Text);
            ViewsTests.Part<NumericTrack>(page, "trackWidth").Value = 200;
            ViewsTests.Part<Button>(page, "btnApply").PerformClick();

            string pushed = Path.Combine(adb, "fs/vendor/etc/spr_cfg_Simulated_panel_0.xml");
            XElement config = XDocument.Load(pushed).Root;
            Assert.Equal("SprConfig", config.Name.LocalName);
            Assert.Equal("200", config.Element("FilterWidth").Value);
            Assert.Contains("-> /vendor/etc/spr_cfg_Simulated_panel_0.xml", File.ReadAllText(Path.Combine(adb, "pushed.log")));
        }

        [Fact]
        public void Shell_ACommandWritingMuchToItsErrorStreamStillGivesItsOutput()
        {
            // adb's cat of 3000 missing files writes some 150 KB of errors, more than a pipe holds.
            string paths = string.Join(" ", Enumerable.Range(0, 3000).Select(i => "/missing/" + i));
            // Running on a task means a hang shows up as a failed 30-second Wait rather than a
            // stuck test. "& echo done" makes "done" the only text expected on standard output.
            var run = System.Threading.Tasks.Task.Run(() => Shell.Run("adb shell cat " + paths + " & echo done"));
            Assert.True(run.Wait(30000));
            Assert.Equal("done", run.Result.Trim());
        }

        [UiFact]
        public void TuneSessionsPage_ANewSessionSavedIsListedAfterARestart()
        {
            Control page = Page("Tune Sessions");
            ListView list = ViewsTests.Part<ListView>(page, "listSessions");
            ViewsTests.Part<Button>(page, "btnNew").PerformClick();
            ViewsTests.Part<Button>(page, "btnSave").PerformClick();

            // The non-public constructor, reached with nonPublic true, builds a fresh VM that
            // reads the saved sessions as a restart would, separate from the Get() instance.
            TuneSessionVM restarted = (TuneSessionVM)Activator.CreateInstance(typeof(TuneSessionVM), true);
            TuneSession created = (TuneSession)list.Items[list.Items.Count - 1].Tag;
            Assert.Equal(list.Items.Count, restarted.SessionList.Count);
            Assert.Equal(created.Name, restarted.SessionList.Last().Name);

            // Removing the session and saving again returns the stored list to what it was before
            // the test.
            TuneSessionVM.Get().RemoveSession(created);
            TuneSessionVM.Get().SaveSession();
        }

        [UiFact]
        public void DebugFetches_EachWritesWhatItFetchedToTheFolder()
        {
            FCDevice dev = Connected();
            string folder = TempFolder();
            // 4913 is the 17x17x17 grid. Only entry 1's output green is set, so its line is the
            // one checked. The coarse table has 125 entries.
            var gm = new GAMUTMAPEntry[4913];
            gm[1].@out.g = 77;
            Run("SET_GAMUT_MAP", "gm_entries", gm, "gm_entries_coarse", new GAMUTMAPEntry[125]);
            Run("SET_PCC", "pcc", new double[] { 0.5, 0.6, 0.7 });
            // The LUT descends from 1023 to 0 so that the read-back order is checked.
            ushort[] lut = Enumerable.Range(0, 1024).Select(i => (ushort)(1023 - i)).ToArray();
            Run("SET_GC_LUT", "valsR", lut, "valsG", lut, "valsB", lut);
            dev.MDP.SetHDRInfoBlob(dev.SelectedDisplays, "<hdr/>");
            dev.MDP.SetGameBlob(dev.SelectedDisplays, "<game/>", true);

            foreach (string action in new[] { "GET_GAMUT_MAP", "GET_HDR_BLOB", "GET_GAME_BLOB", "GET_PCC", "GET_PANEL_GAMMA" })
            {
                Assert.Equal(IntentStatus.Done, Run(action, "folder", folder).Status);
            }

            string[] map = File.ReadAllLines(Path.Combine(folder, "GamutMapLUT.txt"));
            // The file holds one line per entry of both tables: 4913 + 125 = 5038.
            Assert.Equal(4913 + 125, map.Length);
            Assert.Equal("0 0 0 0 77 0", map[1]);
            Assert.Equal("<hdr/>", File.ReadAllText(Path.Combine(folder, "HDRBlob.xml")));
            Assert.Equal("<game/>", File.ReadAllText(Path.Combine(folder, "GameBlob.xml")));
            // The 0.6 sent as the second coefficient is expected in row 2, column 2 of the PCC
            // file.
            Assert.StartsWith("0.600000", FileUtils.GetStrFromFile(Path.Combine(folder, "PCCM.txt"), ".txt").Split('\n')[1].Split(' ')[1]);
            // The gamma file's name has a prefix, so it is matched by its ending, and Single
            // requires exactly one match.
            string red = Directory.GetFiles(folder, "*LUT_PanelGamma_R.txt").Single();
            Assert.Equal(lut.Select(v => v.ToString()), File.ReadAllLines(red));
        }

        [UiFact]
        public void Modes_SaveListRenameLoadDelete()
        {
            FCDevice dev = Connected();
            // A 6-hex-digit random suffix keeps mode names from clashing with modes left by
            // earlier runs.
            string name = "Tuned" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Matrix entries 0, 2, 4 … 30 are all distinct, so any reordering would fail the
            // compare.
            uint[] matrix = Enumerable.Range(0, 16).Select(i => (uint)(2 * i)).ToArray();
            Run("SET_PA_SIX_ZONE_THRESHOLD", "sat_min", 5, "val_min", 6, "val_max", 7);
            Run("SET_PCC", "pcc", new double[] { 0.5, 0.5, 0.5 });
            Run("SET_DITHER", "enable", true, "red", 4u, "green", 5u, "blue", 6u, "temporal_enable", 1u, "matrix", matrix);
            Assert.Equal(IntentStatus.Done, Run("MODE_SAVE", "name", name, "id", 1).Status);
            // List entries read "name,render intent,flag". A newly saved mode is listed as
            // Standard.
            Assert.Contains(name + ",Standard,True", (List<string>)Run("GET_MODE_LIST").GetData("list"));

            Assert.Equal(IntentStatus.Done, Run("MODE_RENAME", "old_name", name, "new_name", name + "B", "render_intent", "Vivid", "id", 1).Status);
            Assert.Contains(name + "B,Vivid,True", (List<string>)Run("GET_MODE_LIST").GetData("list"));

            // PCC and dither are changed after the save so that MODE_LOAD has to restore them: r.r
            // returns to 0.5, the depths to 4,5,6 and the matrix to 0…30.
            Run("SET_PCC", "pcc", new double[] { 0.9, 0.9, 0.9 });
            Run("SET_DITHER", "enable", true, "red", 1u, "green", 1u, "blue", 1u, "matrix", new uint[16]);
            Run("MODE_LOAD", "name", name + "B");
            Assert.Equal(0.5, Panel().Pccm.r.r, 6);
            Assert.Equal(new uint[] { 4, 5, 6 }, Panel().DitherDepths);
            Assert.Equal(matrix, Panel().DitherMatrix);

            // A mode saved before any PCC upload (no PCC trace) loads the parts after its PCC and
            // leaves the display's PCC as it is.
            dev.MDP.GetGlobalCallTraces(HWCapability.PCC).Remove(dev.SelectedDisplayID);
            // Mode C is saved with PCC trace removed but with dither still at 4,5,6 from the mode
            // B load.
            Run("MODE_SAVE", "name", name + "C", "id", 2);
            Run("SET_DITHER", "enable", true, "red", 1u, "green", 1u, "blue", 1u, "matrix", new uint[16]);
            Run("MODE_LOAD", "name", name + "C");
            Assert.Equal(new uint[] { 4, 5, 6 }, Panel().DitherDepths);
            // PCC stays 0.5 from the earlier load, showing that loading C left it alone.
            Assert.Equal(0.5, Panel().Pccm.r.r, 6);
            Run("MODE_DELETE", "name", name + "C");

            Run("MODE_DELETE", "name", name + "B");
            Assert.DoesNotContain((List<string>)Run("GET_MODE_LIST").GetData("list"), m => m.StartsWith(name));

            // With no id the save is refused and reports "Invalid ID" on the intent.
            Intent noId = Run("MODE_SAVE", "name", name);
            Assert.Equal("Invalid ID", noId.GetData("error"));
        }

        [UiFact]
        public void DataFile_FolderAndFileContentsAnswer()
        {
            Connected();
            // The note is written under the display data folder's Data subfolder, where both
            // content actions look.
            string file = Path.Combine(DisplayFolder(), "Data", "tuning_note.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "note for the tuning tests");

            var data = (Dictionary<string, string>)Run("GET_FOLDER_CONTENT").GetData("data");
            Assert.Contains("note for the tuning tests", data.Values);
            Intent content = Run("GET_FILE_CONTENT", "filename", "tuning_note.txt");
            Assert.Equal(IntentStatus.Done, content.Status);
            Assert.Equal("note for the tuning tests", content.GetData("content"));
            // A name with no matching file ends in Error rather than empty content.
            Assert.Equal(IntentStatus.Error, Run("GET_FILE_CONTENT", "filename", "no_such_file").Status);
        }

        [UiFact]
        public void HelperApi_CorrectionListAndWhitePointLut()
        {
            Connected();
            // A calibration file in the WhitePoint folder is enough for WhitePoint to appear in
            // the correction list.
            string calib = Path.Combine(DisplayFolder(), "WhitePoint", "calib.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(calib));
            File.WriteAllText(calib, "<calibration/>");
            Assert.Contains("WhitePoint", (List<string>)Run("GET_CORRECTION_LIST").GetData("list"));

            // Each row is "temperature, r, g, b" separated by comma-tab and ending with CRLF. Two
            // rows give a count of 2, and the loaded flat array starts with the first row.
            Run("SAVE_WHITE_POINT_LUT", "lut", "6500,\t1.0,\t0.9,\t0.8,\t\r\n7500,\t0.9,\t0.9,\t1.0,\t\r\n");
            Intent load = Run("LOAD_WHITE_POINT_LUT", "panel_type", "lcd");
            Assert.Equal(IntentStatus.Done, load.Status);
            Assert.Equal(2, load.GetData("count"));
            Assert.Equal(new[] { 6500f, 1.0f, 0.9f, 0.8f }, ((float[])load.GetData("lut")).Take(4));
        }

        [UiFact]
        public void Calibrator_RunsTheWhitePointAndARunWithNoSequenceInTheCoreIsAnError()
        {
            Connected();
            Assert.True(ProbeVM.Get().Connect("Simulator"));
            Intent wp = new Intent("RUN_CALIBRATION_WHITE_POINT");
            wp.SetData("color_temp", 5000);
            // The run goes on its own thread and the test waits up to 60000 ms for the thread to
            // end before reading Status.
            System.Threading.Thread thread = new System.Threading.Thread(() => wp.Run());
            thread.Start();
            Assert.True(Ui.WaitFor(() => !thread.IsAlive, 60000));
            Assert.Equal(IntentStatus.Done, wp.Status);
            Assert.Equal(5000, WhitePointContext.Get().CTLevel);
            // The run keeps its calibration file, but the list of corrections to apply leaves out
            // what CorrectionEngager can't engage.
            Assert.True(File.Exists(PathFileBldr.CalibrationFile(DisplayFolder(), Correction.WhitePoint)));
            // The calibration file exists even though WhitePoint is absent from CorrectionVM's
            // list.
            Assert.DoesNotContain("WhitePoint", CorrectionVM.Get().List);

            Intent run = Run("RUN_CALIBRATION_TONE_RESPONSE");
            Assert.Equal(IntentStatus.Error, run.Status);
            Assert.Contains("RUN_CALIBRATION_TONE_RESPONSE", run.GetData("message", string.Empty));
        }

        [UiFact]
        public void ToneAdjustment_ACurveSavedToAFileLoadsBackInterpolated()
        {
            // Asserting that ServicesTests.Started is not empty requires the started service list
            // before the IGC_FREEDRAW actions run.
            Assert.NotEmpty(ServicesTests.Started);
            string folder = TempFolder();
            // Control points are flat x,y pairs: (0,0), (2048,3000), (4095,4095). This bent curve
            // is saved, then replaced by the straight (0,0)–(4095,4095) line.
            Run("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING", "controlPointsString", "0,0,2048,3000,4095,4095");
            Run("IGC_FREEDRAW_SAVE_TO_FILE", "adjustmentLutTxtFileName", Path.Combine(folder, "t.txt"), "controlPointsXmlFileName", Path.Combine(folder, "t.xml"));
            Run("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING", "controlPointsString", "0,0,4095,4095");
            Run("IGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST");

            Assert.True((bool)Run("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_SAVE_FILE", "controlPointsFileName", Path.Combine(folder, "t.xml")).GetData("success"));
            var points = (List<System.Windows.Forms.DataVisualization.Charting.DataPoint>)Run("IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST").GetData("points");
            // On the straight line y equals x. Only the restored bent curve puts points between x
            // 1000 and 2048 more than 200 above it.
            Assert.Contains(points, p => p.XValue > 1000 && p.XValue < 2048 && p.YValues[0] > p.XValue + 200);
        }
    }
}
