namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The white-point settings the selection page hands on; they are kept in WPContext, where
    /// the calibration reads them.
    /// </summary>
    class InterfaceHelper
    {
        InterfaceHelper() { }

        public static InterfaceHelper GetInstance()
        {
            if (sInstance == null)
                sInstance = new InterfaceHelper();
            return sInstance;
        }

        public bool IsEstimatedGamma
        {
            get { return WPContext.GetInstance().IsEstimatedGamma; }
            set { WPContext.GetInstance().IsEstimatedGamma = value; }
        }

        static InterfaceHelper sInstance = null;
    }
}
