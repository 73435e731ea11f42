/*
 * Handles assertions and logging for the program. When its condition is false, each Assert
 * overload writes a message to the console and then passes the same text to Module1.Crash. Each
 * Log overload first starts SystemLogger if it is not running, then raises OnLog with a level,
 * category and message.
 */
namespace LANROREX
{
    using System;

    public class DBG
    {
        /// <summary>
        /// This static event is shared by the whole program. With no subscribers, Log calls still
        /// start SystemLogger, but the message goes nowhere.
        /// </summary>
        public static event SystemLogEventHandler OnLog;

        public static void Assert(bool condition, string msg, string detail)
        {
            string str3;
            if (!condition)
            {
                string str2 = " | ";
                // With msg "x" and detail "y" this gives "Assertion Failed!  | x | y". There are
                // two spaces because the prefix ends in a space and the separator starts with one.
                str3 = "Assertion Failed! " + str2 + msg + str2 + detail;
                Console.WriteLine(str3);
                Module1.Crash(str3);
            }
        }

        public static void Assert(bool condition)
        {
            if (!condition)
            {
                string str = "Assertion Failed!";
                Console.WriteLine(str);
                Module1.Crash(str);
            }
        }

        public static void Assert(bool condition, string msg)
        {
            if (!condition)
            {
                string str2 = "Assertion Failed! | " + msg;
                Console.WriteLine(str2);
                Module1.Crash(str2);
            }
        }

        public static void Log(string category, string message)
        {
            if (!SystemLogger.IsRunning())
            {
                SystemLogger.Start();
            }
            if (OnLog != null)
            {
                OnLog(SystemLogLevel.Info, category, message);
            }
        }

        public static void Log(string message)
        {
            // The category is empty, so subscribers get the message at Info level with no
            // category.
            string str = "";
            if (!SystemLogger.IsRunning())
            {
                SystemLogger.Start();
            }
            if (OnLog != null)
            {
                OnLog(SystemLogLevel.Info, str, message);
            }
        }

        public static void Log(SystemLogLevel level, string category, string message)
        {
            if (!SystemLogger.IsRunning())
            {
                SystemLogger.Start();
            }
            if (OnLog != null)
            {
                OnLog(level, category, message);
            }
        }
    }
}
