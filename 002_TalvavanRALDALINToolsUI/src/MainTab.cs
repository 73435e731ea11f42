/*
 * Shows a workflow as a series of pages in a tab navigator, with a step indicator above and a
 * bottom bar holding the workflow name and the Back/Next buttons. Get creates the single instance
 * and starts a service that routes navigation-button and save/load-setting intents back to it.
 * Setting Index drives navigation: HandleIndexChanged leaves the old page, selects the new one in
 * the tabs and the indicator, enters it and resets the buttons. Settings are written as XML from
 * the pages up to the current one, and read back by rebuilding the workflow and replaying them
 * into each page.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
    using Framework;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Linq;

    internal sealed class MainTab : UserControl
    {
        private Indicator btnIndicator;
        private TabNavigator tabMain;
        private Panel panel1;
        private FlatButton btnNext;
        private FlatButton btnBack;
        private Label lbName;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Forwards workflow intents to its MainTab; Get sets Parent before Start because every
        /// handler dereferences it.
        /// </summary>
        internal class MainTabService : Service
        {
            public MainTab Parent { get; set; }

            public MainTabService()
            {
                Name = "Workflow Tab";
            }

            /// <summary>
            /// Button intents go straight to HandleNavButton, and the setting intents do nothing
            /// without a non-empty "filename". Load failures are caught and logged here, while
            /// SaveSetting catches its own failures.
            /// </summary>
            private void HandleWorkflow(Intent intent)
            {
                String filename = String.Empty;
                switch (intent.Action)
                {
                    case "ENABLE_NEXT":
                    case "ENABLE_BACK":
                    case "DISABLE_NEXT":
                    case "DISABLE_BACK":
                        Parent.HandleNavButton(intent);
                        break;

                    case "SAVE_WORKFLOW_SETTING":
                        filename = intent.GetData<String>("filename", String.Empty);
                        if (filename != String.Empty)
                        {
                            Parent.SaveSetting(filename);
                        }
                        break;

                    case "LOAD_WORKFLOW_SETTING":
                        try
                        {
                            filename = intent.GetData<String>("filename", String.Empty);
                            if (filename != String.Empty)
                            {
                                Parent.LoadSetting(filename);
                            }
                        }
                        catch (Exception e)
                        {
                            LOG.Debug("Load Setting", e.Message);
                            LOG.Error("Load Setting", "Invalid setting file.");
                        }
                        break;
                }
            }

            protected override void RegisterHandlers()
            {
                SetIntentHandler("DISABLE_NEXT", HandleWorkflow);
                SetIntentHandler("ENABLE_NEXT", HandleWorkflow);
                SetIntentHandler("DISABLE_BACK", HandleWorkflow);
                SetIntentHandler("ENABLE_BACK", HandleWorkflow);
                SetIntentHandler("SAVE_WORKFLOW_SETTING", HandleWorkflow);
                SetIntentHandler("LOAD_WORKFLOW_SETTING", HandleWorkflow);
            }

            protected override void RegisterDataTypes()
            {
            }
        }

        private WorkflowFactory mFlows = null;
        /// <summary>
        /// Position of the shown page; -1 means no page is selected.
        /// </summary>
        private int mIndex = -1;
        private TabWorkflow mFirstTab = null;
        /// <summary>
        /// Null while LoadPage shows a lone page, which makes index changes and the Next button do
        /// nothing.
        /// </summary>
        private Workflow mCurrent = null;
        private static MainTab sInstance = null;

        private MainTab()
        {
            InitializeComponent();
            InitializeControl();
        }

        /// <summary>
        /// The first call builds the control and starts its intent service, so the instance and its
        /// service are created together, once.
        /// </summary>
        public static MainTab Get()
        {
            if (sInstance == null)
            {
                sInstance = new MainTab();

                MainTabService svc = new MainTabService();
                svc.Parent = sInstance;
                svc.Start();
            }

            return sInstance;
        }

        /// <summary>
        /// A new value runs HandleIndexChanged at once; assigning the current value does nothing,
        /// so the page is not entered again.
        /// </summary>
        public int Index
        {
            get { return mIndex; }
            set
            {
                if (mIndex == value) return;
                mIndex = value;
                HandleIndexChanged(this, EventArgs.Empty);
            }
        }

        private void InitializeControl()
        {
            lbName.Text = "";

            btnNext.Click += HandleNextClicked;
            btnBack.Click += HandleBackClicked;

            mFirstTab = TabWorkflow.Get();
            mFlows = WorkflowFactory.Get();

            InitTabs();

            // Calibration notifications lock and unlock the step indicator through
            // HandleNotification.
            FrameNotifier.Subscribe(HandleNotification, this);
            btnIndicator.IndexChanged += HandleIndicatorIndexChanged;
        }

        /// <summary>
        /// Lets a click on the step indicator drive the same navigation as the buttons.
        /// </summary>
        private void HandleIndicatorIndexChanged(object sender, EventArgs e)
        {
            Index = btnIndicator.SelectedIndex;
        }

        /// <summary>
        /// Empties the tabs and the indicator and hides both buttons. Callers show Next again when
        /// a workflow has more than one page, and Back only reappears through HandleIndexChanged.
        /// </summary>
        public void InitTabs()
        {
            tabMain.Clear();
            btnIndicator.InitButtons();

            btnBack.Visible = false;
            btnNext.Visible = false;

            btnNext.Text = "Next";
        }

        /// <summary>
        /// Pages that implement IMultiLanguage are registered with the language manager and get
        /// their text right away.
        /// </summary>
        private NavPage AddPage(Control ctrl, String name)
        {
            NavPage tab = tabMain.AddTab(ctrl, name);
            if (ctrl is IMultiLanguage)
            {
                IMultiLanguage ilang = ctrl as IMultiLanguage;
                LanguageManager.Manage(ilang);
                ilang.UpdateText();
            }
            return tab;
        }

        private void SendNote(String ID)
        {
            Notification note = new Notification("WORKFLOW_LOAD");
            note.SetData("ID", ID);
            note.Send();
        }

        /// <summary>
        /// Order matters here: the old page is left first, then the context and listeners learn the
        /// new workflow, then the pages are rebuilt and the first one is entered. A null flow
        /// leaves everything unchanged.
        /// </summary>
        public void LoadWorkflow(Workflow flow)
        {
            if (flow == null) return;

            SettingsVM.Get().Clear();

            // mCurrent still holds the old workflow, so HandleIndexChanged calls LeaveView on the
            // page that is still showing.
            Index = -1;

            AppContext app = AppContext.Get();
            app.SetItem("current_workflow_id", flow.ID);
            app.SetItem("current_workflow", flow);

            SendNote(flow.ID);

            mCurrent = flow;

            InitTabs();
            int num = flow.List.Count;
            // A one-page workflow keeps Next hidden.
            if (num > 1)
            {
                btnNext.Visible = true; btnNext.Text = "Next";
            }

            WorkflowItem item = null;

            for (int i = 0; i < num; ++i)
            {
                item = flow.List[i];
                Control page = item.View;
                this.AddPage(page, item.Name);
            }

            // Index is -1 at this point, so 0 always fires HandleIndexChanged and enters the first
            // page.
            Index = 0;
            mFlows.CurrentWorkflow = flow;

            String wfname = flow.Name;
            // "panel_idx" counts from zero but is shown from one; for example panel_idx 2 turns
            // "Name" into "Name [Panel 3]".
            Boolean multi = app.GetItem<Boolean>("multi_panel", false);
            if (multi)
            {
                Int32 idx = app.GetItem<Int32>("panel_idx", 0);
                idx++;
                wfname += " [Panel " + idx.ToString() + "]";
            }
            lbName.Text = wfname;

            Notification.Send("WORKFLOW_START");
        }

        /// <summary>
        /// Adds the workflow's pages to the tabs and marks each one in the indicator by its
        /// position. It does not touch Index, the application context or the name label.
        /// </summary>
        private void ReloadWorkflow(Workflow flow)
        {
            int num = flow.List.Count;
            if (num > 1)
            {
                btnNext.Visible = true; btnNext.Text = "Next";
            }

            WorkflowItem item = null;
            for (int i = 0; i < num; ++i)
            {
                item = flow.List[i];
                Control page = item.View;
                this.AddPage(page, item.Name);
                btnIndicator.SelectItem(item, i);
            }
        }

        public void LoadPage(Control ctrl, String name)
        {
            // As in LoadWorkflow, the visible page of the old workflow gets LeaveView; with no
            // workflow current, later index changes leave this page alone.
            Index = -1;
            mCurrent = null;

            InitTabs();
            this.AddPage(ctrl, name);
            Index = 0;
            mFlows.CurrentWorkflow = null;

            lbName.Text = name;
        }
        
        /// <summary>
        /// LeaveView runs on the selected page before anything else changes. If the workflow has no
        /// item at the new index, the method returns after that, and the tabs and buttons stay as
        /// they were. Back shows only past the first page. Next follows the page's AllowNext, and
        /// pages that are not IWorkflowView always allow it.
        /// </summary>
        private void HandleIndexChanged(Object sender, EventArgs e)
        {
            if (mCurrent == null) return;

            IWorkflowView prev = tabMain.SelectedTab.Tag as IWorkflowView;
            if (prev != null)
            {
                prev.LeaveView();
            }

            Int32 index = mIndex;
            WorkflowItem item = mCurrent.GetItemAt(index);
            if (item == null) return;

            this.tabMain.SelectItem(item);
            btnIndicator.SelectItem(item, index);

            btnBack.Visible = index > 0;

            IWorkflowView pg = item.View as IWorkflowView;
            if (pg != null)
            {
                pg.EnterView();

                SetNextButton(pg.AllowNext);
            }
            else
            {
                SetNextButton(true);
            }

            this.CheckStatus(item);
        }

        /// <summary>
        /// Builds a "workflow" root (version 1.1) holding the name, the id, a "settings" node and a
        /// "view" node with the selected tab's text and index. The panel and correction models
        /// write first, then the pages in order, then WORKFLOW_SAVE_SETTING listeners add to the
        /// same node. Any failure before doc.Save is logged and no file is written.
        /// </summary>
        private void SaveSetting(String filename)
        {
            if (mCurrent == null) return;

            try
            {
                XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
                                              new XComment("Workflow Settings"),
                                              new XElement("workflow", new XAttribute("version", "1.1"))
                                             );

                XElement root = doc.Root;

                XElement xname = new XElement("name", mCurrent.Name);
                XElement xid = new XElement("id", mCurrent.ID);
                root.Add(xname);
                root.Add(xid);

                XElement setting = new XElement("settings");

                PanelVM panel = PanelVM.Get();
                panel.SaveSetting(setting);

                CorrectionVM corr = CorrectionVM.Get();
                corr.SaveSetting(setting);

                NavPage cur = tabMain.SelectedTab;
                // Stops after the selected page. For example, on index 1 of four pages, only pages
                // 0 and 1 save their settings.
                for (int i = 0; i < mCurrent.List.Count; ++i)
                {
                    WorkflowItem item = mCurrent.List[i];
                    if (item.View is IWorkflowView)
                    {
                        IWorkflowView view = item.View as IWorkflowView;
                        view.SaveSetting(setting);
                    }

                    if (item.View == cur.Tag)
                    {
                        break;
                    }
                }

                // A failing listener is only traced, and the file is still written without its
                // data.
                try
                {
                    Notification note = new Notification("WORKFLOW_SAVE_SETTING");
                    note.SetData("node", setting);
                    note.Send();
                }
                catch (Exception e) { LOG.Trace("Save Setting", e); }

                root.Add(setting);

                if (cur != null)
                {
                    XElement xview = new XElement("view");
                    XmlFunc.Save(xview, "selection", cur.Text);
                    XmlFunc.Save(xview, "index", Index);
                    root.Add(xview);
                }

                doc.Save(filename);
            }
            catch (Exception e)
            {
                LOG.Trace("Workflow", e);
                LOG.Error("Workflow", "Failed to save workflow settings.");
            }
        }

        private void LoadSetting(String filename)
        {
            // Only logs; XDocument.Load then fails too and the method returns.
            if (!File.Exists(filename))
            {
                LOG.Error("Workflow", "File not found.");
            }

            XDocument doc = null;
            try
            {
                doc = XDocument.Load(filename);
            }
            catch
            {
                LOG.Error("Workflow", "Failed to load workflow file:" + filename);
                doc = null;
            }

            if (doc == null) return;
            XElement root = doc.Root;

            // Without an "id" element, or with an id no workflow is registered under, nothing is
            // loaded and the current workflow stays.
            XElement xid = root.Element("id");
            if (xid == null)
            {
                return;
            }
            String wfid = xid.Value;

            Workflow wf = mFlows.GetWorkflow(wfid);
            if (wf == null)
            {
                LOG.Error("Workflow", "Not supported");
                return;
            }
            // The workflow's items are cleared before LoadWorkflow builds its pages again.
            wf.ClearItems();

            // The tab stays hidden while pages are rebuilt and the index moves, and is shown again
            // at the end, also when a page's load throws.
            this.tabMain.Visible = false;

            try
            {
                this.LoadWorkflow(wf);

                XElement setting = root.Element("settings");

                PanelVM panel = PanelVM.Get();
                panel.LoadSetting(setting);

                CorrectionVM corr = CorrectionVM.Get();
                corr.LoadSetting(setting);

                // errIndex 0 means no page failed, so a failure on page 0 is never singled out.
                // sel_index starts out as the last page that can load settings.
                Int32 errIndex = 0;
                Int32 sel_index = 0;

                bool done = true;

                Int32 count = mCurrent.List.Count;

                ReloadWorkflow(wf);

                for (int i = 0; i < count; ++i)
                {
                    WorkflowItem item = mCurrent.List[i];
                    if (item.View is IWorkflowView)
                    {
                        IWorkflowView view = item.View as IWorkflowView;
                        done = view.LoadSetting(setting);
                        if (!done)
                        {
                            if (errIndex == 0)
                            {
                                errIndex = i;
                            }
                        }
                        sel_index = i;
                    }
                    // Read again on each pass because loading a page's settings may change how
                    // many pages the workflow has.
                    count = mCurrent.List.Count;
                }
                for (int i = 0; i < count; ++i)
                {
                    WorkflowItem item = mCurrent.List[i];
                    if (item.View is IWorkflowView)
                    {
                        IWorkflowView view = item.View as IWorkflowView;
                        view.ApplySettings();
                        // After the loop, a TuneOptionsView's position replaces the first failed
                        // page.
                        if (view is TuneOptionsView)
                        {
                            errIndex = i;
                        }
                    }
                }

                XElement view_ele = XmlFunc.Load(root, "view");
                if (view_ele != null)
                {
                    // The saved view index, if present, replaces the last settings page as the
                    // target.
                    sel_index = XmlFunc.LoadInt(view_ele, "index", 0);
                }

                // Prefers a failed page at or before the target. For example, a saved index 3 with
                // page 2 failed opens page 2, while page 4 failing opens page 3. A target of 0
                // matches the Index set by LoadWorkflow, so page 0 is not entered again.
                if (errIndex <= sel_index && errIndex > 0)
                {
                    Index = errIndex;
                }
                else
                {
                    Index = sel_index;
                }
            }
            finally
            {
                this.tabMain.Visible = true;
            }
        }

        /// <summary>
        /// On the first page, or with no page, nothing happens; otherwise the current panel gets
        /// OnBack before the index moves.
        /// </summary>
        private void HandleBackClicked(Object sender, EventArgs e)
        {
            Int32 index = Index;
            if (index < 0) return;

            if (index > 0)
            {
                if (tabMain.SelectedTab == null) return;
                WorkflowPanelView curPanel = tabMain.SelectedTab.Tag as WorkflowPanelView;
                if (curPanel != null)
                {
                    curPanel.OnBack();
                }

                Index = index - 1;
            }
        }

        /// <summary>
        /// The current panel's OnNext runs even on the last page. For example, with 3 pages at
        /// index 2, the click then runs the MAIN_HOMEPAGE intent instead of moving on.
        /// </summary>
        private void HandleNextClicked(Object sender, EventArgs e)
        {
            Workflow wf = this.mCurrent;
            if (wf == null) return;
            Int32 count = wf.List.Count;
            Int32 index = Index;

            if (index < 0) return;

            WorkflowPanelView curPanel = tabMain.SelectedTab.Tag as WorkflowPanelView;
            if (curPanel != null)
            {
                curPanel.OnNext();
            }

            if (index < (count - 1))
            {
                Index = index + 1;

                if (tabMain.SelectedTab == null) return;
            }
            else
            {
                 Intent.Run("MAIN_HOMEPAGE");
            }
        }
        
        /// <summary>
        /// Intents can come from other threads, so the call is re-run on the button's UI thread. A
        /// page's request changes the buttons only while that page is the selected tab, so hidden
        /// pages cannot affect them.
        /// </summary>
        public void HandleNavButton(Intent intent)
        {
            if (btnNext.InvokeRequired)
            {
                IntentHandler work = HandleNavButton;
                btnNext.Invoke(work, intent);
            }
            else
            {
                IWorkflowView page = intent.GetData("view") as IWorkflowView;
                if (page == null) return;
                if (tabMain.SelectedTab == null) return;

                switch (intent.Action)
                {
                    case "ENABLE_NEXT":
                    case "DISABLE_NEXT":
                        if (page == tabMain.SelectedTab.Tag)
                        {
                            SetNextButton(intent.Action == "ENABLE_NEXT");
                        }
                        break;

                    case "ENABLE_BACK":
                    case "DISABLE_BACK":
                        if (page == tabMain.SelectedTab.Tag)
                        {
                            SetBackButton(intent.Action == "ENABLE_BACK");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// "Finish" shows only when Next is enabled on the last page; for example, with 3 pages at
        /// index 2. A disabled button, or one with no workflow, reads "Next".
        /// </summary>
        private void SetNextButton(Boolean enable)
        {
            Int32 index = Index;
            Workflow flow = this.mCurrent;

            String txt = "Next";

            if (flow != null)
            {
                Int32 count = flow.List.Count;
                if (enable)
                {
                    if (index == (count - 1))
                    {
                        txt = "Finish";
                    }
                }
            }

            btnNext.Text = txt;
            btnNext.Enabled = enable;
        }

        private void SetBackButton(Boolean enable)
        {
            btnBack.Enabled = enable;
        }

        /// <summary>
        /// Correction is disabled on report views and on pages named CE/CM, Session or Tuning,
        /// ignoring case, and enabled on every other page.
        /// </summary>
        private void CheckStatus(WorkflowItem item)
        {
            String[] lst = { "CE/CM", "Session", "Tuning" };

            Boolean setting = false;

            setting = item.View is WPReportView;

            for (int i = 0; i < lst.Length; ++i)
            {
                if (item.Name.Equals(lst[i], StringComparison.InvariantCultureIgnoreCase))
                {
                    setting = true;
                }
            }

            if (setting)
            {
                Notification.Send("DISABLE_CORRECTION");
            }
            else
            {
                Notification.Send("ENABLE_CORRECTION");
            }
        }

        /// <summary>
        /// The step indicator is locked while calibration runs and unlocked when it ends, is
        /// aborted or fails; other notifications are ignored.
        /// </summary>
        private void HandleNotification(Notification note)
        {
            switch (note.ID)
            {
                case "CALIBRATION_START":
                    SetIndicator(false); break;

                case "CALIBRATION_END":
                case "CALIBRATION_ABORTED":
                case "CALIBRATION_FAIL":
                    SetIndicator(true); break;
            }
        }

        /// <summary>
        /// Notifications may come from a worker thread, so the change is marshalled to the
        /// indicator's UI thread.
        /// </summary>
        private void SetIndicator(Boolean enable)
        {
            if (btnIndicator.InvokeRequired)
            {
                BooleanHandler act = SetIndicator;
                btnIndicator.Invoke(act, enable);
            }
            else
            {
                btnIndicator.Enabled = enable;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tabMain is added first, so during docking it fills what remains after the indicator
        /// takes the top and the button bar takes the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lbName = new Label();
            this.btnBack = new FlatButton();
            this.btnNext = new FlatButton();
            this.tabMain = new TabNavigator();
            this.btnIndicator = new Indicator();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(51, 54, 55);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 730);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1000, 30);
            this.panel1.TabIndex = 6;
            // 
            // lbName
            // 
            this.lbName.Dock = DockStyle.Fill;
            this.lbName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbName.ForeColor = Color.White;
            this.lbName.Location = new Point(0, 0);
            this.lbName.Margin = new Padding(3);
            this.lbName.Name = "lbName";
            this.lbName.Padding = new Padding(8, 1, 1, 1);
            this.lbName.Size = new Size(760, 30);
            this.lbName.TabIndex = 2;
            this.lbName.Text = "Message";
            this.lbName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnBack
            // 
            this.btnBack.Color1 = Color.Gainsboro;
            this.btnBack.Color2 = Color.DimGray;
            this.btnBack.Dock = DockStyle.Right;
            this.btnBack.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.ForeColor = Color.Black;
            this.btnBack.HLcolor1 = Color.WhiteSmoke;
            this.btnBack.HLcolor2 = Color.Silver;
            this.btnBack.Location = new Point(760, 0);
            this.btnBack.Margin = new Padding(5);
            this.btnBack.MarginBound = false;
            this.btnBack.Name = "btnBack";
            this.btnBack.Padding = new Padding(3);
            this.btnBack.Selected = false;
            this.btnBack.Size = new Size(120, 30);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Color1 = Color.Gainsboro;
            this.btnNext.Color2 = Color.DimGray;
            this.btnNext.Dock = DockStyle.Right;
            this.btnNext.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = Color.Black;
            this.btnNext.HLcolor1 = Color.WhiteSmoke;
            this.btnNext.HLcolor2 = Color.Silver;
            this.btnNext.Location = new Point(880, 0);
            this.btnNext.Margin = new Padding(5);
            this.btnNext.MarginBound = false;
            this.btnNext.Name = "btnNext";
            this.btnNext.Selected = false;
            this.btnNext.Size = new Size(120, 30);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // tabMain
            // 
            this.tabMain.AutoScroll = true;
            this.tabMain.BackColor = Color.FromArgb(61, 64, 65);
            this.tabMain.Dock = DockStyle.Fill;
            this.tabMain.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tabMain.ForeColor = Color.White;
            this.tabMain.Location = new Point(0, 32);
            this.tabMain.Margin = new Padding(3, 0, 3, 0);
            this.tabMain.MinimumSize = new Size(800, 680);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new Size(1000, 698);
            this.tabMain.TabIndex = 5;
            // 
            // btnIndicator
            // 
            this.btnIndicator.BackColor = Color.FromArgb(51, 54, 55);
            this.btnIndicator.Dock = DockStyle.Top;
            this.btnIndicator.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnIndicator.ForeColor = Color.White;
            this.btnIndicator.Location = new Point(0, 0);
            this.btnIndicator.Margin = new Padding(0);
            this.btnIndicator.Name = "btnIndicator";
            this.btnIndicator.SelectedIndex = 0;
            this.btnIndicator.Size = new Size(1000, 32);
            this.btnIndicator.TabIndex = 4;
            // 
            // MainTab
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(61, 64, 65);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnIndicator);
            this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.FromArgb(61, 64, 65);
            this.Name = "MainTab";
            this.Size = new Size(1000, 760);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
