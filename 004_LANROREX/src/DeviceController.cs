/*
 * Drives an Android device over ADB by building adb command strings, passing them to
 * ADB.RunCommand and judging success only from the text that comes back. The stay-awake commands
 * and SendAdbCommand go through SendAdbCommandSequence, which fails on any "Error" or "error" in
 * the output. The picture and video methods push a local file into /sdcard and open it with a VIEW
 * intent. Delete, pause and stop treat any non-empty output as failure. No state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QDCMTYPES;


namespace LANROREX
{
    // ========================================================================
    // Device Controller
    // Allow to send event to the device
    // ========================================================================
    public partial class DeviceController
    {

        // Send a command to keep display ON
        public static bool PreventTimeout()
        {
            // The svc power stayon flag keeps the device screen from timing out; AllowTimeout
            // sends the same command with false to undo it.
            string stayOnCommand = "shell svc power stayon true";

            var commandSequence = new List<string>();
            commandSequence.Add(stayOnCommand);

            return SendAdbCommandSequence(commandSequence);
        }

        // Send a command to set back the default timeout
        public static bool AllowTimeout()
        {
            string stayOnDefaultCommand = "shell svc power stayon false";

            var commandSequence = new List<string>();
            commandSequence.Add(stayOnDefaultCommand);

            return SendAdbCommandSequence(commandSequence);
        }

        // Play video on device
        public static PLAY_VIDEO_RESULT PlayVideo(string pathFileVideo)
        {
            if (!File.Exists(pathFileVideo))
            {
                return PLAY_VIDEO_RESULT.FILE_NOT_FOUND;
            }

            // The output of push is not checked here, so success is judged only from the later am
            // start reply.
            ADB.RunCommand("push \"" + pathFileVideo + "\" /sdcard/Movies");

            // Auto-rotate is switched off first so that the fixed user_rotation 1 (90 degrees) is
            // the orientation used when the player opens.
            ADB.RunCommand("shell settings put system accelerometer_rotation 0");
            ADB.RunCommand("shell settings put system user_rotation 1");

            var answer = ADB.RunCommand("shell am start -a android.intent.action.VIEW -d " + QuoteForShell("file:///sdcard/Movies/" + Path.GetFileName(pathFileVideo)) + " -t video/*");

            // Success needs a non-empty reply with no "Error"; this match is case-sensitive,
            // unlike the one in SendAdbCommandSequence.
            if (!answer.Contains("Error") && !String.IsNullOrEmpty(answer))
            {
                return PLAY_VIDEO_RESULT.OK;
            }
            else
            {
                DBG.Log("Cannot play video /sdcard/Movies/" + Path.GetFileName(pathFileVideo) + " on device");
                return PLAY_VIDEO_RESULT.PLAYER_NOT_FOUND;
            }
        }

        // Show a picture on device
        public static SHOW_PICTURE_RESULT ShowPicture(string pathFilePicture)
        {
            if (!File.Exists(pathFilePicture))
            {
                return SHOW_PICTURE_RESULT.FAILURE_CANNOT_FIND_PICTURE_FILE;
            }

            ADB.RunCommand("push \"" + pathFilePicture + "\" /sdcard/Pictures");

            var answer = ADB.RunCommand("shell am start -a android.intent.action.VIEW -d " + QuoteForShell("file:///sdcard/Pictures/" + Path.GetFileName(pathFilePicture)) + " -t image/*");

            if (!answer.Contains("Error") && !String.IsNullOrEmpty(answer))
            {
                return SHOW_PICTURE_RESULT.SUCCESS;
            }
            DBG.Log("Cannot show picture /sdcard/Pictures/" + Path.GetFileName(pathFilePicture) + " on device");
            return SHOW_PICTURE_RESULT.FAILURE_CANNOT_LAUNCH_ADB;
        }

        // Delete the given video on device
        public static PLAY_VIDEO_RESULT DeleteVideo(string video)
        {
            // The argument is a name relative to /sdcard/Movies, e.g. "clip.mp4". rm prints
            // nothing when it succeeds, so any output at all is taken as a failure.
            var answer = ADB.RunCommand("shell rm " + QuoteForShell("/sdcard/Movies/" + video));

            if (answer != "")
            {
                DBG.Log("Cannot remove video /sdcard/Movies/" + video + " on device");
                return PLAY_VIDEO_RESULT.DELETE_ERROR;
            }

            return PLAY_VIDEO_RESULT.OK;
        }

        // Pause the video to device
        public static PLAY_VIDEO_RESULT PauseVideo()
        {
            // Key code 85 is the media play/pause key, which toggles, so a second call resumes
            // playback.
            var answer = ADB.RunCommand("shell input keyevent 85");

            if (answer != "")
            {

                DBG.Log("Cannot pause video on device");
                return PLAY_VIDEO_RESULT.ERROR_SENDING_EVENT_PAUSE; ;
            }

            return PLAY_VIDEO_RESULT.OK;
        }

        // Stop the video to device
        public static PLAY_VIDEO_RESULT StopVideo()
        {
            // Key code 4 is the Back key: it leaves the player rather than sending a media stop.
            var answer = ADB.RunCommand("shell input keyevent 4");

            if (answer != "")
            {
                DBG.Log("Cannot stop video on device");
                return PLAY_VIDEO_RESULT.ERROR_SENDING_EVENT_STOP;
            }

            return PLAY_VIDEO_RESULT.OK;
        }

        // Send a single command to the device
        public static bool SendAdbCommand(string command)
        {
            var commandSequence = new List<string>();
            commandSequence.Add(command);

            return SendAdbCommandSequence(commandSequence);
        }

        // Send commands to the device one after the other; stops at the first that reports an error
        private static bool SendAdbCommandSequence(List<string> commandSequence)
        {
            // An empty list sends nothing and returns true.
            foreach (string command in commandSequence)
            {
                var answer = ADB.RunCommand(command);
                if (answer.Contains("Error") || answer.Contains("error"))
                {
                    DBG.Log("Command failed on device: " + command + "\n" + answer);
                    return false;
                }
            }
            return true;
        }

        // Quote a value so the device shell takes it as one literal argument
        private static string QuoteForShell(string value)
        {
            // Inside single quotes the device shell expands nothing. Each embedded quote closes
            // the string, adds an escaped quote and reopens it, so it's becomes 'it'\''s', and
            // null becomes ''.
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }
    }
}
