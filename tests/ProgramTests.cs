/*
 * Tests that drive the one running program through its main window, as a user would. They find
 * menu items, workflow buttons and option lists by their text or name in the control tree, click
 * them, and read back page indices and visibility. Every step runs through OnUi, which posts the
 * work to the window's thread and serves this thread's messages until it is done. StepView and
 * StepActivity add a small test activity: two Tuning steps and one tool, each keeping a single
 * integer setting. The window, its tabs and the workflows are shared, so what one test opens or
 * loads is still there for the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using Xunit;

namespace Talvavan.RALDALIN.Tools.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Ui.Window is null when no visible MainForm appeared while the program started, so every
        /// test fails here rather than on a null reference later.
        /// </summary>
        private static MainForm Window()
        {
            Assert.NotNull(Ui.Window);
            return Ui.Window;
        }

        /// <summary>
        /// Runs work on the program's UI thread. Views that other test classes built on this thread
        /// take the program's notifications through Invoke, so this thread's queue is served while
        /// it waits.
        /// </summary>
        private static T OnUi<T>(Func<T> work)
        {
            // The poll wakes every 10 ms and runs Application.DoEvents, so the posted work and any
            // Invoke it makes back to this thread are served while the caller waits.
            IAsyncResult done = Window().BeginInvoke(work);
            while (!done.AsyncWaitHandle.WaitOne(10))
                Application.DoEvents();
            // EndInvoke gives back the value that work returned, cast to T.
            return (T)Window().EndInvoke(done);
        }

        /// <summary>
        /// Searches the whole tree under root and clicks the first match; with no match the [0]
        /// index throws, and a control of that name that is not a Button fails the cast.
        /// </summary>
        private static void Click(Control root, string name)
        {
            ((Button)root.Controls.Find(name, true)[0]).PerformClick();
        }

        /// <summary>
        /// Exact text match; First throws when no button in the workflow tab has that text.
        /// </summary>
        private static Button WorkflowButton(string text)
        {
            return FindAll(TabWorkflow.Get()).OfType<Button>().First(b => b.Text == text);
        }

        private static Control[] FindAll(Control root)
        {
            // Depth first: each child comes before its own descendants, and those before the next
            // child, so the result follows the order of the tree.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(FindAll(c))).ToArray();
        }

        /// <summary>A step that keeps one number as its setting.</summary>
        private sealed class StepView : WorkflowView
        {
            /// <summary>
            /// The step's setting; SaveSetting writes it under the view's Name.
            /// </summary>
            public int Value;
            /// <summary>
            /// Counts EnterView calls, so the test can tell how many times a page was entered.
            /// </summary>
            public int Entered;

            public override void EnterView() { Entered++; }

            public override void SaveSetting(XElement xnode) { SaveItem(xnode, Name, Value); }

            public override bool LoadSetting(XElement xnode)
            {
                // Falls back to -1, so a negative result makes LoadSetting report failure.
                Value = LoadInt(xnode, Name, -1);
                return Value >= 0;
            }
        }

        private sealed class StepActivity : Activity
        {
            /// <summary>
            /// These Names are the keys under which SaveItem and LoadInt store and find each step's
            /// value.
            /// </summary>
            public readonly StepView A = new StepView { Name = "StepA" };
            public readonly StepView B = new StepView { Name = "StepB" };

            protected override void OnRegisterView()
            {
                Register("Step A", "WorkflowItem", "Tune", A);
                Register("Step B", "WorkflowItem", "Tune", B);
                // The "Tools" group is the one the menu test below looks for, by its text "Step
                // Tool".
                Register("Step Tool", "Tools", "Tools", new StepView());
            }

            private void Register(string text, string group, string category, Control view)
            {
                var desc = new ViewDescriptor(text) { Group = group, View = view };
                desc.SetValue("category", category);
                RegisterView(desc);
            }
        }

        [UiFact]
        public void StartShowsTheMainWindowWithTheWorkflowList()
        {
            MainForm window = Window();
            // Labels are read in tree order, which is why the group names are compared as an
            // ordered array.
            string[] groups = OnUi(() => FindAll(TabWorkflow.Get()).OfType<Label>().Select(l => l.Text).ToArray());
            bool hosted = OnUi(() => window.Visible && MainTab.Get().TopLevelControl == window);

            Assert.True(hosted);
            Assert.Equal(new[] { "Calibration", "Tuning", "Validation" }, groups);
        }

        [UiFact]
        public void DebugToolClosedWithItsCloseButtonOpensAgain()
        {
            MainForm window = Window();
            ToolStripItem item = null;
            // The lookup is retried until WaitFor's default 10 s runs out, since the menu may get
            // the item late; the lambda assigns item so it can be used afterwards.
            Assert.True(Ui.WaitFor(() => (item = OnUi(() => window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).FirstOrDefault(i => i.Text == "QDCM Debug"))) != null));
            // The menu item's Tag holds the WorkflowItem, whose View here is the tool's own Form.
            Form tool = (Form)((WorkflowItem)item.Tag).View;

            bool[] shown = OnUi(() =>
            {
                item.PerformClick();
                tool.Close();
                bool hidden = !tool.Visible;
                item.PerformClick();
                // The same Form object is shown again here, so the test passes only if the first
                // Close left it able to show.
                bool again = tool.Visible;
                tool.Close();
                return new[] { hidden, again };
            });
            Assert.Equal(new[] { true, true }, shown);
        }

        [UiFact]
        public void PanelResponsePlotFromToolsShowsItsChartAndControlsWithinThePage()
        {
            MainForm window = Window();
            // The report goes into the data folder of the display that DeviceTests.Connected
            // returns.
            string display = DeviceTests.Connected().GetDataFolder();
            Directory.CreateDirectory(display);
            // Three grey measurement rows and their count, so the plot has data to show.
            File.WriteAllText(display + "\\Color_Error_Estimation.html", "<p>Mode: Color Error Estimation</p><p>Measurement Data (R,G,B,X,Y,Z):<br>" +
                "0,0,0,0,0,0<br>128,128,128,20.3,21.4,23.3<br>255,255,255,95,100,109<br>GM Data Count: 3</p>");

            // Opened again, as a user goes back to it, the plot fills the main tab's page, and its
            // chart, above the plot choices, and its controls lie within it.
            string[] outside = OnUi(() =>
            {
                ToolStripItem tool = window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                                           .First(i => i.Text == "Panel Response Plot");
                tool.PerformClick();
                Intent.Run("MAIN_HOMEPAGE");
                tool.PerformClick();
                // Lets layout messages queued by the clicks run before any bounds are read.
                Application.DoEvents();
                Control plot = ((WorkflowItem)tool.Tag).View;
                Control chart = plot.Controls["chartToneResponse"];
                // Names every visible child that lies outside the plot's client area, then adds
                // one label for each other check that fails; the nulls are dropped, so an empty
                // array means every check held.
                return plot.Controls.Cast<Control>().Where(c => c.Visible && !plot.ClientRectangle.Contains(c.Bounds)).Select(c => c.Name)
                    .Concat(new[] { plot.Parent.ClientRectangle == plot.Bounds ? null : "plot", chart.Visible ? null : "no chart",
                                    chart.Bottom < plot.Controls["groupBoxPlotSelect"].Top ? null : "chart over the plot choices" })
                    .Where(n => n != null).ToArray();
            });
            // The file is removed before the assertion, so a failing check does not leave it
            // behind.
            File.Delete(display + "\\Color_Error_Estimation.html");
            Assert.Empty(outside);
        }

        /// <summary>Keeps only the given views in the Tuning workflow on its options page.</summary>
        private static void Keep(MainTab tab, params string[] views)
        {
            CheckedListBox options = FindAll(tab).OfType<CheckedListBox>().First();
            // Each option is checked when its text is among views and cleared otherwise, so views
            // chosen in an earlier run do not carry over.
            for (int i = 0; i < options.Items.Count; i++)
                options.SetItemChecked(i, views.Contains(options.Items[i].ToString()));
        }

        [UiFact]
        public void WorkflowStepsNextBackFinishAndItsSettingsLoadBack()
        {
            MainForm window = Window();
            MainTab tab = MainTab.Get();
            var act = new StepActivity();
            // A fixed name, overwritten by each run.
            string file = Path.Combine(Path.GetTempPath(), "workflow-settings-test.xml");

            // The activity's views join the Tuning workflow and the Tools menu.
            OnUi(() => { act.Initialize(); return 0; });
            Assert.Contains(OnUi(() => window.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text).ToArray()), t => t == "Step Tool");

            // Correction and options pages, then A, B: Next, Next (Finish shows), Back, Next, Finish goes home.
            string[] trace = OnUi(() =>
            {
                WorkflowButton("Tuning").PerformClick();
                Click(tab, "btnNext");
                Keep(tab, "Step A", "Step B");
                var steps = new System.Collections.Generic.List<string> { tab.Index.ToString() };
                Click(tab, "btnNext"); steps.Add(tab.Index + ":" + act.A.Entered);
                Click(tab, "btnNext"); steps.Add(tab.Index + ":" + act.B.Entered + ":" + tab.Controls.Find("btnNext", true)[0].Text);
                Click(tab, "btnBack"); steps.Add(tab.Index + ":" + act.A.Entered);
                Click(tab, "btnNext"); Click(tab, "btnNext");
                steps.Add(TabWorkflow.Get().Parent.Visible.ToString());
                return steps.ToArray();
            });
            // Worked trace: options page at index 1; Next enters A (index 2, entered once); Next
            // reaches B (index 3) with the button reading Finish; Back enters A again (count 2);
            // the last two Nexts end on the home page.
            Assert.Equal(new[] { "1", "2:1", "3:1:Finish", "2:2", "True" }, trace);

            // Only A chosen, A set to 42, saved on A's page; after a change the file brings both back
            // and shows the options page.
            int[] loaded = OnUi(() =>
            {
                WorkflowButton("Tuning").PerformClick();
                Click(tab, "btnNext");
                Keep(tab, "Step A");
                Click(tab, "btnNext");
                // Set after A's page is entered and before the save, so the saved file holds 42.
                act.A.Value = 42;
                var save = new Intent("SAVE_WORKFLOW_SETTING");
                save.SetData("filename", file);
                save.Run();

                // Cleared so that a 42 after the load can only have come from the file.
                act.A.Value = 0;
                Intent.Run("MAIN_HOMEPAGE");
                var load = new Intent("LOAD_WORKFLOW_SETTING");
                load.SetData("filename", file);
                load.Run();
                return new[] { tab.Index, WorkflowFactory.Get().CurrentWorkflow.List.Count, act.A.Value };
            });
            Assert.Equal(new[] { 1, 3, 42 }, loaded);
            // The saved file names its workflow in the root's id element.
            Assert.Equal("WORKFLOW_TUNING", XDocument.Load(file).Root.Element("id").Value);

            // Without its settings the probe page's load fails, and the pages still show again after it.
            File.WriteAllText(file, "<workflow><id>WORKFLOW_WHITE_POINT</id></workflow>");
            bool shown = OnUi(() =>
            {
                var load = new Intent("LOAD_WORKFLOW_SETTING");
                load.SetData("filename", file);
                load.Run();
                return ViewsTests.Part<Control>(tab, "tabMain").Visible;
            });
            Assert.True(shown);
        }
    }
}
