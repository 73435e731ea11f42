using System;
using System.IO;
using System.Windows.Forms;
using DisplayStandIn;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// HDR: HdrVM's runs through the calibration block and the core's HDR sequences on the
    /// display stand-in and the CA-410 (its stand-in reads the display through its panel model:
    /// 600 nits peak, 0.05 nits black, P3 primaries), the default tone map they give, and the
    /// reports.
    /// </summary>
    public class HdrTests
    {
        /// <summary>
        /// The display and the CA-410 connected, HdrVM's tone map on a plot, and the
        /// pre-calibration queued by Apply run.
        /// </summary>
        private static HdrVM Calibrate()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            Assert.True(ProbeVM.Get().Connect("CA-410"));
            HdrVM vm = HdrVM.Get();
            vm.LUT = new HDRPlot().LUT;
            vm.Apply();
            Assert.True(SettingsVM.Get().RunJobs());
            return vm;
        }

        [UiFact]
        public void PreCalibration_GivesTheDefaultToneMap_OntoThePanelsMeasuredPeak()
        {
            HdrVM vm = Calibrate();

            // The panel's full white (8-bit 255, shown as 1020 of 1023) reads about 596 nits, its
            // black the model's 0.05 nits.
            GamutMapResult gamut = vm.P3Gamut;
            Assert.Same(vm.PQGamut, gamut);
            Assert.InRange(gamut.TargetLuminMax, 590.0, 600.0);
            Assert.Equal(0.05, gamut.TargetLuminMin, 4);
            Assert.Equal(17, gamut.Lut_Size);

            // The UHDA inputs (0.0005 to 4000 nits) go onto the panel's range: the ends onto its
            // black and peak, the dark inputs below the knee nearly unchanged (lifted towards the
            // black), the bright ones compressed, rising throughout; the out codes span the 10-bit
            // range.
            Assert.Equal(4000.0, vm.LUT[16].InY, 6);
            Assert.Equal(gamut.TargetLuminMax, vm.LUT[16].TargetY, 6);
            Assert.Equal(0.05, vm.LUT[0].TargetY, 4);
            Assert.InRange(vm.LUT[6].TargetY, 25.2192, 27.0);
            Assert.InRange(vm.LUT[14].TargetY, 300.0, 401.0);
            for (int i = 1; i < 17; i++)
                Assert.True(vm.LUT[i].TargetY > vm.LUT[i - 1].TargetY);
            Assert.Equal(0, gamut.DefaultLutCode[1, 0]);
            Assert.Equal(1023, gamut.DefaultLutCode[1, 16]);
            Assert.Equal(1023, gamut.DefaultLutCode[0, 16]);
        }

        /// <summary>
        /// The HDR page: the target error set on it is the one its Tone Map sends, and an entry's
        /// out code stepped on it after the tone map reaches the display in the blob Apply Blob
        /// sends.
        /// </summary>
        [UiFact]
        public void HdrPage_ToneMapTakesItsTargetError_AndApplyBlobSendsAnEntrysOutCode()
        {
            HdrVM vm = Calibrate();
            HdrView view = new HdrView();
            view.EnterView();
            vm.ResetLUT(); // the pre-calibration's tone map onto the page's plot
            ViewsTests.Part<CheckBox>(view, "chkUHDA").Checked = false;
            ViewsTests.Part<NumericUpDown>(view, "numTargetError").Value = 10;
            // Tone Map as its button runs it, on this thread rather than one of its own.
            view.ApplySettings();
            vm.RunToneMap();
            Assert.All(vm.GetTargetError(), error => Assert.Equal(10.0, error));

            ViewsTests.Part<NumericUpDown>(view, "numEntry").Value = 8;
            NumericUpDown code = ViewsTests.Part<NumericUpDown>(view, "numOutCode");
            Assert.Equal(vm.ToneMap.OutCode[8], (int)code.Value);
            code.Value -= 4;
            ViewsTests.Part<Button>(view, "btnBlob").PerformClick();
            FCDevice dev = DeviceService.Get().SelectedDevice;
            string blob = ((SimulatedDisplay)dev.ApiDevice).GetPanel(dev.SelectedDisplayID).HdrInfoBlob;
            Assert.Contains("<x>" + vm.LUT[8].InCode + "</x><y>" + (vm.ToneMap.OutCode[8] - 4) + "</y>", blob);
        }

        /// <summary>
        /// The validation measures on the panel: the peak white, the tone map, the UHDA colour
        /// gamut and grey tracking sets and the Amazon sets (Module1.GetColorPatterns, tone mapped
        /// for the panel), and the reports carry them.
        /// </summary>
        [UiFact]
        public void Validation_MeasuresPeakWhiteToneMapAndColourSets_AndWritesBothReports()
        {
            HdrVM vm = Calibrate();
            vm.EnableUHDAValidation = true;
            vm.EnableAmazonValidation = true;
            vm.VisualTestPassed = false;

            Intent job = new Intent("RUN_CALIBRATION_HDR_VALIDATION");
            job.SetData("name", "HDR Validation");
            job.SetData("hdr_tm_lut", vm.GenerateLut(2));
            job.SetData("run_uhda_val", true);
            job.SetData("run_amazon_val", true);
            job.Run();
            Assert.Equal(IntentStatus.Done, job.Status);

            // Peak white: the panel's full white against the tone map's peak, which the
            // pre-calibration measured on the same panel.
            Assert.InRange(vm.ToneMap.PeakWhiteL_Measure, 590.0, 600.0);
            Assert.Equal(vm.P3Gamut.TargetLuminMax, vm.ToneMap.PeakWhiteL_Ref, 3);
            Assert.True(vm.ToneMap.OutY[16] > 500.0);

            // The panel's P3 primaries cover nearly all of P3 (the signal's BT.2020 primaries
            // are clipped to them); the tolerance colours land on the signal's chromaticity.
            Assert.InRange(vm.ToneMap.CoveragePerctange, 95.0, 101.0);
            Assert.Equal(90.6, vm.ToneMap.CoverageRef, 6);
            for (int k = 0; k < 3; k++)
                Assert.InRange(vm.ToneMap.ToleranceRow[k, 4], 0.0, vm.ToneMap.ToleranceRow[k, 5]);
            // The UHDA greys (5.8 to 365 nits once tone mapped) within a few percent of the signal,
            // at the D65 white.
            Assert.InRange(vm.ToneMap.GrayTrack[0, 1], 5.0, 7.0);
            Assert.InRange(vm.ToneMap.GrayTrack[9, 1], 300.0, 400.0);
            for (int i = 0; i < 10; i++)
            {
                Assert.InRange(vm.ToneMap.GrayTrack[i, 2], 0.0, 2.0);
                Assert.InRange(vm.ToneMap.GrayTrack[i, 3], 0.197, 0.199);
            }
            Assert.Equal("pass", vm.AmazonReportContext["gt_result"]);
            Assert.InRange(int.Parse(vm.AmazonReportContext["gt_average_cct"]), 6400, 6600);
            Assert.InRange(double.Parse(vm.AmazonReportContext["cg_average_de"]), 0.0, 3.0);
            Assert.Equal("pass", vm.AmazonReportContext["cg_result"]);

            Assert.True(vm.ReportExists);
            HDRReportItem uhda = vm.ReportList["HDR Report"];
            string page = File.ReadAllText(uhda.ReportFile);
            Assert.StartsWith(DeviceService.Get().GetDataFolder() + "\\Reports\\Report_HDR_UHDA-", uhda.ReportFile);
            Assert.Contains("HDR Report: HDR_UHDA", page);
            Assert.Contains("<tr><td>" + vm.ToneMap.PeakWhiteL_Ref.ToString("F0") + "</td><td class=", page);
            Assert.Contains("cell\">" + vm.ToneMap.PeakWhiteL_Measure.ToString("F0") + "</td></tr>", page);
            Assert.Contains("<td class=\"redcell\">FAIL</td>", page);
            Assert.Contains("<td class=\"col1\">10</td>", page);
            Assert.Contains("<td rowspan=\"3\" class=\"greencell\">" + vm.ToneMap.CoveragePerctange.ToString("F2") + "%</td>", page);
            Assert.Contains("bg-lite", page);
            Assert.Contains("bg-dark", uhda.ReportText);
            Assert.DoesNotContain("{{", page);

            HDRReportItem amazon = vm.ReportList["QDCM HDR Validation (Amazon) Report"];
            string amazonPage = File.ReadAllText(amazon.ReportFile);
            Assert.Contains("QDCM_HDR_Amazon_Report_", amazon.ReportFile);
            Assert.Contains("<td>" + ProbeVM.Get().CurrentProbe.Name + "</td>", amazonPage);
            Assert.Contains("<td class=\"col1\">56</td>", amazonPage);
            Assert.Contains("<td class=\"greencell\">PASS</td>", amazonPage);
            Assert.DoesNotContain("{{", amazonPage);
        }

        /// <summary>
        /// The tone map saved and loaded where the decimal separator is a comma keeps its values.
        /// </summary>
        [Fact]
        public void ToneMap_SavedAndLoadedUnderACommaCulture_KeepsItsValues()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                HDRToneMapResult map = new HDRToneMapResult();
                map.SetAchieved(3, 1.5, 0.25);
                map.GrayTrack[1, 2] = 0.198;
                map.PeakWhiteL_Ref = 600.5;
                HDRToneMapResult back = new HDRToneMapResult();
                back.FromXml(map.ToXml("ToneMap"));
                Assert.Equal(1.5, back.OutY[3]);
                Assert.Equal(0.198, back.GrayTrack[1, 2]);
                Assert.Equal(600.5, back.PeakWhiteL_Ref, 3);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
