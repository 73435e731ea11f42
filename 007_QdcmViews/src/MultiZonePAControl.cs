using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;

namespace QdcmViews
{
    /// <summary>
    /// Summary description for MultiZonePAControl.
    /// </summary>
    public class MultiZonePAControl : UserControl, IWorkflowView
    {
        /// <summary>
        /// Stays null in the code shown, so the components.Dispose() call only runs if designer
        /// code assigns it.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Holds the hosted V1 or V2 panel. It is null until a device connects and also when panel
        /// creation fails. Every member below checks it first.
        /// </summary>
        private IWorkflowView ctrlWorkflowView;//ctrlMultiZonePA

        public MultiZonePAControl()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Since C# does not rely on connecting HWND to .NET control
                // Need to access the Handle property to create the window handle
                IntPtr ptrTemp = this.Handle;

                // Until the first DEVICE_CONNECTED notification, every forwarding member takes its
                // null branch.
                ctrlWorkflowView = null;

                // subscribe to frame notifications
                FrameNotifier.Subscribe(new NotificationHandler(HandleNotification), this);
            }
            catch (Exception)
            {
                // Releases the window handle that was already created before the exception is
                // rethrown.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) //-V3102  
        {
            // Components are only released on an explicit Dispose call. A finalizer call only
            // reaches the base class.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    // In the finally block, so the base control is disposed even if releasing
                    // components throws.
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MultiZonePAControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Name = "MultiZonePAControl";
            this.Size = new System.Drawing.Size(1400, 785);
            this.ResumeLayout(false);
        }
        #endregion

        #region Notification Handler

        /// <summary>
        /// Handles the notifications sent by the client
        /// </summary>
        /// <param name="note"></param>
        private void HandleNotification(Notification note)
        {
            //
            // Device connected
            //
            if (note.ID == "DEVICE_CONNECTED")
            {
                // Since we rebuild our UI for the connected device, we
                // need to get rid of our current version.
                this.Controls.Clear();
                // Cleared first so that a failed device query or failed construction leaves no
                // forwarding to a panel that has been removed.
                ctrlWorkflowView = null;

                Intent intentGetDeviceInfo = new Intent("GET_DEVICE_INFO");
                intentGetDeviceInfo.Run();

                // When the query fails the view stays empty and ctrlWorkflowView stays null.
                if (intentGetDeviceInfo.Status != IntentStatus.Error)
                {
                    string mdpVer = (intentGetDeviceInfo.GetData("mdp") as string);
                    // The cast throws if "has_frame_capture" is missing or not a bool; only the V2
                    // panel uses the flag.
                    bool bHasFrameCaptureFromInfo = (bool)intentGetDeviceInfo.GetData("has_frame_capture");
                    UserControl ctrlMultiZonePA = null;
                    // Only these exact version strings pick V1. Any other value, including null,
                    // picks V2.
                    if (mdpVer == "MDP5.1.0" || mdpVer == "MDP5.1.1" || mdpVer == "MDP5.1.2"
                        || mdpVer == "MDP5.1.3" || mdpVer == "MDP5.1.5" || mdpVer == "MDP5.1.6"
                        || mdpVer == "MDP5.1.8" || mdpVer == "MDP5.1.9" || mdpVer == "MDP5.1.10"
                        || mdpVer == "MDP5.1.12")
                    {
                        // A constructor exception is logged and not rethrown, so one bad device
                        // does not break the notification handler.
                        try
                        {
                            ctrlMultiZonePA = new MultiZonePAControl_V1();
                        }
                        catch (Exception e)
                        {
                            LOG.Error("MultiZone PA", "Initialization Error V1 [" + e.Message + "]");
                        }
                    }
                    else
                    {
                        try
                        {
                            ctrlMultiZonePA = new MultiZonePAControl_V2(bHasFrameCaptureFromInfo);
                        }
                        catch (Exception e)
                        {
                            LOG.Error("MultiZone PA", "Initialization Error V2 [" + e.Message + "]");
                        }
                    }

                    if (ctrlMultiZonePA != null)
                    {
                        // Setting Parent adds the panel to Controls, replacing the contents
                        // cleared above.
                        ctrlMultiZonePA.Parent = this;
                        ctrlMultiZonePA.Dock = DockStyle.Fill;
                        // Becomes null if the panel does not implement IWorkflowView, which turns
                        // every forwarded call into the logged null path.
                        ctrlWorkflowView = ctrlMultiZonePA as IWorkflowView;
                    }
                    else
                    {
                        LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::HandleNotification() Coding Error. Unexpected null pointer");
                    }
                }
            }
        }

        #endregion // Notification Handler 

        #region IWorkflowView Members

        /// <summary>
        /// Get notified when this view is entered
        /// </summary>
        public virtual void EnterView()
        {
            // The null branch here and below is hit before any device connects or after panel
            // creation fails.
            if (ctrlWorkflowView != null)
            {
                ctrlWorkflowView.EnterView();
            }
            else
            {
                LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::EnterView() Coding Error. Unexpected null pointer");
            }
        }

        /// <summary>
        /// Get notified when this view is exited
        /// </summary>
        public virtual void LeaveView()
        {
        }

        /// <summary>
        /// Indicates whether the user can move off of this view to the next view.
        /// </summary>
        public virtual bool AllowNext 
        {
            get
            {
                if (ctrlWorkflowView != null)
                {
                    return ctrlWorkflowView.AllowNext;
                }
                else
                {
                    LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::AllowNext::get() Coding Error. Unexpected null pointer");
                    // Without a panel, moving forward is blocked.
                    return false;
                }
            }   
        }

        /// <summary>
        /// Indicates whether the user can go from this view back to the previous view.
        /// </summary>
        public virtual bool AllowBack 
        {
            get
            {
                if (ctrlWorkflowView != null)
                {
                    return ctrlWorkflowView.AllowBack;
                }
                else
                {
                    LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::AllowBack::get() Coding Error. Unexpected null pointer");
                    // Without a panel, going back is still allowed, so the user is never stuck on
                    // an empty view.
                    return true;
                }
            }      
        }

        /// <summary>
        /// Called to persist the state of this control
        /// </summary>
        /// <param name="xnode"></param>
        public virtual void SaveSetting(XElement xnode)
        {
            if (ctrlWorkflowView != null)
            {
                ctrlWorkflowView.SaveSetting(xnode);
            }
            else
            {
                LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::SaveSetting() Coding Error. Unexpected null pointer");
            }
        }

        /// <summary>
        /// Called to restore the state of this control
        /// </summary>
        /// <param name="xnode"></param>
        public virtual bool LoadSetting(XElement xnode)
        {
            if (ctrlWorkflowView != null)
            {
                return ctrlWorkflowView.LoadSetting(xnode);
            }
            else
            {
                LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::LoadSetting() Coding Error. Unexpected null pointer");
                // Reports that nothing was restored because there was no panel to restore.
                return false;
            }
        }

        /// <summary>
        /// Restores the default values to all of the controls on the view
        /// </summary>
        public virtual void ApplyDefault()
        {
            if (ctrlWorkflowView != null)
            {
                ctrlWorkflowView.ApplyDefault();
            }
            else
            {
                LOG.Debug("Multi-color Zone PA", "MultiZonePAControl::ApplyDefault() Coding Error. Unexpected null pointer");
            }
            
        }

        /// <summary>
        /// Applies the settings on all the control on the view
        /// </summary>
        public virtual void ApplySettings()
        {

        }

        #endregion // IWorkflowView Members
    }
}
