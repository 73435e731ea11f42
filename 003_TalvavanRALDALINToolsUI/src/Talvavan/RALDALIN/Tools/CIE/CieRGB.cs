/*
 * A mutable RGB triple that can be built from numbers or refilled from a Color.
 */
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.CIE
{
    /// <summary>
    /// 8-bit RGB drive values (0..255 per channel).
    /// </summary>
    public class CieRGB
    {
        public CieRGB(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }

        /// <summary>
        /// Copies the three channels; the colour's alpha is not kept.
        /// </summary>
        public void Set(Color c)
        {
            R = c.R;
            G = c.G;
            B = c.B;
        }
    }
}
