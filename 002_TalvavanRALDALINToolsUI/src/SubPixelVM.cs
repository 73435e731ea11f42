/*
 * Keeps one shared view model that edits a SprConfig for the attached device and delivers it over
 * adb. GetSprType notices a new device descriptor and reads the panel name from the device's DSI
 * dump_info, which fixes the target file name "spr_cfg_<panel>.xml". The Adjust methods turn UI
 * slider and selector values into Config fields using the built-in phase and filter tables.
 * SaveXml writes Config into the workspace and Apply pushes that file to /vendor/etc on the
 * device. GetSprType must therefore have run with a device present before Apply, or Apply finds no
 * file name, logs an error and does nothing.
 */
using System;
using System.IO;
using System.Xml.Linq;

using LOG = Talvavan.RALDALIN.Tools.Framework.LOG;


namespace Talvavan.RALDALIN.Tools.UI
{
    class SubPixelVM : ViewModel
    {
        //
        // Internal data members
        //
        public SprConfig Config { get; set; } = new SprConfig();
        /// <summary>
        /// The descriptor ReadSprType last ran for. GetSprType re-reads the panel only when
        /// DeviceService hands back a different one.
        /// </summary>
        private DeviceDescriptor mCurrentDev = null;

        private string mSprType = "Unknown";
        /// <summary>
        /// Stays empty until a dump_info line named Panel is found. Apply and SaveXml build their
        /// paths from it.
        /// </summary>
        private string mTargetSprFile = string.Empty;
        private string mTargetSprType = string.Empty;

        /// <summary>
        /// Returned as is by SprTypes and SprFilterTypes.
        /// </summary>
        private readonly string[]
            mSprTypeList = { "Pentile", "Delta-type 1", "Delta-type 2", "Delta-type 3", "RGBW" };
        private readonly string[]
            mSprFilterTypes = { "Pixel drop", "Bilinear", "Polyphase", "Adaptive", };

        /// <summary>
        /// Each delta table holds three six-entry rows. GetCompIdx picks the row for red, green or
        /// blue under the chosen channel order, and CopyData copies it into the matching Config
        /// offset array. The layout0 tables serve selector 0 and the layout1 tables serve selector
        /// 1.
        /// </summary>
        private readonly int[][] spr_phase_delta1_layout0 = {
            new[] {-2, 1, 1, 0, 0, 0},
            new[] {0, 3, 0, 1, 0, 0},
            new[] {2, -1, 1, 1, 0, 0},
        };

        private readonly int[][] spr_phase_delta1_layout1 = {
            new[] {-1, 2, 1, 1, 0, 0},
            new[] {1, -2, 0, 1, 0, 0},
            new[] {3, 0, 1, 0, 0, 0},
        };

        private readonly int[][] spr_phase_delta2_layout0 = {
            new[] {-2, 2, 0, 0, 0, 0},
            new[] {0, -2, 0, 0, 0, 0},
            new[] {2, 0, 0, 0, 0, 0},
        };

        private readonly int[][] spr_phase_delta2_layout1 = {
            new[] {-2, 0, 0, 0, 0, 0},
            new[] {0, 2, 0, 0, 0, 0},
            new[] {2, -2, 0, 0, 0, 0},
        };

        private readonly int[][] spr_phase_delta3_layout0 = {
            new[] {-3, 0, 0, 0, 0, 0},
            new[] {0, -3, 0, 0, 0, 0},
            new[] {-3, 0, 0, 0, 0, 0},
        };

        private readonly int[][] spr_phase_delta3_layout1 = {
            new[] {0, -3, 0, 0, 0, 0},
            new[] {-3, 0, 0, 0, 0, 0},
            new[] {0, -3, 0, 0, 0, 0},
        };

        /// <summary>
        /// Eight sets of sixteen coefficients, in the order AdjustFilterWidth indexes them (0 to 7,
        /// taken from the slider's top three bits).
        /// </summary>
        private readonly int[][] mSprFilters = {
            new[] {
                128, 256, 128,   0,
                 86, 241, 164,  21,
                 52, 204, 204,  52,
                 21, 164, 241,  86,
            },
            new[] {
                128, 249, 128,   7,
                 89, 234, 165,  24,
                 53, 203, 203,  53,
                 24, 165, 234,  89,
            },
            new[] {
                131, 236, 131,  15,
                 91, 223, 166,  32,
                 57, 199, 199,  57,
                 32, 166, 223,  91,
            },
            new[] {
                134, 220, 134,  24,
                 96, 210, 165,  42,
                 65, 191, 191,  65,
                 42, 165, 210,  96,
            },
            new[] {
                137, 205, 137,  34,
                104, 195, 161,  52,
                 75, 181, 181,  75,
                 52, 161, 195, 104,
            },
            new[] {
                139, 189, 139,  45,
                112, 181, 155,  64,
                 86, 170, 170,  86,
                 64, 155, 181, 112,
            },
            new[] {
                140, 175, 140,  57,
                118, 168, 150,  76,
                 97, 159, 159,  97,
                 76, 150, 168, 118,
            },
            new[] {
                139, 162, 139,  71,
                123, 156, 145,  88,
                106, 150, 150, 106,
                 88, 145, 156, 123,
            },
        };


