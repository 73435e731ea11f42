/*
 * Color-space helpers shared through one lazily created instance from Get(). Normalize decodes
 * 8-bit sRGB channels into linear values in 0..1, which RGB2XYZ maps to CIE XYZ by a 3x3 matrix
 * and XYZ2RGB maps back. sRGB2Rec709 re-encodes one 8-bit channel from the sRGB curve to the Rec.
 * 709 curve. sRGB2HSV and HSV2sRGB convert between 8-bit RGB and integer HSV, with hue in degrees
 * and saturation and value in percent; Darken chains them to lower a color's value.
 */
using System;
using System.Linq;

namespace Talvavan.RALDALIN.Tools.CIE
{
    public class Converter
    {
        #region variable
        /// <summary>
        /// Upper bound of an 8-bit channel, used for scaling and clipping in sRGB2Rec709 and
        /// HSV2sRGB.
        /// </summary>
        private const int IMAGE_MAX_VALUE = 255;
        #endregion

        #region constructor and destructor
        private Converter() { }
        #endregion

        #region public method
        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards; the private
        /// constructor means only this method creates instances.
        /// </summary>
        public static Converter Get()
        {
            if (sInstance == null) {
                sInstance = new Converter();
            }

            return sInstance;
        }

        /// <summary>
        /// Inputs are expected in 0..255; each is scaled to 0..1 and decoded by LinearSRGB, giving
        /// linear-light values of the kind RGB2XYZ takes.
        /// </summary>
        public void Normalize(int R, int G, int B, ref double r, ref double g, ref double b)
        {
            double tR = R/255.0;
            double tG = G/255.0;
            double tB = B/255.0;

            r = LinearSRGB(tR);
            g = LinearSRGB(tG);
            b = LinearSRGB(tB);
        }

        public void RGB2XYZ(double r, double g, double b, ref double x, ref double y, ref double z)
        {
            // Row-major matrix: row i gives output component i as a weighted sum of r, g and b;
            // the middle row yields Y, the luminance.
            double[] M = {
                0.412456, 0.357576, 0.180437,
                0.212673, 0.715152, 0.072175,
                0.019334, 0.119192, 0.950304
            };

            double[] val = new double[3];
            for (int i = 0; i < 3; i++)
            {
                int index = i * 3;
                val[i] = M[index] * r + M[index+1] * g + M[index + 2] * b;
            }
            
            x = val[0];
            y = val[1];
            z = val[2];
        }

        public void XYZ2RGB(double x, double y, double z, ref double r, ref double g, ref double b)
        {
            // Row-major matrix undoing RGB2XYZ up to the rounding of its coefficients; results are
            // not clamped and can fall outside 0..1.
            double[] M = {
                3.2404542, -1.5371385, -0.4985314,
                -0.9692660, 1.8760108, 0.0415560,
                0.0556434, -0.2040259, 1.0572252
            };

            double[] val = new double[3];
            for (int i = 0; i < 3; i++)
            {
                int index = i * 3;
                val[i] = M[index] * x + M[index + 1] * y + M[index + 2] * z;
            }

            r = val[0];
            g = val[1];
            b = val[2];
        }

        public Int32 sRGB2Rec709(Int32 c)
        {
            double t = c/(double)IMAGE_MAX_VALUE;
            double t2 = LinearSRGB(t);
            double t3 = Rec709_L2V(t2);

            // The cast truncates rather than rounds. Example: c=10 gives t≈0.03922, below the sRGB
            // threshold, so linear ≈0.003035; that is below 0.018, so Rec. 709 gives
            // 4.5×0.003035≈0.01366, times 255 ≈3.48, returned as 3.
            Int32 ret = (Int32)(t3 * IMAGE_MAX_VALUE);
            ret = Clip(ret, 0, IMAGE_MAX_VALUE);

            return ret;
        }

        public void sRGB2HSV(int r, int g, int b, ref int h, ref int s, ref int v)
        {
            float tR = r/255.0f;
            float tG = g/255.0f;
            float tB = b/255.0f;
            // Max and min of the normalized channels: max is V, and max - min is the chroma used
            // for both S and H.
            float max = Math.Max(tR, tG);
            max = Math.Max(max, tB);

            float min = Math.Min(tR, tG);
            min = Math.Min(min, tB);

            float range = max - min;
            float t_h = 0;
            float t_s = 0;
            float t_v = 0;

            t_v = max;
            if (max == 0)
                t_s = 0;
            else
                t_s = range / max;

            // Gray has no hue; 360 is used here and becomes 0 after the fold below.
            if (max == min)
            {
                t_h = 360;
            }
            else {
                // Exact float comparison works because max was assigned from one of the channels;
                // when two channels tie for max, the earlier branch wins.
                if (max == tR)
                {
                    t_h = 60.0f * ((tG - tB) / range);
                    if(t_h < 0) {
                        t_h += 360;
                    }
                }
                else if (max == tG)
                {
                    t_h = 60.0f * ((tB - tR) / range + 2);
                }
                else
                {
                    t_h = 60.0f * ((tR - tG) / range + 4);
                }
            }

            // Hue is rounded to whole degrees and then folded into -179..180, e.g. pure blue at
            // 240 becomes -120; S and V are rounded to percent 0..100.
            h = (int)(t_h + 0.499);
            if (h > 180)
            {
                h = h - 360;
            }
            s = (int)(t_s * 100 + 0.5);
            v = (int)(t_v * 100 + 0.5);
        }

