/*
 * Builds a two-column form of labelled rows in code and exposes the controls' state as properties.
 * Each control's change event calls Raise with a flag naming what changed, and subscribers read
 * the new values back through the properties. The checked mode button decides which rows are
 * enabled: none of the tuning rows for Disable, sharpness and detail enhancer for Basic, and
 * everything for Advance. HandleCurveChanged keeps the curve boxes and the plot in step by copying
 * the four boxes into the plot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// QSEED3 scaler settings on a dark page: the mode (Disable, Basic, Advance), sharpness
    /// (-100..100) and detail-enhancer strength (0..7) for Basic and Advance, and for Advance the
    /// up-scaling filter, de-ring level and the four-point transfer curve. Every change raises
    /// UpdateConfig with the flag of the setting that changed.
    /// </summary>
    public class QSEED3ViewDark : UserControl
    {
        #region variable
        /// <summary>
        /// The up-scaling choices in list order; UpScaling is an index into this array.
        /// </summary>
        private static readonly string[] UPSCALING = {
            "High Quality Video", "High Quality Graphics", "Medium Quality Video", "Medium Quality Graphics", "Low Power" };
        /// <summary>
        /// Labels for the four curve boxes, in the order of the plot's points.
        /// </summary>
        private static readonly string[] CURVE = { "Quiet", "Low", "High", "DieOut" };

        private TableLayoutPanel table;
        private RadioButton[] radioMode;
        private TrackBarEx trackSharpness;
        private Label lbDE;
        private TrackBarEx trackDE;
        private ComboBox listUpScaling;
        private TrackBarEx trackDeRing;
        private QSEED3Plot plotCurve;
        private NumericTextBox[] numCurve;
        #endregion

        public QSEED3ViewDark()
        {
            InitializeControls();
            Mode = QSEED3Mode.Disable;
        }

        public event QSEED3ConfigHandler UpdateConfig;

        #region properties
        public QSEED3Mode Mode
        {
            get
            {
                // The buttons are made in the order of Enum.GetNames, which lists names by value,
                // and the index of the checked button is cast back to the mode. With no button
                // checked, Disable is reported.
                for (int i = 0; i < radioMode.Length; i++)
                {
                    if (radioMode[i].Checked) return (QSEED3Mode)i;
                }
                return QSEED3Mode.Disable;
            }
            set
            {
                // Checking a button fires CheckedChanged, which enables the controls and raises
                // UpdateConfig when the mode changes. EnableControls is called again here for the
                // case where the button was already checked and no event fires.
                radioMode[(int)value].Checked = true;
                EnableControls();
            }
        }

        public int Sharpness
        {
            get { return trackSharpness.Value; }
            set { trackSharpness.Value = value; }
        }

        public int DE
        {
            get { return trackDE.Value; }
            set { trackDE.Value = value; }
        }

        public int UpScaling
        {
            get { return listUpScaling.SelectedIndex; }
            set { listUpScaling.SelectedIndex = value; }
        }

        public int DeRing
        {
            get { return trackDeRing.Value; }
            set { trackDeRing.Value = value; }
        }

        /// <summary>
        /// The transfer curve points Quiet, Low, High and DieOut (0..1023).
        /// </summary>
        public int[] Curve
        {
            // Returns a copy, so callers cannot change the plot's points through it.
            get { return (int[])plotCurve.Points.Clone(); }
        }
        #endregion

        /// <summary>
        /// Hides or shows the detail-enhancer label and track together, using the label that AddRow
        /// returned.
        /// </summary>
        public void ShowDE(bool show)
        {
            lbDE.Visible = show;
            trackDE.Visible = show;
        }

        #region private method
        private void InitializeControls()
        {
            table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            FlowLayoutPanel modes = new FlowLayoutPanel();
            modes.AutoSize = true;
            radioMode = new RadioButton[3];
            string[] names = Enum.GetNames(typeof(QSEED3Mode));
            for (int i = 0; i < radioMode.Length; i++)
            {
                radioMode[i] = new RadioButton();
                radioMode[i].Text = names[i];
                radioMode[i].AutoSize = true;
                radioMode[i].CheckedChanged += new EventHandler(HandleModeChanged);
                modes.Controls.Add(radioMode[i]);
            }
            AddRow("Mode", modes);

            trackSharpness = NewTrack(-100, 100, QSEED3ConfigFlag.Sharpness);
            AddRow("Sharpness", trackSharpness);
            trackDE = NewTrack(0, 7, QSEED3ConfigFlag.Sharpness);
            lbDE = AddRow("Detail Enhancer", trackDE);

            listUpScaling = new ComboBox();
            listUpScaling.DropDownStyle = ComboBoxStyle.DropDownList;
            listUpScaling.Width = 250;
            listUpScaling.Items.AddRange(UPSCALING);
            // The first item is selected before subscribing, so building the form raises no
            // UpdateConfig. NewTrack and the curve boxes follow the same order.
            listUpScaling.SelectedIndex = 0;
            listUpScaling.SelectedIndexChanged += delegate { Raise(QSEED3ConfigFlag.UpScaling); };
            AddRow("Up Scaling", listUpScaling);

            trackDeRing = NewTrack(0, 1023, QSEED3ConfigFlag.DeRing);
            AddRow("De-Ring", trackDeRing);

            plotCurve = new QSEED3Plot();
            plotCurve.Height = 220;
            plotCurve.Dock = DockStyle.Fill;
            FlowLayoutPanel points = new FlowLayoutPanel();
            points.AutoSize = true;
            points.Dock = DockStyle.Bottom;
            numCurve = new NumericTextBox[CURVE.Length];
            int[] curve = plotCurve.Points;
            for (int i = 0; i < numCurve.Length; i++)
            {
                Label lb = new Label();
                lb.Text = CURVE[i];
                lb.AutoSize = true;
                lb.Margin = new Padding(3, 6, 3, 3);
                numCurve[i] = new NumericTextBox();
                numCurve[i].Max = 1023;
                numCurve[i].Width = 60;
                // Each box starts from the plot's own point, keeps the default minimum of 0 and is
                // capped at 1023.
                numCurve[i].Value = curve[i];
                numCurve[i].ValueChanged += new EventHandler(HandleCurveChanged);
                points.Controls.Add(lb);
                points.Controls.Add(numCurve[i]);
            }
            // The curve row holds the plot filling the panel, with the labelled boxes docked along
            // its bottom.
            Panel curvePanel = new Panel();
            curvePanel.Height = 260;
            curvePanel.Dock = DockStyle.Fill;
            curvePanel.Controls.Add(plotCurve);
            curvePanel.Controls.Add(points);
            AddRow("Transfer Curve", curvePanel);

            this.Controls.Add(table);
        }

        private Label AddRow(string title, Control ctrl)
        {
            Label lb = new Label();
            lb.Text = title;
            lb.AutoSize = true;
            lb.Anchor = AnchorStyles.Left;
            // Undocked controls are anchored to both sides, so they stretch across the second
            // column.
            if (ctrl.Dock == DockStyle.None) ctrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // RowCount++ yields the old count, which is the index of the new row.
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(lb, 0, row);
            table.Controls.Add(ctrl, 1, row);
            return lb;
        }

        private TrackBarEx NewTrack(int min, int max, QSEED3ConfigFlag flag)
        {
            TrackBarEx track = new TrackBarEx();
            track.Minimum = min;
            track.Maximum = max;
            track.Value = 0;
            // The flag is captured per call, so each track raises the flag it was created with.
            track.ValueChanged += delegate { Raise(flag); };
            return track;
        }

        private void EnableControls()
        {
            QSEED3Mode mode = Mode;
            // Sharpness and the detail enhancer work in Basic and Advance, while the up-scaling,
            // de-ring and curve controls work only in Advance.
            trackSharpness.Enabled = mode != QSEED3Mode.Disable;
            trackDE.Enabled = mode != QSEED3Mode.Disable;
            bool advance = mode == QSEED3Mode.Advance;
            listUpScaling.Enabled = advance;
            trackDeRing.Enabled = advance;
            plotCurve.Enabled = advance;
            foreach (NumericTextBox num in numCurve) num.Enabled = advance;
        }

        private void Raise(QSEED3ConfigFlag flag)
        {
            if (UpdateConfig != null)
            {
                UpdateConfig(this, flag);
            }
        }

        void HandleModeChanged(object sender, EventArgs e)
        {
            // Each switch unchecks one button and checks another; only the checked one reports.
            if (!((RadioButton)sender).Checked) return;
            EnableControls();
            Raise(QSEED3ConfigFlag.Mode);
        }

        void HandleCurveChanged(object sender, EventArgs e)
        {
            // All four boxes are read each time, so the plot always gets a full set of points even
            // when only one box changed.
            int[] points = new int[numCurve.Length];
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = (int)numCurve[i].Value;
            }
            plotCurve.LoadPoints(points);
            Raise(QSEED3ConfigFlag.TransferCurve);
        }
        #endregion
    }
}
