/*
 * Measures how far a sample white lies from a reference white. CalculateDE scales both whites to Y
 * = 1 and converts each to CIELAB, using the reference as the Lab white. It then passes the pair
 * to DE2000 and stores the distance in DeltaE on the single shared instance from GetInstance. The
 * reference always lands at L = 100, a = b = 0, and the sample's L is also 100, so only a and b
 * can differ. DeltaE should be read only after a true return.
 */
using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// CIEDE2000 between two white points. Both are scaled to Y = 1 and compared in Lab against
    /// the first as reference white, so only their chromaticity counts.
    /// </summary>
    class WhitePointDE
    {
        #region Constructors
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get an object.
        /// </summary>
        WhitePointDE() { }
        #endregion

        #region Methods
        public static WhitePointDE GetInstance()
        {
            // The first call creates the instance and later calls return it, so every caller
            // shares one DeltaE.
            if (sInstance == null)
                sInstance = new WhitePointDE();
            return sInstance;
        }

        /// <summary>
        /// False (DeltaE unchanged) when either white has no positive luminance.
        /// </summary>
        public bool CalculateDE(XYZ reference, XYZ sample)
        {
            // Written as !(Y > 0) so that a NaN Y is refused as well as zero or a negative value;
            // a zero Y would otherwise divide by zero below.
            if (!(reference.Y > 0) || !(sample.Y > 0))
                return false;

            // Dividing by Y keeps only chromaticity; for example, (90, 100, 110) becomes (0.9, 1,
            // 1.1).
            double[] refWhite = { reference.X / reference.Y, 1.0, reference.Z / reference.Y };
            double[] lab1 = ToLab(refWhite, new double[] { sample.X / sample.Y, 1.0, sample.Z / sample.Y });
            // The reference converted against itself gives t = 1 on every axis, so always (100, 0,
            // 0).
            double[] lab2 = ToLab(refWhite, refWhite);

            DeltaE = DE2000(lab1, lab2);
            return true;
        }

        static double[] ToLab(double[] white, double[] xyz)
        {
            double d0 = Math.Pow(6.0 / 29.0, 3.0);
            double[] f = new double[3];
            for (int i = 0; i < 3; i++)
            {
                double t = xyz[i] / white[i];
                // Below (6/29)^3 ≈ 0.008856 the linear segment replaces the cube root; at that
                // point both give 6/29 ≈ 0.2069, so the curve is continuous.
                f[i] = (t > d0) ? Math.Pow(t, 1.0 / 3.0) : (t * 7.787037037037035 + 0.13793103448275862);
            }
            // For example, t = (1.06, 1, 1) gives f = (1.0196, 1, 1), so L = 100, a ≈ 9.8 and b =
            // 0.
            return new double[] { f[1] * 116.0 - 16.0, (f[0] - f[1]) * 500, (f[1] - f[2]) * 200 };
        }

        /// <summary>
        /// CIEDE2000 with kL = kC = kH = 1; each colour is {L, a, b}.
        /// </summary>
        internal static double DE2000(double[] in1, double[] in2)
        {
            const double degreesPerRadian = 57.29577950560105;
            const double radiansPerDegree = 0.017453292522222223;

            double Cab_ave = (Math.Sqrt(in1[1] * in1[1] + in1[2] * in1[2]) + Math.Sqrt(in2[1] * in2[1] + in2[2] * in2[2])) * 0.5;
            // The a-axis scale is 1.5 at zero mean chroma and approaches 1 as chroma grows; at a
            // mean chroma of 25 it is 1 + 0.5·(1 − √0.5) ≈ 1.146.
            double ap = 1.0 + (1.0 - Math.Sqrt(Math.Pow(Cab_ave, 7) / (Math.Pow(Cab_ave, 7) + Math.Pow(25.0, 7)))) * 0.5;

            // Index 0 of Cp, cab and hp belongs to in2 and index 1 to in1, the reverse of the
            // argument order.
            double[] Cp = { in2[1] * ap, in1[1] * ap };
            double[] cab = { Math.Sqrt(Cp[0] * Cp[0] + in2[2] * in2[2]), Math.Sqrt(Cp[1] * Cp[1] + in1[2] * in1[2]) };

            double[] hp = new double[2];
            // When a' and b are both 0 the hue stays 0 instead of coming from Atan2(0, 0), and
            // negative angles are moved into 0 to 360.
            if (in2[2] != 0 || Cp[0] != 0)
                hp[0] = Math.Atan2(in2[2], Cp[0]) * degreesPerRadian;
            if (hp[0] < 0)
                hp[0] += 360;
            if (in1[2] != 0 || Cp[1] != 0)
                hp[1] = Math.Atan2(in1[2], Cp[1]) * degreesPerRadian;
            if (hp[1] < 0)
                hp[1] += 360;

            double delta_Lp = in1[0] - in2[0];
            double delta_cp = cab[1] - cab[0];

            double multi = cab[0] * cab[1];
            double deltaHp_abs = 0;
            if (multi != 0.0)
            {
                double hp_diff = hp[1] - hp[0];
                // The hue difference is folded into −180 to 180; for example, 350 − 10 = 340
                // becomes −20.
                if (Math.Abs(hp_diff) <= 180)
                    deltaHp_abs = hp_diff;
                else if (hp_diff > 180)
                    deltaHp_abs = hp_diff - 360;
                else
                    deltaHp_abs = hp_diff + 360;
            }
            double deltaHp = 2 * Math.Sqrt(multi) * Math.Sin(deltaHp_abs * 0.5 * radiansPerDegree);

            double L_ave = (in1[0] + in2[0]) * 0.5;
            double c_ave = (cab[0] + cab[1]) * 0.5;

            double Hp_ave;
            // The mean is taken around the circle; hues 20 and 300 sum to 320, which is below 360,
            // so the mean is (320 + 360) / 2 = 340. If one colour is neutral, its hue is 0 and the
            // sum is just the other hue.
            if (multi != 0 && Math.Abs(hp[0] - hp[1]) <= 180)
                Hp_ave = (hp[0] + hp[1]) * 0.5;
            else if (multi != 0 && (hp[0] + hp[1]) < 360)
                Hp_ave = (hp[0] + hp[1] + 360) * 0.5;
            else if (multi != 0)
                Hp_ave = (hp[0] + hp[1] - 360) * 0.5;
            else
                Hp_ave = hp[0] + hp[1];

            double T = 1.0 - 0.17 * Math.Cos((Hp_ave - 30.0) * radiansPerDegree) + 0.24 * Math.Cos(2.0 * Hp_ave * radiansPerDegree)
                + 0.32 * Math.Cos((3.0 * Hp_ave + 6.0) * radiansPerDegree) - 0.2 * Math.Cos((4.0 * Hp_ave - 63.0) * radiansPerDegree);

            double del_Ltemp = L_ave - 50;
            // At L_ave = 50, Sl is 1; at L_ave = 100, as in every CalculateDE call, Sl = 1 + 37.5
            // / √2520 ≈ 1.747.
            double Sl = 1 + 0.015 * del_Ltemp * del_Ltemp / Math.Sqrt(20 + del_Ltemp * del_Ltemp);
            double Sc = 1 + 0.045 * c_ave;
            double Sh = 1 + 0.015 * c_ave * T;

            // The Gaussian peaks at a mean hue of 275 degrees, so this rotation term adds
            // noticeably only for hues near there.
            double Rt = -Math.Sin(Math.Exp(-(((Hp_ave - 275) / 25) * ((Hp_ave - 275) / 25))) * 30.0 * 2.0 * radiansPerDegree)
                        * 2.0 * Math.Sqrt(Math.Pow(c_ave, 7) / (Math.Pow(c_ave, 7) + Math.Pow(25, 7)));

            double dL = delta_Lp / Sl;
            double dC = delta_cp / Sc;
            double dH = deltaHp / Sh;

            return Math.Sqrt(dL * dL + dC * dC + dH * dH + Rt * dC * dH);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Starts at 0 and changes only on a true return from CalculateDE.
        /// </summary>
        public double DeltaE { get; private set; }
        #endregion

        static WhitePointDE sInstance = null;
    }
}
