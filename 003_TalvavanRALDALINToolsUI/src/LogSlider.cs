/*
 * Shows a slider whose position is an exponent: the track value divided by mFactor becomes Value,
 * and the label shows 10^Value. For example, track 25 with mFactor 10 gives Value 2.5 and the
 * label 316.2.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class LogSlider : LabelSlider
    {
        public LogSlider()
        {
            MapValue();
        }

        public float DisplayValue
        {
            set
            {
                float v = value;
                string fmt = "F1";
                // Negative exponents give values below 1, which need four decimals. Values below
                // 0.0001 need five.
                if (Value < 0)
                {
                    fmt = v < 0.0001 ? "F5" : "F4";
                }
                lbValue.Text = v.ToString(fmt);
            }
        }

        protected override void MapValue()
        {
            float t =  track.Value;
            float v = t / mFactor;
            Value = v;
            float d = (float)Math.Pow(10, Value);
            DisplayValue = d;
        }
    }

}
