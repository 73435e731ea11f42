namespace Talvavan.RALDALIN.Tools.UI
{
    partial class PopForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopForm));
            this.titleBar = new System.Windows.Forms.ToolStrip();
            this.lbAppIcon = new System.Windows.Forms.ToolStripLabel();
            this.lbName = new System.Windows.Forms.ToolStripLabel();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnMax = new System.Windows.Forms.ToolStripButton();
            this.btnMin = new System.Windows.Forms.ToolStripButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.titleBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.AutoSize = false;
            this.titleBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(43)))), ((int)(((byte)(44)))));
            this.titleBar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleBar.GripMargin = new System.Windows.Forms.Padding(0);
            this.titleBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.titleBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lbAppIcon,
            this.lbName,
            this.btnClose,
            this.btnMax,
            this.btnMin});
            this.titleBar.Location = new System.Drawing.Point(1, 1);
            this.titleBar.Name = "titleBar";
            this.titleBar.ShowItemToolTips = false;
            this.titleBar.Size = new System.Drawing.Size(798, 30);
            this.titleBar.TabIndex = 7;
            this.titleBar.Text = "toolStrip1";
            this.titleBar.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleDoubleClick);
            // 
            // lbAppIcon
            // 
            this.lbAppIcon.AutoSize = false;
            this.lbAppIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lbAppIcon.ForeColor = System.Drawing.Color.White;
            this.lbAppIcon.Image = ControlResource.q_qmc_24x24;
            this.lbAppIcon.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lbAppIcon.Name = "lbAppIcon";
            this.lbAppIcon.Size = new System.Drawing.Size(35, 25);
            this.lbAppIcon.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // lbName
            // 
            this.lbName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lbName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbName.ForeColor = System.Drawing.Color.White;
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(67, 27);
            this.lbName.Text = " [ Title ] ";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClose.Image = ControlResource.file_close_fff;
            this.btnClose.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(23, 27);
            this.btnClose.Text = "toolStripButton1";
            // 
            // btnMax
            // 
            this.btnMax.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnMax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMax.Image = ControlResource.file_maximize_fff;
            this.btnMax.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMax.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(23, 27);
            this.btnMax.Text = "toolStripButton1";
            this.btnMax.Visible = false;
            // 
            // btnMin
            // 
            this.btnMin.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMin.Image = ControlResource.file_minimize_fff;
            this.btnMin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(23, 27);
            this.btnMin.Text = "toolStripButton1";
            this.btnMin.Visible = false;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(94)))), ((int)(((byte)(96)))));
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(1, 31);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(798, 568);
            this.mainPanel.TabIndex = 9;
            // 
            // PopForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(43)))), ((int)(((byte)(44)))));
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PopForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chromatix Display Pro";
            this.titleBar.ResumeLayout(false);
            this.titleBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ToolStrip titleBar;
        private System.Windows.Forms.ToolStripLabel lbAppIcon;
        private System.Windows.Forms.ToolStripLabel lbName;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnMax;
        private System.Windows.Forms.ToolStripButton btnMin;
        protected System.Windows.Forms.Panel mainPanel;
    }
}
