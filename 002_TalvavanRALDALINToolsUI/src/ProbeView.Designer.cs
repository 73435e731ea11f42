using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    partial class ProbeView
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label4 = new System.Windows.Forms.Label();
            this.listProbe = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.Label();
            this.btnConnect = new FlatButton();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lbSeq1 = new System.Windows.Forms.Label();
            this.lbSeq2 = new System.Windows.Forms.Label();
            this.lbSim = new System.Windows.Forms.Label();
            this.chkConfigLumin = new System.Windows.Forms.CheckBox();
            this.lbChRange = new System.Windows.Forms.Label();
            this.lbSeq30 = new System.Windows.Forms.Label();
            this.lbChannelInfo = new System.Windows.Forms.Label();
            this.lbMemCh = new System.Windows.Forms.Label();
            this.numCh = new System.Windows.Forms.NumericUpDown();
            this.lbUPRTek = new System.Windows.Forms.Label();
            this.tableMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelTitle.SuspendLayout();
            this.panelB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCh)).BeginInit();
            this.tableMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Size = new System.Drawing.Size(1000, 60);
            // 
            // txtTitle
            // 
            this.txtTitle.Size = new System.Drawing.Size(114, 44);
            this.txtTitle.Text = "Probe";
            // 
            // panelA
            // 
            this.panelA.Size = new System.Drawing.Size(0, 590);
            // 
            // panelB
            // 
            this.panelB.Controls.Add(this.tableMain);
            this.panelB.Location = new System.Drawing.Point(0, 60);
            this.panelB.Size = new System.Drawing.Size(1000, 590);
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.tableMain.SetColumnSpan(this.label4, 4);
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(208, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(471, 20);
            this.label4.TabIndex = 37;
            this.label4.Text = "Select your color meter type from the list, and connect to proceed.";
            // 
            // listProbe
            // 
            this.listProbe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.listProbe.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.tableMain.SetColumnSpan(this.listProbe, 2);
            this.listProbe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listProbe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.listProbe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listProbe.ForeColor = System.Drawing.Color.White;
            this.listProbe.FormattingEnabled = true;
            this.listProbe.ItemHeight = 20;
            this.listProbe.Location = new System.Drawing.Point(208, 123);
            this.listProbe.Name = "listProbe";
            this.listProbe.Size = new System.Drawing.Size(299, 28);
            this.listProbe.TabIndex = 31;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textBox1.AutoSize = true;
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.tableMain.SetColumnSpan(this.textBox1, 4);
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(208, 14);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(562, 20);
            this.textBox1.TabIndex = 29;
            this.textBox1.Text = "Connect color meter to computer, and setup probe to focus on center of panel.\r\n";
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConnect.AutoSize = true;
            this.btnConnect.Color1 = System.Drawing.Color.Gainsboro;
            this.btnConnect.Color2 = System.Drawing.Color.DimGray;
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.ForeColor = System.Drawing.Color.Black;
            this.btnConnect.HLcolor1 = System.Drawing.Color.WhiteSmoke;
            this.btnConnect.HLcolor2 = System.Drawing.Color.Silver;
            this.btnConnect.Location = new System.Drawing.Point(513, 121);
            this.btnConnect.MarginBound = false;
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Padding = new System.Windows.Forms.Padding(1);
            this.btnConnect.Selected = false;
            this.btnConnect.Size = new System.Drawing.Size(129, 32);
            this.btnConnect.TabIndex = 43;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.HandleConnect);
            // 
            // lbStatus
            // 
            this.lbStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbStatus.AutoSize = true;
            this.lbStatus.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.tableMain.SetColumnSpan(this.lbStatus, 4);
            this.lbStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbStatus.ForeColor = System.Drawing.Color.White;
            this.lbStatus.Location = new System.Drawing.Point(208, 156);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Padding = new System.Windows.Forms.Padding(0, 5, 0, 10);
            this.lbStatus.Size = new System.Drawing.Size(45, 31);
            this.lbStatus.TabIndex = 46;
            this.lbStatus.Text = "Status";
            // 
            // lbSeq1
            // 
            this.lbSeq1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbSeq1.AutoSize = true;
            this.lbSeq1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSeq1.ForeColor = System.Drawing.Color.White;
            this.lbSeq1.Location = new System.Drawing.Point(175, 0);
            this.lbSeq1.Name = "lbSeq1";
            this.lbSeq1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lbSeq1.Size = new System.Drawing.Size(27, 49);
            this.lbSeq1.TabIndex = 84;
            this.lbSeq1.Text = "1";
            // 
            // lbSeq2
            // 
            this.lbSeq2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbSeq2.AutoSize = true;
            this.lbSeq2.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSeq2.ForeColor = System.Drawing.Color.White;
            this.lbSeq2.Location = new System.Drawing.Point(175, 69);
            this.lbSeq2.Name = "lbSeq2";
            this.lbSeq2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lbSeq2.Size = new System.Drawing.Size(27, 49);
            this.lbSeq2.TabIndex = 85;
            this.lbSeq2.Text = "2";
            // 
            // lbSim
            // 
            this.lbSim.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSim.AutoSize = true;
            this.lbSim.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.tableMain.SetColumnSpan(this.lbSim, 4);
            this.lbSim.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSim.ForeColor = System.Drawing.Color.White;
            this.lbSim.Location = new System.Drawing.Point(208, 416);
            this.lbSim.Name = "lbSim";
            this.lbSim.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lbSim.Size = new System.Drawing.Size(536, 64);
            this.lbSim.TabIndex = 45;
            this.lbSim.Text = "Simulator should only be used for test purpose. \r\n\r\nFor accurate measurement and calibration, please connect to a functional probe.\r\n";
            // 
            // chkConfigLumin
            // 
            this.chkConfigLumin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkConfigLumin.AutoSize = true;
            this.chkConfigLumin.Checked = true;
            this.chkConfigLumin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableMain.SetColumnSpan(this.chkConfigLumin, 3);
            this.chkConfigLumin.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkConfigLumin.Location = new System.Drawing.Point(208, 335);
            this.chkConfigLumin.Name = "chkConfigLumin";
            this.chkConfigLumin.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.chkConfigLumin.Size = new System.Drawing.Size(321, 32);
            this.chkConfigLumin.TabIndex = 0;
            this.chkConfigLumin.Text = "Low Luminance Measurement (PR-740 only)";
            this.chkConfigLumin.UseVisualStyleBackColor = true;
            this.chkConfigLumin.Visible = false;
            this.chkConfigLumin.CheckedChanged += new System.EventHandler(this.HandleLowLuminanceCheckboxChanged);
            // 
            // lbChRange
            // 
            this.lbChRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbChRange.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbChRange, 2);
            this.lbChRange.ForeColor = System.Drawing.Color.White;
            this.lbChRange.Location = new System.Drawing.Point(513, 264);
            this.lbChRange.Name = "lbChRange";
            this.lbChRange.Size = new System.Drawing.Size(117, 20);
            this.lbChRange.TabIndex = 91;
            this.lbChRange.Text = "Range [ 0 - 30 ]";
            // 
            // lbSeq30
            // 
            this.lbSeq30.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSeq30.AutoSize = true;
            this.lbSeq30.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSeq30.ForeColor = System.Drawing.Color.White;
            this.lbSeq30.Location = new System.Drawing.Point(175, 207);
            this.lbSeq30.Name = "lbSeq30";
            this.lbSeq30.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.lbSeq30.Size = new System.Drawing.Size(27, 49);
            this.lbSeq30.TabIndex = 90;
            this.lbSeq30.Text = "3";
            // 
            // lbChannelInfo
            // 
            this.lbChannelInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbChannelInfo.AutoSize = true;
            this.tableMain.SetColumnSpan(this.lbChannelInfo, 4);
            this.lbChannelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbChannelInfo.ForeColor = System.Drawing.Color.White;
            this.lbChannelInfo.Location = new System.Drawing.Point(208, 221);
            this.lbChannelInfo.Name = "lbChannelInfo";
            this.lbChannelInfo.Size = new System.Drawing.Size(303, 20);
            this.lbChannelInfo.TabIndex = 87;
            this.lbChannelInfo.Text = "Select memory channel for measurement.";
            // 
            // lbMemCh
            // 
            this.lbMemCh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbMemCh.AutoSize = true;
            this.lbMemCh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMemCh.ForeColor = System.Drawing.Color.White;
            this.lbMemCh.Location = new System.Drawing.Point(286, 264);
            this.lbMemCh.Name = "lbMemCh";
            this.lbMemCh.Size = new System.Drawing.Size(72, 20);
            this.lbMemCh.TabIndex = 89;
            this.lbMemCh.Text = "Channel:";
            // 
            // numCh
            // 
            this.numCh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numCh.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numCh.Location = new System.Drawing.Point(366, 261);
            this.numCh.Margin = new System.Windows.Forms.Padding(5);
            this.numCh.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numCh.Name = "numCh";
            this.numCh.Size = new System.Drawing.Size(139, 26);
            this.numCh.TabIndex = 88;
            this.numCh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCh.ValueChanged += new System.EventHandler(this.HandleChannelChanged);
            // 
            // lbUPRTek
            // 
            this.lbUPRTek.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbUPRTek.AutoSize = true;
            this.lbUPRTek.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.tableMain.SetColumnSpan(this.lbUPRTek, 4);
            this.lbUPRTek.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbUPRTek.ForeColor = System.Drawing.Color.White;
            this.lbUPRTek.Location = new System.Drawing.Point(208, 370);
            this.lbUPRTek.Name = "lbUPRTek";
            this.lbUPRTek.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.lbUPRTek.Size = new System.Drawing.Size(588, 46);
            this.lbUPRTek.TabIndex = 88;
            this.lbUPRTek.Text = "Ensure that the uSpectrum SDK software from UPRtek is installed for the required DLLs.\r\nAn updated version may be required, see release notes.";
            // 
            // tableMain
            // 
            this.tableMain.ColumnCount = 7;
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableMain.Controls.Add(this.lbUPRTek, 2, 10);
            this.tableMain.Controls.Add(this.lbSim, 2, 11);
            this.tableMain.Controls.Add(this.chkConfigLumin, 2, 9);
            this.tableMain.Controls.Add(this.lbSeq1, 1, 0);
            this.tableMain.Controls.Add(this.numCh, 3, 7);
            this.tableMain.Controls.Add(this.lbMemCh, 2, 7);
            this.tableMain.Controls.Add(this.lbChannelInfo, 2, 6);
            this.tableMain.Controls.Add(this.textBox1, 2, 0);
            this.tableMain.Controls.Add(this.lbStatus, 2, 4);
            this.tableMain.Controls.Add(this.lbSeq2, 1, 2);
            this.tableMain.Controls.Add(this.btnConnect, 4, 3);
            this.tableMain.Controls.Add(this.listProbe, 2, 3);
            this.tableMain.Controls.Add(this.label4, 2, 2);
            this.tableMain.Controls.Add(this.lbSeq30, 1, 6);
            this.tableMain.Controls.Add(this.lbChRange, 4, 7);
            this.tableMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableMain.Location = new System.Drawing.Point(0, 0);
            this.tableMain.Name = "tableMain";
            this.tableMain.RowCount = 13;
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableMain.Size = new System.Drawing.Size(1000, 558);
            this.tableMain.TabIndex = 86;
            // 
            // ProbeView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(61, 64, 65);
            this.Name = "ProbeView";
            this.Size = new System.Drawing.Size(1000, 650);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCh)).EndInit();
            this.tableMain.ResumeLayout(false);
            this.tableMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox listProbe;
        private System.Windows.Forms.Label textBox1;
        private FlatButton btnConnect;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbSeq1;
        private System.Windows.Forms.Label lbSeq2;
        private System.Windows.Forms.Label lbChRange;
        private System.Windows.Forms.Label lbSeq30;
        private System.Windows.Forms.Label lbChannelInfo;
        private System.Windows.Forms.Label lbMemCh;
        private System.Windows.Forms.NumericUpDown numCh;
        private System.Windows.Forms.CheckBox chkConfigLumin;
        private System.Windows.Forms.Label lbSim;
        private System.Windows.Forms.Label lbUPRTek;
        private System.Windows.Forms.TableLayoutPanel tableMain;
    }
}
