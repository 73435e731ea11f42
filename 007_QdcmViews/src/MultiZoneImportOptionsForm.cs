/*
 * Shows a small fixed dialog with three ticked check boxes and an OK button, and exposes each
 * box's state through a getter. The caller shows the form, and once it closes reads GetHueChecked,
 * GetSaturationChecked and GetBrightnessChecked to learn which curves to replace; the form itself
 * acts on none of them. OK closes the dialog with DialogResult.OK, and Enter does the same because
 * OK is the accept button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QdcmViews
{
    /// <summary>
    /// Asks which curves (hue, saturation, brightness) a multi-zone control point import should
    /// replace; all three are ticked to start with.
    /// </summary>
    public class MultiZoneImportOptionsForm : Form
    {
        private Label labelPrompt;
        private CheckBox checkBoxHue;
        private CheckBox checkBoxSaturation;
        private CheckBox checkBoxBrightness;
        private Button buttonOK;

        /// <summary>
        /// Builds the controls in code; SuspendLayout holds layout until every control is placed
        /// and added, then ResumeLayout(false) and PerformLayout lay them out in one pass.
        /// </summary>
        public MultiZoneImportOptionsForm()
        {
            this.labelPrompt = new Label();
            this.checkBoxHue = new CheckBox();
            this.checkBoxSaturation = new CheckBox();
            this.checkBoxBrightness = new CheckBox();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new Point(12, 12);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Text = "Import control points for:";
            // 
            // checkBoxHue
            // 
            this.checkBoxHue.AutoSize = true;
            this.checkBoxHue.Checked = true;
            this.checkBoxHue.Location = new Point(24, 36);
            this.checkBoxHue.Name = "checkBoxHue";
            this.checkBoxHue.Text = "Hue";
            // 
            // checkBoxSaturation
            // 
            this.checkBoxSaturation.AutoSize = true;
            this.checkBoxSaturation.Checked = true;
            this.checkBoxSaturation.Location = new Point(24, 60);
            this.checkBoxSaturation.Name = "checkBoxSaturation";
            this.checkBoxSaturation.Text = "Saturation";
            // 
            // checkBoxBrightness
            // 
            this.checkBoxBrightness.AutoSize = true;
            this.checkBoxBrightness.Checked = true;
            this.checkBoxBrightness.Location = new Point(24, 84);
            this.checkBoxBrightness.Name = "checkBoxBrightness";
            this.checkBoxBrightness.Text = "Brightness";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            // With the 224-pixel client width, x 137 plus width 75 ends at 212, leaving the button
            // 12 pixels from the right edge to match the label's 12-pixel left margin.
            this.buttonOK.Location = new Point(137, 112);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";
            // 
            // MultiZoneImportOptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(224, 147);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.checkBoxHue);
            this.Controls.Add(this.checkBoxSaturation);
            this.Controls.Add(this.checkBoxBrightness);
            this.Controls.Add(this.buttonOK);
            // A fixed border and no maximize or minimize boxes keep the dialog at its 224 by 147
            // client size; it opens centred on its owner when shown with one.
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiZoneImportOptionsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Read after ShowDialog returns; the getters give whatever the user left ticked, whether
        /// the dialog closed with OK or in some other way.
        /// </summary>
        public bool GetHueChecked()
        {
            return this.checkBoxHue.Checked;
        }

        public bool GetSaturationChecked()
        {
            return this.checkBoxSaturation.Checked;
        }

        public bool GetBrightnessChecked()
        {
            return this.checkBoxBrightness.Checked;
        }
    }
}
