using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.UI;

namespace QdcmViews
{
    public partial class Histogram
    {
        #region Component Designer generated code

        /// <summary>
        /// Left: capture buttons and bit depth, the captured image (ROI or line profile drawn on
        /// it), the ROI/line options and a zoom of the image under the mouse. Right: the histogram
        /// and line profile charts, the channel and level choices and the statistics table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Color back = Color.FromArgb(61, 64, 65);

            // --- capture options
            this.btnCaptureFrame = NewButton("Capture Frame");
            this.btnCaptureFromImage = NewButton("Capture From Image");
            this.labelBit = NewLabel("Bit Depth:");
            this.comboBoxBitDepth = new ComboBox();
            this.comboBoxBitDepth.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBitDepth.Width = 60;
            this.tableLayoutPanelCaptureOptions = NewTable(5, 1);
            this.tableLayoutPanelCaptureOptions.Controls.Add(this.btnCaptureFrame, 0, 0);
            this.tableLayoutPanelCaptureOptions.Controls.Add(this.btnCaptureFromImage, 1, 0);
            this.tableLayoutPanelCaptureOptions.Controls.Add(this.labelBit, 2, 0);
            this.tableLayoutPanelCaptureOptions.Controls.Add(this.comboBoxBitDepth, 3, 0);

            // --- captured image
            this.pictureBoxCapture = new PictureBox();
            this.pictureBoxCapture.Location = new Point(0, 0);
            this.pictureBoxCapture.SizeMode = PictureBoxSizeMode.AutoSize;
            this.labelCaptureDimensions = NewLabel("");
            this.labelCaptureDimensions.Dock = DockStyle.Bottom;
            this.labelMessage = NewLabel("");
            this.labelMessage.Dock = DockStyle.Top;
            this.panelCapture = new Panel();
            this.panelCapture.AutoScroll = true;
            this.panelCapture.BorderStyle = BorderStyle.FixedSingle;
            this.panelCapture.Dock = DockStyle.Fill;
            this.panelCapture.Controls.Add(this.pictureBoxCapture);
            this.panelCapture.Controls.Add(this.labelCaptureDimensions);
            this.panelCapture.Controls.Add(this.labelMessage);

            // --- ROI / line profile options and zoomed image
            this.checkBoxEnableROI = NewCheckBox("Enable ROI", 6, 20);
            this.checkBoxEnableLineProfile = NewCheckBox("Enable Line Profile", 130, 20);
            this.labelX1Y1 = NewLabel("Start (x1, y1):", 6, 50);
            this.textBoxX1Y1 = NewTextBox(120, 47);
            this.labelX2Y2 = NewLabel("End (x2, y2):", 6, 76);
            this.textBoxX2Y2 = NewTextBox(120, 73);
            this.labelXYCoordinate = NewLabel("Mouse (x, y):", 6, 102);
            this.textBoxXYCoordinate = NewTextBox(120, 99);
            this.labelPixelCoordinate = NewLabel("Pixel (R, G, B):", 6, 128);
            this.textBoxPixelCoordinate = NewTextBox(120, 125);
            this.labelHelperMessage = NewLabel("Drag on the image to draw the ROI or the line.", 6, 154);
            this.panelROILineProfileOptions = new Panel();
            this.panelROILineProfileOptions.Dock = DockStyle.Fill;
            this.panelROILineProfileOptions.Controls.AddRange(new Control[] {
                this.checkBoxEnableROI, this.checkBoxEnableLineProfile, this.labelX1Y1, this.textBoxX1Y1, this.labelX2Y2,
                this.textBoxX2Y2, this.labelXYCoordinate, this.textBoxXYCoordinate, this.labelPixelCoordinate,
                this.textBoxPixelCoordinate, this.labelHelperMessage });
            this.pictureBoxZoomedImage = new PictureBox();
            this.pictureBoxZoomedImage.Dock = DockStyle.Fill;
            this.pictureBoxZoomedImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.flatButtonZoomFitFull = NewButton("Zoom Fit/Full");
            this.flatButtonZoomFitFull.Dock = DockStyle.Bottom;
            this.panelZoomedImage = new Panel();
            this.panelZoomedImage.Dock = DockStyle.Right;
            this.panelZoomedImage.Width = 150;
            this.panelZoomedImage.Controls.Add(this.pictureBoxZoomedImage);
            this.panelZoomedImage.Controls.Add(this.flatButtonZoomFitFull);
            this.groupBoxOptions = new GroupBox();
            this.groupBoxOptions.Text = "Options";
            this.groupBoxOptions.ForeColor = Color.White;
            this.groupBoxOptions.Dock = DockStyle.Fill;
            this.groupBoxOptions.Controls.Add(this.panelROILineProfileOptions);
            this.groupBoxOptions.Controls.Add(this.panelZoomedImage);

