/*
 * Broadcast message carrying an ID, a text message, a sender and keyed data from DataContainer.
 * Send passes it to FrameNotifier, which delivers it to every subscriber before Send returns.
 */
using System;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class Notification:DataContainer
    {
        public Notification()
        {
        }

        public Notification(String ID)
        {
            this.mID = ID;
        }

        string mID = string.Empty;
        public string ID
        {
            get { return mID; }
            set { mID = value; }
        }

        private string mMessage = string.Empty;
        public string Message
        {
            get { return mMessage; }
            set { mMessage = value; }
        }

        private object mSender;
        public object Sender
        {
            get { return mSender; }
            set { mSender = value; }
        }

        public void Send()
        {
            FrameNotifier.Notify(this);
        }
        
        /// <summary>
        /// Creates a notification with only an ID and sends it at once.
        /// </summary>
        public static void Send(String ID)
        {
            Notification note = new Notification(ID);
            note.Send();
        }


    }
}
