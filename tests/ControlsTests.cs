using Talvavan.RALDALIN.Tools.CIE;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    using XYZ = Talvavan.RALDALIN.Tools.UI.XYZ;

    public class ControlsTests
    {
        [Fact]
        public void ColourTemperatureFromXyAndBackThroughTheCTTable()
        {
            ColorManagment cm = ColorManagment.GetInstance();
            float[] map = cm.CTMap;
            Assert.Equal(361 * 5, map.Length);
            Assert.Equal(2000f, map[0]);
            Assert.Equal(20000f, map[360 * 5]);

            double x = 0, y = 0;
            Assert.True(cm.LookupCT(6500, ref x, ref y));
            Assert.InRange(x, 0.3130, 0.3140);
            Assert.InRange(y, 0.3232, 0.3242);
            Assert.InRange(cm.CalculateCT(x, y), 6450, 6550);
            Assert.InRange(cm.CalculateCT(0.3127, 0.3290), 6495, 6510);
            Assert.False(cm.LookupCT(1500, ref x, ref y));

            // A point off the locus on the 6500 K isotemperature line (x = intercept + dx/dy * y).
            int i = (6500 - 2000) / 50 * 5;
            double y2 = map[i + 2] + 0.01;
            Assert.InRange(cm.CalculateCT(map[i + 4] + map[i + 3] * y2, y2), 6450, 6550);
        }

        [Fact]
        public void XyToUvPrime()
        {
            float u = 0, v = 0;
            CieConvertor.Get().XY2UV(0.3127f, 0.3290f, ref u, ref v);
            Assert.Equal(0.1978, u, 4);
            Assert.Equal(0.4683, v, 4);
        }

        [Fact]
        public void DeltaE2000()
        {
            Assert.Equal(2.0425, WhitePointDE.DE2000(new[] { 50, 2.6772, -79.7751 }, new[] { 50, 0, -82.7485 }), 4);
            Assert.Equal(27.1492, WhitePointDE.DE2000(new double[] { 50, 2.5, 0 }, new double[] { 73, 25, -18 }), 4);

            WhitePointDE de = WhitePointDE.GetInstance();
            Assert.True(de.CalculateDE(new UI.XYZ(0.9505, 1.0, 1.089), new UI.XYZ(0.47525, 0.5, 0.5445)));
            Assert.Equal(0, de.DeltaE, 3);
            Assert.False(de.CalculateDE(new UI.XYZ(0.9505, 1.0, 1.089), new UI.XYZ(0, 0, 0)));
        }

        [Fact]
        public void HdrCodeToNitsOnThePQCurve()
        {
            HDR hdr = new HDR();
            Assert.Equal(0, hdr.Code2Nits(0), 6);
            Assert.Equal(100.23, hdr.Code2Nits(520), 2);
            Assert.Equal(10000, hdr.Code2Nits(1023), 6);
        }
    }
}
