namespace Talvavan.RALDALIN.Tools.UI
{
    partial class DebugTool
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計器產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
			this.mainTab = new StartForm.TabControlEx();
			this.tabHW = new System.Windows.Forms.TabPage();
			this.btnGetHDRBlob = new FlatButton();
			this.btnGet3DLut = new FlatButton();
			this.btnGetPCCM = new FlatButton();
			this.btnGetPGLut = new FlatButton();
			this.btnGetGameBlob = new FlatButton();
			this.mainPanel.SuspendLayout();
			this.mainTab.SuspendLayout();
			this.tabHW.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.mainTab);
			this.mainPanel.Location = new System.Drawing.Point(2, 39);
			this.mainPanel.Size = new System.Drawing.Size(1063, 697);
			// 
			// mainTab
			// 
			this.mainTab.Controls.Add(this.tabHW);
			this.mainTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mainTab.ItemSize = new System.Drawing.Size(58, 30);
			this.mainTab.Location = new System.Drawing.Point(0, 0);
			this.mainTab.Margin = new System.Windows.Forms.Padding(4);
			this.mainTab.Name = "mainTab";
			this.mainTab.SelectedIndex = 0;
			this.mainTab.Size = new System.Drawing.Size(1063, 697);
			this.mainTab.TabIndex = 0;
			// 
			// tabHW
			// 
			this.tabHW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(67)))));
			this.tabHW.Controls.Add(this.btnGetGameBlob);
			this.tabHW.Controls.Add(this.btnGetHDRBlob);
			this.tabHW.Controls.Add(this.btnGet3DLut);
			this.tabHW.Controls.Add(this.btnGetPCCM);
			this.tabHW.Controls.Add(this.btnGetPGLut);
			this.tabHW.ForeColor = System.Drawing.Color.White;
			this.tabHW.Location = new System.Drawing.Point(-1, 29);
			this.tabHW.Margin = new System.Windows.Forms.Padding(4);
			this.tabHW.Name = "tabHW";
			this.tabHW.Padding = new System.Windows.Forms.Padding(4);
			this.tabHW.Size = new System.Drawing.Size(1065, 669);
			this.tabHW.TabIndex = 0;
			this.tabHW.Text = "Hardware Information";
			this.tabHW.UseWaitCursor = true;
			// 
			// btnGetHDRBlob
			// 
			this.btnGetHDRBlob.Color1 = System.Drawing.Color.Gainsboro;
			this.btnGetHDRBlob.Color2 = System.Drawing.Color.DimGray;
			this.btnGetHDRBlob.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetHDRBlob.ForeColor = System.Drawing.Color.Black;
			this.btnGetHDRBlob.HLcolor1 = System.Drawing.Color.White;
			this.btnGetHDRBlob.HLcolor2 = System.Drawing.Color.Silver;
			this.btnGetHDRBlob.Location = new System.Drawing.Point(40, 222);
			this.btnGetHDRBlob.Margin = new System.Windows.Forms.Padding(4);
			this.btnGetHDRBlob.Name = "btnGetHDRBlob";
			this.btnGetHDRBlob.Size = new System.Drawing.Size(373, 34);
			this.btnGetHDRBlob.TabIndex = 101;
			this.btnGetHDRBlob.Text = "Get HDR Blob";
			this.btnGetHDRBlob.UseVisualStyleBackColor = true;
			this.btnGetHDRBlob.UseWaitCursor = true;
			this.btnGetHDRBlob.Click += new System.EventHandler(this.HandleButtonClick);
			// 
			// btnGet3DLut
			// 
			this.btnGet3DLut.Color1 = System.Drawing.Color.Gainsboro;
			this.btnGet3DLut.Color2 = System.Drawing.Color.DimGray;
			this.btnGet3DLut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGet3DLut.ForeColor = System.Drawing.Color.Black;
			this.btnGet3DLut.HLcolor1 = System.Drawing.Color.White;
			this.btnGet3DLut.HLcolor2 = System.Drawing.Color.Silver;
			this.btnGet3DLut.Location = new System.Drawing.Point(40, 160);
			this.btnGet3DLut.Margin = new System.Windows.Forms.Padding(4);
			this.btnGet3DLut.Name = "btnGet3DLut";
			this.btnGet3DLut.Size = new System.Drawing.Size(373, 34);
			this.btnGet3DLut.TabIndex = 100;
			this.btnGet3DLut.Text = "Get 3D LUT";
			this.btnGet3DLut.UseVisualStyleBackColor = true;
			this.btnGet3DLut.UseWaitCursor = true;
			this.btnGet3DLut.Click += new System.EventHandler(this.HandleButtonClick);
			// 
			// btnGetPCCM
			// 
			this.btnGetPCCM.Color1 = System.Drawing.Color.Gainsboro;
			this.btnGetPCCM.Color2 = System.Drawing.Color.DimGray;
			this.btnGetPCCM.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetPCCM.ForeColor = System.Drawing.Color.Black;
			this.btnGetPCCM.HLcolor1 = System.Drawing.Color.White;
			this.btnGetPCCM.HLcolor2 = System.Drawing.Color.Silver;
			this.btnGetPCCM.Location = new System.Drawing.Point(40, 98);
			this.btnGetPCCM.Margin = new System.Windows.Forms.Padding(4);
			this.btnGetPCCM.Name = "btnGetPCCM";
			this.btnGetPCCM.Size = new System.Drawing.Size(373, 34);
			this.btnGetPCCM.TabIndex = 99;
			this.btnGetPCCM.Text = "Get PCC Matrix";
			this.btnGetPCCM.UseVisualStyleBackColor = true;
			this.btnGetPCCM.UseWaitCursor = true;
			this.btnGetPCCM.Click += new System.EventHandler(this.HandleButtonClick);
			// 
			// btnGetPGLut
			// 
			this.btnGetPGLut.Color1 = System.Drawing.Color.Gainsboro;
			this.btnGetPGLut.Color2 = System.Drawing.Color.DimGray;
			this.btnGetPGLut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetPGLut.ForeColor = System.Drawing.Color.Black;
			this.btnGetPGLut.HLcolor1 = System.Drawing.Color.White;
			this.btnGetPGLut.HLcolor2 = System.Drawing.Color.Silver;
			this.btnGetPGLut.Location = new System.Drawing.Point(40, 37);
			this.btnGetPGLut.Margin = new System.Windows.Forms.Padding(4);
			this.btnGetPGLut.Name = "btnGetPGLut";
			this.btnGetPGLut.Size = new System.Drawing.Size(373, 34);
			this.btnGetPGLut.TabIndex = 98;
			this.btnGetPGLut.Text = "Get Panel Gamma LUT";
			this.btnGetPGLut.UseVisualStyleBackColor = true;
			this.btnGetPGLut.UseWaitCursor = true;
			this.btnGetPGLut.Click += new System.EventHandler(this.HandleButtonClick);
			// 
			// btnGetGameBlob
			// 
			this.btnGetGameBlob.Color1 = System.Drawing.Color.Gainsboro;
			this.btnGetGameBlob.Color2 = System.Drawing.Color.DimGray;
			this.btnGetGameBlob.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnGetGameBlob.ForeColor = System.Drawing.Color.Black;
			this.btnGetGameBlob.HLcolor1 = System.Drawing.Color.White;
			this.btnGetGameBlob.HLcolor2 = System.Drawing.Color.Silver;
			this.btnGetGameBlob.Location = new System.Drawing.Point(40, 284);
			this.btnGetGameBlob.Margin = new System.Windows.Forms.Padding(4);
			this.btnGetGameBlob.Name = "btnGetGameBlob";
			this.btnGetGameBlob.Size = new System.Drawing.Size(373, 34);
			this.btnGetGameBlob.TabIndex = 102;
			this.btnGetGameBlob.Text = "Get Game Blob";
			this.btnGetGameBlob.UseVisualStyleBackColor = true;
			this.btnGetGameBlob.UseWaitCursor = true;
			this.btnGetGameBlob.Click += new System.EventHandler(this.HandleButtonClick);
			// 
			// DebugTool
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderColor = System.Drawing.SystemColors.Highlight;
			this.ClientSize = new System.Drawing.Size(1067, 738);
			this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.Name = "DebugTool";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Text = "QDCM Debug";
			this.mainPanel.ResumeLayout(false);
			this.mainTab.ResumeLayout(false);
			this.tabHW.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

        private StartForm.TabControlEx mainTab;
        private System.Windows.Forms.TabPage tabHW;
        private FlatButton btnGetPGLut;
        private FlatButton btnGetPCCM;
        private FlatButton btnGet3DLut;
        private FlatButton btnGetHDRBlob;
        private FlatButton btnGetGameBlob;

    }
}
