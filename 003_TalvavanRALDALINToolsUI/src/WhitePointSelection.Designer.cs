namespace Talvavan.RALDALIN.Tools.UI
{
    partial class WhitePointSelection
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

        private void InitializeComponent()
        {
            this.grpCali = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lbWarning = new System.Windows.Forms.Label();
            this.txtAdjT = new System.Windows.Forms.TextBox();
            this.numAdjY = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numAdjX = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtNativeY = new System.Windows.Forms.TextBox();
            this.txtNativeX = new System.Windows.Forms.TextBox();
            this.txtNativeT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numNativeY = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numNativeX = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cieChart = new CieChart();
            this.listGamma = new System.Windows.Forms.ComboBox();
            this.grpManual = new System.Windows.Forms.GroupBox();
            this.chkEst = new System.Windows.Forms.CheckBox();
            this.grpCali.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAdjY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdjX)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNativeY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNativeX)).BeginInit();
            this.grpManual.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCali
            // 
            this.grpCali.Controls.Add(this.groupBox5);
            this.grpCali.Controls.Add(this.groupBox4);
            this.grpCali.Controls.Add(this.cieChart);
            this.grpCali.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpCali.Location = new System.Drawing.Point(0, 8);
            this.grpCali.Name = "grpCali";
            this.grpCali.Size = new System.Drawing.Size(475, 269);
            this.grpCali.TabIndex = 3;
            this.grpCali.TabStop = false;
            this.grpCali.Text = "Target White Point [5000K - 10000K]";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.lbWarning);
            this.groupBox5.Controls.Add(this.txtAdjT);
            this.groupBox5.Controls.Add(this.numAdjY);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.numAdjX);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Location = new System.Drawing.Point(345, 111);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(122, 152);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Target";
            // 
            // lbWarning
            // 
            this.lbWarning.ForeColor = System.Drawing.Color.Red;
            this.lbWarning.Location = new System.Drawing.Point(9, 99);
            this.lbWarning.Name = "lbWarning";
            this.lbWarning.Size = new System.Drawing.Size(115, 52);
            this.lbWarning.TabIndex = 12;
            this.lbWarning.Text = "Target White Range\r\n[4000K - 10000K]\r\n";
            this.lbWarning.Visible = false;
            // 
            // txtAdjT
            // 
            this.txtAdjT.Location = new System.Drawing.Point(62, 73);
            this.txtAdjT.Name = "txtAdjT";
            this.txtAdjT.ReadOnly = true;
            this.txtAdjT.Size = new System.Drawing.Size(56, 20);
            this.txtAdjT.TabIndex = 7;
            this.txtAdjT.TabStop = false;
            this.txtAdjT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numAdjY
            // 
            this.numAdjY.DecimalPlaces = 4;
            this.numAdjY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numAdjY.Location = new System.Drawing.Point(49, 47);
            this.numAdjY.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            131072});
            this.numAdjY.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numAdjY.Name = "numAdjY";
            this.numAdjY.Size = new System.Drawing.Size(68, 20);
            this.numAdjY.TabIndex = 11;
            this.numAdjY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numAdjY.Value = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Temp.(K)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(28, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 15);
            this.label5.TabIndex = 2;
            this.label5.Text = "y:";
            // 
            // numAdjX
            // 
            this.numAdjX.DecimalPlaces = 4;
            this.numAdjX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numAdjX.Location = new System.Drawing.Point(49, 21);
            this.numAdjX.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            131072});
            this.numAdjX.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numAdjX.Name = "numAdjX";
            this.numAdjX.Size = new System.Drawing.Size(68, 20);
            this.numAdjX.TabIndex = 10;
            this.numAdjX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numAdjX.Value = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(27, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(16, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "x:";
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.txtNativeY);
            this.groupBox4.Controls.Add(this.txtNativeX);
            this.groupBox4.Controls.Add(this.txtNativeT);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.numNativeY);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.numNativeX);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(345, 11);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(124, 100);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Native";
            // 
            // txtNativeY
            // 
            this.txtNativeY.Location = new System.Drawing.Point(49, 46);
            this.txtNativeY.Name = "txtNativeY";
            this.txtNativeY.ReadOnly = true;
            this.txtNativeY.Size = new System.Drawing.Size(68, 20);
            this.txtNativeY.TabIndex = 7;
            this.txtNativeY.TabStop = false;
            this.txtNativeY.Text = "N/A";
            this.txtNativeY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNativeX
            // 
            this.txtNativeX.Location = new System.Drawing.Point(49, 21);
            this.txtNativeX.Name = "txtNativeX";
            this.txtNativeX.ReadOnly = true;
            this.txtNativeX.Size = new System.Drawing.Size(68, 20);
            this.txtNativeX.TabIndex = 6;
            this.txtNativeX.TabStop = false;
            this.txtNativeX.Text = "N/A";
            this.txtNativeX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNativeT
            // 
            this.txtNativeT.Location = new System.Drawing.Point(62, 73);
            this.txtNativeT.Name = "txtNativeT";
            this.txtNativeT.ReadOnly = true;
            this.txtNativeT.Size = new System.Drawing.Size(55, 20);
            this.txtNativeT.TabIndex = 5;
            this.txtNativeT.TabStop = false;
            this.txtNativeT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Temp.(K)";
            // 
            // numNativeY
            // 
            this.numNativeY.DecimalPlaces = 4;
            this.numNativeY.Enabled = false;
            this.numNativeY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numNativeY.Location = new System.Drawing.Point(49, 47);
            this.numNativeY.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            131072});
            this.numNativeY.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numNativeY.Name = "numNativeY";
            this.numNativeY.ReadOnly = true;
            this.numNativeY.Size = new System.Drawing.Size(68, 20);
            this.numNativeY.TabIndex = 3;
            this.numNativeY.TabStop = false;
            this.numNativeY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numNativeY.Value = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(28, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "y:";
            // 
            // numNativeX
            // 
            this.numNativeX.DecimalPlaces = 4;
            this.numNativeX.Enabled = false;
            this.numNativeX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numNativeX.Location = new System.Drawing.Point(49, 21);
            this.numNativeX.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            131072});
            this.numNativeX.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numNativeX.Name = "numNativeX";
            this.numNativeX.ReadOnly = true;
            this.numNativeX.Size = new System.Drawing.Size(68, 20);
            this.numNativeX.TabIndex = 1;
            this.numNativeX.TabStop = false;
            this.numNativeX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numNativeX.Value = new decimal(new int[] {
            35,
            0,
            0,
            131072});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(27, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "x:";
            // 
            // cieChart
            // 
            this.cieChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cieChart.BackColor = System.Drawing.Color.Cyan;
            this.cieChart.GraphPadding = new System.Windows.Forms.Padding(30, 5, 15, 30);
            this.cieChart.Location = new System.Drawing.Point(3, 16);
            this.cieChart.Name = "cieChart";
            this.cieChart.Size = new System.Drawing.Size(336, 250);
            this.cieChart.TabIndex = 0;
            // 
            // listGamma
            // 
            this.listGamma.FormattingEnabled = true;
            this.listGamma.Location = new System.Drawing.Point(270, 20);
            this.listGamma.Name = "listGamma";
            this.listGamma.Size = new System.Drawing.Size(189, 21);
            this.listGamma.TabIndex = 0;
            this.listGamma.Visible = false;
            // 
            // grpManual
            // 
            this.grpManual.Controls.Add(this.chkEst);
            this.grpManual.Controls.Add(this.listGamma);
            this.grpManual.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpManual.Location = new System.Drawing.Point(0, 277);
            this.grpManual.Name = "grpManual";
            this.grpManual.Size = new System.Drawing.Size(475, 51);
            this.grpManual.TabIndex = 2;
            this.grpManual.TabStop = false;
            this.grpManual.Text = "Panel Gamma";
            // 
            // chkEst
            // 
            this.chkEst.AutoSize = true;
            this.chkEst.Checked = true;
            this.chkEst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEst.Location = new System.Drawing.Point(39, 22);
            this.chkEst.Name = "chkEst";
            this.chkEst.Size = new System.Drawing.Size(225, 17);
            this.chkEst.TabIndex = 1;
            this.chkEst.Text = "Estimate panel gamma with measurements";
            this.chkEst.UseVisualStyleBackColor = true;
            // 
            // WhitePointSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpCali);
            this.Controls.Add(this.grpManual);
            this.Name = "WhitePointSelection";
            this.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.Size = new System.Drawing.Size(475, 328);
            this.grpCali.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAdjY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAdjX)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNativeY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNativeX)).EndInit();
            this.grpManual.ResumeLayout(false);
            this.grpManual.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpCali;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.NumericUpDown numAdjY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numAdjX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numNativeY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numNativeX;
        private System.Windows.Forms.Label label1;
        private CieChart cieChart;
        private System.Windows.Forms.TextBox txtNativeT;
        private System.Windows.Forms.TextBox txtAdjT;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNativeX;
        private System.Windows.Forms.TextBox txtNativeY;
        private System.Windows.Forms.ComboBox listGamma;
        private System.Windows.Forms.GroupBox grpManual;
        private System.Windows.Forms.CheckBox chkEst;
        private System.Windows.Forms.Label lbWarning;
    }
}