        //
        // Private members
        //
        static SubPixelVM sInstance = null;

        /// <summary>
        /// Private, so the only instance is the one Get creates.
        /// </summary>
        private SubPixelVM()
        {

        }


        //
        // Public members
        //

        public static SubPixelVM Get()
        {
            // Created on first call; every later call returns the same object, so Config and the
            // detected panel are shared by all callers.
            if (sInstance == null)
            {
                sInstance = new SubPixelVM();
            }

            return sInstance;
        }

        public string[] SprTypes
        {
            get { return mSprTypeList; }
        }

        public string[] SprFilterTypes
        {
            get { return mSprFilterTypes; }
        }

        /// <summary>
        /// Queries DeviceService on each call, but only a different descriptor re-runs the adb
        /// commands; otherwise the cached type is returned. A change to no device resets the type
        /// to "Unknown".
        /// </summary>
        public string GetSprType()
        {
            DeviceDescriptor dev = DeviceService.GetDeviceInfo();
            if (mCurrentDev != dev)
            {
                mCurrentDev = dev;
                ReadSprType();
            }

            return mSprType;
        }

        private void ReadSprType()
        {
            // With no device only the type text is reset; mTargetSprFile keeps its previous value.
            if (mCurrentDev == null)
            {
                mSprType = "Unknown";
                return;
            }

            string cmd, ret;

            // Root and remount run first, and their output is not examined.
            cmd = "adb root & adb remount";
            Shell.Run(cmd);

            // Each output line of the form "name = value" becomes one entry. The wildcard in the
            // path is resolved by the device shell.
            cmd = "adb shell cat /d/*dsi*/dump_info";
            ret = Shell.Run(cmd);
            var sr = new StringReader(ret);

            string line = null;
            var infoList = new Framework.NamedList<string>();
            while ((line = sr.ReadLine()) != null)
            {
                // Empty pieces are dropped and only the first two are used. "Panel = abc = x"
                // gives name "Panel" and value "abc"; "Panel =" leaves one piece and is skipped.
                string[] list = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (list.Length < 2)
                {
                    // error
                    continue;
                }

                string name = list[0].Trim();
                string val = list[1].Trim();

                infoList.Add(name, val);
            }

            if (infoList.ContainsKey(XTAG_DUMPINFO_PANEL))
            {
                string panelName = infoList[XTAG_DUMPINFO_PANEL];
                // Spaces become underscores, so a panel "abc def" gives file
                // "spr_cfg_abc_def.xml". The device path built in Apply is unquoted and relies on
                // this.
                panelName = panelName.Replace(' ', '_');
                mTargetSprFile = "spr_cfg_" + panelName + ".xml";
            }
            else
            {
                mTargetSprFile = string.Empty;
            }

            // Set to "Pentile" whenever a device is present, whether or not a Panel line was
            // found.
            mSprType = "Pentile";
        }

        /// <summary>
        /// Stores the raw slider value and picks a filter from bits 5 to 7. For example, slider 200
        /// (0xC8) &amp; 0xE0 gives 0xC0, which shifted right by 5 gives 6, so mSprFilters[6] is
        /// used. The mask keeps the index within 0 to 7, which the eight-entry table always covers.
        /// </summary>
        public void AdjustFilterWidth(int slider)
        {
            Config.FilterWidth = slider;
            int fMin = 0;
            int fMax = GetNumberOfFilters();

            int fsel = (slider & 0xE0) >> 5;
            if (fsel >= fMin && fsel < fMax)
            {
                // The table's own array is assigned, not copied, so Config.FilterCoeffs and
                // mSprFilters refer to one object until FromXml replaces it.
                Config.FilterCoeffs = mSprFilters[fsel];
            }
        }

