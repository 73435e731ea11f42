using System;
using System.Linq;
using System.IO;
using System.Threading;
using QDCMTYPES;

namespace LANROREX
{
    public partial class ADB
    {
        /// <summary>
        /// This holds static state for one test-pattern app session: its forwarded port, colour
        /// space and display.
        /// </summary>
        public class TPGApp
        {
            private static int __tpgPort = -1;       // ADB communication port ID
            /// <summary>
            /// The value is kept to sRGB or P3 by SetColorSpace, and InitApp reads it when
            /// launching the app.
            /// </summary>
            private static int __colorSpaceIndex = 1; // 0, 1 -> SRGB, VENDOR_P3
            private static int __displayId = 0;      // display-id 0(primary),1(external)
            #region TPGApp variables
            private static bool __isInstalled = false; // TPG status
            private static bool __isRunning = false;   // TPG App status
            #endregion

            // Helper function to check if TPG app is running
            public static bool IsRunning()
            {
                return __isRunning;
            }

            // Helper function to start TPG app, forwarded port
            public static bool Start(uint displayId, Gamut target_gamut)
            {
                // The display id is stored here, but no code in this class reads it.
                __displayId = (int)displayId;

                // Any gamut other than sRGB maps to the P3 colour space.
                int index = (int)((target_gamut == Gamut.SRGB) ? ColorSpace.COLOR_SPACE_SRGB : ColorSpace.COLOR_SPACE_P3);

                SetColorSpace(index);

                // The app is only started while the socket service is running. Otherwise this
                // returns false without logging.
                if (SocketService.IsRunning())
                {
                    if (IsInstalled())
                    {
                        // Any earlier instance and its port are stopped first, so the app starts
                        // fresh with the new colour space.
                        Stop();
                        // The screen is woken and unlocked before launch, so the activity comes to
                        // the foreground.
                        UnlockScreen();

                        // Start TPG app.
                        if (!InitApp())
                        {
                            DBG.Log("ADB", "Unable to start app");
                            return false;
                        }

                        //Allow screen to be turned and display to be configured.
                        Thread.Sleep(80);

                        // Forward port
                        if (!ForwardPort())
                        {
                            DBG.Log("ADB", "Unable to forward app port");
                            return false;
                        }

                        __isRunning = true;
                        return true;
                    }
                    else
                    {
                        DBG.Log("ADB", "ADB did not detect TPG app installed on target");
                        return false;
                    }

                }
                else
                    return false;
            }

            // Helper function to start TPG app, forwarded port
            public static bool StartForFF()
            {
                // Forward port
                if (!ForwardPort())
                {
                    DBG.Log("ADB", "Unable to forward app port");
                    return false;
                }

                __isRunning = true;
                return true;
            }

            // Helper function to stop TPG app
            public static bool Stop()
            {
                if (IsInstalled())
                {
                    // Stop TPG app
                    if (!DeInitApp())
                    {
                        DBG.Log("ADB", "Unable to stop app");
                        return false;
                    }
                    // Close port
                    else if (!ClosePort())
                    {
                        DBG.Log("ADB", "Unable to close app port");
                        return false;
                    }

                    __isRunning = false;
                    return true;
                }
                else
                {
                    DBG.Log("ADB", "ADB did not detect TPG app installed on target");
                    return false;
                }
            }

            // Helper function to stop TPG app
            public static bool StopForFF()
            {
                // Close port
                if (!ClosePort())
                {
                    DBG.Log("ADB", "Unable to close app port");
                    return false;
                }

                __isRunning = false;
                return true;
            }

            // Helper function to get forwarded port ID
            public static int GetPortId()
            {
                return __tpgPort;
            }

            // Helper function to set TPG app render settings
            public static void SetColorSpace(int index)
            {
                // Only the sRGB and P3 indices are accepted. Any other value falls back to P3
                // instead of throwing.
                if (index == (int)ColorSpace.COLOR_SPACE_SRGB || index == (int)ColorSpace.COLOR_SPACE_P3)
                    __colorSpaceIndex = index;
                else
                {
                    DBG.Log("Invalid ColorSpace. Defaulting to P3");
                    __colorSpaceIndex = (int)ColorSpace.COLOR_SPACE_P3;
                }
            }

            // Helper function to check for tpg app versions
            private static bool CheckForUpgrade()
            {
                string outputstr;
                int version;
                string format;

                char[] charsToTrim = new char[] { };

                // Get tpg app version details
                outputstr = ExecuteADBCommand("shell dumpsys package com.talvavan.evnezo.qdcmtpg | grep versionCode", true, true).TrimStart(charsToTrim);

                // Check error
                if (!outputstr.Contains("Error") && !string.IsNullOrEmpty(outputstr))
                {
                    // Check for the version
                    format = "versionCode=";
                    // Only the two characters after "versionCode=" are parsed, so a version of 100
                    // or more reads as "10". A one-digit version followed by a space fails to
                    // parse, and the upgrade is then skipped.
                    if (Int32.TryParse(outputstr.Substring(format.Length, 2), out version))
                    {
                        DBG.Log("ADB", "Current Version: " + version);
                        // Versions below 9 trigger a reinstall from the bundled apk.
                        if (version < 9)
                            return InstallApp();
                    }
                }

                // This returns false both when no upgrade is needed and when the version cannot be
                // read.
                return false;
            }

            // Helper function to install TPG app
            private static bool InstallApp()
            {
                // Check if apk exists
                if (!File.Exists("tpg-app\\app-release.apk"))
                {
                    // Cannot proceed with installation
                    DBG.Log("ADB", "Unable to find the tpg app apk.");
                    return false;
                }
                // Install the app
                else if (ExecuteADBCommand("install \"" + "tpg-app\\app-release.apk" + "\"", true, true).Contains("Success"))
                {
                    __isInstalled = true;
                    // The logged version is a fixed number, not one read from the installed
                    // package.
                    int ver = 9;
                    DBG.Log("ADB", "Successfully installed version " + ver);
                    return true;
                }
                return false;
            }

