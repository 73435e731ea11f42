/*
 * Builds a fixed-size warning dialog in code. The constructor creates a label, a checkbox and an
 * OK button, places them, and makes OK both the accept button and the source of DialogResult.OK,
 * so Enter or a click closes the form when shown with ShowDialog. After it closes, the caller
 * reads GetDontShowAgainChecked; the form itself stores that choice nowhere else.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QdcmViews
{
    /// <summary>
    /// Tells the user that the colour picked in the frame capture has (almost) no hue, so hue
    /// based adjustments of it are unreliable; the box lets the user turn the warning off.
    /// </summary>
    public class AchromaticWarningDialogForm : Form
    {
        private Label labelMessage;
        private CheckBox checkBoxDontShowAgain;
        private Button buttonOK;

        public AchromaticWarningDialogForm()
        {
            this.labelMessage = new Label();
            this.checkBoxDontShowAgain = new CheckBox();
            this.buttonOK = new Button();
            // SuspendLayout holds layout until every control is set up and added, and the
            // ResumeLayout(false) and PerformLayout calls at the end then lay it out once.
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(360, 60);
            this.labelMessage.Text = "The selected Region-Of-Interest is achromatic (gray or nearly gray). " +
                                     "Its hue is not well defined, so hue based adjustments may not affect it as expected.";
            // 
            // checkBoxDontShowAgain
            // 
            this.checkBoxDontShowAgain.AutoSize = true;
            // The checkbox sits at y 84, four pixels below the button's top at y 80, so the two
            // share a row under the message.
            this.checkBoxDontShowAgain.Location = new Point(12, 84);
            this.checkBoxDontShowAgain.Name = "checkBoxDontShowAgain";
            this.checkBoxDontShowAgain.Text = "Don't show this again";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(297, 80);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            // 
            // AchromaticWarningDialogForm
            // 
            this.AcceptButton = this.buttonOK;
            // The 360-wide label starting at x 12 leaves a 12-pixel margin in the 384-wide client
            // area. The OK button's right edge, 297 + 75 = 372, lines up with that margin.
            this.ClientSize = new Size(384, 116);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.checkBoxDontShowAgain);
            this.Controls.Add(this.buttonOK);
            // A fixed border with no maximise or minimise box prevents resizing, so the fixed
            // control positions stay valid.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AchromaticWarningDialogForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Achromatic Color";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public bool GetDontShowAgainChecked()
        {
            return this.checkBoxDontShowAgain.Checked;
        }
    }
}
