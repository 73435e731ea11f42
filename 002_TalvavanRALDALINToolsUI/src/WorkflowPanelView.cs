using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A page of a workflow. Changing AllowNext or AllowBack asks the workflow host to enable or
    /// disable its button for this page; the host calls OnNext or OnBack before it leaves the page.
    /// </summary>
    public class WorkflowPanelView : BindableView, IWorkflowView
    {
        protected bool mAllowNext = true;
        protected bool mAllowBack = true;

        public virtual bool AllowNext
        {
            get { return mAllowNext; }
            set
            {
                if (mAllowNext == value) return;
                mAllowNext = value;
                SendNavRequest(value ? "ENABLE_NEXT" : "DISABLE_NEXT");
            }
        }

        public virtual bool AllowBack
        {
            get { return mAllowBack; }
            set
            {
                if (mAllowBack == value) return;
                mAllowBack = value;
                SendNavRequest(value ? "ENABLE_BACK" : "DISABLE_BACK");
            }
        }

        private void SendNavRequest(string action)
        {
            Intent intent = new Intent(action);
            intent.SetData("view", this);
            intent.Run();
        }

        #region IWorkflowView
        public virtual void EnterView()
        {
        }

        public virtual void LeaveView()
        {
        }

        public virtual void SaveSetting(XElement xnode)
        {
        }

        /// <summary>
        /// A page with nothing to load has nothing that failed.
        /// </summary>
        public virtual bool LoadSetting(XElement xnode)
        {
            return true;
        }

        public virtual void ApplyDefault()
        {
        }

        public virtual void ApplySettings()
        {
        }
        #endregion

        public virtual void OnNext()
        {
        }

        public virtual void OnBack()
        {
        }
    }
}
