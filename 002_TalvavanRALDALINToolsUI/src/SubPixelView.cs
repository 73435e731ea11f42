/*
 * Shows SubPixelVM's SPR configuration in a table of controls, with a drawn preview of the
 * sub-pixel layout beside it. Changes go to the view model as they are made: type, layout and
 * colour order through AdjustSubpixelLayout, width and strength through their Adjust methods, and
 * the filter straight into Config. Apply, Save and Load hand off to the view model. ShowConfig
 * writes the configuration into the controls while mSyncing is set, so the handlers skip those
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Sub-Pixel Rendering View: SubPixelVM's SPR configuration (type, filter, filter width,
    /// sharpening strength, sub-pixel layout drawn by SprLayout), applied to the panel, saved to
    /// and loaded from a file.
    /// </summary>
    internal sealed class SubPixelView : WorkflowView
    {
        private TableLayoutPanel tableMain;
        private Label lbSprType;
        private ComboBox listType;
        private ComboBox listFilter;
        private NumericTrack trackWidth;
        private NumericTrack trackStrength;
        private ComboBox listLayout;
        private ComboBox listOrder;
        private FlatButton btnApply;
        private FlatButton btnSave;
        private FlatButton btnLoad;
        private SprLayout sprLayout;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private SubPixelVM mVM = null;
        /// <summary>
        /// True only while ShowConfig fills the controls; the layout, width and strength handlers
        /// return while it is set, but the filter handler does not check it.
        /// </summary>
        private bool mSyncing = false;

        /// <summary>
        /// Constructor
        /// </summary>
        public SubPixelView()
        {
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Initialize Controls with View Model
        /// </summary>
        private void InitializeControls()
        {
            mVM = SubPixelVM.Get();
            listType.Items.AddRange(mVM.SprTypes);
            listFilter.Items.AddRange(mVM.SprFilterTypes);
            // The type is selected before the handlers are attached, so this starting choice
            // reaches neither the configuration nor AdjustSubpixelLayout.
            listType.SelectedIndex = (int)mVM.Config.SprType;
            ShowConfig();

            listType.SelectedIndexChanged += HandleLayoutChanged;
            listLayout.SelectedIndexChanged += HandleLayoutChanged;
            listOrder.SelectedIndexChanged += HandleLayoutChanged;
            listFilter.SelectedIndexChanged += (s, e) => mVM.Config.FilterType = listFilter.Text;
            trackWidth.ValueChanged += (s, e) => { if (!mSyncing) mVM.AdjustFilterWidth((int)trackWidth.Value); };
            trackStrength.ValueChanged += (s, e) => { if (!mSyncing) mVM.AdjustSharpeningStrength((int)trackStrength.Value); };
            btnApply.Click += (s, e) => mVM.Apply();
            btnSave.Click += HandleSave;
            btnLoad.Click += HandleLoad;
        }

        /// <summary>
        /// When User Enter this View: the panel's SPR type, read from the device
        /// </summary>
        public override void EnterView()
        {
            // The label is refreshed on every entry to the view, not once at construction.
            lbSprType.Text = mVM.GetSprType();
        }

        /// <summary>
        /// Shows the configuration; showing it changes nothing in it
        /// </summary>
        private void ShowConfig()
        {
            SprConfig cfg = mVM.Config;
            mSyncing = true;
            listFilter.SelectedItem = cfg.FilterType;
            listLayout.SelectedIndex = cfg.LayoutSelector;
            listOrder.SelectedIndex = (int)cfg.ColorSelector;
            trackWidth.Value = cfg.FilterWidth;
            trackStrength.Value = cfg.SharpeningStrength;
            mSyncing = false;
            ShowLayout();
        }

        /// <summary>
        /// Draws the chosen type's layout with its colour order
        /// </summary>
        private void ShowLayout()
        {
            // The type list index is cast here to SprLayoutType and in HandleLayoutChanged to
            // SprFilterType, so the list order must match both enums.
            sprLayout.LayoutType = (SprLayoutType)listType.SelectedIndex;
            sprLayout.LayoutSelector = listLayout.SelectedIndex;
            // The same colour order is passed for both arguments, as in HandleLayoutChanged.
            sprLayout.SetColorPattern(listOrder.Text, listOrder.Text);
        }

        /// <summary>
        /// Type, layout or colour order chosen. RGBW, last of the types, has no filter type of its
        /// own, so its phase offsets stay cleared.
        /// </summary>
        private void HandleLayoutChanged(object sender, EventArgs e)
        {
            if (mSyncing) return;
            // The list index becomes the colour order, so listOrder's six entries must stay in
            // SprColorSelectorType order.
            SprColorSelectorType order = (SprColorSelectorType)listOrder.SelectedIndex;
            mVM.Config.SprType = (SprFilterType)listType.SelectedIndex;
            mVM.AdjustSubpixelLayout(listLayout.SelectedIndex, order, order);
            ShowLayout();
        }

        private void HandleSave(object sender, EventArgs e)
        {
            if (dlgSave.ShowDialog(this) != DialogResult.OK) return;
            mVM.SaveXml(dlgSave.FileName);
        }

        private void HandleLoad(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog(this) != DialogResult.OK) return;
            if (!mVM.LoadXml(dlgOpen.FileName))
            {
                MessageBox.Show(this, "The file was not loaded: it is no SPR configuration.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The controls are refreshed whether or not the load succeeded.
            ShowConfig();
        }

        /// <summary>
        /// Creates the controls: width and strength allow values up to 255, the layout list has two
        /// entries and the colour order list six, while the type and filter lists are filled later
        /// from the view model.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableMain = new TableLayoutPanel();
            this.lbSprType = new Label();
            this.listType = new ComboBox();
            this.listFilter = new ComboBox();
            this.trackWidth = new NumericTrack();
            this.trackStrength = new NumericTrack();
            this.listLayout = new ComboBox();
            this.listOrder = new ComboBox();
            this.btnApply = new FlatButton();
            this.btnSave = new FlatButton();
            this.btnLoad = new FlatButton();
            this.sprLayout = new SprLayout();
            this.dlgOpen = new OpenFileDialog();
            this.dlgSave = new SaveFileDialog();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            this.txtTitle.Text = "Sub-Pixel Rendering";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.tableMain);
            this.panelA.Padding = new Padding(20, 10, 10, 10);
            this.panelA.Size = new Size(420, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.sprLayout);
            this.panelB.Padding = new Padding(10);
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 2;
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170F));
            this.tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableMain.AutoSize = true;
            this.tableMain.Dock = DockStyle.Top;
            this.tableMain.Name = "tableMain";
            this.trackWidth.Maximum = 255;
            this.trackStrength.Maximum = 255;
            this.listLayout.Items.AddRange(new object[] { "Layout 0", "Layout 1" });
            this.listOrder.Items.AddRange(new object[] { "RGB", "RBG", "GBR", "GRB", "BGR", "BRG" });
            AddRow(this.tableMain, "Panel SPR Type", this.lbSprType);
            AddRow(this.tableMain, "SPR Type", this.listType);
            AddRow(this.tableMain, "Filter Type", this.listFilter);
            AddRow(this.tableMain, "Filter Width", this.trackWidth);
            AddRow(this.tableMain, "Sharpening Strength", this.trackStrength);
            AddRow(this.tableMain, "Layout", this.listLayout);
            AddRow(this.tableMain, "Colour Order", this.listOrder);
            AddButton(this.tableMain, this.btnApply, "Apply");
            AddButton(this.tableMain, this.btnSave, "Save...");
            AddButton(this.tableMain, this.btnLoad, "Load...");
            this.lbSprType.ForeColor = Color.White;
            // 
            // sprLayout
            // 
            this.sprLayout.BackColor = Color.FromArgb(51, 54, 55);
            this.sprLayout.Dock = DockStyle.Fill;
            this.sprLayout.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.sprLayout.Name = "sprLayout";
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "SPR configuration (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.DefaultExt = "xml";
            this.dlgSave.Filter = "SPR configuration (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // SubPixelView
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Name = "SubPixelView";
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
