using System;
using System.Collections.Generic;

namespace LANROREX
{
    class Work
    {
        
        // Hold the computed ADB command list in an instance
        private List<String> __adbCommandSequence;

        // Hold the computed ADB command list in a static reference
        private static List<String> s_adbCommandSequence;

        // ADB command sequence arrives as a string list and is assigned to the instance
        public Work(List<string> adbCommandSequence)
        {
            // Keeps the caller's list reference, so later changes the caller makes to the list
            // show up here.
            __adbCommandSequence = adbCommandSequence;
        }

    }
}