        public void AdjustSharpeningStrength(int slider)
        {
            Config.SharpeningStrength = slider;
            int[] val = new int[5] {
                slider <= 128 ?  16 - (slider       >>  3) :  0,
                slider <= 128 ?  16 - (slider * 12) / 128  :  4 - ((slider - 128) >>  5),
                16 - (slider >>  4),
                slider <= 128 ?  16 - (slider       >>  5) : 12 - ((slider - 128) * 12) / 128,
                slider <= 128 ?  16 : 16 - ((slider - 128) >>  3)
            };
        }

        /// <summary>
        /// Stores the selectors, clears all four offset arrays, then fills red, green and blue for
        /// the current Config.SprType. White always ends up zero, as does every entry the chosen
        /// case does not set. A selector other than 0 or 1 still sets PhaseInc and PhaseRepeat but
        /// leaves the offsets zero. Any other SprType leaves PhaseInc and PhaseRepeat as they were.
        /// </summary>
        public void AdjustSubpixelLayout(int selector, SprColorSelectorType rgb_a, SprColorSelectorType rgb_b)
        {
            Config.ColorSelector = rgb_a;
            Config.LayoutSelector = selector;
            ResetPhase();

            // These are Config's own arrays, so the writes below go straight into Config. This is
            // why ResetPhase clears them in place rather than replacing them.
            int[] redPhase = Config.ColorPhaseOffsetsRed;
            int[] greenPhase = Config.ColorPhaseOffsetsGreen;
            int[] bluePhase = Config.ColorPhaseOffsetsBlue;

            SprColorSelectorType rgb_order = rgb_a;
            const int len = SPR_PHASE_OFFSETS_LEN;
            switch (Config.SprType)
            {
                case SprFilterType.kSprFilterPentile:
                    // Pentile ignores the channel order. Only the first two red and blue offsets
                    // are set, mirrored between selector 0 and 1, and green stays zero.
                    Config.PhaseInc = 8;
                    Config.PhaseRepeat = 2;
                    switch (selector)
                    {
                        // Phase offset is a 4-bit value and has the range of [-8; +7].
                        // Negative sign presents at bit 3 of the 4-bit value.
                        case 0:
                            redPhase[0] = -2;
                            redPhase[1] = 2;

                            bluePhase[0] = +2;
                            bluePhase[1] = -2;
                            break;
                        case 1:
                            redPhase[0] = +2;
                            redPhase[1] = -2;

                            bluePhase[0] = -2;
                            bluePhase[1] = +2;
                            break;
                    }

                    break;
                case SprFilterType.kSprFilterDelta1:
                    Config.PhaseInc = 6;
                    Config.PhaseRepeat = 2;
                    switch (selector)
                    {
                        case 0:
                            // Example for delta-type 1, layout 0, order kGbr: red takes row 2 {2,
                            // -1, 1, 1, 0, 0}, green takes row 0 and blue takes row 1.
                            CopyData(redPhase, spr_phase_delta1_layout0[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta1_layout0[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta1_layout0[GetCompIdx(rgb_order, 2)], len);
                            break;
                        case 1:
                            CopyData(redPhase, spr_phase_delta1_layout1[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta1_layout1[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta1_layout1[GetCompIdx(rgb_order, 2)], len);
                            break;
                    }

                    break;
                case SprFilterType.kSprFilterDelta2:
                    Config.PhaseInc = 6;
                    Config.PhaseRepeat = 2;
                    switch (selector)
                    {
                        case 0:
                            CopyData(redPhase, spr_phase_delta2_layout0[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta2_layout0[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta2_layout0[GetCompIdx(rgb_order, 2)], len);
                            break;
                        case 1:
                            CopyData(redPhase, spr_phase_delta2_layout1[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta2_layout1[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta2_layout1[GetCompIdx(rgb_order, 2)], len);
                            break;
                    }

                    break;
                case SprFilterType.kSprFilterDelta3:
                    Config.PhaseInc = 6;
                    Config.PhaseRepeat = 2;
                    switch (selector)
                    {
                        case 0:
                            CopyData(redPhase, spr_phase_delta3_layout0[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta3_layout0[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta3_layout0[GetCompIdx(rgb_order, 2)], len);
                            break;
                        case 1:
                            CopyData(redPhase, spr_phase_delta3_layout1[GetCompIdx(rgb_order, 0)], len);
                            CopyData(greenPhase, spr_phase_delta3_layout1[GetCompIdx(rgb_order, 1)], len);
                            CopyData(bluePhase, spr_phase_delta3_layout1[GetCompIdx(rgb_order, 2)], len);
                            break;
                    }

                    break;
            }

        }

        /// <summary>
        /// Copies the first len elements of src over dest. Array.Copy throws if either array is
        /// shorter than len.
        /// </summary>
        private void CopyData(Array dest, Array src, int len)
        {
            Array.Copy(src, dest, len);
        }


        /// <summary>
        /// comp is 0 for red, 1 for green and 2 for blue, as AdjustSubpixelLayout passes them. The
        /// result is that colour's table row under the given order. An order not listed maps every
        /// colour to row 0.
        /// </summary>
        private int GetCompIdx(SprColorSelectorType rgb_order, int comp)
        {
            switch (rgb_order)
            {
                case SprColorSelectorType.kRgb:
                    return (comp == 0) ? 0 : ((comp == 1) ? 1 : 2);
                case SprColorSelectorType.kRbg:
                    return (comp == 0) ? 0 : ((comp == 1) ? 2 : 1);
                case SprColorSelectorType.kGbr:
                    return (comp == 0) ? 2 : ((comp == 1) ? 0 : 1);
                case SprColorSelectorType.kGrb:
                    return (comp == 0) ? 1 : ((comp == 1) ? 0 : 2);
                case SprColorSelectorType.kBgr:
                    return (comp == 0) ? 2 : ((comp == 1) ? 1 : 0);
                case SprColorSelectorType.kBrg:
                    return (comp == 0) ? 1 : ((comp == 1) ? 2 : 0);
                default:
                    return 0;
            }
        }


        /// <summary>
        /// The arrays are zeroed in place, so the references AdjustSubpixelLayout holds remain
        /// Config's arrays.
        /// </summary>
        private void ResetPhase()
        {
            ResetArray(Config.ColorPhaseOffsetsRed);
            ResetArray(Config.ColorPhaseOffsetsGreen);
            ResetArray(Config.ColorPhaseOffsetsBlue);
            ResetArray(Config.ColorPhaseOffsetsWhite);
        }

        private void ResetArray(int[] array)
        {
            Array.Clear(array, 0, array.Length);
        }

        /// <summary>
        /// Bounds the index check in AdjustFilterWidth.
        /// </summary>
        private int GetNumberOfFilters()
        {
            return mSprFilters.Length;
        }

        /// <summary>
        /// With no panel file name detected, logs an error and returns without touching the device.
        /// Otherwise it rewrites the workspace copy and pushes it to /vendor/etc under the same
        /// name; the shell output is not checked.
        /// </summary>
        public void Apply()
        {
            if (mTargetSprFile == string.Empty)
            {
                LOG.Error("SubPixel", "Unable to detect panel type.");
                return;
            }

            var tmpFile = SaveXml();
            var devSprFile = XD_SPR_CONFIG_PATH + "/" + mTargetSprFile;

            var cmd = string.Format("adb push \"{0}\" {1}", tmpFile, devSprFile);

            Shell.Run(cmd);
        }

        /// <summary>
        /// Writes to the workspace under the detected panel file name, replacing any file already
        /// there, and returns that path for Apply.
        /// </summary>
        public string SaveXml()
        {
            string workspace = AppContext.GetWorkSpace();
            string filename = workspace + "\\" + mTargetSprFile;

            SaveXml(filename);

            return filename;
        }

        public void SaveXml(string filename)
        {
            // The root element is named SprConfig, the name LoadXml looks for.
            var elem = Config.ToXml(XTAG_SPR_CONFIG);

            var xdoc = new XDocument(
                new XDeclaration("1.0", "utf-8", "true"),
                elem);

            xdoc.Save(filename);
        }

        /// <summary>
        /// Returns true only if the file parsed and FromXml finished. Element matches only a root
        /// named SprConfig. Any exception is logged and gives false, and fields FromXml had already
        /// assigned keep their new values.
        /// </summary>
        public bool LoadXml(string filename)
        {
            bool ret = false;

            try
            {
                XDocument xdoc = XDocument.Load(filename);
                var node = xdoc.Element(XTAG_SPR_CONFIG);
                Config.FromXml(node);
                ret = true;
            }
            catch (Exception ex)
            {
                LOG.Trace(STAG, ex);
                LOG.Error(STAG, "Failed to load the file - " + filename);
            }

            return ret;
        }

        #region Constants
        const string STAG = "SPR";
        /// <summary>
        /// Must equal SprConfig's constant of the same name and the six-entry rows of the phase
        /// tables.
        /// </summary>
        const int SPR_PHASE_OFFSETS_LEN = 6;

        const string XD_SPR_CONFIG_PATH = "/vendor/etc";
        const string XTAG_DUMPINFO_PANEL = "Panel";
        const string XTAG_SPR_CONFIG = "SprConfig";
        #endregion
    }
}
