using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The services plug-in as the program loads it (Loader: every type in bin/services whose
    /// direct base is Service is created and started), each asked through Intent.Run as a view
    /// asks. The device side is the program's own DeviceService on the display stand-in, and what
    /// reached the display is read back from the stand-in.
    /// </summary>
    public class ServicesTests
    {
        /// <summary>The services, started once per process (ViewsTests uses them too).</summary>
        internal static readonly List<Service> Started = StartServices();

        /// <summary>
        /// Runs once, from the static field's initializer, before the first test of this class.
        /// </summary>
        static List<Service> StartServices()
        {
            // MainFrame.Get is called before any service is created or started.
            MainFrame.Get();
            var started = new List<Service>();
            string dir = Path.GetDirectoryName(typeof(ServicesTests).Assembly.Location);
            Assembly asm = Assembly.LoadFrom(Path.Combine(dir, "services", "QdcmService.dll"));
            // Only types whose base type is exactly Service are taken; a class that derives from
            // another service class is skipped.
            foreach (Type t in asm.GetTypes().Where(t => t.BaseType == typeof(Service)))
            {
                Service s = (Service)asm.CreateInstance(t.FullName);
                s.Start();
                started.Add(s);
            }
            return started;
        }

        /// <summary>
        /// xUnit builds a new instance of this class for each test, so the device is connected
        /// before every test.
        /// </summary>
        public ServicesTests()
        {
            DeviceTests.Connected();
        }

        static Intent Run(string action, params object[] pairs)
        {
            var intent = new Intent { Action = action };
            // Pairs alternate key then value; an odd count makes pairs[i + 1] read past the end
            // and throw.
            for (int i = 0; i < pairs.Length; i += 2)
                intent.SetData((string)pairs[i], pairs[i + 1]);
            intent.Run();
            return intent;
        }

        /// <summary>Runs an action the service completes later, and waits for its Done.</summary>
        static Intent RunAndWait(string action, params object[] pairs)
        {
            var done = new ManualResetEventSlim();
            var intent = new Intent { Action = action };
            for (int i = 0; i < pairs.Length; i += 2)
                intent.SetData((string)pairs[i], pairs[i + 1]);
            // The handler is attached before Run, so a Done raised while Run is still running is
            // not missed.
            intent.StatusChanged += (s, e) => { if (((Intent)s).Status == IntentStatus.Done) done.Set(); };
            intent.Run();
            // WaitFor serves this thread's messages while waiting, so a service that finishes on
            // the UI thread can still complete; after 10 s the test fails with the action's name.
            Assert.True(Ui.WaitFor(() => done.IsSet), action + " never completed");
            return intent;
        }

        static string TempFolder()
        {
            // A new folder on each call, so runs do not see each other's files; it is left in
            // place afterwards.
            string dir = Path.Combine(Path.GetTempPath(), "services-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [UiFact]
        public void AllThirteenServicesStartAndAreListed()
        {
            string file = Path.Combine(TempFolder(), "services.xml");
            Run("EXPORT_SERVICE_LIST", "filename", file);
            var names = XDocument.Load(file).Root.Elements("service").Select(e => (string)e.Attribute("name")).ToList();
            // Thirteen is the count of direct Service subclasses the plug-in holds, and each one's
            // Name must appear in the exported list.
            Assert.Equal(13, Started.Count);
            Assert.All(Started, s => Assert.Contains(s.Name, names));
        }

        [UiFact]
        public void SampleServiceEchoesTheString()
        {
            Assert.Equal("[Sample Service] RECV:abc", Run("SET_SAMPLE_STRING", "string", "abc").GetData("response"));
        }

        [UiFact]
        public void SixZoneHueAdjustmentIsReportedAndSentAsTheZonesLutEntry()
        {
            // Zone index 1 with the text Yellows; the hue adjustment that follows goes to this
            // zone.
            Run("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", "selected_zone_text", "Yellows", "selected_zone_index", 1);
            Run("SET_PA_SIX_ZONE_HUE_ADJUSTMENT", "value", 20);
            var values = (ValueType[])Run("GET_PA_SIX_ZONE_VALUES").GetData("zone_values");
            Assert.Equal(20, values[0]);
            // Yellows sits at 1/6 of the 384-entry curve, red at 0.
            int[] hue = DeviceTests.Panel().SixZoneHue;
            // 384 / 6 = 64, so Yellows' entry is at index 64.
            Assert.Equal(20, hue[64]);
            Assert.Equal(0, hue[0]);

            // An unknown zone is refused and Yellows stays selected.
            Run("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", "selected_zone_text", "Purples", "selected_zone_index", 6);
            Assert.Equal(20, ((ValueType[])Run("GET_PA_SIX_ZONE_VALUES").GetData("zone_values"))[0]);
        }

        [UiFact]
        public void MultiZoneControlPointShapesTheUploadedHueCurve()
        {
            // A hue curve of its ends and 0 only: the Global PA page fills it with a point per degree.
            Run("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "attribute", "hue", "control_point_string", "0,0", "clearExisting", true);
            var add = Run("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "attribute", "hue", "x_data", 45.0, "y_data", 30.0);
            Assert.True((bool)add.GetData("isSuccess"));
            // A second point at the same x, 45, is refused and the first point's 30 stays.
            Assert.False((bool)Run("PA_MULTIZONE_ADD_NEW_CONTROL_POINT", "attribute", "hue", "x_data", 45.0, "y_data", 10.0).GetData("isSuccess"));
            // Worked number: 45 / 360 * 384 = 48, the entry the next assertion reads.
            Run("APPLY_PA_MULTIZONE_HWLUT", "attribute", "hue");
            // 45 degrees is entry 48 of 384.
            Assert.Equal(30, DeviceTests.Panel().SixZoneHue[48]);

            string file = Path.Combine(TempFolder(), "mz.xml");
            Assert.True((bool)Run("SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE", "file", file).GetData("exportSuccess"));
            // With clearExisting false the string updates the point at 45 to 0, so only the import
            // below can bring 30 back.
            Run("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", "attribute", "hue", "control_point_string", "45,0", "clearExisting", false);
            Assert.True((bool)Run("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", "file", file, "importHue", true, "importSaturation", false, "importBrightness", false).GetData("importSuccess"));
            var points = (List<DataPoint>)Run("GET_PA_MULTIZONE_CONTROL_POINT_LISTS").GetData("hue_control_points");
            // The import restores the exported y of 30 at x 45.
            Assert.Equal(30.0, points.Single(p => p.XValue == 45.0).YValues[0]);
        }

        [UiFact]
        public void ToneAdjustmentInterpolatesAfterAControlPointChange()
        {
            // The string lists x, y pairs one after another: (0, 0) and (4095, 4095).
            Assert.True((bool)Run("IGC_FREEDRAW_RESTORE_CONTROL_POINTS_FROM_STRING", "controlPointsString", "0,0,4095,4095").GetData("success"));
            var controls = (List<DataPoint>)Run("IGC_FREEDRAW_GET_CONTROL_POINT_LIST").GetData("control_points");
            // The point is added to the list the service returned, and the refresh below then
            // picks it up, so this list is the service's own.
            controls.Add(new DataPoint(2048, 3000));
            Run("IGC_FREEDRAW_REFRESH_INTERPOLATED_POINTS_LIST");
            var points = (List<DataPoint>)Run("IGC_FREEDRAW_GET_INTERPOLATED_POINTS_LIST").GetData("points");
            Assert.True(points.Count > 3);
            // A point between 1000 and 2048 lying above the diagonal shows the curve bending up
            // toward (2048, 3000) instead of staying a straight line.
            Assert.Contains(points, p => p.XValue > 1000 && p.XValue < 2048 && p.YValues[0] > p.XValue);

            // On a linear content gamma entry 128 of the display's 257-entry IGC LUT is code 2048.
            Run("SET_CONTENT_GAMMA", "gamma", "Linear");
            Run("IGC_FREEDRAW_APPLY_HWLUT");
            ushort[] igc = DeviceTests.Panel().IgcG;
            // The two ends keep the control points' 0 and 4095.
            Assert.Equal(new ushort[] { 0, 3000, 4095 }, new[] { igc[0], igc[128], igc[256] });
        }

        [UiFact]
        public void ModeSavedThenImportedComesBackWhole()
        {
            string root = TempFolder();
            string mode = Path.Combine(root, "Cinema");
            Directory.CreateDirectory(mode);
            File.WriteAllText(Path.Combine(mode, "DESCR.txt"), "Cinema");
            // SAVE_MODE leaves Cinema.mode beside the Cinema folder, the file that IMPORT_MODE
            // reads next.
            Assert.Equal("OK", Run("SAVE_MODE", "mode", mode, "id", 1u).GetData("response"));
            string target = Path.Combine(root, "imported");
            Assert.Equal("OK", Run("IMPORT_MODE", "mode", Path.Combine(root, "Cinema.mode"), "folder", target).GetData("response"));
            // The import unpacks the mode into a Cinema folder under the target.
            Assert.Equal("Cinema", File.ReadAllText(Path.Combine(target, "Cinema", "DESCR.txt")));
        }

        [UiFact]
        public void CustomColorSetIsKept()
        {
            Run("UPDATE_CUSTOM_COLOR_SET", "customColorSet", new[] { "Red", "Skin" });
            Assert.Equal(new[] { "Red", "Skin" }, (string[])Run("GET_CUSTOM_COLOR_SET").GetData("customColorSet"));
        }

        [UiFact]
        public void DitherPaUpdateReachesTheDevice()
        {
            var elements = (List<uint>)Run("GET_DEFAULT_4X4_DITHER_MATRIX_ELEMENTS").GetData("elements");
            // The default matrix's 16 elements, once sorted, are exactly 0 to 15.
            Assert.Equal(Enumerable.Range(0, 16).Select(i => (uint)i), elements.OrderBy(e => e));
            Run("UPDATE_PA_DITHER", "strength", 3u, "offset", 1u, "matrix", elements.ToArray());
            Assert.Equal(3u, DeviceTests.Panel().PaDitherStrength);
        }

        [UiFact]
        public void NoColourEnhancementUploadsTheWhitePointDiagonal()
        {
            Run("SET_USERPICK_COLORENHPCC", "index", 0, "item", new ItemUserPickColorEnhPCC(UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_NONE));
            Run("UPDATE_CECM_ADJUSTMENT");
            PCCM pcc = DeviceTests.Panel().Pccm;
            // With no enhancement picked the uploaded matrix has 1.0 on its diagonal and 0.0 off
            // it.
            Assert.Equal(new[] { 1.0, 1.0, 1.0 }, new[] { pcc.r.r, pcc.g.g, pcc.b.b });
            Assert.Equal(0.0, pcc.r.g);
        }

        [UiFact]
        public void ColourEnhancementBeforeAnyPickUploadsTheMatrixUnchanged()
        {
            // A fresh service, as the program starts it, before the page has sent a pick.
            Service fresh = (Service)Activator.CreateInstance(Started.Single(s => s.GetType().Name == "ColorEnhPCC_Service").GetType());
            // HandleIntent is called directly through reflection, so these intents reach only this
            // instance and none of the started services.
            MethodInfo handle = fresh.GetType().GetMethod("HandleIntent", BindingFlags.Instance | BindingFlags.NonPublic);
            var set = new Intent { Action = "SET_MATRIX_VALUES" };
            set.SetData("type", "CUSTOM");
            foreach (string key in new[] { "rr", "rg", "rb", "gr", "gg", "gb", "br", "bg", "bb", "rc", "gc", "bc" })
                set.SetData(key, key == "rr" ? 0.5 : key == "gg" || key == "bb" ? 1.0 : 0.0);
            handle.Invoke(fresh, new object[] { set });
            var update = new Intent { Action = "UPDATE_MATRIX_AND_CECM_ADJUSTMENT" };
            update.SetData("gammaCorrection", "false");
            handle.Invoke(fresh, new object[] { update });
            PCCM pcc = DeviceTests.Panel().Pccm;
            // The 0.5 red gain reaches the panel as it was set.
            Assert.Equal(new[] { 0.5, 1.0, 1.0 }, new[] { pcc.r.r, pcc.g.g, pcc.b.b });
        }

        [UiFact]
        public void GamutPresetUploadsItsMap()
        {
            Run("SET_USERPICK_GM", "index", 0, "item", new ItemUserPickGM(UserPickGM.USER_PICK_GM_NONE_17x17x17));
            Run("UPDATE_GM_ADJUSTMENT");
            // 17 * 17 * 17 = 4913 entries, one per node of the 17-step cube.
            Assert.Equal(17 * 17 * 17, DeviceTests.Panel().GamutMap.Length);
        }

        [UiFact]
        public void MemoryColourResetReturnsTheZoneToItsDefaults()
        {
            Run("SET_PA_MEM_SELECTED_ZONE", "selected_zone_text", "SKY");
            var settings = (PA_MEM_COL_ADJS)Run("GET_PA_MEM_ZONE_SETTINGS").GetData("settings");
            settings.SetAdjEnable(true);
            settings.SetProtectContrast(true);
            settings.GetAdjHue().adj = 7;
            // The settings object is read, changed and sent back whole.
            Run("SET_PA_MEM_ZONE_SETTINGS", "settings", settings);
            Assert.Equal(7, DeviceTests.Panel().MemoryColors["SKY"].GetAdjHue().adj);

            // all_zones false resets only the selected zone, SKY.
            Run("SET_PA_MEM_DEFAULT_ADJUSTMENTS", "all_zones", false);
            var reset = (PA_MEM_COL_ADJS)Run("GET_PA_MEM_ZONE_SETTINGS").GetData("settings");
            Assert.False(reset.GetAdjEnable());
            Assert.False(reset.GetProtectContrast());
            Assert.Equal(0, reset.GetAdjHue().adj);
        }

        [UiFact]
        public void FrameCaptureLoadsAFrameAndAveragesTheRoi()
        {
            // The load completes later, so RunAndWait waits for its Done before the bitmap is
            // read.
            RunAndWait("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_8BIT", "capture_source", FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP);
            var panel = DeviceTests.Panel();
            Assert.Equal((int)panel.Resolution.width, ((Bitmap)Run("FRAMECAPTURE_GET_BITMAP_OBJECT").GetData("bitmap")).Width);

            // The 2 x 2 ROI at (135, 1) spans the first two colour bars of the test image (x 134
            // and 135 of its top rows); the display's capture holds R, G, B per pixel, row by row.
            byte[] shown = panel.CapturedFrame;
            // Reads row 0 only, at byte x * 3 + c; the integer division truncates, e.g. codes 255
            // and 0 give 127.
            Func<int, int> mean = c => (shown[134 * 3 + c] + shown[135 * 3 + c]) / 2;
            var color = (Color)Run("FRAMECAPTURE_GET_ORIGINAL_8BIT_ROI_COLOR", "point", (ValueType)new Point(135, 1), "roiSize", 2).GetData("color");
            Assert.Equal(Color.FromArgb(mean(0), mean(1), mean(2)), color);
            Assert.True((bool)Run("FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET").GetData("isFrameCapRoiSet"));
        }

        [UiFact]
        public void ImageAnalysisStatisticsOfACapture()
        {
            RunAndWait("START_FRAMECAPTURE", "bit_depth", 8);
            // Red channel over codes 0 to 255, on the whole frame, with no ROI and no line
            // profile.
            Run("CALC_MEAN_MEDIAN_MINMAX", "channel", 0, "x_start", 0, "x_end", 255, "enable_roi", false, "enable_line_profile", false,
                "line_profile_points", null, "x1_pixel_coord", 0, "y1_pixel_coord", 0, "x2_pixel_coord", 0, "y2_pixel_coord", 0);
            var red = (double[])Run("GET_DATA_STATISTICS", "channel", 0).GetData("red_stats");

            // Mean, median, min, max and count of the red codes the display captured.
            byte[] shown = DeviceTests.Panel().CapturedFrame;
            // Every third byte, starting at 0, is a red code; they are sorted so the median,
            // minimum and maximum can be read by index.
            double[] reds = Enumerable.Range(0, shown.Length / 3).Select(i => (double)shown[3 * i]).OrderBy(v => v).ToArray();
            int n = reds.Length;
            Assert.Equal(reds.Average(), red[0], 9);
            // The median is the mean of the two middle values: for n = 4 it averages reds[1] and
            // reds[2]. Then come minimum, maximum and count.
            Assert.Equal(new[] { (reds[n / 2 - 1] + reds[n / 2]) / 2, reds[0], reds[n - 1], n }, red.Skip(1).Take(4));
        }

        [UiFact]
        public void PanelGammaCurveSavedAsExtensionJoinsTheAssumedList()
        {
            string folder = (string)Run("GET_EXTENSION_FOLDER", "type", "PanelGC").GetData("folder");
            // A listed extension's files stay open (LockExtensionFile): one left by an earlier run goes first.
            if (Directory.Exists(folder))
                Array.ForEach(Directory.GetFiles(folder, "Straight.*"), File.Delete);
            var lists = Run("PGC_FREEDRAW_GET_CONTROL_POINT_LISTS");
            var combined = (List<DataPoint>)lists.GetData("combined_control_points");
            // The combined list is replaced in place by a straight line from (0, 0) to (1023,
            // 1023).
            combined.Clear();
            combined.Add(new DataPoint(0, 0));
            combined.Add(new DataPoint(1023, 1023));
            Assert.True((bool)Run("PGC_FREEDRAW_SAVE_AS_EXTENSION", "modeName", "Straight").GetData("success"));
            Run("REFRESH_ASSUMED_PGC_LIST_WITH_NEW_EXTENSIONS");
            var list = (List<object>)Run("GET_USERPICK_PGC_LIST").GetData("pgc_list");
            Assert.Contains(list, item => item.ToString() == "Straight");
            Assert.Equal("512", File.ReadAllLines(Path.Combine(folder, "Straight.txt"))[512]);
        }
    }
}
