using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Sets the QSEED3 scaler of the selected display in the three modes of SharpnessView, through
    /// the QSEED3 block the display has (the one with DE blending takes the detail enhancer too).
    /// </summary>
    internal sealed class QSeed3VM
    {
        private static QSeed3VM sInstance = null;

        private QSeed3VM()
        {
        }

        public static QSeed3VM Get()
        {
            if (sInstance == null)
            {
                sInstance = new QSeed3VM();
            }

            return sInstance;
        }

        /// <summary>
        /// A disabled scaler: the all-zero config.
        /// </summary>
        public bool DisableQSeed3()
        {
            return Upload(new QSEED3Config(), 0);
        }

        /// <summary>
        /// Sharpness and detail enhancer alone.
        /// </summary>
        public bool SetQSeed3Basic(int sharpness, int de)
        {
            QSEED3Config config = new QSEED3Config(1, QSEED3_CONFIG_FLAG.SHARPNESS, sharpness, 0, 0, 0, 0, 0, QSSED3_UPSCALING.HIGH_QUALITY_VIDEO);
            return Upload(config, (uint)de);
        }

        /// <summary>
        /// Every setting: the transfer curve's Quiet, Low, High and DieOut points are the detail
        /// enhancer's thresholds, the de-ring value its clip, and the up-scaling index the
        /// upscaling quality.
        /// </summary>
        public bool SetQSeed3Advance(int sharpness, int de, ushort deRing, int upScaling, int[] curve)
        {
            QSEED3Config config = new QSEED3Config(1, QSEED3_CONFIG_FLAG.ALL, sharpness,
                (ushort)curve[0], (ushort)curve[3], (ushort)curve[1], (ushort)curve[2], deRing, (QSSED3_UPSCALING)upScaling);
            return Upload(config, (uint)de);
        }

        private bool Upload(QSEED3Config config, uint deBlend)
        {
            FCDevice dev = DeviceService.Get().SelectedDevice;
            if (dev == null)
            {
                LOG.Warning(STAG, "No device connected");
                return false;
            }

            try
            {
                switch (dev.MDP.GetFeatureSupport_QSEED3(dev.SelectedDisplayID))
                {
                    case FeatureSupport_QSEED3.PRESENT:
                        return dev.MDP.UploadGlobalQSEED3(dev.SelectedDisplays, config);
                    case FeatureSupport_QSEED3.PRESENT_WITH_DE_BLEND:
                        return dev.MDP.UploadGlobalQSEED3_hw_ver_1p1p0(dev.SelectedDisplays, config, deBlend);
                }
                LOG.Warning(STAG, "The display has no QSEED3 block");
            }
            catch (DeviceException ex)
            {
                LOG.Error(STAG, ex.Message);
            }
            return false;
        }

        const string STAG = "Sharpness";
    }
}
