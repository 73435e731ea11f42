/*
 * Builds a window of five read-only trapezoid plots and fills each from numeric inputs and check
 * boxes on the page of the control passed in. The inputs are looked up by name on every refresh,
 * so the page can call the public Refresh methods whenever one of them changes. The three
 * adjustment plots share the hue range inputs and differ only in the adjustment they show. The two
 * range plots read their own min, max, offset and edge inputs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Tool window plotting the memory-colour adjustment profiles of the page that opened it: the
    /// hue, saturation and brightness adjustments over the hue range, and the saturation (SS) and
    /// brightness (VV) ranges with their edges. It reads the page's own input controls, found by
    /// name beside the button that opened it, and enables that button again when it closes.
    /// </summary>
    public class MemoryColorPlot : ToolForm
    {
        /// <summary>
        /// The control that opened this window: name lookups start from its parent, and it is
        /// enabled again when the form closes.
        /// </summary>
        private Control mOwner;
        private TrapezoidPlot plotHue;
        private TrapezoidPlot plotSat;
        private TrapezoidPlot plotVal;
        private TrapezoidPlot plotSS;
        private TrapezoidPlot plotVV;

        public MemoryColorPlot(Control owner)
        {
            mOwner = owner;
            Text = "Memory Color Adjustment Profiles";
            ClientSize = new Size(900, 680);

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.RowCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            // There are three equal rows of two columns, filled left to right, so the plots sit as
            // Hue and SS, then Saturation and VV, then Brightness alone in the last row.
            for (int i = 0; i < table.RowCount; i++)
            {
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3f));
            }
            plotHue = AddPlot(table, "Hue Adjustment / Hue");
            plotSS = AddPlot(table, "Saturation Range / Saturation");
            plotSat = AddPlot(table, "Saturation Adjustment / Hue");
            plotVV = AddPlot(table, "Brightness Range / Brightness");
            plotVal = AddPlot(table, "Brightness Adjustment / Hue");
            mainPanel.Controls.Add(table);

            FormClosed += delegate { mOwner.Enabled = true; };

            RefreshHuePlot();
            RefreshSaturationPlot();
            RefreshBrightnessPlot();
            RefreshSSPlots();
            RefreshVVPlots();
        }

        public void RefreshHuePlot()
        {
            PlotOverHue(plotHue, "numericUpDownHueAdjust");
        }

        public void RefreshSaturationPlot()
        {
            PlotOverHue(plotSat, "numericUpDownSatAdjust");
        }

        public void RefreshBrightnessPlot()
        {
            PlotOverHue(plotVal, "numericUpDownBrightnessAdjust");
        }

        public void RefreshSSPlots()
        {
            PlotRange(plotSS, "numericUpDownSatRange", "checkBoxSatSmoothEdge");
        }

        public void RefreshVVPlots()
        {
            PlotRange(plotVV, "numericUpDownBrightnessRange", "checkBoxBrightnessSmoothEdge");
        }

        private TrapezoidPlot AddPlot(TableLayoutPanel table, string title)
        {
            GroupBox group = new GroupBox();
            group.Text = title;
            group.Dock = DockStyle.Fill;
            group.ForeColor = Color.White;
            TrapezoidPlot plot = new TrapezoidPlot();
            plot.Dock = DockStyle.Fill;
            // A disabled plot draws no drag handles and ignores the mouse, so these plots only
            // display values, and edits go through the page's inputs.
            plot.Enabled = false;
            plot.BackColor = BackColor;
            plot.ForeColor = Color.White;
            group.Controls.Add(plot);
            table.Controls.Add(group);
            return plot;
        }

        /// <summary>
        /// The adjustment over the hue range: hue on the horizontal axis, the adjustment's own
        /// limits on the vertical one, zero as base line.
        /// </summary>
        private void PlotOverHue(TrapezoidPlot plot, string adjust)
        {
            NumericUpDown min = Find("numericUpDownHueRangeMin") as NumericUpDown;
            NumericUpDown max = Find("numericUpDownHueRangeMax") as NumericUpDown;
            NumericUpDown offset = Find("numericUpDownHueRangeOffset") as NumericUpDown;
            NumericUpDown adj = Find(adjust) as NumericUpDown;
            // If any input is missing, the plot keeps whatever it last showed.
            if (min == null || max == null || offset == null || adj == null)
                return;

            // The horizontal axis spans from the lowest allowed range minimum to the highest
            // allowed maximum, and the vertical one covers the adjustment's own limits.
            // Point.Empty puts the base at zero, so with limits -100..100 and a value of 30 the
            // top stands 30 above a labelled base line across the middle.
            plot.ConfigPlot(Point.Empty, new Point((int)min.Minimum, (int)adj.Minimum),
                new Point((int)max.Maximum, (int)adj.Maximum), true);
            plot.LoadData((int)offset.Value, (int)min.Value, (int)max.Value);
            plot.SetTop((int)adj.Value);
        }

        /// <summary>
        /// The share (0..100 %) of the adjustment applied across a saturation or brightness range.
        /// </summary>
        private void PlotRange(TrapezoidPlot plot, string range, string edge)
        {
            NumericUpDown min = Find(range + "Min") as NumericUpDown;
            NumericUpDown max = Find(range + "Max") as NumericUpDown;
            NumericUpDown offset = Find(range + "Offset") as NumericUpDown;
            CheckBox left = Find(edge + "Left") as CheckBox;
            CheckBox right = Find(edge + "Right") as CheckBox;
            if (min == null || max == null || offset == null || left == null || right == null)
                return;

            // The vertical axis is fixed at 0..100, with the base at 0 and unlabelled, and the top
            // is always 100. The plot thus shows the full share inside the range and the slopes at
            // its edges.
            plot.ConfigPlot(Point.Empty, new Point((int)min.Minimum, 0), new Point((int)max.Maximum, 100), false);
            // The edges are set before LoadData, because its repaint is what makes them show.
            plot.LeftEdge = left.Checked;
            plot.RightEdge = right.Checked;
            plot.LoadData((int)offset.Value, (int)min.Value, (int)max.Value);
            plot.SetTop(100);
        }

        private Control Find(string name)
        {
            // Walks up from the owner's parent and searches each ancestor's whole subtree. The
            // first ancestor holding a match wins, so inputs nearest the owner are taken before
            // same-named ones further out.
            for (Control c = mOwner.Parent; c != null; c = c.Parent)
            {
                Control[] found = c.Controls.Find(name, true);
                if (found.Length > 0)
                    return found[0];
            }
            return null;
        }
    }
}
