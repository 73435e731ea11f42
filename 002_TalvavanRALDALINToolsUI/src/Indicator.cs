/*
 * Shows a home button that runs the "MAIN_HOMEPAGE" intent, followed by a row of arrow buttons,
 * one per workflow item name. SelectItem finds or creates the button for an item, removes any
 * different buttons from the given position onward, appends it and selects it. SetIndex shows only
 * the buttons up to the selected one, colours that one green and raises IndexChanged; clicking a
 * button selects its position. mButtonList and mIndex hold this state, and InitButtons clears
 * both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Talvavan.RALDALIN.Tools.UI.Properties;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    internal sealed partial class Indicator : UserControl
    {
        /// <summary>
        /// Buttons in display order; a button's position here is the index used by SelectedIndex
        /// and SelectItem.
        /// </summary>
        private List<ArrowButton> mButtonList = new List<ArrowButton>();

        /// <summary>
        /// -1 means no selection.
        /// </summary>
        private int mIndex = -1;

        public Indicator()
        {
            InitializeComponent();

            //
            // Initialization
            //
            InitializeControl();
        }

        private void InitializeControl()
        {
            btnHome.Click += HandleHomeClick;
            InitButtons();
        }

        private void HandleHomeClick(object sender, EventArgs e)
        {
            Intent.Run("MAIN_HOMEPAGE");
        }

        public int SelectedIndex
        {
            get { return mIndex; }
            // Goes through SetIndex, so assigning the current value raises no IndexChanged.
            set { SetIndex(value); }
        }

        private int Count
        {
            get { return mButtonList.Count; }
        }

        /// <summary>
        /// Removes every arrow button from both the controls and the list and clears the selection
        /// without raising IndexChanged.
        /// </summary>
        public void InitButtons()
        {
            foreach (ArrowButton btn in mButtonList)
            {
                if (this.Controls.Contains(btn))
                {
                    this.Controls.Remove(btn);
                }
            }
            mButtonList.Clear();
            mIndex = -1;
        }

        private ArrowButton CreateButton(string name)
        {
            ArrowButton btn = new ArrowButton();
            btn.Text = name;

            Font font = null;
            font = new Font("Microsoft Sans Serif", 9.75F);

            Color color1 = Color.Silver;
            Color color2 = Color.White;

            Graphics g = CreateGraphics();
            SizeF size = g.MeasureString(name, font);

            // Example: text measuring 60.4 by 15 gives width 62 + 30 = 92 and height 23;
            // ShowButton later replaces this height.
            int width = (int)(size.Width + 2);
            btn.Width = width + 30;
            btn.Height = (int)(size.Height + 8);

            btn.Color1 = color1;
            btn.Color2 = color2;

            btn.Font = font;

            return btn;
        }

        private void ShowButton(ArrowButton button)
        {
            // A button already in the row keeps its place, and its click handler is not attached
            // twice.
            if (mButtonList.Contains(button)) return;

            // The first button starts at x = 44, just right of the 40-wide home button; each later
            // one overlaps the previous by 10, so a previous Right of 136 gives left 126.
            const int start = 44;
            const int top = 3;
            int left = start;

            int count = Count;
            if (count > 0)
            {
                left = mButtonList[count - 1].Right - 10;
            }

            button.Flatleft = mButtonList.Count == 0;
            this.Controls.Add(button);
            button.Location = new Point(left, top);
            // Fills the control height minus 3 above and below, e.g. 31 gives 25.
            button.Height = this.Height - top * 2;
            mButtonList.Add(button);

            button.Click += HandleButtonClick;
        }

        private void RemoveButton(ArrowButton btn)
        {
            if (this.Controls.Contains(btn))
            {
                this.Controls.Remove(btn);
            }
            if (mButtonList.Contains(btn))
            {
                mButtonList.Remove(btn);
            }
        }

        private void HandleButtonClick(object sender, EventArgs e)
        {
            if (!this.Enabled) return;

            ArrowButton cur_ = sender as ArrowButton;

            // A sender not in the list leaves the index unchanged, so SetIndex returns early.
            int index = mIndex;
            for (int i = 0; i < Count; i++)
            {
                if (sender == mButtonList[i])
                {
                    index = i;
                    break;
                }
            }

            SetIndex(index);
        }

        private void SetIndex(int index)
        {
            // Reselecting the same index does nothing and raises no event.
            if (mIndex == index) return;

            mIndex = index;
            for (int i = 0; i < Count; i++)
            {
                // Later buttons are hidden, not removed, so Find can reuse them by name.
                mButtonList[i].Visible = i <= mIndex;
                SelectButton(mButtonList[i], i == mIndex);
            }

            OnIndexChanged();
        }

        private void SelectButton(ArrowButton btn, bool select)
        {
            if (select)
            {
                btn.Color1 = Color.White;
                btn.Color2 = Color.FromArgb(0, 192, 0);
            }
            else
            {
                btn.Color1 = Color.Silver;
                btn.Color2 = Color.White;
            }
            btn.Invalidate();
        }

        internal void SelectItem(WorkflowItem item, int index)
        {
            string name = item.Name;
            Control view = item.View as Control;

            // Items whose view is not a Control are ignored.
            if (view == null) return;

            ArrowButton btn = Find(name);
            if (btn == null)
            {
                btn = CreateButton(name);
            }

            ArrowButton[] buttons = mButtonList.ToArray();
            // With buttons A, B, C, selecting item D at index 1 removes B and C, and D is appended
            // at position 1; if that position already holds the same button, nothing changes.
            if (buttons.Length > index)
            {
                if (buttons[index] != btn)
                {
                    for (int i = index; i < buttons.Length; i++)
                    {
                        RemoveButton(buttons[i]);
                    }
                }
            }

            ShowButton(btn);
            SelectedIndex = index;
        }

        private ArrowButton Find(string name)
        {
            lock (mButtonList)
            {
                // Returns the first button whose Text equals the name exactly, or null.
                ArrowButton item = mButtonList.Find(
                    delegate(ArrowButton titem)
                    {
                        return titem.Text.Equals(name);
                    });
                return item;
            }
        }

        /// <summary>
        /// Raised only when SetIndex changes the selection, through a click, SelectItem or the
        /// SelectedIndex setter.
        /// </summary>
        public event EventHandler IndexChanged;

        private void OnIndexChanged()
        {
            if (IndexChanged != null)
            {
                IndexChanged(this, EventArgs.Empty);
            }
        }
    }
}
