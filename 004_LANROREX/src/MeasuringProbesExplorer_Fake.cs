/*
 * Each call builds a new list of two new fake probes with the uids "Probe Fake 0" and "Probe Fake
 * 1". Nothing is cached between calls.
 */
using System.Collections.Generic;


namespace LANROREX
{
    public class MeasuringProbesExplorer_Fake : IMeasuringProbesExplorer
    {

        public virtual List<IMeasuringProbe> FindConnectedMeasuringProbes()
        {
            List<IMeasuringProbe> list = new List<IMeasuringProbe>();

            MeasuringProbe_Fake val = new MeasuringProbe_Fake();
            val.SetUid("Probe Fake 0");
            list.Add((IMeasuringProbe)val);

            MeasuringProbe_Fake val2 = new MeasuringProbe_Fake();
            val2.SetUid("Probe Fake 1");
            list.Add((IMeasuringProbe)val2);

            return list;
        }
    }
}
