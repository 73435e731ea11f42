// STAND-IN: part of the simulated display (see SimulatedDisplay.cs and README "Stand-ins"); it is
// not the product's code. Works out what a pixel of the simulated display shows.
using System;
using QDCMTYPES;

namespace DisplayStandIn
{
    /// <summary>
    /// A pixel starts as the shown colour pattern when solid colour is on (the foreground colour in
    /// a centred window covering its coverage ratio of the screen, the background around it), else
    /// as a test image (eight colour bars over the top half, a grey ramp over the bottom half). It
    /// then passes the uploaded PCC matrix and GC LUT while those blocks are enabled. Values are
    /// 10-bit codes.
    /// </summary>
    internal static class FrameRenderer
    {
        private static readonly int[,] Bars =
        {
            { 1023, 1023, 1023 }, { 1023, 1023, 0 }, { 0, 1023, 1023 }, { 0, 1023, 0 },
            { 1023, 0, 1023 }, { 1023, 0, 0 }, { 0, 0, 1023 }, { 0, 0, 0 },
        };

        public static void Render(SimulatedPanel p, int x, int y, int[] rgb)
        {
            int w = (int)p.Resolution.width;
            int h = (int)p.Resolution.height;

            if (p.IsEnabled("SOLID_COLOR") && p.Pattern != null)
            {
                double side = Math.Sqrt(Math.Max(0.0, Math.Min(1.0, p.Pattern.coverageRatio)));
                int ww = (int)(w * side), wh = (int)(h * side);
                bool inside = Math.Abs(2 * x + 1 - w) < ww && Math.Abs(2 * y + 1 - h) < wh;
                ColorRGB c = inside ? p.Pattern.foreColor : p.Pattern.backColor;
                int shift = (c != null && c.bitDepth == 8) ? 2 : 0;
                rgb[0] = c == null ? 0 : Math.Min(1023, c.R << shift);
                rgb[1] = c == null ? 0 : Math.Min(1023, c.G << shift);
                rgb[2] = c == null ? 0 : Math.Min(1023, c.B << shift);
            }
            else if (y < h / 2)
            {
                int bar = Math.Min(7, x * 8 / w);
                rgb[0] = Bars[bar, 0];
                rgb[1] = Bars[bar, 1];
                rgb[2] = Bars[bar, 2];
            }
            else
            {
                int grey = w > 1 ? x * 1023 / (w - 1) : 0;
                rgb[0] = rgb[1] = rgb[2] = grey;
            }

            if (p.IsEnabled("PCC") && p.Pccm != null)
            {
                double r = rgb[0] / 1023.0, g = rgb[1] / 1023.0, b = rgb[2] / 1023.0;
                rgb[0] = Apply(p.Pccm.r, r, g, b);
                rgb[1] = Apply(p.Pccm.g, r, g, b);
                rgb[2] = Apply(p.Pccm.b, r, g, b);
            }

            if (p.IsEnabled("GC") && p.GcR != null)
            {
                rgb[0] = p.GcR[rgb[0]];
                rgb[1] = p.GcG[rgb[1]];
                rgb[2] = p.GcB[rgb[2]];
            }
        }

        /// <summary>One output channel of the PCC polynomial, clipped to 0..1023.</summary>
        private static int Apply(PCCV v, double r, double g, double b)
        {
            double o = v.r * r + v.g * g + v.b * b
                + v.rg * r * g + v.gb * g * b + v.rb * r * b
                + v.rr * r * r + v.gg * g * g + v.bb * b * b
                + v.rgb * r * g * b + v.c;
            return (int)Math.Round(Math.Max(0.0, Math.Min(1.0, o)) * 1023.0);
        }
    }
}
