/*
 * Converts between 8-bit sRGB, linear RGB, CIE XYZ, HSV and Rec. 709 encoded values, using one
 * shared instance returned by Get. RGB2XYZ expects linear values in 0..1, so Normalize runs first.
 * HSV2sRGB accepts the -180..180 hues that sRGB2HSV produces, so the two round-trip. HSV2sRGB
 * rounds its 8-bit results and sRGB2Rec709 truncates them; both then pass through Clip.
 */
using System;
using System.Linq;

namespace Talvavan.RALDALIN.Tools.ColorPicker
{
    class Converter
    {
        private Converter(){ }
        public static Converter sInstance;
        /// <summary>
        /// Largest 8-bit channel value: inputs are divided by it to reach 0..1, and outputs are
        /// clipped to it.
        /// </summary>
        const int IMAGE_MAX_VALUE= 255; 
        /// <summary>
        /// Creates the instance on the first call; later calls return the same one.
        /// </summary>
        public static Converter Get()
        {
            if (sInstance == null)
            {
                sInstance = new Converter();
            }
            return sInstance;
        }
        /// <summary>
        /// Scales each channel to 0..1 and then removes the sRGB transfer curve; for example, 128
        /// becomes 0.502 and then about 0.216 linear.
        /// </summary>
        public void Normalize(int R, int G, int B, 
            ref double r, ref double g, ref double b)
        {
            double R_ = (double)R / IMAGE_MAX_VALUE;
            double G_ = (double)G / IMAGE_MAX_VALUE;
            double B_ = (double)B / IMAGE_MAX_VALUE;

            r = LinearSRGB(R_);
            g = LinearSRGB(G_);
            b = LinearSRGB(B_);
        }
        //https://en.wikipedia.org/wiki/SRGB
        double LinearSRGB(double c)
        {
            // Values at or below T use the straight segment divided by 12.92, so 10/255 = 0.0392
            // gives about 0.0030. Larger values use the 2.4 power curve with offset a.
            double a = 0.055;
            double cLinear = 0;
            double T = 0.03928;
            if (c <= T)
            {
                cLinear = c / 12.92;
            }
            else
            {
                cLinear = Math.Pow((c + a) / (1 + a), 2.4);
            }
            return cLinear;
        }
        /// <summary>
        /// Multiplies linear RGB by a row-major 3x3 matrix, where output i uses the row starting at
        /// offset i*3. The middle row sums to 1.0, so linear white (1,1,1) gives Y = 1, which
        /// callers scale by 100.
        /// </summary>
        public void RGB2XYZ(double r, double g, double b,
            ref double x, ref double y, ref double z)
        {
            double[] cMatrix = new double[9]{
                0.412456, 0.357576, 0.180437,
                0.212673, 0.715152, 0.072175,
                0.019334 ,0.119192 ,0.950304 
            };

            double[] cVector = new double[3];
            for (int i = 0; i < 3; i++)
            {
                int offset = (i * 3);
                cVector[i] = cMatrix[offset] * r +
                    cMatrix[offset + 1] * g +
                    cMatrix[offset + 2] * b;
            }
            x = cVector[0];
            y = cVector[1];
            z = cVector[2];
        }
        /// <summary>
        /// Uses the same row-major layout in the XYZ-to-RGB direction. The results are linear RGB
        /// and are neither re-encoded nor clipped here.
        /// </summary>
        public void XYZ2RGB(double x, double y, double z,
            ref double r, ref double g, ref double b)
        {
            double[] cMatrix = new double[9]{
                 3.2404542, -1.5371385, -0.4985314,
                -0.969266, 1.8760108,  0.0415560,
                 0.0556434 ,-0.2040259, 1.0572252
            };

            double[] cVector = new double[3];
            for (int i = 0; i < 3; i++)
            {
                int offset = (i * 3);
                cVector[i] = cMatrix[offset] * x +
                    cMatrix[offset + 1] * y +
                    cMatrix[offset + 2] * z;
            }

            r = cVector[0];
            g = cVector[1];
            b = cVector[2];
        }
        //http://www.cie.co.at/publ/abst/15-2.html
        //http://en.wikipedia.org/wiki/Rec._709.
        public int sRGB2Rec709(int c)
        {
            // Decodes the 8-bit value to linear light, re-encodes it with Rec709_L2V, then
            // truncates and clips to 0..255. For example, 255 gives linear 1, then 1.099 - 0.099 =
            // 1.0, then 255.
            double cs= (double)c / 255; 
            double cLinear = LinearSRGB(cs);
            int productInt = (int)(Rec709_L2V(cLinear) * 255);
            productInt = Clip(productInt, 0, IMAGE_MAX_VALUE); 
            return productInt;
        }
        //http://en.wikipedia.org/wiki/HSL_and_HSV#cite_note-hsv2rgb-10
        public void sRGB2HSV(int r, int g, int b, 
            ref int h, ref int s, ref int v)
        {
            // Value is CMax, saturation is delta / CMax, and the hue formula depends on which
            // channel is largest. For (0,0,255), CMax is B, so H = 60 * (0 + 4) = 240, which is
            // later shifted to -120; s and v are 100.
            float R = (float)r / 255.0F;
            float G = (float)g / 255.0F;
            float B = (float)b / 255.0F;
            float CMax = Math.Max(R, G);
            CMax = Math.Max(CMax, B);
            float CMin = Math.Min(R, G);
            CMin = Math.Min(CMin, B);
            float delta = CMax - CMin;
            float H = 0.0F;
            float S = 0.0F;
            float V = 0.0F;

            V = (float)CMax;
            // Black has CMax 0, so saturation is set to 0 rather than dividing by zero.
            if (CMax == 0.0F)
            {
                S = 0.0F;
            }
            else
            {
                S = delta / CMax;
            }
            // Grays have delta 0, so this branch keeps the hue formulas below from dividing by
            // zero.
            if (CMax == CMin)
            {
                H = 360.0F;
            }
            else if (CMax == R)
            {
                H = 60.0F * ((G - B) / delta);
                if (H < 0.0F)
                {
                    H = H + 360.0F;
                }
            }
            else if (CMax == G)
            {
                H = 60.0F * ((B - R) / delta + 2.0F);
            }
            else
            {
                H = 60.0F * ((R - G) / delta + 4.0F);
            }
            // Rounds hue to the nearest degree and moves values above 180 into -180..180 by
            // subtracting 360; s and v become rounded percentages.
            h = (int)((H + 0.499));
            if (h > 180)
            {
                h = h - 360;
            }
            s = (int)(S * 100.0F + 0.5);
            v = (int)(V * 100.0F + 0.5);
        }
        //http://en.wikipedia.org/wiki/HSL_and_HSV#cite_note-hsv2rgb-10
        public void HSV2sRGB(int h, int s, int v, 
            ref int r, ref int g, ref int b)
        {
            // Negative hues are first moved back into 0..360. For (-120,100,100), hue is 240,
            // sector i is 4 and f is 0, so p and t are 0; R = G = 0 and B = 1, giving (0,0,255).
            float hue = (float)h;
            float S = 0.0F;
            float V = 0.0F;
            float R = 0.0F;
            float G = 0.0F;
            float B = 0.0F;

            if (hue < 0.0F)
            {
                hue = hue + 360.0F;
            }
            S = s / 100.0F;
            V = v / 100.0F;
            if (v == 0)
            {
                B = R = G = 0.0F;
            }
            // With zero saturation every channel equals V. This also covers v == 0 above, since V
            // is then 0.
            if (s == 0)
            {
                B = R = G = V;
            }
            else
            {
                // hue / 60 picks a sector i and the fraction f within it. p, q and t are the low,
                // falling and rising channel levels, and each case assigns V, p, q or t to R, G
                // and B for its sector.
                hue = hue / 60.0F;
                int i = (int)Math.Floor(hue);
                float f = hue - (float)i;
                float p = V * (1.0F - S);
                float q = V * (1.0F - (S * f));
                float t = V * (1.0F - (S * (1.0F - f)));

                switch (i)
                {
                    case 0:
                        {
                            R = V;
                            G = t;
                            B = p;
                        }
                        break;
                    case 1:
                        {
                            R = q;
                            G = V;
                            B = p;
                        }
                        break;
                    case 2:
                        {
                            R = p;
                            G = V;
                            B = t;
                        }
                        break;
                    case 3:
                        {
                            R = p;
                            G = q;
                            B = V;
                        }
                        break;
                    case 4:
                        {
                            R = t;
                            G = p;
                            B = V;
                        }
                        break;
                    // Sector 5 lands here.
                    default:
                        {
                            R = V;
                            G = p;
                            B = q;
                        }
                        break;
                }
            }
            // Scales to 0..255 with round-half-up and then clips; for example, 0.5 gives 127.5 +
            // 0.5 = 128.
            r = (int)(R * (float)255 + 0.5);
            g = (int)(G * (float)255 + 0.5);
            b = (int)(B * (float)255 + 0.5);
            r = Clip(r, 0, IMAGE_MAX_VALUE);
            g = Clip(g, 0, IMAGE_MAX_VALUE); 
            b = Clip(b, 0, IMAGE_MAX_VALUE);
            return ;
        }
        /// <summary>
        /// Below 0.018 the value is 4.5 times l, so 0.01 gives 0.045; above that it uses the 0.45
        /// power curve scaled by 1.099 minus 0.099.
        /// </summary>
        double Rec709_L2V(double l)
        {
            double a = 0.018;
            double v = 0;
            if (l < a)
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
        /// Raises v to 1/g; InverseGamma raises it to g, so for positive v the two undo each other.
        /// </summary>
        double Gamma(double v, double g)
        {
            return Math.Pow(v, (1 / (g)));
        }
        double InverseGamma(double v, double g)
        {
            return Math.Pow(v, g);
        }
        /// <summary>
        /// Limits v to min..max; for example, 260 gives 255 and -3 gives 0.
        /// </summary>
        int Clip(int v, int min, int max)
        {
            return Math.Max(Math.Min(v, max), min);
        }
    }
}
