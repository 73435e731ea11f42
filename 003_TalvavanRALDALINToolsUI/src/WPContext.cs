/*
 * Holds one shared set of display colour data: per-channel maxima and their white sum, measured
 * and estimated gamma, custom and typical primaries with their gamma, and three white-point
 * coordinates. GetInstance creates the single instance on first use, and the constructor fills
 * defaults through Initialize. Callers change properties and then call Invalidate, which copies
 * the custom primaries and gamma into the typical set and raises ContextChanged for listeners.
 * CalculateWhite and EstimateGamma derive MaxW and Gamma from other stored values.
 */
using System;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// To hold information about calibrated WP and estmated gamma.
    /// </summary>
    class WPContext
    {
        #region Constructors
        /// <summary>
        /// Has no access modifier, so it is private, and GetInstance is the only way to obtain an
        /// instance.
        /// </summary>
        WPContext()
        {
            Initialize();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Sets defaults so the XYZ and RGB properties are non-null before CalculateWhite,
        /// EstimateGamma or NormalizCustomData dereference them.
        /// </summary>
        private void Initialize()
        {
            this.IsCalibrated = false;
            this.IsEstimatedGamma = true;
            this.UseCase = 0;
            this.MaxR = new XYZ(1.0, 1.0, 1.0);
            this.MaxG = new XYZ(1.0, 1.0, 1.0);
            this.MaxB = new XYZ(1.0, 1.0, 1.0);
            this.MaxW = new XYZ(1.0, 1.0, 1.0);
            this.Gamma = new RGB();
            this.GammaEst = new RGB();

            //Custom information.
            this.UseCustom = false;
            this.CustomDataType = 0;
            this.CustomR = new XYZ(0.64f, 0.33f, 0.03f);
            this.CustomG = new XYZ(0.30f, 0.60f, 0.10f);
            this.CustomB = new XYZ(0.15f, 0.06f, 0.79f);
            this.CustomW = new XYZ(0.3127f, 0.3290f, 0.35829997062683105f);

            //Typical information.
            this.TypicalR = new XYZ(0.64f, 0.33f, 0.03f);
            this.TypicalG = new XYZ(0.30f, 0.60f, 0.10f);
            this.TypicalB = new XYZ(0.15f, 0.06f, 0.79f);
            this.TypicalW = new XYZ(0.3127f, 0.3290f, 0.35829997062683105f);

            //Common
            this.CustomGamma = this.TypicalGamma = 2.2f;
        }
        /// <summary>
        /// Sums each component of the three channel maxima into MaxW in place; with the default of
        /// (1,1,1) per channel, MaxW becomes (3,3,3).
        /// </summary>
        public void CalculateWhite()
        {
            double tx, ty, tz;
            tx = MaxR.X + MaxG.X + MaxB.X;
            ty = MaxR.Y + MaxG.Y + MaxB.Y;
            tz = MaxR.Z + MaxG.Z + MaxB.Z;
            this.MaxW.Set(tx, ty, tz);
        }
        /// <summary>
        /// Copies the estimated components into the existing Gamma object rather than assigning the
        /// GammaEst reference, so Gamma stays a separate object.
        /// </summary>
        public void EstimateGamma()
        {
            this.Gamma.Set(this.GammaEst.R, this.GammaEst.G, this.GammaEst.B);
        }

        #endregion

        #region Singleton
        static private WPContext m_instance = null;
        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        static public WPContext GetInstance()
        {
            if (m_instance == null)
                m_instance = new WPContext();
            return m_instance;
        }
        #endregion

        #region Members

        /// <summary>
        /// All three white points start at the same coordinates until they are set through their
        /// properties.
        /// </summary>
        private System.Drawing.PointF m_calibrated = new System.Drawing.PointF(0.3127f, 0.329f);
        private System.Drawing.PointF m_native = new System.Drawing.PointF(0.3127f, 0.329f);
        private System.Drawing.PointF m_target = new System.Drawing.PointF(0.3127f, 0.329f);

        #endregion

        #region Properties

        public bool IsCalibrated { get; set; }
        public bool IsEstimatedGamma { get; set; }
        public int UseCase { get; set; }
        public XYZ MaxR { get; set; }
        public XYZ MaxG { get; set; }
        public XYZ MaxB { get; set; }
        public XYZ MaxW { get; set; }
        public RGB Gamma { get; set; }

        //For search
        public bool UseCustom { get; set; }
        public int CustomDataType { get; set; }
        public XYZ CustomR { get; set; }
        public XYZ CustomG { get; set; }
        public XYZ CustomB { get; set; }
        public XYZ CustomW { get; set; }
        public double CustomGamma { get; set; }
        public XYZ TypicalR { get; set; }
        public XYZ TypicalG { get; set; }
        public XYZ TypicalB { get; set; }
        public XYZ TypicalW { get; set; }
        public double TypicalGamma { get; set; }

        //For estimation
        public RGB GammaEst { get; set; }
        public int LuminLossPercentage { get; set; }
        public System.Drawing.PointF CalibratedWP
        {
            get { return m_calibrated; }
            set { m_calibrated = value; }
        }
        public System.Drawing.PointF NativeWP
        {
            get { return m_native; }
            set { m_native = value; }
        }
        public System.Drawing.PointF TargetWP
        {
            get { return m_target; }
            set { m_target = value; }
        }

        #endregion

        #region Events
        public event EventHandler ContextChanged;
        /// <summary>
        /// The null check skips raising the event when no handler is subscribed.
        /// </summary>
        private void OnContextChanged()
        {
            if (ContextChanged != null)
                ContextChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Normalizes first so that ContextChanged handlers read the updated typical values.
        /// </summary>
        public void Invalidate()
        {
            NormalizCustomData();
            OnContextChanged();
        }
        /// <summary>
        /// Overwrites the typical gamma and primaries with the custom ones, updating each existing
        /// Typical object through Set and then calling Normalize on it instead of assigning new
        /// objects.
        /// </summary>
        public void NormalizCustomData()
        {
            TypicalGamma = CustomGamma;

            TypicalR.Set(CustomR);
            TypicalR.Normalize();
            TypicalG.Set(CustomG);
            TypicalG.Normalize();
            TypicalB.Set(CustomB);
            TypicalB.Normalize();
            TypicalW.Set(CustomW);
            TypicalW.Normalize();
        }
        #endregion
    }
}
