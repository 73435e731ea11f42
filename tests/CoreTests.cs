/*
 * xUnit tests that run the core library's colour and calibration code and check its results. They
 * cover gamma-upload and PCC call traces (text round trip and saved file), gamut-map and LUT
 * tables, matrix arithmetic, colour temperature and ΔE2000, folder and file path builders,
 * correction tables read from a calibration file, and the HDR config file. Several tests write
 * under the system temp folder, and two switch the current culture and put it back in a finally
 * block. The core assembly is referenced through the extern alias core, so its types can be named
 * with the core:: qualifier, as ColorData_xy is below.
 */
extern alias core;

using System;
using System.IO;
using core::LANROREX;
using QDCMTYPES;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class CoreTests
    {
        [Fact]
        public void GammaUploadTraceRoundTripsThroughTextAndEncryptedFile()
        {
            // Curves are built with the 2.2 gamma at 10-to-8-bit rounding. The trace is given a
            // clone rather than the same array, so the two table arguments are distinct objects.
            ushort[] curve = new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_2P2, GC_ROUNDING.ROUND_10_BITS_TO_8_BITS);
            var trace = new UploaderOfGlobalGCLUT.CallTrace(3, curve, (ushort[])curve.Clone(), new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_LINEAR, GC_ROUNDING.GC_ROUNDING_OFF), GC_ROUNDING.ROUND_10_BITS_TO_8_BITS);

            // The trace starts empty with display id 0. A passing test therefore shows that
            // FromString filled in the id 3 and the tables.
            var parsed = new UploaderOfGlobalGCLUT.CallTrace(0);
            Assert.True(parsed.FromString(trace.ToString()));
            Assert.True(parsed.op_Equality(trace));
            Assert.Equal(3u, parsed.GetDisplayId());

            // The file name is fixed under the temp folder, so each run overwrites the last run's
            // file.
            string file = Path.Combine(Path.GetTempPath(), "core-gclut-trace.encrypted");
            Assert.True(trace.SaveSelf(file));
            // The saved file must not contain the text RED BEGIN, yet LoadSelf must still read it
            // back equal to the trace.
            Assert.DoesNotContain("RED BEGIN", File.ReadAllText(file));
            var loaded = new UploaderOfGlobalGCLUT.CallTrace(0);
            Assert.True(loaded.LoadSelf(file));
            Assert.True(loaded.op_Equality(trace));

            // A trace cut short misses entries and is refused.
            string text = trace.ToString();
            Assert.False(new UploaderOfGlobalGCLUT.CallTrace(0).FromString(text.Substring(0, text.Length / 2)));
        }

        [Fact]
        public void PccTraceRoundTripsUnderACommaDecimalCulture()
        {
            var saved = System.Globalization.CultureInfo.CurrentCulture;
            // de-DE writes 0,5 for one half. The PCC values must still survive the text round
            // trip, which checks that ToString and FromString do not depend on the current
            // culture.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var trace = new UploaderOfGlobalPCCM.CallTrace(1, new PCCM(new RgbScaleFactor(0.5, 0.75, 1.0)), false);
                var parsed = new UploaderOfGlobalPCCM.CallTrace(0);
                Assert.True(parsed.FromString(trace.ToString()));
                // Only the diagonal terms r.r, g.g and b.b are compared. These are the three scale
                // factors the matrix was built from.
                Assert.Equal(new[] { 0.5, 0.75, 1.0 }, new[] { parsed.RevealPCCM().r.r, parsed.RevealPCCM().g.g, parsed.RevealPCCM().b.b });
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void GamutMapAndGammaTablesForAPick()
        {
            GAMUTMAPEntry[] unity = new GAMUTMAPs().GetGAMUTMAPEntriesFor(UserPickGM.USER_PICK_GM_NONE_17x17x17);
            // A 17x17x17 grid holds 17 × 17 × 17 = 4913 entries, and in the NONE pick each entry's
            // output equals its input.
            Assert.Equal(4913, unity.Length);
            Assert.All(unity, e => Assert.True(e.@in.r == e.@out.r && e.@in.g == e.@out.g && e.@in.b == e.@out.b));
            // The coarse map keeps every fourth node: 5 x 5 x 5.
            GAMUTMAPEntry[] coarse = new GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(unity);
            Assert.Equal(125, coarse.Length);
            // Fine node (4, 8, 16) is at index 4·289 + 8·17 + 16 = 1308. Divided by four it
            // becomes coarse node (1, 2, 4) at index 1·25 + 2·5 + 4 = 39, and both must have the
            // same input red.
            Assert.Equal(unity[4 * 17 * 17 + 8 * 17 + 16].@in.r, coarse[1 * 25 + 2 * 5 + 4].@in.r);

            ushort[] linear = new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_LINEAR, GC_ROUNDING.GC_ROUNDING_OFF);
            Assert.Equal(1024, linear.Length);
            // The linear 1024-entry table maps each code to itself, so entry 512 holds 512.
            Assert.Equal(512, linear[512]);
            ushort[] twoPointTwo = new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_2P2, GC_ROUNDING.GC_ROUNDING_10bit);
            // 1023 × (512/1023)^(1/2.2) rounds to about 747. The 2.4 table below gives about 767
            // at the same index.
            Assert.Equal((ushort)Math.Round(1023 * Math.Pow(512 / 1023.0, 1 / 2.2)), twoPointTwo[512]);
            // The assumed panel gammas of the Panel GC page have tables too.
            ushort[] twoPointFour = new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_2P4, GC_ROUNDING.GC_ROUNDING_10bit, 8);
            Assert.Equal((ushort)Math.Round(1023 * Math.Pow(512 / 1023.0, 1 / 2.4)), twoPointFour[512]);

            // The inverse tables use 12-bit values: the last of 257 entries is 4095, and entry 128
            // (input 0.5) is 4095 × 0.5^2.2, about 891.
            ushort[] igc = new IGCLUTs().GetIGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_2P2, IGCLUTs.IGCLUT_SIZE_257);
            Assert.Equal(257, igc.Length);
            Assert.Equal(4095, igc[256]);
            Assert.Equal((ushort)Math.Round(4095 * Math.Pow(0.5, 2.2)), igc[128]);
            // Dividing by 16 brings a 12-bit entry back to 8 bits, so linear entry 255 lands on
            // 255.
            Assert.Equal(255, new IGCLUTs().GetIGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_LINEAR, IGCLUTs.IGCLUT_SIZE_256)[255] / 16);
            // A custom pick has no built-in table and gives null.
            Assert.Null(new IGCLUTs().GetIGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_CUSTOM, IGCLUTs.IGCLUT_SIZE_256));
        }

        [Fact]
        public void ColourMatricesScaleAndCompose()
        {
            var m = new PCCM(new RgbScaleFactor(1, 1, 1));
            m.r.g = 0.25;
            m.g.c = 0.1;
            // Multiply scales whole rows: row r by 0.5 (1 → 0.5, 0.25 → 0.125) and row g by 2
            // (constant 0.1 → 0.2). The next asserts also check that m itself is left at 1.0.
            PCCM scaled = PCCMatrixUtils.Multiply(new RgbScaleFactor(0.5, 2, 1), m);
            Assert.Equal(0.5, scaled.r.r);
            Assert.Equal(0.125, scaled.r.g);
            Assert.Equal(0.2, scaled.g.c, 10);
            Assert.Equal(1.0, m.r.r);

            PCCM identity = new PCCM(new RgbScaleFactor(1, 1, 1));
            Assert.Equal(0.25, PCCMatrixUtils.MatrixMultiply(identity, m).r.g);
            // Row r of the product mixes the rows of m by m1.r's linear terms.
            PCCM product = PCCMatrixUtils.MatrixMultiply(m, m);
            // Traced: r.g = m.r.r·m.r.g + m.r.g·m.g.g = 1·0.25 + 0.25·1 = 0.5, and r.c =
            // m.r.g·m.g.c = 0.25·0.1 = 0.025.
            Assert.Equal(0.5, product.r.g);
            Assert.Equal(0.025, product.r.c, 10);
        }

        [Fact]
        public void ColourTemperatureAndDeltaE2000()
        {
            // These are the D65 and illuminant A white points, whose temperatures are about 6504 K
            // and 2856 K. Each test accepts a narrow band around that value.
            Assert.InRange(ColorUtils.GetCorrelatedColorTemperature(new core::LANROREX.ColorData_xy(0.3127, 0.3290)), 6490u, 6520u);
            Assert.InRange(ColorUtils.GetCorrelatedColorTemperature(new core::LANROREX.ColorData_xy(0.4476, 0.4074)), 2800u, 2900u);
            Assert.Equal(2.0425, ColorUtils.ComputeDE00(new ColorData_Lab(50, 2.6772, -79.7751), new ColorData_Lab(50, 0, -82.7485), false), 4);
            // Identical Lab colours must give a difference of zero.
            Assert.Equal(0, ColorUtils.ComputeDE00(new ColorData_Lab(60, 10, 10), new ColorData_Lab(60, 10, 10), false), 6);

            // A quarter of the area takes each primary halfway toward white.
            CartesianPoint2D white = new CartesianPoint2D(0.25, 0.25), r = null, g = null, b = null;
            ColorUtils.GetCustomGamutPrimaries(new CartesianPoint2D(0.75, 0.25), new CartesianPoint2D(0.25, 0.75), new CartesianPoint2D(0.125, 0.0625), white, 0.25, ref r, ref g, ref b);
            // Traced: red (0.75, 0.25) goes to (0.5, 0.25) and green (0.25, 0.75) goes to (0.25,
            // 0.5). Blue (0.125, 0.0625) goes to (0.1875, 0.15625), halfway to white at (0.25,
            // 0.25).
            Assert.Equal(new[] { 0.5, 0.5, 0.1875 }, new[] { r.x, g.y, b.x });
        }

        [Fact]
        public void PathBuildersOnASampleFolder()
        {
            string display = PathBldr.DisplayFolderFrom("C:\\dev", 2);
            Assert.Equal("C:\\dev\\Panel 2", display);
            Assert.Equal("C:\\dev", PathBldr.DeviceFolderFromDisplayFolder(display));
            Assert.Equal(display + "\\WPC_OLED\\calib.encrypted", PathFileBldr.CalibrationFile(display, Correction.WPC_OLED));
            Assert.Equal(display + "\\HARDWARE_GM\\GamutMapLUT.txt", PathBldr.GMFilePathFrom(display, Correction.HARDWARE_GM));

            // Gamma file names start with the core's current version and a dot, so the expected
            // names are built the same way.
            string prefix = QDCMVersion.GetCurrentVersion() + ".";
            string green = PathFileBldr.GammaPathFileFromCore(display + PathBldr.GammaSubfolderPath(Correction.HARDWARE_GM), "BT709UHD", ColorChannel.GREEN);
            Assert.Equal(display + "\\HARDWARE_GM\\" + prefix + "LUT_BT709UHD_G.txt", green);
            // The panel-gamma file provider must give the same path as building it from the
            // correction's gamma subfolder.
            Assert.Equal(green, FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(display, PanelGamma.BT709UHD, ColorChannel.GREEN, Correction.HARDWARE_GM));
            Assert.Equal(display + "\\" + prefix + "LUT_x_R.txt", PathFileBldr.GammaPathFileFromCore(display, "x", ColorChannel.RED));
        }

        [Fact]
        public void CorrectionTablesComeFromItsCalibrationFile()
        {
            string device = Path.Combine(Path.GetTempPath(), "core-corrections");
            // The folder is deleted first, so a calibration file left by an earlier run cannot
            // change the no-file results.
            if (Directory.Exists(device)) Directory.Delete(device, true);
            Directory.CreateDirectory(device);
            string display = PathBldr.DisplayFolderFrom(device, 0);
            Correction gm = Correction.HW_AMOLED_3_0_1_3_HDR_ADD_ADD_AA;

            // Without a calibration file: 2.2 (ST 2084 for an HDR correction), default IGC dither, no matrix.
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_2P2, FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(display, gm).GetUserPickGamma());
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_SMPTE_2084, FunctionProvider_GetInverseUserPickGammaForCorrection.GetInverseUserPickGammaForCorrection(Correction.HARDWARE_GM_HDR, display, UserPickGamma.USER_PICK_GAMMA_1P8, UserPickGamma.USER_PICK_GAMMA_2P2));
            Assert.True(FunctionProvider_GetIGCDitherConfigForCorrection.GetIGCDitherConfigForCorrection(gm, display).enable);
            Assert.Null(FunctionProvider_GetPCCMForCorrection.GetPCCMForCorrection(gm, display));
            Assert.Equal(1.0, FunctionProvider_GetPCCMForCorrection.GetPCCMForCorrection(Correction.DEFAULT, display).g.g);
            Assert.Equal(CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled, GCLUTUtils.GetCorrectionsModeCategory(gm, display));

            // This calibration sets a custom panel gamma of 2.4, a content dither strength of -1
            // and a panel PCC with 0.9 red. The asserts after the save expect the 2.4 pick, a
            // single-model category, IGC dither off and that 0.9.
            var settings = new Settings { panel_gamma = GammaType.CUSTOM, custom_panel_gamma = 2.4, content_dither_strength = -1 };
            var calib = new Calib_data(settings) { data = new Data { panel_pcc = new PCCM(new RgbScaleFactor(0.9, 1, 1)) } };
            Directory.CreateDirectory(display + "\\" + gm);
            Assert.True(new CalibrationDatabase().saveCorrectionInfoToFile(display, calib, gm));
            // A save with no data to add fails and keeps the file saved before.
            Assert.False(new CalibrationDatabase().saveCorrectionInfoToFile(display, null, gm));

            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_2P4, FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(display, gm).GetUserPickGamma());
            Assert.Equal(CorrectionsModeCategoryForPanelGamma.PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled, GCLUTUtils.GetCorrectionsModeCategory(gm, display));
            Assert.False(FunctionProvider_GetIGCDitherConfigForCorrection.GetIGCDitherConfigForCorrection(gm, display).enable);
            Assert.Equal(0.9, FunctionProvider_GetPCCMForCorrection.GetPCCMForCorrection(gm, display).r.r);
            RGBLUT igc = FunctionProvider_GetIGCLUTForCorrection.GetIGCLUTForCorrection(gm, display, UserPickGamma.USER_PICK_GAMMA_1P8, UserPickGamma.USER_PICK_GAMMA_2P2, IGCLUTs.IGCLUT_SIZE_257);
            // Once the calibration names gamma 2.4, the IGC read back is the built-in 2.4 table,
            // not the 1.8 or 2.2 passed in.
            Assert.Equal(new IGCLUTs().GetIGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_2P4, 257), igc.entriesB);

            // A Rec.709 correction takes its panel gamma from its own BT709UHD gamma files.
            Correction rec709 = Correction.HARDWARE_GM;
            Directory.CreateDirectory(display + "\\" + rec709);
            new CalibrationDatabase().saveCorrectionInfoToFile(display, new Calib_data(new Settings { panel_gamma = GammaType.HDTV_REC709 }), rec709);
            // The MDP hardware version file is written in the device folder before any gamma LUT
            // is read.
            File.WriteAllText(PathFileBldr.MdpHwVerFileFrom(device), "MDP5.1.7");
            string values = string.Join("\n", new GCLUTs().GetGCLUTEntriesFor(UserPickGamma.USER_PICK_GAMMA_LINEAR, GC_ROUNDING.GC_ROUNDING_OFF));
            foreach (ColorChannel channel in new[] { ColorChannel.RED, ColorChannel.GREEN })
                File.WriteAllText(FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(display, PanelGamma.BT709UHD, channel, rec709), values);
            // With only the red and green gamma files present, no GC LUT is produced.
            Assert.Null(FunctionProvider_GetGCLUTForCorrection.GetGCLUTForCorrection(rec709, GC_ROUNDING.GC_ROUNDING_OFF, display, UserPickGamma.USER_PICK_GAMMA_1P8, null, 257, 8));
            File.WriteAllText(FileProvider_PanelGammaFileFrom_DisplayFolder_UsPanelGamma_ColorChannel_Correction.PanelGammaFileFrom(display, PanelGamma.BT709UHD, ColorChannel.BLUE, rec709), values);
            RGBLUT gc = FunctionProvider_GetGCLUTForCorrection.GetGCLUTForCorrection(rec709, GC_ROUNDING.GC_ROUNDING_OFF, display, UserPickGamma.USER_PICK_GAMMA_1P8, null, 257, 8);
            // The gamma files hold the linear table, so after blue is added, entry 700 reads back
            // as 700.
            Assert.Equal(700, gc.entriesB[700]);

            // The white point's IGC follows the source gamma its calibration was made with.
            Directory.CreateDirectory(display + "\\" + Correction.WhitePoint);
            new CalibrationDatabase().saveCorrectionInfoToFile(display, new Calib_data(new Settings { content_gamma = GammaType.PC_INTERNET_SRGB }), Correction.WhitePoint);
            // The white point's calibration was saved with sRGB content gamma, so the PC-internet
            // pick is returned instead of either pick passed in.
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_PC_INTERNET, FunctionProvider_GetInverseUserPickGammaForCorrection.GetInverseUserPickGammaForCorrection(Correction.WhitePoint, display, UserPickGamma.USER_PICK_GAMMA_1P8, UserPickGamma.USER_PICK_GAMMA_2P2));
        }

        [Fact]
        public void HdrConfigIsReadBackFromItsEncryptedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "core-hdr", "HDRConfig.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            var written = new HDRMetadataConfig { panel_max_luminance = 600, output_gamma_space = "2p2", tone_map = new ushort[17, 2], sampling_grid_r = HDRMetadataConfig.sampling_grid, sampling_grid_g = new ushort[17], sampling_grid_b = new ushort[17] };
            written.tone_map[16, 1] = 1023;
            written.panel_pcc.r.r = 0.5;
            Assert.True(written.writeHDRConfigToFile(file, false));
            // After a successful write, no file exists under the given name, yet
            // readHDRConfigFromFile with that same name finds the data.
            Assert.False(File.Exists(file));

            var read = new HDRMetadataConfig { tone_map = new ushort[17, 2], sampling_grid_r = new ushort[17], sampling_grid_g = new ushort[17], sampling_grid_b = new ushort[17] };
            string blob = read.readHDRConfigFromFile(file);
            // The text read back is XML, possibly after a byte-order mark, which the assert trims
            // before checking for the leading "<".
            Assert.StartsWith("<", blob.TrimStart('\uFEFF'));
            Assert.Equal(600, read.panel_max_luminance);
            Assert.Equal(1023, read.tone_map[16, 1]);
            // This value comes from the static sampling grid assigned to sampling_grid_r before
            // writing.
            Assert.Equal(3697, read.sampling_grid_r[16]);
            Assert.Equal(0.5, read.panel_pcc.r.r);
            // Reading a name that was never written gives null.
            Assert.Null(read.readHDRConfigFromFile(Path.Combine(Path.GetTempPath(), "core-hdr", "none.xml")));
            // Under a comma-decimal culture the file keeps points and reads back.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // fr-FR formats decimals with a comma, so the asserts check that 2.2 and 0.5 are
            // written with points and parsed back.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                written.output_gamma_value = 2.2;
                Assert.True(written.writeHDRConfigToFile(file, false));
                blob = read.readHDRConfigFromFile(file);
                Assert.Contains("<val>2.2</val>", blob);
                Assert.Contains("<r>0.5</r>", blob);
                Assert.Equal(2.2, read.output_gamma_value);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
