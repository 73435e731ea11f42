/*
 * Colour temperature in kelvin paired with a chromaticity point and a luminance. Set copies values
 * in, and ToString and FromString convert to and from text.
 */
using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.Framework.Data
{
    //Color temperature with luminance
    public class CieCT
    {
        //Color
        PointF mLocation;

        public CieCT()
        {
            this.CT = 6500;
            this.mLocation = new PointF(0.3127f, 0.329f);
            this.Luminance = 0;
        }

        public int CT
        { get; set; }

        public float Luminance
        { get; set; }

        public PointF Location
        {
            // PointF is a struct, so callers get a copy and cannot move the stored point through
            // it; only Set and FromString change it.
            get { return mLocation; }
        }

        public CieCT(int temperature, float x, float y)
        {
            this.Set(temperature, x, y);
        }

        /// <summary>
        /// Copies the temperature and the point but not Luminance.
        /// </summary>
        public void Set(CieCT data)
        {
            this.CT = data.CT;
            this.mLocation.X = data.Location.X;
            this.mLocation.Y = data.Location.Y;
        }

        public void Set(int temperature, float x, float y)
        {
            this.CT = temperature;
            this.mLocation.X = x;
            this.mLocation.Y = y;

        }


        /// <summary>
        /// For example, CT 6500 at (0.3127, 0.329) gives "6500K, (0.3127,0.3290)".
        /// </summary>
        public override string ToString()
        {
            return string.Empty + this.CT.ToString() + "K, (" +
                this.Location.X.ToString("F4") + ","+this.Location.Y.ToString("F4") +  ")";
        }

        /// <summary>
        /// Expects plain comma-separated "temperature,x,y", such as "5000,0.30,0.32". Fewer than
        /// three parts changes nothing, and parts beyond the third are ignored.
        /// </summary>
        public void FromString(string data)
        {
            if (data == null)
            {
                return;
            }

            try
            {
                string[] ctlist = data.Split(',');
                if (ctlist == null || ctlist.Length < 3)
                {
                    return;
                }

                // Fields are assigned one at a time, so if a later part fails to parse, the
                // earlier ones keep their new values and the exception is swallowed.
                this.CT = int.Parse(ctlist[0]);
                this.mLocation.X = float.Parse(ctlist[1]);
                this.mLocation.Y = float.Parse(ctlist[2]);
            }
            catch
            {
            }


        }
    }
}
