/*
 * Process-wide publish/subscribe hub for Notification objects. Subscribers register a handler,
 * optionally with a control. Notification.Send calls Notify, which raises a private event whose
 * only handler is HandleNotification (attached in the constructor), and that method calls every
 * subscriber in turn. Delivery is synchronous on the sending thread, except that a subscriber
 * whose control needs invoking is called through Control.Invoke, which blocks until its UI thread
 * has run it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class FrameNotifier
    {
        #region --Singleton and some static-methods

        private static FrameNotifier sInstance; 
        private FrameNotifier()
        {
            this.NewNotification += new EventHandler<EventArgs>(this.HandleNotification);
        }

        /// <summary>
        /// Creates the single instance on first use; Subscribe, UnSubscribe and Notify all go
        /// through it.
        /// </summary>
        private static FrameNotifier Get()
        {
            if (sInstance == null)
            {
                sInstance = new FrameNotifier();
            }

            return sInstance;
        }
        #endregion

        #region --Event
        private event EventHandler<EventArgs> NewNotification;
        
        private void OnNewNotification(Notification note)
        {
            EventHandler<EventArgs> handle = this.NewNotification;
            if (handle != null)
            {
                // The notification travels as the event's sender argument, which
                // HandleNotification casts back.
                handle(note,EventArgs.Empty);
            }
        }

        private void OnEndInvoke(IAsyncResult done)
        {
            return;
        }
        #endregion

        #region Rotuine

        #region --Internal use

        public void HandleNotification(object sender,EventArgs e)
        {
            Notification note = sender as Notification;
            if (note == null)
                return;

            // Iterates a snapshot, so a handler may subscribe or unsubscribe during delivery
            // without disturbing the loop; such changes take effect from the next notification.
            foreach (NotificationItem item in this.mList.ToArray())
            {
                try
                {
                    if (item.Control != null && item.Control.InvokeRequired)
                    {
                        NotificationHandler handle = new NotificationHandler(item.Handler);
                        item.Control.Invoke(handle, new object[] { note });
                    }
                    else
                    {
                        item.Handler(note);
                    }
                }
                catch (Exception ex)
                {
                    // An exception from one subscriber is logged, and the remaining subscribers
                    // still receive the note.
                    LOG.Trace("Framework", ex);
                }
            }
        }

        private class NotificationItem
        {
            public NotificationHandler Handler;
            public System.Windows.Forms.Control Control;
        }

        #endregion

        #region ---Public use
        
        private List<NotificationItem> mList = new List<NotificationItem>();
        private void Add(NotificationHandler handler, Control ctrl)
        {
            NotificationItem item = new NotificationItem();
            item.Handler = handler;
            item.Control = ctrl;
            // There is no duplicate check, so subscribing the same handler twice delivers each
            // note to it twice.
            this.mList.Add(item);
        }

        private void Remove(NotificationHandler handler)
        {
            // Removes every entry whose handler equals the given delegate, so one call undoes all
            // duplicate subscriptions.
            this.mList.RemoveAll(item => item.Handler == handler);
        }

        public static void Subscribe(NotificationHandler handler, Control ctrl = null)
        {
            FrameNotifier.Get().Add(handler,ctrl);
        }

        public static void UnSubscribe(NotificationHandler handler)
        {
            FrameNotifier.Get().Remove(handler);
        }

        internal static void Notify(Notification note)
        {
            if (note == null)
            {
                return;
            }

            FrameNotifier.Get().OnNewNotification(note);
        }
        #endregion
        
        #endregion
    }
}
