extern alias core;

using System;
using System.IO;
using System.Linq;
using core::DCCM;
using core::LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class WhitePointTests
    {
        /// <summary>Native red, green, blue, white and a mid grey (8 bits), read by the simulator probe.</summary>
        static ColorMeasurement_RGBXYZ[] MeasureNative()
        {
            IMeasuringProbe probe = new MeasuringProbe_Fake();
            var patches = new[] {
                new ColorMeasurement_RGBXYZ(0, 0, 0, 255, 0, 0), new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 255, 0),
                new ColorMeasurement_RGBXYZ(0, 0, 0, 0, 0, 255), new ColorMeasurement_RGBXYZ(0, 0, 0, 255, 255, 255),
                new ColorMeasurement_RGBXYZ(0, 0, 0, 128, 128, 128) };
            foreach (var patch in patches)
                Assert.Equal(RESULT.SUCCESS, Calibration.Function_MeasureTone(probe, patch, 8));
            return patches;
        }

        [Fact]
        public void ScaleFactorsMoveTheMeasuredWhiteToEachTarget()
        {
            var native = MeasureNative();
            Assert.Equal(100.0, native[3].Y, 3);
            ColorData_xy nativeWP = ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(native[3].X, native[3].Y, native[3].Z));
            RgbScaleFactor scale;
            int loss;

            // The native white as target keeps every channel at full code.
            Assert.Equal(RESULT.SUCCESS, Calibration.ComputeWhitePointCorrection(native, nativeWP, 8, out scale, out loss));
            Assert.Equal(new[] { 1.0, 1.0, 1.0 }, new[] { scale.r, scale.g, scale.b });
            Assert.Equal(0, loss);

            // A warmer target (5000 K) holds red and lowers blue most, losing luminance.
            var warm = new ColorData_xy(0.3457, 0.3585);
            Assert.Equal(RESULT.SUCCESS, Calibration.ComputeWhitePointCorrection(native, warm, 8, out scale, out loss));
            Assert.Equal(1.0, scale.r);
            Assert.True(scale.b < scale.g && scale.g < 1.0);
            Assert.InRange(loss, 5, 20);
            ColorData_xy reached = ColorUtils.ConvertXYZ2CIExy(new ColorData_XYZ(
                scale.r * native[0].X + scale.g * native[1].X + scale.b * native[2].X,
                scale.r * native[0].Y + scale.g * native[1].Y + scale.b * native[2].Y,
                scale.r * native[0].Z + scale.g * native[1].Z + scale.b * native[2].Z));
            Assert.InRange(Math.Abs(reached.x - warm.x) + Math.Abs(reached.y - warm.y), 0, 0.004);

            // The simulator panel is linear.
            Assert.Equal(1.0, Calibration.EstimatePanelGamma(native[4], native[3], 255), 1);
        }

        [Fact]
        public void RecordedCorrectionIsReadBackByCorrectionChainContextAndReport()
        {
            string device = Path.Combine(Path.GetTempPath(), "wp-record");
            if (Directory.Exists(device)) Directory.Delete(device, true);
            string display = PathBldr.DisplayFolderFrom(device, 0);
            var config = new CalibrationConfigContext
            {
                strDisplayFolder = display, userStrCalibMode = "White Point", backlightLevel = 80,
                colorPatternConfig = new ColorPattern(new ColorRGB(8)), useNativeWP = false,
                effectiveWP = new ColorData_xy(0.3457, 0.3585), eUserPickSourceGamma = UserPickGamma.USER_PICK_GAMMA_PC_INTERNET
            };

            // An estimated panel gamma of 2.38 is kept as 2.4.
            Assert.Equal(RESULT.SUCCESS, Calibration.RecordWhitePointCorrection(config, UserPickGamma.USER_PICK_GAMMA_2P2, 2.38, new RgbScaleFactor(1, 0.9, 0.7), Correction.WhitePoint));
            Assert.Equal(0.7, FunctionProvider_GetPCCMForCorrection.GetPCCMForCorrection(Correction.WhitePoint, display).b.b);
            WhitePointContext context = WhitePointContext.Get();
            context.SetDisplayFolder(display);
            Assert.True(context.IsCalibrated());
            Assert.Equal(0.3457f, context.Target.X, 4);
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_2P4, context.PanelGamma);
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_PC_INTERNET, context.SourceGamma);

            Assert.True(Calibration.WriteCalibrationLog(config, "Native White Point: (0.3127, 0.3290)\nLuminance Loss: 12%\n"));
            var folderContent = Directory.GetFiles(display).ToDictionary(f => f, f => FileUtils.GetStringFromFile(f, false));
            var report = new WhitePointReport();
            report.Scan(folderContent, WhitePointReportMode.LCD);
            Assert.Equal("(0.3127, 0.3290)", report.Report["Native White Point"]);
            Assert.Equal("12%", report.Report["Luminance Loss"]);
            report.Scan(folderContent, WhitePointReportMode.OLED);
            Assert.Empty(report.Report);
        }
    }
}
