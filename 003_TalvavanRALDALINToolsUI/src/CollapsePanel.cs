/*
 * A user control that draws a caption strip across its top and folds itself down to that strip, or
 * back to its earlier height, when the collapse button in the caption is left-clicked. The
 * constructor loads header icons through the overridable InitializeIcons and builds matching hit
 * rectangles and visibility flags. It then calls resizeBounds, which sets Padding so that child
 * controls sit below the caption and inside the border. A click runs HitTest, which stores what
 * lies under the cursor in m_hoveridx. The handler then either toggles the collapse state or
 * passes that index to OnIconClick. OnPaint places the collapse rectangle each time it draws, so
 * hit testing uses the position from the latest paint.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.ComponentModel;
namespace Talvavan.RALDALIN.Tools.UI
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class CollapsePanel : UserControl
    {
        //caption
        private Rectangle mCaptionRect;
        /// <summary>
        /// Collapse button area, 30x30; only its position changes, and OnPaint sets it according to
        /// the style.
        /// </summary>
        private Rectangle mCollapseRect;
        //header
        private Rectangle[] mIconRects = null;
        protected Image[] mIcons = null;
        protected bool[] mShowIcons = null;
        /// <summary>
        /// Value that m_hoveridx takes when the collapse button is hit; it lies outside -1 (nothing
        /// hit) and the icon indexes.
        /// </summary>
        private const int COLLAPSE_INDEX = 255;

        /// <summary>
        /// Reassigned in every paint to match the collapse state.
        /// </summary>
        private Image mCollapseIcon = null;
        protected Size m_iconsize = new Size(12, 12);

        private int mCaptionHeight = 30;
        private Color mCaptionColor = Color.FromArgb(61, 64, 65);
        private bool mIsCollapsed = false;
        private string mCaption = "";
        private int mBorderWidth = 1;
        private CaptionPanelStyle m_style = CaptionPanelStyle.ExpandBand;

        //status
        private int m_hoveridx = -1;

        /// <summary>
        /// Height to restore on expand; DoCollapse records it just before shrinking.
        /// </summary>
        private int m_originHeight = 0;

        public CollapsePanel()
        {
            // These styles, together with the empty OnPaintBackground, route all drawing through
            // OnPaint into a double buffer.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.MouseClick += new MouseEventHandler(handleMouseClick);

            this.CaptionColor = Color.FromArgb(61, 64, 65);
            // Must run before the arrays are built because they are sized from mIcons; an override
            // runs before the body of the subclass constructor.
            InitializeIcons();

            mCollapseRect = new Rectangle(0, 0, 30, 30);
            // If an override leaves mIcons null, the rectangle and flag arrays stay null too.
            if (mIcons != null)
            {
                mIconRects = new Rectangle[mIcons.Length];
                for (int i = 0; i < mIconRects.Length; ++i)
                {
                    mIconRects[i] = new Rectangle(0, 0, m_iconsize.Width, m_iconsize.Height);
                }
                mShowIcons = new bool[mIcons.Length];
                for (int i = 0; i < mShowIcons.Length; ++i)
                {
                    mShowIcons[i] = true;
                }
            }
            resizeBounds();
            m_originHeight = this.Height;
        }
        /// <summary>
        /// The default set has two icons, so the icon indexes are 0 and 1.
        /// </summary>
        protected virtual void InitializeIcons()
        {
            mIcons = new Image[2];
            mIcons[0] = ControlResource.panel_icon_contract_fff;
            mIcons[1] = ControlResource.panel_icon_expand_fff;
        }
        private void handleMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The hit is recomputed at click time, because nothing else updates m_hoveridx.
                HitTest();
                if (m_hoveridx == COLLAPSE_INDEX)
                {
                    DoCollapse();
                }
                else
                {
                    // Receives -1 when the click hits nothing; the base implementation ignores it.
                    OnIconClick(m_hoveridx);
                }
            }
        }

        public int CaptionHeight
        {
            get { return mCaptionHeight; }
            // Only repaints; Padding and mCaptionRect pick up the new height on the next resize,
            // through resizeBounds.
            set { mCaptionHeight = value; this.Invalidate(); }
        }

        public Color CaptionColor
        {
            get { return mCaptionColor; }
            set { mCaptionColor = value; this.Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsCollapsed
        {
            get { return mIsCollapsed; }
            set
            {
                // DoCollapse flips the state rather than setting it, so it is called only when the
                // value actually changes.
                if (mIsCollapsed != value)
                {
                    DoCollapse();
                }
            }
        }

        public string Caption
        {
            get { return mCaption; }
            set { mCaption = value; }
        }

        public int BorderWidth
        {
            get { return mBorderWidth; }
            // Has no effect until the next resize recomputes Padding.
            set { mBorderWidth = value; }
        }

        [DefaultValue(CaptionPanelStyle.ExpandBand)]
        public CaptionPanelStyle Style
        {
            // Invalidate(false) repaints this control without invalidating its children.
            set { m_style = value; this.Invalidate(false); }
        }

        /// <summary>
        /// Example: a border of 1 and a caption of 30 give Padding (1, 31, 1, 1), so docked
        /// children start just below the caption.
        /// </summary>
        private void resizeBounds()
        {
            int bw = mBorderWidth;
            this.Padding = new Padding(bw, mCaptionHeight + bw, bw, bw);
            mCaptionRect = new Rectangle(0, 0, this.Width, mCaptionHeight);
        }
        protected override void OnResize(EventArgs e)
        {
            resizeBounds();
            base.OnResize(e);
        }
        /// <summary>
        /// The collapse button is tested first, so it wins over an overlapping icon, and hidden
        /// icons are skipped; the caption is repainted only when the hit changes.
        /// </summary>
        private void HitTest()
        {
            // Uses the live cursor position rather than event arguments, so it can be called
            // without a mouse event.
            Point p = this.PointToClient(Cursor.Position);
            int idx = -1;
            if (mCollapseRect.Contains(p))
            {
                idx = COLLAPSE_INDEX;
            }
            else
            {
                for (int i = 0; mIconRects != null && i < mIconRects.Length; ++i)
                {
                    if (!mShowIcons[i])
                    {
                        continue;
                    }
                    if (mIconRects[i].Contains(p))
                    {
                        idx = i;
                        break;
                    }
                }
            }
            if (idx != m_hoveridx)
            {
                m_hoveridx = idx;
                this.Invalidate(mCaptionRect);
            }
        }

        /// <summary>
        /// Example: expanded at 200 with a caption of 30, the panel shrinks to 33; on the next call
        /// it goes back to 200. Setting Height triggers OnResize, which refreshes the padding.
        /// </summary>
        private void DoCollapse()
        {
            if (mIsCollapsed)
            {
                this.Height = m_originHeight;
            }
            else
            {
                m_originHeight = this.Height;
                this.Height = CaptionHeight + 3;
            }
            mIsCollapsed = !mIsCollapsed;
            this.Invalidate();
        }
        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;
            base.WndProc(ref m);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The background is cleared here because OnPaintBackground draws nothing.
            g.Clear(this.BackColor);
            Rectangle client = this.ClientRectangle;
            // The inner area inside the padding; only HeaderBand uses it, to draw a border.
            client.X = this.Padding.Left;
            client.Y = this.Padding.Top;

            client.Width = client.Width - (this.Padding.Left + this.Padding.Right);
            client.Height = client.Height - (this.Padding.Top + this.Padding.Bottom);

            if (mIsCollapsed)
            {
                mCollapseIcon = ControlResource.panel_icon_expand_fff;
            }
            else
            {
                mCollapseIcon = ControlResource.panel_icon_contract_fff;
            }

            Color bcolor, fcolor;
            Brush b = Brushes.Black;
            switch (m_style)
            {
                #region case HeaderBand
                // Right-aligned button. With a width of 300: X = 300 - 30 - 5 = 265, and Y = (30 -
                // 30) / 2 + 1 = 1.
                case CaptionPanelStyle.HeaderBand:
                    bcolor = this.CaptionColor;
                    fcolor = Color.LightSlateGray;

                    b = new SolidBrush(bcolor);
                    Pen pen = new Pen(fcolor);
                    g.FillRectangle(b, mCaptionRect);
                    g.DrawString(mCaption, this.Font, Brushes.White, mCaptionRect.X + 3, mCaptionRect.Y + 3);
                    mCollapseRect.X = mCaptionRect.Width - mCollapseRect.Width - 5;
                    mCollapseRect.Y = (mCaptionRect.Bottom - mCollapseRect.Height) / 2 + 1;

                    g.DrawImage(mCollapseIcon, mCollapseRect);

                    client.Inflate(0, -1);
                    g.DrawRectangle(new Pen(fcolor, 1), client);
                    break;
                #endregion
                #region case UnderLine
                // Draws nothing beyond the cleared background.
                case CaptionPanelStyle.UnderLine:

                    break;
                #endregion
                #region case ExpandBand
                case CaptionPanelStyle.ExpandBand:
                    // In this style CaptionColor fills the caption strip and a gray line marks the
                    // top edge.
                    bcolor = this.BackColor;
                    fcolor = CaptionColor;
                    Color borderColor = Color.FromArgb(133, 137, 139);

                    b = new SolidBrush(bcolor);
                    SolidBrush b2 = new SolidBrush(fcolor);

                    g.FillRectangle(b2, mCaptionRect);

                    using (Pen p = new Pen(borderColor))
                    {
                        g.DrawLine(p, 0, 0, this.Width, 0);
                    }

                    #region draw collapse button

                    // Left-aligned button; the caption text starts 5 px past its right edge (30 +
                    // 5 + 5 = 40) and is centred vertically in the strip.
                    mCollapseRect.X = 5;
                    mCollapseRect.Y = (mCaptionRect.Bottom - mCollapseRect.Height) / 2 + 1;

                    g.DrawImage(mCollapseIcon, mCollapseRect);
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    RectangleF rt = mCaptionRect;
                    rt.X = mCollapseRect.Right + 5;
                    g.DrawString(mCaption, this.Font, Brushes.White, rt, sf);

                    #endregion
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// Lays out the icons right to left from the caption's right edge, with 5 px gaps. With a
        /// right edge of 300 and 12 px icons, the last icon sits at 283 and the one before it at
        /// 266. Each icon shares the button's Y.
        /// </summary>
        protected virtual void OnPaintIcon(Graphics g)
        {
            Color inColor = Color.LightSalmon;
            if (mIcons == null) return;
            int num = mIcons.Length;
            int xpos = mCaptionRect.Right;
            for (int i = num - 1; i >= 0; --i)
            {
                mIconRects[i].X = xpos - 5 - mIconRects[i].Width;
                mIconRects[i].Y = mCollapseRect.Y;
                xpos = mIconRects[i].Left;
            }
            Rectangle iconRc;
            for (int i = 0; i < mIcons.Length; ++i)
            {
                if (!mShowIcons[i])
                {
                    continue;
                }
                g.DrawImage(mIcons[i], mIconRects[i]);
                if (i == m_hoveridx)
                {
                    iconRc = mIconRects[m_hoveridx];
                    iconRc.Inflate(2, 2);
                }
            }
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do not paint background
        }
        /// <summary>
        /// Hook for subclasses, which receive the icon index of a click; negative indexes are
        /// ignored here.
        /// </summary>
        protected virtual void OnIconClick(int index)
        {
            if (index < 0) return;
        }
        /// <summary>
        /// An index out of range is ignored. No repaint is requested.
        /// </summary>
        public void ShowIcon(int index, bool val)
        {
            if (index < 0 || index >= this.mShowIcons.Length) return;
            mShowIcons[index] = val;
        }
    }
}
