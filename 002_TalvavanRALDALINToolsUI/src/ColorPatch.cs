using Talvavan.RALDALIN.Tools.CIE;
using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Color Patch Model
    /// </summary>
    [Serializable]
    public class ColorPatch
    {
        /// <summary>
        /// Create RGB Color Patch
        /// </summary>
        /// <param name="red">8-bit value R</param>
        /// <param name="green">8-bit value G</param>
        /// <param name="blue">8-bit value B</param>
        public ColorPatch(int red, int green, int blue) : this(red, green, blue, 8)  // 8-bit color depth by default
        {
        }

        /// <summary>
        /// Create RGB Color Patch
        /// </summary>
        /// <param name="red"> R in N-bit</param>
        /// <param name="green">G in N-bit</param>
        /// <param name="blue">B in N-bit</param>
        /// <param name="bitdepth">bit depth</param>
        public ColorPatch(int red, int green, int blue, int bitdepth)
        {
            // Accepts each channel only in 0 .. 2^bitdepth - 1; an invalid value throws instead of
            // clamping, so a bad patch is never built.
            if (Validate(red, green, blue, bitdepth))
            {
                ForeColor.R = red;
                ForeColor.G = green;
                ForeColor.B = blue;
                BitDepth = bitdepth;
                Coverage = 100;
            }
            else
            {
                throw new System.OverflowException("Color value is out of range.");
            }
        }

        /// <summary>
        /// Takes no bit depth, so BitDepth keeps its initializer value of 8.
        /// </summary>
        public ColorPatch(Color backcolor, Color forecolor, int coverage)
        {
            BackColor.Set(backcolor);
            ForeColor.Set(forecolor);
            Coverage = coverage;
        }

        // ARGB color
        public ColorPatch(int argb)
        {
            // The alpha byte of argb is dropped; only R, G and B are kept.
            Color color = Color.FromArgb(argb);
            ForeColor.R = (int)color.R;
            ForeColor.G = (int)color.G;
            ForeColor.B = (int)color.B;
            Coverage = 100;
            BitDepth = 8;
        }

        /// <summary>
        /// Get bit depth
        /// </summary>
        public int BitDepth { get; set; } = 8;

        /// <summary>
        /// Backcolor RGB
        /// </summary>
        public CieRGB BackColor { get; set; } = new CieRGB(0, 0, 0);

        /// <summary>
        ///  Color RGB
        /// </summary>
        public CieRGB ForeColor { get; set; } = new CieRGB(255, 255, 255);

        /// <summary>
        /// Get coverage percentage of the patch over related background
        /// </summary>
        public int Coverage { get; set; } = 100;

        /// <summary>
        /// Depths above 24 are rejected before Math.Pow so the int cast stays in range; e.g.
        /// bitdepth 10 gives limit 1024, so 1023 passes and 1024 fails.
        /// </summary>
        private bool Validate(int r, int g, int b, int bitdepth)
        {
            if (bitdepth > 24) return false;
            int limit = (int)Math.Pow(2, bitdepth);
            bool res = r >= 0 && r < limit && g >= 0 && g < limit && b >= 0 && b < limit;
            return res;
        }

        /// <summary>
        /// Each channel is padded to 3 characters, so 8-bit patches line up, e.g. "{ 255,   0,  12
        /// }".
        /// </summary>
        public override string ToString()
        {
            string s = "{ ";
            s += ForeColor.R.ToString().PadLeft(3) + ", ";
            s += ForeColor.G.ToString().PadLeft(3) + ", ";
            s += ForeColor.B.ToString().PadLeft(3) + " }";
            return s;
        }

        // represent color in 8-bit RGB
        public int ToRGB()
        {
            // Packs the low 8 bits of each channel as 0xRRGGBB, e.g. (255, 128, 0) gives 0xFF8000.
            // Channels above 8 bits are truncated, not scaled.
            int red = (ForeColor.R & 0xFF) << 16;
            int green = (ForeColor.G & 0xFF) << 8;
            int blue = (ForeColor.B & 0xFF);
            int rgb = red + green + blue;
            return rgb;
        }
    }
}
