using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Konica Minolta CA-410 through the CA-SDK2 (MeasuringProbe_CA410), whose proxy is connected
    /// before the probe is made.
    /// </summary>
    class CA410FC : ProbeFC
    {
        public CA410FC() : base("CA-410")
        {
        }

        protected override IMeasuringProbe FindProbe()
        {
            CASDK2NetProxy proxy = new CASDK2NetProxy();
            if (proxy.CASDK2Ca200_AutoConnect() != 0)
            {
                return null;
            }
            return new MeasuringProbe_CA410(proxy);
        }
    }
}