            // Helper function to check if the app is installed. If not, install it.
            private static bool IsInstalled()
            {
                // The result is cached after the first positive check, so later uninstalls on the
                // device go unnoticed.
                if (__isInstalled)
                    return true;
                // Check if app is installed
                else if (ExecuteADBCommand("shell pm list packages | grep com.talvavan.evnezo.qdcmtpg", true, true).Contains("com.talvavan.evnezo.qdcmtpg"))
                {
                    DBG.Log("ADB", "Checking if TPG App upgrade is available...");
                    // Check for a different version
                    if (CheckForUpgrade())
                    {
                        DBG.Log("ADB", "Successfully upgraded the TPG App");
                    }

                    // An installed package counts as usable even when the upgrade attempt fails.
                    __isInstalled = true;
                    return true;
                }
                // Try installing the app
                else
                {
                    // If the package is missing, an install is tried, so calling this can change
                    // the device.
                    return InstallApp();
                }
            }

            // Helper function to start tpg app
            private static bool InitApp()
            {
                string command;
                string outputstr;
                string color;

                // start the tpg app
                if (__colorSpaceIndex == (int)ColorSpace.COLOR_SPACE_P3)
                    color = "9";
                else
                    color = "7";

                command = "shell vndservice call display.qservice 34 i32 0 i32 " + color;
                outputstr = ExecuteADBCommand(command, true, true);

                // The app is launched only if the display mode call returned non-empty output with
                // no "Error".
                if (!outputstr.Contains("Error") && !string.IsNullOrEmpty(outputstr))
                {
                    // -S force-stops any running instance and -W waits for the launch to finish.
                    // The colour space index is passed as a string extra.
                    command = "shell am start -S -W -n com.talvavan.evnezo.qdcmtpg/android.app.NativeActivity --es colorSpace \"" + Convert.ToString(__colorSpaceIndex) + "\"";

                    outputstr = ExecuteADBCommand(command, true, true);
                    if (!outputstr.Contains("Error") && !string.IsNullOrEmpty(outputstr))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }

            // Helper function to tear down TPG app
            private static bool DeInitApp()
            {
                // Stop TPG app
                return !ExecuteADBCommand("shell am force-stop com.talvavan.evnezo.qdcmtpg", true, true).Contains("Error");
            }

            // Helper function to forward port
            private static bool ForwardPort()
            {
                string outputstr;
                // Port ID may not have been obtained yet. So request Windows to assign ID for us.
                if (__tpgPort < 0)
                {
                    //Forward a port followed by this session
                    outputstr = ExecuteADBCommand("forward tcp:0 tcp:8845", false, true);
                    // Check error
                    if (!outputstr.Contains("Error") && !string.IsNullOrEmpty(outputstr))
                    {
                        // If parsing fails, the port is reset to -1, so the next call requests
                        // a new one.
                        if (Int32.TryParse(outputstr, out __tpgPort))
                            return true;
                        __tpgPort = -1;
                        return false;
                    }
                    return false;
                }
                // If we have had valid ID before, then reuse it.
                else
                {
                    // An earlier host port is reused, and the result of the re-forward is not
                    // checked.
                    int port = __tpgPort;
                    // Forward a port at the specified port followed by this session
                    string outputstr2 = ExecuteADBCommand("forward tcp:" + port.ToString() + " tcp:8845", false, false);
                    return true;
                }
            }

            // Helper function to close port
            private static bool ClosePort()
            {
                // A value of -1 means no forwarded port exists, so closing counts as success.
                if (__tpgPort == -1)
                    return true;
                // Remove forwarded port
                string output = ExecuteADBCommand("forward --remove tcp:" + __tpgPort, false, true);
                string[] substr = output.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                // Only single-line output containing lowercase "error" is treated as failure.
                if (substr.Length == 1 && substr[0].Contains("error"))
                {
                    // Port wasn't closed properly
                    return false;
                }
                // The port is cleared so that the next ForwardPort requests a new one.
                __tpgPort = -1;
                return true;
            }

            // Helper function to unlock screen on mobile target
            private static void UnlockScreen()
            {
                // Unlock mobile screen
                ExecuteADBCommand("shell input keyevent 224", true, false);
                // Key 224 wakes the device and key 82 sends the menu key to dismiss a swipe lock.
                // Only the wake call is given the first flag.
                ExecuteADBCommand("shell input keyevent 82", false, false);
            }

            // Helper function to perform pre-calibration setup
            private static void PerformPreCalibrationSetup()
            {
                // Disable auto-brightness
                ExecuteADBCommand("shell settings put system screen_brightness_mode 0", false, false);
                // Maximize brightness
                ExecuteADBCommand("shell settings put system screen_brightness 255", false, false);
                // Keep the screen on while plugged in
                ExecuteADBCommand("shell svc power stayon true", false, false);
                // Set a timeout of 24 hrs
                ExecuteADBCommand("shell settings put system screen_off_timeout 86400000", false, false);
            }

            // Helper function to perform post-calibration teardown
            private static void PerformPostCalibrationTeardown()
            {
                // Enable auto-brightness
                ExecuteADBCommand("shell settings put system screen_brightness_mode 1", false, false);
                // Set back to normal value
                ExecuteADBCommand("shell svc power stayon false", false, false);
                // Set back to default timeout of 60 seconds
                ExecuteADBCommand("shell settings put system screen_off_timeout 60000", false, false);
            }
        }
    }
}
