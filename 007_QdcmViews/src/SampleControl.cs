/*
 * A small control that sends the typed text to the sample service and shows the reply. The
 * constructor builds and places a text box, a button and a label. The button's Click handler does
 * the whole round trip on the UI thread: it builds a SET_SAMPLE_STRING intent carrying the text,
 * runs it, and shows the intent's "response" value.
 */
using System;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace QdcmViews
{
    /// <summary>
    /// The sample page DynamicSample shows for MDP 5.1.6 and 5.1.7: it sends the text typed in
    /// to the sample service (SET_SAMPLE_STRING) and shows the service's response.
    /// </summary>
    public class SampleControl : UserControl
    {
        private TextBox textBoxString;
        private Button buttonSend;
        private Label labelResponse;

        public SampleControl()
        {
            this.textBoxString = new TextBox();
            this.buttonSend = new Button();
            this.labelResponse = new Label();
            // Layout is suspended until all three children are placed and added, so it runs once
            // at PerformLayout instead of after each change.
            this.SuspendLayout();
            // 
            // textBoxString
            // 
            this.textBoxString.Location = new System.Drawing.Point(46, 20);
            this.textBoxString.Name = "textBoxString";
            this.textBoxString.Size = new System.Drawing.Size(300, 20);
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(360, 18);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(80, 24);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // labelResponse
            // 
            this.labelResponse.AutoSize = true;
            this.labelResponse.Location = new System.Drawing.Point(46, 56);
            this.labelResponse.Name = "labelResponse";
            // 
            // SampleControl
            // 
            this.Controls.Add(this.textBoxString);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.labelResponse);
            this.Name = "SampleControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent("SET_SAMPLE_STRING");
            intent.SetData("string", this.textBoxString.Text);
            // Run must come before GetData, because the response is read back from this same
            // intent once it has run.
            intent.Run();
            // The "as string" gives null when there is no response or it is not a string, and
            // setting a Label's Text to null leaves it empty.
            this.labelResponse.Text = intent.GetData("response") as string;
        }
    }
}
