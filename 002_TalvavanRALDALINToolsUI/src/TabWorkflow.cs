/*
 * Builds the home page once and keeps that single instance. The page has three columns, one per
 * workflow category. Each column has a header label and then a button for each workflow the
 * factory lists, stacked top-down. Each button holds its workflow in Tag, and a click hands that
 * workflow to the main tab to load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The home page: the workflows in three columns, Calibration, Tuning and Validation. A click
    /// loads the workflow into the main tab.
    /// </summary>
    internal sealed class TabWorkflow : UserControl
    {
        private static TabWorkflow sInstance = null;
        private TableLayoutPanel tableMain;

        private TabWorkflow()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because that is where tableMain, the table the
            // columns go into, is created.
            InitializeControl();
        }

        /// <summary>
        /// The first call creates the page; every later call returns the same instance, so the
        /// columns and buttons are built only once.
        /// </summary>
        public static TabWorkflow Get()
        {
            if (sInstance == null)
            {
                sInstance = new TabWorkflow();
            }

            return sInstance;
        }

        private void InitializeControl()
        {
            // The order here gives each category its column index: Calibration 0, Tuning 1,
            // Validation 2.
            WorkflowCategory[] categories = { WorkflowCategory.Calibration, WorkflowCategory.Tuning, WorkflowCategory.Validation };
            FlowLayoutPanel[] columns = new FlowLayoutPanel[categories.Length];
            for (int i = 0; i < categories.Length; i++)
            {
                columns[i] = AddColumn(i, categories[i].ToString());
            }

            foreach (Workflow flow in WorkflowFactory.Get().GetWorkflowList())
            {
                // Each workflow's Category must be one of the three above, since its position in
                // that array picks the column. Within a column, buttons keep the factory's list
                // order.
                int col = Array.IndexOf(categories, flow.Category);
                columns[col].Controls.Add(CreateButton(flow));
            }
        }

        private FlowLayoutPanel AddColumn(int index, string title)
        {
            FlowLayoutPanel column = new FlowLayoutPanel();
            column.Dock = DockStyle.Fill;
            column.FlowDirection = FlowDirection.TopDown;
            // Without wrapping, each column stays a single vertical stack under its header.
            column.WrapContents = false;
            column.Padding = new Padding(10);

            Label header = new Label();
            header.AutoSize = false;
            // Same 260 by 40 size as the workflow buttons, so headers and buttons line up.
            header.Size = new Size(260, 40);
            header.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            header.ForeColor = Color.White;
            header.Text = title;
            header.TextAlign = ContentAlignment.MiddleLeft;
            column.Controls.Add(header);

            // The column goes into the table column of the same index, in the table's only row.
            tableMain.Controls.Add(column, index, 0);
            return column;
        }

        /// <summary>
        /// A workflow with no steps yet cannot be run, so its button is disabled.
        /// </summary>
        private FlatButton CreateButton(Workflow flow)
        {
            FlatButton btn = new FlatButton();
            btn.Color1 = Color.Gainsboro;
            btn.Color2 = Color.DimGray;
            btn.HLcolor1 = Color.WhiteSmoke;
            btn.HLcolor2 = Color.Silver;
            btn.ForeColor = Color.Black;
            btn.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btn.Margin = new Padding(3, 5, 3, 5);
            btn.Size = new Size(260, 40);
            btn.Text = flow.Name;
            btn.Tag = flow;
            btn.Enabled = flow.List.Count > 0;
            btn.Click += HandleWorkflowClicked;
            return btn;
        }

        private void HandleWorkflowClicked(object sender, EventArgs e)
        {
            // The sender is always a button made by CreateButton, so its Tag holds the workflow
            // set there.
            Workflow flow = ((Control)sender).Tag as Workflow;
            MainTab.Get().LoadWorkflow(flow);
        }

        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 3;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            this.tableMain.Dock = DockStyle.Fill;
            this.tableMain.Name = "tableMain";
            this.tableMain.Padding = new Padding(20);
            this.tableMain.RowCount = 1;
            this.tableMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableMain.TabIndex = 0;
            // 
            // TabWorkflow
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Controls.Add(this.tableMain);
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TabWorkflow";
            this.Size = new Size(1000, 650);
            this.ResumeLayout(false);
        }
    }
}
