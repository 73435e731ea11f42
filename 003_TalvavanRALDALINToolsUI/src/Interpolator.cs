/*
 * Resamples a series of points onto evenly spaced X positions along a smooth curve through them.
 * CubicExpand first gets two control points per gap between neighbouring points from
 * GetCubicControlPoints. It then walks the gaps in order and evaluates each gap's cubic Bezier
 * with GetCubicPoint at the grid positions inside that gap. Input X values are expected to
 * increase.
 */
using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class Interpolator
    {
        #region Cubic

        public Interpolator()
        {

        }
        /// <summary>
        /// return the point on the cubic bezier curve p0-p3 at t
        /// </summary>
        /// <param name="t">curve parameter, 0..1</param>
        private static PointF GetCubicPoint(PointF p0, PointF p1, PointF p2, PointF p3, float t)
        {
            //0<=t<=1.0
            double X = Math.Pow(1 - t, 3) * p0.X + 3 * t * Math.Pow(1 - t, 2) * p1.X + 3 * Math.Pow(t, 2) * (1 - t) * p2.X + Math.Pow(t, 3) * p3.X;
            double Y = Math.Pow(1 - t, 3) * p0.Y + 3 * t * Math.Pow(1 - t, 2) * p1.Y + 3 * Math.Pow(t, 2) * (1 - t) * p2.Y + Math.Pow(t, 3) * p3.Y;
            PointF p = new PointF((float)X, (float)Y);

            return p;
        }


        /// <summary>
        /// Expand or shrink a serial datas with existing points
        /// </summary>
        /// <param name="src">Source data arrary</param>
        /// <param name="length">Expected length</param>
        public static PointF[] CubicExpand(PointF[] src, int length)
        {
            //Get cubic control points
            PointF[] bezier1 = null;
            PointF[] bezier2 = null;

            PointF[] expand = new PointF[length];

            GetCubicControlPoints(src, ref bezier1, ref bezier2);

            //for enough datas
            PointF p0, p1, c1, c2;

            int srcLen = src.Length;
            float length_k = src[srcLen - 1].X - src[0].X;
            // Samples fall at first X + k * step for k = 0..length-1; for X from 0 to 10 and
            // length 5 they land at 0, 2, 4, 6 and 8, so the last source X is never sampled.
            float step = length_k / length;
            float x = src[0].X;

            int count = 0;
            for (int i = 0; i < srcLen - 1; i++)
            {
                p0 = src[i];
                c1 = bezier1[i];
                c2 = bezier2[i];
                p1 = src[i + 1];

                // Samples lie on one regular grid from the first X; each segment takes the grid
                // points below its end X, so shared points are not duplicated.
                for (float j = x + count * step; j < p1.X; j = x + count * step)
                {
                    float _x = (float)j;

                    // t is the fraction of the way across this gap; with p0.X = 2, p1.X = 6 and _x
                    // = 3, t = 0.25.
                    float t = (_x - p0.X) / (p1.X - p0.X);

                    // This stops writes past the array end if float rounding yields an extra grid
                    // point; if rounding yields fewer, the unfilled entries keep their default
                    // zero value.
                    if (count >= length)
                    {
                        break;
                    }

                    expand[count] = GetCubicPoint(p0, c1, c2, p1, t);

                    // The curve's X at parameter t is generally not the grid X, so X is set to the
                    // grid position while Y comes from the curve.
                    expand[count].X = _x;

                    count++;
                }
            }

            return expand;
        }

        /// <summary>
        /// Generate cubic bezier control points[n, x, y]
        /// </summary>
        /// <param name="src">source datas</param>
        /// <param name="ctrl1">out1</param>
        /// <param name="ctrl2">out2</param>
        private static void GetCubicControlPoints(PointF[] src, ref PointF[] ctrl1, ref PointF[] ctrl2)
        {
            // With fewer than two source points, n is below 1 and the array allocation or the
            // writes at index 0 below throw.
            int n = src.Length - 1;

            float[] x = new float[n + 1];
            float[] y = new float[n + 1];

            float[] a = new float[n];
            float[] b = new float[n];
            float[] c = new float[n];

            float[] _x = new float[n];
            float[] _y = new float[n];

            float cx, cy, rx, ry;
            PointF pt, p2;

            for (int i = 0; i <= n; i++)
            {
                x[i] = src[i].X;
                y[i] = src[i].Y;
            }

            ctrl1 = new PointF[n];
            ctrl2 = new PointF[n];

            //begin
            a[0] = 0; b[0] = 2; c[0] = 1;
            _x[0] = x[0] + 2 * x[1];
            _y[0] = y[0] + 2 * y[1];

            //middle
            for (int i = 1; i < n - 1; i++)
            {
                a[i] = 1;
                b[i] = 4;
                c[i] = 1;
                _x[i] = 4 * x[i] + 2 * x[i + 1];
                _y[i] = 4 * y[i] + 2 * y[i + 1];
            }

            //end
            a[n - 1] = 2;
            b[n - 1] = 7;
            c[n - 1] = 0;
            _x[n - 1] = 8 * x[n - 1] + x[n];
            _y[n - 1] = 8 * y[n - 1] + y[n];

            //calc
            for (int i = 1; i < n; i++)
            {
                // The rows (first 2,1; middle 1,4,1; last 2,7) form a tridiagonal system; this
                // pass removes each row's lower entry, and the loop below back-substitutes from
                // the last row up to give each gap's first control point.
                float tmp = a[i] / b[i - 1];
                b[i] = b[i] - tmp * c[i - 1];
                _x[i] = _x[i] - tmp * _x[i - 1];
                _y[i] = _y[i] - tmp * _y[i - 1];
            }

            //retval
            cx = _x[n - 1] / b[n - 1];
            cy = _y[n - 1] / b[n - 1];
            pt = new PointF(cx, cy);
            ctrl1[n - 1] = pt;

            for (int i = n - 2; i >= 0; i--)
            {
                cx = (_x[i] - c[i] * ctrl1[i + 1].X) / b[i];
                cy = (_y[i] - c[i] * ctrl1[i + 1].Y) / b[i];
                pt = new PointF(cx, cy);
                ctrl1[i] = pt;
            }

            // The second control point of gap i mirrors the next gap's first control point about
            // their shared point, keeping the curve's direction continuous; for X values 0, 1, 2
            // the first control X values are 0.333 and 1.333, so gap 0 gets 2 * 1 - 1.333 = 0.667.
            for (int i = 0; i < n - 1; i++)
            {
                rx = 2 * x[i + 1] - ctrl1[i + 1].X;
                ry = 2 * y[i + 1] - ctrl1[i + 1].Y;
                p2 = new PointF(rx, ry);

                ctrl2[i] = p2;
            }

            // The last gap's second control point lies halfway between the end point and that
            // gap's first control point; in that example 0.5 * (2 + 1.333) = 1.667.
            rx = 0.5f * (x[n] + ctrl1[n - 1].X);
            ry = 0.5f * (y[n] + ctrl1[n - 1].Y);
            p2 = new PointF(rx, ry);
            ctrl2[n - 1] = p2;
        }

        #endregion
    }
}
