/*
 * Gives every workflow page the same frame: a 60-pixel title bar at the top, panel A docked left
 * and panel B filling the rest. Subclasses set the title and fill the panels. They use the row
 * helpers to build settings tables and the XmlFunc wrappers to read and write their settings.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Base of the workflow views: a title bar over two panels, A on the left and B filling the
    /// rest, and helpers that keep a view's settings as child elements of its settings node.
    /// </summary>
    public class WorkflowView : WorkflowPanelView
    {
        protected Panel panelTitle;
        protected Label txtTitle;
        protected Panel panelA;
        protected Panel panelB;

        public WorkflowView()
        {
            InitializeComponent();
        }

        protected void SaveItem(XElement xnode, string name, object value)
        {
            XmlFunc.Save(xnode, name, value);
        }

        protected string LoadItem(XElement xnode, string name)
        {
            return XmlFunc.LoadValue(xnode, name);
        }

        protected int LoadInt(XElement xnode, string name, int def = 0)
        {
            return XmlFunc.LoadInt(xnode, name, def);
        }

        /// <summary>
        /// Adds a row to a page's table of settings: the name, then the control that sets it.
        /// </summary>
        protected static void AddRow(TableLayoutPanel table, string name, Control ctrl)
        {
            Label label = new Label();
            label.Text = name;
            label.ForeColor = Color.White;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            // Only the control stretches across its cell; the label keeps its own width on the
            // left.
            ctrl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            ctrl.ForeColor = (ctrl is CheckBox) ? Color.White : Color.Black;
            // A drop-down list lets the user pick only one of its items, not type a value.
            if (ctrl is ComboBox)
            {
                ((ComboBox)ctrl).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            // RowCount serves as the next free row index and is then raised by one, so rows appear
            // in call order.
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(ctrl, 1, table.RowCount);
            table.RowCount++;
        }

        /// <summary>
        /// Adds a row holding one button to a page's table of settings.
        /// </summary>
        protected static void AddButton(TableLayoutPanel table, FlatButton btn, string text)
        {
            btn.Color1 = Color.Gainsboro;
            btn.Color2 = Color.DimGray;
            btn.ForeColor = Color.Black;
            btn.HLcolor1 = Color.WhiteSmoke;
            btn.HLcolor2 = Color.Silver;
            btn.Size = new Size(160, 30);
            btn.Text = text;
            btn.Anchor = AnchorStyles.Left;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 38F));
            // Only column 1 is used, so buttons line up with the controls of AddRow rows while
            // column 0 stays empty.
            table.Controls.Add(btn, 1, table.RowCount);
            table.RowCount++;
        }

        /// <summary>
        /// Panel A starts 0 pixels wide, so it takes no room until a subclass gives it a width.
        /// Controls are added fill-first and title-last because docking lays out the last-added
        /// control first: the title takes the top, A the left, and B fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTitle = new Panel();
            this.txtTitle = new Label();
            this.panelA = new Panel();
            this.panelB = new Panel();
            this.panelTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.txtTitle);
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Location = new Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new Size(1000, 60);
            this.panelTitle.TabIndex = 0;
            // 
            // txtTitle
            // 
            this.txtTitle.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTitle.ForeColor = Color.White;
            this.txtTitle.Location = new Point(10, 8);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new Size(400, 44);
            this.txtTitle.TabIndex = 0;
            this.txtTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panelA
            // 
            this.panelA.Dock = DockStyle.Left;
            this.panelA.Location = new Point(0, 60);
            this.panelA.Name = "panelA";
            this.panelA.Size = new Size(0, 590);
            this.panelA.TabIndex = 1;
            // 
            // panelB
            // 
            this.panelB.Dock = DockStyle.Fill;
            this.panelB.Location = new Point(0, 60);
            this.panelB.Name = "panelB";
            this.panelB.Size = new Size(1000, 590);
            this.panelB.TabIndex = 2;
            // 
            // WorkflowView
            // 
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelA);
            this.Controls.Add(this.panelTitle);
            this.Name = "WorkflowView";
            this.Size = new Size(1000, 650);
            this.panelTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
