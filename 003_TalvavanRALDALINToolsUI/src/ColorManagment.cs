using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Colour temperature on the CIE 1931 xy diagram: CCT of a chromaticity, the black-body
    /// (Planckian) point of a CCT, and the CT table from 2000 K to 20000 K in 50 K steps.
    /// </summary>
    public class ColorManagment
    {
        #region variable
        private const int CT_MIN = 2000;
        private const int CT_MAX = 20000;
        private const int CT_STEP = 50;
        private const int CT_COUNT = (CT_MAX - CT_MIN) / CT_STEP + 1;

        private float[] mCTMap;
        #endregion

        #region constructor and destructor
        private ColorManagment()
        {
            mCTMap = BuildCTMap();
        }
        #endregion

        #region public method
        public static ColorManagment GetInstance()
        {
            if (sInstance == null) {
                sInstance = new ColorManagment();
            }

            return sInstance;
        }

        /// <summary>
        /// Five floats per entry, 361 entries from 2000 K: CCT, x, y, dx/dy of the isotemperature
        /// line through the black-body point (the reciprocal of its xy slope) and that line's x
        /// intercept (x at y = 0).
        /// </summary>
        public float[] CTMap { get { return mCTMap; } }

        /// <summary>
        /// Correlated colour temperature in kelvin, rounded to 1 K. Above 3000 K an exponential fit
        /// around epicenter (0.3366, 0.1735), otherwise a cubic around (0.3320, 0.1858). Points
        /// outside [0,1] or with x or y &lt;= 0.2 give 0.
        /// </summary>
        public int CalculateCT(double x, double y)
        {
            double Tcp = 0;
            if (x < 0 || x > 1 || y < 0 || y > 1)
                return 0;

            if (x > 0.2 && y > 0.2)
            {
                double n = (x - 0.3366) / (y - 0.1735);
                Tcp = -949.86315 + 6253.80338 * Math.Exp(-n / 0.92159) + 28.70599 * Math.Exp(-n / 0.20039) + 0.00004 * Math.Exp(-n / 0.07125);
                if (Tcp < 3000)
                {
                    n = (x - 0.3320) / (y - 0.1858);
                    Tcp = n * n * 3525 - Math.Pow(n, 3) * 449 - n * 6823.3 + 5520.33;
                }
            }
            return (int)(Tcp + 0.5);
        }

        /// <summary>
        /// Rounds to the nearest multiple of step, e.g. 6524 by 50 gives 6500 and 6525 gives 6550.
        /// </summary>
        public int RoundCT(int ct, int step)
        {
            return ((int)(ct / (double)step + 0.5)) * step;
        }

        /// <summary>
        /// Black-body chromaticity of ct (rounded to the 50 K table step); false outside 2000..20000 K.
        /// </summary>
        public bool LookupCT(int ct, ref double x, ref double y)
        {
            int index = (RoundCT(ct, CT_STEP) - CT_MIN) / CT_STEP;
            if (index < 0 || index >= CT_COUNT)
                return false;

            x = mCTMap[index * 5 + 1];
            y = mCTMap[index * 5 + 2];
            return true;
        }

        /// <summary>
        /// Display colour of a chromaticity, brightest channel at full.
        /// </summary>
        public Color ToColor(float x, float y)
        {
            XYZ xyz = new XYZ(x, y, 1.0 - x - y);
            RGB rgb = new RGB();
            xyz.ToRGB(ref rgb);

            return Color.FromArgb(ToByte(rgb.R), ToByte(rgb.G), ToByte(rgb.B));
        }
        #endregion

        #region private method
        private static int ToByte(double v)
        {
            return Math.Max(0, Math.Min(255, (int)(v * 255 + 0.5)));
        }

        /// <summary>
        /// Planckian locus by the cubic spline of Kim et al. (2002), valid from 1667 K to 25000 K.
        /// </summary>
        private static void Planck(double T, ref double x, ref double y)
        {
            double t = 1000.0 / T;
            if (T <= 4000)
                x = ((-0.2661239 * t - 0.2343589) * t + 0.8776956) * t + 0.179910;
            else
                x = ((-3.0258469 * t + 2.1070379) * t + 0.2226347) * t + 0.240390;

            if (T <= 2222)
                y = ((-1.1063814 * x - 1.34811020) * x + 2.18555832) * x - 0.20219683;
            else if (T <= 4000)
                y = ((-0.9549476 * x - 1.37418593) * x + 2.09137015) * x - 0.16748867;
            else
                y = ((3.0817580 * x - 5.87338670) * x + 3.75112997) * x - 0.37001483;
        }

        /// <summary>
        /// Isotemperature lines are normal to the locus in the CIE 1960 uv diagram; each entry holds
        /// the black-body point and that normal carried back into xy.
        /// </summary>
        private static float[] BuildCTMap()
        {
            float[] map = new float[CT_COUNT * 5];
            double x = 0, y = 0, x0 = 0, y0 = 0, x1 = 0, y1 = 0;

            for (int i = 0; i < CT_COUNT; i++)
            {
                int ct = CT_MIN + i * CT_STEP;
                Planck(ct, ref x, ref y);
                Planck(ct - 1, ref x0, ref y0);
                Planck(ct + 1, ref x1, ref y1);

                double u = 0, v = 0, u0 = 0, v0 = 0, u1 = 0, v1 = 0;
                XY2UV60(x, y, ref u, ref v);
                XY2UV60(x0, y0, ref u0, ref v0);
                XY2UV60(x1, y1, ref u1, ref v1);

                // Unit normal to the locus tangent, a short step along it back into xy.
                double du = u1 - u0, dv = v1 - v0;
                double len = Math.Sqrt(du * du + dv * dv);
                double un = u - dv / len * 0.01, vn = v + du / len * 0.01;
                double d = 2 * un - 8 * vn + 4;
                double xn = 3 * un / d, yn = 2 * vn / d;

                double dxdy = (xn - x) / (yn - y);
                map[i * 5] = ct;
                map[i * 5 + 1] = (float)x;
                map[i * 5 + 2] = (float)y;
                map[i * 5 + 3] = (float)dxdy;
                map[i * 5 + 4] = (float)(x - y * dxdy);
            }
            return map;
        }

        private static void XY2UV60(double x, double y, ref double u, ref double v)
        {
            double d = -2 * x + 12 * y + 3;
            u = 4 * x / d;
            v = 6 * y / d;
        }
        #endregion

        #region static field
        static ColorManagment sInstance = null;
        #endregion
    }
}
