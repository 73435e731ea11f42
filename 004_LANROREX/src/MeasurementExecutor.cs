using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using QDCMTYPES;
using LANROREX;
namespace LANROREX
{
    internal class MeasurementExecutor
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
    }

} //ns LANROREX
