/*
 * Logging front end. Info, Warning, Error and WriteLine go through a lazily created singleton that
 * raises NewMessage with the level, category, message and a shared LogFormat. Their output
 * therefore reaches only handlers added with AttachHandler, and with none attached these messages
 * are dropped. Debug and Trace bypass the event and print straight to the console.
 */
using System;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public sealed class LOG
    {
        #region --Instance
        private LogFormat mFmt;
        private LOG()
        {
            this.mFmt = new LogFormat();
        }

        private static LOG sInstance;
        internal static LOG Get()
        {
            if (sInstance == null)
            {
                sInstance = new LOG();
            }

            return sInstance;
        }
        #endregion

        #region --Write method
        private void Write(string category,string message)
        {
            // WriteLine messages are logged at Info level with an empty category.
            Write(LogLevel.Info, category, message, true);
            
        }

        private void Write(LogLevel level, string category, string message, bool newline=true)
        {
            try
            {
                // One LogFormat instance is shared by all calls, and NewLine is set just before
                // each dispatch, so handlers must read it during the call rather than keep the
                // object.
                mFmt.NewLine = newline;
                //Write message
                OnNewMessage(level,category,message);
            }
            catch (Exception ex)
            {
                // A throwing handler is reported on the console, and the handlers after it miss
                // that message, because the event's invocation list runs as one multicast call.
                Console.WriteLine("Log error:" + ex.Message);
                return;
            }

        }
        
        #endregion

        #region --Event

        public event LogHandler NewMessage;

        private void OnNewMessage(LogLevel level, string category, string message)
        {
            LogHandler onNewMessage = this.NewMessage;
            if (onNewMessage != null)
            {
                onNewMessage(level, category, message, this.mFmt);
            }
        }

        #endregion

        #region --static member

        public static void WriteLine(params string[] args)
        {
            LOG log = LOG.Get();

            // Each argument becomes its own message, in order.
            for (int i = 0; i < args.Length; i++)
            {
                log.Write(string.Empty,args[i]);
            }
        }

        private static void Log(LogLevel level, string category, string message, bool newline = true)
        {
            LOG.Get().Write(level,category,message,newline);
        }

        public static void Debug(string category, string message)
        {
            // Not passed to NewMessage handlers.
            Console.WriteLine("[DEBUG]:"+category + "|" + message);
        }

        public static void Info(String category, String message)
        {
            LOG.Log(LogLevel.Info, category, message);
        }

        public static void Info(String category, String message, bool newline)
        {
            LOG.Log(LogLevel.Info, category, message, newline);
        }

        public static void Warning(String category,String message)
        {
            LOG.Log(LogLevel.Warning,category, message);
        }

        public static void Error(String category,String message)
        {
            LOG.Log(LogLevel.Error,category, message);
        }

        public static void Trace(string tag, Exception ex)
        {
            // Prints a "Stack Trace" header under the tag, then the exception's message and stack
            // trace under the category "Trace".
            LOG.Debug(tag, "Stack Trace");
            LOG.Trace(ex);
        }

        private static void Trace(Exception ex)
        {
            LOG.Debug("Trace", ex.Message);
            LOG.Debug("Trace", ex.StackTrace);
        }

        #endregion

        #region --Method for handler-management
        public static void AttachHandler(LogHandler handler)
        {
            // This class offers no way to remove a handler.
            LOG.Get().NewMessage += handler;
        }

        #endregion
    }
}
