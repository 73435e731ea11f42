/*
 * Builds the main window, places the shared main tab in it, and starts a service that lets other
 * components reach the window through intents. Those intents show the home workflow page or add a
 * view, which becomes either a workflow extension or a Tools menu entry that opens it. The File
 * menu hands settings load and save to intents carrying the chosen file name, and log output is
 * echoed to the console. Calls that may come from other threads are moved onto the UI thread
 * before they touch controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The main window. It hosts the main tab, which starts on the workflow list; views that
    /// activities register join the workflows ("WorkflowItem") or the Tools menu ("Tools").
    /// </summary>
    internal sealed class MainForm : Form
    {
        private MenuStrip menuMain;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuLoad;
        private ToolStripMenuItem menuSave;
        private ToolStripMenuItem menuExit;
        private ToolStripMenuItem menuTools;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private MainTab mTab = null;

        /// <summary>
        /// Receives the window's intents and forwards them to Parent, which both handled actions
        /// call into.
        /// </summary>
        internal class MainFormService : Service
        {
            public MainForm Parent { get; set; }

            public MainFormService()
            {
                Name = "Main Window";
            }

            private void HandleIntent(Intent intent)
            {
                switch (intent.Action)
                {
                    case "MAIN_EXTEND_VIEW":
                        ViewDescriptor desc = intent.GetData("descriptor") as ViewDescriptor;
                        // A descriptor that is missing, of another type, or without a view is
                        // dropped without a message.
                        if (desc != null && desc.View != null)
                        {
                            Parent.ExtendView(desc);
                        }
                        break;

                    case "MAIN_HOMEPAGE":
                        Parent.ShowHome();
                        break;
                }
            }

            protected override void RegisterHandlers()
            {
                SetIntentHandler("MAIN_EXTEND_VIEW", HandleIntent);
                SetIntentHandler("MAIN_HOMEPAGE", HandleIntent);
            }

            protected override void RegisterDataTypes()
            {
                SetDataType("MAIN_EXTEND_VIEW", "descriptor", typeof(ViewDescriptor));
            }
        }

        public MainForm()
        {
            InitializeComponent();
            InitializeControl();
        }

        private void InitializeControl()
        {
            // Attached first, so messages logged while the rest of the window is set up already
            // reach the console.
            LOG.AttachHandler(HandleLog);

            mTab = MainTab.Get();
            mTab.Dock = DockStyle.Fill;
            this.Controls.Add(mTab);
            // The tab is added after the menu strip, so BringToFront makes it fill the space left
            // below the menu instead of lying under it.
            mTab.BringToFront();

            menuLoad.Click += HandleLoadClicked;
            menuSave.Click += HandleSaveClicked;
            menuExit.Click += (sender, e) => Close();

            MainFormService svc = new MainFormService();
            // Parent is set before Start so that no intent handled by the service finds it null.
            svc.Parent = this;
            svc.Start();

            ShowHome();
        }

        /// <summary>
        /// Log messages go to the console, in the form LOG.Debug writes.
        /// </summary>
        private void HandleLog(LogLevel level, string category, string message, LogFormat fmt)
        {
            // Example: level Warning, category "Main" and message "x" give "[WARNING]:Main|x";
            // without NewLine the next message continues the same console line.
            string text = "[" + level.ToString().ToUpper() + "]:" + category + "|" + message;
            if (fmt.NewLine)
            {
                Console.WriteLine(text);
            }
            else
            {
                Console.Write(text);
            }
        }

        /// <summary>
        /// The window shows while the workflow server takes requests.
        /// </summary>
        public void SetServerMode()
        {
            this.Text = Application.ProductName + " - Server 127.0.0.1:1234";
        }

        /// <summary>
        /// Plug-ins are loaded once the window is up; in GUI mode nothing else loads them.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Loader.Get().LoadExternal();
        }

        public void ShowHome()
        {
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so a caller on another thread returns only after
                // the home page is loaded.
                Invoke(new VoidHandler(ShowHome));
                return;
            }

            mTab.LoadPage(TabWorkflow.Get(), "Home");
        }

        private void ExtendView(ViewDescriptor desc)
        {
            if (InvokeRequired)
            {
                // The descriptor is passed along so the same method runs again on the UI thread.
                Invoke(new Action<ViewDescriptor>(ExtendView), desc);
                return;
            }

            WorkflowItem item = new WorkflowItem(desc.View);
            item.Name = desc.Text;
            item.DisplayName = desc.Text;
            item.Category = desc.GetValue("category");

            WorkflowItemType type;
            // The group name must match a WorkflowItemType member; for an unknown group a warning
            // is logged and the view is not added anywhere.
            if (!Enum.TryParse(desc.Group, out type))
            {
                LOG.Warning("Main", "Unknown view group '" + desc.Group + "' - " + desc.Text);
                return;
            }
            item.Type = type;

            switch (type)
            {
                case WorkflowItemType.WorkflowItem:
                    WorkflowFactory.Get().AddExtension(item);
                    break;

                case WorkflowItemType.Tools:
                    // A tool keeps the font it is laid out in: the main tab's 12 pt font would
                    // scale it (AutoScaleMode.Font) to half as large again, past the page.
                    desc.View.Font = desc.View.Font;
                    ToolStripMenuItem menu = new ToolStripMenuItem(item.DisplayName, desc.Icon);
                    menu.Tag = item;
                    menu.Click += HandleToolClicked;
                    menuTools.DropDownItems.Add(menu);
                    // The Tools menu starts disabled and is enabled by the first tool added.
                    menuTools.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// A tool that is a window of its own is shown as one; any other view is shown as the
        /// main tab's page.
        /// </summary>
        private void HandleToolClicked(object sender, EventArgs e)
        {
            WorkflowItem item = ((ToolStripMenuItem)sender).Tag as WorkflowItem;
            Form form = item.View as Form;
            if (form != null)
            {
                form.Show();
                form.BringToFront();
            }
            else
            {
                // The page is named by item.Name, which ExtendView set from the descriptor's text.
                mTab.LoadPage(item.View, item.Name);
            }
        }

        private void HandleLoadClicked(object sender, EventArgs e)
        {
            // A cancelled dialog sends nothing; otherwise the chosen path travels as the intent's
            // filename data.
            if (dlgOpen.ShowDialog(this) != DialogResult.OK) return;

            Intent intent = new Intent("LOAD_WORKFLOW_SETTING");
            intent.SetData("filename", dlgOpen.FileName);
            intent.Run();
        }

        private void HandleSaveClicked(object sender, EventArgs e)
        {
            // Works like loading, with SAVE_WORKFLOW_SETTING; the dialog appends .xml when no
            // extension is typed.
            if (dlgSave.ShowDialog(this) != DialogResult.OK) return;

            Intent intent = new Intent("SAVE_WORKFLOW_SETTING");
            intent.SetData("filename", dlgSave.FileName);
            intent.Run();
        }

        private void InitializeComponent()
        {
            this.menuMain = new MenuStrip();
            this.menuFile = new ToolStripMenuItem();
            this.menuLoad = new ToolStripMenuItem();
            this.menuSave = new ToolStripMenuItem();
            this.menuExit = new ToolStripMenuItem();
            this.menuTools = new ToolStripMenuItem();
            this.dlgOpen = new OpenFileDialog();
            this.dlgSave = new SaveFileDialog();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.BackColor = Color.FromArgb(51, 54, 55);
            this.menuMain.ForeColor = Color.White;
            this.menuMain.Items.AddRange(new ToolStripItem[] { this.menuFile, this.menuTools });
            this.menuMain.Location = new Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new Size(1000, 24);
            this.menuMain.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new ToolStripItem[] { this.menuLoad, this.menuSave, this.menuExit });
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "&File";
            // 
            // menuLoad
            // 
            this.menuLoad.Name = "menuLoad";
            this.menuLoad.Text = "&Load Workflow Settings...";
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.Text = "&Save Workflow Settings...";
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "E&xit";
            // 
            // menuTools
            // 
            this.menuTools.Enabled = false;
            this.menuTools.Name = "menuTools";
            this.menuTools.Text = "&Tools";
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "Workflow settings (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // dlgSave
            // 
            this.dlgSave.DefaultExt = "xml";
            this.dlgSave.Filter = "Workflow settings (*.xml)|*.xml|All files (*.*)|*.*";
            // 
            // MainForm
            // 
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.ClientSize = new Size(1000, 784);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
