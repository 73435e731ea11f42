/*
 * Internal finder that returns the connected measuring probes as a list.
 */
using System.Collections.Generic;

namespace LANROREX
{
	internal interface IMeasuringProbesExplorer
	{
		List<IMeasuringProbe> FindConnectedMeasuringProbes();
	}
}
