using System.Collections.Generic;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Shared settings of the calibration blocks (the panel gammas chosen on the pipe page), and
    /// the descriptions of the data their actions take.
    /// </summary>
    internal sealed class FCContext : Context
    {
        private static FCContext sInstance = null;

        private static readonly Dictionary<string, string> sDataInfo = new Dictionary<string, string>()
        {
            { "patch_set", "string - name of the colour patch set to measure." },
            { "gamma", "string - target gamma." },
            { "oem_mode", "bool - run the OEM variant of the calibration." },
            { "enable_igc", "bool - keep the IGC LUT on while measuring." },
            { "enable_pcc", "bool - keep the PCC matrix on while measuring." },
            { "enable_argc", "bool - keep the ARGC LUT on while measuring." },
            { "enable_gamut", "bool - keep the gamut map on while measuring." },
            { "color_temp", "integer - target colour temperature in kelvin." },
            { "x", "double - x of the target white point." },
            { "y", "double - y of the target white point." },
            { "estimate_gamma", "bool - estimate the panel gamma." },
            { "correction_type", "string - name of the correction to make." },
        };

        private FCContext()
        {
        }

        public static FCContext Get()
        {
            if (sInstance == null)
            {
                sInstance = new FCContext();
            }

            return sInstance;
        }

        /// <summary>
        /// The description of a data key, empty for a key no calibration takes.
        /// </summary>
        public string GetDataInfo(string name)
        {
            string info;
            return sDataInfo.TryGetValue(name, out info) ? info : string.Empty;
        }

        /// <summary>
        /// Kept under "panel_gamma".
        /// </summary>
        public void SetPanelGamma(string name)
        {
            SetItem("panel_gamma", name);
        }

        /// <summary>
        /// The panel gamma one calibration (tag) uses, kept under "panel_gamma_" + tag.
        /// </summary>
        public void SetCalibPanelGamma(string tag, string gamma)
        {
            SetItem("panel_gamma_" + tag, gamma);
        }
    }
}
