namespace Talvavan.RALDALIN.Tools.ColorPicker
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Talvavan.RALDALIN.Tools.UI;

    /// <summary>
    /// The picker window: a swatch of the selected colour, its 8-bit RGB and its HSV in boxes that
    /// take typed values, and the linear RGB and XYZ that SelectorVM derives from it.
    /// </summary>
    internal class MainForm : PopForm
    {
        #region variable
        private Panel pnlColor;
        private NumericText txtR, txtG, txtB, txtH, txtS, txtV;
        private Label lbR, lbG, lbB, lbX, lbY, lbZ;

        // Set while the fields are filled from SelectorVM, so those edits are not sent back to it.
        private bool mUpdating;
        #endregion

        #region constructor and destructor
        public MainForm()
        {
            this.InitializeComponent();
            SelectorVM.Get().PropertyChanged += this.HandlePropertyChanged;
            this.UpdateFields();
        }
        #endregion

        #region private method
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Color Picker";
            this.ClientSize = new Size(330, 230);
            this.ShowMaximumBox = false;
            this.AllowResize = false;

            this.pnlColor = new Panel();
            this.pnlColor.BorderStyle = BorderStyle.FixedSingle;
            this.pnlColor.Location = new Point(10, 10);
            this.pnlColor.Size = new Size(305, 50);
            this.mainPanel.Controls.Add(this.pnlColor);

            this.txtR = new NumericText();
            this.txtG = new NumericText();
            this.txtB = new NumericText();
            this.txtH = new NumericText() { Min = -179, Max = 180 };
            this.txtS = new NumericText() { Min = 0, Max = 100 };
            this.txtV = new NumericText() { Min = 0, Max = 100 };
            this.lbR = new Label();
            this.lbG = new Label();
            this.lbB = new Label();
            this.lbX = new Label();
            this.lbY = new Label();
            this.lbZ = new Label();
            this.AddRow("RGB", 75, this.txtR, this.txtG, this.txtB);
            this.AddRow("Linear RGB", 105, this.lbR, this.lbG, this.lbB);
            this.AddRow("XYZ", 135, this.lbX, this.lbY, this.lbZ);
            this.AddRow("HSV", 165, this.txtH, this.txtS, this.txtV);

            this.txtR.TextChanged += new EventHandler(this.HandleRGBChanged);
            this.txtG.TextChanged += new EventHandler(this.HandleRGBChanged);
            this.txtB.TextChanged += new EventHandler(this.HandleRGBChanged);
            this.txtH.TextChanged += new EventHandler(this.HandleHSVChanged);
            this.txtS.TextChanged += new EventHandler(this.HandleHSVChanged);
            this.txtV.TextChanged += new EventHandler(this.HandleHSVChanged);
            this.ResumeLayout(false);
        }

        private void AddRow(string title, int top, params Control[] items)
        {
            var label = new Label() { Text = title, ForeColor = Color.White };
            label.Location = new Point(10, top + 3);
            label.Size = new Size(80, 20);
            this.mainPanel.Controls.Add(label);
            for (int i = 0; i < items.Length; i++)
            {
                // A value label sits level with the title; a box stands 3 pixels higher.
                bool isLabel = items[i] is Label;
                items[i].Location = new Point(95 + i * 75, isLabel ? top + 3 : top);
                items[i].Size = new Size(70, 20);
                items[i].ForeColor = isLabel ? Color.White : Color.Black;
                this.mainPanel.Controls.Add(items[i]);
            }
        }

        private void HandleRGBChanged(object sender, EventArgs e)
        {
            int r, g, b;
            // An unfinished entry (empty box) leaves the colour as it is.
            if (this.mUpdating || !int.TryParse(this.txtR.Text, out r) || !int.TryParse(this.txtG.Text, out g)
                || !int.TryParse(this.txtB.Text, out b))
            {
                return;
            }

            SelectorVM.Get().SelectedColor = Color.FromArgb(r, g, b);
        }

        private void HandleHSVChanged(object sender, EventArgs e)
        {
            int h, s, v;
            // A lone "-" in the hue box is an unfinished entry.
            if (this.mUpdating || !int.TryParse(this.txtH.Text, out h) || !int.TryParse(this.txtS.Text, out s)
                || !int.TryParse(this.txtV.Text, out v))
            {
                return;
            }

            SelectorVM.Get().SetHSV(h, s, v);
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedColor")
            {
                this.UpdateFields();
            }
        }

        private void UpdateFields()
        {
            ColorData data = SelectorVM.Get().ColorData;
            this.mUpdating = true;
            // The swatch is opaque: a panel takes no translucent back colour.
            this.pnlColor.BackColor = Color.FromArgb(data.Color.R, data.Color.G, data.Color.B);
            SetText(this.txtR, data.Color.R.ToString());
            SetText(this.txtG, data.Color.G.ToString());
            SetText(this.txtB, data.Color.B.ToString());
            this.lbR.Text = data.R.ToString("0.0000");
            this.lbG.Text = data.G.ToString("0.0000");
            this.lbB.Text = data.B.ToString("0.0000");
            this.lbX.Text = data.X.ToString("0.00");
            this.lbY.Text = data.Y.ToString("0.00");
            this.lbZ.Text = data.Z.ToString("0.00");
            SetText(this.txtH, data.H.ToString());
            SetText(this.txtS, data.S.ToString());
            SetText(this.txtV, data.V.ToString());
            this.mUpdating = false;
        }

        /// <summary>
        /// Leaves a box that already shows the value untouched, so the caret of a box being typed in
        /// does not move.
        /// </summary>
        private static void SetText(Control box, string text)
        {
            if (box.Text != text)
            {
                box.Text = text;
            }
        }
        #endregion
    }
}
