/*
 * A mutable RGB triple of doubles with arithmetic helpers. The operators return new objects, while
 * op_MultiplicationAssignment and RoundToInt change the instance itself.
 */
using System;

namespace LANROREX
{
    public class ColorData_RGB
    {
        public double R;
        public double G;
        public double B;

        public ColorData_RGB(ColorData_RGB other)
        {
            R = other.R;
            G = other.G;
            B = other.B;
            DBG.Assert(other != null, "Empty handle");
        }

        public ColorData_RGB(double rVal, double gVal, double bVal)
        {
            R = rVal;
            G = gVal;
            B = bVal;
        }

        public ColorData_RGB()
        {
            R = 0;
            G = 0;
            B = 0;
        }

        public static ColorData_RGB operator *(ColorData_RGB a, double multiplier)
        {
            return new ColorData_RGB((a.R * multiplier), (a.G * multiplier), (a.B * multiplier));
        }

        /// <summary>
        /// The check is a debug assertion only. With doubles, a zero divisor gives infinity or NaN
        /// rather than an exception.
        /// </summary>
        public static ColorData_RGB operator /(ColorData_RGB a, double divisor)
        {
            DBG.Assert(divisor != 0, "Divisor cannot be zero");

            return new ColorData_RGB((a.R / divisor), (a.G / divisor), (a.B / divisor));
        }

        /// <summary>
        /// This is an ordinary method, not an overloaded *=. It scales the instance in place and
        /// returns this so that calls can be chained.
        /// </summary>
        public ColorData_RGB op_MultiplicationAssignment(double multiplier)
        {
            R = R * multiplier;
            G = G * multiplier;
            B = B * multiplier;
            return this;
        }

        public static ColorData_RGB operator -(ColorData_RGB a, ColorData_RGB b)
        {
            DBG.Assert(b != null, "Empty handle");

            return new ColorData_RGB((a.R - b.R), (a.G - b.G), (a.B - b.B));
        }

        /// <summary>
        /// Math.Round rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public void RoundToInt()
        {
            R = System.Math.Round(R);
            G = System.Math.Round(G);
            B = System.Math.Round(B);
        }
    }
}
