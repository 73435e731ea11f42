/*
 * Sets a colour on the colour picker's view model and checks the linear RGB, XYZ and integer HSV
 * it derives. It then feeds that HSV back through SetHSV and expects the original colour and
 * luminance again.
 */
using System.Drawing;
using Talvavan.RALDALIN.Tools.ColorPicker;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class ColorPickerTests
    {
        // Grey: no hue; magenta-red: hue 330 comes back signed as -30.
        [Theory]
        [InlineData(128, 128, 128, 0.2159, 0.2159, 0.2159, 20.517, 21.586, 23.504, 0, 0, 50)]
        [InlineData(255, 0, 128, 1.0, 0.0, 0.2159, 45.141, 22.825, 22.447, -30, 100, 100)]
        public void SelectedColourGivesLinearRgbXyzAndHsvAndHsvGivesItBack(int r, int g, int b,
            double lr, double lg, double lb, double x, double y, double z, int h, int s, int v)
        {
            SelectorVM vm = SelectorVM.Get();
            vm.SelectedColor = Color.FromArgb(r, g, b);
            ColorData data = vm.ColorData;
            Assert.Equal(lr, data.R, 4);
            Assert.Equal(lg, data.G, 4);
            Assert.Equal(lb, data.B, 4);
            Assert.Equal(x, data.X, 3);
            Assert.Equal(y, data.Y, 3);
            Assert.Equal(z, data.Z, 3);
            Assert.Equal(new[] { h, s, v }, new[] { data.H, data.S, data.V });

            // The colour is first moved to white so that only SetHSV can bring it back. data was
            // fetched earlier, so the checks below pass only if the view model keeps updating that
            // same ColorData.
            vm.SelectedColor = Color.White;
            vm.SetHSV(h, s, v);
            Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), data.Color.ToArgb());
            Assert.Equal(y, data.Y, 3);
        }
    }
}
