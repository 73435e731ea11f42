using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The gamut a gamut mapping maps to, by name: "sRGB", "P3" or "Custom" (the panel's own
    /// primaries), kept as the core's calibration mode for that gamut.
    /// </summary>
    internal sealed class CustomGamutVM : ViewModel
    {
        private static CustomGamutVM sInstance = null;

        private CustomGamutVM()
        {
            SetTargetGamut("sRGB");
        }

        public static CustomGamutVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new CustomGamutVM();
            }

            return sInstance;
        }

        public string TargetGamut { get; private set; }

        public CalibMode TargetMode { get; private set; }

        public void SetTargetGamut(string name)
        {
            switch (name)
            {
                case "P3":
                    TargetMode = CalibMode.WIDE_GAMUT_MAPPING_P3;
                    break;
                case "Custom":
                    TargetMode = CalibMode.WIDE_GAMUT_MAPPING_CUSTOM_PRIMARY;
                    break;
                default:
                    name = "sRGB";
                    TargetMode = CalibMode.WIDE_GAMUT_MAPPING_sRGB;
                    break;
            }
            TargetGamut = name;
            OnPropertyChanged("TargetGamut");
        }
    }
}
