/*
 * Shows DE2000 color-error results from the shared GamutMapVM: the native result goes in one bar
 * chart, one of up to four selectable results goes in a second, and the selected result's
 * reference and offset points are plotted on a CIE 1976 uv or CIE 1931 xy chart. Construction
 * subscribes to the view model, so a "Gamut" property change re-runs RefreshGamutData, which fills
 * both bar charts and picks the first available result. Clicking a bar chart or checking a data
 * button routes through SelectBarChart, which reads the result from the chart's Tag and redraws
 * the CIE charts. EnterView decides which report file the report button opens.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.UI.Properties;

namespace Talvavan.RALDALIN.Tools.UI
{
    class GamutReportView : WorkflowView
    {
        CieLxy chartLxy;
        Panel panelChart;
        protected Label lbMinDE0;
        protected Label lbMin;
        protected Label lbMax;
        protected Label lbMaxDE0;
        protected Label lbAverage;
        protected Label lbAveDE0;
        CieLuv chartLuv;
        private Panel panelOption;
        private RadioButton opLxy;
        private RadioButton opLuv;
        private BarChart barNativeDE;
        private TableLayoutPanel tableMain;
        private Label sep01;
        private BarChart barResultDE;
        protected Label lbNativeCE;
        protected Label lbNativeNA;
        private RadioButton opData1;
        private RadioButton opData0;
        private RadioButton opData3;
        private RadioButton opData2;
        protected Label label6;
        protected Label label5;
        protected Label label7;
        protected Label lbMaxDE;
        protected Label lbMinDE;
        protected Label lbAveDE;
        private Button btnReport;
        protected Label lbChartData;
        protected Label lbCaliResult;

        /// <summary>
        /// Singleton view model read by every refresh; assigned once in InitializeControls.
        /// </summary>
        GamutMapVM mVM = null;
        /// <summary>
        /// Set only by EnterView and read by HandleViewReport to choose between the native report
        /// and the ReportVM file.
        /// </summary>
        bool showNative = false;

        private System.ComponentModel.IContainer components = null;

        public GamutReportView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so the view can end up only partly wired if any
        /// step fails.
        /// </summary>
        void InitializeControls()
        {
            try
            {
                mVM = GamutMapVM.Get();
                panelChart.SizeChanged += HandleChartSizeChanged;
                mVM.PropertyChanged += HandlePropertyChanged;

                // Undocking lets HandleChartSizeChanged set the bounds by hand; a docked control
                // would have its Left, Top and size overridden by layout.
                chartLuv.Dock = DockStyle.None;
                chartLxy.Dock = DockStyle.None;

                barNativeDE.Dock = DockStyle.Fill;
                barResultDE.Dock = DockStyle.Fill;

                // HandleChartOption ignores its sender and reads both buttons' Checked state, so
                // this sets the initial visibility from the designer state, where opLuv is
                // checked.
                HandleChartOption(opLuv,EventArgs.Empty);
                RefreshGamutData();

                chartLxy.ShowLegend = true;
                chartLuv.ShowLegend = true;
            }
            catch(Exception e)
            {
                RALDALIN.Tools.Framework.LOG.Trace("GM Gamut - Initialization", e);
            }
        }

        /// <summary>
        /// Runs on every entry, so showNative is reset before the switch; only the color error
        /// estimation workflow turns it on, and unknown workflows leave the header text as it was.
        /// </summary>
        public override void EnterView()
        {
            showNative = false;
            AppContext app      = AppContext.Get();
            string     workflow = app.Workflow;
            switch (workflow)
            {
                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    lbNativeCE.Text = "Color DE2000";
                    showNative = true;
                    break;
                case "WORKFLOW_SRGB_GAMUT_MAPPING_3DLUT":
                case "WORKFLOW_P3_GAMUT_MAPPING":
                case "WORKFLOW_GAMUT_MAPPING_CUSTOM":
                    lbNativeCE.Text = "Native Color DE2000";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keeps both charts square and centered. Example: a 493x532 panel gives pa=493; since
        /// width is less than height, Left=0 and Top=(532-493)/2=19.
        /// </summary>
        void HandleChartSizeChanged(object sender, EventArgs e)
        {
            int pa = Math.Min(panelChart.Width, panelChart.Height);
            chartLxy.Width = chartLuv.Width = pa;
            chartLxy.Height = chartLuv.Height = pa;
            if (panelChart.Width < panelChart.Height)
            {
                chartLxy.Left = chartLuv.Left = 0;
                chartLxy.Top = chartLuv.Top = (panelChart.Height - pa) / 2;
            }
            else
            {
                chartLxy.Left = chartLuv.Left = (panelChart.Width - pa) / 2;
                chartLxy.Top = chartLuv.Top = 0;
            }
        }

        /// <summary>
        /// Other property names are ignored.
        /// </summary>
        void HandlePropertyChanged(object sender,PropertyChangedEventArgs e)
        {
            string pn = e.PropertyName;
            if (pn == "Gamut")
            {
                chartLxy.ClearPrimary();
                chartLuv.ClearPrimary();
                RefreshGamutData();
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button losing its check as well as the one gaining it, so
        /// only the newly checked button acts; a button whose Tag holds no result does nothing.
        /// </summary>
        void HandleDataSelection(object sender,EventArgs e)
        {
            RadioButton op = sender as RadioButton;
            if (op == null || op.Checked == false) return;

            GamutMapResult result;
            if ((result = op.Tag as GamutMapResult) != null)
            {
                UpdateBarChart(result, barResultDE);
                SelectBarChart(barResultDE);
            }
        }

        /// <summary>
        /// Invoke runs synchronously on the UI thread and re-enters this method, where
        /// InvokeRequired is then false.
        /// </summary>
        void RefreshGamutData()
        {
            if (this.InvokeRequired)
            {
                RALDALIN.Tools.Framework.VoidHandler handler = RefreshGamutData;
                this.Invoke(handler);
            }
            else
            {
                UpdateNativeGamut(mVM.NativeGamut);
                // Order must match Option0..Option3 so that index i pairs each button with its
                // result.
                RadioButton[] datas = { opData0, opData1, opData2, opData3 };
                GamutMapResult[] resList = new GamutMapResult[4];
                resList[0] = mVM.GetGamutResult(GamutMapDataOption.Option0);
                resList[1] = mVM.GetGamutResult(GamutMapDataOption.Option1);
                resList[2] = mVM.GetGamutResult(GamutMapDataOption.Option2);
                resList[3] = mVM.GetGamutResult(GamutMapDataOption.Option3);
                
                RadioButton sel = null;
                for (int i = 0; i < datas.Length; i++)
                {
                    LinkDataOption(datas[i], resList[i]);

                    // Picks the first button that received a non-null result; buttons without one
                    // were hidden by LinkDataOption.
                    if (datas[i].Tag != null && sel == null)
                    {
                        sel = datas[i];
                    }
                }

                if (sel != null)
                {
                    // Checking the button raises HandleDataSelection only when its state changes,
                    // so it is also called directly for a button that was already checked.
                    sel.Checked = true;
                    HandleDataSelection(sel, EventArgs.Empty); 
                }
                else
                {
                    // With no results, the result chart is emptied and the native chart is
                    // selected; that redraws the CIE charts only if the native chart's Tag holds a
                    // result.
                    UpdateBarChart(null, barResultDE);
                    SelectBarChart(barNativeDE);
                }
            }
        }

        /// <summary>
        /// The Tag stored here is what HandleDataSelection later reads back.
        /// </summary>
        void LinkDataOption(RadioButton op,GamutMapResult gamut)
        {
            op.Visible = (gamut != null);
            op.Tag = gamut;
        }

        /// <summary>
        /// Adds one bar per sample, from index 0 to Size-1; when the native result is null, the
        /// bars and labels are cleared and "N/A" is shown instead.
        /// </summary>
        void UpdateNativeGamut(GamutMapResult gamut)
        {
            ClearDE(barNativeDE, lbMaxDE0, lbMinDE0, lbAveDE0);
            barNativeDE.Clear();

            if(gamut == null)
            {
                lbNativeNA.Visible = true;
                return;
            }
            else 
            {
                lbNativeNA.Visible = false;
                for(int i=0;i<gamut.Size;i++)
                {
                    NewBar(barNativeDE, gamut.DeltaE[i],
                        gamut.Ref_x[i],gamut.Ref_y[i]);
                }
                barNativeDE.Tag = gamut;
                barNativeDE.Invalidate();

                ShowDE(lbMaxDE0, gamut.MaxDE);
                ShowDE(lbMinDE0, gamut.MinDE);
                ShowDE(lbAveDE0, gamut.AveDE);
            }
        }

        /// <summary>
        /// Always writes to the result labels lbMaxDE, lbMinDE and lbAveDE, whichever chart is
        /// passed in; the chart's Tag is updated only when gamut is non-null.
        /// </summary>
        void UpdateBarChart(GamutMapResult gamut, BarChart chart)
        {
            ClearDE(chart, lbMaxDE, lbMinDE, lbAveDE);
            if (gamut == null) return;

            for (int i = 0; i < gamut.Size; i++)
            {
                NewBar(chart, gamut.DeltaE[i],
                    gamut.Ref_x[i], gamut.Ref_y[i]);
            }
            chart.Tag = gamut;
            chart.Invalidate();

            ShowDE(lbMaxDE, gamut.MaxDE);
            ShowDE(lbMinDE, gamut.MinDE);
            ShowDE(lbAveDE, gamut.AveDE);
        }

        /// <summary>
        /// Highlighting and the CIE redraw happen only when the chart's Tag holds a result;
        /// otherwise the previous selection stays on screen.
        /// </summary>
        void SelectBarChart(BarChart chart)
        {
            GamutMapResult gamut;
            if ((gamut = chart.Tag as GamutMapResult) != null)
            {
                barNativeDE.Highight(chart == barNativeDE);
                barResultDE.Highight(chart == barResultDE);
                UpdateCieCharts(gamut);
            }
        }

        /// <summary>
        /// Both charts are filled on every call, so switching between uv and xy needs no reload.
        /// The Ref and Offset arrays must each have at least Size entries.
        /// </summary>
        void UpdateCieCharts(GamutMapResult gamut)
        {
            chartLxy.ClearPoints();
            chartLuv.ClearPoints();
            lbChartData.Text = "";
            if (gamut == null) return;

            lbChartData.Text = gamut.Name;
            for (int i = 0; i < gamut.Size; i++)
            {
                chartLuv.AddRefPoint((float)gamut.Ref_u[i], (float)gamut.Ref_v[i]);
                chartLuv.AddOffsetPoint((float)gamut.Offset_u[i], (float)gamut.Offset_v[i]);
                chartLxy.AddRefPoint((float)gamut.Ref_x[i], (float)gamut.Ref_y[i]);
                chartLxy.AddOffsetPoint((float)gamut.Offset_x[i], (float)gamut.Offset_y[i]);
            }
            chartLxy.Invalidate();
            chartLuv.Invalidate();
        }

        void ClearDE(BarChart chart,params Label[] labels)
        {
            chart.Clear();
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Text = "-";
            }
        }

        /// <summary>
        /// Each bar sits at x=0 with height deltaE and is colored by converting its reference xy
        /// chromaticity through ColorManagment.
        /// </summary>
        void NewBar(BarChart chart,double deltaE, double x, double y)
        {
            ColorManagment cm = ColorManagment.GetInstance();
            Color c = cm.ToColor((float)x, (float)y);
            PointF p = new PointF(0, (float)deltaE);
            chart.AddBar(p, c);        
        }

        /// <summary>
        /// The comparison uses the unrounded value: 2.004 displays as "2.00" but is shown in light
        /// red, while exactly 2 stays white.
        /// </summary>
        void ShowDE(Label lb, double v)
        {
            if (v > 2)
            {
                lb.ForeColor = Color.FromArgb(255, 128, 128);
            }
            else lb.ForeColor = Color.White;
            lb.Text = v.ToString("F2");
        }

        /// <summary>
        /// Wired to CheckedChanged on both opLuv and opLxy, so a toggle runs this twice. The
        /// reselection for opData0 passes through HandleDataSelection's checks and has an effect
        /// only if opData0 is checked and has a result.
        /// </summary>
        void HandleChartOption(object sender, EventArgs e)
        {
            this.chartLuv.Visible = opLuv.Checked;
            this.chartLxy.Visible = opLxy.Checked;
            
            HandleDataSelection(opData0, EventArgs.Empty);
        }

        /// <summary>
        /// Created on the first click and reused after that; each click loads the chosen file and
        /// shows the same form again.
        /// </summary>
        HtmlReportForm mReport = null;
        void HandleViewReport(object sender, EventArgs e)
        {
            if (mReport == null)
            {
                mReport = new HtmlReportForm();
            }

            if (showNative)
            {
                mReport.LoadUri(mVM.NativeReportFile);
            }
            else
            {
                ReportVM rptVM = ReportVM.Get();
                mReport.LoadUri(rptVM.FileName);
            }
            mReport.Show();
        }

        /// <summary>
        /// Wired to the Click event of both bar charts, so clicking either one makes it the
        /// selected chart for the CIE plots.
        /// </summary>
        void HandleClickBarChart(object sender, EventArgs e)
        {
            BarChart chart;
            if ((chart = sender as BarChart) != null)
            {
                SelectBarChart(chart);
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class releases the control's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.lbAverage = new System.Windows.Forms.Label();
            this.lbMinDE0 = new System.Windows.Forms.Label();
            this.lbMin = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbMaxDE0 = new System.Windows.Forms.Label();
            this.lbAveDE0 = new System.Windows.Forms.Label();
            this.panelChart = new System.Windows.Forms.Panel();
            this.chartLuv = new Talvavan.RALDALIN.Tools.UI.CieLuv();
            this.chartLxy = new Talvavan.RALDALIN.Tools.UI.CieLxy();
            this.panelOption = new System.Windows.Forms.Panel();
            this.lbChartData = new System.Windows.Forms.Label();
            this.opLuv = new System.Windows.Forms.RadioButton();
            this.sep01 = new System.Windows.Forms.Label();
            this.opLxy = new System.Windows.Forms.RadioButton();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbCaliResult = new System.Windows.Forms.Label();
            this.btnReport = new System.Windows.Forms.Button();
            this.lbAveDE = new System.Windows.Forms.Label();
            this.lbMinDE = new System.Windows.Forms.Label();
            this.lbMaxDE = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbNativeNA = new System.Windows.Forms.Label();
            this.lbNativeCE = new System.Windows.Forms.Label();
            this.barNativeDE = new Talvavan.RALDALIN.Tools.UI.BarChart();
            this.barResultDE = new Talvavan.RALDALIN.Tools.UI.BarChart();
            this.label7 = new System.Windows.Forms.Label();
            this.opData0 = new System.Windows.Forms.RadioButton();
            this.opData1 = new System.Windows.Forms.RadioButton();
            this.opData2 = new System.Windows.Forms.RadioButton();
            this.opData3 = new System.Windows.Forms.RadioButton();
            this.panelTitle.SuspendLayout();
            this.panelB.SuspendLayout();
            this.panelChart.SuspendLayout();
            this.panelOption.SuspendLayout();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new System.Drawing.Size(1000, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTitle.Size = new System.Drawing.Size(163, 40);
            this.txtTitle.Text = "Color Report";
            // 
            // panelA
            // 
            this.panelA.Size = new System.Drawing.Size(0, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.tableMain);
            this.panelB.Location = new System.Drawing.Point(0, 60);
            this.panelB.Size = new System.Drawing.Size(1000, 590);
            // 
            // lbAverage
            // 
            this.lbAverage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbAverage.AutoSize = true;
            this.lbAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAverage.ForeColor = System.Drawing.Color.White;
            this.lbAverage.Location = new System.Drawing.Point(583, 211);
            this.lbAverage.Margin = new System.Windows.Forms.Padding(3);
            this.lbAverage.Name = "lbAverage";
            this.lbAverage.Padding = new System.Windows.Forms.Padding(3);
            this.lbAverage.Size = new System.Drawing.Size(128, 24);
            this.lbAverage.TabIndex = 99;
            this.lbAverage.Text = "Average DE2000:";
            this.lbAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMinDE0
            // 
            this.lbMinDE0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMinDE0.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbMinDE0, 6);
            this.lbMinDE0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMinDE0.ForeColor = System.Drawing.Color.White;
            this.lbMinDE0.Location = new System.Drawing.Point(717, 181);
            this.lbMinDE0.Name = "lbMinDE0";
            this.lbMinDE0.Padding = new System.Windows.Forms.Padding(3);
            this.lbMinDE0.Size = new System.Drawing.Size(27, 24);
            this.lbMinDE0.TabIndex = 102;
            this.lbMinDE0.Text = " - ";
            this.lbMinDE0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMin
            // 
            this.lbMin.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbMin.AutoSize = true;
            this.lbMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMin.ForeColor = System.Drawing.Color.White;
            this.lbMin.Location = new System.Drawing.Point(575, 181);
            this.lbMin.Margin = new System.Windows.Forms.Padding(3);
            this.lbMin.Name = "lbMin";
            this.lbMin.Padding = new System.Windows.Forms.Padding(3);
            this.lbMin.Size = new System.Drawing.Size(136, 24);
            this.lbMin.TabIndex = 101;
            this.lbMin.Text = "Minimum DE2000:";
            this.lbMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMax
            // 
            this.lbMax.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbMax.AutoSize = true;
            this.lbMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMax.ForeColor = System.Drawing.Color.White;
            this.lbMax.Location = new System.Drawing.Point(571, 151);
            this.lbMax.Margin = new System.Windows.Forms.Padding(3);
            this.lbMax.Name = "lbMax";
            this.lbMax.Padding = new System.Windows.Forms.Padding(3);
            this.lbMax.Size = new System.Drawing.Size(140, 24);
            this.lbMax.TabIndex = 99;
            this.lbMax.Text = "Maximum DE2000:";
            this.lbMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMaxDE0
            // 
            this.lbMaxDE0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMaxDE0.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbMaxDE0, 6);
            this.lbMaxDE0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMaxDE0.ForeColor = System.Drawing.Color.White;
            this.lbMaxDE0.Location = new System.Drawing.Point(717, 151);
            this.lbMaxDE0.Name = "lbMaxDE0";
            this.lbMaxDE0.Padding = new System.Windows.Forms.Padding(3);
            this.lbMaxDE0.Size = new System.Drawing.Size(27, 24);
            this.lbMaxDE0.TabIndex = 100;
            this.lbMaxDE0.Text = " - ";
            this.lbMaxDE0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbAveDE0
            // 
            this.lbAveDE0.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAveDE0.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbAveDE0, 6);
            this.lbAveDE0.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAveDE0.ForeColor = System.Drawing.Color.White;
            this.lbAveDE0.Location = new System.Drawing.Point(717, 211);
            this.lbAveDE0.Name = "lbAveDE0";
            this.lbAveDE0.Padding = new System.Windows.Forms.Padding(3);
            this.lbAveDE0.Size = new System.Drawing.Size(27, 24);
            this.lbAveDE0.TabIndex = 103;
            this.lbAveDE0.Text = " - ";
            this.lbAveDE0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelChart
            // 
            this.panelChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.panelChart.Controls.Add(this.chartLuv);
            this.panelChart.Controls.Add(this.chartLxy);
            this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChart.Location = new System.Drawing.Point(26, 33);
            this.panelChart.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.panelChart.Name = "panelChart";
            this.panelChart.Padding = new System.Windows.Forms.Padding(5);
            this.tableMain.SetRowSpan(this.panelChart, 12);
            this.panelChart.Size = new System.Drawing.Size(493, 532);
            this.panelChart.TabIndex = 98;
            // 
            // chartLuv
            // 
            this.chartLuv.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
            this.chartLuv.Location = new System.Drawing.Point(3, 16);
            this.chartLuv.Name = "chartLuv";
            this.chartLuv.ShowLegend = false;
            this.chartLuv.Size = new System.Drawing.Size(422, 421);
            this.chartLuv.TabIndex = 91;
            // 
            // chartLxy
            // 
            this.chartLxy.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
            this.chartLxy.Location = new System.Drawing.Point(73, 54);
            this.chartLxy.Name = "chartLxy";
            this.chartLxy.ShowLegend = false;
            this.chartLxy.Size = new System.Drawing.Size(352, 303);
            this.chartLxy.TabIndex = 90;
            // 
            // panelOption
            // 
            this.panelOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.panelOption.Controls.Add(this.lbChartData);
            this.panelOption.Controls.Add(this.opLuv);
            this.panelOption.Controls.Add(this.sep01);
            this.panelOption.Controls.Add(this.opLxy);
            this.panelOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOption.Location = new System.Drawing.Point(26, 3);
            this.panelOption.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panelOption.Name = "panelOption";
            this.panelOption.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.panelOption.Size = new System.Drawing.Size(493, 30);
            this.panelOption.TabIndex = 92;
            // 
            // lbChartData
            // 
            this.lbChartData.AutoSize = true;
            this.lbChartData.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbChartData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbChartData.ForeColor = System.Drawing.Color.White;
            this.lbChartData.Location = new System.Drawing.Point(0, 0);
            this.lbChartData.Margin = new System.Windows.Forms.Padding(3);
            this.lbChartData.Name = "lbChartData";
            this.lbChartData.Padding = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lbChartData.Size = new System.Drawing.Size(138, 24);
            this.lbChartData.TabIndex = 103;
            this.lbChartData.Text = "Native Color DE2000";
            this.lbChartData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // opLuv
            // 
            this.opLuv.Appearance = System.Windows.Forms.Appearance.Button;
            this.opLuv.AutoSize = true;
            this.opLuv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opLuv.Checked = true;
            this.opLuv.Dock = System.Windows.Forms.DockStyle.Right;
            this.opLuv.FlatAppearance.BorderSize = 0;
            this.opLuv.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opLuv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opLuv.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opLuv.Location = new System.Drawing.Point(285, 0);
            this.opLuv.Name = "opLuv";
            this.opLuv.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.opLuv.Size = new System.Drawing.Size(97, 30);
            this.opLuv.TabIndex = 0;
            this.opLuv.TabStop = true;
            this.opLuv.Text = "CIE 1976 uv";
            this.opLuv.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opLuv.UseVisualStyleBackColor = false;
            this.opLuv.CheckedChanged += HandleChartOption;
            // 
            // sep01
            // 
            this.sep01.Dock = System.Windows.Forms.DockStyle.Right;
            this.sep01.Location = new System.Drawing.Point(382, 0);
            this.sep01.Name = "sep01";
            this.sep01.Size = new System.Drawing.Size(5, 30);
            this.sep01.TabIndex = 2;
            // 
            // opLxy
            // 
            this.opLxy.Appearance = System.Windows.Forms.Appearance.Button;
            this.opLxy.AutoSize = true;
            this.opLxy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opLxy.Dock = System.Windows.Forms.DockStyle.Right;
            this.opLxy.FlatAppearance.BorderSize = 0;
            this.opLxy.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opLxy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opLxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opLxy.Location = new System.Drawing.Point(387, 0);
            this.opLxy.Name = "opLxy";
            this.opLxy.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.opLxy.Size = new System.Drawing.Size(96, 30);
            this.opLxy.TabIndex = 1;
            this.opLxy.Text = "CIE 1931 xy";
            this.opLxy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opLxy.UseVisualStyleBackColor = false;
            this.opLxy.CheckedChanged += HandleChartOption;
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 9;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3F));
            this.tableMain.Controls.Add(this.lbCaliResult, 2, 6);
            this.tableMain.Controls.Add(this.panelOption, 1, 0);
            this.tableMain.Controls.Add(this.btnReport, 3, 12);
            this.tableMain.Controls.Add(this.lbAveDE, 3, 10);
            this.tableMain.Controls.Add(this.lbMinDE, 3, 9);
            this.tableMain.Controls.Add(this.lbMaxDE, 3, 8);
            this.tableMain.Controls.Add(this.label6, 2, 9);
            this.tableMain.Controls.Add(this.label5, 2, 8);
            this.tableMain.Controls.Add(this.lbNativeNA, 3, 0);
            this.tableMain.Controls.Add(this.lbNativeCE, 2, 0);
            this.tableMain.Controls.Add(this.lbMinDE0, 3, 3);
            this.tableMain.Controls.Add(this.panelChart, 1, 1);
            this.tableMain.Controls.Add(this.lbAverage, 2, 4);
            this.tableMain.Controls.Add(this.lbAveDE0, 3, 4);
            this.tableMain.Controls.Add(this.lbMin, 2, 3);
            this.tableMain.Controls.Add(this.barNativeDE, 2, 1);
            this.tableMain.Controls.Add(this.lbMaxDE0, 3, 2);
            this.tableMain.Controls.Add(this.lbMax, 2, 2);
            this.tableMain.Controls.Add(this.barResultDE, 2, 7);
            this.tableMain.Controls.Add(this.label7, 2, 10);
            this.tableMain.Controls.Add(this.opData0, 3, 6);
            this.tableMain.Controls.Add(this.opData1, 4, 6);
            this.tableMain.Controls.Add(this.opData2, 5, 6);
            this.tableMain.Controls.Add(this.opData3, 6, 6);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 14;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMain.Size = new System.Drawing.Size(1000, 590);
            this.tableMain.TabIndex = 99;
            // 
            // lbCaliResult
            // 
            this.lbCaliResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCaliResult.AutoSize = true;
            this.lbCaliResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCaliResult.ForeColor = System.Drawing.Color.White;
            this.lbCaliResult.Location = new System.Drawing.Point(525, 269);
            this.lbCaliResult.Margin = new System.Windows.Forms.Padding(3);
            this.lbCaliResult.Name = "lbCaliResult";
            this.lbCaliResult.Padding = new System.Windows.Forms.Padding(0,0,10,0);
            this.lbCaliResult.Size = new System.Drawing.Size(144, 20);
            this.lbCaliResult.TabIndex = 102;
            this.lbCaliResult.Text = "Calibration Result";
            this.lbCaliResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.AutoSize = true;
            this.btnReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.btnReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.tableMain.SetColumnSpan(this.btnReport, 5);
            this.btnReport.FlatAppearance.BorderColor = System.Drawing.Color.SkyBlue;
            this.btnReport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(44)))), ((int)(((byte)(45)))));
            this.btnReport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(54)))), ((int)(((byte)(55)))));
            this.btnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReport.Image = global::Talvavan.RALDALIN.Tools.UI.Properties.Resources.file_output_text_fff;
            this.btnReport.Location = new System.Drawing.Point(714, 528);
            this.btnReport.Margin = new System.Windows.Forms.Padding(0);
            this.btnReport.Name = "btnReport";
            this.btnReport.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnReport.Size = new System.Drawing.Size(262, 40);
            this.btnReport.TabIndex = 85;
            this.btnReport.Text = "  View Report";
            this.btnReport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnReport.UseVisualStyleBackColor = false;
            this.btnReport.Click += this.HandleViewReport;
            // 
            // lbAveDE
            // 
            this.lbAveDE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAveDE.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbAveDE, 6);
            this.lbAveDE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAveDE.ForeColor = System.Drawing.Color.White;
            this.lbAveDE.Location = new System.Drawing.Point(717, 476);
            this.lbAveDE.Name = "lbAveDE";
            this.lbAveDE.Padding = new System.Windows.Forms.Padding(3);
            this.lbAveDE.Size = new System.Drawing.Size(27, 24);
            this.lbAveDE.TabIndex = 103;
            this.lbAveDE.Text = " - ";
            this.lbAveDE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMinDE
            // 
            this.lbMinDE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMinDE.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbMinDE, 6);
            this.lbMinDE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMinDE.ForeColor = System.Drawing.Color.White;
            this.lbMinDE.Location = new System.Drawing.Point(717, 446);
            this.lbMinDE.Name = "lbMinDE";
            this.lbMinDE.Padding = new System.Windows.Forms.Padding(3);
            this.lbMinDE.Size = new System.Drawing.Size(27, 24);
            this.lbMinDE.TabIndex = 102;
            this.lbMinDE.Text = " - ";
            this.lbMinDE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbMaxDE
            // 
            this.lbMaxDE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMaxDE.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbMaxDE, 6);
            this.lbMaxDE.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMaxDE.ForeColor = System.Drawing.Color.White;
            this.lbMaxDE.Location = new System.Drawing.Point(717, 416);
            this.lbMaxDE.Name = "lbMaxDE";
            this.lbMaxDE.Padding = new System.Windows.Forms.Padding(3);
            this.lbMaxDE.Size = new System.Drawing.Size(27, 24);
            this.lbMaxDE.TabIndex = 101;
            this.lbMaxDE.Text = " - ";
            this.lbMaxDE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(575, 446);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(3);
            this.label6.Size = new System.Drawing.Size(136, 24);
            this.label6.TabIndex = 102;
            this.label6.Text = "Minimum DE2000:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(571, 416);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(3);
            this.label5.Size = new System.Drawing.Size(140, 24);
            this.label5.TabIndex = 100;
            this.label5.Text = "Maximum DE2000:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbNativeNA
            // 
            this.lbNativeNA.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNativeNA.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbNativeNA, 6);
            this.lbNativeNA.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNativeNA.ForeColor = System.Drawing.Color.White;
            this.lbNativeNA.Location = new System.Drawing.Point(717, 4);
            this.lbNativeNA.Margin = new System.Windows.Forms.Padding(3);
            this.lbNativeNA.Name = "lbNativeNA";
            this.lbNativeNA.Padding = new System.Windows.Forms.Padding(3);
            this.lbNativeNA.Size = new System.Drawing.Size(38, 24);
            this.lbNativeNA.TabIndex = 100;
            this.lbNativeNA.Text = "N/A";
            this.lbNativeNA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbNativeCE
            // 
            this.lbNativeCE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNativeCE.AutoSize = true;
            this.lbNativeCE.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNativeCE.ForeColor = System.Drawing.Color.White;
            this.lbNativeCE.Location = new System.Drawing.Point(525, 6);
            this.lbNativeCE.Margin = new System.Windows.Forms.Padding(3);
            this.lbNativeCE.Name = "lbNativeCE";
            this.lbNativeCE.Size = new System.Drawing.Size(109, 20);
            this.lbNativeCE.TabIndex = 100;
            this.lbNativeCE.Text = "Color DE2000";
            this.lbNativeCE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // barNativeDE
            // 
            this.barNativeDE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barNativeDE.AxisColor = System.Drawing.Color.Silver;
            this.barNativeDE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableMain.SetColumnSpan(this.barNativeDE, 6);
            this.barNativeDE.Location = new System.Drawing.Point(525, 36);
            this.barNativeDE.Name = "barNativeDE";
            this.barNativeDE.Size = new System.Drawing.Size(448, 109);
            this.barNativeDE.TabIndex = 100;
            this.barNativeDE.Click += HandleClickBarChart;
            // 
            // barResultDE
            // 
            this.barResultDE.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.barResultDE.AxisColor = System.Drawing.Color.Silver;
            this.barResultDE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.tableMain.SetColumnSpan(this.barResultDE, 6);
            this.barResultDE.Location = new System.Drawing.Point(525, 301);
            this.barResultDE.Name = "barResultDE";
            this.barResultDE.Size = new System.Drawing.Size(448, 109);
            this.barResultDE.TabIndex = 101;
            this.barResultDE.Click += HandleClickBarChart;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(583, 476);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(3);
            this.label7.Size = new System.Drawing.Size(128, 24);
            this.label7.TabIndex = 100;
            this.label7.Text = "Average DE2000:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // opData0
            // 
            this.opData0.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.opData0.Appearance = System.Windows.Forms.Appearance.Button;
            this.opData0.AutoSize = true;
            this.opData0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opData0.Checked = true;
            this.opData0.FlatAppearance.BorderSize = 0;
            this.opData0.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opData0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opData0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opData0.Location = new System.Drawing.Point(717, 263);
            this.opData0.Name = "opData0";
            this.opData0.Padding = new System.Windows.Forms.Padding(3);
            this.opData0.Size = new System.Drawing.Size(52, 32);
            this.opData0.TabIndex = 0;
            this.opData0.TabStop = true;
            this.opData0.Text = "Op 0";
            this.opData0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opData0.UseVisualStyleBackColor = false;
            this.opData0.CheckedChanged += HandleDataSelection;
            // 
            // opData1
            // 
            this.opData1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.opData1.Appearance = System.Windows.Forms.Appearance.Button;
            this.opData1.AutoSize = true;
            this.opData1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opData1.FlatAppearance.BorderSize = 0;
            this.opData1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opData1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opData1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opData1.Location = new System.Drawing.Point(775, 263);
            this.opData1.Name = "opData1";
            this.opData1.Padding = new System.Windows.Forms.Padding(3);
            this.opData1.Size = new System.Drawing.Size(52, 32);
            this.opData1.TabIndex = 1;
            this.opData1.Text = "Op 1";
            this.opData1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opData1.UseVisualStyleBackColor = false;
            this.opData1.CheckedChanged += HandleDataSelection;
            // 
            // opData2
            // 
            this.opData2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.opData2.Appearance = System.Windows.Forms.Appearance.Button;
            this.opData2.AutoSize = true;
            this.opData2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opData2.FlatAppearance.BorderSize = 0;
            this.opData2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opData2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opData2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opData2.Location = new System.Drawing.Point(833, 263);
            this.opData2.Name = "opData2";
            this.opData2.Padding = new System.Windows.Forms.Padding(3);
            this.opData2.Size = new System.Drawing.Size(52, 32);
            this.opData2.TabIndex = 4;
            this.opData2.Text = "Op 2";
            this.opData2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opData2.UseVisualStyleBackColor = false;
            this.opData2.CheckedChanged += HandleDataSelection;
            // 
            // opData3
            // 
            this.opData3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.opData3.Appearance = System.Windows.Forms.Appearance.Button;
            this.opData3.AutoSize = true;
            this.opData3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.opData3.FlatAppearance.BorderSize = 0;
            this.opData3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Green;
            this.opData3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.opData3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opData3.Location = new System.Drawing.Point(891, 263);
            this.opData3.Name = "opData3";
            this.opData3.Padding = new System.Windows.Forms.Padding(3);
            this.opData3.Size = new System.Drawing.Size(52, 32);
            this.opData3.TabIndex = 6;
            this.opData3.Text = "Op 3";
            this.opData3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.opData3.UseVisualStyleBackColor = false;
            this.opData3.CheckedChanged += HandleDataSelection;
            // 
            // GamutReportView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "GamutReportView";
            this.Size = new System.Drawing.Size(1000, 650);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelB.ResumeLayout(false);
            this.panelChart.ResumeLayout(false);
            this.panelOption.ResumeLayout(false);
            this.panelOption.PerformLayout();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
