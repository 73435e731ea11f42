/*
 * Keeps one selected color in several forms and limits numeric text boxes to integer ranges.
 * NumericText stops out-of-range input at three points: each keypress, each text change, and when
 * the box is left or validated. SelectorVM is a single shared object that holds the selected color
 * and point. It fills ColorData with linear RGB, XYZ and HSV through Converter. There are two ways
 * in: setting SelectedColor from a Color, or calling SetHSV from hue, saturation and value. Both
 * raise SelectedColor once every form has been updated.
 */
using System.Drawing.Drawing2D;

namespace Talvavan.RALDALIN.Tools.ColorPicker
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using Talvavan.RALDALIN.Tools.CIE;
    using Talvavan.RALDALIN.Tools.UI;

    /// <summary>
    /// Keeps the text an integer in Min..Max, which is 0..255 unless the properties are changed.
    /// </summary>
    internal class NumericText : TextBox
    {
        /// <summary>
        /// Holds the last text that passed ValidateString, and invalid edits are rolled back to it.
        /// It starts empty, so rejecting the first edit empties the box.
        /// </summary>
        private string mText = string.Empty;

        public NumericText()
        {
            this.Min = 0;
            this.Max = 255;
        }

        public int Min
        {
            get;
            set;
        }

        public int Max
        {
            get;
            set;
        }

        /// <summary>
        /// Empty text passes without updating mText or raising TextChanged, so the box can be
        /// cleared before typing. Invalid text is replaced by mText and the caret goes to the end.
        /// For example, with Max 255, typing 6 after "25" gives "256", which is rejected and shown
        /// again as "25".
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            var txt = this.Text;
            if (txt == string.Empty)
            {
                return;
            }
            if (this.ValidateString(txt))
            {
                this.mText = txt;
                base.OnTextChanged(e);
            }
            else
            {
                this.Text = this.mText;
                this.Select(this.Text.Length, 0);
                this.ScrollToCaret();
            }
        }

        /// <summary>
        /// Drops every key that is not a control key, a digit or a minus sign; range checks are
        /// left to OnTextChanged.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '-')
            {
                base.OnKeyPress(e);
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clamps the text when focus leaves the box. With Min -10 and Max 255, 300 becomes "255"
        /// and -20 becomes "-10". Text that does not parse, such as a lone "-", becomes "0".
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            var txt = this.Text;
            var val = 0;
            if (int.TryParse(txt, out val))
            {
                if (val >= this.Min && val <= this.Max)
                {
                    return;
                }

                if (val < this.Min)
                {
                    this.Text = this.Min.ToString();
                    return;
                }

                if (val > this.Max)
                {
                    this.Text = this.Max.ToString();
                }
            }
            else
            {
                this.Text = "0";
            }
        }

        /// <summary>
        /// Fills an empty box with "0" before the check and puts back the last valid text if the
        /// check fails; e.Cancel is not set here.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (this.Text == string.Empty)
            {
                this.Text = "0";
            }

            if (!ValidateString(this.Text))
            {
                this.Text = this.mText;
            }

            base.OnValidating(e);
        }

        /// <summary>
        /// Returns true only when the text parses inside Min..Max, or when it is a lone "-" and Min
        /// is negative, so a negative number can be typed one character at a time.
        /// </summary>
        private bool ValidateString(string txt)
        {
            var val = 0;
            var isValid = false;
            try
            {
                if (int.TryParse(txt, out val))
                {
                    val = int.Parse(txt);
                    if (val >= this.Min && val <= this.Max)
                    {
                        isValid = true;
                    }
                }
            }
            catch
            {
                isValid = false;
            }

            if (this.Min < 0 && txt == "-")
            {
                isValid = true;
            }

            return isValid;
        }
    }
    internal class SelectorVM : PropertyNotifier
    {
        private ColorData mColor;

        static SelectorVM sInstance;

        Color mSelColor = Color.Empty;
        Point mSelPoint = Point.Empty;
        List<string> mRecent;

        private SelectorVM() 
        {
            this.mColor = new ColorData();
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance afterwards, so
        /// every caller shares one selection.
        /// </summary>
        public static SelectorVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new SelectorVM();
            }

            return sInstance;
        }
        public List<string> RecentList { get { return this.mRecent; } }
        /// <summary>
        /// Setting this recomputes every form in ColorData, and UpdateColorData then raises
        /// SelectedColor.
        /// </summary>
        public Color SelectedColor
        {
            get
            {
                return this.mSelColor;
            }

            set
            {
                this.mSelColor = value;
                this.UpdateColorData(this.mSelColor);
            }
        }
        
        public ColorData ColorData { get { return this.mColor; } }
        /// <summary>
        /// Only stores the point and notifies listeners; the color is left unchanged.
        /// </summary>
        public Point SelectedPoint
        {
            get
            {
                return this.mSelPoint;
            }
            set
            {
                this.mSelPoint = value;
                this.OnPropertyChanged("SelectedPoint");
            }
        }
        /// <summary>
        /// Derives the other forms from the 8-bit channels. Normalize gives linear RGB in 0..1, and
        /// the XYZ matrix turns that into XYZ scaled by 100, so white gives Y of about 100.
        /// </summary>
        void UpdateColorData(Color c)
        {
            if (this.mColor == null)
            {
                this.mColor = new ColorData();
            }
            this.mColor.Color = c;

            var colors = new int[3];
            colors[0] = c.R;
            colors[1] = c.G;
            colors[2] = c.B;

            double r = 0;
            double g = 0;
            double b = 0;
            Converter sConverter = sConverter =Converter.Get();
            sConverter.Normalize(colors[0], colors[1], colors[2], ref r, ref g, ref b);
            this.mColor.SetRGB(r, g, b);

            double x = 0;
            double y = 0;
            double z = 0;
            sConverter.RGB2XYZ(r , g, b, ref x, ref y, ref z);
            this.mColor.SetXYZ(x * 100, y*100, z*100);

            int sH = 0;
            int sS = 0;
            int sV = 0;
            // HSV comes from the 8-bit channels, not the linearized ones, so hue is in -180..180
            // and s and v are percentages.
            sConverter.sRGB2HSV(colors[0], colors[1], colors[2],
                ref sH, ref sS, ref sV);
            this.mColor.SetHSV(sH, sS, sV);

            this.OnPropertyChanged("SelectedColor");
        }

        /// <summary>
        /// Works the other way round: stores h, s and v, converts them to an 8-bit color, then
        /// derives linear RGB and XYZ from that color as UpdateColorData does.
        /// </summary>
        public void SetHSV(int h, int s, int v)
        {           
            // destInfo and colorInfo below are both the object held in mColor.
            var destInfo = this.ColorData;
            destInfo.SetHSV(h, s, v);
            Converter sConverter = sConverter = Converter.Get();

            int r = 0;
            int g = 0;
            int b = 0;
            sConverter.HSV2sRGB(h, s, v, ref r, ref g, ref b);

            ColorData colorInfo = this.mColor;
            colorInfo.Color = Color.FromArgb(r, g, b);
            // Writes the field rather than SelectedColor so that UpdateColorData does not run. If
            // it ran, it would recompute HSV from the rounded color and overwrite the h, s and v
            // just stored; for example, SetHSV(120, 0, 50) would lose its hue because the result
            // is gray.
            this.mSelColor = colorInfo.Color;

            double rD = 0.0;
            double gD = 0.0;
            double bD = 0.0;
            sConverter.Normalize(r, g, b, ref rD, ref gD, ref bD);
            destInfo.SetRGB(rD, gD, bD);

            double x = 0;
            double y = 0;
            double z = 0;
            sConverter.RGB2XYZ(rD, gD, bD, ref x, ref y, ref z);
            destInfo.SetXYZ(x * 100, y * 100, z * 100);
            this.OnPropertyChanged("SelectedColor");
        }
    }
}
