namespace Talvavan.RALDALIN.Tools.UI
{
    partial class WhitePointSelectView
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
            this.numY = new NumericTextBox();
            this.numX = new NumericTextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lbWP = new System.Windows.Forms.Label();
            this.listTarget = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelWP = new System.Windows.Forms.TableLayoutPanel();
            this.numCT = new NumericTextBox();
            this.lbTarget = new System.Windows.Forms.Label();
            this.cieChart = new CieChartDark();
            this.chkEstimate = new CheckButton();
            this.panelTitle.SuspendLayout();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.panelWP.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new System.Drawing.Size(1000, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new System.Drawing.Size(260, 44);
            this.txtTitle.Text = "Target White Point";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.lbWP);
            this.panelA.Size = new System.Drawing.Size(355, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.panelWP);
            this.panelB.Size = new System.Drawing.Size(645, 590);
            // 
            // numY
            // 
            this.numY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numY.DecimalPlaces = 4;
            this.numY.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numY.Location = new System.Drawing.Point(366, 405);
            this.numY.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numY.Max = new decimal(new int[] {
            38,
            0,
            0,
            131072});
            this.numY.Min = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(104, 26);
            this.numY.TabIndex = 63;
            this.numY.Text = "0.3290";
            this.numY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numY.Value = new decimal(new int[] {
            3290,
            0,
            0,
            262144});
            // 
            // numX
            // 
            this.numX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numX.DecimalPlaces = 4;
            this.numX.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numX.Location = new System.Drawing.Point(216, 405);
            this.numX.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numX.Max = new decimal(new int[] {
            38,
            0,
            0,
            131072});
            this.numX.Min = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(104, 26);
            this.numX.TabIndex = 61;
            this.numX.Text = "0.3127";
            this.numX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numX.Value = new decimal(new int[] {
            3127,
            0,
            0,
            262144});
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label26.AutoSize = true;
            this.panelWP.SetColumnSpan(this.label26, 2);
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.White;
            this.label26.Location = new System.Drawing.Point(30, 446);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(140, 16);
            this.label26.TabIndex = 59;
            this.label26.Text = "Color Temperature(K):";
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.ForeColor = System.Drawing.Color.White;
            this.label25.Location = new System.Drawing.Point(345, 410);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(15, 16);
            this.label25.TabIndex = 57;
            this.label25.Text = "y";
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label24.AutoSize = true;
            this.panelWP.SetColumnSpan(this.label24, 2);
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.White;
            this.label24.Location = new System.Drawing.Point(110, 410);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(60, 16);
            this.label24.TabIndex = 55;
            this.label24.Text = "CIE1931:";
            // 
            // lbWP
            // 
            this.lbWP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbWP.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWP.ForeColor = System.Drawing.Color.White;
            this.lbWP.Location = new System.Drawing.Point(5, 5);
            this.lbWP.Name = "lbWP";
            this.lbWP.Padding = new System.Windows.Forms.Padding(30, 20, 0, 0);
            this.lbWP.Size = new System.Drawing.Size(345, 580);
            this.lbWP.TabIndex = 82;
            this.lbWP.Text = "To set target white point, input target (x, y) coordinates. \r\n\r\n ";
            this.lbWP.UseMnemonic = false;
            // 
            // listTarget
            // 
            this.listTarget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listTarget.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.panelWP.SetColumnSpan(this.listTarget, 4);
            this.listTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listTarget.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listTarget.ForeColor = System.Drawing.Color.White;
            this.listTarget.FormattingEnabled = true;
            this.listTarget.ItemHeight = 20;
            this.listTarget.Location = new System.Drawing.Point(176, 370);
            this.listTarget.Margin = new System.Windows.Forms.Padding(3, 5, 3, 10);
            this.listTarget.Name = "listTarget";
            this.listTarget.Size = new System.Drawing.Size(294, 28);
            this.listTarget.TabIndex = 89;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(196, 410);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 16);
            this.label1.TabIndex = 87;
            this.label1.Text = "x";
            // 
            // panelWP
            // 
            this.panelWP.ColumnCount = 8;
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelWP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.panelWP.Controls.Add(this.numCT, 3, 4);
            this.panelWP.Controls.Add(this.lbTarget, 0, 2);
            this.panelWP.Controls.Add(this.label26, 0, 4);
            this.panelWP.Controls.Add(this.label25, 4, 3);
            this.panelWP.Controls.Add(this.numY, 5, 3);
            this.panelWP.Controls.Add(this.label1, 2, 3);
            this.panelWP.Controls.Add(this.numX, 3, 3);
            this.panelWP.Controls.Add(this.listTarget, 2, 2);
            this.panelWP.Controls.Add(this.label24, 0, 3);
            this.panelWP.Controls.Add(this.cieChart, 0, 0);
            this.panelWP.Controls.Add(this.chkEstimate, 2, 5);
            this.panelWP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWP.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelWP.Location = new System.Drawing.Point(0, 0);
            this.panelWP.Name = "panelWP";
            this.panelWP.RowCount = 7;
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 350F));
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelWP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelWP.Size = new System.Drawing.Size(645, 582);
            this.panelWP.TabIndex = 83;
            // 
            // numCT
            // 
            this.numCT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numCT.DecimalPlaces = 0;
            this.numCT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numCT.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCT.Location = new System.Drawing.Point(216, 441);
            this.numCT.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.numCT.Max = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.numCT.Min = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numCT.Name = "numCT";
            this.numCT.Size = new System.Drawing.Size(104, 26);
            this.numCT.TabIndex = 86;
            this.numCT.Text = "6500";
            this.numCT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCT.Value = new decimal(new int[] {
            6500,
            0,
            0,
            0});
            this.numCT.ValueChanged += new System.EventHandler(this.HandleTargetCT);
            // 
            // lbTarget
            // 
            this.lbTarget.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbTarget.AutoSize = true;
            this.panelWP.SetColumnSpan(this.lbTarget, 2);
            this.lbTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTarget.ForeColor = System.Drawing.Color.White;
            this.lbTarget.Location = new System.Drawing.Point(26, 372);
            this.lbTarget.Margin = new System.Windows.Forms.Padding(3);
            this.lbTarget.Name = "lbTarget";
            this.lbTarget.Size = new System.Drawing.Size(144, 20);
            this.lbTarget.TabIndex = 91;
            this.lbTarget.Text = "Target White Point:";
            this.lbTarget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cieChart
            // 
            this.cieChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cieChart.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWP.SetColumnSpan(this.cieChart, 7);
            this.cieChart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cieChart.GraphPadding = new System.Windows.Forms.Padding(30, 10, 15, 40);
            this.cieChart.Location = new System.Drawing.Point(3, 3);
            this.cieChart.Name = "cieChart";
            this.cieChart.Size = new System.Drawing.Size(589, 344);
            this.cieChart.TabIndex = 77;
            // 
            // chkEstimate
            // 
            this.chkEstimate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEstimate.AutoSize = true;
            this.chkEstimate.ButtonStyle = CheckButton.Style.CheckBox;
            this.panelWP.SetColumnSpan(this.chkEstimate, 5);
            this.chkEstimate.Location = new System.Drawing.Point(176, 475);
            this.chkEstimate.Name = "chkEstimate";
            this.chkEstimate.Padding = new System.Windows.Forms.Padding(5);
            this.chkEstimate.Size = new System.Drawing.Size(321, 32);
            this.chkEstimate.TabIndex = 93;
            this.chkEstimate.Text = "Estimate panel gamma with measurements";
            this.chkEstimate.UseVisualStyleBackColor = true;
            // 
            // WhitePointSelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WhitePointSelectView";
            this.Size = new System.Drawing.Size(1000, 650);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.panelWP.ResumeLayout(false);
            this.panelWP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lbWP;
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ComboBox listTarget;
        protected NumericTextBox numY;
        protected NumericTextBox numX;
        private CieChartDark cieChart;
        protected System.Windows.Forms.Label lbTarget;
        protected NumericTextBox numCT;
        protected System.Windows.Forms.TableLayoutPanel panelWP;
        protected CheckButton chkEstimate;
    }
}
