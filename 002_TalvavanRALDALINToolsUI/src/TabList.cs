/*
 * Shows workflows as a singleton control: a tree on the left groups them by category, and the
 * right side holds the selected workflow's step views with Back and Next buttons. Get creates the
 * instance once and starts a TabListService, which forwards navigation enable and disable intents
 * and save and load settings intents to the control on its UI thread. Selecting a tree node calls
 * LoadWorkflow, which stores the workflow id in AppContext, sends a WORKFLOW_LOAD notification,
 * adds every step view hidden, shows the selected step and updates the step text. mSelectedFlow is
 * the state shared by navigation, button updates and settings. SaveSetting writes the step views'
 * settings to XML. LoadSetting reads them back between two LoadWorkflow calls and then calls
 * ApplySettings on each view.
 */
namespace Talvavan.RALDALIN.Tools.UI
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Windows.Forms;
  using System.Xml.Linq;

  using Talvavan.RALDALIN.Tools.Framework;

  /// <summary>
  /// TabList
  /// </summary>
  internal sealed class TabList : UserControl
  {
    private Panel pNavButtons;
    private FlatButton btnNext;
    private FlatButton btnBack;
    private Label lbMessage;
    private Panel pControl;
    private TreeView treeNav;
    /// <summary>
    /// Holds every loaded step view, docked to fill. Only the view passed to ShowItem is brought to
    /// the front and made visible.
    /// </summary>
    private Panel pViews;
    private Panel pLeft;
    private CollapsePanel collapsePanel1;

    // Singleton
    private static TabList sInstance = null;

    // Custom members
    private WorkflowFactory mFlows = null;
    private TabWorkflow mFirstTab = null;
    /// <summary>
    /// The workflow shown on the right. It stays null until LoadWorkflow runs, and SetNextButton
    /// reads it without a null check.
    /// </summary>
    private Workflow mSelectedFlow = null;
    /// <summary>
    /// It never gets pages; LoadSetting only hides and shows it.
    /// </summary>
    private TabNavigator tabMain = new TabNavigator();

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Constructor
    /// </summary>
    private TabList()
    {
      InitializeComponent();
      // Runs after InitializeComponent because it wires handlers onto treeNav and the buttons, and
      // fills treeNav.
      InitializeControl();
    }

    /// <summary>
    /// Get singleton instance
    /// </summary>
    /// <returns></returns>
    public static TabList Get()
    {
      // The first call creates the control and starts its service. Later calls return the same
      // instance.
      if (sInstance == null)
      {
        sInstance = new TabList();
        TabListService service = new TabListService();
        // Parent is set before Start because the service's intent handlers dereference it.
        service.Parent = sInstance;
        service.Start();
      }
      return sInstance;
    }

    #region Add and Get nodes
    private WorkflowNode AddTopLevelNode(string name, Workflow flow)
    {
      // A top-level node uses its name as its category. Category nodes are created with a null
      // workflow, and HandleNodeSelected ignores them.
      WorkflowNode node = new WorkflowNode(name, name, flow);
      treeNav.Nodes.Add(node);
      return node;
    }

    private void AddSecondLevelNode(string category, string name, Workflow flow)
    {
      // An empty category puts the workflow at the top level. BuildTreeNav never passes an empty
      // category, because every branch of its switch names one.
      if (category == string.Empty)
      {
        AddTopLevelNode(name, flow);
      }
      else
      {
        // Get Category root node
        WorkflowNode node = GetCategory(category);
        if (node == null)
        {
          // Create category if not found
          node = AddTopLevelNode(category, null);
        }

        // Add workflow
        WorkflowNode wfnode = new WorkflowNode(category, name, flow);
        node.Nodes.Add(wfnode);
      }
    }

    private WorkflowNode GetCategory(string category)
    {
      // Returns the first top-level node whose Text equals the category exactly, using
      // case-sensitive ordinal comparison. Returns null when there is no match or the match is not
      // a WorkflowNode.
      WorkflowNode node = null;
      foreach(TreeNode item in treeNav.Nodes)
      {
        if(item.Text == category)
        {
          node = item as WorkflowNode;
          break;
        }
      }

      return node;
    }
    #endregion

    /// <summary>
    /// Setup control
    /// </summary>
    private void InitializeControl()
    {	// Setup user actions
      btnNext.Click += new EventHandler(HandleNextClicked);
      btnBack.Click += new EventHandler(HandleBackClicked);

      // Workflow first panel
      mFirstTab = TabWorkflow.Get();

      // Initialize Work flows
      mFlows = WorkflowFactory.Get();

      // Set handler when node is clicked
      treeNav.AfterSelect += new TreeViewEventHandler(this.HandleNodeSelected);

      BuildTreeNav();

      FrameNotifier.Subscribe(HandleNotification, this);
    }

    /// <summary>
    /// Adjust tree to its content
    /// </summary>
    private void HandleTreeViewSize(object sender, TreeViewEventArgs e)
    {
      // The width becomes the largest right edge of the top-level and second-level nodes plus 10.
      // For example, nodes ending at 180 and 230 give a width of 240. Only two levels are scanned,
      // which matches the depth of the tree that BuildTreeNav builds.
      int nBound = 0;
      foreach (TreeNode item in treeNav.Nodes)
      {
        if (item.Bounds.Right > nBound)
          nBound = item.Bounds.Right;
        if (item.Nodes.Count > 0)
        {
          foreach (TreeNode item2 in item.Nodes)
          {
            if (item2.Bounds.Right > nBound)
              nBound = item2.Bounds.Right;
          }
        }
      }

      treeNav.Width = nBound + 10;
    }

    /// <summary>
    /// Handle tree node selected is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void HandleNodeSelected(object sender, TreeViewEventArgs e)
    {
      // Get selected node
      WorkflowNode node = e.Node as WorkflowNode;
      if (node == null)
        return;

      Workflow flow = node.Workflow;
      if (flow == null)
        return;

      LoadWorkflow(flow);
      return;
    }

    /// <summary>
    /// Build left-hand side tree navigator
    /// </summary>
    public void BuildTreeNav()
    {
      // Clear current views
      pViews.Controls.Clear();
      // Clears the loaded step views along with the tree, so no views from a previous workflow
      // remain.
      treeNav.Nodes.Clear();

      List<Workflow> workflows = mFlows.GetWorkflowList();
      if (workflows == null)
        return;


      Workflow flow = null;
      for(int i = 0; i < workflows.Count; i++)
      {
        flow = workflows[i];
        if (flow == null)
          continue;

        string category = string.Empty;
        // Any category not listed here falls into Calibration.
        switch(flow.Category)
        {
          case WorkflowCategory.Calibration:
            category = "Calibration";
            break;
          case WorkflowCategory.Tuning:
            category = "Tuning";
            break;

          case WorkflowCategory.Validation:
            category = "Validation";
            break;
          default:
            category = "Calibration";
            break;
        }
        // If one workflow fails to be added, the failure is logged and the loop goes on with the
        // rest.
        try
        {
          AddSecondLevelNode(category, flow.Name, flow);
        }
        catch (Exception ex)
        {
          LOG.Debug("Main Tab", ex.Message);
          LOG.Error("Main", "Failed to load workflow view");
        }
      }

      // Expanded before measuring, so the child nodes are displayed when their bounds are read.
      treeNav.ExpandAll();

      HandleTreeViewSize(treeNav, null);
    }

    /// <summary>
    /// Setup a workflow by loading defined items into the container
    /// </summary>
    /// <param name="flow"></param>
    public void LoadWorkflow(Workflow flow)
    {
      if (flow == null)
        return;

      // First thing first: Set AppContext before load workflow items
      AppContext ctx = AppContext.Get();
      ctx.SetItem("workflow", flow.ID);

      SendNote(flow.ID);

      // Set before the items are shown, because ShowItem calls SetNextButton and UpdateStepInfo,
      // and both read this field.
      mSelectedFlow = flow;

      int count = flow.List.Count;
      // A workflow with one step, or none, hides the Back and Next panel along with the step text.
      pNavButtons.Visible = (count > 1);  // No step to go, if there is only one item

      WorkflowItem item = null;
      for(int i = 0; i < count; i++)
      {
        item = flow.List[i];
        // Each view is added hidden and stays hidden until ShowItem shows it.
        LoadItem(item);
      }
      // Update workflow factory
      mFlows.CurrentWorkflow = flow;

      // Make visible the view associated with selected workflow item
      ShowItem(flow.SelectedItem);

      // Update step information
      UpdateStepInfo();
    }

    /// <summary>
    /// Update messgae content in message area to indicate details of current view
    /// </summary>
    private void UpdateStepInfo()
    {
      Workflow flow = mSelectedFlow;
      if (flow == null)
        return;

      // Decide to show back/finish button visible settings
      int count = flow.List.Count;
      // SelectedIndex counts from zero. For example, index 2 in a five-step workflow named X
      // displays "X - Step 3 of 5".
      int index = flow.SelectedIndex + 1;
      string info = " - Step " + index.ToString() + " of " + count.ToString();
      lbMessage.Text = flow.Name + info;
      // Back is visible only after the first step. Its Enabled state is set separately, through
      // SetBackButton.
      btnBack.Visible = (flow.SelectedIndex > 0);
    }

    private void LoadItem(WorkflowItem item)
    {
      Control ctl = item.View;
      // A step without a view adds nothing to the panel.
      if (ctl == null)
        return;

      ctl.Visible = false;
      this.pViews.Controls.Add(ctl);
      ctl.Dock = DockStyle.Fill;
    }

    private void ShowItem(WorkflowItem item)
    {
      Control ctl = item.View;
      if (ctl == null)
        return;

      // BringToFront places this view above any earlier view that is still visible in the panel.
      ctl.BringToFront();
      ctl.Visible = true;

      //
      // Update button status:
      // If the workflow item doesn't issue isReady, just enable the Next button
      // If it has issue isReady (en=true/false), then it controlls the Next button
      //
      IWorkflowView view = item.View as IWorkflowView;
      if (view != null)
      {
        // EnterView runs before AllowNext is read, so the view can update its state first.
        view.EnterView();
        SetNextButton(view.AllowNext);
      }
      else
      {
        SetNextButton(true);
      }


    }

    /// <summary>
    /// Save setting to file
    /// </summary>
    /// <param name="filename"></param>
    private void SaveSetting(string filename)
    {
      if (mSelectedFlow == null)
        return;

      try
      {
        XDocument setting = new XDocument(new XDeclaration("1.0", "utf-8", "true"),
          new XComment("Workflow Settings"),
          new XElement("workflow", new XAttribute("version", "1.0")));

        XElement root = setting.Root;

        // The root receives a name element, then an id element taken from the workflow's ID.
        // LoadSetting looks the workflow up by that id element.
        XElement id = new XElement("name", mSelectedFlow.Name);
        XElement wfname = new XElement("id", mSelectedFlow.ID);
        root.Add(id);
        root.Add(wfname);

        // Settings of workflow
        XElement wfsetting = new XElement("settings");

        WorkflowItem current = mSelectedFlow.SelectedItem;
        // Settings are gathered only up to and including the view of the selected step. Later steps
        // are not written.
        for (int i = 0; i < mSelectedFlow.List.Count; i++)
        {
          WorkflowItem wfitem = mSelectedFlow.List[i];
          if (wfitem.View is IWorkflowView)
          {
            IWorkflowView wfview = wfitem.View as IWorkflowView;
            wfview.SaveSetting(wfsetting);
          }

          // Views are compared by reference. When no step is selected, every view is written.
          if (current != null && wfitem.View == current.View)
            break;
        }

        // Send notification to obtain extended settings from other modules instead of workflow UI elements
        try
        {
          // Other modules can add their own elements to the same settings element before it is
          // attached to the root and saved. A failure here is logged and the file is still saved.
          Notification settingNote = new Notification("WORKFLOW_SAVE_SETTING");
          settingNote.SetData("node", wfsetting);
          settingNote.Send();
        }
        catch (Exception ex)
        {
          LOG.Debug("Save Setting", "Failed to save extend settings.");
          LOG.Debug("Save Setting", ex.Message);
        }

        root.Add(wfsetting);

        setting.Save(filename);
      }
      catch (Exception ex)
      {
        // Any exception is logged and not rethrown to the caller.
        LOG.Debug("Workflow", ex.Message);
        LOG.Error("Workflow", "Save Error");
      }
    }

    private void SendNote(string ID)
    {
      Notification note = new Notification("WORKFLOW_LOAD");
      note.SetData("ID", ID);
      note.Send();
    }

    /// <summary>
    /// Load setting file and distribute value to each view
    /// </summary>
    /// <param name="filename"></param>
    private void LoadSetting(string filename)
    {
      // A missing file is only logged. XDocument.Load then throws, the catch sets fdoc to null,
      // and the method returns.
      if (!File.Exists(filename))
      {
        LOG.Error("Workflow", "File not found.");
      }

      XDocument fdoc = null;
      try
      {
        fdoc = XDocument.Load(filename);
      }
      catch
      {
        LOG.Error("Workflow", "Load Error:" + filename);
        fdoc = null;
      }

      if (fdoc == null)
        return;

      // Check the ID of workflow
      XElement root = fdoc.Root;
      XElement idnode = root.Element("id");
      if (idnode == null)
        return;

      Workflow flow = mFlows.GetWorkflow(idnode.Value);
      if (flow == null)
      {
        LOG.Error("Workflow", "Not supported");
        return;
      }

      flow.ClearItems();

      tabMain.Visible = false;

      // Loading workflow view and forcing every UIs to be created
      LoadWorkflow(flow);

      // Loop thru each workflow item to create controls, and prepare settings
      XElement setting = root.Element("settings");

      int idxFailedFirst = 0;
      int idxLastGood = 0;
      bool isGood = true;
      int count = mSelectedFlow.List.Count;
      for (int i = 0; i < count; i++)
      {
        WorkflowItem item = mSelectedFlow.List[i];
        if (item.View is IWorkflowView)
        {
          IWorkflowView view = item.View as IWorkflowView;
          // Each view reads its own values from the settings element and reports whether it
          // succeeded.
          isGood = view.LoadSetting(setting);
          if (isGood == false)
          {
            if (idxFailedFirst == 0)
            {
              idxFailedFirst = i;
            }
          }

          idxLastGood = i;
        }
        // The count is re-read on each pass, so the loop bound follows the list's current length.
        count = mSelectedFlow.List.Count;
      }

      // Applying settings to controls (2nd loop)
      LoadWorkflow(flow);

      // Forced to call ApplySettings for each view
      for (int i = 0; i < count; i++)
      {
        WorkflowItem item = mSelectedFlow.List[i];
        if (item.View is IWorkflowView)
        {
          IWorkflowView view = item.View as IWorkflowView;

          view.ApplySettings();
        }
      }

      // tabMain is only hidden during the load and shown again afterwards.
      tabMain.Visible = true;
    }

    private void HandleBackClicked(object sender, EventArgs e)
    {
      Workflow flow = this.mSelectedFlow;
      if (flow == null)
        return;

      flow.GoBack();

      WorkflowItem item = flow.SelectedItem;
      if (item != null)
      {
        ShowItem(item);
      }

      UpdateStepInfo();
    }

    private void HandleNextClicked(object sender, EventArgs e)
    {
      Workflow flow = this.mSelectedFlow;
      if (flow == null)
        return;

      // The workflow moves its own selection. The view and the step text are then refreshed from
      // the new SelectedItem.
      flow.GoNext();

      WorkflowItem item = flow.SelectedItem;
      if (item != null)
      {
        ShowItem(item);
      }

      UpdateStepInfo();
    }

    public void HandleNavButton(Intent intent)
    {
      if (this.btnNext.InvokeRequired)
      {
        // Marshals the call to the button's thread and waits for it to finish there.
        IntentHandler del = new IntentHandler(HandleNavButton);
        this.btnNext.Invoke(del, new object[] { intent });
      }
      else
      {
        // An intent without a WorkflowPanelView under "view", or one sent when no step is
        // selected, is ignored.
        WorkflowPanelView pview = intent.GetData("view") as WorkflowPanelView;
        if (pview == null)
          return;

        WorkflowItem current = (mSelectedFlow == null) ? null : mSelectedFlow.SelectedItem;
        if (current == null)
          return;

        switch (intent.Action)
        {
          case "ENABLE_NEXT":
          case "DISABLE_NEXT":

            // Only the view of the selected step may toggle the buttons, and requests from other
            // views are dropped.
            if (pview == current.View)
            {
              SetNextButton(intent.Action == "ENABLE_NEXT");
            }
            break;

          case "ENABLE_BACK":
          case "DISABLE_BACK":
            if (pview == current.View)
            {
              SetBackButton(intent.Action == "ENABLE_BACK");
            }
            break;
        }

      }
    }

    /// <summary>
    /// Control the status of Next button
    /// </summary>
    /// <param name="enable"></param>
    private void SetNextButton(bool enable)
    {
      Workflow flow = mSelectedFlow;
      int current = flow.SelectedIndex;
      string btnText = "Next";
      if (flow != null)
      {
        int count = flow.List.Count;
        if (enable)
        {
          // The text changes to "Finish" only when enabling on the last step. For example, with 4
          // steps at SelectedIndex 3, enabling shows "Finish", while disabling shows a disabled
          // "Next".
          if (current == count - 1)
          {
            btnText = "Finish";
          }
        }
      }

      btnNext.Text = btnText;
      btnNext.Enabled = enable;
    }

    private void SetBackButton(bool enable)
    {
      btnBack.Enabled = enable;
    }

    private void CheckStatus(WorkflowItem item)
    {

    }

    /// <summary>
    /// Set indicator when calibration starts/ends.
    /// </summary>
    /// <param name="note"></param>
    private void HandleNotification(Notification note)
    {
      // A start notification passes false and the three ending notifications pass true. Other
      // notification IDs are ignored.
      switch (note.ID)
      {
        case "CALIBRATION_START":
          SetIndicator(false);
          break;

        case "CALIBRATION_END":
        case "CALIBRATION_ABORTED":
        case "CALIBRATION_FAIL":
          SetIndicator(true);
          break;
      }
    }

    private void SetIndicator(bool enable)
    {
    }

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.pNavButtons = new System.Windows.Forms.Panel();
      this.btnNext = new Talvavan.RALDALIN.Tools.UI.FlatButton();
      this.btnBack = new Talvavan.RALDALIN.Tools.UI.FlatButton();
      this.lbMessage = new System.Windows.Forms.Label();
      this.pControl = new System.Windows.Forms.Panel();
      this.pViews = new System.Windows.Forms.Panel();
      this.treeNav = new System.Windows.Forms.TreeView();
      this.pLeft = new System.Windows.Forms.Panel();
      this.collapsePanel1 = new Talvavan.RALDALIN.Tools.UI.CollapsePanel();
      this.pNavButtons.SuspendLayout();
      this.pControl.SuspendLayout();
      this.pLeft.SuspendLayout();
      this.SuspendLayout();
      // 
      // pNavButtons
      // 
      this.pNavButtons.Controls.Add(this.btnBack);
      this.pNavButtons.Controls.Add(this.btnNext);
      this.pNavButtons.Controls.Add(this.lbMessage);
      this.pNavButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pNavButtons.Location = new System.Drawing.Point(0, 707);
      this.pNavButtons.Name = "pNavButtons";
      this.pNavButtons.Padding = new System.Windows.Forms.Padding(3);
      this.pNavButtons.Size = new System.Drawing.Size(501, 31);
      this.pNavButtons.TabIndex = 6;
      // 
      // btnNext
      // 
      this.btnNext.Color1 = System.Drawing.Color.Gainsboro;
      this.btnNext.Color2 = System.Drawing.Color.Gainsboro;
      this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnNext.ForeColor = System.Drawing.Color.Black;
      this.btnNext.HLcolor1 = System.Drawing.Color.WhiteSmoke;
      this.btnNext.HLcolor2 = System.Drawing.Color.Silver;
      this.btnNext.Location = new System.Drawing.Point(397, 3);
      this.btnNext.Name = "btnNext";
      this.btnNext.Size = new System.Drawing.Size(101, 25);
      this.btnNext.TabIndex = 0;
      this.btnNext.Text = "Next";
      this.btnNext.UseVisualStyleBackColor = true;
      // 
      // btnBack
      // 
      this.btnBack.Color1 = System.Drawing.Color.Gainsboro;
      this.btnBack.Color2 = System.Drawing.Color.DimGray;
      this.btnBack.Dock = System.Windows.Forms.DockStyle.Right;
      this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnBack.ForeColor = System.Drawing.Color.Black;
      this.btnBack.HLcolor1 = System.Drawing.Color.WhiteSmoke;
      this.btnBack.HLcolor2 = System.Drawing.Color.Silver;
      this.btnBack.Location = new System.Drawing.Point(297, 3);
      this.btnBack.Name = "btnBack";
      this.btnBack.Size = new System.Drawing.Size(100, 25);
      this.btnBack.TabIndex = 1;
      this.btnBack.Text = "Back";
      this.btnBack.UseVisualStyleBackColor = true;
      // 
      // lbMessage
      // 
      this.lbMessage.Dock = System.Windows.Forms.DockStyle.Left;
      this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbMessage.ForeColor = System.Drawing.Color.White;
      this.lbMessage.Location = new System.Drawing.Point(3, 3);
      this.lbMessage.Name = "lbMessage";
      this.lbMessage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
      this.lbMessage.Size = new System.Drawing.Size(380, 25);
      this.lbMessage.TabIndex = 2;
      this.lbMessage.Text = "Step 1 of 4";
      this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pControl
      // 
      this.pControl.Controls.Add(this.pViews);
      this.pControl.Controls.Add(this.pNavButtons);
      this.pControl.Dock = System.Windows.Forms.DockStyle.Right;
      this.pControl.Location = new System.Drawing.Point(522, 1);
      this.pControl.Name = "pControl";
      this.pControl.Size = new System.Drawing.Size(501, 738);
      this.pControl.TabIndex = 7;
      // 
      // pViews
      // 
      this.pViews.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pViews.Location = new System.Drawing.Point(0, 0);
      this.pViews.Name = "pViews";
      this.pViews.Size = new System.Drawing.Size(501, 707);
      this.pViews.TabIndex = 7;
      // 
      // treeNav
      // 
      this.treeNav.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
      this.treeNav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeNav.Dock = System.Windows.Forms.DockStyle.Top;
      this.treeNav.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.treeNav.ForeColor = System.Drawing.Color.White;
      this.treeNav.Location = new System.Drawing.Point(0, 0);
      this.treeNav.Name = "treeNav";
      this.treeNav.Size = new System.Drawing.Size(338, 274);
      this.treeNav.TabIndex = 6;
      // 
      // pLeft
      // 
      this.pLeft.Controls.Add(this.collapsePanel1);
      this.pLeft.Controls.Add(this.treeNav);
      this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.pLeft.Location = new System.Drawing.Point(1, 1);
      this.pLeft.Name = "pLeft";
      this.pLeft.Size = new System.Drawing.Size(338, 738);
      this.pLeft.TabIndex = 8;
      // 
      // collapsePanel1
      // 
      this.collapsePanel1.BorderWidth = 1;
      this.collapsePanel1.Caption = "";
      this.collapsePanel1.CaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
      this.collapsePanel1.CaptionHeight = 30;
      this.collapsePanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.collapsePanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.collapsePanel1.Location = new System.Drawing.Point(0, 274);
      this.collapsePanel1.Name = "collapsePanel1";
      this.collapsePanel1.Padding = new System.Windows.Forms.Padding(5, 35, 5, 5);
      this.collapsePanel1.Size = new System.Drawing.Size(338, 150);
      this.collapsePanel1.TabIndex = 7;
      // 
      // TabList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
      this.Controls.Add(this.pLeft);
      this.Controls.Add(this.pControl);
      this.ForeColor = System.Drawing.Color.FromArgb(61, 64, 65);
      this.MinimumSize = new System.Drawing.Size(800, 700);
      this.Name = "TabList";
      this.Padding = new System.Windows.Forms.Padding(1);
      this.Size = new System.Drawing.Size(1024, 740);
      this.pNavButtons.ResumeLayout(false);
      this.pControl.ResumeLayout(false);
      this.pLeft.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region Service
    /// <summary>
    /// A service named "Workflow Tab" that maps six intent actions onto HandleWorkflow, and through
    /// it onto the TabList stored in Parent.
    /// </summary>
    internal class TabListService : Service
    {
      public TabListService()
      {
        this.Name = "Workflow Tab";
      }

      public TabList Parent { get; set; }

      private void HandleWorkflow(Intent intent)
      {
        if (this.Parent.InvokeRequired)
        {
          // Returns right after Invoke, because the invoked call has already handled the intent on
          // the UI thread.
          this.Parent.Invoke(new IntentHandler(HandleWorkflow), new object[] { intent });
          return;
        }

        string filename = string.Empty;

        switch (intent.Action)
        {
          case "ENABLE_NEXT":
          case "ENABLE_BACK":
          case "DISABLE_NEXT":
          case "DISABLE_BACK":
            this.Parent.HandleNavButton(intent);
            break;

          case "SAVE_WORKFLOW_SETTING":
            // A missing or empty filename makes the intent do nothing.
            filename = intent.GetData<string>("filename", string.Empty);
            if (filename != string.Empty)
            {
              this.Parent.SaveSetting(filename);
            }
            break;

          case "LOAD_WORKFLOW_SETTING":
            // Exceptions thrown while loading are logged as an invalid setting file and stop the
            // load.
            try
            {
              filename = intent.GetData<string>("filename", string.Empty);
              if (filename != string.Empty)
              {
                this.Parent.LoadSetting(filename);
              }
            }
            catch (Exception ex)
            {
              LOG.Debug("Load Setting", ex.Message);
              LOG.Error("Load Setting", "Invalid setting file.");
            }
            break;
        }
      }

      protected override void RegisterHandlers()
      {
        this.SetIntentHandler("DISABLE_NEXT", HandleWorkflow);
        this.SetIntentHandler("ENABLE_NEXT", HandleWorkflow);
        this.SetIntentHandler("DISABLE_BACK", HandleWorkflow);
        this.SetIntentHandler("ENABLE_BACK", HandleWorkflow);
        this.SetIntentHandler("SAVE_WORKFLOW_SETTING", HandleWorkflow);
        this.SetIntentHandler("LOAD_WORKFLOW_SETTING", HandleWorkflow);
      }

      protected override void RegisterDataTypes()
      {
      }
    }
    #endregion

    /// <summary>
    /// A tree node that carries a workflow. Category nodes have a null Workflow, and Text holds the
    /// displayed name.
    /// </summary>
    internal class WorkflowNode : TreeNode
    {
      public WorkflowNode(string category, string name, Workflow flow)
      {
        this.Workflow = flow;
        this.Category = category;
        this.Text = name;
      }

      public string Category { get; set; }

      public Workflow Workflow { get; set; }
    }

  } // End of TabList class
}
