/*
 * Draws gamut reference and offset point pairs on either a CIE u'v' chart or a CIE xy chart,
 * chosen by two radio buttons. The constructor builds the designer layout, then wires events:
 * resizing the chart panel keeps both charts square and centred, and a "Gamut" change on the
 * shared gamut view model clears the charts and reloads points from its NativeGamut, switching to
 * the UI thread first when needed. Points go only into the chart for the option that is checked at
 * load time.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    partial class ColorErrorView : WorkflowView
    {
        /// <summary>
        /// Shared gamut view model; its PropertyChanged event triggers reloads and its NativeGamut
        /// supplies the points.
        /// </summary>
        GamutMapVM mVM = null;
        SettingsVM mSetVM = null;

        public ColorErrorView()
        {
            InitializeComponent();

            // Must run after InitializeComponent, because it uses the panel, charts and radio
            // buttons created there.
            InitializeControls();
        }

        // Init View Controls
        private void InitializeControls()
        {
            // Any failure here, including from GamutMapVM.Get, is only logged. The view still
            // constructs, but event wiring may be missing and mVM may stay null.
            try
            {
                mVM = GamutMapVM.Get();
                mSetVM = SettingsVM.Get();

                panelChart.SizeChanged += HandleChartSizeChanged;
                mVM.PropertyChanged += HandlePropertyChanged;

                // Applies the initial chart visibility. opLuv is checked by the designer, so the
                // u'v' chart starts visible.
                HandleChartOption(opLuv, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LOG.Trace("GM Gamut - Initialization", ex);
            }
        }

        public override void EnterView()
        {
            AppContext context = AppContext.Get();

            // Workflow
            String workflow = context.Workflow;
            // Workflows not listed in the switch keep this default title.
            String title = "Color Error Report";

            switch (workflow)
            {
                // Estimation
                case "WORKFLOW_COLOR_ERROR_ESTIMATION":
                    title = "Color Error Report";
                    break;
            }

            // Title
            txtTitle.Text = title;
        }

        // Chart Size Changed
        private void HandleChartSizeChanged(object sender, EventArgs e)
        {
            // Both charts get the panel's smaller side as their size and are centred along the
            // longer side. For example, a 616x590 panel gives size 590, left (616-590)/2 = 13 and
            // top 0.
            int size = Math.Min(panelChart.Width, panelChart.Height);
            int left = 0; 
            int top = 0;

            chartLuv.Width = chartLxy.Width = size;
            chartLuv.Height = chartLxy.Height = size;

            // Tall panel: the charts fill the width and are centred vertically. For example,
            // 400x600 gives size 400 and top 100.
            if (panelChart.Width < panelChart.Height)
            {
                chartLuv.Left = chartLxy.Left = left;

                top = (panelChart.Height - size) / 2;
                chartLuv.Top = chartLxy.Top = top;
            }
            else
            {
                left = (panelChart.Width - size) / 2;
                chartLuv.Left = chartLxy.Left = left;

                chartLuv.Top = chartLxy.Top = top;
            }
        }

        // Handle Property Changed
        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only "Gamut" is handled; other property names are ignored.
            switch (e.PropertyName)
            {
                // Gamut Result
                case "Gamut":
                    // Primaries are cleared on both charts, not just the visible one, before the
                    // points are reloaded.
                    chartLxy.ClearPrimary();
                    chartLuv.ClearPrimary();
                    UpdateData();
                    break;
            }
        }

        // New Row in Gamut Grid
        private void NewRow(DataGridView grid)
        {
            // Rows.Add returns the new row's index, which SetRow needs to fill its cells.
            int idx = grid.Rows.Add();

            if (idx < 0)
                return;

            SetRow(grid, idx, 0, 0, 0, 0, 0);
        }

        // Set Grid Row Color
        private void SetRow(DataGridView grid, int idx, double x0, double y0, double x, double y, double de)
        {
            DataGridViewRow row = grid.Rows[idx];
            Color color = Color.White;

            // A ΔE above 2.0 is shown in light red. A value of exactly 2.0 stays white.
            if (de > 2.0)
            {
                color = Color.FromArgb(255, 128, 128);
            }

            String value = x0.ToString("F4") + ", " + y0.ToString("F4"); 
            row.Cells[0].Value = value;

            value = x.ToString("F4") + ", " + y.ToString("F4"); 
            row.Cells[1].Value = value;

            row.Cells[2].Value = de.ToString("F4");
            row.Cells[2].Style.ForeColor = color;
        }

        // Update Data
        private void UpdateData()
        {
            // PropertyChanged may be raised off the UI thread. Invoke re-enters this method on the
            // UI thread and blocks until the load finishes.
            if (this.InvokeRequired)
            {
                VoidHandler handler = new VoidHandler(UpdateData);
                this.Invoke(handler);
            }
            else
            {
                LoadGamutData(mVM.NativeGamut);
            }
        }

        private void LoadGamutData(GamutMapResult gamut)
        {
            // With no result, the charts keep their current points.
            if (gamut == null)
                return;

            // Ref Points
            chartLxy.ClearPoints();
            chartLuv.ClearPoints();

            // Assumes every Ref_ and Offset_ array holds at least gamut.Size entries.
            for (int i = 0; i < gamut.Size; i++)
            {
                // Checked per point, but only the chart for the checked option is filled.
                // Switching options later only changes visibility and does not reload.
                if (opLuv.Checked)
                {
                    chartLuv.AddRefPoint((float)gamut.Ref_u[i], (float)gamut.Ref_v[i]);
                    chartLuv.AddOffsetPoint((float)gamut.Offset_u[i], (float)gamut.Offset_v[i]);
                }
                else
                {
                    chartLxy.AddRefPoint((float)gamut.Ref_x[i], (float)gamut.Ref_y[i]);
                    chartLxy.AddOffsetPoint((float)gamut.Offset_x[i], (float)gamut.Offset_y[i]);
                }
            }

            // Both charts are repainted, because both had their points cleared above.
            chartLxy.Invalidate();
            chartLuv.Invalidate();
        }

        // Show DE
        private void ShowDE(Label lb, double v)
        {
            // Uses the same 2.0 threshold as the grid's ΔE cell.
            if (v > 2.0)
            {
                lb.ForeColor = Color.FromArgb(255, 128, 128);
            }
            else lb.ForeColor = Color.White;

            lb.Text = v.ToString("F4");
        }

        // Handle Chart Option
        private void HandleChartOption(object sender, EventArgs e)
        {
            // Reads both buttons instead of the sender. This keeps the result correct whichever
            // button's CheckedChanged event fires.
            chartLuv.Visible = opLuv.Checked;
            chartLxy.Visible = opLxy.Checked;
        }
    }
}