        public void HSV2sRGB(int h, int s, int v, ref int r, ref int g, ref int b)
        {
            float t_h = h;
            float t_s = 0f;
            float t_v = 0f;
            float R, G, B;
            float fr, fp, fq;

            // Negative hues such as those from sRGB2HSV are moved back into the positive range
            // before the sector is chosen.
            if (t_h < 0)
                t_h += 360;

            t_s = s / 100.0f;
            t_v = v / 100.0f;

            if (v == 0)
            {
                B = G = R = 0.0f;
            }

            if (s == 0)
            {
                B = G = R = t_v;
            }
            else
            {
                t_h = t_h / 60.0f;

                // Sector of the hue circle, 60 degrees each, with ff the position inside it; hues
                // 300..359 fall to the default case.
                int index = (int)Math.Floor(t_h);
                float ff = t_h - index;
                fp = t_v * (1 - t_s);
                fq = t_v * (1 - t_s * ff);
                fr = t_v * (1 - t_s * (1 - ff));

                // Example: h=-120, s=100, v=100 becomes 240, so index 4 with ff=0, giving R=fr=0,
                // G=fp=0 and B=1, which is (0, 0, 255).
                switch (index)
                {
                    case 0:
                        R = t_v;
                        G = fr;
                        B = fp;
                        break;
                    case 1:
                        R = fq;
                        G = t_v;
                        B = fp;
                        break;
                    case 2:
                        R = fp;
                        G = t_v;
                        B = fr;
                        break;
                    case 3:
                        R = fp;
                        G = fq;
                        B = t_v;
                        break;
                    case 4:
                        R = fr;
                        G = fp;
                        B = t_v;
                        break;
                    default:
                        R = t_v;
                        G = fp;
                        B = fq;
                        break;
                }
            }

            // Rounded to the nearest integer and clipped, so out-of-range h, s or v still yield
            // channels in 0..255.
            r = (int)(R * 255.0f + 0.5);
            g = (int)(G * 255.0f + 0.5);
            b = (int)(B * 255.0f + 0.5);

            r = Clip(r, 0, IMAGE_MAX_VALUE);
            g = Clip(g, 0, IMAGE_MAX_VALUE);
            b = Clip(b, 0, IMAGE_MAX_VALUE);
        }

        public System.Drawing.Color Darken(System.Drawing.Color c, int value) {
            int h = 0, s = 0, v = 0;
            sRGB2HSV(c.R, c.G, c.B, ref h, ref s, ref v);

            // V is in percent, so value is subtracted in percentage points; the floor of 10 also
            // raises colors whose V was already below 10.
            v -= value;
            v = v < 10 ? 10 : v;

            int r = 0, g = 0, b = 0;
            HSV2sRGB(h, s, v, ref r, ref g, ref b);

            // FromArgb with three arguments gives an opaque color, so the input alpha is not kept.
            System.Drawing.Color ret = System.Drawing.Color.FromArgb(r, g, b);
            return ret;
        }
        #endregion

        #region private method

        /// <summary>
        /// Decodes one sRGB-encoded value in 0..1 to linear light: a linear segment up to 0.03928,
        /// otherwise a 2.4 power curve with a 0.055 offset.
        /// </summary>
        private double LinearSRGB(double c)
        {
            double a = 0.055;
            double value = 0.0;
            double c0 = 0.03928;

            if (c <= c0)
            {
                value = c /12.92;
            }
            else
            {
                value = Math.Pow((c + a)/(1 + a), 2.4);
            }
            return value;
        }

        /// <summary>
        /// Encodes linear light with the Rec. 709 curve: slope 4.5 below 0.018, otherwise
        /// 1.099·l^0.45 − 0.099.
        /// </summary>
        private double Rec709_L2V(double l)
        {
            double v = 0.0;
            double l0 = 0.018;

            if (l < l0)
            {
                v = 4.5 * l;
            }
            else
            {
                v = Math.Pow(l, 0.45) * 1.099 - 0.099;
            }
            return v;
        }

        /// <summary>
        /// Raises v to 1/g; InverseGamma raises it to g, so the two undo each other for the same g.
        /// </summary>
        private double Gamma(double v, double g)
        {
            double value = Math.Pow(v, 1.0 / g);
            return value;
        }

        private double InverseGamma(double v, double g)
        {
            double value = Math.Pow(v, g);
            return value;
        }

        /// <summary>
        /// Clamps v into [min, max]; if min exceeds max, min is returned because it is applied
        /// last.
        /// </summary>
        private Int32 Clip(Int32 v, Int32 min, Int32 max)
        {
            Int32 ret = Math.Min(v, max);
            ret = Math.Max(ret , min);
            return ret;
        }

        #endregion

        #region static field
        /// <summary>
        /// Set by Get and null until its first call.
        /// </summary>
        public static Converter sInstance = null;
        #endregion
    }
}
