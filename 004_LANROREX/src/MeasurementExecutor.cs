using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using QDCMTYPES;
using LANROREX;
namespace LANROREX
{
    public class MeasurementExecutor
    {
        /// <summary>
        /// Shared by every caller, since the flag and last value are static.
        /// </summary>
        static bool s__watchingForRepeatedColor = false;
        static ColorData_XYZ s__lastMeasuredXYZ = null;
        /// <summary>
        /// Start and stop both clear the last value, so a new watch never compares against a
        /// reading from an earlier one.
        /// </summary>
        public static void StartWatchingForRepeatedColor() { s__watchingForRepeatedColor = true; s__lastMeasuredXYZ = null; }
        public static void StopWatchingForRepeatedColor() { s__watchingForRepeatedColor = false; s__lastMeasuredXYZ = null; }
        [return: MarshalAs(UnmanagedType.U1)] static bool IsWatchingForRepeatedColor() { return s__watchingForRepeatedColor; }
        static void SetLastMeasuredXYZ(ColorData_XYZ val) { s__lastMeasuredXYZ = val; }
        static ColorData_XYZ GetLastMeasuredXYZ() { return s__lastMeasuredXYZ; }

        /// <summary>
        /// Measures through the probe's DoMeasureXYZ, trying up to maxAttempts times until the
        /// probe accepts a reading (1). While watching for a repeated colour, a reading equal to the
        /// previous one counts as stale (the display has not changed yet) and is measured again.
        /// A probe that simulates measurements gets its reading computed from the tone: the tone's
        /// code values, converted to XYZ by Module1.InitProbeOutput.
        /// </summary>
        public static unsafe int ExecuteDoMeasureXYZ(IMeasuringProbe probe, Tone_Info* pToneInfo, Probe_Output* pResult, int maxAttempts)
        {
            int result = 0;
            for (int attempt = 0; attempt < maxAttempts; attempt++)
            {
                result = probe.DoMeasureXYZ(pToneInfo, pResult);
                if (result != 1)
                {
                    continue;
                }
                if (probe.DoesSimulateMeasurements() != 0 && pToneInfo != null)
                {
                    Module1.InitProbeOutput(pResult, pToneInfo->colour.R, pToneInfo->colour.G, pToneInfo->colour.B);
                }
                ColorData_XYZ measured = new ColorData_XYZ(pResult->XYZ.X, pResult->XYZ.Y, pResult->XYZ.Z);
                ColorData_XYZ last = GetLastMeasuredXYZ();
                if (IsWatchingForRepeatedColor() && last != null && last.X == measured.X && last.Y == measured.Y && last.Z == measured.Z)
                {
                    result = 0;
                    continue;
                }
                if (IsWatchingForRepeatedColor())
                {
                    SetLastMeasuredXYZ(measured);
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Measures the colour shown, whose code values are given, once through the probe's
        /// MeasureXYZ. Returns the reading as XYZ, or null when the probe rejects it.
        /// </summary>
        public static unsafe PointDouble3D ExecuteMeasureXYZ(IMeasuringProbe probe, ushort r, ushort g, ushort b)
        {
            Tone_Info toneInfo = new Tone_Info(r, g, b);
            return ExecuteMeasureXYZ(probe, &toneInfo);
        }

        /// <summary>
        /// The same with the tone Module1.InitToneInfo lays out, for a probe that reads whatever is
        /// shown (the probes' parameterless MeasureXYZ).
        /// </summary>
        public static unsafe PointDouble3D ExecuteMeasureXYZ(IMeasuringProbe probe)
        {
            Tone_Info toneInfo = new Tone_Info();
            Module1.InitToneInfo(&toneInfo);
            return ExecuteMeasureXYZ(probe, &toneInfo);
        }

        static unsafe PointDouble3D ExecuteMeasureXYZ(IMeasuringProbe probe, Tone_Info* pToneInfo)
        {
            Probe_Output result = new Probe_Output();
            Module1.InitProbeOutput(&result);
            if (probe.MeasureXYZ(pToneInfo, &result) != 1)
            {
                return null;
            }
            return new PointDouble3D(result.XYZ.X, result.XYZ.Y, result.XYZ.Z);
        }
    }

} //ns LANROREX
