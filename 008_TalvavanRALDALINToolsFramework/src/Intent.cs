/*
 * Message object passed between callers and services: an action name plus keyed data inherited
 * from DataContainer. Run routes it to one service or broadcasts it, handlers report back through
 * Status, and Callback and ProgressReport notify the caller. Status changes raise StatusChanged
 * asynchronously, and a Done status fires Callback at once. When Sender is a Control, Callback and
 * ProgressReport run on that control's UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public class Intent:DataContainer
    {
        public Intent()
            : this(string.Empty)
        { }


        public Intent(string action)
        {
            this.mAction = action;
        }

        /// <summary>
        /// No action is set here, so Action must be assigned before Run, because
        /// Service.HandleIntent ignores an empty action.
        /// </summary>
        public Intent(Service service) :
            this(null, service)
        { }

        public Intent(Object sender,Service service)
        {
            this.mSender = sender;
            this.mService = service;
        }

        public Intent(Object sender,string action, IntentHandler callback)
        {
            this.mSender = sender;
            this.mAction = action;
            // Adding to a null delegate simply yields callback.
            this.Callback+= callback;
        }

        #region --public property

        private IntentStatus mStatus;
        public IntentStatus Status
        {
            get { return this.mStatus; }
            // Every assignment raises the change, even one that repeats the same value, and
            // setting Done also fires Callback.
            set
            {
                this.mStatus = value;
                this.OnStatusChanged();
            }

        }

        private string mAction = string.Empty;
        public string Action
        {
            get { return mAction; }
            set { mAction = value;}
        }

        private Object mSender;
        public object Sender
        { 
            get { return mSender; }
            set { mSender = value; }
        }

        private Service mService;
        protected Service Service
        {
            get { return this.mService; }
            set { this.mService = value; }
        }


        public IntentHandler ProgressReport
        {
            get;
            set;
        }
        public IntentHandler Callback
        {
            get;
            set;
        }

        public override void Clear()
        {
            base.Clear();
            // Drops data, StatusChanged subscribers and Callback, and resets Status through the
            // field so no event fires. Action, Sender, ProgressReport and the target service are
            // kept.
            this.StatusChanged = null;
            this.Callback = null;
            this.mStatus = IntentStatus.Initial;
        }


        #endregion

        #region -- public method
        public void PostError(string message)
        {
            // Status is set before message is stored, so a StatusChanged handler that runs
            // immediately may not yet see "message".
            this.Status = IntentStatus.Error;
            this.SetData("message", message);
        }

        public void Run()
        {
            //Get service
            if (mService != null)
            {
                // A bound service takes the intent directly, and Run returns before the Callback
                // step below, so on this path Callback fires only if a handler sets Done.
                mService.HandleIntent(this);
                return;
            }

            ServiceManager nav = ServiceManager.Get();

            // Without a "service" entry the lookup uses an empty name, which RegisterService
            // refuses to store, so the intent falls through to Broadcast.
            string service = this.GetData<string>("service", string.Empty);
            Service serv = nav.GetService(service);
            if (serv != null)
            {
                serv.HandleIntent(this);
            }
            else
            {
                nav.Broadcast(this);
            }

            // If a handler already set Done, Callback has fired once through the status setter and
            // is not fired again here.
            if (this.Status != IntentStatus.Done)
                this.OnCallback();
        }

        public void AsyncRun()
        {
            // Runs the same routing on a background thread named Intent, so handlers and callbacks
            // run there unless marshalled through a Control sender; the thread does not keep the
            // process alive.
            new System.Threading.Thread(Run)
            {
                IsBackground = true,
                Name="Intent"
            }.Start();
        }

        /// <summary>
        /// Run a action
        /// </summary>
        /// <param name="action"></param>
        public static void Run(string action)
        {
            // Fire-and-forget form with no sender, data or callback, so the action is broadcast
            // and nothing reports back.
            Intent intent = new Intent(action);
            intent.Run();
        }

        public bool Alike(Intent intent)
        {
            if (intent == null)
                return false;

            if (intent.Action != this.Action)
                return false;

            // Compares only the action and the set of data keys, not their values or order: keys
            // a,b and b,a are alike, while a and a,b are not. Key lists hold no duplicates, so
            // equal counts plus containment mean equal sets.
            List<string> keys1 = this.Keys;
            List<string> keys2 = intent.Keys;
            if (keys1.Count != keys2.Count)
            {
                return false;
            }

            for (int i = 0; i < keys1.Count; i++)
            {
                if (!keys2.Contains(keys1[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public virtual void Clone(Intent src)
        {
            // Existing keys are overwritten and extra ones kept; Action, Status and the target
            // service are not copied.
            foreach (string key in src.Keys)
            {
                this.SetData(key, src.GetData(key));
            }

            this.Sender = src.Sender;
            this.ProgressReport = src.ProgressReport;
            this.Callback = src.Callback;
        }

        #endregion

        #region --Event
        public event EventHandler<EventArgs> StatusChanged;

        private void OnStatusChanged()
        {
            EventHandler<EventArgs> handle = this.StatusChanged;
            //控件，对invokerequired并异步调用。也不能有返回值
            var ctrl = this.Sender as Control;
            // A Control sender that needs invoking gets all handlers queued on its UI thread
            // without waiting. Otherwise each handler is started separately on the thread pool,
            // even when the Control is on its own thread, so handlers never run inline.
            if (handle != null && ctrl != null&&ctrl.InvokeRequired)
            {
                ctrl.BeginInvoke(handle, this,EventArgs.Empty);
            }
            else if (handle != null)
            {
                foreach (EventHandler<EventArgs> h in handle.GetInvocationList())
                    h.BeginInvoke(this, null, new AsyncCallback(this.OnEndStatusChanged), null);
            }

            if (this.Status == IntentStatus.Done)
            {
                OnCallback();
            }
        }

        /// <summary>
        /// Completion callback for BeginInvoke; it does nothing.
        /// </summary>
        private void OnEndStatusChanged(IAsyncResult done)
        {
            return;
        }

        private void OnCallback()
        {
            if (this.Callback == null)
            {
                return;
            }

            // Unlike the status handlers, Callback runs synchronously: Control.Invoke blocks until
            // the UI thread has run it, and otherwise it runs on the current thread.
            if (this.Sender is System.Windows.Forms.Control)
            {
                var handle = this.Sender as System.Windows.Forms.Control;
                if(handle!=null && handle.InvokeRequired)
                {
                    handle.Invoke(Callback,new object[]{this});
                    return;
                }

                Callback.Invoke(this);
            }
            else
            {
                Callback.Invoke(this);
            }
        }

        public void SetProgress(int current, int total)
        {
            // Without a ProgressReport, the progress values are not stored either.
            if (ProgressReport == null)
                return;

            // The values are stored before the report so the handler can read them from the
            // intent; SetProgress(3, 10) leaves progress_current at 3 and progress_total at 10.
            SetData("progress_current", current);
            SetData("progress_total", total);

            if (this.Sender is System.Windows.Forms.Control)
            {
                var handle = this.Sender as System.Windows.Forms.Control;
                if (handle != null && handle.InvokeRequired)
                {
                    handle.Invoke(ProgressReport, new object[] { this });
                    return;
                }

                ProgressReport.Invoke(this);
            }
            else
            {
                ProgressReport.Invoke(this);
            }

        }
        #endregion



    }
}
