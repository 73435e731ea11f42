/*
 * Lazily creates one shared instance that fills a 41-entry white-point lookup table across a
 * colour-temperature range, 4000 to 9000 by default, and can write that table to a text file.
 * SetMaxRGB passes the XYZ values of the red, green and blue primaries to the shared
 * WhitePointCalibration singleton. UpdateLUT then sets a luminance-loss slider on that same
 * singleton and, at each temperature step, asks it for a chromaticity offset and RGB values,
 * storing them in the table entries. UpdateLUT therefore works from whatever primaries were last
 * set on the calibration object.
 */
using System;
using System.Drawing;
using System.IO;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class WPAlgo
    {
        const Int32 LUT_LENGTH = 41;

        static WPAlgo sInstance = null;


        WhitePointLutItem[] mLut = new WhitePointLutItem[LUT_LENGTH];

        // Start
        Int32 mMinCT = 4000;

        // End
        Int32 mMaxCT = 9000;
        #region Constructors

        WPAlgo()
        {
            this.Initialize();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The instance is created on the first call, and every later call returns that same
        /// object. As a result, MinCT, MaxCT and the table are shared by all callers.
        /// </summary>
        static public WPAlgo Get()
        {
            if (WPAlgo.sInstance == null)
            {
                sInstance = new WPAlgo();
            }
            return WPAlgo.sInstance;
        }

        #endregion

        #region Public properties


        /// <summary>
        /// The value is not validated. UpdateLUT steps from MinCT to MaxCT in integer increments of
        /// (MaxCT - MinCT) / 40.
        /// </summary>
        public Int32 MinCT
        {
            get
            {
                return this.mMinCT;
            }

            set
            {
                this.mMinCT = value;
            }
        }

        public Int32 MaxCT
        {
            get
            {
                return this.mMaxCT;
            }

            set
            {
                this.mMaxCT = value;
            }
        }

        /// <summary>
        /// This returns the internal array itself, so callers see, and can change, the entries that
        /// UpdateLUT fills in.
        /// </summary>
        public WhitePointLutItem[] LUT
        {
            get
            {
                return this.mLut;
            }
        }
        #endregion


        #region Private members
        /// <summary>
        /// Every slot gets an object so that UpdateLUT can write into the fields of each entry
        /// without hitting a null.
        /// </summary>
        private void Initialize()
        {
            for (Int32 i = 0; i < this.mLut.Length; i++)
            {
                this.mLut[i] = new WhitePointLutItem();
            }
        }

        /// <summary>
        /// Only the shape is checked: the array must be non-null and hold exactly three components.
        /// </summary>
        private bool ValidateXYZ(double[] XYZ)
        {
            if ((XYZ == null) || (XYZ.Length != 3))
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Writes one line per entry: the index, then R, G and B with six decimals, separated by a
        /// comma and a tab and ending in a comma. Any exception is swallowed, so a failed write
        /// gives no signal to the caller.
        /// </summary>
        public void SaveLut(String fname)
        {
            try
            {
                FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                Int32 size = this.mLut.Length;

                String wrt = string.Empty;

                for (int i = 0; i < this.mLut.Length; i++)
                {
                    wrt = this.mLut[i].Index.ToString() + ",\t";
                    wrt += this.mLut[i].R.ToString("F6") + ",\t";
                    wrt += this.mLut[i].G.ToString("F6") + ",\t";
                    wrt += this.mLut[i].B.ToString("F6") + ",";
                    sw.WriteLine(wrt);
                }
                sw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// If any of the three arrays fails validation, the method returns without touching the
        /// calibration object.
        /// </summary>
        public void SetMaxRGB(double[] XYZ_R, double[] XYZ_G, double[] XYZ_B)
        {

            if ((ValidateXYZ(XYZ_R) == false) ||
                (ValidateXYZ(XYZ_G) == false) ||
                (ValidateXYZ(XYZ_B) == false))
                return;

            WhitePointCalibration wpc = WhitePointCalibration.GetInstance();
            wpc.SetUseCase((int)WP_USE_CASE.WP);
            wpc.SetWhitePoint(new XYZ(XYZ_R[0], XYZ_R[1], XYZ_R[2]),
                              new XYZ(XYZ_G[0], XYZ_G[1], XYZ_G[2]),
                              new XYZ(XYZ_B[0], XYZ_B[1], XYZ_B[2]));
        }

        public void UpdateLUT(float nativeX, float nativeY, float targetX, float targetY)
        {
            UpdateLUT(new PointF(nativeX, nativeY), new PointF(targetX, targetY));
        }

        public void UpdateLUT(PointF native, PointF target)
        {
            Int32 startCT = mMinCT;
            Int32 endCT = mMaxCT;
            // The loss is fixed at 50, so the context receives 100 - 50 = 50, and the slider
            // becomes 1 - 0.5 = 0.5.
            Int32 luminLoss = 50;

            WhitePointCalibration wpc = WhitePointCalibration.GetInstance();
            Int32 sliderPercentage = luminLoss;
            WPContext.GetInstance().LuminLossPercentage = 100 - sliderPercentage;
            float slider = 1.0f - sliderPercentage / 100.0f;
            wpc.LLSlider = slider;
            wpc.UpdateMLL(target, native);
            double currentLL = wpc.CurrentLL;

            double deltaE = 0;
            WhitePointDE de = WhitePointDE.GetInstance();
            if (de.CalculateDE(wpc.TargetWP_BB, wpc.TargetWP))
            {
                deltaE = de.DeltaE;
            }

            Int32 count = mLut.Length;
            // With the defaults, (9000 - 4000) / 40 = 125, so the entries run 4000, 4125, and so
            // on up to 9000. The integer division truncates, so a range that does not divide
            // evenly ends below MaxCT.
            Int32 dct = (endCT - startCT) / (count - 1);
            Int32 ct = startCT;
            RGB rgb = new RGB();

            // This gives -(41 - 1) / 2 = -20, so the indices run from -20 to 20, with 0 at the
            // middle entry (6500 with the defaults).
            Int32 index = -(mLut.Length - 1) / 2;
            for (Int32 i = 0; i < mLut.Length; i++)
            {
                // The chromaticity is written straight into the entry's x and y fields by
                // reference.
                wpc.GetOffsetByCT(ct, ref mLut[i].x, ref mLut[i].y);

                wpc.CalculateRGB(slider, ct, ref rgb);

                mLut[i].Index = index;
                mLut[i].CT = ct;
                mLut[i].R = rgb.R;
                mLut[i].G = rgb.G;
                mLut[i].B = rgb.B;
                ct += dct;
                index++;
            }

            double x = 0.0;
            double y = 0.0;

            // A second, coarser pass uses 21 samples with the defaults, giving 5000 / 20 = 250 per
            // step. The first two point slots hold the black-body point and the minimum-loss
            // point, and the curve points follow from slot 2.
            count = 21;
            dct = (endCT - startCT) / (count - 1);

            Color[] zLutColors = new Color[count];
            ColorManagment cm = ColorManagment.GetInstance();
            PointF[] zLutPoints = new PointF[(count + 2)];

            zLutPoints[0] = new PointF((float)wpc.BlackBody_x, (float)wpc.BlackBody_y);
            zLutPoints[1] = new PointF((float)wpc.MinmumLL_x, (float)wpc.MinmumLL_y);

            ct = startCT;
            for (Int32 i = 0; i < count; i++)
            {
                wpc.GetOffsetByCT(ct, ref x, ref y);

                zLutPoints[(i + 2)] = new PointF((float)x, (float)y);
                zLutColors[i] = cm.ToColor(((float)x), (float)y);
                ct += dct;
            }
        }
    }

    /// <summary>
    /// The fields are public so that x and y can be passed by ref. R, G and B start at 1.0, so
    /// entries that UpdateLUT has never filled are saved as 1.000000.
    /// </summary>
    public class WhitePointLutItem
    {
        public Int32 CT = 0;
        public Int32 Index = 0;
        public Double R = 1.0f;
        public Double G = 1.0f;
        public Double B = 1.0f;
        public Double x = 0.0f;
        public Double y = 0.0f;
    }
}
