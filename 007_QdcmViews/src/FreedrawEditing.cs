using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace QdcmViews
{
    /// <summary>
    /// Mouse editing of a free-draw curve whose control points the view holds in a list shared
    /// with its service (tone adjustment, panel gamma free-draw): picking, adding and moving
    /// points. The points are kept in X order, the first and last fixed in X.
    /// </summary>
    internal static class FreedrawEditing
    {
        /// <summary>
        /// The control point whose marker lies within (pixelsX, pixelsY) of the mouse, or null.
        /// </summary>
        public static DataPoint FindControlPointAt(ChartArea area, List<DataPoint> points, Point mouse, double pixelsX, double pixelsY)
        {
            foreach (DataPoint pt in points)
            {
                double px = area.AxisX.ValueToPixelPosition(pt.XValue);
                double py = area.AxisY.ValueToPixelPosition(pt.YValues[0]);
                if (Math.Abs(px - mouse.X) <= pixelsX && Math.Abs(py - mouse.Y) <= pixelsY)
                    return pt;
            }
            return null;
        }

        /// <summary>
        /// A new control point on the curve under the mouse (within pixelsY of it), inserted in X
        /// order; null when the mouse is off the curve or at an end, a point already has that X,
        /// or the list holds maxPoints.
        /// </summary>
        public static DataPoint AddControlPointOnCurve(ChartArea area, List<DataPoint> points, List<DataPoint> curve, Point mouse, double pixelsY, int maxPoints)
        {
            if (points.Count < 2 || points.Count >= maxPoints)
                return null;
            double x = Math.Round(area.AxisX.PixelPositionToValue(mouse.X));
            if (x <= points[0].XValue || x >= points[points.Count - 1].XValue)
                return null;

            // The curve is drawn as straight lines between its points (the control points alone
            // while it is linear), so its height at x lies on the line between the two around x.
            double y = double.NaN;
            for (int i = 1; i < curve.Count && double.IsNaN(y); i++)
            {
                DataPoint a = curve[i - 1], b = curve[i];
                if (a.XValue <= x && x <= b.XValue)
                    y = a.XValue == b.XValue ? a.YValues[0] : a.YValues[0] + (b.YValues[0] - a.YValues[0]) * (x - a.XValue) / (b.XValue - a.XValue);
            }
            if (double.IsNaN(y) || Math.Abs(area.AxisY.ValueToPixelPosition(y) - mouse.Y) > pixelsY)
                return null;

            int index = 0;
            while (index < points.Count && points[index].XValue < x)
                ++index;
            if (points[index].XValue == x)
                return null;

            DataPoint newPoint = new DataPoint(x, Math.Round(y));
            newPoint.MarkerBorderColor = Color.White;
            newPoint.MarkerSize = 6;
            newPoint.MarkerStyle = MarkerStyle.Circle;
            points.Insert(index, newPoint);
            return newPoint;
        }

        /// <summary>
        /// Moves pt towards (x, y), rounded to whole units and kept inside the plot limits. The end
        /// points keep their X and any other point stays strictly between its neighbours, so the
        /// requested position may be applied only in part.
        /// </summary>
        public static void MoveControlPoint(List<DataPoint> points, DataPoint pt, double x, double y, double xMin, double xMax, double yMin, double yMax)
        {
            int index = points.IndexOf(pt);
            if (index < 0)
                return;

            double newX = Math.Max(xMin, Math.Min(xMax, Math.Round(x)));
            double newY = Math.Max(yMin, Math.Min(yMax, Math.Round(y)));
            if (index == 0 || index == points.Count - 1)
            {
                newX = pt.XValue;
            }
            else
            {
                newX = Math.Max(points[index - 1].XValue + 1, Math.Min(points[index + 1].XValue - 1, newX));
            }
            pt.XValue = newX;
            pt.YValues[0] = newY;
        }

        /// <summary>
        /// The point of the list at exactly x, or null.
        /// </summary>
        public static DataPoint GetMidpoint(this List<DataPoint> points, double x)
        {
            foreach (DataPoint pt in points)
            {
                if (pt.XValue == x)
                    return pt;
            }
            return null;
        }

        /// <summary>
        /// True when pt is the first or last control point, which are never removed.
        /// </summary>
        public static bool IsEndPoint(List<DataPoint> points, DataPoint pt)
        {
            int index = points.IndexOf(pt);
            return index == 0 || index == points.Count - 1;
        }
    }
}
