/*
 * Shows a workflow view with a fixed title bar and a lower area that is filled at run time. The
 * constructor subscribes HandleNotification to frame notifications. When a WORKFLOW_START
 * notification arrives, the handler runs a GET_DEVICE_INFO intent and, by the returned mdp
 * version, places either a SampleControl or a TextBox with a version message in panelSub.
 * EnterView and LeaveView change the title text, and SaveSetting and LoadSetting write and read
 * one fixed sample_ctrl element in a settings XML tree.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.UI;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    public class DynamicSample : UserControl, IWorkflowView
    {
        /// <summary>
        /// Docked to the top at 100 pixels high and holding lbTitle, so the title stays above
        /// whatever is added to panelSub.
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Fills the space under panel1; HandleNotification parents the control it creates here.
        /// </summary>
        private Panel panelSub;
        private Label lbTitle;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        public DynamicSample()
        {
            try
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();

                // Next starts disabled and Back enabled; nothing in this class changes either
                // afterwards.
                this.AllowNext = false;
                this.AllowBack = true;

                // Subscribing comes after InitializeComponent, so by the time the handler can run,
                // panelSub and lbTitle already exist.
                FrameNotifier.Subscribe((NotificationHandler)HandleNotification, this);
            }
            catch
            {
                // If designer setup or subscribing throws, the partly built control is disposed
                // before the exception goes on to the caller.
                this.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelSub = new System.Windows.Forms.Panel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(564, 100);
            this.panel1.TabIndex = 0;
            // 
            // panelSub
            // 
            this.panelSub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSub.Location = new System.Drawing.Point(0, 100);
            this.panelSub.Name = "panelSub";
            this.panelSub.Size = new System.Drawing.Size(564, 352);
            this.panelSub.TabIndex = 1;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(46, 33);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(40, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Test";
            // 
            // DynamicSample
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.panelSub);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "DynamicSample";
            this.Size = new System.Drawing.Size(564, 452);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void HandleNotification(Notification note)
        {
            // A null notification or any other ID is ignored.
            if (note != null && note.ID == "WORKFLOW_START")
            {
                Control ctrl = null;

                //create some controls according to gpu/mdp
                Intent intent = new Intent("GET_DEVICE_INFO");
                intent.Run();

                // On an error status no control is added and panelSub stays empty.
                if (intent.Status == IntentStatus.Error)
                {
                    return;
                }

                // The as cast gives null when the data is missing or not a string; a null version
                // passes neither the empty check nor the two version comparisons, so the TextBox
                // reads Current MDP: with nothing after it.
                string ver = intent.GetData("mdp") as string;
                string val;
                if (ver == string.Empty)
                {
                    val = "Cannot Get MDP Version";
                }
                else
                {
                    val = "Current MDP:" + ver;
                }

                // Only the exact versions MDP5.1.7 and MDP5.1.6 get a SampleControl: MDP5.1.6
                // gives a SampleControl, MDP5.0 gives a TextBox reading Current MDP:MDP5.0, and an
                // empty version gives Cannot Get MDP Version.
                if (ver != "MDP5.1.7" && ver != "MDP5.1.6")
                {
                    ctrl = new TextBox();
                    ctrl.Text = val;
                }
                else
                {
                    ctrl = new SampleControl();
                }

                if (ctrl != null)
                {
                    // Setting Parent adds the control to panelSub, and DockStyle.Fill stretches it
                    // over the whole panel.
                    ctrl.Parent = this.panelSub;
                    ctrl.Dock = DockStyle.Fill;
                }
            }
        }

        #region IWorkflowView members
        public virtual void EnterView()
        {
            this.lbTitle.Text = "Hello, QDCM Workflow";
        }

        public virtual void LeaveView()
        {
            this.lbTitle.Text = "Bye";
        }

        public virtual bool AllowNext { get; set; }
        public virtual bool AllowBack { get; set; }

        /// <summary>
        /// Each call appends a new sample_ctrl, so saving twice into the same parent leaves two;
        /// LoadSetting's Element call reads only the first.
        /// </summary>
        public virtual void SaveSetting(XElement xnode)
        {
            // create a node for this view
            XElement node = new XElement("sample_ctrl");

            // store some setting to the node
            XElement subnode = new XElement("first_parameter");
            // Stored as text; LoadSetting reads it back through Value as a string.
            subnode.Value = "123";
            node.Add(subnode);

            // add the node to the parent node
            xnode.Add(node);
        }

        public virtual bool LoadSetting(XElement xnode)
        {
            // get the node which stores our view setting
            XElement node = xnode.Element("sample_ctrl");
            if (node != null)
            {
                XElement subnode = node.Element("first_parameter");
                if (subnode != null)
                {
                    Console.WriteLine(subnode.Name + ":" + subnode.Value);
                }
            }

            // Returns true whether or not sample_ctrl or first_parameter is present; a found value
            // is only written to the console.
            return true;
        }

        public virtual void ApplyDefault()
        {
        }

        public virtual void ApplySettings()
        {
        }
        #endregion
    }//end class
}
