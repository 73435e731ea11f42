using System;

namespace Talvavan.RALDALIN.Tools.CIE
{
    /// <summary>
    /// Conversions between CIE 1931 XYZ, xy and CIE 1976 u'v', reached through the shared instance
    /// from Get().
    /// </summary>
    public class CieConvertor
    {
        #region constructor and destructor
        private CieConvertor() { }
        #endregion

        #region public method
        public static CieConvertor Get()
        {
            if (sInstance == null) {
                sInstance = new CieConvertor();
            }

            return sInstance;
        }

        /// <summary>
        /// L is the luminance Y; x and y are the chromaticity. Black (sum 0) gives x = y = 0.
        /// </summary>
        public void XYZ2Lxy(double X, double Y, double Z, ref float L, ref float x, ref float y)
        {
            double sum = Math.Max(X + Y + Z, double.Epsilon);
            L = (float)Y;
            x = (float)(X / sum);
            y = (float)(Y / sum);
        }

        /// <summary>
        /// u' = 4x/(-2x+12y+3), v' = 9y/(-2x+12y+3); D65 (0.3127, 0.3290) gives about (0.1978, 0.4683).
        /// </summary>
        public void XY2UV(float x, float y, ref float u, ref float v)
        {
            double denom = Math.Max(y * 12.0 - x * 2.0 + 3.0, double.Epsilon);
            u = (float)(x * 4.0 / denom);
            v = (float)(y * 9.0 / denom);
        }
        #endregion

        #region static field
        static CieConvertor sInstance = null;
        #endregion
    }
}
