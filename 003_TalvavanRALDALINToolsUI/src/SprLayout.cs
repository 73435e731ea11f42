/*
 * Draws a small sample of a display's subpixel arrangement as colored shapes inside a WinForms
 * user control. OnPaint picks one of five layout routines by LayoutType. Each routine sizes its
 * boxes from the font height, lays out a fixed number of rows or columns limited by the client
 * width, paints every shape through GetPath and PaintBox, and records the drawn extent in
 * mBoxSize. OnPaintGrid then uses that extent to draw white bands along the top and left edges, so
 * it must run after the layout routine. Letters A, B and C map to colors in ColorABC0 and
 * ColorABC1, which SetColorPattern fills from R/G/B letter codes.
 */
using System;
using System.Xml.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Talvavan.RALDALIN.Tools.UI
{
    public partial class SprLayout : UserControl
    {
        #region Properties
        /// <summary>
        /// Picks one of two variants of each layout: 0 selects the first and any other value the
        /// second. OnPaintRGBW reads it, but its drawing does not depend on it. Browsable(false)
        /// keeps it out of the designer property grid. Setting it does not call Invalidate, so a
        /// change shows on the next repaint.
        /// </summary>
        [Browsable(false)]
        public int LayoutSelector { get; set; } = 0;
        /// <summary>
        /// Chooses which paint routine OnPaint runs. A value the switch does not handle paints only
        /// the grid.
        /// </summary>
        [Browsable(false)]
        public SprLayoutType LayoutType { get; set; } = SprLayoutType.RGBW;
        /// <summary>
        /// While false, SetColorPattern copies its first pattern over the second, so ColorABC1
        /// mirrors ColorABC0.
        /// </summary>
        private bool EnableTwoColorOptions { get; set; } = false;
        /// <summary>
        /// Margin between the client edges and the pattern. The left and top values place the first
        /// box, and the right value shrinks the width the rows may use.
        /// </summary>
        protected Padding mPad = new Padding(20, 20, 20, 20);
        /// <summary>
        /// Right and bottom extent of the last pattern drawn. Each layout routine writes it and
        /// OnPaintGrid reads it; it stays at zero size until a layout routine runs.
        /// </summary>
        private Size mBoxSize;
        /// <summary>
        /// Gap between boxes. Each layout routine overwrites it with a third of the box size before
        /// use, so the initial 8 only holds until the first paint.
        /// </summary>
        private int mSpacing = 8;
        /// <summary>
        /// Colors for letters A, B and C, in that order. The char overload of PaintBox and the
        /// delta layouts use ColorABC0, while only OnPaintRGBW paints with ColorABC1, for its A1,
        /// B1 and C1 boxes. The setter is private, but the array elements can still be changed
        /// through the getter.
        /// </summary>
        public Color[] ColorABC0 { get; private set; } = new Color[3];
        public Color[] ColorABC1 { get; private set; } = new Color[3];
        /// <summary>
        /// Centered text format used by the color-and-path PaintBox overload to place each label in
        /// the middle of its box.
        /// </summary>
        private StringFormat mTextFmt = null;

        #endregion

        #region Constructor

        public SprLayout()
        {
            // The designer part only sets the control name and a default size of 433x287.
            InitializeComponent();

            //enable double buffered
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);

            // Starts both color sets as R, B, G, so A is red, B blue and C green. The Invalidate
            // inside only requests a later repaint.
            SetColorPattern("RBG", "RBG");

            mTextFmt = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,
            };

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Left empty because OnPaint clears with BackColor itself; skipping the base background
        /// erase avoids a second fill that would flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //clear default background painting to avoid flickering
        }

        /// <summary>
        /// ResizeRedraw is set in the constructor, so this runs again on every resize. Each layout
        /// stops its rows at the client width, so a narrower control draws fewer boxes.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing here replaces the background pass suppressed in OnPaintBackground.
            g.Clear(BackColor);
            g.SmoothingMode = SmoothingMode.HighQuality;

            // Each case also updates mBoxSize, which OnPaintGrid reads below. For an unhandled
            // LayoutType, the grid uses whatever size an earlier paint left.
            switch (LayoutType)
            {
                case SprLayoutType.Pentile:
                    OnPaintPentile(g);
                    break;
                case SprLayoutType.DeltaType1:
                    OnPaintDeltaType1(g);
                    break;
                case SprLayoutType.DeltaType2:
                    OnPaintDeltaType2(g);
                    break;
                case SprLayoutType.DeltaType3:
                    OnPaintDeltaType3(g);
                    break;
                case SprLayoutType.RGBW:
                    OnPaintRGBW(g);
                    break;
                default: break;
            }

            // Must come after the layout routine so the bands reach the extent it just measured.
            OnPaintGrid(g);
        }
        #endregion

        #region Paint Functions

        /// <summary>
        /// Draws two 5-pixel white bands, one along the top edge and one down the left edge, each
        /// ending at the mBoxSize extent rather than the client size. It is virtual, so a derived
        /// control can replace the border drawing.
        /// </summary>
        protected virtual void OnPaintGrid(Graphics g)
        {
            Rectangle clrClip = ClientRectangle;
            Pen pen = new Pen(Color.White, 5);
            //Draw horizontal band
            g.DrawLine(pen, clrClip.Left, (clrClip.Top + 1), mBoxSize.Width, (clrClip.Top + 1));
            //Draw vertical band 
            g.DrawLine(pen, (clrClip.Left + 1), clrClip.Top, (clrClip.Left + 1), mBoxSize.Height);
            // The pen is created on each paint, so it is disposed here.
            pen.Dispose();
        }

        /// <summary>
        /// Pentile: four rows of square boxes with no vertical gap. Even rows hold red and blue
        /// squares rotated 45 degrees into diamonds, and odd rows hold green circles. Odd rows
        /// start one box width to the right, so circles sit between diamonds.
        /// </summary>
        private void OnPaintPentile(Graphics g)
        {
            int selector = LayoutSelector;
            // Box side comes from the font: a 15-pixel text height gives 25-pixel squares and a
            // spacing of 8.
            SizeF szMeasure = g.MeasureString("A", Font);
            int width = (int)(szMeasure.Height + 10);
            int height = width;
            mSpacing = height / 3;

            Rectangle boxRect = new Rectangle { Width = width, Height = height };
            int x = mPad.Left;
            int y = mPad.Top;

            int spacingX = boxRect.Width;
            int spacingXx2 = spacingX * 2;
            int spacingY = mSpacing;
            int amountY = 0;

            // Right limit for box starts: the client right edge minus the right padding and 5 more
            // pixels.
            int r = ClientRectangle.Right - mPad.Right - 5;
            int b = ClientRectangle.Bottom - mPad.Bottom - 5;
            GraphicsPath path = null;
            int index = 0;
            int xLower = 0;
            int viewWidth = 0;
            // Pentile takes its colors straight from GetColor, so SetColorPattern and ColorABC0
            // have no effect on it.
            Color r0 = GetColor('R');
            Color g0 = GetColor('G');
            Color b0 = GetColor('B');
            Color[] rbPattern = new Color[]{ r0, b0, r0 };
            Color[] brPattern = new Color[] { b0, r0, b0 };
            // Selector 0 starts with red and any other value with blue; ptnIndex below decides how
            // rows alternate.
            Color[] clrPattern = (selector == 0 ? rbPattern : brPattern);
            int ptnIndex = 0;

            // layout by row loop
            while(amountY < 4)
            {
                index = (amountY % 4);

                boxRect.X = mPad.Left;
                boxRect.Y = mPad.Top + (amountY * boxRect.Height);
                int amountX = 0;

                // Odd rows shift by one box width. For example, with 25-pixel boxes row 0 starts
                // at x=20 and row 1 at x=45.
                x = mPad.Left + (amountY % 2) * spacingX;
                // Each pass paints a pair two box widths apart, so boxes fill every other slot.
                // The 6-box cap below allows at most three passes per row.
                while(x < r)
                {
                    boxRect.X = x;
                    if ((amountY %2) == 0)
                    {
                        path = GetPath(boxRect, 3);
                        // Rows 0 and 2 give 0 and 1. With selector 0, row 0 paints red then blue
                        // and row 2 paints blue then red, taken from clrPattern[ptnIndex] and
                        // clrPattern[ptnIndex+1].
                        ptnIndex = (amountY / 2) % 2;
                        // Rectangles rotated 45 degrees about their center become diamonds whose
                        // corners reach past the box.
                        PaintBox(g, clrPattern[ptnIndex], boxRect, path, 45, string.Empty);
                        boxRect.X += boxRect.Width * 2;
                        path = GetPath(boxRect, 3);
                        PaintBox(g, clrPattern[ptnIndex+1], boxRect, path, 45, string.Empty);
                    }
                    else
                    {
                        path = GetPath(boxRect, 0);
                        PaintBox(g, g0, boxRect, path, 0, string.Empty);
                        boxRect.X += boxRect.Width * 2;
                        path = GetPath(boxRect, 0);
                        PaintBox(g, g0, boxRect, path, 0, string.Empty);
                    }

                    // The next pair starts two widths after the second box: boxes at 20 and 70
                    // give a next x of 95 + 25 = 120, so every row keeps a 50-pixel pitch.
                    x = boxRect.Right + boxRect.Width;
                    viewWidth = (viewWidth < boxRect.Right ? boxRect.Right : viewWidth);

                    amountX+= 2;
                    if (amountX >= 6) break;
                }

                // xLower records the lowest box bottom, used as the extent's height, while
                // viewWidth holds the rightmost edge.
                xLower = ((xLower < boxRect.Bottom) ? boxRect.Bottom : xLower);
                amountY++;
            }

            mBoxSize.Width = viewWidth;
            mBoxSize.Height = xLower;
        }

        /// <summary>
        /// DeltaType1: two rows of tall capsule shapes, with box height twice the width, labeled by
        /// letters whose colors come from ColorABC0. Each row draws its pattern string twice
        /// through DrawBox, giving six capsules per row spaced two widths apart.
        /// </summary>
        private void OnPaintDeltaType1(Graphics g)
        {
            int selector = LayoutSelector;
            SizeF szMeasure = g.MeasureString("A", Font);
            int width = (int)(szMeasure.Height + 10);
            int height = width * 2;
            mSpacing = height / 3;

            Rectangle boxRect = new Rectangle { Width = width, Height = height};
            int x = mPad.Left;
            int y = mPad.Top;

            int spacingX = boxRect.Width;
            int spacingXx2 = spacingX * 2;
            int spacingY = mSpacing;
            int amountY = 0;

            int r = ClientRectangle.Right - mPad.Right - 5;
            int b = ClientRectangle.Bottom - mPad.Bottom - 5;
            Color ra0 = ColorABC0[0];
            Color rb0 = ColorABC0[1];
            Color rc0 = ColorABC0[2];
            Color ra1 = ColorABC1[0];
            Color rb1 = ColorABC1[1];
            Color rc1 = ColorABC1[2];
            GraphicsPath path = null;

            int index = 0;
            int xLower = 0;
            int viewWidth = 0;
            // Row 0 uses ABC in both variants; row 1 uses CAB for selector 0 and BCA otherwise.
            string[] s01 = new string[] { "ABC", "CAB" };
            string[] s02 = new string[] { "ABC", "BCA" };
            string[] ptn = (selector == 0) ? s01 : s02;

            // layout by row loop
            while (amountY < 2)
            {
                index = (amountY % 4);

                boxRect.X = mPad.Left;
                boxRect.Y = mPad.Top + (amountY * boxRect.Height);
                int amountX = 0;

                // Selector 0 shifts odd rows right by one width. Any other selector shifts even
                // rows instead, so row 0 starts indented.
                if (selector == 0)
                {
                    x = mPad.Left + (amountY % 2) * spacingX;
                }
                else
                {
                    x = mPad.Left + ((amountY + 1) % 2) * spacingX;
                }

                while (x < r)
                {
                    boxRect.X = x;
                    path = GetPath(boxRect, 1);
                    // DrawBox paints the three letters of ptn[index] and moves boxRect two widths
                    // after each one, so on return boxRect.X already sits where the next group
                    // starts.
                    DrawBox(g, ref boxRect, 1, spacingXx2, 0, 0, ptn[index]);

                    x = boxRect.X;
                    // xLower holds the largest boxRect.Right and viewWidth (below) the largest
                    // bottom; they become the width and height of mBoxSize respectively.
                    xLower = ((xLower < boxRect.Right) ? boxRect.Right : xLower);

                    // Each DrawBox call accounts for three boxes, so the cap of 6 allows two calls
                    // per row.
                    amountX += 3;
                    if (amountX >= 6) break;
                }

                viewWidth = viewWidth < boxRect.Bottom ? boxRect.Bottom : viewWidth;

                amountY++;
            }

            mBoxSize.Width = xLower;
            mBoxSize.Height = viewWidth;

        }

        /// <summary>
        /// Paints one box per character of pattern, coloring each by its letter through the char
        /// PaintBox overload, and moves boxRect by shiftX and shiftY after every box. Because
        /// boxRect is passed by ref, the caller continues from where the pattern ended. An empty
        /// pattern draws nothing and leaves boxRect unchanged.
        /// </summary>
        private void DrawBox(Graphics g, ref Rectangle boxRect, int pathCode, int shiftX, int shiftY, float angle, string pattern)
        {
            GraphicsPath path = null;
            char code = 'A';
            for (int i = 0; i < pattern.Length; i++)
            {
                code = pattern[i];
                path = GetPath(boxRect, pathCode);
                PaintBox(g, boxRect, path, angle, code);
                boxRect.X += shiftX;
                boxRect.Y += shiftY;
            }
        }

        /// <summary>
        /// DeltaType2: four rows of square boxes drawn as half-rounded shapes, each row with its
        /// own shape and rotation. Odd rows are offset by one width.
        /// </summary>
        private void OnPaintDeltaType2(Graphics g)
        {
            int selector = LayoutSelector;
            SizeF szMeasure = g.MeasureString("A", Font);
            int width = (int)(szMeasure.Height + 10);
            int height = width;
            mSpacing = height / 3;

            Rectangle boxRect = new Rectangle { Width = height, Height = width };
            int x = mPad.Left;
            int y = mPad.Top;

            int spacingX = boxRect.Width;
            int spacingXx2 = spacingX * 2;
            int spacingY = mSpacing;
            int amountY = 0;

            int r = ClientRectangle.Right - mPad.Right - 5;
            int b = ClientRectangle.Bottom - mPad.Bottom - 5;
            Color ra0 = ColorABC0[0];
            Color rb0 = ColorABC0[1];
            Color rc0 = ColorABC0[2];
            Color ra1 = ColorABC1[0];
            Color rb1 = ColorABC1[1];
            Color rc1 = ColorABC1[2];
            int index = 0;
            int rot = 0;
            // Flips the direction of every rotation for any selector other than 0, mirroring the
            // layout.
            int rotSign = (selector == 0 ? 1 : -1);
            // Row n uses ptn[n]; the two variants differ only in rows 2 and 3.
            string[] s01 = new string[] { "ABC", "CAB", "CAB", "BCA" };
            string[] s02 = new string[] { "ABC", "CAB", "BCA", "ABC" };
            string[] ptn = (selector == 0) ? s01 : s02;
            // layout by row loop
            while (amountY < 4)
            {
                index = (amountY % 4);

                boxRect.X = mPad.Left;
                boxRect.Y = mPad.Top + (amountY * boxRect.Height);
                int amountX = 0;

                x = mPad.Left + (amountY % 2) * spacingX;
                
                while (x < r)
                {
                    // Row 0 is a flat-top shape rounded at the bottom (path 21) turned -45 degrees
                    // under selector 0. Row 1 is a rounded-top shape (path 20) at +45. Row 2 is
                    // path 21 at +45, and row 3 is path 21 at -45. All signs are flipped by
                    // rotSign.
                    if(index == 0)
                    {
                        rot = rotSign * -45;
                        boxRect.X = x;
                        DrawBox(g, ref boxRect, 21, spacingXx2, 0, rot, ptn[index]);
                    }
                    else if(index == 1)
                    {
                        rot = rotSign * 45;
                        boxRect.X = x;
                        DrawBox(g, ref boxRect, 20, spacingXx2, 0, rot, ptn[index]);
                    }
                    
                    else if(index == 2)
                    {
                        rot = rotSign * 45;
                        boxRect.X = x;
                        DrawBox(g, ref boxRect, 21, spacingXx2, 0, rot, ptn[index]);
                    }
                    else if(index == 3)
                    {
                        rot = rotSign * -45;
                        boxRect.X = x;
                        boxRect.X = x;
                        DrawBox(g, ref boxRect, 21, spacingXx2, 0, rot, ptn[index]);
                    }
                    
                    // DrawBox has already advanced boxRect past the group of three, so the next
                    // group continues from there.
                    x = boxRect.X;

                    amountX+= 3;
                    if (amountX >= 6) break;
                }

                amountY++;
            }

            // boxRect here is the position DrawBox moved to after the last box, one step past the
            // last box painted.
            mBoxSize.Width = (boxRect.Right);
            mBoxSize.Height = boxRect.Bottom;

        }

        /// <summary>
        /// DeltaType3: up to eight columns of three stacked square boxes with a gap between boxes.
        /// Every other column is shifted down half a step, so the letters form a staggered grid.
        /// </summary>
        private void OnPaintDeltaType3(Graphics g)
        {
            int selector = LayoutSelector;
            SizeF szMeasure = g.MeasureString("A", Font);
            int width = (int)(szMeasure.Height + 10);
            int height = width;
            mSpacing = height / 3;

            Rectangle boxRect = new Rectangle { Width = height, Height = width };
            int x = mPad.Left;
            int y = mPad.Top;

            int spacingX = boxRect.Width;
            int spacingY = mSpacing;
            int amountX = 0;

            int r = ClientRectangle.Right - mPad.Right - 5;
            Color ra0 = ColorABC0[0];
            Color rb0 = ColorABC0[1];
            Color rc0 = ColorABC0[2];
            Color ra1 = ColorABC1[0];
            Color rb1 = ColorABC1[1];
            Color rc1 = ColorABC1[2];
            GraphicsPath path = null;

            // layout by column loop
            while (x < r)
            {
                boxRect.X = x;
                boxRect.Y = y;
                // Selector 0 keeps even columns at the top in order A, C, B and shifts odd columns
                // down in order B, A, C. Any other value swaps which columns are shifted.
                switch (selector)
                {
                    case 0:
                        if (amountX % 2 == 0)
                        {
                            path = GetPath(boxRect, 3);
                            PaintBox(g, ra0, boxRect, path, 0, "A");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rc0, boxRect, path, 0, "C");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rb0, boxRect, path, 0, "B");
                        }
                        else
                        {
                            // The shift is half a step of box plus gap: with 25-pixel boxes and
                            // spacing 8 it is 12 + 4 = 16 pixels, against a full step of 33.
                            boxRect.Y += (boxRect.Height / 2 + spacingY / 2);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rb0, boxRect, path, 0, "B");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, ra0, boxRect, path, 0, "A");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rc0, boxRect, path, 0, "C");
                        }
                        break;
                    default:
                        if (amountX % 2 == 0)
                        {
                            boxRect.Y += (boxRect.Height / 2 + spacingY / 2);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rb0, boxRect, path, 0, "B");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, ra0, boxRect, path, 0, "A");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rc0, boxRect, path, 0, "C");
                        }
                        else
                        {
                            path = GetPath(boxRect, 3);
                            PaintBox(g, ra0, boxRect, path, 0, "A");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rc0, boxRect, path, 0, "C");
                            boxRect.Y += (spacingY + boxRect.Height);
                            path = GetPath(boxRect, 3);
                            PaintBox(g, rb0, boxRect, path, 0, "B");
                        }
                        break;
                }

                amountX++;
                if (amountX >= 8) break;

                // Column starts are recomputed from the count rather than accumulated. With box 25
                // and spacing 8 they start at 20, 53, 86 and so on, stopping at 8 columns or when
                // x reaches the right limit.
                x = mPad.Left + (spacingX + spacingY) * amountX;
            }

            // The extent comes from the last column's bottom box, so whether that column is
            // shifted changes the height.
            mBoxSize.Width = (boxRect.Right);
            mBoxSize.Height = boxRect.Bottom;
        }

        /// <summary>
        /// RGBW: four rows of square boxes with a spacing gap between rows and between boxes. Each
        /// row repeats a pair of colors up to four times, giving eight boxes per row.
        /// </summary>
        private void OnPaintRGBW(Graphics g)
        {
            int selector = LayoutSelector;
            SizeF szMeasure = g.MeasureString("A", Font);
            int width = (int)(szMeasure.Height + 10);
            int height = width;
            mSpacing = width / 3;

            Rectangle boxRect = new Rectangle { Width = height, Height = width };
            int x = mPad.Left;
            int y = mPad.Top;

            int spacingX = boxRect.Width;
            int spacingXx2 = spacingX * 2;
            int spacingY =  mSpacing;
            int amountY = 0;

            int r = ClientRectangle.Right - mPad.Right - 5;
            int b = ClientRectangle.Bottom - mPad.Bottom - 5;
            Color ra0 = ColorABC0[0];
            Color rb0 = ColorABC0[1];
            Color rc0 = ColorABC0[2];
            // The fourth subpixel, D, is always white and uses no color set.
            Color rd0 = Color.White;
            Color ra1 = ColorABC1[0];
            Color rb1 = ColorABC1[1];
            Color rc1 = ColorABC1[2];
            int index = 0;
            string[] s01 = new string[] { "ABC", "CAB", "CAB", "BCA" };
            string[] s02 = new string[] { "ABC", "CAB", "BCA", "ABC" };
            Color[][] clsPattern = new Color[3][] 
            {
                new Color[]{ ra0, rb0 },
                new Color[]{ ra0, rb0 },
                new Color[]{ ra0, rb0 },
            };

            GraphicsPath path = null;
            // layout by row loop
            while (amountY < 4)
            {
                // Row 0 paints A0 and B0, and row 1 paints C0 and a white D0, both from ColorABC0.
                // Rows 2 and 3 repeat this with ColorABC1 and the labels A1, B1, C1 and D1.
                index = (amountY % 4);

                boxRect.X = mPad.Left;
                // Rows step by box height plus gap: 25-pixel boxes with spacing 8 start at y = 20,
                // 53, 86 and 119.
                boxRect.Y = mPad.Top + (amountY * (boxRect.Height + spacingY));
                int amountX = 0;

                x = mPad.Left;
                while (x < r)
                {
                    if(index == 0)
                    {
                        boxRect.X = x;
                        path = GetPath(boxRect, 3);
                        PaintBox(g, ra0, boxRect, path, 0, "A0");
                        boxRect.X += (spacingY + boxRect.Width);
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rb0, boxRect, path, 0, "B0");
                    }
                    else if (index == 1)
                    {
                        boxRect.X = x;
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rc0, boxRect, path, 0, "C0");
                        boxRect.X += (spacingY + boxRect.Width);
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rd0, boxRect, path, 0, "D0");
                    }
                    else if (index == 2)
                    {
                        boxRect.X = x;
                        path = GetPath(boxRect, 3);
                        PaintBox(g, ra1, boxRect, path, 0, "A1");
                        boxRect.X += (spacingY + boxRect.Width);
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rb1, boxRect, path, 0, "B1");
                    }
                    else if (index == 3)
                    {
                        boxRect.X = x;
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rc1, boxRect, path, 0, "C1");
                        boxRect.X += (spacingY + boxRect.Width);
                        path = GetPath(boxRect, 3);
                        PaintBox(g, rd0, boxRect, path, 0, "D1");
                    }
                    // The next pair starts one gap after the second box: boxes at 20 and 53 end at
                    // 78, so the next starts at 86, keeping an even 33-pixel pitch.
                    x = (boxRect.Right + spacingY);

                    amountX+= 2;
                    if (amountX >= 8) break;
                }

                amountY++;
            }

            mBoxSize.Width = boxRect.Right;
            mBoxSize.Height = boxRect.Bottom;
        }
        #endregion

        #region GraphicsPath Functions

        /// <summary>
        /// Builds a new rotation of angle degrees about center; PaintBox installs it as the
        /// Graphics transform for one box.
        /// </summary>
        private Matrix GetMatrix(float angle, Point center)
        {
            Matrix mtrx = new Matrix();
            mtrx.RotateAt(angle, center);
            return mtrx;
        }

        /// <summary>
        /// Builds the outline for a box: type 0 is a circle, 1 a capsule, 20 a rounded top with a
        /// flat bottom, 21 a flat top with a rounded bottom, and 3 or any other value a plain
        /// rectangle. Rounded ends are arcs in width-by-width squares at the top or bottom of rect,
        /// so they are half circles with a radius of half the width.
        /// </summary>
        private GraphicsPath GetPath(Rectangle rect, int type)
        {
            GraphicsPath path = null;

            Point tL = new Point(rect.Left, rect.Top);
            Point tR = new Point(rect.Right, rect.Top);
            Point bR = new Point(rect.Right, rect.Bottom);
            Point bL = new Point(rect.Left, rect.Bottom);

            // A zero-width rectangle yields null, which PaintBox treats as nothing to draw.
            if (rect.Width == 0) return null;

            int boxWidth = rect.Width;
            // half is the center height of the top arc square and topL that of the bottom one. For
            // a 25x50 capsule at top 0 they are 12 and 38, joined by the straight sides.
            int half = rect.Top + boxWidth / 2;
            Point hL = new Point(rect.Left, half);
            Point hR = new Point(rect.Right, half);

            int topL = rect.Bottom - boxWidth / 2;
            Point tpL = new Point(rect.Left, topL);
            Point tpR = new Point(rect.Right, topL);

            Rectangle arcRectTop = new Rectangle(rect.Left, rect.Top, rect.Width, boxWidth);
            Rectangle arcRcetBottom = new Rectangle(rect.Left, rect.Bottom - boxWidth, rect.Width, boxWidth);

            switch (type)
            {
                case 0: // Ellipse
                    path = new GraphicsPath();
                    // Only the top square is used, so for a square rect this is the inscribed
                    // circle.
                    path.AddArc(arcRectTop, 0, 360);
                    break;
                case 1: // Upper/Lower half circle
                    path = new GraphicsPath();
                    // Angles run clockwise from the right, so 180 to 360 traces the upper half
                    // from left to right. The bottom arc, 0 to 180, runs from right back to left,
                    // and the lines close the outline in one direction.
                    path.AddArc(arcRectTop, 180, 180);
                    path.AddLine(hR, tpR);
                    path.AddArc(arcRcetBottom, 0, 180);
                    path.AddLine(tpL, hL);
                    break;
                case 20: // upper half circle
                    path = new GraphicsPath();
                    path.AddArc(arcRectTop, 180, 180);
                    path.AddLine(hR, bR);
                    path.AddLine(bR, bL);
                    path.AddLine(bL, hL);
                    break;
                case 21: // lower half circle
                    path = new GraphicsPath();
                    path.AddLine(tL, tR);
                    path.AddLine(tR, tpR);
                    path.AddArc(arcRcetBottom, 0, 180);
                    path.AddLine(tpL, tL);
                    break;
                case 3: // Rectangle
                default:
                    path = new GraphicsPath();
                    path.AddPolygon(new Point[] { tL, tR, bR, bL });
                    break;
            }

            return path;
        }

        /// <summary>
        /// Maps a letter to its color in ColorABC0 (A first, B second, C third) and draws the box
        /// labeled with that letter. Any other letter keeps Color.Empty.
        /// </summary>
        private void PaintBox(Graphics g, Rectangle rect, GraphicsPath path, float angle, char code)
        {
            
            string txt = code.ToString();
            Color clr = Color.Empty;
            switch (code)
            {
                case 'A':
                    clr = ColorABC0[0];
                    break;
                case 'B':
                    clr = ColorABC0[1];
                    break;
                case 'C': 
                    clr = ColorABC0[2];
                    break;
            }
            PaintBox(g, clr, rect, path, angle, txt);
        }

        private void PaintBox(Graphics g, Color color, Rectangle rect, GraphicsPath path, float angle, string txt)
        {
            // A null path skips the whole box, label included.
            if (path == null) return;
            using (Brush brush = new SolidBrush(color))
            {
                Point center = new Point { X = rect.X + rect.Width / 2, Y = rect.Y + rect.Height / 2 };
                // Setting the transform before both the fill and the text rotates the label with
                // the shape around the box center. ResetTransform below keeps the rotation from
                // carrying over to the next box.
                g.Transform = GetMatrix(angle, center);
                g.FillPath(brush, path);

                g.DrawString(txt, Font, Brushes.Black, rect, mTextFmt);

                g.ResetTransform();
            }
        }

        /// <summary>
        /// Draws only the black outline of a rounded-top shape (path 20) at the given position and
        /// size, with its label centered, without fill or rotation.
        /// </summary>
        private void PaintBox(Graphics g, int x, int y, Size sz, Color color, string txt)
        {
            using (Brush brush = new SolidBrush(color))
            {
                Rectangle rect = new Rectangle(x, y, sz.Width, sz.Height);
                GraphicsPath path = GetPath(rect, 20);
                g.DrawPath(Pens.Black, path);
                StringFormat fmt = new StringFormat
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                };
                g.DrawString(txt, Font, Brushes.Black, rect, fmt);
                g.ResetTransform();
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Sets the two color sets from three-letter codes. For example, "rbg" is uppercased to RBG
        /// and gives red, blue and green for A, B and C. A null string, or one that is not exactly
        /// three characters, leaves that set unchanged, and unknown letters become white.
        /// Invalidate then repaints with the new colors.
        /// </summary>
        public void SetColorPattern(string abc0, string abc1)
        {
            Color color0 = Color.FromArgb(232, 0, 0);
            Color color1 = Color.FromArgb(134, 203, 59);
            Color color2 = Color.FromArgb(0, 97, 168);
            
            if(!EnableTwoColorOptions)
            {
                // With the option off, the second pattern argument is ignored.
                abc1 = abc0;
            }

            string ptn = string.Empty;
            if (abc0 != null && abc0.Length == 3)
            {
                ptn = abc0.ToUpper();
                ColorABC0[0] = GetColor(ptn[0]); 
                ColorABC0[1] = GetColor(ptn[1]); 
                ColorABC0[2] = GetColor(ptn[2]);
            }

            if (abc1 != null && abc1.Length == 3)
            {
                ptn = abc1.ToUpper();
                ColorABC1[0] = GetColor(ptn[0]);
                ColorABC1[1] = GetColor(ptn[1]);
                ColorABC1[2] = GetColor(ptn[2]);
            }

            Invalidate();
        }

        /// <summary>
        /// Returns a fixed color for 'R', 'G' or 'B' and white for any other character. The match
        /// is case-sensitive, which is why SetColorPattern uppercases its codes first.
        /// </summary>
        public Color GetColor(char code)
        {
            Color clrR = Color.FromArgb(232, 0, 0);
            Color clrG = Color.FromArgb(134, 203, 59);
            Color clrB = Color.FromArgb(0, 97, 168);

            switch (code)
            {
                case 'R':
                    return clrR;
                case 'G':
                    return clrG;
                case 'B':
                    return clrB;
                default:
                    break;
            }

            return Color.White;
        }
        #endregion
    }
}
