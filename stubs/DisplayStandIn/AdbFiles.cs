// STAND-IN: part of the simulated display (see SimulatedDisplay.cs and README "Stand-ins"); it is
// not the product's code. The device files the adb stand-in (stubs/adb) answers from.
using System;
using System.IO;

namespace DisplayStandIn
{
    /// <summary>
    /// The simulated device's file system is the folder "fs" under ADB_STANDIN_DIR (else
    /// "adb-standin" in the temp folder), the folder the adb stand-in reads and pushes into. A
    /// display, once initialised, writes there the dump_info of each of its DSI displays.
    /// </summary>
    public static class AdbFiles
    {
        public static string Root
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("ADB_STANDIN_DIR");
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "adb-standin") : dir;
            }
        }

        /// <summary>
        /// /d/dsi_&lt;id&gt;/dump_info with the line "Panel = &lt;panel name&gt;".
        /// </summary>
        public static void WriteDumpInfo(SimulatedDisplay display)
        {
            foreach (uint id in display.GetDisplayIds())
            {
                string folder = Path.Combine(Root, "fs", "d", "dsi_" + id);
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, "dump_info"), "Panel = " + display.GetPanelName(id) + "\n");
            }
        }
    }
}
