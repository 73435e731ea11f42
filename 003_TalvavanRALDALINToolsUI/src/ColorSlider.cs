/*
 * Draws a horizontal slider with a gradient track, a pointer shape at the current value and the
 * value as text to its right. The user changes the integer Value with the mouse or the Left and
 * Right keys. OnPaint recomputes the track rectangle from the client size, and OnPaintPointer
 * records the pointer rectangle. The mouse handlers read both from the last paint to decide
 * whether a drag starts and which value the cursor maps to. Every change goes through Value, which
 * clamps to Min..Max, repaints and raises ValueChanged while the control is enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class ColorSlider : UserControl
    {
        #region 变量

        string mText = "";
        int mVal = 50;
        int mMin = 0;
        int mMax = 100;
        int mStep = 1;


        //轨迹高度
        int mTrackHeight = 6;

        /// <summary>
        /// Set to 1 while a drag that began on the pointer is in progress, otherwise 0; OnMouseDown
        /// sets it and OnMouseUp clears it.
        /// </summary>
        int flagMove = 0; //拖动标志

        /// <summary>
        /// Recomputed on every paint, so hit testing uses the layout of the last paint.
        /// </summary>
        Rectangle mTrackRect = new Rectangle();

        int mLabelWidth = 30;

        /// <summary>
        /// Pointer bounds stored by OnPaintPointer for the drag test in OnMouseDown.
        /// </summary>
        Rectangle mPointerRect = new Rectangle();

        #endregion

        public event EventHandler ValueChanged;

        public ColorSlider()
        {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.OptimizedDoubleBuffer,
                    true);

            this.TrackColor = Color.Gray;
            this.TrackColor2 = Color.Gray;
            this.PointerColor = Color.FromArgb(0, 120, 215);

            // IsInputKey lets Left and Right reach this handler.
            this.KeyDown += new KeyEventHandler(HandleKeyDown);
        }

        [Browsable(true)]
        public override string Text
        {
            get
            {
                return mText;
            }
            set
            {
                mText = value;
                Invalidate();
            }
        }


        public int Value
        {
            get
            {
                return mVal;
            }
            set
            {
                // Clamps to the range, so with Min 0 and Max 100, setting 150 stores 100. A result
                // equal to the current value neither repaints nor raises the event.
                int val = Math.Max(value, mMin);
                val = Math.Min(val, mMax);

                if (mVal != val)
                {
                    this.mVal = val;
                    this.Invalidate();
                    OnValueChanged();
                }
            }

        }

        public int Min
        {
            get
            {
                return mMin;
            }
            set
            {
                // Changing Min or Max does not re-clamp the stored value; the new range applies
                // from the next Value assignment.
                mMin = value;
            }
        }

        public int Max
        {
            get
            {
                return mMax;
            }
            set
            {
                mMax = value;
            }
        }

        public int Step
        {
            get
            {
                return mStep;
            }
            set
            {
                mStep = value;
            }
        }

        public int LabelWidth
        {
            set
            {
                mLabelWidth = value;
            }
        }

        public Color TrackColor { get; set; }

        public Color TrackColor2 { get; set; }

        public Color PointerColor { get; set; }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Invalidate();
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                // Stepping goes through Value, so pressing Right at Max stays at Max and raises no
                // event.
                Value += mStep;
            }
            else if (e.KeyCode == Keys.Left)
            {
                Value -= mStep;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, the arrow keys would be treated as focus navigation and never reach
            // KeyDown.
            if (keyData == Keys.Left || keyData == Keys.Right) return true;
            else return base.IsInputKey(keyData);
        }

         protected override void OnMouseMove(MouseEventArgs mevent)
         {
             base.OnMouseMove(mevent);

             if (mevent.Button == MouseButtons.Left)
             {
                 // The value follows the mouse only during a drag that started on the pointer.
                 if (flagMove == 1)
                 { 
                     HitTest(1);
                 }
             }
         }

         protected override void OnMouseDown(MouseEventArgs e)
         {

             // Checks against the pointer rectangle from the last paint. A press on the pointer
             // starts a drag, and every press also sets the value from the cursor through HitTest.
             Point pointer = this.PointToClient(Cursor.Position);

             if (mPointerRect.Contains(pointer))
             {
                 flagMove = 1;
             }

             HitTest(1);
         }

         protected override void OnMouseUp(MouseEventArgs e)
         {
             base.OnMouseUp(e);
             flagMove = 0;
         }

         protected override void OnVisibleChanged(EventArgs e)
         {
             base.OnVisibleChanged(e);
         }

        /// <summary>
        /// Maps the cursor's x position to a value when the control is enabled and focused. When
        /// unfocused it only takes focus, so the first click on an unfocused slider focuses it
        /// without moving the value.
        /// </summary>
        private void HitTest(int mode)
        {
            if (!this.Enabled) return;

            if ((this.Focused || this.ContainsFocus) && mode > 0)
            {
                Point mouse = this.PointToClient(Cursor.Position);

                Rectangle rect = mTrackRect;

                // The hit area spans the full control height and one extra pixel to the right, so
                // a click on the track's right edge reaches Max.
                rect.Height = this.ClientRectangle.Height;
                rect.Width += 1;

                if (flagMove == 1 || rect.Contains(mouse))
                {
                    // Maps pixels to values linearly with integer division. With a 455-pixel
                    // client width the track is 409 pixels wide from x 8, so a click at x 212
                    // gives 0 + 204 * 100 / 409 = 49, and x 417 gives 100. Positions outside the
                    // track are clamped by Value.
                    Value = mMin + (mouse.X - mTrackRect.Left) * (mMax - mMin) / mTrackRect.Width;
                }
            }

            else
            {
                this.Focus();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(this.BackColor);

            mTrackRect.X = 8;
            // Centres the track vertically and lifts it 4 pixels: with a 45-pixel height and a
            // 6-pixel track, y = (45 - 6) / 2 - 4 = 15.
            mTrackRect.Y = ((this.ClientRectangle.Height - mTrackHeight) / 2 - 4);
            mTrackRect.Width = this.ClientRectangle.Width - 16 - mLabelWidth;
            mTrackRect.Height = mTrackHeight;



            Color colorLeft = this.TrackColor;
            Color colorM = this.TrackColor;
            Color colorRight = this.TrackColor2; 
            

            // The right half fades from TrackColor2 at the centre to TrackColor at the right end.
            Rectangle rect = mTrackRect;
            rect.X = (mTrackRect.Width / 2 + mTrackRect.X);
            rect.Width = mTrackRect.Width / 2;

            using (LinearGradientBrush brushRight = new LinearGradientBrush(rect, colorRight, colorM, 0f))
            {
                g.FillRectangle(brushRight, rect);
            }

            rect = mTrackRect;
            // The left half fades from TrackColor to TrackColor2 at the centre; the extra pixel
            // covers the gap when the width is odd.
            rect.Width = (mTrackRect.Width / 2 + 1);

            using (LinearGradientBrush brushLeft = new LinearGradientBrush(rect, colorLeft, colorRight, 0f))
            {
                g.FillRectangle(brushLeft, rect);
            }

            ControlPaint.DrawBorder(g, mTrackRect, Color.LightBlue, ButtonBorderStyle.Solid);

            OnPaintPointer(g);

            string label = Value.ToString();

            StringFormat labelsf = new StringFormat();
            labelsf.Alignment = StringAlignment.Near;
            labelsf.LineAlignment = StringAlignment.Center;

            using (SolidBrush tb = new SolidBrush(this.ForeColor))
            {
                // The text sits 5 pixels right of the track, and its height is reduced by 8 so its
                // vertical centre lines up with the raised track.
                Rectangle rt = new Rectangle(mTrackRect.Right + 5, 0, mLabelWidth, this.Height - 8);
                g.DrawString(label, this.Font, tb, rt, labelsf);
            }

            labelsf.Dispose();


            // A sky blue frame marks focus; the focus handlers invalidate so it appears and
            // disappears.
            if (this.Focused || this.ContainsFocus)
            {
                Rectangle rt = this.ClientRectangle;
                rt.X = 1;
                rt.Y = 1;
                rt.Height -= 3;
                rt.Width -= 3;
                g.DrawRectangle(Pens.SkyBlue, rt);
            }
        }

        /// <summary>
        /// 游标图形
        /// </summary>
        private void OnPaintPointer(Graphics g)
        { 
            //底部三角形
            int val = (mVal - mMin) * mTrackRect.Width / (mMax - mMin) + mTrackRect.Left;
            // val is the pointer's x pixel: the value's share of the range times the track width,
            // offset from the track's left edge. With range 0..100, value 50 and a 409-pixel track
            // at x 8, val = 50 * 409 / 100 + 8 = 212.
            int w = 6;
            int dy = 7;

            // The five points form a box 12 pixels wide, from 7 pixels above the track to 4 below
            // it, ending in a tip 10 pixels below the track.
            PointF[] data = new PointF[5];
            data[0] = new PointF(val - w, mTrackRect.Top - dy);
            data[1] = new PointF(val + w, mTrackRect.Top - dy);
            data[2] = new PointF(val + w, mTrackRect.Bottom + dy - 3);
            data[3] = new PointF(val, mTrackRect.Bottom + dy + 3);
            data[4] = new PointF(val - w, mTrackRect.Bottom + dy - 3);

            // Stored for OnMouseDown. The box is 14 by 20 with the default track, from 7 pixels
            // above to 7 below the track.
            mPointerRect.X = val - w;
            mPointerRect.Y = mTrackRect.Top - dy;
            mPointerRect.Width = 2 * w + 2;
            mPointerRect.Height = 2 * dy + mTrackRect.Height;

            SolidBrush brush1 = new SolidBrush(PointerColor);
            g.FillPolygon(brush1, data);
            brush1.Dispose();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // ColorSlider
            this.Name = "ColorSlider";
            this.Size = new System.Drawing.Size(455, 45);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only repaints; the value and range stay as they are.
        /// </summary>
        public void Reset()
        { 
            this.Invalidate();
        }

        protected void OnValueChanged()
        {
            // While disabled, code can still set the value, but no ValueChanged is raised.
            if (!this.Enabled) return;
            if (ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
    }
}
