using System;

namespace LANROREX
{
    public partial class ADB
    {
        // Helper function to start adb server
        public static void StartServer()
        {
            // Launch ADB server
            string output = ExecuteADBCommand("start-server", true, false);
        }

        // Helper function to get attached device chip id
        public static string GetChipId()
        {
            // The raw soc_id is mapped to a chip name before it is returned. The trailing newline
            // from adb is stripped first, because the lookup would otherwise fail.
            string output = ExecuteADBCommand("shell cat /sys/devices/soc0/soc_id", true, true);
            output = output.Replace(Environment.NewLine, string.Empty);
            // The result is upper-cased, so callers should compare chip ids in upper case.
            return ChipMapping.GetInstance().GetChipIDFromSocID(output).ToUpper();
        }

        // Helper function to return __deviceId set as a part of device driver
        public static string GetDeviceId()
        {
            // This returns null until SetDeviceId has been called.
            return __deviceId;
        }

        // Helper function to capture logs
        public static void CaptureLogs(string file)
        {
            // Logs are captured only when a file name is given. A null or empty name makes this a
            // no-op.
            if (!string.IsNullOrEmpty(file))
            {
                // Only the two service tags are dumped, using -d so logcat returns instead of
                // streaming. The host shell redirect writes the output to the given file.
                string logcmd = "logcat -s \"" + "QDCMSocketService" + "\" \"" + "QDCM_FF" + "\" -d > " + file;
                string output = ExecuteADBCommand(logcmd, true, false);
            }
        }

        // Helper function to clear logs
        public static void ClearLogs()
        {
            string clearcmd = "logcat -c";
            string output = ExecuteADBCommand(clearcmd, true, false);
        }

        // Helper function to close all the ports
        public static void CloseAllPorts()
        {
            // Remove all forwarding ports
            string output = ExecuteADBCommand("forward --remove-all", false, false);
        }

        // Helper function to run ADB command
        public static string RunCommand(string cmd)
        {
            return ExecuteADBCommand(cmd, true, true);
        }

        // Helper function to turn ON surface flinger color management
        public static void TurnOnSurfaceFlingerColorManagement()
        {
            // Turn ON surface flinger color management
            string output = ExecuteADBCommand("shell service call SurfaceFlinger 1023 i32 0", true, true);
        }

        // Helper function to turn OFF surface flinger color management
        public static void TurnOffSurfaceFlingerColorManagement()
        {
            // Turn OFF surface flinger color management
            string output = ExecuteADBCommand("shell service call SurfaceFlinger 1023 i32 1", true, true);
        }

        /// Multi device support enable
        private static bool __multiDeviceSupport = false;

        /// <summary>
        /// This only sets a flag that callers check. It does not change how commands are run here.
        /// </summary>
        public static void EnableMultiDeviceSupport(bool enable) 
        {
            __multiDeviceSupport = enable;
        }

        /// Helper function to check if multi device support is enabled
        public static bool IsMultiDeviceEnabled()
        { 
            return __multiDeviceSupport;
        }

        /// <summary>
        /// Runs "adb &lt;command&gt;" through the host shell (cmd.exe), so host-side redirections in
        /// the command work. forDevice addresses the selected device (-s id) when multi-device
        /// support is on. With returnOutput the standard output is returned, else "".
        /// </summary>
        private static string ExecuteADBCommand(string command, bool forDevice, bool returnOutput)
        {
            string arguments = command;
            if (forDevice && __multiDeviceSupport && !string.IsNullOrEmpty(__deviceId))
            {
                arguments = "-s " + __deviceId + " " + command;
            }
            var proc = new System.Diagnostics.Process();
            proc.StartInfo = new System.Diagnostics.ProcessStartInfo("cmd.exe", "/C adb " + arguments)
            {
                CreateNoWindow = true,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            try
            {
                proc.Start();
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                DBG.Log(SystemLogLevel.Error, "ADB", "Cannot run adb: " + e.Message);
                return "Error: " + e.Message;
            }
            System.Threading.Tasks.Task<string> error = proc.StandardError.ReadToEndAsync();
            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
            DBG.Log(SystemLogLevel.Debug, "ADB", "adb " + arguments + "\n" + output + error.Result);
            return returnOutput ? output + error.Result : "";
        }

        /// <summary>
        /// True when "adb devices" lists a device ready for use (the selected one in multi-device
        /// mode).
        /// </summary>
        private static bool IsDeviceConnected()
        {
            string output = ExecuteADBCommand("devices", false, true);
            foreach (string line in output.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 2 && fields[1] == "device")
                {
                    if (!__multiDeviceSupport || string.IsNullOrEmpty(__deviceId) || fields[0] == __deviceId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static void SetDeviceId(string id)
        {
            __deviceId = id;
        }

        /// Multi device Id
        private static string __deviceId;
    }
}
