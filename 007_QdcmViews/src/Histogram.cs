/*
 * Shows a captured frame or a loaded image file and analyses it through Intent requests to an
 * analysis service: a histogram per colour channel, statistics, and pixel values along a drawn
 * line. A capture (frame or file) always ends in LoadCapture, which fetches the size and bitmap,
 * selects the whole image and calls RefreshHistogram. RefreshHistogram computes and plots the
 * frequencies, then runs RefreshStatistics and RefreshLineProfile. Mouse handlers on the capture
 * picture turn a drag into either a rectangle (ROI) or a pixel line, kept in capture pixels in the
 * __x1Coord..__y2Coord fields. Each analysis request carries that selection and the level range,
 * so any change to them must be followed by a refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.UI;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    /// <summary>
    /// Histogram view.
    /// </summary> 
    public partial class Histogram : UserControl
    {
        #region Declarations

        private FlatButton btnCaptureFrame;
        private FlatButton btnCaptureFromImage;
        private FlatButton btnResetZoom;
        private Chart chartHistogram;
        private Panel panelHistoColorSelection;
        private RadioButton radioButtonGreen;
        private RadioButton radioButtonBlue;
        private RadioButton radioButtonRed;
        private CheckBox checkBoxEnableROI;
        private CheckBox checkBoxEnableLineProfile;
        private Label labelBit;
        private ComboBox comboBoxBitDepth;
        private GroupBox groupBoxStatistics;
        private TextBox textBoxMeanRed;
        private Label labelMinPixelValueRed;
        private Label labelMaxPixelValueRed;
        private TextBox textBoxMaxPixelValueRed;
        private TextBox textBoxMinPixelValueRed;
        private TextBox textBoxMeanBlue;
        private TextBox textBoxMaxPixelValueBlue;
        private TextBox textBoxMinPixelValueBlue;
        private TextBox textBoxMeanGreen;
        private TextBox textBoxMaxPixelValueGreen;
        private TextBox textBoxMinPixelValueGreen;
        private Label labelPercentile;
        private Label labelPixels;
        private TextBox textBoxPixels;
        private Label labelTotalPixels;
        private TextBox textBoxTotalPixels;
        private Panel panelLevelsSelection;
        private TextBox textBoxPercentile;
        private Label labelMaxPixelValue;
        private Label labelMinPixelValue;
        private Label labelMean;
        private NumericUpDown numericUpDownXStart;
        private NumericUpDown numericUpDownXEnd;
        private NumericUpDown numericUpDownXStartLP;
        private NumericUpDown numericUpDownXEndLP;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonValue;
        private Label labelBlue;
        private Label labelGreen;
        private Label labelRed;
        private Label labelValue;
        private TextBox textBoxMaxPixelValueV;
        private TextBox textBoxMinPixelValueV;
        private TextBox textBoxMeanV;
        private TextBox textBoxMedianValueV;
        private TextBox textBoxLevelInfo;
        private TextBox textBoxFreqInfo;
        private TextBox textBoxMedianValueBlue;
        private TextBox textBoxMedianValueGreen;
        private Label labelMedian;
        private TextBox textBoxMedianValueRed;
        private Label labelFreqInfo;
        private Label labelLevelInfo;
        private TableLayoutPanel tableLayoutPanelChannelOptions;
        private TableLayoutPanel tableLayoutPanelParentContainer;
        private TableLayoutPanel tableLayoutPanelHistoStats;
        private TableLayoutPanel tableLayoutPanelImageOptions;
        private TableLayoutPanel tableLayoutPanelCaptureOptions;
        private TableLayoutPanel tableLayoutPanelStatistics;
        private TableLayoutPanel tableLayoutPanelOptions;
        private TableLayoutPanel tableLayoutPanelChartHistogram;
        private TableLayoutPanel tableLayoutPanelChartLineProfile;
        private TableLayoutPanel tableLayoutPanelLPStats;
        private Panel panelLevel;
        private Panel panelFreq;
        private Panel panelStatistics2;
        private Label labelMessage;
        private Label label3;
        private Label label4;
        private GroupBox groupBoxOptions;
        private Panel panelZoomedImage;
        private Panel panelCapture;
        private Panel panel1;
        private Panel panel2;
        private Panel panelROILineProfileOptions;
        private PictureBox pictureBoxCapture;
        private Label labelCaptureDimensions;
        private PictureBox pictureBoxZoomedImage;
        private FlatButton flatButtonZoomFitFull;
        private FlatButton flatButtonResetZoomLP;
        private TextBox textBoxX1Y1;
        private Label labelX1Y1;
        private TextBox textBoxX2Y2;
        private Label labelX2Y2;
        private Label labelPixelCoordinate;
        private Label labelXYCoordinate;
        private TabControl tabControlChart;
        private TabPage tabPageHistogram;
        private TabPage tabPageLineProfile;
        private Chart chartLineProfile;
        private Label label2;
        private TextBox textBoxXYCoordinate;
        private TextBox textBoxPixelCoordinate;
        private Label labelHelperMessage;
        private System.ComponentModel.Container components;

        /// <summary>
        /// The number of grey levels, 2^bits (256 at 8 bits, 1024 at 10 bits); the top level is
        /// this minus one.
        /// </summary>
        private double __levelsOfLuminance;
        private double __numberOfChartIntervals;
        private bool __isROIEnabled;
        private bool __isLineProfileEnabled;
        private bool __isCaptureInZoomMode;
        private bool __beginLineProfileDrawing;
        private int __NumberOfROIs;
        private float __roiSize;
        /// <summary>
        /// The ratio of shown pixels to capture pixels: 1 in zoom mode, otherwise at most 1 so the
        /// capture fits the panel.
        /// </summary>
        private float __scaleFactorUI;
        private int __bitDepth;
        private int __captureHeight;
        private int __captureWidth;
        /// <summary>
        /// The selection corners in capture pixels, both ends included; for an ROI (x1, y1) is the
        /// top-left, for a line they are the start and the end as drawn.
        /// </summary>
        private int __x1Coord;
        private int __y1Coord;
        private int __x2Coord;
        private int __y2Coord;
        private int __x1Rect;
        private int __y1Rect;
        /// <summary>
        /// Start and end of the current drag in picture-box coordinates, before scaling back to
        /// capture pixels.
        /// </summary>
        private Point __startPosition;
        private Point __endPosition;
        /// <summary>
        /// The capture pixels of the drawn line in order from start to end; an empty list means no
        /// line has been drawn on this capture.
        /// </summary>
        private List<Point> __lineProfilePoints;
        private List<XYPixelValue> __pixelValuesFromLineProfile;
        /// <summary>
        /// While true, RefreshHistogram, RefreshStatistics and the line-profile range handler
        /// return at once, so that control values set in code do not start analysis requests.
        /// </summary>
        private bool __controlSettingTransactionInProgress;
        /// <summary>
        /// The last ROI rectangle painted, in picture-box coordinates.
        /// </summary>
        private System.Drawing.Rectangle __rect;
        /// <summary>
        /// White at alpha 80, so the capture stays visible under the filled ROI.
        /// </summary>
        private Brush __selectionBrush;
        #endregion Declarations

        #region Public Properties
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="Histogram" /> class.
        /// </summary>
        public Histogram()
            : base()
        {
            // This call is required by the Windows Form Designer.
           InitializeComponent();
           // Must follow InitializeComponent, because Initialize uses the controls the designer
           // creates.
           Initialize();
			mAllowNext = true;
			mAllowBack = true;
        }

        #endregion Construction

        #region Analysis

        /// <summary>
        /// The channels of the image analysis service, in its order (sent as their number).
        /// </summary>
        private enum ChannelOption
        {
            /// <summary>
            /// The numbers 0 to 4 also index the colour array in Initialize and the statistics
            /// arrays in RefreshStatistics, so reordering the members changes those lookups as
            /// well.
            /// </summary>
            Red,
            Green,
            Blue,
            All,
            Value
        }

        /// <summary>
        /// The captured image as the service gave it, in capture pixels.
        /// </summary>
        private Bitmap __captureBitmap;

        /// <summary>
        /// Sets up defaults, series and the disabled state while the transaction flag blocks
        /// analysis; at this point no capture exists yet.
        /// </summary>
        private void Initialize()
        {
            __controlSettingTransactionInProgress = true;
            __selectionBrush = new SolidBrush(Color.FromArgb(80, Color.White));
            __lineProfilePoints = new List<Point>();
            __pixelValuesFromLineProfile = new List<XYPixelValue>();
            __scaleFactorUI = 1.0f;
            __isCaptureInZoomMode = false;

            // Index 0 is "8" and index 1 is "10"; comboBoxBitDepth_SelectedIndexChanged relies on
            // this order.
            comboBoxBitDepth.Items.Add("8");
            comboBoxBitDepth.Items.Add("10");
            comboBoxBitDepth.SelectedIndex = 0;
            SetBitDepth(8);
            radioButtonAll.Checked = true;

            // Indexed by the channel number: Red 0, Green 1, Blue 2, Value 4 (LightGray); index 3
            // (Black) belongs to All, which gets no series.
            Color[] colors = { Color.Red, Color.LimeGreen, Color.DeepSkyBlue, Color.Black, Color.LightGray };
            foreach (ChannelOption channel in new ChannelOption[] { ChannelOption.Red, ChannelOption.Green, ChannelOption.Blue, ChannelOption.Value })
            {
                // Each series is named after its channel, so later code finds it with
                // Series[channel.ToString()]; the histogram and the line profile each get one
                // series per channel.
                Series histogramSeries = chartHistogram.Series.Add(channel.ToString());
                histogramSeries.ChartType = SeriesChartType.Column;
                // Histogram columns use alpha 160 so overlapping channels in the All view stay
                // visible; the line series are opaque.
                histogramSeries.Color = Color.FromArgb(160, colors[(int)channel]);
                Series lineSeries = chartLineProfile.Series.Add(channel.ToString());
                lineSeries.ChartType = SeriesChartType.Line;
                lineSeries.Color = colors[(int)channel];
            }

            // Analysis controls stay off until LoadCapture has a valid capture.
            EnableAnalysisControls(false);
            __controlSettingTransactionInProgress = false;
        }

        /// <summary>
        /// Levels 0..2^bits-1 on the histogram axis and in the level boxes (all levels selected).
        /// </summary>
        private void SetBitDepth(int bits)
        {
            // Example: bits 10 gives 1 << 10 = 1024 levels, so both level boxes and the axis run
            // 0..1023.
            __bitDepth = bits;
            __levelsOfLuminance = 1 << bits;
            decimal maxLevel = (decimal)(__levelsOfLuminance - 1);
            // The maxima are set before the values so the new end value lies inside the allowed
            // range.
            numericUpDownXStart.Maximum = maxLevel;
            numericUpDownXEnd.Maximum = maxLevel;
            numericUpDownXStart.Value = 0;
            numericUpDownXEnd.Value = maxLevel;
            chartHistogram.ChartAreas[0].AxisX.Minimum = 0;
            chartHistogram.ChartAreas[0].AxisX.Maximum = (double)maxLevel;
        }

        private void EnableAnalysisControls(bool enable)
        {
            checkBoxEnableROI.Enabled = enable;
            checkBoxEnableLineProfile.Enabled = enable;
            panelHistoColorSelection.Enabled = enable;
            panelLevelsSelection.Enabled = enable;
            flatButtonZoomFitFull.Enabled = enable;
        }

        /// <summary>
        /// All maps to the three colour channels, not to Value; Value is shown only when its own
        /// button is checked.
        /// </summary>
        private ChannelOption[] SelectedChannels()
        {
            if (radioButtonRed.Checked) return new ChannelOption[] { ChannelOption.Red };
            if (radioButtonGreen.Checked) return new ChannelOption[] { ChannelOption.Green };
            if (radioButtonBlue.Checked) return new ChannelOption[] { ChannelOption.Blue };
            if (radioButtonValue.Checked) return new ChannelOption[] { ChannelOption.Value };
            return new ChannelOption[] { ChannelOption.Red, ChannelOption.Green, ChannelOption.Blue };
        }

        private void btnCaptureFrame_Click(object sender, EventArgs e)
        {
            labelMessage.Text = "Capturing... Please wait.";
            // The controls stay disabled during the capture; LoadCapture enables them again only
            // when a capture arrives.
            EnableAnalysisControls(false);
            Intent intent = new Intent();
            intent.Action = "START_FRAMECAPTURE";
            // The frame is captured at the bit depth selected at the moment of the click.
            intent.SetData("bit_depth", __bitDepth);
            intent.Sender = this;
            // Status changes are reported to HandleIntentStatus_StartFrameCapture, which loads the
            // capture on Done.
            intent.StatusChanged += HandleIntentStatus_StartFrameCapture;
            intent.AsyncRun();
        }

        /// <summary>
        /// The capture runs off the UI thread and completes asynchronously: Done loads it, Error
        /// says so.
        /// </summary>
        private void HandleIntentStatus_StartFrameCapture(object sender, EventArgs e)
        {
            // Statuses other than Done and Error leave the message unchanged.
            Intent intent = (Intent)sender;
            if (intent.Status == IntentStatus.Done)
            {
                labelMessage.Text = "";
                LoadCapture();
            }
            else if (intent.Status == IntentStatus.Error)
            {
                labelMessage.Text = "Frame capture failed.";
            }
        }

        private void btnCaptureFromImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Choose the image to analyse...";
            openFileDialog.Filter = "Image files|*.bmp;*.png;*.jpg;*.jpeg;*.tif;*.tiff|All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                CaptureFromImage(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// An image file is analysed as an 8-bit capture.
        /// </summary>
        private void CaptureFromImage(string file)
        {
            // Index 0 is the "8" entry.
            comboBoxBitDepth.SelectedIndex = 0;
            Intent intent = new Intent();
            intent.Action = "START_CAPTURE_FROM_IMAGE";
            intent.SetData("bmp_file_path", file);
            // Run is used here instead of AsyncRun, and LoadCapture reads the result right after
            // it returns.
            intent.Run();
            LoadCapture();
        }

        /// <summary>
        /// Shows the capture the service holds, selects all of it and draws its histogram.
        /// </summary>
        private void LoadCapture()
        {
            // The size comes from the service, separately from the bitmap; all pixel clamping and
            // ROI arithmetic uses these two values.
            Intent intentSize = new Intent();
            intentSize.Action = "GET_CURRENT_CAPTURE_DIMENSIONS";
            intentSize.Run();
            __captureWidth = intentSize.GetData<int>("width", 0);
            __captureHeight = intentSize.GetData<int>("height", 0);

            Intent intentBitmap = new Intent();
            intentBitmap.Action = "GET_FRAMECAPTURE_BITMAP";
            intentBitmap.Run();
            __captureBitmap = intentBitmap.GetData("bitmap") as Bitmap;
            // A missing bitmap or a non-positive size stops here, before any division by the size
            // in FitScaleFactor and before the controls are enabled.
            if (__captureBitmap == null || __captureWidth <= 0 || __captureHeight <= 0)
            {
                labelMessage.Text = "No capture available.";
                return;
            }

            labelCaptureDimensions.Text = string.Format("Width x Height: {0} x {1}", __captureWidth, __captureHeight);
            // A new capture always starts in fit mode, whatever the zoom mode was before.
            __isCaptureInZoomMode = false;
            __scaleFactorUI = FitScaleFactor();
            ShowCapture();

            // The selection is reset to the whole capture and any old line is cleared, so an ROI
            // left enabled covers the full image until a new one is drawn.
            __x1Coord = 0;
            __y1Coord = 0;
            __x2Coord = __captureWidth - 1;
            __y2Coord = __captureHeight - 1;
            __lineProfilePoints.Clear();
            UpdateCoordinateBoxes();

            EnableAnalysisControls(true);
            RefreshHistogram();
        }

        private float FitScaleFactor()
        {
            Size area = panelCapture.ClientSize;
            // The smaller of the two ratios is taken so both sides fit; 40 pixels of the panel
            // height are kept out of the fit. Example: panel 640x520, capture 1920x1080 gives
            // min(0.333, 480/1080 = 0.444) = 0.333.
            float scale = Math.Min((float)area.Width / __captureWidth, (float)(area.Height - 40) / __captureHeight);
            // The cap at 1 keeps small captures from being enlarged; a non-positive result (panel
            // under 40 pixels high) falls back to 1.
            return (scale > 0) ? Math.Min(scale, 1.0f) : 1.0f;
        }

        private void ShowCapture()
        {
            // Math.Max keeps each side at least 1, since a Bitmap cannot be made with a zero size.
            int width = Math.Max(1, (int)(__captureWidth * __scaleFactorUI));
            int height = Math.Max(1, (int)(__captureHeight * __scaleFactorUI));
            // The shown image is a scaled copy; the analysis and the pixel readout keep using
            // __captureBitmap at full size.
            pictureBoxCapture.Image = new Bitmap(__captureBitmap, width, height);
        }

        private void flatButtonZoomFitFull_Click(object sender, EventArgs e)
        {
            // Toggles between 1:1 and fit; the selection is stored in capture pixels, so it stays
            // valid under either scale.
            __isCaptureInZoomMode = !__isCaptureInZoomMode;
            __scaleFactorUI = __isCaptureInZoomMode ? 1.0f : FitScaleFactor();
            ShowCapture();
        }

        private void UpdateCoordinateBoxes()
        {
            textBoxX1Y1.Text = string.Format("{0}, {1}", __x1Coord, __y1Coord);
            textBoxX2Y2.Text = string.Format("{0}, {1}", __x2Coord, __y2Coord);
        }

        /// <summary>
        /// The capture pixel under a point of the shown image, kept inside the capture.
        /// </summary>
        private Point ToCapturePixel(Point uiPoint)
        {
            // Divides by the scale and clamps to the capture. Example: scale 0.5 and point (101,
            // 40) give (202, 80); a point past the right edge becomes x = width - 1.
            int x = Math.Max(0, Math.Min(__captureWidth - 1, (int)(uiPoint.X / __scaleFactorUI)));
            int y = Math.Max(0, Math.Min(__captureHeight - 1, (int)(uiPoint.Y / __scaleFactorUI)));
            return new Point(x, y);
        }

        private void pictureBoxCapture_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only with a capture, the left button, and ROI or line mode on.
            if (__captureBitmap != null && e.Button == MouseButtons.Left && (__isROIEnabled || __isLineProfileEnabled))
            {
                __startPosition = e.Location;
                __endPosition = e.Location;
                __beginLineProfileDrawing = true;
            }
        }

        /// <summary>
        /// Shows the pixel under the mouse and a zoom around it; stretches the ROI or line being
        /// drawn.
        /// </summary>
        private void pictureBoxCapture_MouseMove(object sender, MouseEventArgs e)
        {
            if (__captureBitmap == null)
                return;

            Point pixel = ToCapturePixel(e.Location);
            // The pixel is clamped by ToCapturePixel, so GetPixel stays inside the bitmap.
            Color color = __captureBitmap.GetPixel(pixel.X, pixel.Y);
            textBoxXYCoordinate.Text = string.Format("{0}, {1}", pixel.X, pixel.Y);
            textBoxPixelCoordinate.Text = string.Format("{0}, {1}, {2}", color.R, color.G, color.B);

            // A 32x32 window around the pixel, cut to the capture. Example: pixel (5, 5) gives
            // (-11, -11, 32, 32), which intersects to (0, 0, 21, 21).
            Rectangle zoomArea = Rectangle.Intersect(new Rectangle(pixel.X - 16, pixel.Y - 16, 32, 32),
                                                     new Rectangle(0, 0, __captureWidth, __captureHeight));
            if (zoomArea.Width > 0 && zoomArea.Height > 0)
            {
                pictureBoxZoomedImage.Image = __captureBitmap.Clone(zoomArea, __captureBitmap.PixelFormat);
            }

            // During a drag only the UI end point moves; capture coordinates are set in MouseUp.
            if (__beginLineProfileDrawing)
            {
                __endPosition = e.Location;
                pictureBoxCapture.Invalidate();
            }
        }

        /// <summary>
        /// Ends drawing: the ROI (as a rectangle) or the line (its pixels) goes to the analysis.
        /// </summary>
        private void pictureBoxCapture_MouseUp(object sender, MouseEventArgs e)
        {
            if (!__beginLineProfileDrawing)
                return;
            // The flag is cleared first, so Paint draws from the stored capture coordinates from
            // now on.
            __beginLineProfileDrawing = false;
            __endPosition = e.Location;

            Point start = ToCapturePixel(__startPosition);
            Point end = ToCapturePixel(__endPosition);
            if (__isROIEnabled)
            {
                // The ROI corners are sorted, so x1 <= x2 and y1 <= y2 whatever way the drag went;
                // RefreshStatistics relies on this for its pixel count.
                __x1Coord = Math.Min(start.X, end.X);
                __y1Coord = Math.Min(start.Y, end.Y);
                __x2Coord = Math.Max(start.X, end.X);
                __y2Coord = Math.Max(start.Y, end.Y);
            }
            else
            {
                // A line keeps its direction, since the profile runs from start to end.
                __x1Coord = start.X;
                __y1Coord = start.Y;
                __x2Coord = end.X;
                __y2Coord = end.Y;
                __lineProfilePoints = LinePoints(start, end);
            }
            UpdateCoordinateBoxes();
            pictureBoxCapture.Invalidate();
            // Every finished drag recomputes the histogram, the statistics and the profile.
            RefreshHistogram();
        }

        /// <summary>
        /// The pixels of the line from start to end (Bresenham), both ends included.
        /// </summary>
        private static List<Point> LinePoints(Point start, Point end)
        {
            List<Point> points = new List<Point>();
            int x = start.X, y = start.Y;
            // dy is negative, as in the integer form of Bresenham's algorithm that keeps one error
            // term for both axes.
            int dx = Math.Abs(end.X - x), dy = -Math.Abs(end.Y - y);
            int sx = (x < end.X) ? 1 : -1, sy = (y < end.Y) ? 1 : -1;
            int error = dx + dy;
            // Steps one pixel at a time until it reaches the end. Example: (0,0) to (3,1) gives
            // (0,0), (1,0), (2,1), (3,1); equal ends give one point. The count is max(|dx|, |dy|)
            // + 1.
            while (true)
            {
                points.Add(new Point(x, y));
                if (x == end.X && y == end.Y)
                    break;
                int error2 = 2 * error;
                // The two tests can both hold, giving a diagonal step.
                if (error2 >= dy) { error += dy; x += sx; }
                if (error2 <= dx) { error += dx; y += sy; }
            }
            return points;
        }

        private void pictureBoxCapture_Paint(object sender, PaintEventArgs e)
        {
            if (__captureBitmap == null)
                return;

            Point p1, p2;
            // While dragging the raw mouse positions are drawn; otherwise the stored capture
            // coordinates are scaled back to the shown image.
            if (__beginLineProfileDrawing)
            {
                p1 = __startPosition;
                p2 = __endPosition;
            }
            else
            {
                p1 = new Point((int)(__x1Coord * __scaleFactorUI), (int)(__y1Coord * __scaleFactorUI));
                p2 = new Point((int)(__x2Coord * __scaleFactorUI), (int)(__y2Coord * __scaleFactorUI));
            }

            // ROI mode draws a rectangle even before any drag, and after LoadCapture that
            // rectangle is the whole capture.
            if (__isROIEnabled)
            {
                __rect = new Rectangle(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y));
                e.Graphics.FillRectangle(__selectionBrush, __rect);
                e.Graphics.DrawRectangle(Pens.White, __rect);
            }
            else if (__isLineProfileEnabled && (__beginLineProfileDrawing || __lineProfilePoints.Count > 0))
            {
                e.Graphics.DrawLine(Pens.White, p1, p2);
            }
        }

        /// <summary>
        /// Each analysis action gets the full current selection (channel, depth, ROI or line flags,
        /// points, corners and level range), so all channels are asked about the same region.
        /// </summary>
        private Intent NewAnalysisIntent(string action, ChannelOption channel)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.SetData("channel", (int)channel);
            intent.SetData("bit_depth", __bitDepth);
            intent.SetData("enable_roi", __isROIEnabled);
            intent.SetData("enable_line_profile", __isLineProfileEnabled);
            intent.SetData("line_profile_points", __lineProfilePoints);
            intent.SetData("x1_pixel_coord", __x1Coord);
            intent.SetData("y1_pixel_coord", __y1Coord);
            intent.SetData("x2_pixel_coord", __x2Coord);
            intent.SetData("y2_pixel_coord", __y2Coord);
            // The level range is sent as integers; NumericUpDown values are decimals.
            intent.SetData("x_start", Convert.ToInt32(numericUpDownXStart.Value));
            intent.SetData("x_end", Convert.ToInt32(numericUpDownXEnd.Value));
            return intent;
        }

        /// <summary>
        /// Recomputes the histogram of every channel over the capture, the ROI or the line, plots
        /// the chosen channels and refreshes the statistics and the line profile.
        /// </summary>
        private void RefreshHistogram()
        {
            // Returns without a capture or while control values are being set in code.
            if (__captureBitmap == null || __controlSettingTransactionInProgress)
                return;

            // Every series is cleared and hidden first, so channels no longer chosen disappear.
            foreach (Series series in chartHistogram.Series)
            {
                series.Points.Clear();
                series.Enabled = false;
            }
            ChannelOption[] selected = SelectedChannels();
            foreach (ChannelOption channel in new ChannelOption[] { ChannelOption.Red, ChannelOption.Green, ChannelOption.Blue, ChannelOption.Value })
            {
                // The frequencies are calculated for each of the four channels, but only the
                // chosen ones are fetched and plotted.
                NewAnalysisIntent("CALC_INTENSITY_FREQUENCY", channel).Run();
                if (Array.IndexOf(selected, channel) < 0)
                    continue;

                Intent intent = NewAnalysisIntent("GET_DATA_INTENSITY_FREQUENCY", channel);
                intent.Run();
                int[] frequencies = intent.GetData("freq_data") as int[];
                // Point index equals level, since points are added from level 0 without gaps;
                // chartHistogram_MouseMove reads them by level.
                Series series = chartHistogram.Series[channel.ToString()];
                series.Enabled = true;
                // A null result leaves the series enabled but empty.
                if (frequencies != null)
                {
                    for (int level = 0; level < frequencies.Length; level++)
                    {
                        series.Points.AddXY(level, frequencies[level]);
                    }
                }
            }
            // Statistics and the line profile follow each histogram refresh, so they always match
            // the current selection.
            RefreshStatistics();
            RefreshLineProfile();
        }

        /// <summary>
        /// Mean, median, min and max per channel and, for the chosen channel (Value for All), the
        /// pixels and percentage within the selected levels.
        /// </summary>
        private void RefreshStatistics()
        {
            if (__captureBitmap == null || __controlSettingTransactionInProgress)
                return;

            foreach (ChannelOption channel in new ChannelOption[] { ChannelOption.Red, ChannelOption.Green, ChannelOption.Blue, ChannelOption.Value })
            {
                // Both calculations run per channel before the one request that returns all
                // channels' results together.
                NewAnalysisIntent("CALC_MEAN_MEDIAN_MINMAX", channel).Run();
                NewAnalysisIntent("CALC_PIXEL_COUNT_PERCENT", channel).Run();
            }
            Intent intent = NewAnalysisIntent("GET_DATA_STATISTICS", ChannelOption.All);
            intent.Run();

            // Each array holds mean, median, min, max, pixel count in the level range and that
            // count as a fraction, in indices 0 to 5.
            double[] red = intent.GetData("red_stats") as double[];
            double[] green = intent.GetData("green_stats") as double[];
            double[] blue = intent.GetData("blue_stats") as double[];
            double[] value = intent.GetData("value_stats") as double[];
            ShowStatistics(red, textBoxMeanRed, textBoxMedianValueRed, textBoxMinPixelValueRed, textBoxMaxPixelValueRed);
            ShowStatistics(green, textBoxMeanGreen, textBoxMedianValueGreen, textBoxMinPixelValueGreen, textBoxMaxPixelValueGreen);
            ShowStatistics(blue, textBoxMeanBlue, textBoxMedianValueBlue, textBoxMinPixelValueBlue, textBoxMaxPixelValueBlue);
            ShowStatistics(value, textBoxMeanV, textBoxMedianValueV, textBoxMinPixelValueV, textBoxMaxPixelValueV);

            ChannelOption[] selected = SelectedChannels();
            // A single channel picks its array by channel number (index 3 is the All slot and is
            // never chosen here); the three-channel All view shows the Value figures.
            double[] focus = (selected.Length == 1) ? new double[][] { red, green, blue, null, value }[(int)selected[0]] : value;
            if (focus != null)
            {
                textBoxPixels.Text = focus[4].ToString();
                // The fraction is shown as a percentage; for example 0.1234 becomes "12.34%".
                textBoxPercentile.Text = (focus[5] * 100).ToString("F2") + "%";
            }
            // Counted from the selection, both ends included. Example: ROI x 10..19 and y 5..9
            // gives 10 x 5 = 50; a line counts its points.
            int total = __isLineProfileEnabled ? __lineProfilePoints.Count
                      : __isROIEnabled ? (__x2Coord - __x1Coord + 1) * (__y2Coord - __y1Coord + 1)
                      : __captureWidth * __captureHeight;
            textBoxTotalPixels.Text = total.ToString();
        }

        private static void ShowStatistics(double[] stats, TextBox mean, TextBox median, TextBox min, TextBox max)
        {
            // A null array leaves the previous texts in place.
            if (stats == null)
                return;
            // Mean and median get two decimals; min and max are shown as levels.
            mean.Text = stats[0].ToString("F2");
            median.Text = stats[1].ToString("F2");
            min.Text = stats[2].ToString();
            max.Text = stats[3].ToString();
        }

        /// <summary>
        /// The pixel values along the line for the chosen channels.
        /// </summary>
        private void RefreshLineProfile()
        {
            // Cleared each time, so turning the line off empties the chart.
            foreach (Series series in chartLineProfile.Series)
            {
                series.Points.Clear();
                series.Enabled = false;
            }
            if (!__isLineProfileEnabled || __lineProfilePoints.Count == 0)
                return;

            foreach (ChannelOption channel in SelectedChannels())
            {
                Intent intent = NewAnalysisIntent("GET_PIXEL_VALUES_FROM_LINE_POINTS", channel);
                intent.Run();
                List<XYPixelValue> values = intent.GetData("points_pixel_values") as List<XYPixelValue>;
                if (values == null)
                    continue;
                // Keeps the values of the last channel that returned data.
                __pixelValuesFromLineProfile = values;
                Series series = chartLineProfile.Series[channel.ToString()];
                series.Enabled = true;
                // The X axis is the point's position along the line, not its image coordinate.
                for (int i = 0; i < values.Count; i++)
                {
                    series.Points.AddXY(i, values[i].pixelValue);
                }
            }

            // The flag stops numericUpDownLineProfilePoints_ValueChanged from zooming while the
            // range is reset in code.
            __controlSettingTransactionInProgress = true;
            // The last point index, kept at least 1; four points give 3.
            decimal last = Math.Max(1, __lineProfilePoints.Count - 1);
            numericUpDownXStartLP.Maximum = last;
            numericUpDownXEndLP.Maximum = last;
            numericUpDownXStartLP.Value = 0;
            numericUpDownXEndLP.Value = last;
            __controlSettingTransactionInProgress = false;
        }

        private void comboBoxBitDepth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the depth resets the level range to all levels and recomputes everything.
            SetBitDepth(comboBoxBitDepth.SelectedIndex == 1 ? 10 : 8);
            RefreshHistogram();
        }

        private void radioButtonChannel_CheckedChanged(object sender, EventArgs e)
        {
            // Switching channels raises the event for both the button turned off and the one
            // turned on; only the latter refreshes, so each switch refreshes once.
            if (((RadioButton)sender).Checked)
            {
                RefreshHistogram();
            }
        }

        /// <summary>
        /// The ROI and the line profile exclude each other.
        /// </summary>
        private void checkBoxEnableROI_CheckedChanged(object sender, EventArgs e)
        {
            __isROIEnabled = checkBoxEnableROI.Checked;
            // At most one ROI exists, so the count is 1 or 0.
            __NumberOfROIs = __isROIEnabled ? 1 : 0;
            if (__isROIEnabled)
            {
                // Unchecking the other box keeps the ROI and the line from being on together.
                checkBoxEnableLineProfile.Checked = false;
            }
            pictureBoxCapture.Invalidate();
            RefreshHistogram();
        }

        private void checkBoxEnableLineProfile_CheckedChanged(object sender, EventArgs e)
        {
            __isLineProfileEnabled = checkBoxEnableLineProfile.Checked;
            if (__isLineProfileEnabled)
            {
                checkBoxEnableROI.Checked = false;
            }
            // The chart tab follows the mode, so the line profile is in front while drawing lines.
            tabControlChart.SelectedTab = __isLineProfileEnabled ? tabPageLineProfile : tabPageHistogram;
            pictureBoxCapture.Invalidate();
            RefreshHistogram();
        }

        private void numericUpDownLevels_ValueChanged(object sender, EventArgs e)
        {
            // The start level never passes the end level.
            numericUpDownXEnd.Minimum = numericUpDownXStart.Value;
            // Only the statistics are refreshed, since the level range enters the pixel count and
            // percentage but not the histogram.
            RefreshStatistics();
        }

        private void numericUpDownLineProfilePoints_ValueChanged(object sender, EventArgs e)
        {
            if (__controlSettingTransactionInProgress)
                return;
            double start = Convert.ToDouble(numericUpDownXStartLP.Value);
            double end = Convert.ToDouble(numericUpDownXEndLP.Value);
            // Zooms only for a non-empty range; equal or reversed values leave the view as it is.
            if (end > start)
            {
                chartLineProfile.ChartAreas[0].AxisX.ScaleView.Zoom(start, end);
            }
        }

        /// <summary>
        /// Shows the level under the mouse and its count in the first plotted channel.
        /// </summary>
        private void chartHistogram_MouseMove(object sender, MouseEventArgs e)
        {
            if (__captureBitmap == null)
                return;
            // The mouse X position is converted to an axis value and rounded to a level; for
            // example 300.4 at 8 bits clamps to 255.
            double position = chartHistogram.ChartAreas[0].AxisX.PixelPositionToValue(e.X);
            int level = (int)Math.Max(0, Math.Min(__levelsOfLuminance - 1, Math.Round(position)));
            textBoxLevelInfo.Text = level.ToString();
            // The first enabled series with that level answers; in All mode that is Red, the first
            // series added.
            foreach (Series series in chartHistogram.Series)
            {
                if (series.Enabled && level < series.Points.Count)
                {
                    textBoxFreqInfo.Text = series.Points[level].YValues[0].ToString();
                    break;
                }
            }
        }

        private void btnResetZoom_Click(object sender, EventArgs e)
        {
            // ZoomReset(0) undoes every zoom step on the axis.
            chartHistogram.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
        }

        private void flatButtonResetZoomLP_Click(object sender, EventArgs e)
        {
            chartLineProfile.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
        }

        #endregion Analysis

        #region Methods

        /// <summary>
        /// Disposes the designer's component container, if one was created.
        /// </summary>
        private void DisposeComponents()
        {
            System.ComponentModel.Container container = components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        #endregion Methods
        

        #region Constant

        /// <summary>
        /// Both are set to true in the constructor.
        /// </summary>
        protected bool mAllowNext;
        protected bool mAllowBack;

        #endregion
    }
}
