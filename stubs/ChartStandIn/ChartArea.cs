// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), which
// Mono ships only as a stub that throws (see README).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A plot with an X and a Y axis in which series are drawn; it takes the chart's free space
    /// unless Position places it.
    /// </summary>
    public class ChartArea : ChartElement
    {
        private Color _backColor = Color.Empty;
        private string _backImage = "";
        private ChartImageWrapMode _backImageWrapMode = ChartImageWrapMode.Tile;
        private Cursor _cursorX;

        // Laid out by Arrange: the area's rectangle and, inside it, the plot's.
        internal RectangleF Bounds, PlotRect;

        public ChartArea()
        {
            AxisX = new Axis(this, true);
            AxisY = new Axis(this, false);
            Position = new ElementPosition { Parent = this };
            CursorX = new Cursor();
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        public ElementPosition Position { get; private set; }

        /// <summary>The cursor along X: a line at its position and the user's range selection.</summary>
        public Cursor CursorX
        {
            get { return _cursorX; }
            set { value.Parent = this; Set(ref _cursorX, value); }
        }

        /// <summary>Fill of the plot; none unless set.</summary>
        public Color BackColor { get { return _backColor; } set { Set(ref _backColor, value); } }

        /// <summary>Name of an image of the chart's Images drawn behind the plot.</summary>
        public string BackImage { get { return _backImage; } set { Set(ref _backImage, value); } }

        public ChartImageWrapMode BackImageWrapMode { get { return _backImageWrapMode; } set { Set(ref _backImageWrapMode, value); } }

        /// <summary>The enabled series drawn here.</summary>
        internal List<Series> SeriesIn(Chart chart)
        {
            List<Series> list = new List<Series>();
            foreach (Series series in chart.Series)
            {
                bool here = string.IsNullOrEmpty(series.ChartArea) ? chart.ChartAreas.IndexOf(this) == 0 : series.ChartArea == Name;
                if (here && series.Enabled)
                    list.Add(series);
            }
            return list;
        }

        #region Layout

        /// <summary>Sets the axes' scales from the data and places the plot inside bounds.</summary>
        internal void Arrange(Graphics g, Chart chart, RectangleF bounds)
        {
            Bounds = bounds;
            double xMin = double.MaxValue, xMax = double.MinValue, yMin = double.MaxValue, yMax = double.MinValue;
            foreach (Series series in SeriesIn(chart))
            {
                foreach (DataPoint point in series.Points)
                {
                    double x = point.XValue, y = point.YValues[0];
                    if (!double.IsNaN(x) && !double.IsInfinity(x)) { xMin = Math.Min(xMin, x); xMax = Math.Max(xMax, x); }
                    if (!double.IsNaN(y) && !double.IsInfinity(y)) { yMin = Math.Min(yMin, y); yMax = Math.Max(yMax, y); }
                }
            }
            AxisX.SetScale(xMin, xMax, bounds.Width * 0.85f);
            AxisY.SetScale(yMin, yMax, bounds.Height * 0.85f);

            const float margin = 4;
            float left = bounds.Left + margin, right = bounds.Right - margin, top = bounds.Top + margin, bottom = bounds.Bottom - margin;
            if (AxisY.LabelStyle.Enabled)
            {
                float widest = 0;
                foreach (double value in AxisY.LabelPositions())
                    widest = Math.Max(widest, g.MeasureString(AxisY.LabelText(value), AxisY.LabelStyle.Font).Width);
                left += widest + 2;
                top += AxisY.LabelStyle.Font.GetHeight(g) / 2;
            }
            if (AxisX.LabelStyle.Enabled)
            {
                bottom -= AxisX.LabelStyle.Font.GetHeight(g) + 2;
                List<double> labels = AxisX.LabelPositions();
                if (labels.Count > 0)
                    right -= g.MeasureString(AxisX.LabelText(labels[labels.Count - 1]), AxisX.LabelStyle.Font).Width / 2;
            }
            if (AxisY.MajorTickMark.Enabled) left += TickMark.Length;
            if (AxisX.MajorTickMark.Enabled) bottom -= TickMark.Length;
            if (!string.IsNullOrEmpty(AxisY.Title)) left += AxisY.TitleFont.GetHeight(g) + 2;
            if (!string.IsNullOrEmpty(AxisX.Title)) bottom -= AxisX.TitleFont.GetHeight(g) + 2;
            PlotRect = new RectangleF(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));

            AxisX.PixelOfMin = PlotRect.Left;
            AxisX.PixelOfMax = PlotRect.Right;
            AxisY.PixelOfMin = PlotRect.Bottom;
            AxisY.PixelOfMax = PlotRect.Top;
        }

        #endregion

        #region Drawing

        internal void Paint(Graphics g, Chart chart)
        {
            if (!_backColor.IsEmpty)
            {
                using (Brush brush = new SolidBrush(_backColor))
                    g.FillRectangle(brush, PlotRect);
            }
            NamedImage image = string.IsNullOrEmpty(_backImage) ? null : chart.Images.FindByName(_backImage);
            if (image != null && image.Image != null)
            {
                if (_backImageWrapMode == ChartImageWrapMode.Scaled)
                {
                    g.DrawImage(image.Image, PlotRect);
                }
                else
                {
                    using (TextureBrush brush = new TextureBrush(image.Image, WrapMode.Tile))
                    {
                        brush.TranslateTransform(PlotRect.Left, PlotRect.Top);
                        g.FillRectangle(brush, PlotRect);
                    }
                }
            }

            foreach (Axis axis in new Axis[] { AxisX, AxisY })
            {
                if (axis.MinorGrid.Enabled)
                    DrawGrid(g, axis, axis.MinorGrid, axis.ViewInterval / 5);
                if (axis.MajorGrid.Enabled)
                    DrawGrid(g, axis, axis.MajorGrid, axis.ViewInterval);
            }

            GraphicsState state = g.Save();
            g.SetClip(RectangleF.Inflate(PlotRect, 1, 1));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (Series series in SeriesIn(chart))
                SeriesPainter.Paint(g, this, series, chart.ColorOf(series));
            g.Restore(state);

            DrawAxis(g, AxisX);
            DrawAxis(g, AxisY);
            DrawCursor(g);
        }

        private void DrawGrid(Graphics g, Axis axis, Grid grid, double interval)
        {
            using (Pen pen = new Pen(grid.LineColor))
            {
                foreach (double value in axis.GridPositions(grid, interval))
                {
                    float p = axis.ToPixel(value);
                    if (axis.IsX)
                        g.DrawLine(pen, p, PlotRect.Top, p, PlotRect.Bottom);
                    else
                        g.DrawLine(pen, PlotRect.Left, p, PlotRect.Right, p);
                }
            }
        }

        private void DrawAxis(Graphics g, Axis axis)
        {
            if (axis.MajorTickMark.Enabled)
            {
                using (Pen pen = new Pen(axis.MajorTickMark.LineColor))
                {
                    foreach (double value in axis.GridPositions(axis.MajorTickMark, axis.ViewInterval))
                    {
                        float p = axis.ToPixel(value);
                        if (axis.IsX)
                            g.DrawLine(pen, p, PlotRect.Bottom, p, PlotRect.Bottom + TickMark.Length);
                        else
                            g.DrawLine(pen, PlotRect.Left - TickMark.Length, p, PlotRect.Left, p);
                    }
                }
            }
            if (axis.LineWidth > 0)
            {
                using (Pen pen = new Pen(axis.LineColor, axis.LineWidth))
                {
                    if (axis.IsX)
                        g.DrawLine(pen, PlotRect.Left, PlotRect.Bottom, PlotRect.Right, PlotRect.Bottom);
                    else
                        g.DrawLine(pen, PlotRect.Left, PlotRect.Top, PlotRect.Left, PlotRect.Bottom);
                }
            }

            float tick = axis.MajorTickMark.Enabled ? TickMark.Length : 0;
            float labelExtent = 0;
            if (axis.LabelStyle.Enabled)
            {
                Font font = axis.LabelStyle.Font;
                float lastEdge = float.NegativeInfinity;
                using (Brush brush = new SolidBrush(axis.LabelStyle.ForeColor))
                {
                    foreach (double value in axis.LabelPositions())
                    {
                        string text = axis.LabelText(value);
                        SizeF size = g.MeasureString(text, font);
                        float p = axis.ToPixel(value);
                        if (axis.IsX)
                        {
                            if (axis.IsLabelAutoFit && p - size.Width / 2 < lastEdge)
                                continue;
                            g.DrawString(text, font, brush, p - size.Width / 2, PlotRect.Bottom + tick + 1);
                            lastEdge = p + size.Width / 2;
                            labelExtent = Math.Max(labelExtent, size.Height);
                        }
                        else
                        {
                            if (axis.IsLabelAutoFit && -(p + size.Height / 2) < lastEdge)
                                continue;
                            g.DrawString(text, font, brush, PlotRect.Left - tick - 1 - size.Width, p - size.Height / 2);
                            lastEdge = -(p - size.Height / 2);
                            labelExtent = Math.Max(labelExtent, size.Width);
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(axis.Title))
            {
                using (Brush brush = new SolidBrush(axis.TitleForeColor))
                using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                {
                    if (axis.IsX)
                    {
                        g.DrawString(axis.Title, axis.TitleFont, brush, (PlotRect.Left + PlotRect.Right) / 2, PlotRect.Bottom + tick + labelExtent + 2, format);
                    }
                    else
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(PlotRect.Left - tick - labelExtent - 2 - axis.TitleFont.GetHeight(g), (PlotRect.Top + PlotRect.Bottom) / 2);
                        g.RotateTransform(-90);
                        g.DrawString(axis.Title, axis.TitleFont, brush, 0, 0, format);
                        g.Restore(state);
                    }
                }
            }
        }

        private void DrawCursor(Graphics g)
        {
            Cursor cursor = _cursorX;
            if (!double.IsNaN(cursor.SelectionStart) && !double.IsNaN(cursor.SelectionEnd))
            {
                float a = Clamp(AxisX.ToPixel(cursor.SelectionStart)), b = Clamp(AxisX.ToPixel(cursor.SelectionEnd));
                using (Brush brush = new SolidBrush(Color.FromArgb(80, Color.LightGray)))
                    g.FillRectangle(brush, Math.Min(a, b), PlotRect.Top, Math.Abs(b - a), PlotRect.Height);
            }
            if (!double.IsNaN(cursor.Position) && cursor.LineWidth > 0 && cursor.Position >= AxisX.ViewMin && cursor.Position <= AxisX.ViewMax)
            {
                float x = AxisX.ToPixel(cursor.Position);
                using (Pen pen = new Pen(cursor.LineColor, cursor.LineWidth))
                    g.DrawLine(pen, x, PlotRect.Top, x, PlotRect.Bottom);
            }
        }

        private float Clamp(float x)
        {
            return Math.Max(PlotRect.Left, Math.Min(PlotRect.Right, x));
        }

        #endregion
    }
}
