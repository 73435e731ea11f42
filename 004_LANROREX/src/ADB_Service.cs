using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;

namespace LANROREX
{
    public partial class ADB
    {
        /// <summary>
        /// This holds static state for a single socket service link, so only one forwarded service
        /// port is tracked per process.
        /// </summary>
        public class SocketService
        {
            // Helper function to start socket service and forwarded port
            public static bool Start()
            {
                // The service is started before its port is forwarded, because forwarding to
                // local:qdcmsocket needs the socket to exist.
                if (IsDeviceConnected())
                {
                    // Start socket service
                    if (!InitService())
                    {
                        DBG.Log(SystemLogLevel.Debug, "ADB", "Unable to start service");
                        return false;
                    }
                    // Forward port
                    else if (!ForwardPort())
                    {
                        DBG.Log("ADB", "Unable to forward socket service port");
                        return false;
                    }
                    else
                    {
                        // Running is set only after both the service start and the port forward
                        // succeed.
                        __isRunning = true;
                        return true;
                    }
                }
                else
                {
                    DBG.Log("ADB", "ADB did not detect device.");
                    return false;
                }
            }

            // Helper function to start socket service and forwarded port
            public static bool StartForFF()
            {
                // Forward port
                if (!ForwardPort())
                {
                    DBG.Log("ADB", "Unable to forward socket service port");
                    return false;
                }
                else
                {
                    __isRunning = true;
                    return true;
                }
            }

            // Helper function to stop socket service, forwarded port
            public static bool Stop()
            {
                // The service is stopped before its port is closed. If either step fails,
                // __isRunning stays true.
                if (IsDeviceConnected())
                {
                    // Stop socket service
                    if (!DeInitService())
                    {
                        DBG.Log("ADB", "Unable to stop service");
                        return false;
                    }
                    // Close port
                    else if (!ClosePort())
                    {
                        DBG.Log("ADB", "Unable to close socket service port");
                        return false;
                    }
                    else
                    {
                        __isRunning = false;
                        return true;
                    }
                }
                else
                {
                    DBG.Log("ADB", "ADB did not detect device.");
                    return false;
                }
            }

            // Helper function to stop socket service, forwarded port
            public static bool StopForFF()
            {
                // Close port
                if (!ClosePort())
                {
                    DBG.Log("ADB", "Unable to close socket service port");
                    return false;
                }
                else
                {
                    __isRunning = false;
                    return true;
                }
            }

            // Helper function to check if socket service is running
            public static bool IsRunning()
            {
                return __isRunning;
            }

            // Helper function to get forwarded port ID
            public static int GetPortId()
            {
                return __tcpPort;
            }

            // Helper function to start socket service
            private static bool InitService()
            {
                // Start socket service
                string output = ExecuteADBCommand("shell start qdcmss", true, true);
                // Failure is detected by the text "Error" in the adb output, not by an exit code.
                if (output.Contains("Error"))
                    return false;

                // This short pause gives the service time to create its socket before the check
                // that follows.
                System.Threading.Thread.Sleep(50);

                output = ExecuteADBCommand("shell ls dev/socket/qdcmsocket", true, true);
                // The service counts as started only if its socket file exists.
                if (output.Contains("No such file"))
                    return false;

                return true;
            }

            // Helper function to stop socket service
            private static bool DeInitService()
            {
                // Stop socket service
                string output = ExecuteADBCommand("shell stop qdcmss", true, true);
                return !output.Contains("Error");
            }

            // Helper function to forward port
            private static bool ForwardPort()
            {
                string outputstr;
                // Port ID may not have been obtained yet. So request Windows to assign ID for us.
                if (__tcpPort < 0)
                {
                    //Forward a port followed by this session
                    outputstr = ExecuteADBCommand("forward tcp:0 local:qdcmsocket", false, true);
                    // Check error
                    if (!outputstr.Contains("Error") && !string.IsNullOrEmpty(outputstr))
                    {
                        // With tcp:0, adb picks a free host port and prints it, and that number is
                        // parsed here. If the output cannot be parsed, the port is reset to -1, so
                        // the next call requests a new one.
                        if (Int32.TryParse(outputstr, out __tcpPort))
                            return true;
                        __tcpPort = -1;
                        return false;
                    }
                    return false;
                }
                // If we have had valid ID before, then reuse it.
                else
                {
                    // An earlier port is reused so that clients holding the old number can still
                    // connect. The result of the re-forward is not checked.
                    int port = __tcpPort;
                    // Forward a port at the specified port followed by this session
                    string outputstr2 = ExecuteADBCommand("forward tcp:" + port.ToString() + " local:qdcmsocket", false, false);
                    return true;
                }
            }

            // Helper function to close port
            private static bool ClosePort()
            {
                // A value of -1 means no port is forwarded, so there is nothing to close.
                if (__tcpPort == -1)
                    return true;
                // Remove forwarded port
                string output = ExecuteADBCommand("forward --remove tcp:" + __tcpPort, false, true);
                string[] substr = output.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                // Only a single-line output containing lowercase "error" counts as failure. Any
                // other output clears the port.
                if (substr.Length == 1 && substr[0].Contains("error"))
                {
                    // Port wasn't closed properly
                    return false;
                }
                // The port is reset, so the next ForwardPort asks adb for a fresh port.
                __tcpPort = -1;
                return true;
            }


            #region SocketService variables
            /// <summary>
            /// A value of -1 means no port has been forwarded yet. ForwardPort and ClosePort rely
            /// on this value.
            /// </summary>
            private static int __tcpPort = -1;       // ADB communication port ID
            private static bool __isRunning = false; // Socket service status
            #endregion
        }
    }
}
