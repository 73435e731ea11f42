/*
 * Shows a read-only grid with one row per color: a painted swatch, then X, Y, Z and DE2000 values.
 * AddData goes through NewRow, which appends a row, keeps the color in the first cell's Tag and
 * paints a bitmap for it. GetRow finds a row again by comparing against that Tag. The constructor
 * builds the grid, then adds one zero-valued row per mChart entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class DEList : UserControl
    {
        private DataGridView gridData;
        private DataGridViewImageColumn colName;
        private DataGridViewTextBoxColumn colX;
        private DataGridViewTextBoxColumn colY;
        private DataGridViewTextBoxColumn colZ;
        private DataGridViewTextBoxColumn colDE;
        /// <summary>
        /// Packed color integers that Test reads with Color.FromArgb(int); the 24 entries give 24
        /// sample rows.
        /// </summary>
        private int[] mChart = new int[] { 
            7557700,12752514,6453917,5729347,8749233,6798762,14057004,5266342,
            12671587,6175852,10337344,14721838,3685782,4625481,11482684,15189791,
            12277397,558497,15987698,13158600,10526880,8026745,5592405,3421236};

        public DEList()
        {
            InitializeComponent();
            Test();
        }

        private void Test()
        {
            for (int i = 0; i < mChart.Length; i++)
            {
                Color c = Color.FromArgb(mChart[i]);
                // FromArgb(int) takes alpha from the high byte, so FromArgb(255, c) overrides it
                // and every swatch is opaque.
                this.AddData(Color.FromArgb(255, c), 0, 0, 0, 0);
            }
        }

        // color, XYZ, ΔE
        public void AddData(Color color, float X, float Y, float Z, float DE)
        {
            // Cell indexes follow the column order set in InitializeComponent: 1 X, 2 Y, 3 Z, 4
            // DE2000.
            DataGridViewRow row = this.NewRow(color);

            row.Cells[1].Value = X;
            row.Cells[2].Value = Y;
            row.Cells[3].Value = Z;
            row.Cells[4].Value = DE;
        }

        public void Clear()
        {
            this.gridData.Rows.Clear();
        }

        private DataGridViewRow NewRow(Color c)
        {
            DataGridViewRow row = this.gridData.Rows[this.gridData.Rows.Add()];
            // GetRow casts this Tag back to Color, so every row must be created through this
            // method.
            row.Cells[0].Tag = c;

            Size s = row.Cells[0].Size;

            DataGridViewImageCell color = row.Cells[0] as DataGridViewImageCell;
            color.ImageLayout = DataGridViewImageCellLayout.Normal;
            // Normal layout shows the bitmap at its own size rather than the column's Stretch
            // default. With an 80-wide column and 25-high rows the swatch is 74 by 19, leaving a
            // margin. Bitmap rejects a size of zero or less, so the cell must be more than 6
            // pixels each way.
            color.Value = GetImage(c, s.Width - 6, s.Height - 6);

            return row;
        }

        private Bitmap GetImage(Color c, int w, int h)
        {
            Bitmap bmp = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(bmp);

            using (Brush b = new SolidBrush(c))
            {
                g.FillRectangle(b, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }

        private DataGridViewRow GetRow(Color color)
        {
            int cnt = this.gridData.Rows.Count;
            DataGridViewRow ret = null;

            // The loop does not stop at a match, so duplicate colors return the last matching row,
            // and no match returns null. Color equality also compares names, so a named color does
            // not equal the same ARGB value built with FromArgb.
            for (int i = 0; i < cnt; i++)
            {
                Color c = (Color)this.gridData.Rows[i].Cells[0].Tag;
                if (c == color)
                {
                    ret = this.gridData.Rows[i];
                }
            }

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.gridData = new DataGridView();
            this.colName = new DataGridViewImageColumn();
            this.colX = new DataGridViewTextBoxColumn();
            this.colY = new DataGridViewTextBoxColumn();
            this.colZ = new DataGridViewTextBoxColumn();
            this.colDE = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.gridData)).BeginInit();
            this.SuspendLayout();
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.AllowUserToResizeColumns = false;
            this.gridData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(81, 84, 85);
            dataGridViewCellStyle1.Font = new Font("Calibri", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridData.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridData.BackgroundColor = Color.FromArgb(61, 64, 65);
            this.gridData.BorderStyle = BorderStyle.None;
            this.gridData.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.gridData.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(51, 54, 55);
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.White;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.gridData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colX,
            this.colY,
            this.colZ,
            this.colDE});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.FromArgb(61, 64, 65);
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.White;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.gridData.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridData.Dock = DockStyle.Fill;
            this.gridData.EnableHeadersVisualStyles = false;
            this.gridData.GridColor = Color.FromArgb(51, 54, 55);
            this.gridData.Location = new Point(0, 0);
            this.gridData.MultiSelect = false;
            this.gridData.Name = "gridData";
            this.gridData.ReadOnly = true;
            this.gridData.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(61, 64, 65);
            dataGridViewCellStyle4.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridData.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridData.RowTemplate.Height = 25;
            this.gridData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridData.Size = new Size(600, 437);
            this.gridData.TabIndex = 87;
            // 
            // colName
            // 
            this.colName.HeaderText = "Color";
            this.colName.ImageLayout = DataGridViewImageCellLayout.Stretch;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Resizable = DataGridViewTriState.False;
            this.colName.Width = 80;
            // 
            // colX
            // 
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colX.DefaultCellStyle = dataGridViewCellStyle5;
            this.colX.HeaderText = "X";
            this.colX.Name = "colX";
            this.colX.ReadOnly = true;
            this.colX.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colX.Width = 90;
            // 
            // colY
            // 
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colY.DefaultCellStyle = dataGridViewCellStyle6;
            this.colY.HeaderText = "Y";
            this.colY.Name = "colY";
            this.colY.ReadOnly = true;
            this.colY.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colY.Width = 90;
            // 
            // colZ
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.colZ.DefaultCellStyle = dataGridViewCellStyle7;
            this.colZ.HeaderText = "Z";
            this.colZ.Name = "colZ";
            this.colZ.ReadOnly = true;
            this.colZ.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colZ.Width = 90;
            // 
            // colDE
            // 
            this.colDE.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colDE.DefaultCellStyle = dataGridViewCellStyle8;
            this.colDE.HeaderText = "DE2000";
            this.colDE.Name = "colDE";
            this.colDE.ReadOnly = true;
            // 
            // DEList
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.gridData);
            this.Name = "DEList";
            this.Size = new Size(600, 437);
            ((ISupportInitialize)(this.gridData)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
