// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>Draws a series in its chart area: lines or columns, then markers, then labels.</summary>
    internal static class SeriesPainter
    {
        // GDI+ fails on coordinates far outside the surface; points beyond are drawn at this bound.
        private const float Far = 100000f;

        internal static void Paint(Graphics g, ChartArea area, Series series, Color seriesColor)
        {
            DataPointCollection points = series.Points;
            PointF[] pixels = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
                pixels[i] = new PointF(Bound(area.AxisX.ToPixel(points[i].XValue)), Bound(area.AxisY.ToPixel(points[i].YValues[0])));

            // Any chart type other than Line falls through to columns here, unlike the .NET
            // Framework chart, which draws Point, Area, Bar, Pie and its other types each in their
            // own way.
            if (series.ChartType == SeriesChartType.Line)
                PaintLines(g, series, pixels, seriesColor);
            else
                PaintColumns(g, area, series, pixels, seriesColor);

            for (int i = 0; i < points.Count; i++)
            {
                if (!float.IsNaN(pixels[i].X) && !float.IsNaN(pixels[i].Y))
                    PaintMarker(g, points[i], series, pixels[i], PointStyle.ColorOf(points[i], seriesColor));
            }
            for (int i = 0; i < points.Count; i++)
            {
                string label = PointStyle.LabelOf(points[i], series);
                if (string.IsNullOrEmpty(label) || float.IsNaN(pixels[i].X) || float.IsNaN(pixels[i].Y))
                    continue;
                using (Brush brush = new SolidBrush(PointStyle.LabelForeColorOf(points[i], series)))
                {
                    SizeF size = g.MeasureString(label, Control.DefaultFont);
                    g.DrawString(label, Control.DefaultFont, brush, pixels[i].X - size.Width / 2, pixels[i].Y - size.Height - PointStyle.MarkerSizeOf(points[i], series) / 2f);
                }
            }
        }

        private static float Bound(float v)
        {
            return float.IsNaN(v) ? v : Math.Max(-Far, Math.Min(Far, v));
        }

        /// <summary>Joins the points in order; each segment takes the colour of the point it ends at.</summary>
        private static void PaintLines(Graphics g, Series series, PointF[] pixels, Color seriesColor)
        {
            List<PointF> run = new List<PointF>();
            Color runColor = Color.Empty;
            for (int i = 0; i < pixels.Length; i++)
            {
                if (float.IsNaN(pixels[i].X) || float.IsNaN(pixels[i].Y))
                {
                    Flush(g, run, runColor, series.BorderWidth);
                    continue;
                }
                Color color = PointStyle.ColorOf(series.Points[i], seriesColor);
                if (run.Count > 0 && color != runColor)
                {
                    PointF last = run[run.Count - 1];
                    Flush(g, run, runColor, series.BorderWidth);
                    run.Add(last);
                }
                runColor = color;
                run.Add(pixels[i]);
            }
            Flush(g, run, runColor, series.BorderWidth);
        }

        private static void Flush(Graphics g, List<PointF> run, Color color, int width)
        {
            if (run.Count > 1 && width > 0)
            {
                using (Pen pen = new Pen(color, width))
                    g.DrawLines(pen, run.ToArray());
            }
            run.Clear();
        }

        /// <summary>A bar from zero (or the nearer end of the view) to each point, 0.8 of the closest spacing wide.</summary>
        private static void PaintColumns(Graphics g, ChartArea area, Series series, PointF[] pixels, Color seriesColor)
        {
            float spacing = float.MaxValue;
            for (int i = 1; i < pixels.Length; i++)
            {
                float d = Math.Abs(pixels[i].X - pixels[i - 1].X);
                if (d > 0)
                    spacing = Math.Min(spacing, d);
            }
            if (spacing == float.MaxValue)
                spacing = area.PlotRect.Width / 10;
            float width = Math.Max(1, spacing * 0.8f);
            double zero = Math.Max(area.AxisY.ViewMin, Math.Min(area.AxisY.ViewMax, 0));
            float baseline = area.AxisY.ToPixel(zero);
            for (int i = 0; i < pixels.Length; i++)
            {
                if (float.IsNaN(pixels[i].X) || float.IsNaN(pixels[i].Y))
                    continue;
                using (Brush brush = new SolidBrush(PointStyle.ColorOf(series.Points[i], seriesColor)))
                    g.FillRectangle(brush, pixels[i].X - width / 2, Math.Min(baseline, pixels[i].Y), width, Math.Abs(baseline - pixels[i].Y));
            }
        }

        internal static void PaintMarker(Graphics g, DataPoint point, Series series, PointF at, Color pointColor)
        {
            MarkerStyle style = point == null ? series.MarkerStyle : PointStyle.MarkerStyleOf(point, series);
            if (style == MarkerStyle.None)
                return;
            float size = point == null ? series.MarkerSize : PointStyle.MarkerSizeOf(point, series);
            Color fill = point == null ? (series.MarkerColor.IsEmpty ? pointColor : series.MarkerColor) : PointStyle.MarkerColorOf(point, series, pointColor);
            Color border = point == null ? series.MarkerBorderColor : PointStyle.MarkerBorderColorOf(point, series);
            RectangleF box = new RectangleF(at.X - size / 2, at.Y - size / 2, size, size);
            using (Brush brush = new SolidBrush(fill))
            {
                if (style == MarkerStyle.Circle)
                {
                    g.FillEllipse(brush, box);
                    if (!border.IsEmpty)
                    {
                        using (Pen pen = new Pen(border))
                            g.DrawEllipse(pen, box);
                    }
                }
                else
                {
                    // Every marker style other than None and Circle is drawn here as a plus sign
                    // made of two bars, each a third of the marker size thick; the .NET Framework
                    // chart instead draws Square, Diamond, Triangle and the star styles in their
                    // own shapes.
                    float bar = Math.Max(1, size / 3);
                    g.FillRectangle(brush, box.Left, at.Y - bar / 2, size, bar);
                    g.FillRectangle(brush, at.X - bar / 2, box.Top, bar, size);
                }
            }
        }
    }
}
