/*
 * Draws a grid of colour patches from a loaded patch set, filling cells in row-major order, and
 * can render the same grid into a bitmap. LoadPatchSet stores the set, fixes the grid size and
 * converts the patches to packed RGB integers. Until then, painting only clears the control.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Talvavan.RALDALIN.Tools.UI
{
	public class PatchList: System.Windows.Forms.UserControl
	{
		private PatchSet mPatchSet;

		private int mRows = 4;
		private int mCols = 6;

		protected System.Windows.Forms.Padding mPad = new System.Windows.Forms.Padding(10, 5, 10, 5);
		private int[] mColors = null;

		//						r		 g		 b
		private		int[] mMacBeth = {	0x735244,	
										0xC29682,	
										0x627A9D,	
										0x576C43,	
										0x8580B1,	
										0x67BDAA,	
										0xD67E2C,	
										0x505BA6,	
										0xC15A63,	
										0x5E3C6C,	
										0x9DBC40,	
										0xE0A32E,	
										0x383D96,	
										0x469449,	
										0xAF363C,	
										0xE7C71F,	
										0xBB5695,	
										0x0885A1,	
										0xF3F3F2,	
										0xC8C8C8,
										0xA0A0A0,	
										0x7A7A79,	
										0x555555,
										0x343434};

		public PatchList()
		{
		}

		public PatchSet Patches
		{
			get
			{
				return mPatchSet;
			}
		}

		protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (!Enabled) return;

			HitTest();
		}

		protected virtual void HitTest()
		{
			// The base version only repaints; subclasses can override it to react to a click.
			Invalidate();
		}

		/// <summary>
		/// Left empty because OnPaint clears with BackColor itself.
		/// </summary>
		protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			g.Clear(BackColor);
			
			if (mColors != null)
			{
				DrawGrid(g);
			}
		}

		private void DrawGrid(Graphics g)
		{
			int space = 2;
			RectangleF rc = new RectangleF(mPad.Left, mPad.Top,
				ClientRectangle.Width - mPad.Left - mPad.Right,
				ClientRectangle.Height - mPad.Top - mPad.Bottom);

			int rows = mRows;
			int cols = mCols;
			// Each cell gets an equal share of the padded area after a 2 pixel gap per cell. For a
			// 433 pixel wide control, (413 - 12) / 6 gives about 66.8 pixels per cell.
			float w = (rc.Width - space * cols) / cols;
			float h = (rc.Height - space * rows) / rows;

			// Below 5 pixels the gaps are dropped and the width is recomputed from the whole area,
			// with a minimum of 1. The height keeps its gapped value.
			if (w < 5)
			{
				w = rc.Width / cols;
				w = w == 0 ? 1 : w;
				space = 0;
			}

			float t = rc.Top;
			float l = rc.Left;

			Color c = Color.Empty;
			int index = 0;

			SolidBrush brush = new SolidBrush(Color.White);
			for (int i=0; i<rows; i++)
			{
				t = rc.Top + i * (h + space);

				for (int j=0; j<cols; j++)
				{
					index = i * cols + j;
					if (index >= mColors.Length)
					{
						// Ends the row once the colours run out. Later rows hit the same check at
						// their first cell, so leftover cells stay unpainted.
						break;
					}
					c = Color.FromArgb(mColors[index]);
					// FromArgb on a 0xRRGGBB value gives zero alpha, so full opacity is set here.
					brush.Color = Color.FromArgb(255, c);
					l = rc.Left + j * (w + space);
					g.FillRectangle(brush, l, t, w, h);
				}
			}
		}

		public Bitmap ToImage()
		{
			Bitmap ret = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);

			Graphics g = Graphics.FromImage(ret);
			g.Clear(BackColor);
			if (mColors != null)
			{
				DrawGrid(g);
			}

			return ret;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Size = new System.Drawing.Size(433, 287);
			ResumeLayout(false);
		}

		public void LoadPatchSet(PatchSet patches)
		{
			LoadPatchSet(patches, 4, 6);
		}

		public void LoadPatchSet(PatchSet patches, int row, int col)
		{
			mPatchSet = patches;
			// Sizes of zero or less fall back to 2 rows and 6 columns, so LoadPatchSet(p, 0, 0)
			// shows at most the first 12 colours.
			mRows = row > 0 ? row : 2;
			mCols = col > 0 ? col : 6;
			mColors = mPatchSet.ToRGB();

			Invalidate();
		}
	}
}
