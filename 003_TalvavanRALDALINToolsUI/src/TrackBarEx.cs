/*
 * A custom-painted horizontal slider: OnPaint lays out the track from the client size, fills it
 * with a background image or a multi-stop gradient, then draws ticks, thumb and min/mid/max
 * labels. Mouse events call HitTest, which maps the cursor X onto the value range through MapPoint
 * and assigns Value; the Value setter clamps, repaints and raises ValueChanged. The track and
 * thumb rectangles are computed during painting and reused by hit testing, so hits are judged
 * against the layout of the last paint. Labels add Offset to raw values, and OnTimerValue can
 * defer ValueChanged through a 250 ms one-shot timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class TrackBarEx : UserControl
    {
        private string m_text = string.Empty;
        /// <summary>
        /// The range defaults to 0..90 with the value at 50; the Maximum and Minimum setters store
        /// what they are given without reordering the bounds or re-clamping the current value.
        /// </summary>
        private int mMax = 90;
        private int mMin = 0;
        private int mVal = 50;

        private int mBarH = 15;
        /// <summary>
        /// Thumb highlight state: 0 is none, 1 is hover (light blue) and 2 is pressed (deeper
        /// blue); only values above 0 draw the highlight.
        /// </summary>
        private int mState = 0;
        private bool mEnableTimer = false;

        private Color m_leftcolor = Color.FromArgb(128, 128, 128);
        private Color m_rightcolor = Color.FromArgb(240, 240, 240);
        private Color m_midcolor = Color.Empty;

        /// <summary>
        /// Recomputed at the start of every OnPaint; MapPoint, MapValue and HitTest read the values
        /// left by the last paint.
        /// </summary>
        protected Rectangle m_recttrack = new Rectangle();
        /// <summary>
        /// Set by OnPaintThumb around the thumb image; the mouse handlers test the cursor against
        /// it to choose hover or pressed state.
        /// </summary>
        protected Rectangle m_rectthumb = new Rectangle();

        protected Image m_thumb = null;
        /// <summary>
        /// Gradient stops copied in by ConfigColors; while null, the painter falls back to a fixed
        /// three-color set.
        /// </summary>
        private Color[] m_colors = null;

        private Timer mTimer = new Timer();

        public TrackBarEx()
        {
            InitializeComponent();

            // UserPaint with double buffering, together with the empty OnPaintBackground, lets
            // OnPaint clear and draw the whole control in one buffered pass without flicker.
            SetStyle(
                      ControlStyles.UserPaint |
                      ControlStyles.ResizeRedraw |
                      ControlStyles.AllPaintingInWmPaint |
                      ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = SystemColors.Control;

            // The thumb image's width sets the width of m_rectthumb, and with it the area that
            // counts as a hit on the thumb.
            m_thumb = ControlResource.ThumbUp;
            this.SmallChange = 5;
            this.ShowTick = true;
            this.LargeChange = 15;
            this.TickFrequency = 15;
            this.ShowMinMax = true;
            this.Offset = 0;
            mTimer.Tick += new EventHandler(HandleTimerTick);
            mTimer.Interval = 250;
        }

        /// <summary>
        /// Stopping first makes the timer one-shot: each Start in OnTimerValue yields at most one
        /// ValueChanged.
        /// </summary>
        private void HandleTimerTick(object sender, EventArgs e)
        {
            mTimer.Stop();
            OnValueChanged();
        }

        [Browsable(true)]
        public override string Text
        {
            set
            {
                m_text = value;
                Invalidate();
            }
            get
            {
                return this.m_text;
            }
        }

        public int Maximum
        {
            set 
            {
                mMax = value;
            }
            get { return mMax; }
        }

        public int Minimum
        {
            set
            {
                mMin = value;
            }
            get { return mMin; }
        }

        /// <summary>
        /// Clamps into [Minimum, Maximum] before comparing: with 0..90, assigning 120 stores 90,
        /// and assigning the current value again neither repaints nor raises ValueChanged.
        /// </summary>
        public int Value
        {
            set
            {
                int val = Math.Max(value, mMin);
                val = Math.Min(val, mMax);
                if (mVal != val)
                {
                    mVal = val;
                    Invalidate();
                    OnValueChanged();
                }
            }
            get
            {
                return mVal;
            }
        }

        public int BarHeight
        {
            set
            {
                if (value > 0)
                {
                    mBarH = value;
                    Invalidate();
                }
            }
            get
            {
                return this.mBarH;
            }
        }

        /// <summary>
        /// Write-only; setting it repaints so the highlight shows at once, while HitTest clears
        /// mState directly, so that change appears on the next repaint.
        /// </summary>
        protected int State
        {
            set
            {
                mState = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Only OnTimerValue reads this flag; the Value setter calls OnValueChanged directly
        /// whatever it holds.
        /// </summary>
        [Browsable(false)]
        public bool EnableTimer
        {
            get { return mEnableTimer; }
            set
            {
                mEnableTimer = value;
            }
        }

        /// <summary>
        /// The DefaultValue attributes only inform the designer; the constructor assigns the same
        /// values itself.
        /// </summary>
        [DefaultValue(5)]
        public int SmallChange { set; get; }

        [DefaultValue(15)]
        public int LargeChange { set; get; }

        [DefaultValue(true)]
        public bool ShowTick { set; get; }

        [DefaultValue(15)]
        public int TickFrequency { set; get; }

        /// <summary>
        /// Added to raw values by GetValueWithOffset for the labels; Value and the range stay
        /// unshifted.
        /// </summary>
        public int Offset { set; get; }

        public bool ShowMinMax { set; get; }

        public Color LeftEnd
        {
            set
            {
                m_leftcolor = value;
                Invalidate();
            }
        }

        public Color RightEnd
        {
            set
            {
                m_rightcolor = value;
                Invalidate();
            }
        }

        public Color MiddleColor
        {
            set 
            {
                m_midcolor = value;
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            Invalidate();
        }

        /// <summary>
        /// With the cursor outside the control, HitTest normally leaves Value alone and resets
        /// mState to 0.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HitTest();
        }

        /// <summary>
        /// Uses Cursor.Position rather than the event location. Dragging with the left button
        /// updates Value continuously, while hovering over the thumb with no button sets the hover
        /// state.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            Point pt = this.PointToClient(Cursor.Position);
            if (mevent.Button == System.Windows.Forms.MouseButtons.Left)
            {
                HitTest();
            }
            else if (m_rectthumb.Contains(pt))
            {
                State = 1;
            }
        }

        /// <summary>
        /// Any button press on the track jumps Value to that point; the pressed state is set only
        /// if the cursor lies inside the thumb rectangle from the last paint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTest();
            Point pt = this.PointToClient(Cursor.Position);
            if (m_rectthumb.Contains(pt))
            {
                State = 2;
            }
        }

        /// <summary>
        /// HitTest also runs on visibility changes, so a cursor lying on the track at that moment
        /// sets Value as a click would.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            HitTest();
        }

        /// <summary>
        /// Does nothing while disabled; otherwise maps the current cursor position, not an event's
        /// position, onto Value.
        /// </summary>
        private void HitTest()
        {
            if (!Enabled) return;

            Point pt = this.PointToClient(Cursor.Position);
            if (m_recttrack.Contains(pt))
            {
                Value = MapPoint(pt.X);
            }
            // Rectangle.Contains excludes the right edge, so a cursor exactly on Right is mapped
            // to the maximum explicitly.
            if (pt.X == m_recttrack.Right
                && pt.Y > m_recttrack.Top
                && pt.Y < m_recttrack.Bottom)
            {
                Value = mMax;
            }

            // Clears the highlight when the cursor is off the thumb, without invalidating.
            if (!m_rectthumb.Contains(pt))
            {
                mState = 0;
            }
        }

        /// <summary>
        /// Multiplies before dividing to keep integer precision, then truncates: with Left 10,
        /// Width 435 and range 0..90, x = 227 gives 217 * 90 / 435 = 44.
        /// </summary>
        protected int MapPoint(int x)
        {
            int val = mMin + (x - m_recttrack.Left) * (mMax - mMin) / m_recttrack.Width;
            return val;
        }

        /// <summary>
        /// Inverse of MapPoint in float; an empty range returns Left. With the same layout, v = 50
        /// gives 10 + 21750 / 90 = 251.67.
        /// </summary>
        protected float MapValue(int v)
        {
            if (mMax == mMin) return m_recttrack.Left;
            float depltH = (v - mMin) * m_recttrack.Width;
            float pos = m_recttrack.Left + depltH / (mMax - mMin);
            return pos;
        }

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself; painting the background here as
        /// well would flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            // Track keeps 10 px margins left and right and sits 5 px above the bottom: the default
            // 455x45 control with bar height 15 gives X 10, Y 25, Width 435.
            m_recttrack.X = 10;
            m_recttrack.Y = this.ClientRectangle.Bottom - mBarH - 5;
            m_recttrack.Width = ClientRectangle.Width - 20;
            m_recttrack.Height = mBarH;

            // A background image replaces the gradient and is stretched over the track widened by
            // 4 px on each side.
            if (BackgroundImage != null)
            {
                Rectangle rect = m_recttrack;
                rect.Inflate(4, 0);
                g.DrawImage(this.BackgroundImage, rect);
            }
            #region LinearGradientBrush method
            else
            {
                Color[] cs = m_colors;
                if (DesignMode || cs == null)
                {
                    cs = new Color[] {
                        Color.LightSalmon,
                        Color.White,
                        Color.LightSkyBlue,
                    };
                }

                // Segment count is stops minus one; a single color fills the bar solid.
                int count = cs.Length - 1;
                Color cl = cs[0];
                
                if (count == 0)
                {
                    using(SolidBrush brush = new SolidBrush(cl))
                    {
                        g.FillRectangle(brush, m_recttrack);
                    }
                }
                else
                {
                    Color cr = cs[1];
                    RectangleF seg = m_recttrack;
                    Int32 left = m_recttrack.Left;
                    // Each segment gets an equal share, e.g. 435 px over three colors gives two
                    // segments of 217.5 px; drawing each 1 px wider hides seams between segments.
                    float width = (float)m_recttrack.Width / (float)count;
                    seg.X = left;
                    seg.Width = width + 1;
                    for (int i = 0; i < count; i++)
                    {
                        cl = cs[i];
                        cr = cs[i + 1];
                        // Angle 0 runs the gradient horizontally from the left stop to the right
                        // stop of the segment.
                        using (LinearGradientBrush brush = new LinearGradientBrush(seg, cl, cr, 0.0F))
                        {
                            g.FillRectangle(brush, seg);
                        }
                        seg.X += width;

                        if (i == (count - 1))
                        {
                            seg.Width = m_recttrack.Right - seg.X;
                        }
                    }
                }
            }
            #endregion

            // Ticks and thumb are drawn after the bar so they overlay it; OnPaintThumb also
            // refreshes m_rectthumb for hit testing.
            OnPaintTick(g);

            OnPaintThumb(g);

            if (ShowMinMax)
            {
                int val = Offset;
                val = GetValueWithOffset(mMin);

                Brush bh = Brushes.Black;
                string text = val.ToString();
                SizeF sf = g.MeasureString(text, Font);
                // Despite its name this is the labels' y: text height plus 10 px above the track,
                // raised 2 px more when ticks are shown.
                float left = m_recttrack.Top - 10 - sf.Height;
                if (ShowTick)
                {
                    left -= 2;
                }
                g.DrawString(text, Font, bh, 3, left);

                val = GetValueWithOffset(mMax);
                text = val.ToString();
                sf = g.MeasureString(text, Font);
                g.DrawString(text, Font, bh, ClientRectangle.Right - sf.Width - 3, left);

                // The middle label uses integer division, so range 0..90 shows 45, centered over
                // the track; min and max sit 3 px from the control's edges.
                val = (mMin + mMax) / 2;
                val = GetValueWithOffset(val);
                text = val.ToString();
                text = val.ToString();
                sf = g.MeasureString(text, Font);
                g.DrawString(text, Font, bh, m_recttrack.Left + (m_recttrack.Width - sf.Width) / 2, left);
            }
        }

        /// <summary>
        /// Draws a 2 px tick from 7 to 9 px above the track every TickFrequency units starting at
        /// Minimum. The guard matters: with an empty range MapValue always returns Left, so the
        /// loop would never end.
        /// </summary>
        protected virtual void OnPaintTick(Graphics g)
        {
            if (!ShowTick || TickFrequency <= 0 || mMax == mMin)
            {
                return;
            }

            int dist = 2;
            int h = 7;
            float y1 = m_recttrack.Top - h;
            float y2 = y1 - dist;
            int offset = TickFrequency;
            int val = mMin;
            float x = m_recttrack.Left;

            while (x <= m_recttrack.Right)
            {
                x = (int)MapValue(val);
                g.DrawLine(Pens.Gray, x, y1, x, y2);
                val += offset;
            }
        }

        /// <summary>
        /// The x position is truncated to whole pixels. The polygon is a narrow 6 px body inside
        /// the bar, and the thumb rectangle is centered on x, starting 5 px above the track and
        /// reaching Height + 7 down.
        /// </summary>
        protected virtual void OnPaintThumb(Graphics g)
        {
            int x = (int)MapValue(mVal);
            PointF[] polygons = new PointF[] {
                new PointF(x, m_recttrack.Top + 1),
                new PointF(x + 3, m_recttrack.Top + 1),
                new PointF(x + 3, m_recttrack.Bottom - 1),
                new PointF(x - 3, m_recttrack.Bottom - 1),
                new PointF(x - 3, m_recttrack.Top + 1),
            };

            m_rectthumb = new Rectangle(
                x - m_thumb.Width / 2, m_recttrack.Top - 5,
                m_thumb.Width + 1, m_recttrack.Height + 7);

            if (m_thumb != null)
            {
                g.DrawImageUnscaled(m_thumb, m_rectthumb);
            }

            // The highlight fills only the polygon, with a vertical white-to-blue gradient over
            // the thumb rectangle inset by the offset and shrink below.
            if (mState > 0)
            {
                Color bclr = mState == 1 ? Color.FromArgb(135, 206, 250) : Color.FromArgb(0, 191, 255);
                Color clr = Color.White;

                Rectangle rect = m_rectthumb;
                rect.X++;
                rect.Y++;
                rect.Inflate(-2, -2);
                LinearGradientBrush brush = new LinearGradientBrush(rect, clr, bclr, 90f);

                g.FillPolygon(brush, polygons);
                brush.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrackBarEx
            // 
            this.Name = "TrackBarEx";
            this.Size = new System.Drawing.Size(455, 45);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Goes through the Value setter, so the midpoint (45 for 0..90) is clamped and raises
        /// ValueChanged only if it differs.
        /// </summary>
        public virtual void Reset()
        {
            Value = (mMin + mMax) / 2;
        }

        /// <summary>
        /// Copies the stops into a new array so later changes to the caller's array do not affect
        /// painting; the stops run left to right, and each adjacent pair forms one gradient
        /// segment.
        /// </summary>
        public virtual void ConfigColors(params Color[] colors)
        {
            int count = colors.Length;
            m_colors = new Color[count];
            for (int i = 0; i < count; i++)
            {
                m_colors[i] = colors[i];
            }
            Invalidate();
        }

        public int GetValueWithOffset()
        {
            return GetValueWithOffset(Value);
        }

        /// <summary>
        /// Virtual so a subclass can change how raw values map to label values; with Offset -45 and
        /// range 0..90 the labels read -45, 0 and 45.
        /// </summary>
        public virtual int GetValueWithOffset(int val)
        {
            int result = val;
            result += Offset;
            return result;
        }

        // Event ValueChanged
        public event EventHandler ValueChanged;
        /// <summary>
        /// While disabled, Value can still change but no ValueChanged event is raised.
        /// </summary>
        protected void OnValueChanged()
        {
            if (!Enabled) return;

            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// When enabled, restarting the timer on each call coalesces rapid changes into one event
        /// 250 ms after the last call; otherwise the event is raised immediately.
        /// </summary>
        protected void OnTimerValue()
        {
            if (mEnableTimer)
            {
                mTimer.Stop();
                mTimer.Start();
            }
            else
            {
                OnValueChanged();
            }
        }
    }
}
