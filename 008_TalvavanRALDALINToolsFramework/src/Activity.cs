/*
 * Base class for UI activities. Initialize runs OnInitialize and then OnRegisterView, where a
 * subclass can call RegisterView. RegisterView hands a ViewDescriptor to any service handling
 * "MAIN_EXTEND_VIEW" by running an intent that carries it under the key "descriptor".
 */
using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public abstract class Activity
    {
        #region --Constructor
        public Activity()
        {
        }

        /// <summary>
        /// The finalizer calls OnClose, so that hook runs on the garbage collector's finalizer
        /// thread at an unpredictable time.
        /// </summary>
        ~Activity()
        {
            OnClose();
        }

        #endregion

        #region --public method
        public void Initialize()
        {
            this.OnInitialize();
            this.OnRegisterView();
        }

        #region virtual method
        protected virtual void OnInitialize()
        { }

        protected virtual void OnClose()
        { }

        protected virtual void OnRegisterView()
        { }
        #endregion

        #endregion

        #region --protected method
        protected void RegisterView(ViewDescriptor desc)
        {

            try
            {
                Intent intent = new Intent();
                intent.Action = "MAIN_EXTEND_VIEW";
                // A null descriptor returns before the intent runs, so no service sees it.
                if (desc == null) return;

                intent.SetData("descriptor", desc);
                // Run is synchronous, and with no "service" entry the intent is broadcast to the
                // registered services in turn.
                intent.Run();
            }
            catch (Exception ex)
            {
                LOG.Debug("Framework", ex.Message);
                LOG.Error("Framework", "Failed to load view - " + desc.Text);
            }

            return;
        }
        #endregion
    }
}
