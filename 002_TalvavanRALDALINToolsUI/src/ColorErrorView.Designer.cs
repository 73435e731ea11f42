namespace Talvavan.RALDALIN.Tools.UI
{
    partial class ColorErrorView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.panelCtrl = new System.Windows.Forms.Panel();
			this.panelDE = new System.Windows.Forms.Panel();
			this.cieChart = new Talvavan.RALDALIN.Tools.UI.CieChartDark();
			this.panelChart = new System.Windows.Forms.Panel();
			this.chartLuv = new Talvavan.RALDALIN.Tools.UI.CieLuv();
			this.chartLxy = new Talvavan.RALDALIN.Tools.UI.CieLxy();
			this.panel1 = new System.Windows.Forms.Panel();
			this.opLxy = new System.Windows.Forms.RadioButton();
			this.opLuv = new System.Windows.Forms.RadioButton();
			this.panelTitle.SuspendLayout();
			this.panelB.SuspendLayout();
			this.panelCtrl.SuspendLayout();
			this.panelChart.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTitle
			// 
			this.panelTitle.Controls.Add(this.panel1);
			this.panelTitle.Size = new System.Drawing.Size(616, 60);
			this.panelTitle.Controls.SetChildIndex(this.txtTitle, 0);
			this.panelTitle.Controls.SetChildIndex(this.panel1, 0);
			// 
			// txtTitle
			// 
			this.txtTitle.Size = new System.Drawing.Size(193, 44);
			this.txtTitle.Text = "Color Report";
			// 
			// panelA
			// 
			this.panelA.Location = new System.Drawing.Point(0, 0);
			this.panelA.Size = new System.Drawing.Size(0, 650);
			// 
			// panelB
			// 
			this.panelB.Controls.Add(this.panelChart);
			this.panelB.Location = new System.Drawing.Point(0, 0);
			this.panelB.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
			this.panelB.Size = new System.Drawing.Size(616, 650);
			// 
			// panelCtrl
			// 
			this.panelCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
			this.panelCtrl.Controls.Add(this.panelDE);
			this.panelCtrl.Controls.Add(this.cieChart);
			this.panelCtrl.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panelCtrl.ForeColor = System.Drawing.Color.White;
			this.panelCtrl.Location = new System.Drawing.Point(616, 0);
			this.panelCtrl.Name = "panelCtrl";
			this.panelCtrl.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
			this.panelCtrl.Size = new System.Drawing.Size(384, 650);
			this.panelCtrl.TabIndex = 84;
			// 
			// panelDE
			// 
			this.panelDE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(74)))), ((int)(((byte)(75)))));
			this.panelDE.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDE.Location = new System.Drawing.Point(0, 385);
			this.panelDE.Name = "panelDE";
			this.panelDE.Size = new System.Drawing.Size(384, 265);
			this.panelDE.TabIndex = 79;
			// 
			// cieChart
			// 
			this.cieChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cieChart.Dock = System.Windows.Forms.DockStyle.Top;
			this.cieChart.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
			this.cieChart.Location = new System.Drawing.Point(0, 60);
			this.cieChart.Name = "cieChart";
			this.cieChart.Size = new System.Drawing.Size(384, 325);
			this.cieChart.TabIndex = 78;
			// 
			// panelChart
			// 
			this.panelChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(54)))), ((int)(((byte)(55)))));
			this.panelChart.Controls.Add(this.chartLuv);
			this.panelChart.Controls.Add(this.chartLxy);
			this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelChart.Location = new System.Drawing.Point(0, 60);
			this.panelChart.Name = "panelChart";
			this.panelChart.Padding = new System.Windows.Forms.Padding(10);
			this.panelChart.Size = new System.Drawing.Size(616, 590);
			this.panelChart.TabIndex = 98;
			// 
			// chartLuv
			// 
			this.chartLuv.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
			this.chartLuv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartLuv.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
			this.chartLuv.Location = new System.Drawing.Point(10, 10);
			this.chartLuv.Name = "chartLuv";
			this.chartLuv.Size = new System.Drawing.Size(596, 570);
			this.chartLuv.TabIndex = 91;
			// 
			// chartLxy
			// 
			this.chartLxy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
			this.chartLxy.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
			this.chartLxy.Location = new System.Drawing.Point(21, 3);
			this.chartLxy.Name = "chartLxy";
			this.chartLxy.Size = new System.Drawing.Size(571, 584);
			this.chartLxy.TabIndex = 90;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.opLxy);
			this.panel1.Controls.Add(this.opLuv);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Location = new System.Drawing.Point(409, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(207, 60);
			this.panel1.TabIndex = 92;
			// 
			// opLxy
			// 
			this.opLxy.AutoSize = true;
			this.opLxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.opLxy.Location = new System.Drawing.Point(116, 15);
			this.opLxy.Name = "opLxy";
			this.opLxy.Size = new System.Drawing.Size(67, 24);
			this.opLxy.TabIndex = 1;
			this.opLxy.Text = "( x, y )";
			this.opLxy.UseVisualStyleBackColor = true;
			this.opLxy.CheckedChanged += new System.EventHandler(this.HandleChartOption);
			// 
			// opLuv
			// 
			this.opLuv.AutoSize = true;
			this.opLuv.Checked = true;
			this.opLuv.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.opLuv.Location = new System.Drawing.Point(17, 15);
			this.opLuv.Name = "opLuv";
			this.opLuv.Size = new System.Drawing.Size(75, 24);
			this.opLuv.TabIndex = 0;
			this.opLuv.TabStop = true;
			this.opLuv.Text = "( u\', v\' )";
			this.opLuv.UseVisualStyleBackColor = true;
			this.opLuv.CheckedChanged += new System.EventHandler(this.HandleChartOption);
			// 
			// ColorErrorView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
			this.Controls.Add(this.panelCtrl);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "ColorErrorView";
			this.Size = new System.Drawing.Size(1000, 650);
			this.Controls.SetChildIndex(this.panelCtrl, 0);
			this.Controls.SetChildIndex(this.panelB, 0);
			this.Controls.SetChildIndex(this.panelA, 0);
			this.Controls.SetChildIndex(this.panelTitle, 0);
			this.panelTitle.ResumeLayout(false);
			this.panelTitle.PerformLayout();
			this.panelB.ResumeLayout(false);
			this.panelCtrl.ResumeLayout(false);
			this.panelChart.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelCtrl;
        private CieLxy chartLxy;
        private System.Windows.Forms.Panel panelChart;
        private CieLuv chartLuv;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton opLxy;
        private System.Windows.Forms.RadioButton opLuv;
        private CieChartDark cieChart;
        private System.Windows.Forms.Panel panelDE;
    }
}
