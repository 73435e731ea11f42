/*
 * Holds a colour as three doubles X, Y and Z. It converts them to normalised coordinates, to an
 * L-plus-xy form and to RGB through a fixed 3x3 matrix, and round-trips them through a
 * comma-separated string.
 */
using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    class XYZ
    {
        public double X = 0.0;
        public double Y = 0.0;
        public double Z = 0.8;

        public XYZ()
        {
        }

        public XYZ(double X1, double Y1, double Z1)
        {
            Set(X1, Y1, Z1);
        }

        public void Set(XYZ data)
        {
            this.X = data.X;
            this.Y = data.Y;
            this.Z = data.Z;
        }

        public void Set(double X1, double Y1, double Z1)
        {
            this.X = X1;
            this.Y = Y1;
            this.Z = Z1;
        }

        public void Normalize()
        {
            // Divides each component by their sum so the three add up to 1; a zero sum gives NaN
            // or infinity.
            double n = this.X + this.Y + this.Z;
            this.X = this.X / n;
            this.Y = this.Y / n;
            this.Z = this.Z / n;

        }

        /// <summary>
        /// Scales the same way as Normalize but writes the results to the arguments, leaving this
        /// instance unchanged.
        /// </summary>
        public void Normalize(ref double x, ref double y, ref double z)
        {
            double n = this.X + this.Y + this.Z;
            x = this.X / n;
            y = this.Y / n;
            z = this.Z / n;
        }

        /// <summary>
        /// 转为CIE 1931 xyY
        /// </summary>
        public void ToLxy(ref double L, ref double x, ref double y)
        {
            double n = this.X + this.Y + this.Z;
            x = this.X / n;
            y = this.Y / n;
            // x and y come from the sum, as in Normalize, and L is Y unchanged.
            L = this.Y;
        }

        /// <summary>
        /// 转为RGB色彩空间值
        /// </summary>
        public void ToRGB(ref RGB rgb)
        {
            // A row-major 3x3 matrix; each output channel is one row multiplied element by element
            // with (X, Y, Z) and summed.
            double[] data = new double[]{ 2.041369, -0.5649464, -0.3446944,
							-0.969266,  1.8760108,  0.041556,
							 0.0134474, -0.1183897,  1.0154096 };

            double[] newdata = new double[3];
            double max = 0.0;
            int i = 0;

            for (i = 0; i < 3; i++)
            {
                newdata[i] = data[i * 3 + 0] * X + data[i * 3 + 1] * Y + data[i * 3 + 2] * Z;
            }

            // Dividing by the largest channel brings it to 1.0, and negatives are then clipped to
            // 0. For example, (0.5, 0.25, -0.1) becomes (1.0, 0.5, -0.2) and then (1.0, 0.5, 0.0).
            max = newdata[0];
            max = max > newdata[1] ? max : newdata[1];
            max = max > newdata[2] ? max : newdata[2];

            for (i = 0; i < 3; i++)
            {
                newdata[i] = newdata[i] / max;
            }

            rgb.R = (newdata[0] > 0.0 ? newdata[0] : 0.0);
            rgb.G = (newdata[1] > 0.0 ? newdata[1] : 0.0);
            rgb.B = (newdata[2] > 0.0 ? newdata[2] : 0.0);
        }

        public override string ToString()
        {
            string data = string.Empty;
            // Numbers use the current culture's format, which FromString parses with the same
            // culture.
            data += this.X.ToString() + ",";
            data += this.Y.ToString() + ",";
            data += this.Z.ToString();

            return data;
        }

        public void FromString(string data)
        {
            if (data == null) return;

            try
            {
                // Parts after the third are ignored, and fewer than three parts leaves every value
                // unchanged. A parse failure keeps any components already assigned before it.
                string[] parts = data.Split(new char[] { ',' });
                if (parts == null || parts.Length < 3) return;
                X = double.Parse(parts[0]);
                Y = double.Parse(parts[1]);
                Z = double.Parse(parts[2]);
            }
            catch { }
        }
    }
}
