using System.Collections.Generic;


namespace LANROREX
{
    public class ProbeSettings
    {
        public enum Aperture
        {
            TWO,
            ONE,
            ONE_HALF,
            ONE_QUARTER,
            ONE_EIGHTH,
            UNKNOWN
        }

        /// <summary>
        /// Public and never filled here, so it may be null.
        /// </summary>
        public List<Aperture> __apertureList;
        private Aperture __aperture;

        public Aperture GetAperture()
        {
            return __aperture;
        }

        public void SetAperture(Aperture val)
        {
            __aperture = val;
        }
    }

    /// <summary>
    /// Singleton; only GetInstance can create it. The lazy creation has no locking, so concurrent
    /// first calls may each build an instance.
    /// </summary>
    public class MeasuringProbesExplorer_UPRtekMD100N : IMeasuringProbesExplorer
    {
        private static MeasuringProbesExplorer_UPRtekMD100N s__instance;

        private List<IMeasuringProbe> __probes;

        private MeasuringProbesExplorer_UPRtekMD100N()
        {
        }

        public static MeasuringProbesExplorer_UPRtekMD100N GetInstance()
        {
            if (s__instance == null)
            {
                s__instance = new MeasuringProbesExplorer_UPRtekMD100N();
            }

            return s__instance;
        }
    }
}