            this.tableLayoutPanelImageOptions = NewTable(1, 3);
            this.tableLayoutPanelImageOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
            this.tableLayoutPanelImageOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.tableLayoutPanelImageOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 190));
            this.tableLayoutPanelImageOptions.Controls.Add(this.tableLayoutPanelCaptureOptions, 0, 0);
            this.tableLayoutPanelImageOptions.Controls.Add(this.panelCapture, 0, 1);
            this.tableLayoutPanelImageOptions.Controls.Add(this.groupBoxOptions, 0, 2);

            // --- histogram chart
            this.chartHistogram = NewChart("Levels", "Frequency");
            this.btnResetZoom = NewButton("Reset Zoom");
            this.labelLevelInfo = NewLabel("Level:", 0, 6);
            this.textBoxLevelInfo = NewTextBox(45, 3);
            this.panelLevel = NewPanel(130, this.labelLevelInfo, this.textBoxLevelInfo);
            this.labelFreqInfo = NewLabel("Frequency:", 0, 6);
            this.textBoxFreqInfo = NewTextBox(70, 3);
            this.panelFreq = NewPanel(180, this.labelFreqInfo, this.textBoxFreqInfo);
            this.panel1 = new Panel();
            this.panel1.Dock = DockStyle.Fill;
            this.btnResetZoom.Dock = DockStyle.Left;
            this.panel1.Controls.Add(this.panelFreq);
            this.panel1.Controls.Add(this.panelLevel);
            this.panel1.Controls.Add(this.btnResetZoom);
            this.tableLayoutPanelChartHistogram = NewTable(1, 2);
            this.tableLayoutPanelChartHistogram.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.tableLayoutPanelChartHistogram.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
            this.tableLayoutPanelChartHistogram.Controls.Add(this.chartHistogram, 0, 0);
            this.tableLayoutPanelChartHistogram.Controls.Add(this.panel1, 0, 1);
            this.tabPageHistogram = NewTabPage("Histogram", this.tableLayoutPanelChartHistogram);

            // --- line profile chart
            this.chartLineProfile = NewChart("Position on line", "Pixel value");
            this.flatButtonResetZoomLP = NewButton("Reset Zoom");
            this.label2 = NewLabel("Show points");
            this.numericUpDownXStartLP = new NumericUpDown();
            this.label4 = NewLabel("to");
            this.numericUpDownXEndLP = new NumericUpDown();
            this.tableLayoutPanelLPStats = NewTable(5, 1);
            this.tableLayoutPanelLPStats.Controls.Add(this.flatButtonResetZoomLP, 0, 0);
            this.tableLayoutPanelLPStats.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanelLPStats.Controls.Add(this.numericUpDownXStartLP, 2, 0);
            this.tableLayoutPanelLPStats.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanelLPStats.Controls.Add(this.numericUpDownXEndLP, 4, 0);
            this.panel2 = new Panel();
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Controls.Add(this.tableLayoutPanelLPStats);
            this.tableLayoutPanelChartLineProfile = NewTable(1, 2);
            this.tableLayoutPanelChartLineProfile.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.tableLayoutPanelChartLineProfile.RowStyles.Add(new RowStyle(SizeType.Absolute, 34));
            this.tableLayoutPanelChartLineProfile.Controls.Add(this.chartLineProfile, 0, 0);
            this.tableLayoutPanelChartLineProfile.Controls.Add(this.panel2, 0, 1);
            this.tabPageLineProfile = NewTabPage("Line Profile", this.tableLayoutPanelChartLineProfile);

            this.tabControlChart = new TabControl();
            this.tabControlChart.Dock = DockStyle.Fill;
            this.tabControlChart.TabPages.Add(this.tabPageHistogram);
            this.tabControlChart.TabPages.Add(this.tabPageLineProfile);

            // --- channel and level choices
            this.radioButtonRed = NewRadioButton("Red", 0);
            this.radioButtonGreen = NewRadioButton("Green", 70);
            this.radioButtonBlue = NewRadioButton("Blue", 145);
            this.radioButtonAll = NewRadioButton("All", 210);
            this.radioButtonValue = NewRadioButton("Value", 265);
            this.panelHistoColorSelection = new Panel();
            this.panelHistoColorSelection.Dock = DockStyle.Fill;
            this.panelHistoColorSelection.Controls.AddRange(new Control[] {
                this.radioButtonRed, this.radioButtonGreen, this.radioButtonBlue, this.radioButtonAll, this.radioButtonValue });
            this.tableLayoutPanelChannelOptions = NewTable(1, 1);
            this.tableLayoutPanelChannelOptions.Controls.Add(this.panelHistoColorSelection, 0, 0);
            this.label3 = NewLabel("Levels", 0, 8);
            this.numericUpDownXStart = new NumericUpDown();
            this.numericUpDownXStart.Location = new Point(50, 5);
            this.numericUpDownXStart.Width = 60;
            this.numericUpDownXEnd = new NumericUpDown();
            this.numericUpDownXEnd.Location = new Point(120, 5);
            this.numericUpDownXEnd.Width = 60;
            this.panelLevelsSelection = new Panel();
            this.panelLevelsSelection.Dock = DockStyle.Fill;
            this.panelLevelsSelection.Controls.AddRange(new Control[] { this.label3, this.numericUpDownXStart, this.numericUpDownXEnd });
            this.tableLayoutPanelOptions = NewTable(2, 1);
            this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65));
            this.tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35));
            this.tableLayoutPanelOptions.Controls.Add(this.tableLayoutPanelChannelOptions, 0, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.panelLevelsSelection, 1, 0);

            // --- statistics
            this.labelMean = NewLabel("Mean");
            this.labelMedian = NewLabel("Median");
            this.labelMinPixelValue = NewLabel("Min");
            this.labelMaxPixelValue = NewLabel("Max");
            this.labelRed = NewLabel("Red");
            this.labelGreen = NewLabel("Green");
            this.labelBlue = NewLabel("Blue");
            this.labelValue = NewLabel("Value");
            this.textBoxMeanRed = NewTextBox(0, 0);
            this.textBoxMedianValueRed = NewTextBox(0, 0);
            this.textBoxMinPixelValueRed = NewTextBox(0, 0);
            this.textBoxMaxPixelValueRed = NewTextBox(0, 0);
            this.textBoxMeanGreen = NewTextBox(0, 0);
            this.textBoxMedianValueGreen = NewTextBox(0, 0);
            this.textBoxMinPixelValueGreen = NewTextBox(0, 0);
            this.textBoxMaxPixelValueGreen = NewTextBox(0, 0);
            this.textBoxMeanBlue = NewTextBox(0, 0);
            this.textBoxMedianValueBlue = NewTextBox(0, 0);
            this.textBoxMinPixelValueBlue = NewTextBox(0, 0);
            this.textBoxMaxPixelValueBlue = NewTextBox(0, 0);
            this.textBoxMeanV = NewTextBox(0, 0);
            this.textBoxMedianValueV = NewTextBox(0, 0);
            this.textBoxMinPixelValueV = NewTextBox(0, 0);
            this.textBoxMaxPixelValueV = NewTextBox(0, 0);
            this.tableLayoutPanelStatistics = NewTable(5, 5);
            Control[,] grid = new Control[,] {
                { null, this.labelMean, this.labelMedian, this.labelMinPixelValue, this.labelMaxPixelValue },
                { this.labelRed, this.textBoxMeanRed, this.textBoxMedianValueRed, this.textBoxMinPixelValueRed, this.textBoxMaxPixelValueRed },
                { this.labelGreen, this.textBoxMeanGreen, this.textBoxMedianValueGreen, this.textBoxMinPixelValueGreen, this.textBoxMaxPixelValueGreen },
                { this.labelBlue, this.textBoxMeanBlue, this.textBoxMedianValueBlue, this.textBoxMinPixelValueBlue, this.textBoxMaxPixelValueBlue },
                { this.labelValue, this.textBoxMeanV, this.textBoxMedianValueV, this.textBoxMinPixelValueV, this.textBoxMaxPixelValueV } };
            for (int row = 0; row < 5; row++)
            {
                for (int col = 0; col < 5; col++)
                {
                    if (grid[row, col] != null)
                    {
                        this.tableLayoutPanelStatistics.Controls.Add(grid[row, col], col, row);
                    }
                }
            }
            this.labelPixels = NewLabel("Pixels in levels:", 0, 6);
            this.textBoxPixels = NewTextBox(100, 3);
            this.labelPercentile = NewLabel("Percent:", 180, 6);
            this.textBoxPercentile = NewTextBox(240, 3);
            this.labelTotalPixels = NewLabel("Total pixels:", 340, 6);
            this.textBoxTotalPixels = NewTextBox(420, 3);
            this.panelStatistics2 = new Panel();
            this.panelStatistics2.Dock = DockStyle.Bottom;
            this.panelStatistics2.Height = 30;
            this.panelStatistics2.Controls.AddRange(new Control[] {
                this.labelPixels, this.textBoxPixels, this.labelPercentile, this.textBoxPercentile, this.labelTotalPixels, this.textBoxTotalPixels });
            this.groupBoxStatistics = new GroupBox();
            this.groupBoxStatistics.Text = "Statistics (selected levels)";
            this.groupBoxStatistics.ForeColor = Color.White;
            this.groupBoxStatistics.Dock = DockStyle.Fill;
            this.groupBoxStatistics.Controls.Add(this.tableLayoutPanelStatistics);
            this.groupBoxStatistics.Controls.Add(this.panelStatistics2);

            this.tableLayoutPanelHistoStats = NewTable(1, 3);
            this.tableLayoutPanelHistoStats.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.tableLayoutPanelHistoStats.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
            this.tableLayoutPanelHistoStats.RowStyles.Add(new RowStyle(SizeType.Absolute, 200));
            this.tableLayoutPanelHistoStats.Controls.Add(this.tabControlChart, 0, 0);
            this.tableLayoutPanelHistoStats.Controls.Add(this.tableLayoutPanelOptions, 0, 1);
            this.tableLayoutPanelHistoStats.Controls.Add(this.groupBoxStatistics, 0, 2);

            this.tableLayoutPanelParentContainer = NewTable(2, 1);
            this.tableLayoutPanelParentContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            this.tableLayoutPanelParentContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));
            this.tableLayoutPanelParentContainer.Controls.Add(this.tableLayoutPanelImageOptions, 0, 0);
            this.tableLayoutPanelParentContainer.Controls.Add(this.tableLayoutPanelHistoStats, 1, 0);

            // --- events
            this.btnCaptureFrame.Click += new System.EventHandler(this.btnCaptureFrame_Click);
            this.btnCaptureFromImage.Click += new System.EventHandler(this.btnCaptureFromImage_Click);
            this.btnResetZoom.Click += new System.EventHandler(this.btnResetZoom_Click);
            this.flatButtonResetZoomLP.Click += new System.EventHandler(this.flatButtonResetZoomLP_Click);
            this.flatButtonZoomFitFull.Click += new System.EventHandler(this.flatButtonZoomFitFull_Click);
            this.comboBoxBitDepth.SelectedIndexChanged += new System.EventHandler(this.comboBoxBitDepth_SelectedIndexChanged);
            foreach (RadioButton radioButton in new RadioButton[] { this.radioButtonRed, this.radioButtonGreen, this.radioButtonBlue, this.radioButtonAll, this.radioButtonValue })
            {
                radioButton.CheckedChanged += new System.EventHandler(this.radioButtonChannel_CheckedChanged);
            }
            this.checkBoxEnableROI.CheckedChanged += new System.EventHandler(this.checkBoxEnableROI_CheckedChanged);
            this.checkBoxEnableLineProfile.CheckedChanged += new System.EventHandler(this.checkBoxEnableLineProfile_CheckedChanged);
            this.numericUpDownXStart.ValueChanged += new System.EventHandler(this.numericUpDownLevels_ValueChanged);
            this.numericUpDownXEnd.ValueChanged += new System.EventHandler(this.numericUpDownLevels_ValueChanged);
            this.numericUpDownXStartLP.ValueChanged += new System.EventHandler(this.numericUpDownLineProfilePoints_ValueChanged);
            this.numericUpDownXEndLP.ValueChanged += new System.EventHandler(this.numericUpDownLineProfilePoints_ValueChanged);
            this.pictureBoxCapture.MouseDown += new MouseEventHandler(this.pictureBoxCapture_MouseDown);
            this.pictureBoxCapture.MouseMove += new MouseEventHandler(this.pictureBoxCapture_MouseMove);
            this.pictureBoxCapture.MouseUp += new MouseEventHandler(this.pictureBoxCapture_MouseUp);
            this.pictureBoxCapture.Paint += new PaintEventHandler(this.pictureBoxCapture_Paint);
            this.chartHistogram.MouseMove += new MouseEventHandler(this.chartHistogram_MouseMove);

            // --- Histogram
            this.BackColor = back;
            this.ForeColor = Color.White;
            this.Controls.Add(this.tableLayoutPanelParentContainer);
            this.Name = "Histogram";
            this.Size = new Size(1000, 700);
        }

        private static FlatButton NewButton(string text)
        {
            FlatButton button = new FlatButton();
            button.ForeColor = Color.Black;
            button.Text = text;
            button.Size = new Size(130, 30);
            return button;
        }

        private static Label NewLabel(string text, int x = 0, int y = 0)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.ForeColor = Color.White;
            label.Location = new Point(x, y);
            label.Text = text;
            return label;
        }

        private static TextBox NewTextBox(int x, int y)
        {
            TextBox textBox = new TextBox();
            textBox.Location = new Point(x, y);
            textBox.ReadOnly = true;
            textBox.Width = 70;
            return textBox;
        }

        private static CheckBox NewCheckBox(string text, int x, int y)
        {
            CheckBox checkBox = new CheckBox();
            checkBox.AutoSize = true;
            checkBox.ForeColor = Color.White;
            checkBox.Location = new Point(x, y);
            checkBox.Text = text;
            return checkBox;
        }

        private static RadioButton NewRadioButton(string text, int x)
        {
            RadioButton radioButton = new RadioButton();
            radioButton.AutoSize = true;
            radioButton.ForeColor = Color.White;
            radioButton.Location = new Point(x, 8);
            radioButton.Text = text;
            return radioButton;
        }

        private static Panel NewPanel(int width, params Control[] controls)
        {
            Panel panel = new Panel();
            panel.Dock = DockStyle.Left;
            panel.Width = width;
            panel.Controls.AddRange(controls);
            return panel;
        }

        private static TableLayoutPanel NewTable(int columns, int rows)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = columns;
            table.RowCount = rows;
            table.Dock = DockStyle.Fill;
            return table;
        }

        private static TabPage NewTabPage(string text, Control content)
        {
            TabPage page = new TabPage(text);
            page.BackColor = Color.FromArgb(61, 64, 65);
            page.Controls.Add(content);
            return page;
        }

        private static Chart NewChart(string xTitle, string yTitle)
        {
            Chart chart = new Chart();
            ChartArea area = new ChartArea("ChartArea1");
            area.BackColor = Color.FromArgb(61, 64, 65);
            area.AxisX.Title = xTitle;
            area.AxisY.Title = yTitle;
            area.AxisX.TitleForeColor = Color.White;
            area.AxisY.TitleForeColor = Color.White;
            area.AxisX.LabelStyle.ForeColor = Color.White;
            area.AxisY.LabelStyle.ForeColor = Color.White;
            area.AxisX.MajorGrid.LineColor = Color.Gray;
            area.AxisY.MajorGrid.LineColor = Color.Gray;
            area.CursorX.IsUserSelectionEnabled = true;
            area.AxisX.ScaleView.Zoomable = true;
            chart.ChartAreas.Add(area);
            chart.BackColor = Color.FromArgb(61, 64, 65);
            chart.Dock = DockStyle.Fill;
            return chart;
        }

        #endregion
    }
}
