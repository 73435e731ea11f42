/*
 * A borderless window that draws its own title bar and border. The designer builds a ToolStrip
 * title bar over a content panel, and InitializeControls then wires dragging, the title-bar
 * buttons, border recoloring and resize handling. WndProc answers hit-tests so the right and
 * bottom edges resize the window, and OnPaint draws the border whose color HandleActivated,
 * HandleDeActivated and HandleResize change. Callers place their content with DockControl and can
 * make closing hide the form instead of disposing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
   
    public partial class PopForm : Form
    {
        /// <summary>
        /// HandleMouseEnter walks this list to reset every button other than the hovered one back
        /// to white text.
        /// </summary>
        private List<ToolStripDropDownButton> mButtonList = new List<ToolStripDropDownButton>();
        /// <summary>
        /// HandleMouseDown sends these two values together so Windows treats a title-bar press as a
        /// press on a native caption and runs its own window-move loop.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        public PopForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because it attaches handlers to the items the
            // designer creates.
            InitializeControls();
            // Defaults to false so that Close really closes the form unless a caller opts in.
            this.HideOnClosing = false;
        }

        /// <summary>
        /// Gets or sets the text title association with the control
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // Mirrors the title into lbName so the drawn title bar stays in step with the
                // form's Text.
                this.lbName.Text = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the maxmum box is displayed.
        /// </summary>
        public bool ShowMaximumBox
        {
            get { return this.btnMax.Visible; }
            set 
            {
                this.btnMax.Visible = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the minimum box is displayed.
        /// </summary>
        public bool ShowMinimumBox
        {
            get { return this.btnMin.Visible; }
            set
            {
                this.btnMin.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system hide window instead of close when closing
        /// </summary>
        public bool HideOnClosing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window allows resizing
        /// </summary>
        public bool AllowResize { get; set; }

        /// <summary>
        /// Initializes all composite controls
        /// </summary>
        private void InitializeControls()
        {
            // Forces a full repaint on every resize so OnPaint redraws the border at the new size
            // instead of leaving old edges behind.
            this.ResizeRedraw = true;
            this.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.Resize += new EventHandler(HandleResize);
            this.Activated += new EventHandler(HandleActivated);
            this.Deactivate += new EventHandler(HandleDeActivated);
            this.AllowResize = true;

            // Drags can start from the strip or either label; the three buttons get Click handlers
            // instead, so clicking them does not move the window.
            this.titleBar.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.lbAppIcon.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.lbName.MouseDown += new MouseEventHandler(HandleMouseDown);
            this.btnClose.Click += new EventHandler(HandleButtonClick);
            this.btnMax.Click += new EventHandler(HandleButtonClick);
            this.btnMin.Click += new EventHandler(HandleButtonClick);

            this.titleBar.Renderer = new CustomTitleBarRender();
        }

        void HandleMouseLeave(object sender, EventArgs e)
        {
            ToolStripDropDownButton btn = sender as ToolStripDropDownButton;
            if (btn == null) return;
            // A pressed button keeps black text after the pointer leaves; otherwise the text
            // returns to white.
            if (btn.Pressed)
            {
                btn.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                btn.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Gets or sets the border color
        /// </summary>
        public Color BorderColor { get; set; }

        void HandleActivated(object sender, EventArgs e)
        {
            this.BorderColor = SystemColors.Highlight;
            // Invalidate is needed because the border is only drawn in OnPaint.
            this.Invalidate();
        }

        void HandleDeActivated(object sender, EventArgs e)
        {
            this.BorderColor = Color.Gray;
            this.Invalidate();
        }
        void HandleResize(object sender, EventArgs e)
        {
            // In the Normal state a 2-pixel padding keeps the title bar and panel off the painted
            // border; other states drop the padding so the content fills the whole form.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.BorderColor = SystemColors.Highlight;
                this.Padding = new Padding(2);
               
            }
            else
            {
                this.Padding = new Padding(0);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling and hiding keeps the form and its controls alive so the same instance can
            // be shown again.
            if (this.HideOnClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen pen = new Pen(this.BorderColor))
            {
                // DrawRectangle covers width+1 by height+1 pixels, so the size is reduced by one;
                // for an 800x600 client the lines fall at x=799 and y=599, the last visible
                // pixels.
                Rectangle rc = this.ClientRectangle;
                rc.Width -= 1;
                rc.Height -= 1;
                g.DrawRectangle(pen, rc);
            }
        }
        void HandleMouseEnter(object sender, EventArgs e)
        {
            ToolStripDropDownButton btn = sender as ToolStripDropDownButton;
            if (btn == null) return;

            // Only the hovered button gets black text, so at most one listed button looks
            // highlighted.
            btn.ForeColor = Color.Black;
            for (int i = 0; i < mButtonList.Count; i++)
            {
                if (object.ReferenceEquals(mButtonList[i], btn)) continue;
                mButtonList[i].ForeColor = Color.White;
            }
        }

        void HandleButtonClick(object sender, EventArgs e)
        {
            if (sender == this.btnClose)
            {
                this.Close();
            }
            else if (sender == this.btnMax)
            {
                this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
            else if (sender == this.btnMin)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Returning on multi-click presses leaves double-clicks to HandleDoubleClick instead
            // of starting a drag.
            if (e.Clicks > 1) return;
            var nTitleHeight = this.titleBar.Height;
            int mx = e.X;
            int my = e.Y;
            var pt = new Point(e.X, e.Y);
            pt = this.PointToClient(pt);


            if (e.Button == MouseButtons.Left)
            {
                if (pt.Y < nTitleHeight)
                {
                    // Mouse capture is released first so the sent message can start the move loop.
                    Win32.ReleaseCapture();
                    Win32.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }

            }
        }

        protected override void WndProc(ref Message m) 
        {
            // Width in pixels of the band along the right and bottom edges that acts as a resize
            // handle.
            const int borderSize = 10;

            if (!this.AllowResize) 
            {
                base.WndProc(ref m);
                return;
            }

            // 0x0084 is WM_NCHITTEST; the values returned below are HTBOTTOMRIGHT (17), HTRIGHT
            // (11) and HTBOTTOM (15).
            if (m.Msg == 0x0084)
            {
                // LParam packs the screen x in its low word and y in its high word; the short cast
                // keeps negative x on monitors left of the primary one.
                Point p = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                p = this.PointToClient(p);

                // If the point is in the grip box, then 
                // check the rest of the Windows message
                var cr = this.ClientSize.Width - borderSize;
                var cb = this.ClientSize.Height - borderSize;

                // The corner is tested first because it also meets both edge tests; for an 800x600
                // client, (795,595) gives 17, (795,100) gives 11, (100,595) gives 15, and any
                // other point falls through to base.WndProc.
                if ((p.X >= cr && p.Y >= cb))
                {
                    m.Result = (IntPtr)17;
                    return;
                }
                else if (p.X >= cr)
                {
                    m.Result = (IntPtr)11;
                    return;
                }
                else if (p.Y >= cb)
                {
                    m.Result = (IntPtr)15;
                    return;
                }

            }
            base.WndProc(ref m);
        }

        void HandleDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Toggles between maximized and normal, the same as btnMax does.
                this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Docks a control into this dialog
        /// </summary>
        /// <param name="item">The control to be docked</param>
        public void DockControl(Control item)
        {
            // A null item is ignored; a docked item fills mainPanel and resizes with it.
            if (item == null) return;
            item.Parent = this.mainPanel;
            item.Dock = DockStyle.Fill;
        }
    }
}
