/*
 * Loads QdcmViews.dll from the views folder beside the test assembly and creates its views by type
 * name through reflection. Part reaches a view's private controls, and the Drag overloads and key
 * steps call Control's protected mouse and key handlers directly, so no window has to be shown.
 * The static Services field requires ServicesTests.Started before the first test. The constructor
 * connects the simulated device for every test, and results are read back through
 * DeviceTests.Panel. Part is also used by the tuning tests.
 */
extern alias core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The views plug-in as the program loads it (bin/views/QdcmViews.dll, with the services of
    /// bin/services started as Loader starts them). Each test builds one view, drives one of its
    /// controls and reads back from the display stand-in, through the program's DeviceService,
    /// what reached the display.
    /// </summary>
    public class ViewsTests
    {
        static readonly List<Service> Services = ServicesTests.Started;
        /// <summary>
        /// The path is built from the test assembly's own location, so the plug-in must sit in
        /// views/ beside it.
        /// </summary>
        static readonly Assembly Views = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(ViewsTests).Assembly.Location), "views", "QdcmViews.dll"));

        public ViewsTests()
        {
            // xUnit builds a new instance for each test, so every test starts with a connected
            // device.
            DeviceTests.Connected();
        }

        internal static Control View(string name)
        {
            // Assembly.CreateInstance returns null for an unknown type name, so a wrong name shows
            // up later as a null view.
            return (Control)Views.CreateInstance("QdcmViews." + name);
        }

        internal static T Part<T>(object view, string field)
        {
            // GetField searches only the view's runtime type for a non-public instance field. A
            // misspelt name gives null, and GetValue then throws.
            return (T)view.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        /// <summary>Drags with the left button across a chart from one value pair to another, as the mouse would.</summary>
        static void Drag(Chart chart, double x0, double y0, double x1, double y1)
        {
            ChartArea area = chart.ChartAreas[0];
            // Chart values become pixels through the first chart area's axes and are rounded to
            // the nearest pixel, so a drag may land up to half a pixel off the value asked for.
            Drag(chart, new Point((int)Math.Round(area.AxisX.ValueToPixelPosition(x0)), (int)Math.Round(area.AxisY.ValueToPixelPosition(y0))),
                 new Point((int)Math.Round(area.AxisX.ValueToPixelPosition(x1)), (int)Math.Round(area.AxisY.ValueToPixelPosition(y1))));
        }

        /// <summary>Drags with the left button across a control from one pixel to another.</summary>
        static void Drag(Control control, Point from, Point to)
        {
            // The drag is one press at the start, a single move to the end and a release there,
            // with no moves in between. Invoking the protected Control handlers runs the view's
            // overrides.
            foreach (var step in new[] { Tuple.Create("OnMouseDown", from), Tuple.Create("OnMouseMove", to), Tuple.Create("OnMouseUp", to) })
                typeof(Control).GetMethod(step.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                               .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, step.Item2.X, step.Item2.Y, 0) });
        }

        [UiFact]
        public void SampleViewShowsTheMdpAndItsSampleControlSendsTheTypedString()
        {
            // The stand-in is an MDP 5.6.0 display: the view shows its version. On MDP 5.1.6 and
            // 5.1.7 it shows the sample control instead.
            Control view = View("DynamicSample");
            // WORKFLOW_START is sent after the view exists so that the view fills panelSub in
            // response.
            Notification.Send("WORKFLOW_START");
            Assert.Equal("Current MDP:MDP5.6.0", Part<Panel>(view, "panelSub").Controls.Cast<Control>().Last().Text);

            Control sample = View("SampleControl");
            Part<TextBox>(sample, "textBoxString").Text = "hello";
            Part<Button>(sample, "buttonSend").PerformClick();
            Assert.Equal("[Sample Service] RECV:hello", Part<Label>(sample, "labelResponse").Text);
        }

        [UiFact]
        public void SharpnessSliderSendsItsValue()
        {
            Control view = View("SharpnessControl");
            // Setting TrackBar.Value raises ValueChanged, which is the path by which the view
            // sends the value.
            Part<TrackBar>(view, "trackBarSharpness").Value = 40;

            Assert.Equal(40, DeviceTests.Panel().Qseed3.sharp);
        }

        [UiFact]
        public void SixZoneSaturationSliderAndToggleAllZonesSendTheAdjustments()
        {
            Control view = View("SixZonePA");
            Part<TrackBar>(view, "trackBarSaturation").Value = 25;

            // The selected zone's entry of the display's saturation curve.
            Assert.Equal(25, DeviceTests.Panel().SixZoneSaturation.Max());

            // Toggle All Zones shows the defaults, then sends every zone's adjustments back, each
            // as its own curve (with another zone selected, the sliders send nothing again).
            Part<TrackBar>(view, "trackBarBrightness").Value = -10;
            // Brightness was set while zone 0 was selected. Selecting zone 1 before the toggle
            // means the asserts check what the toggle sends.
            Part<Talvavan.RALDALIN.Tools.UI.ColorList>(view, "listBoxSixZones").SelectedIndex = 1;
            Part<Button>(view, "buttonToggleAllZones").PerformClick();
            Assert.Equal(25, DeviceTests.Panel().SixZoneSaturation.Max());
            Assert.Equal(-10, DeviceTests.Panel().SixZoneValue.Min());
        }

        [UiFact]
        public void MemoryColourHueSliderSendsTheZoneSettingsWithTheNewAdjustment()
        {
            Control view = View("MemoryColor");
            Part<RadioButton>(view, "tabSky").Checked = true;
            Part<TrackBar>(view, "trackBarHue").Value = 12;

            Assert.Equal(12, DeviceTests.Panel().MemoryColors["SKY"].GetAdjHue().adj);
            // The numeric box follows the slider, so both show 12.
            Assert.Equal(12m, Part<NumericUpDown>(view, "numericUpDownHueAdjust").Value);
        }

        [UiFact]
        public void DitherEnableSendsTheDefaultsAndTheSavedSettingsComeBack()
        {
            Control view = View("Dither");
            Part<CheckBox>(view, "checkBoxEnable").Checked = true;
            var panel = DeviceTests.Panel();
            Assert.True(panel.IsEnabled("DITHER"));
            // Enabling alone sends the default strengths. Red goes out at the high setting and the
            // matrix has 16 entries.
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_HIGH, panel.DitherDepths[0]);
            Assert.Equal(16, panel.DitherMatrix.Length);

            // The settings are saved while red is still Hi, so loading them must bring back index
            // 3.
            XElement settings = new XElement("workflow");
            ((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).SaveSetting(settings);
            // The lists read Off, Low, Mid, Hi.
            Part<ListBox>(view, "listBoxRedStrength").SelectedIndex = 0;
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_OFF, panel.DitherDepths[0]);

            Assert.True(((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).LoadSetting(settings));
            // LoadSetting both reselects Hi and sends it again, as the panel check that follows
            // shows.
            Assert.Equal(3, Part<ListBox>(view, "listBoxRedStrength").SelectedIndex);
            Assert.Equal(core::LANROREX.DITHER_defaults.STRENGTH_HIGH, panel.DitherDepths[0]);
        }

        [UiFact]
        public void DitherPaStrengthChoiceSendsItsCode()
        {
            Control view = View("DitherPA");
            Part<CheckBox>(view, "checkBoxEnable").Checked = true;
            // The code asserted below is one less than the text chosen: "4" reaches the panel as
            // 3.
            Part<ComboBox>(view, "comboBoxStrength").Text = "4";

            Assert.Equal(3u, DeviceTests.Panel().PaDitherStrength);
        }

        /// <summary>
        /// Adds a file as the Add button does once its file dialog has one, and lists it in the
        /// view as entering the page does.
        /// </summary>
        static ListBox PresetsWithFile(string view, string action, string file)
        {
            // The file is added before the view is created, so EnterView already finds it among
            // the user picks.
            Intent add = new Intent(action);
            add.SetData("file_name", file);
            add.Run();
            Control page = View(view);
            ((Talvavan.RALDALIN.Tools.UI.IWorkflowView)page).EnterView();
            return (ListBox)page.Controls.Find("listBoxPresets", true)[0];
        }

        [UiFact]
        public void ColourEnhancementChoiceSendsItsMatrix()
        {
            string file = Path.Combine(Path.GetTempPath(), "views-tests-red.txt");
            // A 3x3 matrix with 1 only in the red-to-red place, so the diagonal read back is 1, 0,
            // 0.
            File.WriteAllText(file, "1 0 0\n0 0 0\n0 0 0\n");
            ListBox presets = PresetsWithFile("ColorEnhPCCControl", "ADD_USERPICK_COLORENHPCC_EXTENSION", file);
            // Presets are listed by file name without the extension.
            presets.SelectedIndex = presets.FindStringExact("views-tests-red");

            PCCM pcc = DeviceTests.Panel().Pccm;
            Assert.Equal(new[] { 1.0, 0.0, 0.0 }, new[] { pcc.r.r, pcc.g.g, pcc.b.b });
        }

        [UiFact]
        public void GamutChoiceUploadsItsMap()
        {
            // The colour inversion on the 17x17x17 grid, red fastest.
            string file = Path.Combine(Path.GetTempPath(), "views-tests-invert.txt");
            // Input is r = i%17·256, g = i/17%17·256, b = i/289·256, and the output is 4096 minus
            // each. For example, i = 0 maps 0,0,0 to 4096,4096,4096, and i = 4912 maps
            // 4096,4096,4096 to 0,0,0.
            File.WriteAllLines(file, Enumerable.Range(0, 4913).Select(i =>
                string.Format("{0} {1} {2} {3} {4} {5}", i % 17 * 256, i / 17 % 17 * 256, i / 289 * 256,
                    4096 - i % 17 * 256, 4096 - i / 17 % 17 * 256, 4096 - i / 289 * 256)));
            ListBox presets = PresetsWithFile("GamutControl", "ADD_USERPICK_GM_EXTENSION", file);
            presets.SelectedIndex = presets.FindStringExact("views-tests-invert");

            GAMUTMAPEntry[] map = DeviceTests.Panel().GamutMap;
            Assert.Equal(4096u, map[0].@out.r);
            Assert.Equal(0u, map[4912].@out.b);
        }

        [UiFact]
        public void FrameCaptureOfTenBitsAsksForATenBitFrame()
        {
            Control view = View("FrameCaptureControl");
            // DEVICE_CONNECTED is sent after the view exists so that it sets itself up for the
            // connected display.
            Notification.Send("DEVICE_CONNECTED");
            Part<RadioButton>(view, "radioButtonFrameCap10bit").Checked = true;
            Part<Button>(view, "buttonCapture").PerformClick();

            // The display captured its whole frame at one 32-bit word a pixel.
            var panel = DeviceTests.Panel();
            // Expects the frame to be width × height × 4 bytes.
            Assert.Equal(panel.Resolution.width * panel.Resolution.height * 4, (uint)panel.CapturedFrame.Length);
        }

        [UiFact]
        public void HistogramCaptureAsksForAFrameOfTheChosenBitDepth()
        {
            var panel = DeviceTests.Panel();
            // The frame and label are cleared so the wait below can only succeed on this capture's
            // result.
            panel.CapturedFrame = null;
            Control view = View("Histogram");
            Part<ComboBox>(view, "comboBoxBitDepth").SelectedIndex = 1;
            Label dimensions = Part<Label>(view, "labelCaptureDimensions");
            dimensions.Text = string.Empty;
            Part<Button>(view, "btnCaptureFrame").PerformClick();

            // The view has shown the capture (and its statistics) once its size is written.
            Assert.True(Ui.WaitFor(() => panel.CapturedFrame != null && dimensions.Text != string.Empty, 60000));
            Assert.Equal(panel.Resolution.width * panel.Resolution.height * 4, (uint)panel.CapturedFrame.Length);
        }

        [UiFact]
        public void HistogramOfATwoColourImageGivesTheShareInTheLevelsAndALineItsCount()
        {
            // A quarter of the 8 x 2 image is white, the rest black; the levels take the white only.
            string file = Path.Combine(Path.GetTempPath(), "histogram-" + Guid.NewGuid().ToString("N") + ".bmp");
            using (Bitmap image = new Bitmap(8, 2))
            {
                for (int x = 0; x < 8; x++)
                    for (int y = 0; y < 2; y++)
                        image.SetPixel(x, y, x < 2 ? Color.White : Color.Black);
                image.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            Control view = View("Histogram");
            // CaptureFromImage is non-public, so it is called through reflection with the bitmap's
            // path.
            view.GetType().GetMethod("CaptureFromImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { file });
            // A start level of 128 leaves out the black pixels at 0 and counts the 4 white ones at
            // 255: "25.00%" and "4".
            Part<NumericUpDown>(view, "numericUpDownXStart").Value = 128;
            Assert.Equal("25.00%", Part<TextBox>(view, "textBoxPercentile").Text);
            Assert.Equal("4", Part<TextBox>(view, "textBoxPixels").Text);

            // A line along the top row crosses 2 white pixels of its 8.
            Part<CheckBox>(view, "checkBoxEnableLineProfile").Checked = true;
            Drag(Part<PictureBox>(view, "pictureBoxCapture"), new Point(0, 0), new Point(7, 0));
            Assert.Equal("8", Part<TextBox>(view, "textBoxTotalPixels").Text);
            Assert.Equal("2", Part<TextBox>(view, "textBoxPixels").Text);
        }

        [UiFact]
        public void PanelGammaContentDitherSliderSendsItsStrength()
        {
            Control view = View("PanelGcControl_V1");
            // The slider's 6 arrives unchanged as the IGC dither strength.
            Part<TrackBar>(view, "trackBarContentDitherStrength").Value = 6;

            Assert.Equal(6u, DeviceTests.Panel().IgcDitherStrength);
        }

        [UiFact]
        public void ToneAdjustmentDragOnTheCurveAddsAPointAndSendsTheRaisedCurve()
        {
            // On a linear content gamma entry 128 of the display's 257-entry IGC LUT is code 2048.
            Intent linear = new Intent("SET_CONTENT_GAMMA");
            linear.SetData("gamma", "Linear");
            linear.Run();
            Control view = View("IGCToneAdjustmentControl");
            // Reset with no points between the ends: the curve is the straight line between them.
            Part<NumericUpDown>(view, "numericUpDownFreedrawPointsOnReset").Value = 0;
            Part<Button>(view, "flatButtonResetFreedraw").PerformClick();
            // The drag starts on the straight line at 2048 and lifts that point to 3072. The
            // asserted range around 3072 allows for the pixel rounding in Drag.
            Drag(Part<Chart>(view, "chartIGCToneAdjustmentPlot"), 2048, 2048, 2048, 3072);

            Assert.InRange(DeviceTests.Panel().IgcG[128], 3060, 3085);
        }

        [UiFact]
        public void ToneAdjustmentArrowKeysThenAModifierStillSendTheMovedCurveOnKeyUp()
        {
            Intent linear = new Intent("SET_CONTENT_GAMMA");
            linear.SetData("gamma", "Linear");
            linear.Run();
            Control view = View("IGCToneAdjustmentControl");
            Part<NumericUpDown>(view, "numericUpDownFreedrawPointsOnReset").Value = 0;
            Part<Button>(view, "flatButtonResetFreedraw").PerformClick();
            Chart chart = Part<Chart>(view, "chartIGCToneAdjustmentPlot");
            // A click on the curve adds the point at 2048 and selects it; Up then raises it by 10
            // a press, and Ctrl is pressed before the key is let go.
            Drag(chart, 2048, 2048, 2048, 2048);
            MethodInfo keyDown = typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // 50 presses at 10 each raise the point by 500: 2048 + 500 = 2548, inside the
            // 2530–2570 range checked below.
            for (int i = 0; i < 50; i++)
                keyDown.Invoke(chart, new object[] { new PreviewKeyDownEventArgs(Keys.Up) });
            keyDown.Invoke(chart, new object[] { new PreviewKeyDownEventArgs(Keys.ControlKey | Keys.Control) });
            // The key is released with Control held, which is the case the test covers.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { new KeyEventArgs(Keys.Up | Keys.Control) });

            Assert.InRange(DeviceTests.Panel().IgcG[128], 2530, 2570);
        }

        [UiFact]
        public void MultiZoneV1DragOnTheHueCurveAddsAPointAndSendsTheCurve()
        {
            Control view = View("MultiZonePAControl_V1");
            // The hue curve point at 75 is lifted from 0 to 30. The panel's hue entry 80 is then
            // expected within 28–31.
            Drag(Part<Chart>(view, "chartHueFreedraw"), 75, 0, 75, 30);

            Assert.InRange(DeviceTests.Panel().SixZoneHue[80], 28, 31);
        }

        [UiFact]
        public void MultiZoneV1SettingsSavedWithACommaDecimalCultureLoadTheFractionalPointBack()
        {
            Control view = View("MultiZonePAControl_V1");
            Intent set = new Intent("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING");
            set.SetData("attribute", "hue");
            // A single hue point at the fractional hue -0.5 with value 20, replacing any existing
            // points.
            set.SetData("control_point_string", "-0.5,20");
            set.SetData("clearExisting", true);
            set.Run();
            Intent reset = new Intent("SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS");
            reset.SetData("attribute", "hue");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so the save and load run while -0.5 would be
            // formatted as "-0,5".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var settings = new XElement("settings");
                ((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).SaveSetting(settings);
                // Resetting zeroes entry 383 before the load, so the load has to restore the point
                // for the final check to pass.
                reset.Run();
                Assert.Equal(0, DeviceTests.Panel().SixZoneHue[383]);
                Assert.True(((Talvavan.RALDALIN.Tools.UI.IWorkflowView)view).LoadSetting(settings));
            }
            finally
            {
                // The culture is restored in finally so that a failed assert cannot leave later
                // tests on de-DE.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            Intent lists = new Intent("GET_PA_MULTIZONE_CONTROL_POINT_LISTS");
            lists.Run();
            Assert.Contains((List<DataPoint>)lists.GetData("hue_control_points"), p => p.XValue == -0.5 && p.YValues[0] == 20);
            // Resetting the hue curve again leaves the defaults for the tests that follow.
            reset.Run();
        }

        [UiFact]
        public void MultiZoneV2DragOnTheHueCurveAddsAPointAndSendsTheCurve()
        {
            // V2 is built through its constructor that takes one bool, given false.
            Control view = (Control)Activator.CreateInstance(Views.GetType("QdcmViews.MultiZonePAControl_V2"), new object[] { false });
            Drag(Part<Chart>(view, "chartHueFreedraw"), -75, 0, -75, -30);

            // The mirror of the V1 drag on the negative side: -75 is lifted from 0 to -30 and
            // entry 304 is expected within -31 to -28.
            Assert.InRange(DeviceTests.Panel().SixZoneHue[304], -31, -28);
        }

        [UiFact]
        public void MultiZoneImportOfACurveWithAPointJustBelowZeroHueSendsIt()
        {
            // What the V1/V2 Import button sends after its options form and file dialog; a
            // dragged point lands at a fractional hue such as -0.5.
            Func<string, object[], Intent> run = (action, pairs) =>
            {
                // Pairs alternate key, value, as in the tuning tests' Run.
                Intent intent = new Intent(action);
                for (int i = 0; i < pairs.Length; i += 2)
                    intent.SetData((string)pairs[i], pairs[i + 1]);
                intent.Run();
                return intent;
            };
            string file = Path.Combine(Path.GetTempPath(), "views-tests-mz.xml");
            run("PA_MULTIZONE_UPDATE_CONTROL_POINT_LIST_FROM_STRING", new object[] { "attribute", "hue", "control_point_string", "-0.5,20", "clearExisting", true });
            run("SET_PA_MULTIZONE_EXPORT_CONTROL_POINTS_TO_FILE", new object[] { "file", file });
            run("SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS", new object[] { "attribute", "hue" });
            Assert.Equal(0, DeviceTests.Panel().SixZoneHue[383]);

            // Only the hue curve is imported, and the exported point brings entry 383 back to
            // about 20.
            run("SET_PA_MULTIZONE_IMPORT_CONTROL_POINTS_FROM_FILE", new object[] { "file", file, "importHue", true, "importSaturation", false, "importBrightness", false });

            Assert.InRange(DeviceTests.Panel().SixZoneHue[383], 19, 20);
            run("SET_PA_MULTIZONE_DEFAULT_ADJUSTMENTS", new object[] { "attribute", "hue" });
        }

        [UiFact]
        public void PanelGammaFreedrawDragOfTheBlackPointSendsTheRaisedLut()
        {
            string folder = Path.Combine(Path.GetTempPath(), "views-tests-pgc");
            Directory.CreateDirectory(folder);
            // The form is built with the 2.2 user-pick gamma, false, the one folder for all three
            // folder arguments, null and 1024.
            Form form = (Form)Activator.CreateInstance(Views.GetType("QdcmViews.PanelGcRGBToneAdjustmentFreedrawForm"),
                new object[] { new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_2P2), false, folder, folder, folder, null, 1024 });
            // The black point is dragged from 0 to 200, so red entry 0 is expected within 195–205.
            Drag(Part<Chart>(form, "chartPanelGammaPlot"), 0, 0, 0, 200);

            Assert.InRange(DeviceTests.Panel().GcR[0], 195, 205);
        }
    }
}
