/*
 * Lets callers record a chosen aperture and finds UPRtek spectrometers through native UPRtekProxy
 * calls. ProbeSettings only holds values and does no validation. The explorer is a single shared
 * instance. Its scan calls init and scan, then walks names with FindFirst and FindNext until one
 * returns false, then calls FindClose.
 */
using System.Collections.Generic;
using System.Text;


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

        public List<Aperture> __apertureList;
        /// <summary>
        /// Until SetAperture is called this holds TWO, because an enum field starts at 0, which is
        /// the first member.
        /// </summary>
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

    public class MeasuringProbesExplorer_UPRtekMD100N : IMeasuringProbesExplorer
    {
        /// <summary>
        /// Created on the first GetInstance call and returned by every later call.
        /// </summary>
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

        /// <summary>
        /// Starts the library (no hot-plug monitoring; MeasuringProbe_UPRtekMD100N.Close stops it)
        /// and keeps one probe for each spectrometer the scan finds.
        /// </summary>
        public virtual List<IMeasuringProbe> FindConnectedMeasuringProbes()
        {
            // Each call swaps in a new list, so a list returned earlier keeps its old probes. If
            // init or scan fails, the empty list is returned.
            __probes = new List<IMeasuringProbe>();
            if (UPRtekProxy.mk_Init(0, 0) && UPRtekProxy.mk_SpDevScan())
            {
                // The buffer is reused across the whole walk and is cleared before each FindNext,
                // so every name is read into an empty buffer.
                StringBuilder name = new StringBuilder(256);
                bool found = UPRtekProxy.mk_FindFirst(name);
                while (found)
                {
                    __probes.Add(new MeasuringProbe_UPRtekMD100N(name.ToString()));
                    name.Clear();
                    found = UPRtekProxy.mk_FindNext(name);
                }
                // Reached only when both init and scan succeeded.
                UPRtekProxy.mk_FindClose();
            }
            return __probes;
        }
    }
}
