/*
 * Base class for services that handle intents by action name. Start runs OnStart, lets the
 * subclass register handlers and data descriptions, then registers the service with ServiceManager
 * under Name; Stop removes that registration. HandleIntent looks up the handler for the intent's
 * exact action in mHandleList. mActionList keeps upper-cased ActionDescriptor entries, which
 * FrameService exports. Exceptions from start-up and from handlers are logged, not thrown.
 */
using System;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public abstract class Service
    {
        #region ---Constructor

        public Service():
                this(string.Empty, string.Empty)
        { }

        public Service(string name):
            this(name,string.Empty)
        { }

        public Service(string name, string description)
        {
            this.Name = name;
            this.Category = string.Empty;
            this.Description = string.Empty;
            // New services are Public, so FrameService includes them in its export unless a
            // subclass changes Scope.
            this.Scope = ServiceScope.Public;

            this.mActionList = new NamedList<ActionDescriptor>();
        }


        #endregion

        #region --protected and public property
        /// <summary>
        /// Name of service
        /// </summary>
        public string Name
        { get; set; }

        public string Category
        { get; set; }

        /// <summary>
        /// For UI
        /// </summary>
        public string Description
        { get; set; }

        public ServiceScope Scope
        {
            get;set;
        }

        NamedList<ActionDescriptor> mActionList;
        internal NamedList<ActionDescriptor> ActionList
        {
            get { return mActionList; }
        }

        #endregion

        #region --public method
        public void Start()
        {
            try
            {
                // Order matters: handlers are in place before the service is registered, so no
                // broadcast can reach it without them. An exception at any step skips
                // registration.
                this.OnStart();
                this.RegisterHandlers();
                this.RegisterDataTypes();

                // RegisterService ignores an empty Name, which leaves the service unreachable by
                // name or by broadcast.
                ServiceManager.Get().RegisterService(this.Name, this);

                return;
            }
            catch (Exception ex)
            {
                LOG.Trace("Service", ex);
                string msg = "Failed to start service - ";
                if (this.Name != null)
                    msg += this.Name;

                LOG.Error("Service", msg);
            }
        }

        public void Stop()
        {
            this.OnStop();
            // Unregisters by the current Name, so renaming after Start leaves the old entry in
            // place.
            ServiceManager.Get().UnregisterService(this.Name);
        }

        /// <summary>
        /// Handle intent
        /// </summary>
        /// <param name="intent"></param>
        public void HandleIntent(Intent intent)
        {
            if (intent == null)
                return;

            string action = intent.Action;

            // Intents without an action are ignored, and their Status is left unchanged.
            if (action == null || action == string.Empty)
                return;

            try
            {
                // The match is case-sensitive, so a handler registered as "export" does not
                // receive "EXPORT".
                if (this.mHandleList.ContainsKey(action))
                {
                    // The hook runs only for actions this service handles, right before the
                    // handler.
                    this.OnHandleIntent(intent);
                    this.mHandleList[action](intent);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed without setting Error, so callers see whatever
                // Status the handler last set.
                LOG.Debug("Service", action + ":" + ex.Message);
            }
        }


        #region --virtual method

        protected virtual void OnHandleIntent(Intent intent)
        { }

        protected virtual void OnStart()
        { }

        protected virtual void OnStop()
        { }

        protected abstract void RegisterHandlers();

        protected abstract void RegisterDataTypes();

        /// <summary>
        /// A disposed service stops answering; services that hold resources override this.
        /// </summary>
        public virtual void Dispose()
        {
            this.Stop();
        }
        #endregion
        #endregion

        #region --protected method
        protected virtual void SetIntentHandler(string action, IntentHandler handle)
        {
            if (this.mHandleList == null)
            {
                this.mHandleList = new NamedList<IntentHandler>();
            }

            // A later registration for the same action replaces the earlier handler.
            if (this.mHandleList.ContainsKey(action))
            {
                this.mHandleList[action] = handle;
            }
            else
            {
                this.mHandleList.Add(action, handle);
            }


            // Descriptors are keyed by the upper-cased action, so "export" and "EXPORT" share one
            // descriptor while keeping separate handlers.
            string upper = action.ToUpper();
            if (!this.mActionList.ContainsKey(upper))
            {
                ActionDescriptor descriptor = new ActionDescriptor(upper);
                mActionList.Add(upper, descriptor);
            }

            return;
        }


        /// <summary>
        /// Set intent data type
        /// </summary>
        /// <param name="action"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        protected void SetDataType(string action, string name, Type type)
        {
            // Documents the entry with the type's full name; typeof(string), for example, gives
            // the description "System.String".
            this.SetDataType(action, name, type.ToString());
        }

        /// <summary>
        /// Set intent data, must double
        /// </summary>
        /// <param name="action"></param>
        /// <param name="pairs"></param>
        protected void SetDataType(string action, params string[] pairs)
        {
            if (pairs == null || pairs.Length == 0)
            {
                return;
            }

            // Creates the descriptor if the action has none yet, so data can be documented before
            // a handler exists, or without one.
            string upper = action.ToUpper();
            

            ActionDescriptor desc = null;
            if (this.mActionList.ContainsKey(upper))
            {
                desc = this.mActionList[upper];
            }
            else
            {
                desc = new ActionDescriptor(upper);
                mActionList.Add(upper, desc);
            }

            //Retrive information
            int c = pairs.Length / 2;
            string name = string.Empty;
            string des = string.Empty;
            // Pairs are read as name then description, and an odd trailing element is dropped:
            // five strings give two entries and the fifth is ignored. AddData skips entries with
            // empty names.
            for (int i = 0; i < c; i++)
            {
                name = pairs[2 * i];
                des = pairs[2 * i + 1];
                desc.AddData(name, des);
            }
        }
        #endregion

        #region --internal method
        public bool CanHandleIntent(Intent intent)
        {
            // Upper-cases the action before the lookup, but handlers are stored under the name as
            // registered, so this is true only for handlers registered in upper case.
            string code = intent.Action.ToUpper();
            return this.mHandleList.ContainsKey(code);
        }
        #endregion
        #region --private member
        /// <summary>
        /// Created with the instance, so SetIntentHandler normally finds it already non-null.
        /// </summary>
        private NamedList<IntentHandler> mHandleList =
            new NamedList<IntentHandler>();
        #endregion
    }
}
