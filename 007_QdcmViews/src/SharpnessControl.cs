/*
 * Lets the user set a sharpness adjustment from -100 to 100 with a slider and sends each new value
 * as a SET_SHARPNESS intent. Every slider change runs UpdateRegisters, which mirrors the value in
 * the read-only text box and enables the toggle button only for a nonzero value. It also sends the
 * message unless the transaction flag is set. Set Default Adjustments moves the slider to 0 inside
 * a transaction, then calls UpdateRegisters itself, so a single message with 0 goes out. Toggle
 * Sharpness drops the slider to 0, pauses for the configured interval and restores the old value,
 * sending both changes.
 */
using System;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    public partial class SharpnessControl : UserControl
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSetDefaultAdjustments;
        private System.Windows.Forms.Label labelSharpnessScale;
        private System.Windows.Forms.Label labelSharpness;
        private System.Windows.Forms.TextBox textBoxSharpness;
        private System.Windows.Forms.TrackBar trackBarSharpness;
        private System.Windows.Forms.Button buttonToggleSharpness;
        

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Reply text from the last SendMessage; null when the reply is missing or not a string.
        /// </summary>
        private string __response;
        /// <summary>
        /// While true, UpdateRegisters refreshes the text box and toggle button but sends nothing.
        /// </summary>
        private bool __controlSettingTransactionInProgress = false;

        public SharpnessControl()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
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
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSetDefaultAdjustments = new System.Windows.Forms.Button();
            this.labelSharpnessScale = new System.Windows.Forms.Label();
            this.labelSharpness = new System.Windows.Forms.Label();
            this.textBoxSharpness = new System.Windows.Forms.TextBox();
            this.trackBarSharpness = new System.Windows.Forms.TrackBar();
            this.buttonToggleSharpness = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSharpness)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(127, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(332, 13);
            this.label1.TabIndex = 67;
            this.label1.Text = "                   < Smoother <                               > Sharper >                   ";
            // 
            // buttonSetDefaultAdjustments
            // 
            this.buttonSetDefaultAdjustments.Location = new System.Drawing.Point(233, 97);
            this.buttonSetDefaultAdjustments.Name = "buttonSetDefaultAdjustments";
            this.buttonSetDefaultAdjustments.Size = new System.Drawing.Size(130, 25);
            this.buttonSetDefaultAdjustments.TabIndex = 66;
            this.buttonSetDefaultAdjustments.Text = "Set Default Adjustments";
            this.buttonSetDefaultAdjustments.UseVisualStyleBackColor = true;
            this.buttonSetDefaultAdjustments.Click += new System.EventHandler(this.buttonSetDefaultAdjustments_Click);
            // 
            // labelSharpnessScale
            // 
            this.labelSharpnessScale.AutoSize = true;
            this.labelSharpnessScale.Location = new System.Drawing.Point(124, 31);
            this.labelSharpnessScale.Name = "labelSharpnessScale";
            this.labelSharpnessScale.Size = new System.Drawing.Size(349, 13);
            this.labelSharpnessScale.TabIndex = 65;
            this.labelSharpnessScale.Text = "-100                                                 0                                                  100";
            // 
            // labelSharpness
            // 
            this.labelSharpness.AutoSize = true;
            this.labelSharpness.Location = new System.Drawing.Point(488, 58);
            this.labelSharpness.Name = "labelSharpness";
            this.labelSharpness.Size = new System.Drawing.Size(95, 13);
            this.labelSharpness.TabIndex = 64;
            this.labelSharpness.Text = "Sharpness Adj. (%)";
            // 
            // textBoxSharpness
            // 
            this.textBoxSharpness.Location = new System.Drawing.Point(585, 54);
            this.textBoxSharpness.Name = "textBoxSharpness";
            this.textBoxSharpness.ReadOnly = true;
            this.textBoxSharpness.Size = new System.Drawing.Size(32, 20);
            this.textBoxSharpness.TabIndex = 63;
            this.textBoxSharpness.Text = "0";
            this.textBoxSharpness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // trackBarSharpness
            // 
            this.trackBarSharpness.LargeChange = 90;
            this.trackBarSharpness.Location = new System.Drawing.Point(119, 44);
            this.trackBarSharpness.Maximum = 100;
            this.trackBarSharpness.Minimum = -100;
            this.trackBarSharpness.Name = "trackBarSharpness";
            this.trackBarSharpness.Size = new System.Drawing.Size(358, 45);
            this.trackBarSharpness.TabIndex = 62;
            this.trackBarSharpness.Tag = "";
            this.trackBarSharpness.TickFrequency = 100;
            this.trackBarSharpness.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.trackBarSharpness.ValueChanged += new System.EventHandler(this.trackBarSharpness_ValueChanged);
            // 
            // buttonToggleSharpness
            // 
            this.buttonToggleSharpness.Enabled = false;
            this.buttonToggleSharpness.Location = new System.Drawing.Point(8, 52);
            this.buttonToggleSharpness.Name = "buttonToggleSharpness";
            this.buttonToggleSharpness.Size = new System.Drawing.Size(104, 25);
            this.buttonToggleSharpness.TabIndex = 61;
            this.buttonToggleSharpness.Text = "Toggle Sharpness";
            this.buttonToggleSharpness.UseVisualStyleBackColor = true;
            this.buttonToggleSharpness.Click += new System.EventHandler(this.buttonToggleSharpness_Click);
            // 
            // SharpnessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSetDefaultAdjustments);
            this.Controls.Add(this.labelSharpnessScale);
            this.Controls.Add(this.labelSharpness);
            this.Controls.Add(this.textBoxSharpness);
            this.Controls.Add(this.trackBarSharpness);
            this.Controls.Add(this.buttonToggleSharpness);
            this.Name = "SharpnessControl";
            this.Size = new System.Drawing.Size(629, 356);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSharpness)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        void StartControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = true;
        }

        void EndControlSettingTransaction()
        {
            __controlSettingTransactionInProgress = false;
        }

        bool IsControlSettingTransactionInProgress()
        {
            return (__controlSettingTransactionInProgress == true);
        }

        void SetDefaultAdjustments()
        {
            // With the slider at 40, setting 0 fires ValueChanged inside the transaction, which
            // updates the display without sending; the UpdateRegisters call after the flag is
            // cleared then sends SET_SHARPNESS 0 once. If the slider is already 0, ValueChanged
            // does not fire and only that final call runs.
            StartControlSettingTransaction();
            trackBarSharpness.Value = 0;
            EndControlSettingTransaction();
            UpdateRegisters();
        }

        void UpdateRegisters()
        {
            int val = trackBarSharpness.Value;

            // update text box with slider position.
            textBoxSharpness.Text = String.Format("{0,0}",val);
            // Repaints the text box at once, so the 0 set during a toggle shows even though the
            // following Sleep holds the UI thread.
            textBoxSharpness.Update();

            // enable toggle button if needed.
            byte enable = ((val != 0) ? (byte)1 : (byte)0);
            // At 0 the toggle would change nothing, since it drops to 0 and restores the same
            // value.
            buttonToggleSharpness.Enabled = (enable != 0);

            if (!__controlSettingTransactionInProgress)
            {
                SendMessage("SET_SHARPNESS", val);
            }
        }

        /// <summary>
        /// Sends action with value under "value" and keeps the service's "response".
        /// </summary>
        void SendMessage(string action, int value)
        {
            Intent intent = new Intent();
            intent.Action = action;
            intent.SetData("value", value);
            intent.Run();
            // Overwritten on every send, so only the reply to the latest message is kept.
            __response = intent.GetData("response") as string;
        }

        /// <summary>
        /// The option is in seconds and is returned in milliseconds. For example, 2 gives 2000. An
        /// error, a missing or a negative value gives 3000, and 0 gives no pause.
        /// </summary>
        int GetToggleInterval()
        {
            Intent intent = new Intent();
            intent.Action = "GET_OPTIONS";
            // The option is requested by its key with a null value, and the result is read back
            // from the same key after Run.
            intent.SetData("toggle_interval", null);

            intent.Run();
            if (intent.Status == IntentStatus.Error)
            {
                System.Console.WriteLine("Error: Unable to get toggle interval. Defaulting to 3 seconds.");
                return 3000;
            }

            // A missing option falls back to 3, which the scaling below turns into 3000.
            int interval = intent.GetData<int>("toggle_interval", 3);

            if (interval < 0)
                return 3000;
            else
                return interval * 1000;
        }

        void WaitCursor()
        {
            // make the calling window look like it is busy doing something
            Cursor oldCursor = Cursor;
            // Cursor.Current switches the cursor shown for the application at once, without
            // waiting for a mouse move.
            Cursor.Current = Cursors.WaitCursor;
            oldCursor = Cursor;
            Cursor.Show();
        }

        void NormalCursor()
        {
            // setting it back to the old cursor style
            Cursor oldCursor = Cursor;
            Cursor.Current = Cursors.Arrow;
        }

        private void buttonSetDefaultAdjustments_Click(object sender, EventArgs e)
        {
            // Handle the set default button.
            SetDefaultAdjustments();
        }

        private void trackBarSharpness_ValueChanged(object sender, EventArgs e)
        {
            UpdateRegisters();
        }

        private void buttonToggleSharpness_Click(object sender, EventArgs e)
        {
            int temporaryValue = trackBarSharpness.Value;
            // Fires ValueChanged, so SET_SHARPNESS 0 is sent and the toggle button is disabled.
            trackBarSharpness.Value = 0;
            // Sleeps on the UI thread, so clicks and repaints wait until the interval ends; with
            // an option of 2 this pause is 2000 ms.
            System.Threading.Thread.Sleep(GetToggleInterval());
            // Restoring fires ValueChanged again, sending the original value (for example 40) and
            // re-enabling the button; the button is disabled at 0, so the stored value is never 0
            // here.
            trackBarSharpness.Value = temporaryValue;
        }
    }//end class
}
