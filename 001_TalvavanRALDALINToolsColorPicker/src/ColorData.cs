/*
 * Holds a colour plus its RGB, XYZ and HSV values, whose setters are private so each group changes
 * only as a whole through SetRGB, SetXYZ or SetHSV.
 */
namespace Talvavan.RALDALIN.Tools.ColorPicker
{
    using System.Drawing;

    /// <summary>
    /// The selected colour with the values SelectorVM derives from it: linear RGB (0..1), XYZ
    /// (0..100) and HSV (hue -179..180, saturation and value 0..100).
    /// </summary>
    internal class ColorData
    {
        /// <summary>
        /// Setting Color does not recompute R through V; those keep whatever values were last set
        /// until a caller sets them again.
        /// </summary>
        public Color Color { get; set; }

        public double R { get; private set; }

        public double G { get; private set; }

        public double B { get; private set; }

        public double X { get; private set; }

        public double Y { get; private set; }

        public double Z { get; private set; }

        public int H { get; private set; }

        public int S { get; private set; }

        public int V { get; private set; }

        public void SetRGB(double r, double g, double b)
        {
            this.R = r;
            this.G = g;
            this.B = b;
        }

        public void SetXYZ(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public void SetHSV(int h, int s, int v)
        {
            this.H = h;
            this.S = s;
            this.V = v;
        }
    }
}
