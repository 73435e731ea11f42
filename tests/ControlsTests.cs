/*
 * Checks the UI library's colour maths and controls: colour temperature to and from xy through the
 * CT table, xy to u'v', CIEDE2000 and the white-point check built on it, the PQ code-to-nits
 * curve, and cubic resampling. It also paints controls in edge states, running OnPaint by
 * reflection on a worker thread so that a hang shows up as a timeout rather than a stuck run.
 */
using System.Drawing;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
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
            // One row of five floats per 50 K from 2000 to 20000 K gives (20000 - 2000) / 50 + 1 =
            // 361 rows. Each row starts with its temperature, so row 360 begins at 360 * 5 with
            // 20000.
            Assert.Equal(361 * 5, map.Length);
            Assert.Equal(2000f, map[0]);
            Assert.Equal(20000f, map[360 * 5]);

            double x = 0, y = 0;
            Assert.True(cm.LookupCT(6500, ref x, ref y));
            Assert.InRange(x, 0.3130, 0.3140);
            Assert.InRange(y, 0.3232, 0.3242);
            Assert.InRange(cm.CalculateCT(x, y), 6450, 6550);
            Assert.InRange(cm.CalculateCT(0.3127, 0.3290), 6495, 6510);
            // 1500 K lies below the table's first row, so the lookup fails instead of returning a
            // chromaticity.
            Assert.False(cm.LookupCT(1500, ref x, ref y));

            // A point off the locus on the 6500 K isotemperature line (x = intercept + dx/dy * y).
            int i = (6500 - 2000) / 50 * 5;
            // With 6500 K, i = 4500 / 50 * 5 = 450, the start of that row. Its third float serves
            // as y, and the test point moves 0.01 away from it along the line.
            double y2 = map[i + 2] + 0.01;
            Assert.InRange(cm.CalculateCT(map[i + 4] + map[i + 3] * y2, y2), 6450, 6550);
        }

        [Fact]
        public void XyToUvPrime()
        {
            float u = 0, v = 0;
            CieConvertor.Get().XY2UV(0.3127f, 0.3290f, ref u, ref v);
            // u' = 4x / (-2x + 12y + 3) and v' = 9y / (-2x + 12y + 3). Here the denominator is
            // 6.3226, giving 1.2508 / 6.3226 and 2.961 / 6.3226.
            Assert.Equal(0.1978, u, 4);
            Assert.Equal(0.4683, v, 4);
        }

        [Fact]
        public void DeltaE2000()
        {
            Assert.Equal(2.0425, WhitePointDE.DE2000(new[] { 50, 2.6772, -79.7751 }, new[] { 50, 0, -82.7485 }), 4);
            Assert.Equal(27.1492, WhitePointDE.DE2000(new double[] { 50, 2.5, 0 }, new double[] { 73, 25, -18 }), 4);

            WhitePointDE de = WhitePointDE.GetInstance();
            // Halving all three components keeps the chromaticity, and the expected DeltaE of 0
            // shows the comparison ignores the overall level. An all-zero XYZ is refused.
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

        [Fact]
        public void CubicExpandOfElevenPointsToFifteenCoversTheWholeCurve()
        {
            PointF[] src = new PointF[11];
            for (int i = 0; i < src.Length; i++) src[i] = new PointF(i, i * i);
            PointF[] curve = Interpolator.CubicExpand(src, 15);
            // One sample every 10 / 15 in x, from 0 up to 9.33, each near y = x * x.
            for (int i = 0; i < curve.Length; i++)
            {
                Assert.Equal(i * 10f / 15, curve[i].X, 3);
                Assert.InRange(curve[i].Y, curve[i].X * curve[i].X - 0.3, curve[i].X * curve[i].X + 0.3);
            }
        }

        [Fact]
        public void TrackBarWithMinimumEqualToMaximumPaints()
        {
            // Maximum is set before Minimum, which leaves a zero-width range that painting must
            // get through.
            Assert.True(Paint(new TrackBarEx { Size = new Size(200, 40), Maximum = 50, Minimum = 50 }));
        }

        [Fact]
        public void CieChartsHighlightATargetWhoseMeasuredPointIsNotInYet()
        {
            // Index 1 is the second target, which has no measured offset point yet on either
            // chart.
            CieLxy lxy = new CieLxy { Size = new Size(300, 300) };
            CieLuv luv = new CieLuv { Size = new Size(300, 300) };
            lxy.AddRefPoint(0.64f, 0.33f);
            lxy.AddRefPoint(0.30f, 0.60f);
            lxy.AddOffsetPoint(0.63f, 0.34f);
            lxy.HighlightPoint(1);
            luv.AddRefPoint(0.45f, 0.52f);
            luv.AddRefPoint(0.12f, 0.56f);
            luv.AddOffsetPoint(0.44f, 0.52f);
            luv.HighlightPoint(1);
            Assert.True(Paint(lxy));
            Assert.True(Paint(luv));
        }

        /// <summary>Paints a control into a bitmap on another thread; false if that takes over 10 s.</summary>
        static bool Paint(Control control)
        {
            // A false result means OnPaint ran past 10 seconds. An exception inside it faults the
            // task and is rethrown by Wait, failing the test.
            Graphics g = Graphics.FromImage(new Bitmap(control.Width, control.Height));
            MethodInfo paint = typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic);
            Task run = Task.Run(() => paint.Invoke(control, new object[] { new PaintEventArgs(g, control.ClientRectangle) }));
            return run.Wait(10000);
        }
    }
}
