/*
 * A user control that wraps a tab control whose header strip is shrunk away, so pages change only
 * through code. Each page is keyed by its text: AddTab and SelectItem create a page for a name
 * only if none exists, docking the given control into it and recording it in both the tab control
 * and the mPages list. Find looks pages up in that list, SelectPage picks them from the tab
 * control, and Clear empties both together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using StartForm;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal class TabNavigator : UserControl
    {
        private TabControlEx tabMain;
        private List<NavPage> mPages = new List<NavPage>();

        public TabNavigator()
        {
            InitializeComponent();

            InitializeControl();
        }

        /// <summary>
        /// Write-only; callers read the current page through SelectedTab instead.
        /// </summary>
        public int SelectedIndex
        {
            set { tabMain.SelectedIndex = value; }
        }

        public NavPage SelectedTab
        {
            get { return tabMain.SelectedTab as NavPage; }
        }

        public List<NavPage> Pages
        {
            get { return mPages; }
        }

        private void InitializeControl()
        {
            // Fixed sizing with a one-pixel item height collapses the tab headers, so users cannot
            // switch pages by clicking.
            tabMain.SizeMode = TabSizeMode.Fixed;
            tabMain.ItemSize = new Size(0, 1);
        }

        private void InitializeComponent()
        {
            this.tabMain = new TabControlEx();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.ItemSize = new System.Drawing.Size(1, 0);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Drawing.Point(0, 0);
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(662, 486);
            this.tabMain.TabIndex = 6;
            // 
            // TabNavigator
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.Controls.Add(this.tabMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TabNavigator";
            this.Size = new System.Drawing.Size(662, 486);
            this.ResumeLayout(false);
        }

        internal NavPage AddTab(Control ctrl, string name)
        {
            // When a page with this name already exists it is returned unchanged and ctrl is not
            // docked or stored.
            NavPage page = Find(name);
            if(page == null)
            {
                page = new NavPage();
                page.Text = name;
                page.BackColor = Color.FromArgb(61,64,65);
                page.Tag = ctrl;
                page.DockControl(ctrl);
                tabMain.TabPages.Add(page);
                mPages.Add(page);
            }
            return page;
        }

        internal void SelectItem(WorkflowItem item)
        {
            string name = item.Name;
            Control ctrl = item.View;
            // An item without a view creates and selects nothing.
            if (ctrl == null)
                return;
            NavPage page = Find(name);
            if (page == null)
            {
                page = new NavPage();
                page.Text = name;
                page.BackColor = Color.FromArgb(61,64,65);
                page.Tag = ctrl;
                page.DockControl(ctrl);
                tabMain.TabPages.Add(page);
                mPages.Add(page);
            }
            // Matching here ignores case while Find is exact, so "Setup" and "setup" become two
            // pages; with several matches the loop leaves the last one selected.
            SelectPage(name);                       
        }

        private NavPage Find(string name)
        {
            lock (mPages)
            {
                // Returns null when no page text equals name exactly.
                NavPage page = mPages.Find(
                    delegate(NavPage titem)
                    {
                        return titem.Text.Equals(name);
                    });
                return page;
            }
        }

        public void SelectPage(string name)
        {
            foreach (TabPage page in tabMain.TabPages)
            {
                if (page.Text.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    tabMain.SelectedTab = page;
                }
            }
        }

        public void Clear()
        {
            // Pages are removed but not disposed, and both lists are cleared together so Find
            // never returns a page no longer shown.
            // The focus and this control's active control leave the pages first: removing the page
            // that holds the active control (it stays there after the focus has gone to another
            // window) makes Mono's tab control select itself while its pages are half removed,
            // which throws.
            if (tabMain.ContainsFocus || tabMain.Contains(this.ActiveControl))
            {
                this.ActiveControl = tabMain;
            }
            tabMain.TabPages.Clear();
            mPages.Clear();
        }
    }
}
