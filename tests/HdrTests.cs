using System;
using System.IO;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// HDR: HdrVM's runs through the calibration block and the core's HDR sequences on the
    /// display stand-in and the simulated probe (the workflow's probe page leaves the simulator
    /// out, so they are driven here), the default tone map they give, and the reports.
    /// </summary>
    public class HdrTests
    {
        /// <summary>
        /// The display and the simulator connected, HdrVM's tone map on a plot, and the
        /// pre-calibration queued by Apply run.
        /// </summary>
        private static HdrVM Calibrate()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            Assert.True(ProbeVM.Get().Connect("Simulator"));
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

            // The simulator's full white (code 255) reads about 255 nits; its black, 0, is held at
            // the 0.002 nits the core allows at least.
            GamutMapResult gamut = vm.P3Gamut;
            Assert.Same(vm.PQGamut, gamut);
            Assert.InRange(gamut.TargetLuminMax, 250.0, 260.0);
            Assert.Equal(0.002, gamut.TargetLuminMin, 6);
            Assert.Equal(17, gamut.Lut_Size);

            // The UHDA inputs (0.0005 to 4000 nits) go onto the panel's range: the ends onto its
            // black and peak, the dark inputs below the knee through unchanged, the bright ones
            // compressed, rising throughout; the out codes span the 10-bit range.
            Assert.Equal(4000.0, vm.LUT[16].InY, 6);
            Assert.Equal(gamut.TargetLuminMax, vm.LUT[16].TargetY, 6);
            Assert.Equal(0.002, vm.LUT[0].TargetY, 4);
            Assert.Equal(25.2192, vm.LUT[6].TargetY, 0);
            Assert.InRange(vm.LUT[14].TargetY, 150.0, 250.0);
            for (int i = 1; i < 17; i++)
                Assert.True(vm.LUT[i].TargetY > vm.LUT[i - 1].TargetY);
            Assert.Equal(0, gamut.DefaultLutCode[1, 0]);
            Assert.Equal(1023, gamut.DefaultLutCode[1, 16]);
            Assert.Equal(1023, gamut.DefaultLutCode[0, 16]);
        }

        [UiFact]
        public void Validation_MeasuresPeakWhiteAndToneMap_AndWritesBothReports()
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
            Assert.InRange(vm.ToneMap.PeakWhiteL_Measure, 250.0, 260.0);
            Assert.Equal(vm.P3Gamut.TargetLuminMax, vm.ToneMap.PeakWhiteL_Ref, 3);
            Assert.True(vm.ToneMap.OutY[16] > 200.0);

            Assert.True(vm.ReportExists);
            HDRReportItem uhda = vm.ReportList["HDR Report"];
            string page = File.ReadAllText(uhda.ReportFile);
            Assert.StartsWith(DeviceService.Get().GetDataFolder() + "\\Reports\\Report_HDR_UHDA-", uhda.ReportFile);
            Assert.Contains("HDR Report: HDR_UHDA", page);
            Assert.Contains("<tr><td>" + vm.ToneMap.PeakWhiteL_Ref.ToString("F0") + "</td><td class=", page);
            Assert.Contains("cell\">" + vm.ToneMap.PeakWhiteL_Measure.ToString("F0") + "</td></tr>", page);
            Assert.Contains("<td class=\"redcell\">FAIL</td>", page);
            Assert.Contains("<td class=\"col1\">10</td>", page);
            Assert.Contains("bg-lite", page);
            Assert.Contains("bg-dark", uhda.ReportText);
            Assert.DoesNotContain("{{", page);

            HDRReportItem amazon = vm.ReportList["QDCM HDR Validation (Amazon) Report"];
            string amazonPage = File.ReadAllText(amazon.ReportFile);
            Assert.Contains("QDCM_HDR_Amazon_Report_", amazon.ReportFile);
            Assert.Contains("<td>" + ProbeVM.Get().CurrentProbe.Name + "</td>", amazonPage);
            Assert.DoesNotContain("{{", amazonPage);
        }
    }
}
