using System.Collections.Generic;
using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// UPRtek MD100N: the first spectrometer the UPRtek explorer finds.
    /// </summary>
    class UPRtekMD100NFC : ProbeFC
    {
        public UPRtekMD100NFC() : base("UPRtek MD100N")
        {
        }

        protected override IMeasuringProbe FindProbe()
        {
            List<IMeasuringProbe> probes = MeasuringProbesExplorer_UPRtekMD100N.GetInstance().FindConnectedMeasuringProbes();
            return probes.Count > 0 ? probes[0] : null;
        }
    }
}
