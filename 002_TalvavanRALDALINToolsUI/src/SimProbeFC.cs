using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The simulator: the first of the core's simulated probes, whose readings are computed from
    /// the tone measured.
    /// </summary>
    class SimProbeFC : ProbeFC
    {
        public SimProbeFC() : base("Simulator")
        {
        }

        protected override IMeasuringProbe FindProbe()
        {
            return new MeasuringProbesExplorer_Fake().FindConnectedMeasuringProbes()[0];
        }
    }
}
