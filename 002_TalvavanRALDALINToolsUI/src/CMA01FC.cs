using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// CM-A01 through its spectrocolorimeter library (MeasuringProbe_CMA01).
    /// </summary>
    class CMA01FC : ProbeFC
    {
        public CMA01FC() : base("CM-A01")
        {
        }

        protected override IMeasuringProbe FindProbe()
        {
            return new MeasuringProbe_CMA01(Name);
        }
    }
}
