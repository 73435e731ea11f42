/*
 * Checks the shared value types on their own, with no device involved. The tests cover picks made
 * from a preset enum versus from an extension file on disk, and how a gamma extension split into
 * _R, _G and _B files is treated as one set. They also cover equality between picks, an empty
 * dither config, and the mapping from correction names back to enum values.
 */
using System.Collections.Generic;
using System.IO;
using QDCMTYPES;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class QdcmTypesTests
    {
        [Fact]
        public void ItemUserPickGMFromFileIsAnExtensionShownByItsName()
        {
            // A pick made from a path has no preset (UNKNOWN), shows the file name without folder
            // or extension, and equals another pick built from the same path. A preset pick has no
            // extension file.
            var file = new ItemUserPickGM(Path.Combine("maps", "wide.gm"));
            Assert.Equal(UserPickGM.USER_PICK_GM_UNKNOWN, file.GetUserPickGM());
            Assert.Equal("wide", file.ToString());
            Assert.True(file == new ItemUserPickGM(Path.Combine("maps", "wide.gm")));
            Assert.False(file == new ItemUserPickGM(UserPickGM.USER_PICK_GM_SRGB));
            Assert.Null(new ItemUserPickGM(UserPickGM.USER_PICK_GM_SRGB).GetExtensionFileGM());
        }

        [Fact]
        public void ItemUserPickGammaJoinsThreeChannelFilesIntoOneExtension()
        {
            string dir = Path.Combine(Path.GetTempPath(), "qdcmtypes-gamma");
            // Starting from an empty folder keeps files left by an earlier run from turning the
            // single file into a set.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            // With only the _R file present, the pick is not a split set, and its B path is the
            // red file itself.
            string red = Path.Combine(dir, "LUT_panel_R.txt");
            File.WriteAllText(red, "0");
            var single = new ItemUserPickGamma(red);
            Assert.False(single.IsSeparateRGBExtensionFile());
            Assert.Equal(red, single.GetExtensionFileGammaB());

            File.WriteAllText(Path.Combine(dir, "LUT_panel_G.txt"), "0");
            File.WriteAllText(Path.Combine(dir, "LUT_panel_B.txt"), "0");
            // Once _G and _B exist, a pick built from the _G file is a set. GetExtensionFileGamma
            // gives the _R file, GetExtensionFileGammaB gives the _B file, and the shown name
            // drops the channel suffix.
            var set = new ItemUserPickGamma(Path.Combine(dir, "LUT_panel_G.txt"));
            Assert.Equal(UserPickGamma.USER_PICK_GAMMA_UNKNOWN, set.GetUserPickGamma());
            Assert.True(set.IsSeparateRGBExtensionFile());
            Assert.Equal(red, set.GetExtensionFileGamma());
            Assert.Equal(Path.Combine(dir, "LUT_panel_B.txt"), set.GetExtensionFileGammaB());
            Assert.Equal("LUT_panel", set.ToString());
            // The lone red pick counts as a member of the set, and the set compares equal to a
            // pick built from the red file.
            Assert.True(set.IsComponentOfSeparateRGBExtension(single));
            Assert.True(set == new ItemUserPickGamma(red));
        }

        [Fact]
        public void ItemUserPickGammaPresetIsFoundInAListByItsEnum()
        {
            var list = new List<object> { new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_1P7), new ItemUserPickGamma(UserPickGamma.USER_PICK_GAMMA_2P2) };
            // IndexOf compares each element with a bare UserPickGamma, so a preset pick must equal
            // its own enum value; its text is the gamma shown as 2.2.
            Assert.Equal(1, list.IndexOf(UserPickGamma.USER_PICK_GAMMA_2P2));
            Assert.Equal("2.2", list[1].ToString());
        }

        [Fact]
        public void DitherConfigIsEmptyUntilSet()
        {
            var config = new DITHERCONFIG();
            Assert.True(config.IsEmpty());
            // Setting any values is enough to make the config non-empty.
            config.Set(true, 8, 8, 8, 0, DITHER_MODE.DYNAMIC_DITHER_NORMAL);
            Assert.False(config.IsEmpty());
        }

        [Fact]
        public void CorrectionNamesMapBackAndTheHdrOnesMarkHdrModes()
        {
            // A name maps back to its enum only in its exact case; the lowercase form gives
            // unknown.
            Assert.Equal(Correction.WPC_OLED, StringToCorrectionMapper.MapToCorrection(Correction.WPC_OLED.ToString()));
            Assert.Equal(Correction.unknown, StringToCorrectionMapper.MapToCorrection("wpc_oled"));
            Assert.Equal(9, (int)Correction.WPC_OLED);
            // A descriptor built with HARDWARE_GM_HDR and true reports an HDR mode, while a
            // default one does not.
            Assert.True(new DisplayModeDescr(Correction.HARDWARE_GM_HDR, null, true).isHDRMode());
            Assert.False(new DisplayModeDescr().isHDRMode());
        }
    }
}
