using System;
using System.IO;
using System.Linq;
using System.Threading;
using DisplayStandIn;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    /// <summary>
    /// Validation: the custom patch sets kept in the workspace, and a built-in set measured on the
    /// display stand-in through the simulator probe.
    /// </summary>
    public class ValidationTests
    {
        [UiFact]
        public void CustomPatchSet_IsSavedAfterThePredefinedSets_AndLoadedEdited()
        {
            MeasureVM vm = new MeasureVM();
            string file = vm.GetPatchSetFile();
            byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                int count = vm.PatchSets.Count;
                PatchSet set = PatchSet.Create(new[] { 0xFF0000, 0x123456, 0xC29682 }, "Test Set");
                vm.SavePatchSet(set);

                PatchSet loaded = new MeasureVM().PatchSets.Last();
                Assert.Equal("Test Set", loaded.Name);
                Assert.Equal(set.ToRGB(), loaded.ToRGB());

                // Edited and saved again, the set is replaced, not added twice
                set.Name = "Test Set 2";
                set.Remove(set.List[1]);
                vm.SavePatchSet(set);

                MeasureVM again = new MeasureVM();
                Assert.Equal(count + 1, again.PatchSets.Count);
                Assert.Equal("Test Set 2", again.PatchSets.Last().Name);
                Assert.Equal(new[] { 0xFF0000, 0xC29682 }, again.PatchSets.Last().ToRGB());
                Assert.True(again.IsCustom(again.PatchSets.Last()));
                Assert.False(again.IsCustom(again.PatchSets[6]));
            }
            finally
            {
                if (kept != null)
                    File.WriteAllBytes(file, kept);
                else
                    File.Delete(file);
            }
        }

        [UiFact]
        public void BuiltInSet_IsShownOnTheDisplayAndMeasured_WithDEAgainstItsSRGBColours()
        {
            Environment.SetEnvironmentVariable(DeviceService.EXPLORER_SETTING, "DisplayStandIn.SimulatedDisplaysExplorer, DisplayStandIn");
            Assert.True(DeviceService.Get().ConnectDevice());
            ProbeVM probe = ProbeVM.Get();
            Assert.True(probe.Connect("Simulator"));
            try
            {
                MeasureVM vm = new MeasureVM();
                var done = new ManualResetEventSlim();
                int notes = 0;
                vm.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName != "measurements") return;
                    notes++;
                    if (vm.MeasureProgress.Total > 0 && vm.MeasureProgress.Progress == vm.MeasureProgress.Total) done.Set();
                };

                vm.Measure(new[] { PatchSet.Create(BuildInPatchSet.RGBW) }.ToList());
                Assert.True(Ui.WaitFor(() => done.IsSet));

                // One notification at the start, then one per patch
                Assert.Equal(5, notes);
                Assert.Equal(4, vm.Measurements.Count);
                // The simulator reads each code value through its RGB to XYZ matrix (Module1.InitProbeOutput)
                PatchMeasurement red = vm.Measurements[0];
                Assert.Equal(147.0664, red.Measurement.X, 3);
                Assert.Equal(75.8311, red.Measurement.Y, 3);
                Assert.Equal(6.8937, red.Measurement.Z, 3);
                // The display's white is the target's white; the simulator's primaries are not sRGB's
                Assert.Equal(0.0, vm.Measurements[3].DE, 2);
                Assert.Equal(7.7635, red.DE, 4);

                // Each patch went to the display as a full-screen pattern; white came last
                FCDevice dev = DeviceService.Get().SelectedDevice;
                SimulatedPanel panel = ((SimulatedDisplay)dev.ApiDevice).GetPanel(dev.SelectedDisplayID);
                Assert.Equal(255, (int)panel.Pattern.foreColor.G);
                Assert.Equal(1.0, panel.Pattern.coverageRatio);
                // and the display leaves the pattern after the last one
                Ui.WaitFor(() => !panel.IsEnabled("SOLID_COLOR"), 2000);
                Assert.False(panel.IsEnabled("SOLID_COLOR"));
            }
            finally
            {
                probe.Disconnect();
            }
        }
    }
}
