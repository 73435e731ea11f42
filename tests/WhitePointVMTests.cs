extern alias core;

using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using core::LANROREX;
using DisplayStandIn;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// The white point calibration through WhitePointVM on the display stand-in and the simulator
    /// probe, and the workflow server (started once per test run) that runs it.
    /// </summary>
    public class WhitePointVMTests
    {
        /// <summary>What MainTab saves for the white point workflow after its report page.</summary>
        private const string SavedWorkflow =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<!--Workflow Settings-->\n<workflow version=\"1.1\">\n" +
            "  <name>White Point</name>\n  <id>WORKFLOW_WHITE_POINT</id>\n  <settings>\n" +
            "    <panel>\n      <type>LCD</type>\n    </panel>\n" +
            "    <probe name=\"Simulator\" index=\"9\">\n      <config name=\"Channel\">0</config>\n    </probe>\n" +
            "    <wp_adjust>\n      <TargetCT>6501</TargetCT>\n      <TargetWhite>\n        <x>0.3127</x>\n        <y>0.329</y>\n      </TargetWhite>\n    </wp_adjust>\n" +
            "    <white_point>\n      <target x=\"0.3127\" y=\"0.3290\">6500</target>\n    </white_point>\n" +
            "  </settings>\n  <view>\n    <selection>Report</selection>\n    <index>2</index>\n  </view>\n</workflow>";

        private static bool sServerStarted;

        private static FCDevice Connected()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            PanelVM.Get().Type = PanelType.LCD;
            return DeviceService.Get().SelectedDevice;
        }

        /// <summary>
        /// Waits for work done on another thread as the program's UI thread does: views other test
        /// classes built on this thread take the run's notifications through Invoke.
        /// </summary>
        private static T Serving<T>(Func<T> work)
        {
            T result = default(T);
            Thread worker = new Thread(() => result = work());
            worker.Start();
            Ui.WaitFor(() => !worker.IsAlive, 120000);
            return result;
        }

        [UiFact]
        public void CalibrationMovesTheWhiteToTheChosenTargetAndUploadsIt()
        {
            FCDevice dev = Connected();
            Assert.True(ProbeVM.Get().Connect("Simulator"));
            WhitePointVM vm = WhitePointVM.Get();
            WhitePointContext ctx = WhitePointContext.Get();

            // The simulator's white is D65: aiming at it keeps every channel.
            vm.TargetWhiteSelection = TargetWhiteOption.Custom;
            vm.SetTargetCT(0.3127f, 0.3290f);
            Serving(() => { vm.RunCalibration(true); return true; });
            Assert.Equal("(0.3127, 0.3290)", vm.Report["Native White Point"]);
            Assert.Equal("1.0000, 1.0000, 1.0000", vm.Report["Normalized Scale Factors"]);
            Assert.Equal("0%", vm.Report["Luminance Loss"]);

            // Black body at 5000 K: the target is the looked-up point, reached by lowering blue most.
            vm.TargetWhiteSelection = TargetWhiteOption.UseBlackBodyWP;
            vm.Config.TargetCT = 5000;
            Serving(() => { vm.RunCalibration(true); return true; });
            double x = 0, y = 0;
            Assert.True(ColorManagment.GetInstance().LookupCT(5000, ref x, ref y));
            Assert.Equal(x, ctx.Target.X, 4);
            Assert.Equal(y, ctx.Target.Y, 4);
            Assert.Equal(5000, ctx.CTLevel);
            Assert.InRange(ctx.Luminloss, 5, 20);
            Assert.Equal(ctx.Luminloss + "%", vm.Report["Luminance Loss"]);
            Assert.True(ctx.ScaleFactor.b < ctx.ScaleFactor.g && ctx.ScaleFactor.g < ctx.ScaleFactor.r);
            var pccm = ((SimulatedDisplay)dev.ApiDevice).GetGlobalPCCM(dev.SelectedDisplayID);
            Assert.Equal(ctx.ScaleFactor.b, pccm.b.b, 4);
            Assert.Contains("Luminance Loss: " + ctx.Luminloss + "%", File.ReadAllText(ReportVM.Get().FileName));
        }

        [UiFact]
        public void PanelPageListsTheGammasAndSetsTheChosenContentGammaByName()
        {
            FCDevice dev = Connected();
            PipeConfigVM pipe = PipeConfigVM.Get();
            Assert.Contains("Gamma Correction", pipe.PanelGammaList);
            pipe.SetSourceGamma(Array.IndexOf(pipe.SourceGammaList, "HDTV REC709"));
            Assert.Equal("HDTV REC709", dev.ContentGamma);
        }

        [UiFact]
        public void ReportPageListsTheSettingsALoadAppliesAfterEnteringIt()
        {
            // A load enters the saved report page first and applies the pages' settings after.
            WPReportView view = new WPReportView();
            view.EnterView();
            SettingsVM.Get().Add("Target White Point", "6000K");
            view.ApplySettings();
            ListView list = (ListView)view.Controls.Find("listSettings", true)[0];
            Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Text == "Target White Point" && i.SubItems[1].Text == "6000K");
        }

        private static XElement Send(string request)
        {
            if (!sServerStarted)
            {
                QdcmServer.Start();
                sServerStarted = true;
            }

            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (TcpClient client = new TcpClient("127.0.0.1", 1234))
                    {
                        NetworkStream stream = client.GetStream();
                        byte[] data = Encoding.UTF8.GetBytes(request + "\n<EOM>\n");
                        stream.Write(data, 0, data.Length);
                        return XDocument.Parse(new StreamReader(stream, Encoding.UTF8).ReadToEnd()).Root;
                    }
                }
                catch (SocketException) when (attempt < 50)
                {
                    // The listener thread is still starting.
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        [UiFact]
        public void ServerRunsTheSavedWorkflowAndAnswersErrorsWithTheirCodes()
        {
            Connected();
            WhitePointVM.Get().TargetWhiteSelection = TargetWhiteOption.Custom;
            WhitePointVM.Get().SetTargetCT(0.3127f, 0.3290f);

            XElement ok = Serving(() => Send(SavedWorkflow));
            Assert.Equal("OK", ok.Element("Code").Value);
            Assert.Equal("0%", WhitePointVM.Get().Report["Luminance Loss"]);
            // The request's own target (wp_adjust) is the one run.
            Serving(() => Send(SavedWorkflow.Replace("<x>0.3127</x>", "<x>0.3</x>")));
            Assert.Equal(0.3, WhitePointContext.Get().Target.X, 4);

            Assert.Equal("Error", Serving(() => Send("<workflow><id>WORKFLOW_WHITE_POINT")).Element("Code").Value);

            // A client that sends part of a request and then nothing is answered and let go once the
            // read times out; the server then takes the next request.
            using (TcpClient idle = new TcpClient("127.0.0.1", 1234))
            {
                idle.GetStream().Write(Encoding.UTF8.GetBytes("<workflow>"), 0, 10);
                Assert.Equal("OK", Serving(() => Send(SavedWorkflow)).Element("Code").Value);
                Assert.Contains("Error", new StreamReader(idle.GetStream()).ReadToEnd());
            }
            Assert.Equal("NotSupported", Serving(() => Send(SavedWorkflow.Replace("WORKFLOW_WHITE_POINT", "WORKFLOW_HDR"))).Element("Code").Value);
        }
    }
}
