using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class ProbeTests
    {
        [UiFact]
        public void SimulatorConnectsMeasuresTheToneAndDisconnects()
        {
            ProbeVM vm = ProbeVM.Get();
            vm.Disconnect();

            Assert.True(vm.Connect("Simulator"));
            Assert.True(vm.IsSimProbe);
            // The simulated reading is the tone's code values through the Adobe RGB (1998) matrix (Module1.InitProbeOutput).
            var xyz = ProbeService.Get().MeasureXYZ(255, 128, 0);
            Assert.Equal(170.8173, xyz.X, 4);
            Assert.Equal(156.1318, xyz.Y, 4);
            Assert.Equal(15.9417, xyz.Z, 4);

            vm.Disconnect();
            Assert.False(vm.IsConnected);
            Assert.Null(ProbeService.Get().MeasureXYZ(255, 255, 255));
        }

        [UiFact]
        public void HardwareProbeWithoutItsLibraryFailsToConnect()
        {
            ProbeVM vm = ProbeVM.Get();
            vm.Disconnect();

            // The CM-A01's library (eSpectrocolorimeterDll) is not here, so opening it fails.
            Assert.False(vm.Connect("CM-A01"));
            Assert.False(vm.IsConnected);
            Assert.Null(ProbeService.Get().MeasuringProbe);
        }
    }
}
