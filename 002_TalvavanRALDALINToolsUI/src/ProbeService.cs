using LANROREX;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Holds the measuring probe for the jobs that measure. Loader.LoadExternal builds it before the plug-ins load.
    /// </summary>
    internal sealed class ProbeService
    {
        private static ProbeService sInstance = null;

        private ProbeService()
        {
        }

        public static ProbeService Get()
        {
            if (sInstance == null)
            {
                sInstance = new ProbeService();
            }

            return sInstance;
        }

        /// <summary>
        /// The core probe of the connected probe (the one ProbeVM keeps in the context under
        /// "probe"); null when none is connected.
        /// </summary>
        public IMeasuringProbe MeasuringProbe
        {
            get
            {
                ProbeFC probe = AppContext.Get().GetItem<Probe>("probe", null) as ProbeFC;
                return probe == null ? null : probe.MeasuringProbe;
            }
        }

        /// <summary>
        /// Measures the colour shown, given the tone's RGB code values, through the connected
        /// probe, and returns its XYZ; the simulator computes it from the code values. Null when
        /// no probe is connected or the probe rejects the reading.
        /// </summary>
        public PointDouble3D MeasureXYZ(int r, int g, int b)
        {
            IMeasuringProbe probe = MeasuringProbe;
            if (probe == null)
            {
                return null;
            }

            return MeasurementExecutor.ExecuteMeasureXYZ(probe, (ushort)r, (ushort)g, (ushort)b);
        }
    }
}
