using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Konica Minolta CA-210/CA-310 through the CA-SDK (MeasuringProbe_CA).
    /// </summary>
    class CA310FC : ProbeFC
    {
        public CA310FC() : base("CA-210/CA-310")
        {
        }

        protected override IMeasuringProbe FindProbe()
        {
            return new MeasuringProbe_CA();
        }
    }
}
