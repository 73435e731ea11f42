extern alias core;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using core::DCCM;
using core::LANROREX;
using DisplayStandIn;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// Gamut mapping: the core's map for a panel of known primaries, its correction engaged
    /// through CorrectionVM, the colour error the report pages give back, and the pages the runs
    /// write read by the panel response plot.
    /// </summary>
    public class GamutTests
    {
        private static readonly ColorData_xy D65 = new ColorData_xy(0.3127, 0.329);

        [UiFact]
        public void GamutMapOfKnownPrimaries_IsSavedAsCorrection_AndEngagedThroughCorrectionVM()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            DeviceService ds = DeviceService.Get();
            Assert.True(ds.ConnectDevice());
            FCDevice dev = ds.SelectedDevice;
            string display = ds.GetDataFolder();
            // The core sizes a correction's GC LUT by the MDP version its device folder is tied to.
            Assert.True(DeviceFolderManager.GetMdpHwVersionAssociatedWith(PathBldr.DeviceFolderFromDisplayFolder(display)).HasSameSwInterfaceAs(dev.Version));

            // The simulator's panel (linear, wide primaries), measured at full red, green, blue,
            // white and the Macbeth chart, mapped to sRGB with the content and panel both linear.
            IMeasuringProbe probe = new MeasuringProbe_Fake();
            List<ColorMeasurement_RGBXYZ> measured = new List<ColorMeasurement_RGBXYZ> {
                new ColorMeasurement_RGBXYZ(0, 0, 0, 255, 0, 0), new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 255, 0),
                new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, 255), new ColorMeasurement_RGBXYZ(0, 0, 0, 255, 255, 255) };
            foreach (ColorData_RGB code in ColorUtils.GetRGBinfoFor(ColorPatchSet.COLOR_PATCH_SET_24, UserPickGamma.USER_PICK_GAMMA_LINEAR, 8))
                measured.Add(new ColorMeasurement_RGBXYZ(0, 0, 0, (uint)code.R, (uint)code.G, (uint)code.B));
            int colors = measured.Count;
            for (uint level = 0; level < 256; level += 51)
                measured.Add(new ColorMeasurement_RGBXYZ(0, 0, 0, level, level, level));
            foreach (ColorMeasurement_RGBXYZ m in measured)
                Assert.Equal(RESULT.SUCCESS, Calibration.Function_MeasureTone(probe, m, 8));
            var config = new CalibrationConfigContext {
                strDisplayFolder = display, userStrCalibMode = "sRGB Gamut Mapping", effectiveWP = D65,
                eUserPickSourceGamma = UserPickGamma.USER_PICK_GAMMA_LINEAR, eCalibPanelGamma = UserPickCalibPanelGamma.NONE,
                colorPatternConfig = new ColorPattern(new ColorRGB(8)) };
            Assert.Equal(RESULT.SUCCESS, Calibration.Function_MakeGamutMap(config, new GamutCalibrationContext(Gamut.SRGB, D65), measured.ToArray(),
                colors, UserPickDataAppendAndContstraintOption.APPEND_NONE, 0, string.Empty, null));

            // sRGB red asks the wide panel for 0.715 of its red and none of the others, and the
            // colours of the chart, all inside the panel's gamut, come out right.
            string name = Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA.ToString();
            CorrectionVM corrections = CorrectionVM.Get();
            Assert.Contains(name, corrections.List);
            corrections.Apply(name, true);
            Assert.Equal(name, corrections.Correction);
            GAMUTMAPEntry red = ((SimulatedDisplay)dev.ApiDevice).GetPanel(dev.SelectedDisplayID).GamutMap[16];
            Assert.Equal(new uint[] { 4096, 0, 0 }, new[] { red.@in.r, red.@in.g, red.@in.b });
            Assert.InRange(red.@out.r, 2900u, 2960u);
            Assert.InRange(red.@out.g + red.@out.b, 0u, 20u);

            GamutMapVM gamut = GamutMapVM.Get();
            gamut.LoadResults(display, true, 0, CalibMode.WIDE_GAMUT_MAPPING_sRGB, D65.x, D65.y, UserPickGamma.USER_PICK_GAMMA_LINEAR, 8);
            GamutMapResult option0 = gamut.GetGamutResult(GamutMapDataOption.Option0);
            Assert.Equal(colors, option0.Size);
            Assert.InRange(option0.AveDE, 0.0, 0.5);

            // The option's page, read by the panel response plot as a grey response: the grey
            // ramp the run measured, the simulator's Y of a grey being its code.
            Control plot = ViewsTests.View("PanelResponsePlotControl_V1");
            plot.GetType().GetMethod("LoadNewDataOrError", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(plot, new object[] { display + "\\GamutMap-sRGB_Mode_5_Option_0.html" });
            DataTable grays = ViewsTests.Part<DataTable>(plot, "_tableGrayscaleTracking");
            Assert.Equal(new short[] { 0, 51, 102, 153, 204, 255 }, grays.Rows.Cast<DataRow>().Select(r => (short)r["Green"]));
            Assert.Equal(new[] { 0.0, 0.2, 0.4, 0.6, 0.8, 1.0 }, ViewsTests.Part<DataTable>(plot, "_tableGrayscaleNormalized").Rows.Cast<DataRow>().Select(r => Math.Round((double)r["Y"], 4)));
        }

        [UiFact]
        public void ColorErrorEstimationPage_IsPlottedByThePanelResponsePlot()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            Assert.True(ProbeVM.Get().Connect("Simulator"));
            Intent job = new Intent("RUN_COLOR_ERROR_ESTIMATION");
            job.Run();
            Assert.Equal(IntentStatus.Done, job.Status);

            // The plot opens the run's page (the last of its list in the display folder) as a
            // colour error estimation: the greys among the colours measured, the Macbeth chart's
            // neutral patches and white, each Y the simulator's reading of its code.
            Control plot = ViewsTests.View("PanelResponsePlotControl_V1");
            Assert.Equal(GamutMapVM.Get().NativeReportFile, ViewsTests.Part<TextBox>(plot, "textBoxDataSource").Text);
            DataRow[] grays = ViewsTests.Part<DataTable>(plot, "_tableGrayscaleTracking").Select("", "Green");
            Assert.Equal(5, grays.Length);
            Assert.Equal(255, (short)grays[4]["Green"]);
            Assert.All(grays, r => Assert.Equal((short)r["Green"], (double)r["Y"], 3));
            // The D65 reference lines lie at D65's white, x 0.3127, y 0.3290.
            Assert.Equal(new[] { 0.3127, 0.3290 }, new[] { (double)grays[4]["D65 x"], (double)grays[4]["D65 y"] });
            Assert.Equal(5, ViewsTests.Part<Chart>(plot, "chartToneResponse").Series["Series1"].Points.Count);
        }

        [UiFact]
        public void ToneResponsePageWithAFieldThatIsNoNumber_ShowsTheMessageInThePanelResponsePlot()
        {
            string page = Path.Combine(Path.GetTempPath(), "tone-response-" + Guid.NewGuid().ToString("N") + ".html");
            File.WriteAllText(page, "<p>Measurement Data (R,G,B,X,Y,Z):<br>0,0,0,0,0,0<br>255,0,0,41.24,x,1.93<br>Go to the Top</p>");
            Control plot = ViewsTests.View("PanelResponsePlotControl_V1");
            Label message = ViewsTests.Part<Label>(plot, "labelUserMessage");
            message.Text = string.Empty;
            plot.GetType().GetMethod("LoadNewDataOrError", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(plot, new object[] { page });
            Assert.StartsWith("The measurement data could not be found.", message.Text);
        }

        [UiFact]
        public void ColorErrorPage_GivesDE2000OfEachPatchAgainstTheTargetGamut()
        {
            // sRGB red, green, blue and white measured as sRGB asks, then green measured as a
            // wide-gamut panel shows it.
            string display = Path.Combine(Path.GetTempPath(), "gamut-page");
            Directory.CreateDirectory(display);
            string page = Helpers.Action_GetCalibModeHtmlFile(display, "Color Error Estimation");
            File.WriteAllText(page, "<p>Target WP x: 0.3127, Target WP y: 0.3290</p>\n<p>Measurement Data (R,G,B,X,Y,Z):<br>" +
                "255,0,0,41.24,21.26,1.93<br>0,255,0,35.76,71.52,11.92<br>0,0,255,18.05,7.22,95.05<br>" +
                "255,255,255,95.05,100,108.9<br>0,255,0,18.56,62.73,7.07<br>GM Data Count: 5</p>");

            GamutMapVM gamut = GamutMapVM.Get();
            gamut.LoadResults(display, false, 0, CalibMode.WIDE_GAMUT_MAPPING_TO_SRGB_ERROR_ESTIMATION, 0.3127, 0.329, UserPickGamma.USER_PICK_GAMMA_LINEAR, 8);
            GamutMapResult native = gamut.NativeGamut;
            Assert.Equal(5, native.Size);
            Assert.All(native.DeltaE.Take(4), de => Assert.InRange(de, 0.0, 0.1));
            Assert.InRange(native.DeltaE[4], 5.0, 30.0);
            Assert.Equal(0.30, native.Ref_x[4], 2);
            Assert.Equal(0.21, native.Offset_x[4], 2);
            Assert.Equal(native.DeltaE.Max(), native.MaxDE, 6);
            Assert.Equal(native.DeltaE.Average(), native.AveDE, 6);
            Assert.Equal(page, gamut.NativeReportFile);
            Assert.Null(gamut.GetGamutResult(GamutMapDataOption.Option0));
        }
    }
}
