/*
 * Keeps the last captured frame as one integer plane per channel (red, green, blue, and a value
 * plane holding each pixel's largest component), computes histograms, statistics and pixel counts
 * over the whole frame, a rectangular ROI or a list of line points, and answers intents with the
 * results. A frame arrives either through START_FRAMECAPTURE, which sends an asynchronous
 * GET_FRAME_PIXELS intent and finishes in its status handler, or through START_CAPTURE_FROM_IMAGE,
 * which reads an image file; both end in ProcessCaptureData, which fills the planes, the stored
 * size and an 8-bit preview bitmap. CALC_* requests write their results into the shared
 * ChannelData objects and GET_* requests read them back, so a calculation must run before its
 * result is fetched. The whole-frame path of CALC_PIXEL_COUNT_PERCENT reads the histogram left by
 * an earlier CALC_INTENSITY_FREQUENCY. HandleIntent routes every registered action by name,
 * ignoring case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;

namespace QdcmService
{
    public partial class ImageAnalysis_Service : Service, IDisposable
    {
        #region ChannelOption Enum Definition
        /// <summary>
        /// Selects the plane a request works on; Value is the per-pixel largest of R, G and B as
        /// built in ProcessCaptureData. All has no case in HandleIntent's switches, so a request
        /// naming it computes nothing and returns null data.
        /// </summary>
        enum ChannelOption
        {
            Red,
            Green,
            Blue,
            All, 
            Value
        };
        #endregion

        #region ChannelData Class Definition
        /// <summary>
        /// Per-channel state shared by all requests: the raw plane of the last capture, two
        /// reusable histograms and the statistics last computed. CALC_* requests overwrite these
        /// fields and GET_* requests read them, so a value stays as it was, possibly from an
        /// earlier region or capture, until it is recomputed.
        /// </summary>
        class ChannelData : IDisposable
        {
            #region ChannelData Members
            public double mean;
            public double stdDev;
            public double median;
            /// <summary>
            /// Count in the tallest bin of the histogram last filled for this channel; returned at
            /// index 6 of the GET_DATA_STATISTICS arrays.
            /// </summary>
            public double largestHistoCount;
            /// <summary>
            /// Fraction of the whole frame, from 0 to 1 rather than a percent, even when the count
            /// came from an ROI or line points. Example: 30720 pixels in a 640 by 480 frame give
            /// 30720 / 307200 = 0.1.
            /// </summary>
            public double percentage;
            public int minPixel;
            public int maxPixel;
            /// <summary>
            /// Matching pixel count from the last statistics or count request; totalPixels is
            /// instead the number of points fed to the last histogram pass.
            /// </summary>
            public int pixels;
            public int totalPixels;

            public int[] intensityFrequency8BitData; //0 - 255
            public int[] intensityFrequency10BitData; //0 - 1023

            /// <summary>
            /// Indexed [x, y] and sized width by height by ProcessCaptureData. It stays null until
            /// the first capture, so any calculation before one throws NullReferenceException.
            /// </summary>
            public int[,] rawPixelData; //2D for each channel
            #endregion ChannelData Members

            #region Public Methods
            /// <summary>
            /// Both histograms are allocated once and reused; each histogram pass clears the one it
            /// is about to fill.
            /// </summary>
            public ChannelData()
            {
                intensityFrequency8BitData = new int[256];
                intensityFrequency10BitData = new int[1024];
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            #endregion Public Methods

            protected virtual void Dispose(bool disposing)
            {
            }
        }
        #endregion

        #region Local Private Members
        Bitmap __frameCaptureBmp;
        double __levelsOfLuminance, __numberOfChartIntervals;
        int __width, __height;
        ChannelData __redChannelData, __greenChannelData, __blueChannelData, __valueChannelData;
        #endregion Local Private Members

        #region Public Methods
        /// <summary>
        /// Initialize creates all four channel objects, so the null guards in the calculation
        /// methods always pass for the channel fields.
        /// </summary>
        public ImageAnalysis_Service() : base() 
        {
            Name = "ImageAnalysis Service";

            Initialize();
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Public Methods

        protected virtual void Dispose(bool disposing)
        {
        }

        #region Service Class Methods

        void Initialize()
        {
            __redChannelData = new ChannelData();
            __greenChannelData = new ChannelData();
            __blueChannelData = new ChannelData();
            __valueChannelData = new ChannelData();
        }


        /// <summary>
        /// Records the size only; the planes are not resized. Whole-frame loops and every
        /// percentage denominator use these values, so a SET_CURRENT_CAPTURE_DIMENSIONS larger than
        /// the stored planes makes those loops index past them.
        /// </summary>
        void SetCurrentCaptureDimensions(int width, int height)
        {
            __width = width;
            __height = height;
        }

        /// <summary>
        /// Copies seven values per channel at fixed positions: 0 mean, 1 median, 2 minimum, 3
        /// maximum, 4 matching pixel count, 5 frame fraction, 6 tallest histogram bin; stdDev is
        /// not among them. Each array must have at least seven elements.
        /// </summary>
        void PackageStatisticalData(double[] r, double[] g, double[] b, double[] v)
        {
            r[0] = __redChannelData.mean;
            r[1] = __redChannelData.median;
            r[2] = __redChannelData.minPixel;
            r[3] = __redChannelData.maxPixel;
            r[4] = __redChannelData.pixels;
            r[5] = __redChannelData.percentage;
            r[6] = __redChannelData.largestHistoCount;

            b[0] = __blueChannelData.mean;
            b[1] = __blueChannelData.median;
            b[2] = __blueChannelData.minPixel;
            b[3] = __blueChannelData.maxPixel;
            b[4] = __blueChannelData.pixels;
            b[5] = __blueChannelData.percentage;
            b[6] = __blueChannelData.largestHistoCount;

            g[0] = __greenChannelData.mean;
            g[1] = __greenChannelData.median;
            g[2] = __greenChannelData.minPixel;
            g[3] = __greenChannelData.maxPixel;
            g[4] = __greenChannelData.pixels;
            g[5] = __greenChannelData.percentage;
            g[6] = __greenChannelData.largestHistoCount;

            v[0] = __valueChannelData.mean;
            v[1] = __valueChannelData.median;
            v[2] = __valueChannelData.minPixel;
            v[3] = __valueChannelData.maxPixel;
            v[4] = __valueChannelData.pixels;
            v[5] = __valueChannelData.percentage;
            v[6] = __valueChannelData.largestHistoCount;
        }

        #region Stat Calculations
        /// <summary>
        /// Population deviation of the whole-frame pixels whose value lies in [xStart, xEnd], taken
        /// about data.mean as it stands, so the mean must already be computed over the same range.
        /// Example: in-range values 2 and 4 with mean 3 give sqrt((1 + 1) / 2) = 1. With no pixel
        /// in range the division is 0 / 0 and stdDev becomes NaN.
        /// </summary>
        void CalculateStatisticalStdDeviationOfColor(ChannelData data, int xStart, int xEnd)
        {
            if (data == null) return;
            double sumOfSquares = 0;
            int counter = 0;

            for (int i = 0; i < __width; i++)
            {
                for (int j = 0; j < __height; j++)
                {
                    //if pixel value is within the interval
                    int pixelValue = data.rawPixelData[i,j];
                    if (pixelValue >= xStart && pixelValue <= xEnd)
                    {
                        sumOfSquares = sumOfSquares + Math.Pow((pixelValue - data.mean), 2.0);
                        counter++;
                    }
                }
            }
            data.stdDev = Math.Sqrt(sumOfSquares / counter);
        }

        /// <summary>
        /// Median of the whole-frame pixels whose value lies in [xStart, xEnd], found by sorting
        /// the boxed values. Example: {2, 4, 7, 9, 11} takes index 2 and gives 7; {2, 4, 7, 9}
        /// averages indices 1 and 2 and gives 5.5. With no pixel in range the even branch asks for
        /// index -1, which ArrayList rejects with ArgumentOutOfRangeException.
        /// </summary>
        void CalculateStatisticalMedianOfColor(ChannelData data, int xStart, int xEnd)
        {
            ArrayList sortedWidthHeight = null;
            if (data == null) return;
            int counter = 0;
            double medianValue = 0;
            counter = 0;
            sortedWidthHeight = new ArrayList();

            for (int i = 0; i < __width; i++)
            {
                for (int j = 0; j < __height; j++)
                {
                    //if pixel value is within the interval
                    int pixelValue = data.rawPixelData[i, j];
                    if (pixelValue >= xStart && pixelValue <= xEnd)
                    {
                        sortedWidthHeight.Add(pixelValue);
                        counter++;
                    }
                }
            }

            //sort the results
            sortedWidthHeight.Sort();

            //get the median
            if (counter % 2 != 0)
            {
                // ODD cases
                data.median = System.Convert.ToDouble(sortedWidthHeight[counter / 2]);
            }
            else
            {
                //EVEN cases
                medianValue = System.Convert.ToDouble(sortedWidthHeight[counter / 2 - 1]) + System.Convert.ToDouble(sortedWidthHeight[counter / 2]);
                data.median = medianValue / 2;
            }

            //release memory
            sortedWidthHeight = null;
            System.GC.Collect();
        }

        /// <summary>
        /// Sums histogram bins from xStart to xEnd instead of rescanning pixels, so the count
        /// covers whatever region the last CALC_INTENSITY_FREQUENCY of the same depth used. The
        /// range must lie inside the histogram: 0 to 255 for depth 8, 0 to 1023 otherwise. Example:
        /// bins 100, 101 and 102 holding 5, 0 and 7 give pixels = 12.
        /// </summary>
        void CalculatePixelCountPercentageOfColor(ChannelData data, int xStart, int xEnd, int bitDepth)
        {
            if (data == null) return;
            int counter = 0;

            for (int i = xStart; i <= xEnd; i++)
            {
                int pixelCount;
                // Any depth other than 8 selects the 10-bit histogram.
                if (bitDepth == 8)
                {
                    pixelCount = data.intensityFrequency8BitData[i];
                }
                else
                {
                    pixelCount = data.intensityFrequency10BitData[i];
                }

                counter += pixelCount;
            }

            data.pixels = counter;
            // The divisor is the stored frame size, not the histogram's own total. Because the
            // division is done in double, a zero size yields NaN or Infinity rather than an
            // exception.
            data.percentage = ((double)counter / (double)(__width * __height));
        }

        /// <summary>
        /// Counts the line points whose value lies in [xStart, xEnd]; each point must lie inside
        /// the plane. The divisor is still the whole frame, so 50 matches on a line in a 640 by 480
        /// frame give 50 / 307200 ≈ 0.00016.
        /// </summary>
        void CalculatePixelCountPercentageOfColorFromPoints(ChannelData data, List<Point> points, int xStart, int xEnd)
        {
            if (data == null) return;
            int counter = 0;
            
            foreach (Point point in points)
            {
                int pixelValue = data.rawPixelData[point.X, point.Y];
                if (pixelValue >= xStart && pixelValue <= xEnd) counter++;
            }

            data.pixels = counter;
            data.percentage = ((double)counter / (double)(__width * __height));
        }

        /// <summary>
        /// Fills the histogram of the given depth from the whole capture, or from the ROI
        /// (x1, y1)-(x2, y2) inclusive when enableROI is set.
        /// </summary>
        void CalculateIntensityFrequencyOfChannel(ChannelData data, int bitDepth, bool enableROI, int x1, int y1, int x2, int y2)
        {
            if (data == null) return;
            CalculateIntensityFrequencyOfChannelFromPoints(data, bitDepth, GetRegionPoints(enableROI, x1, y1, x2, y2));
        }

        /// <summary>
        /// Fills the histogram of the given depth from the pixels at the points only, and notes
        /// its largest bin for the chart scale.
        /// </summary>
        void CalculateIntensityFrequencyOfChannelFromPoints(ChannelData data, int bitDepth, List<Point> points)
        {
            if (data == null) return;
            // Each raw value is used directly as a bin index, so values must be below the
            // histogram's length. A 10-bit capture analysed with depth 8 throws
            // IndexOutOfRangeException on the first value above 255.
            int[] histogram = (bitDepth == 8 ? data.intensityFrequency8BitData : data.intensityFrequency10BitData);
            // The arrays persist across calls; clearing first keeps counts from a previous region
            // or capture from adding to this one.
            Array.Clear(histogram, 0, histogram.Length);

            foreach (Point point in points)
            {
                // A point listed twice is counted twice.
                histogram[data.rawPixelData[point.X, point.Y]]++;
            }

            int largest = 0;
            foreach (int count in histogram)
            {
                largest = Math.Max(largest, count);
            }
            data.largestHistoCount = largest;
            // Counts points as given, duplicates included; an empty list leaves an all-zero
            // histogram with largestHistoCount 0.
            data.totalPixels = points.Count;
        }

        /// <summary>
        /// Statistics of the pixel values from xStart to xEnd (inclusive) over the whole capture,
        /// or over the ROI (x1, y1)-(x2, y2) when enableROI is set.
        /// </summary>
        void CalculateStatisticalMeanMedianAndMinMaxOfColor(ChannelData data, int xStart, int xEnd, bool enableROI, int x1, int y1, int x2, int y2)
        {
            if (data == null) return;
            List<int> values = new List<int>();

            foreach (Point point in GetRegionPoints(enableROI, x1, y1, x2, y2))
            {
                int pixelValue = data.rawPixelData[point.X, point.Y];
                // xStart and xEnd bound the pixel value, not a coordinate; the region alone
                // decides which coordinates are visited.
                if (pixelValue >= xStart && pixelValue <= xEnd)
                {
                    values.Add(pixelValue);
                }
            }
            SetStatistics(data, values);
        }

        void CalculateStatisticalMeanMedianAndMinMaxOfColorFromPoints(ChannelData data, List<Point> points)
        {
            if (data == null) return;
            // The line-profile path applies no value range: every point's value enters the
            // statistics, and points must lie inside the plane.
            SetStatistics(data, GetPixelValuesFromPoints(data, points).ConvertAll(item => item.pixelValue));
        }

        /// <summary>
        /// Mean, median, min, max, count, share of the frame and (population) deviation of the
        /// values; all zero when there are none.
        /// </summary>
        void SetStatistics(ChannelData data, List<int> values)
        {
            // Sorts the caller's list in place, so the minimum, maximum and median can be read by
            // position.
            values.Sort();
            int count = values.Count;
            double sum = 0;
            foreach (int value in values)
            {
                sum += value;
            }
            data.pixels = count;
            // Like the count methods, this divides by the whole frame size even for an ROI or
            // line.
            data.percentage = ((double)count / (double)(__width * __height));
            data.mean = (count > 0 ? sum / count : 0);
            data.minPixel = (count > 0 ? values[0] : 0);
            data.maxPixel = (count > 0 ? values[count - 1] : 0);
            // Example with sorted values {3, 5, 8, 10}: sum 26, mean 6.5, minimum 3, maximum 10,
            // median (5 + 8) / 2.0 = 6.5. The two middle values are added as ints and divided by
            // 2.0, so the half is kept.
            data.median = (count == 0 ? 0 : (count % 2 != 0 ? values[count / 2] : (values[count / 2 - 1] + values[count / 2]) / 2.0));

            double sumOfSquares = 0;
            foreach (int value in values)
            {
                sumOfSquares += Math.Pow(value - data.mean, 2.0);
            }
            // Continuing the example: squared deviations 12.25 + 2.25 + 2.25 + 12.25 = 29, divided
            // by 4 gives 7.25, and the square root is about 2.69.
            data.stdDev = (count > 0 ? Math.Sqrt(sumOfSquares / count) : 0);
        }

        /// <summary>
        /// Returns one entry per point in the list's order, duplicates included; data must be
        /// non-null and every point must lie inside its plane.
        /// </summary>
        List<XYPixelValue> GetPixelValuesFromPoints(ChannelData data, List<Point> points)
        {
            List<XYPixelValue> values = new List<XYPixelValue>();
            foreach (Point point in points)
            {
                XYPixelValue value = new XYPixelValue();
                value.x = point.X;
                value.y = point.Y;
                value.pixelValue = data.rawPixelData[point.X, point.Y];
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Every pixel of the capture, or of the ROI (x1, y1)-(x2, y2) inclusive, clipped to the
        /// capture.
        /// </summary>
        List<Point> GetRegionPoints(bool enableROI, int x1, int y1, int x2, int y2)
        {
            // Defaults to the whole frame. With enableROI the corners may come in either order and
            // are clipped to the frame. Example: a 100 by 50 frame with ROI (120, 10)-(90, 60)
            // gives columns 90 to 99 and rows 10 to 49, that is 10 × 40 = 400 points.
            int left = 0, top = 0, right = __width - 1, bottom = __height - 1;
            if (enableROI)
            {
                left = Math.Max(left, Math.Min(x1, x2));
                right = Math.Min(right, Math.Max(x1, x2));
                top = Math.Max(top, Math.Min(y1, y2));
                bottom = Math.Min(bottom, Math.Max(y1, y2));
            }

            List<Point> points = new List<Point>();
            // Points are listed column by column, x outer and y inner. An ROI wholly outside the
            // frame leaves left above right or top above bottom, so the list is empty; histograms
            // then come out all zero and statistics all zero.
            for (int i = left; i <= right; i++)
            {
                for (int j = top; j <= bottom; j++)
                {
                    points.Add(new Point(i, j));
                }
            }
            return points;
        }
        #endregion
        #endregion Service Class Methods


        #region Helper Methods
        /// <summary>
        /// Analyses an image file as an 8-bit capture.
        /// </summary>
        void ProcessBitmapCaptureData(string bmpFilePath)
        {
            // The file bitmap is disposed by the using block once its pixels are copied; the
            // planes and the preview bitmap built by ProcessCaptureData are separate objects.
            // Color components are bytes, so file captures are always analysed as 8-bit.
            using (Bitmap bitmap = new Bitmap(bmpFilePath))
            {
                PixelRGB[,] pixels = new PixelRGB[bitmap.Width, bitmap.Height];
                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        Color color = bitmap.GetPixel(i, j);
                        pixels[i, j] = new PixelRGB(color.R, color.G, color.B);
                    }
                }
                ProcessCaptureData(pixels, 8);
            }
        }

        /// <summary>
        /// Keeps the capture's size, one raw plane per channel (Value is the largest of R, G and B)
        /// and an 8-bit bitmap of it (10-bit values shifted down by two).
        /// </summary>
        void ProcessCaptureData(PixelRGB[,] pixels, int bitDepth)
        {
            // Size comes from the pixel array and replaces any size set through
            // SET_CURRENT_CAPTURE_DIMENSIONS.
            int width = pixels.GetLength(0);
            int height = pixels.GetLength(1);
            // The preview shifts 10-bit values right by two so they fit a byte: 1023 >> 2 = 255,
            // 512 >> 2 = 128. Inputs must stay within 0 to 255 for depth 8 and 0 to 1023
            // otherwise, or Color.FromArgb throws ArgumentException.
            int shift = (bitDepth == 8 ? 0 : 2);
            SetCurrentCaptureDimensions(width, height);

            // Each capture gets fresh planes, but histograms and statistics from the previous
            // capture stay in the ChannelData objects until a calculation request recomputes them.
            __redChannelData.rawPixelData = new int[width, height];
            __greenChannelData.rawPixelData = new int[width, height];
            __blueChannelData.rawPixelData = new int[width, height];
            __valueChannelData.rawPixelData = new int[width, height];
            Bitmap bitmap = new Bitmap(width, height);

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    PixelRGB pixel = pixels[i, j];
                    __redChannelData.rawPixelData[i, j] = pixel.R;
                    __greenChannelData.rawPixelData[i, j] = pixel.G;
                    __blueChannelData.rawPixelData[i, j] = pixel.B;
                    // Example: a pixel (200, 40, 120) puts 200 in the value plane.
                    __valueChannelData.rawPixelData[i, j] = Math.Max(pixel.R, Math.Max(pixel.G, pixel.B));
                    bitmap.SetPixel(i, j, Color.FromArgb(pixel.R >> shift, pixel.G >> shift, pixel.B >> shift));
                }
            }
            // This bitmap is what GET_FRAMECAPTURE_BITMAP returns.
            __frameCaptureBmp = bitmap;
        }

        /// <summary>
        /// Completes START_FRAMECAPTURE once GET_FRAME_PIXELS has its reply: the frame's "pixels"
        /// (PixelRGB[x, y]) are analysed and the caller's intent gets the request's final status.
        /// </summary>
        void HandleIntentStatus_GetOutputFramePixels(object sender, EventArgs e)
        {
            Intent i = (Intent)sender;
            // StatusChanged can be raised for intermediate states; only Done or Error finish the
            // request, and any other status is ignored.
            if (i.Status != IntentStatus.Done && i.Status != IntentStatus.Error) return;

            Intent callerIntent = i.GetData("callerIntent") as Intent;
            PixelRGB[,] pixels = i.GetData("pixels") as PixelRGB[,];
            // A Done reply without a pixel array is treated the same as Error.
            if (i.Status == IntentStatus.Done && pixels != null)
            {
                // The format read back is the one this service stored on the request in
                // GetOutputFramePixelsAsync: RGB080808 maps to depth 8, any other format to 10.
                ProcessCaptureData(pixels, (PIXEL_FORMAT)i.GetData("pixel_format") == PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 ? 8 : 10);
                // The caller's reply is set only here, so a START_FRAMECAPTURE caller sees its
                // response when its status turns Done, after HandleIntent has already returned.
                callerIntent.SetData("response", "[ImageAnalysis Service] RECV:" + callerIntent.Action);
                callerIntent.Status = IntentStatus.Done;
            }
            else
            {
                callerIntent.Status = IntentStatus.Error;
            }
        }

        /// <summary>
        /// Creates a child request that carries the caller's intent, so the status handler can
        /// complete it later. Both callers pass full_frame true with an empty rectangle.
        /// </summary>
        void GetOutputFramePixelsAsync(PIXEL_FORMAT pixelFormat, bool getFullFrame, Rectangle rect, Intent callerIntent)
        {
            Intent i = null;
            i = new Intent();
            i.Action = "GET_FRAME_PIXELS";
            i.Sender = this;
            // The handler is attached before Run, so a status change raised while Run is still
            // executing still reaches it.
            i.StatusChanged += HandleIntentStatus_GetOutputFramePixels;
            i.SetData("callerIntent", callerIntent);
            i.SetData("pixel_format", pixelFormat);
            i.SetData("full_frame", getFullFrame);
            i.SetData("rectangle", rect);
            i.Run();
        }
        #endregion Helper Methods

        #region IIntentHandler Members
        protected override void RegisterHandlers()
        {
            // Every action is routed to the same HandleIntent, which dispatches on the action
            // name.
            SetIntentHandler("START_FRAMECAPTURE", new IntentHandler(HandleIntent));
            SetIntentHandler("START_CAPTURE_FROM_IMAGE", new IntentHandler(HandleIntent));
            SetIntentHandler("SET_CURRENT_CAPTURE_DIMENSIONS", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_CURRENT_CAPTURE_DIMENSIONS", new IntentHandler(HandleIntent));
            SetIntentHandler("CALC_INTENSITY_FREQUENCY", new IntentHandler(HandleIntent));
            SetIntentHandler("CALC_MEAN_MEDIAN_MINMAX", new IntentHandler(HandleIntent));
            SetIntentHandler("CALC_PIXEL_COUNT_PERCENT", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_DATA_INTENSITY_FREQUENCY", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_DATA_STATISTICS", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_PIXEL_VALUES_FROM_LINE_POINTS", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_FRAMECAPTURE_BITMAP", new IntentHandler(HandleIntent));
        }

        protected override void RegisterDataTypes()
        {
            // Each entry pairs one data key with its description; an action with several keys gets
            // one entry per key.
            SetDataType("START_FRAMECAPTURE", new string[] { "bit_depth", "begins the async frame capture process based on bit depth" });
            SetDataType("START_CAPTURE_FROM_IMAGE", new string[] { "bmp_file_path", "processes the image file for histo data" });
            SetDataType("SET_CURRENT_CAPTURE_DIMENSIONS", new string[] { "width", "width of current capture" });
            SetDataType("SET_CURRENT_CAPTURE_DIMENSIONS", new string[] { "height", "height of current capture" });
            SetDataType("GET_CURRENT_CAPTURE_DIMENSIONS", new string[] { "width", "width of current capture" });
            SetDataType("GET_CURRENT_CAPTURE_DIMENSIONS", new string[] { "height", "height of current capture" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "channel", "channel to perform intensity freq calculation" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "bit_depth", "bit depth level for channel" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "enable_roi", "enable ROI and use coordinates" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "enable_line_profile", "enable line profile and use points" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "line_profile_points", "list of points from line profile" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "x1_pixel_coord", "starting x coordinate for ROI pixel selection" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "y1_pixel_coord", "starting y coordinate for ROI pixel selection" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "x2_pixel_coord", "ending x coordinate for ROI pixel selection" });
            SetDataType("CALC_INTENSITY_FREQUENCY", new string[] { "y2_pixel_coord", "ending y coordinate for ROI pixel selection" });
            SetDataType("GET_DATA_INTENSITY_FREQUENCY", new string[] { "channel", "channel to retrieve intensity freq data" });
            SetDataType("GET_DATA_INTENSITY_FREQUENCY", new string[] { "bit_depth", "depth level for channel" });
            SetDataType("GET_DATA_INTENSITY_FREQUENCY", new string[] { "freq_data", "get intensity frequency 8-bit data" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "channel", "channel to perform intensity freq calculation" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "x_start", "starting x interval" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "x_end", "ending x interval" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "enable_roi", "enable ROI and use coordinates" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "enable_line_profile", "enable line profile and use points" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "line_profile_points", "list of points from line profile" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "x1_pixel_coord", "starting x coordinate for ROI pixel selection" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "y1_pixel_coord", "starting y coordinate for ROI pixel selection" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "x2_pixel_coord", "ending x coordinate for ROI pixel selection" });
            SetDataType("CALC_MEAN_MEDIAN_MINMAX", new string[] { "y2_pixel_coord", "ending y coordinate for ROI pixel selection" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "channel", "channel to perform intensity freq calculation" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "x_start", "starting x interval" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "x_end", "ending x interval" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "bit_depth", "depth level for channel" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "enable_line_profile", "enable line profile and use points" });
            SetDataType("CALC_PIXEL_COUNT_PERCENT", new string[] { "line_profile_points", "list of points from line profile" });
            SetDataType("GET_PIXEL_VALUES_FROM_LINE_POINTS", new string[] { "channel", "channel to get pixel values from line of points" });
            SetDataType("GET_PIXEL_VALUES_FROM_LINE_POINTS", new string[] { "line_profile_points", "list of points from line profile" });
            SetDataType("GET_PIXEL_VALUES_FROM_LINE_POINTS", new string[] { "points_pixel_values", "pixel values from line profile" });
            SetDataType("GET_DATA_STATISTICS", new string[] { "channel", "channel to retrieve intensity freq data" });
            SetDataType("GET_DATA_STATISTICS", new string[] { "red_stats", "red channel statistical data" });
            SetDataType("GET_DATA_STATISTICS", new string[] { "green_stats", "green channel statistical data" });
            SetDataType("GET_DATA_STATISTICS", new string[] { "blue_stats", "blue channel statistical data" });
            SetDataType("GET_DATA_STATISTICS", new string[] { "value_stats", "value channel statistical data" });
            SetDataType("GET_FRAMECAPTURE_BITMAP", new string[] { "bitmap", "bmp from the frame capture data" });
        }
        #endregion IIntentHandler Members

        #region IIntentHandler Delegates

        /// <summary>
        /// Dispatches on the action name, ignoring case; an unmatched action does nothing. Every
        /// branch except START_FRAMECAPTURE replies synchronously by setting "response". Values are
        /// read with unboxing casts, so each key a branch reads must be present with exactly the
        /// expected type, or the branch throws NullReferenceException or InvalidCastException.
        /// </summary>
        void HandleIntent(Intent intent)
        {
            string response = null;

            if (intent == null) return;

            string action = intent.Action;

            if (action.Equals("START_FRAMECAPTURE", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                // Any depth other than 8 requests the 10-bit format.
                int bitDepth = (int)intent.GetData("bit_depth");
                if (bitDepth == 8)
                {
                    Rectangle rect = new Rectangle();
                    GetOutputFramePixelsAsync(PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, true, rect, intent);
                }
                else
                {
                    Rectangle rect = new Rectangle();
                    GetOutputFramePixelsAsync(PIXEL_FORMAT.PIXEL_FORMAT_RGB101010, true, rect, intent);
                }
                // Returns without setting a response; HandleIntentStatus_GetOutputFramePixels sets
                // it and the final status once the pixels arrive.
                return;
            }
            else if (action.Equals("START_CAPTURE_FROM_IMAGE", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                string bmpFilePath = intent.GetData("bmp_file_path") as string;
                // A null or empty path skips processing but still sends the reply, so a response
                // does not prove a capture was loaded.
                if (!String.IsNullOrEmpty(bmpFilePath))
                {
                    ProcessBitmapCaptureData(bmpFilePath);
                }
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("SET_CURRENT_CAPTURE_DIMENSIONS", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                int width = (int)intent.GetData("width");
                int height = (int)intent.GetData("height");
                SetCurrentCaptureDimensions(width, height);
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("GET_CURRENT_CAPTURE_DIMENSIONS", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;

                // Reports the stored size, which may come from the last capture or from a later
                // SET_CURRENT_CAPTURE_DIMENSIONS.
                intent.SetData("width", __width);
                intent.SetData("height", __height);
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("GET_DATA_INTENSITY_FREQUENCY", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");
                int depth = (int)intent.GetData("bit_depth");

                int[] frequencyData = null;
                // Uses the same depth rule as the calculations: 8 selects the 256-bin histogram,
                // anything else the 1024-bin one. A channel with no case leaves freq_data null.
                switch (chan)
                { 
                    case ChannelOption.Red:
                        frequencyData = (depth == 8 ? (__redChannelData.intensityFrequency8BitData) : (__redChannelData.intensityFrequency10BitData));
                        break;
                    case ChannelOption.Green:
                        frequencyData = (depth == 8 ? (__greenChannelData.intensityFrequency8BitData) : (__greenChannelData.intensityFrequency10BitData));
                        break;
                    case ChannelOption.Blue:
                        frequencyData = (depth == 8 ? (__blueChannelData.intensityFrequency8BitData) : (__blueChannelData.intensityFrequency10BitData));
                        break;
                    case ChannelOption.Value:
                        frequencyData = (depth == 8 ? (__valueChannelData.intensityFrequency8BitData) : (__valueChannelData.intensityFrequency10BitData));
                        break;
                }
                intent.SetData("freq_data", frequencyData);
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("GET_DATA_STATISTICS", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");

                //return 7 statistical values for each channel
                double[] r = new double[7];
                double[] g = new double[7];
                double[] b = new double[7];
                double[] v = new double[7];

                // Returns the packaged values of all four channels at once, each as seven numbers
                // in the order used by PackageStatisticalData.
                PackageStatisticalData(r, g, b, v);

                intent.SetData("red_stats", r);
                intent.SetData("green_stats", g);
                intent.SetData("blue_stats", b);
                intent.SetData("value_stats", v);
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("GET_PIXEL_VALUES_FROM_LINE_POINTS", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");
                // The points list is required here: a null list makes GetPixelValuesFromPoints
                // throw, and a channel with no case leaves points_pixel_values null.
                List<Point> points = intent.GetData("line_profile_points") as List<Point>;
                List<XYPixelValue> values = null;
                switch (chan)
                { 
                    case ChannelOption.Red:
                        values = GetPixelValuesFromPoints(__redChannelData, points);
                        break;
                    case ChannelOption.Green:
                        values = GetPixelValuesFromPoints(__greenChannelData, points);
                        break;
                    case ChannelOption.Blue:
                        values = GetPixelValuesFromPoints(__blueChannelData, points);
                        break;
                    case ChannelOption.Value:
                        values = GetPixelValuesFromPoints(__valueChannelData, points);
                        break;
                }
                intent.SetData("points_pixel_values", values);
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("CALC_INTENSITY_FREQUENCY", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");
                int depth = (int)intent.GetData("bit_depth");

                // All four ROI coordinates are read even when the line profile is chosen, so those
                // keys must be present. The line profile takes precedence over the ROI.
                bool enableROI = (bool)intent.GetData("enable_roi");
                bool enableLineProfile = (bool)intent.GetData("enable_line_profile");
                List<Point> points = intent.GetData("line_profile_points") as List<Point>;

                int x1, y1, x2, y2;
                x1 = (int)intent.GetData("x1_pixel_coord");
                y1 = (int)intent.GetData("y1_pixel_coord");
                x2 = (int)intent.GetData("x2_pixel_coord");
                y2 = (int)intent.GetData("y2_pixel_coord");

                switch (chan)
                {
                    case ChannelOption.Red:
                        if (enableLineProfile)
                        {
                            CalculateIntensityFrequencyOfChannelFromPoints(__redChannelData, depth, points);
                        }
                        else
                        {
                            CalculateIntensityFrequencyOfChannel(__redChannelData, depth, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Green:
                        if (enableLineProfile)
                        {
                            CalculateIntensityFrequencyOfChannelFromPoints(__greenChannelData, depth, points);
                        }
                        else
                        {
                            CalculateIntensityFrequencyOfChannel(__greenChannelData, depth, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Blue:
                        if (enableLineProfile)
                        {
                            CalculateIntensityFrequencyOfChannelFromPoints(__blueChannelData, depth, points);
                        }
                        else
                        {
                            CalculateIntensityFrequencyOfChannel(__blueChannelData, depth, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Value:
                        if (enableLineProfile)
                        {
                            CalculateIntensityFrequencyOfChannelFromPoints(__valueChannelData, depth, points);
                        }
                        else
                        {
                            CalculateIntensityFrequencyOfChannel(__valueChannelData, depth, enableROI, x1, y1, x2, y2);
                        }
                        break;
                }
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("CALC_MEAN_MEDIAN_MINMAX", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");
                int xStart = (int)intent.GetData("x_start");
                int xEnd = (int)intent.GetData("x_end");
                bool enableROI = (bool)intent.GetData("enable_roi");
                bool enableLineProfile = (bool)intent.GetData("enable_line_profile");
                // As in CALC_INTENSITY_FREQUENCY, the ROI keys are always required. The
                // line-profile path here ignores x_start and x_end.
                List<Point> points = intent.GetData("line_profile_points") as List<Point>;

                int x1, y1, x2, y2;
                x1 = (int)intent.GetData("x1_pixel_coord");
                y1 = (int)intent.GetData("y1_pixel_coord");
                x2 = (int)intent.GetData("x2_pixel_coord");
                y2 = (int)intent.GetData("y2_pixel_coord");

                switch (chan)
                {
                    case ChannelOption.Red:
                        if (enableLineProfile)
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColorFromPoints(__redChannelData, points);
                        }
                        else
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColor(__redChannelData, xStart, xEnd, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Green:
                        if (enableLineProfile)
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColorFromPoints(__greenChannelData, points);
                        }
                        else
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColor(__greenChannelData, xStart, xEnd, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Blue:
                        if (enableLineProfile)
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColorFromPoints(__blueChannelData, points);
                        }
                        else
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColor(__blueChannelData, xStart, xEnd, enableROI, x1, y1, x2, y2);
                        }
                        break;
                    case ChannelOption.Value:
                        if (enableLineProfile)
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColorFromPoints(__valueChannelData, points);
                        }
                        else
                        {
                            CalculateStatisticalMeanMedianAndMinMaxOfColor(__valueChannelData, xStart, xEnd, enableROI, x1, y1, x2, y2);
                        }
                        break;
                }
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("CALC_PIXEL_COUNT_PERCENT", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                ChannelOption chan = (ChannelOption)intent.GetData("channel");
                int xStart = (int)intent.GetData("x_start");
                int xEnd = (int)intent.GetData("x_end");
                int bitDepth = (int)intent.GetData("bit_depth");
                // This request takes no ROI keys. Without a line profile, its count comes from the
                // histogram of the given depth stored by the last CALC_INTENSITY_FREQUENCY for the
                // channel.
                bool enableLineProfile = (bool)intent.GetData("enable_line_profile");
                List<Point> points = intent.GetData("line_profile_points") as List<Point>;

                switch (chan)
                {
                    case ChannelOption.Red:
                        if (enableLineProfile)
                        {
                            CalculatePixelCountPercentageOfColorFromPoints(__redChannelData, points, xStart, xEnd);
                        }
                        else
                        {
                            CalculatePixelCountPercentageOfColor(__redChannelData, xStart, xEnd, bitDepth);
                        }
                        break;
                    case ChannelOption.Green:
                        if (enableLineProfile)
                        {
                            CalculatePixelCountPercentageOfColorFromPoints(__greenChannelData, points, xStart, xEnd);
                        }
                        else
                        {
                            CalculatePixelCountPercentageOfColor(__greenChannelData, xStart, xEnd, bitDepth);
                        }
                        break;
                    case ChannelOption.Blue:
                        if (enableLineProfile)
                        {
                            CalculatePixelCountPercentageOfColorFromPoints(__blueChannelData, points, xStart, xEnd);
                        }
                        else
                        {
                            CalculatePixelCountPercentageOfColor(__blueChannelData, xStart, xEnd, bitDepth);
                        }
                        break;
                    case ChannelOption.Value:
                        if (enableLineProfile)
                        {
                            CalculatePixelCountPercentageOfColorFromPoints(__valueChannelData, points, xStart, xEnd);
                        }
                        else
                        {
                            CalculatePixelCountPercentageOfColor(__valueChannelData, xStart, xEnd, bitDepth);
                        }
                        break;
                }
                intent.SetData("response", response);
                return;
            }
            else if (action.Equals("GET_FRAMECAPTURE_BITMAP", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[ImageAnalysis Service] RECV:" + action;
                // Null until a capture has been processed.
                intent.SetData("bitmap", __frameCaptureBmp);
                intent.SetData("response", response);
                return;
            }
        }
        #endregion IIntentHandler Delegates
    }
}
