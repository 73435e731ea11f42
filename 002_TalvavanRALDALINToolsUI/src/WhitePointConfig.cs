using System.Xml.Serialization;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The target of the white point calibration, kept with the workflow settings. It starts at
    /// D65 (6500 K, x 0.3127, y 0.3290), the values the target view shows first.
    /// </summary>
    [XmlRoot("wp_adjust")]
    public class WhitePointConfig
    {
        public int TargetCT = 6500;
        public Chromaticity TargetWhite = new Chromaticity() { x = 0.3127f, y = 0.3290f };
    }
}
