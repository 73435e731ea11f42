/*
 * Lets the user pick a target white point in CIE xy coordinates, shows the panel's native white
 * point beside it, and shows the colour temperature that ColorManagment computes for each. The
 * target spinners and the CIE chart mirror each other. A chart click writes into the spinners
 * while isrefreshing is set, and a spinner edit moves the chart point and raises
 * WhitePointChanged. A target whose temperature falls outside mMinCT..mMaxCT is reverted to the
 * last accepted mX/mY and a warning is shown. The gamma checkbox writes its mode into the shared
 * WPContext and InterfaceHelper singletons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public partial class WhitePointSelection : UserControl, IWhitePointControl
    {
        #region Members

        private WPContext mWPC = null;

        // default min/max value
        private int mMinCT = 4000;
        /// <summary>
        /// Inclusive temperature bounds used by IsInRange and passed to the chart; a target whose
        /// computed temperature lies outside them is refused.
        /// </summary>
        private int mMaxCT = 10000;
        /// <summary>
        /// Bounds that Clip applies to all four spinners and to the coordinate setters.
        /// </summary>
        private decimal mMinX = 0.25M;
        private decimal mMaxX = 0.39M;
        private decimal mMinY = 0.25M;
        private decimal mMaxY = 0.39M;

        private uint m_interval = 3;
        RGB m_factor = new RGB();

        private int m_lloss = 0; // luminance loss

        /// <summary>
        /// Last accepted target coordinates, restored by HandleAdjustChanged when a new value is
        /// out of range.
        /// </summary>
        private double mX = 0;
        private double mY = 0;
        /// <summary>
        /// Temperature of the last accepted target, exposed through ColorTemp; it stays 0 until an
        /// adjust value has been accepted.
        /// </summary>
        private ushort mCT = 0;

        /// <summary>
        /// While true, HandleAdjustChanged still validates and records the value but neither moves
        /// the chart point nor raises WhitePointChanged, so values coming from the chart are not
        /// echoed back to it.
        /// </summary>
        private bool isrefreshing = false;

        #endregion

        #region Constructor

        public WhitePointSelection()
        {
            InitializeComponent();

            InitializeControls();
        }

        #endregion

        #region Event Handling
        /// <summary>
        /// Handlers are attached before the initial values are assigned, so those assignments
        /// already run HandleNativeChanged and HandleAdjustChanged.
        /// </summary>
        void InitializeControls()
        {
            mWPC = WPContext.GetInstance();

            cieChart.AllowClick = true;
            cieChart.PointLocationChanged += new EventHandler(HandleCieChartChanged);
            cieChart.SetCTRange(mMinCT, mMaxCT);

            listGamma.Items.AddRange(new object[] {
                "HDTV REC709",
                "PC / Internet (sRGB)",
                "SDTV REC601"});

            chkEst.CheckedChanged += HandleModeChanged;
            chkEst.Checked = mWPC.IsEstimatedGamma;

            listGamma.SelectedIndex = 2; // default use SDTV gamma

            numAdjX.ValueChanged += HandleAdjustChanged;
            numAdjY.ValueChanged += HandleAdjustChanged;
            numNativeX.ValueChanged += HandleNativeChanged;
            numNativeY.ValueChanged += HandleNativeChanged;

            // Both values lie inside the designer's 0.25..0.39 limits, so they are accepted before
            // the limits are reassigned below.
            numNativeX.Value = numAdjX.Value = 0.3127M;
            numNativeY.Value = numAdjY.Value = 0.329M;

            // Set explicitly so a fallback for reverts exists even if the handler rejected the
            // initial point.
            mX = 0.3127f;
            mY = 0.329f;

            numNativeX.Minimum = numAdjX.Minimum = mMinX;
            numNativeY.Minimum = numAdjY.Minimum = mMinY;
            numNativeX.Maximum = numAdjX.Maximum = mMaxX;
            numNativeY.Maximum = numAdjY.Maximum = mMaxY;

            // Undoes the ShowNative(true) that the native assignments above triggered, so the
            // native side shows N/A until real data arrives.
            ShowNative(false);
        }
        #endregion

        #region IWhitePointControl implementation

        /// <summary>
        /// Always reads 0, and assignments are ignored.
        /// </summary>
        public int RelativeLevel
        {
            get { return 0; }
            set { }
        }

        public decimal NativeX
        {
            get
            {
                return numNativeX.Value;
            }
            set
            {
                // Clamps before comparing, so 0.45 becomes 0.39, and it writes only on a change,
                // so ValueChanged is not raised needlessly.
                decimal val = Clip(value, mMinX, mMaxX);
                if (numNativeX.Value != val)
                {
                    numNativeX.Value = val;
                }
            }
        }

        public decimal NativeY
        {
            get
            {
                return numNativeY.Value;
            }
            set
            {
                decimal val = Clip(value, mMinY, mMaxY);
                if (numNativeY.Value != val)
                {
                    numNativeY.Value = val;
                }
            }
        }

        public decimal AdjustX
        {
            get
            {
                return numAdjX.Value;
            }
            set
            {
                decimal val = Clip(value, mMinX, mMaxX);
                if (numAdjX.Value != val)
                {
                    numAdjX.Value = val;
                }
            }
        }

        public decimal AdjustY
        {
            get
            {
                return numAdjY.Value;
            }
            set
            {
                decimal val = Clip(value, mMinY, mMaxY);
                if (numAdjY.Value != val)
                {
                    numAdjY.Value = val;
                }
            }
        }

        public ushort ColorTemp
        {
            get { return mCT; }
        }

        public uint ToggleInterval
        {
            set { m_interval = value; }
        }

        public double FactorR
        {
            get { return m_factor.R; }
        }

        public double FactorG
        {
            get { return m_factor.G; }
        }

        public double FactorB
        {
            get { return m_factor.B; }
        }

        /// <summary>
        /// The setter also writes the percentage into the chart's Text.
        /// </summary>
        public int LuminanceLoss
        {
            get { return m_lloss; }
            set
            {
                m_lloss = value;

                SetLuminanceLoss(m_lloss);
            }
        }

        public event EventHandler WhitePointChanged;
        protected void OnWhitePointChanged()
        {
            if (WhitePointChanged != null)
            {
                WhitePointChanged(this, EventArgs.Empty);
            }
        }

        public event IntegerEventHandler RelativeLevelChanged;
        protected void OnRelativeLevelChanged(int level)
        {
            if (RelativeLevelChanged != null)
            {
                RelativeLevelChanged(this, level);
            }
        }

        public event EventHandler PreToggle;
        protected void OnPreToggle()
        {
            if (PreToggle != null)
            {
                PreToggle(this, EventArgs.Empty);
            }
        }

        public event EventHandler PosToggle;
        protected void OnPosToggle()
        {
            if (PosToggle != null)
            {
                PosToggle(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Utility functions
        /// <summary>
        /// UseCase becomes 3 when gamma is estimated and 2 otherwise; the gamma list is usable only
        /// in the manual case.
        /// </summary>
        void HandleModeChanged(object sender, EventArgs e)
        {
            WPContext wpc = WPContext.GetInstance();
            wpc.UseCase = chkEst.Checked ? 3 : 2;

            InterfaceHelper ifh = InterfaceHelper.GetInstance();
            ifh.IsEstimatedGamma = chkEst.Checked;
            listGamma.Enabled = !chkEst.Checked;
        }

        /// <summary>
        /// The first native value swaps the N/A boxes for the spinners; a computed temperature of 0
        /// is shown as N/A.
        /// </summary>
        void HandleNativeChanged(object sender, EventArgs e)
        {
            if (!numNativeX.Visible)
                ShowNative(true);

            double x = (double)numNativeX.Value;
            double y = (double)numNativeY.Value;
            ushort ct = CalculateCT(x, y);
            if (ct > 0)
            {
                txtNativeT.Text = ct.ToString();
            }
            else
            {
                txtNativeT.Text = "N/A";
            }

            cieChart.SetNativePoint((float)x, (float)y);
        }

        /// <summary>
        /// On an invalid value, writing mX/mY back re-enters this handler before lbWarning is set,
        /// so the warning stays visible after the revert finishes.
        /// </summary>
        void HandleAdjustChanged(object sender, EventArgs e)
        {
            double x = (double)numAdjX.Value;
            double y = (double)numAdjY.Value;

            bool valid = IsInRange(x, y);

            if (!valid)
            {
                // restore to latest good value
                if ((decimal)mX != numAdjX.Value) numAdjX.Value = (decimal)mX;
                if ((decimal)mY != numAdjY.Value) numAdjY.Value = (decimal)mY;

                lbWarning.Visible = true;
            }
            else
            {
                lbWarning.Visible = false;

                // save latest good value
                mX = x;
                mY = y;

                // A temperature of 0 is displayed as N/A.
                mCT = CalculateCT(mX, mY);
                if (mCT > 0)
                {
                    txtAdjT.Text = mCT.ToString();
                }
                else
                {
                    txtAdjT.Text = "N/A";
                }

                if (!isrefreshing)
                {
                    cieChart.SetAdjustPoint((float)x, (float)y);
                    OnWhitePointChanged();
                }
            }
        }

        /// <summary>
        /// Clamps the clicked point, then raises WhitePointChanged once itself, because
        /// isrefreshing suppresses the event inside HandleAdjustChanged.
        /// </summary>
        void HandleCieChartChanged(object sender, EventArgs e)
        {
            PointF pt = cieChart.AdjustPoint;

            isrefreshing = true;

            numAdjX.Value = Clip((decimal)pt.X, mMinX, mMaxX);
            numAdjY.Value = Clip((decimal)pt.Y, mMinY, mMaxY);

            isrefreshing = false;

            OnWhitePointChanged();
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Values are not clipped here, and NumericUpDown throws if they fall outside its limits.
        /// The handler is called explicitly so the display refreshes even when the values are
        /// unchanged.
        /// </summary>
        public void AdjustNativeWhite(decimal x, decimal y)
        {
            isrefreshing = true;
            numNativeX.Value = x;
            numNativeY.Value = y;
            isrefreshing = false;

            HandleNativeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// X is written with isrefreshing set, and Y after it is cleared. As a result, only Y's
        /// handler moves the chart and raises WhitePointChanged, using both new values.
        /// </summary>
        public void AdjustWhitePoint(decimal x, decimal y)
        {
            decimal xx = Clip(x, mMinY, mMaxY);
            decimal yy = Clip(y, mMinX, mMaxY);

            isrefreshing = true;

            numAdjX.Value = xx;

            isrefreshing = false;

            numAdjY.Value = yy;
        }

        #endregion

        #region Helper

        public void HideManual(bool hide)
        {
        }

        public void SetManual(bool manual)
        {
        }

        /// <summary>
        /// Shows either the native spinners or the N/A text boxes, never both; hiding also resets
        /// the temperature to N/A.
        /// </summary>
        void ShowNative(bool enable)
        {
            numNativeY.Visible = numNativeX.Visible = enable;

            txtNativeX.Text
                = txtNativeY.Text = "N/A";

            if (!enable)
            {
                txtNativeT.Text = "N/A";
            }

            txtNativeY.Visible = txtNativeX.Visible = !enable;
        }

        void SetLuminanceLoss(int loss)
        {
            cieChart.Text = "Luminance Loss: " + loss.ToString() + "%";
        }

        /// <summary>
        /// The int result is cast to ushort with no range check, so values outside 0..65535 wrap.
        /// </summary>
        ushort CalculateCT(double x, double y)
        {
            ColorManagment cm = ColorManagment.GetInstance();
            int ct = cm.CalculateCT(x, y);

            return (ushort)ct;
        }

        bool IsInRange(double x, double y)
        {
            ushort ct = CalculateCT(x, y);

            // Both bounds are inclusive, so 4000 and 10000 themselves pass.
            return ct >= mMinCT && ct <= mMaxCT;
        }

        /// <summary>
        /// Clamps into [min, max]; for example, 0.2 with bounds 0.25..0.39 gives 0.25.
        /// </summary>
        decimal Clip(decimal val, decimal min, decimal max)
        {
            decimal rt = Math.Max(val, min);
            rt = Math.Min(rt, max);
            return rt;
        }
        #endregion
    }
}
