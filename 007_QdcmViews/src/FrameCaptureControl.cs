/*
 * Shows a frame captured from a connected device, lets the user click a square region of interest
 * (ROI) on it, and displays that region's RGB and HSV values both from the stored capture
 * ("original") and from a fresh read of the device ("current"). Every device operation is an
 * Intent: an action string plus named data, run and then read back. Capture, current-colour reads
 * and availability queries finish later in StatusChanged handlers; bitmap, ROI and save queries
 * read their results right after Run. The zoom factor ties the displayed bitmap to original
 * pixels: clicks are divided by it and the drawn ROI origin is multiplied by it. A
 * DEVICE_CONNECTED notification enables the controls and starts the availability queries, and
 * either reply can disable capture again.
 */
using LANROREX;
using Talvavan.RALDALIN.Tools.CIE;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QdcmViews
{
    public partial class FrameCaptureControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Designer-created controls. The "Original" row (R/G/B/H/S/V text boxes plus a colour
        /// swatch) shows values from the stored capture, and the "Current" row shows values from
        /// the latest device read.
        /// </summary>
        private System.Windows.Forms.Panel panelFrameCapROIColorCurrent;
        private System.Windows.Forms.RadioButton radioButtonFrameCap10bit;
        private System.Windows.Forms.RadioButton radioButtonFrameCap8bit;
        private System.Windows.Forms.Button buttonFrameCapZoomFull;
        private System.Windows.Forms.Button buttonFrameCapZoomFit;
        private System.Windows.Forms.Button buttonFrameCapSaveRaw;
        private System.Windows.Forms.Button buttonFrameCapSavePng;
        private System.Windows.Forms.Label labelFrameCapDimensions;
        private System.Windows.Forms.Button buttonFrameCapOpenFile;
        private System.Windows.Forms.Panel panelFrameCapROIColorOriginal;
        private System.Windows.Forms.Label labelFrameCapRoiSize;
        private System.Windows.Forms.TrackBar trackBarFrameCapRoiSize;
        private System.Windows.Forms.Label labelFrameCapOriginalInfo;
        private System.Windows.Forms.Panel panelForFrameCapPictureBox;
        private System.Windows.Forms.Label labelFrameCapStatus;
        private System.Windows.Forms.PictureBox pictureBoxFrameCapture;
        private System.Windows.Forms.Button buttonCapture;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoV;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoS;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoH;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoB;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoG;
        private System.Windows.Forms.Label labelFrameCapCurrentInfo;
        private System.Windows.Forms.TextBox textBoxFrameCapCurrentInfoR;
        private System.Windows.Forms.Label labelFrameCapBrightness;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoV;
        private System.Windows.Forms.Label labelFrameCapSaturation;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoS;
        private System.Windows.Forms.Label labelFrameCapHue;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoH;
        private System.Windows.Forms.Label labelFrameCapBlue;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoB;
        private System.Windows.Forms.Label labelFrameCapGreen;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoG;
        private System.Windows.Forms.Label labelFrameCapColorInfo;
        private System.Windows.Forms.Label labelFrameCapRed;
        private System.Windows.Forms.TextBox textBoxFrameCapOriginalInfoR;
        private System.Windows.Forms.RadioButton radioButtonFrameCapSourceLM;
        private System.Windows.Forms.RadioButton radioButtonFrameCapSourceDSPP;
        private System.Windows.Forms.Panel panelFrameCaptureSourceSelection;
        private TableLayoutPanel tableLayoutPanelFrameCapture;
        private Panel panelFrameCapture;
        private Panel panelFrameCaptureControls;
        private GroupBox groupBoxDebug;
        private Button buttonRefreshCurrent;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// With disposing true, owned members are released first, and the finally block still runs
        /// the base disposal if that throws. With disposing false only the base class is called, so
        /// managed members are not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeMembers();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// The window is fully built and subscribed before the constructor returns. Any failure
        /// disposes the partly built control and rethrows the same exception to the caller.
        /// </summary>
        public FrameCaptureControl()
            : base()
        {
            try
            {
                this.InitializeComponent();

                // Reading Handle forces the native window to be created now, so the control
                // already has a handle when notifications start arriving from the subscription
                // below.
                IntPtr handle = this.Handle;
                {
                    this.InitializeFrameCaptureUI();

                    // Subscribe to necessary Notifications!!!
                    FrameNotifier.Subscribe(this.HandleNotification, this);
                }
            }
            catch
            {
                // Releases whatever InitializeComponent or the UI setup created; the plain throw
                // that follows keeps the original stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Disposes the designer component container when one exists; the child controls themselves
        /// are disposed by the base class.
        /// </summary>
        private void DisposeMembers()
        {
            {
                if (null != this.components)
                {
                    ((System.IDisposable)this.components).Dispose();
                }
            }
        }

        /// <summary>
        /// Builds a two-column table. The left column takes the remaining width and holds the
        /// scrollable image panel, the dimensions label and the Fit/Full buttons. The right column
        /// is a fixed 380 pixels wide and holds the ROI controls. The picture box auto-sizes to its
        /// image, so large zooms scroll inside the AutoScroll panel. The ROI track bar spans 1 to
        /// 30 and starts at 10. The debug group (open, save, bit depth and source) is hidden, so
        /// 8-bit and DSPP stay the checked defaults unless it is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelFrameCapROIColorCurrent = new System.Windows.Forms.Panel();
            this.radioButtonFrameCap10bit = new System.Windows.Forms.RadioButton();
            this.radioButtonFrameCap8bit = new System.Windows.Forms.RadioButton();
            this.buttonFrameCapZoomFull = new System.Windows.Forms.Button();
            this.buttonFrameCapZoomFit = new System.Windows.Forms.Button();
            this.buttonFrameCapSaveRaw = new System.Windows.Forms.Button();
            this.buttonFrameCapSavePng = new System.Windows.Forms.Button();
            this.labelFrameCapDimensions = new System.Windows.Forms.Label();
            this.buttonFrameCapOpenFile = new System.Windows.Forms.Button();
            this.panelFrameCapROIColorOriginal = new System.Windows.Forms.Panel();
            this.labelFrameCapRoiSize = new System.Windows.Forms.Label();
            this.trackBarFrameCapRoiSize = new System.Windows.Forms.TrackBar();
            this.labelFrameCapOriginalInfo = new System.Windows.Forms.Label();
            this.panelForFrameCapPictureBox = new System.Windows.Forms.Panel();
            this.labelFrameCapStatus = new System.Windows.Forms.Label();
            this.pictureBoxFrameCapture = new System.Windows.Forms.PictureBox();
            this.buttonCapture = new System.Windows.Forms.Button();
            this.textBoxFrameCapCurrentInfoV = new System.Windows.Forms.TextBox();
            this.textBoxFrameCapCurrentInfoS = new System.Windows.Forms.TextBox();
            this.textBoxFrameCapCurrentInfoH = new System.Windows.Forms.TextBox();
            this.textBoxFrameCapCurrentInfoB = new System.Windows.Forms.TextBox();
            this.textBoxFrameCapCurrentInfoG = new System.Windows.Forms.TextBox();
            this.labelFrameCapCurrentInfo = new System.Windows.Forms.Label();
            this.textBoxFrameCapCurrentInfoR = new System.Windows.Forms.TextBox();
            this.labelFrameCapBrightness = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoV = new System.Windows.Forms.TextBox();
            this.labelFrameCapSaturation = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoS = new System.Windows.Forms.TextBox();
            this.labelFrameCapHue = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoH = new System.Windows.Forms.TextBox();
            this.labelFrameCapBlue = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoB = new System.Windows.Forms.TextBox();
            this.labelFrameCapGreen = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoG = new System.Windows.Forms.TextBox();
            this.labelFrameCapColorInfo = new System.Windows.Forms.Label();
            this.labelFrameCapRed = new System.Windows.Forms.Label();
            this.textBoxFrameCapOriginalInfoR = new System.Windows.Forms.TextBox();
            this.radioButtonFrameCapSourceLM = new System.Windows.Forms.RadioButton();
            this.radioButtonFrameCapSourceDSPP = new System.Windows.Forms.RadioButton();
            this.panelFrameCaptureSourceSelection = new System.Windows.Forms.Panel();
            this.tableLayoutPanelFrameCapture = new TableLayoutPanel();
            this.panelFrameCapture = new Panel();
            this.panelFrameCaptureControls = new Panel();
            this.buttonRefreshCurrent = new Button();
            this.groupBoxDebug = new GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrameCapRoiSize)).BeginInit();
            this.panelForFrameCapPictureBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrameCapture)).BeginInit();
            this.panelFrameCaptureSourceSelection.SuspendLayout();
            this.tableLayoutPanelFrameCapture.SuspendLayout();
            this.panelFrameCapture.SuspendLayout();
            this.panelFrameCaptureControls.SuspendLayout();
            this.groupBoxDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFrameCapROIColorCurrent
            // 
            this.panelFrameCapROIColorCurrent.Location = new System.Drawing.Point(109, 188);
            this.panelFrameCapROIColorCurrent.Name = "panelFrameCapROIColorCurrent";
            this.panelFrameCapROIColorCurrent.Size = new System.Drawing.Size(41, 20);
            this.panelFrameCapROIColorCurrent.TabIndex = 128;
            // 
            // radioButtonFrameCap10bit
            // 
            this.radioButtonFrameCap10bit.AutoSize = true;
            this.radioButtonFrameCap10bit.ForeColor = System.Drawing.Color.White;
            this.radioButtonFrameCap10bit.Location = new System.Drawing.Point(67, 61);
            this.radioButtonFrameCap10bit.Name = "radioButtonFrameCap10bit";
            this.radioButtonFrameCap10bit.Size = new System.Drawing.Size(51, 17);
            this.radioButtonFrameCap10bit.TabIndex = 127;
            this.radioButtonFrameCap10bit.Text = "10-bit";
            this.radioButtonFrameCap10bit.UseVisualStyleBackColor = true;
            this.radioButtonFrameCap10bit.Visible = false;
            this.radioButtonFrameCap10bit.CheckedChanged += new System.EventHandler(this.radioButtonFrameCapPixelFormat_CheckedChanged);
            // 
            // radioButtonFrameCap8bit
            // 
            this.radioButtonFrameCap8bit.AutoSize = true;
            this.radioButtonFrameCap8bit.Checked = true;
            this.radioButtonFrameCap8bit.ForeColor = System.Drawing.Color.White;
            this.radioButtonFrameCap8bit.Location = new System.Drawing.Point(19, 61);
            this.radioButtonFrameCap8bit.Name = "radioButtonFrameCap8bit";
            this.radioButtonFrameCap8bit.Size = new System.Drawing.Size(45, 17);
            this.radioButtonFrameCap8bit.TabIndex = 126;
            this.radioButtonFrameCap8bit.TabStop = true;
            this.radioButtonFrameCap8bit.Text = "8-bit";
            this.radioButtonFrameCap8bit.UseVisualStyleBackColor = true;
            this.radioButtonFrameCap8bit.Visible = false;
            this.radioButtonFrameCap8bit.CheckedChanged += new System.EventHandler(this.radioButtonFrameCapPixelFormat_CheckedChanged);
            // 
            // buttonFrameCapZoomFull
            // 
            this.buttonFrameCapZoomFull.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFrameCapZoomFull.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapZoomFull.ForeColor = System.Drawing.Color.Black;
            this.buttonFrameCapZoomFull.Location = new System.Drawing.Point(345, 605);
            this.buttonFrameCapZoomFull.Name = "buttonFrameCapZoomFull";
            this.buttonFrameCapZoomFull.Size = new System.Drawing.Size(34, 23);
            this.buttonFrameCapZoomFull.TabIndex = 125;
            this.buttonFrameCapZoomFull.Text = "Full";
            this.buttonFrameCapZoomFull.UseVisualStyleBackColor = true;
            this.buttonFrameCapZoomFull.Click += new System.EventHandler(this.buttonFrameCapZoomFull_Click);
            // 
            // buttonFrameCapZoomFit
            // 
            this.buttonFrameCapZoomFit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFrameCapZoomFit.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapZoomFit.ForeColor = System.Drawing.Color.Black;
            this.buttonFrameCapZoomFit.Location = new System.Drawing.Point(314, 605);
            this.buttonFrameCapZoomFit.Name = "buttonFrameCapZoomFit";
            this.buttonFrameCapZoomFit.Size = new System.Drawing.Size(30, 23);
            this.buttonFrameCapZoomFit.TabIndex = 124;
            this.buttonFrameCapZoomFit.Text = "Fit";
            this.buttonFrameCapZoomFit.UseVisualStyleBackColor = true;
            this.buttonFrameCapZoomFit.Click += new System.EventHandler(this.buttonFrameCapZoomFit_Click);
            // 
            // buttonFrameCapSaveRaw
            // 
            this.buttonFrameCapSaveRaw.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapSaveRaw.ForeColor = System.Drawing.Color.Black;
            this.buttonFrameCapSaveRaw.Location = new System.Drawing.Point(107, 28);
            this.buttonFrameCapSaveRaw.Name = "buttonFrameCapSaveRaw";
            this.buttonFrameCapSaveRaw.Size = new System.Drawing.Size(68, 23);
            this.buttonFrameCapSaveRaw.TabIndex = 123;
            this.buttonFrameCapSaveRaw.Text = "Save Raw";
            this.buttonFrameCapSaveRaw.UseVisualStyleBackColor = true;
            this.buttonFrameCapSaveRaw.Visible = false;
            this.buttonFrameCapSaveRaw.Click += new System.EventHandler(this.buttonFrameCapSaveRawFile_Click);
            // 
            // buttonFrameCapSavePng
            // 
            this.buttonFrameCapSavePng.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapSavePng.ForeColor = System.Drawing.Color.Black;
            this.buttonFrameCapSavePng.Location = new System.Drawing.Point(177, 28);
            this.buttonFrameCapSavePng.Name = "buttonFrameCapSavePng";
            this.buttonFrameCapSavePng.Size = new System.Drawing.Size(68, 23);
            this.buttonFrameCapSavePng.TabIndex = 122;
            this.buttonFrameCapSavePng.Text = "Save PNG";
            this.buttonFrameCapSavePng.UseVisualStyleBackColor = true;
            this.buttonFrameCapSavePng.Visible = false;
            this.buttonFrameCapSavePng.Click += new System.EventHandler(this.buttonFrameCapSavePngFile_Click);
            // 
            // labelFrameCapDimensions
            // 
            this.labelFrameCapDimensions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                                                                       | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFrameCapDimensions.AutoSize = true;
            this.labelFrameCapDimensions.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapDimensions.Location = new System.Drawing.Point(3, 610);
            this.labelFrameCapDimensions.Name = "labelFrameCapDimensions";
            this.labelFrameCapDimensions.Size = new System.Drawing.Size(106, 13);
            this.labelFrameCapDimensions.TabIndex = 121;
            this.labelFrameCapDimensions.Text = "Width x Height: 0 x 0";
            // 
            // buttonFrameCapOpenFile
            // 
            this.buttonFrameCapOpenFile.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFrameCapOpenFile.ForeColor = System.Drawing.Color.Black;
            this.buttonFrameCapOpenFile.Location = new System.Drawing.Point(19, 28);
            this.buttonFrameCapOpenFile.Name = "buttonFrameCapOpenFile";
            this.buttonFrameCapOpenFile.Size = new System.Drawing.Size(75, 23);
            this.buttonFrameCapOpenFile.TabIndex = 120;
            this.buttonFrameCapOpenFile.Text = "Open File";
            this.buttonFrameCapOpenFile.UseVisualStyleBackColor = true;
            this.buttonFrameCapOpenFile.Visible = false;
            this.buttonFrameCapOpenFile.Click += new System.EventHandler(this.buttonFrameCapOpenFile_Click);
            // 
            // panelFrameCapROIColorOriginal
            // 
            this.panelFrameCapROIColorOriginal.Location = new System.Drawing.Point(109, 165);
            this.panelFrameCapROIColorOriginal.Name = "panelFrameCapROIColorOriginal";
            this.panelFrameCapROIColorOriginal.Size = new System.Drawing.Size(41, 20);
            this.panelFrameCapROIColorOriginal.TabIndex = 119;
            // 
            // labelFrameCapRoiSize
            // 
            this.labelFrameCapRoiSize.AutoSize = true;
            this.labelFrameCapRoiSize.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapRoiSize.Location = new System.Drawing.Point(20, 63);
            this.labelFrameCapRoiSize.Name = "labelFrameCapRoiSize";
            this.labelFrameCapRoiSize.Size = new System.Drawing.Size(148, 13);
            this.labelFrameCapRoiSize.TabIndex = 118;
            this.labelFrameCapRoiSize.Text = "Region-Of-Interest Size 10x10";
            // 
            // trackBarFrameCapRoiSize
            // 
            this.trackBarFrameCapRoiSize.Location = new System.Drawing.Point(23, 83);
            this.trackBarFrameCapRoiSize.Maximum = 30;
            this.trackBarFrameCapRoiSize.Minimum = 1;
            this.trackBarFrameCapRoiSize.Name = "trackBarFrameCapRoiSize";
            this.trackBarFrameCapRoiSize.Size = new System.Drawing.Size(104, 45);
            this.trackBarFrameCapRoiSize.TabIndex = 117;
            this.trackBarFrameCapRoiSize.TickFrequency = 5;
            this.trackBarFrameCapRoiSize.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarFrameCapRoiSize.Value = 10;
            this.trackBarFrameCapRoiSize.ValueChanged += new System.EventHandler(this.trackBarFrameCapRoiSize_ValueChanged);
            // 
            // labelFrameCapOriginalInfo
            // 
            this.labelFrameCapOriginalInfo.AutoSize = true;
            this.labelFrameCapOriginalInfo.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapOriginalInfo.Location = new System.Drawing.Point(16, 168);
            this.labelFrameCapOriginalInfo.Name = "labelFrameCapOriginalInfo";
            this.labelFrameCapOriginalInfo.Size = new System.Drawing.Size(82, 13);
            this.labelFrameCapOriginalInfo.TabIndex = 116;
            this.labelFrameCapOriginalInfo.Text = "Original Capture";
            // 
            // panelForFrameCapPictureBox
            // 
            this.panelForFrameCapPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                                          | System.Windows.Forms.AnchorStyles.Left)
                                                                                         | System.Windows.Forms.AnchorStyles.Right)));
            this.panelForFrameCapPictureBox.AutoScroll = true;
            this.panelForFrameCapPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelForFrameCapPictureBox.Controls.Add(this.labelFrameCapStatus);
            this.panelForFrameCapPictureBox.Controls.Add(this.pictureBoxFrameCapture);
            this.panelForFrameCapPictureBox.Location = new System.Drawing.Point(6, 3);
            this.panelForFrameCapPictureBox.Name = "panelForFrameCapPictureBox";
            this.panelForFrameCapPictureBox.Size = new System.Drawing.Size(369, 596);
            this.panelForFrameCapPictureBox.TabIndex = 115;
            // 
            // labelFrameCapStatus
            // 
            this.labelFrameCapStatus.AutoSize = true;
            this.labelFrameCapStatus.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapStatus.Location = new System.Drawing.Point(13, 12);
            this.labelFrameCapStatus.Name = "labelFrameCapStatus";
            this.labelFrameCapStatus.Size = new System.Drawing.Size(107, 13);
            this.labelFrameCapStatus.TabIndex = 28;
            this.labelFrameCapStatus.Text = "labelFrameCapStatus";
            this.labelFrameCapStatus.Visible = false;
            // 
            // pictureBoxFrameCapture
            // 
            this.pictureBoxFrameCapture.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxFrameCapture.Name = "pictureBoxFrameCapture";
            this.pictureBoxFrameCapture.Size = new System.Drawing.Size(333, 333);
            this.pictureBoxFrameCapture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxFrameCapture.TabIndex = 27;
            this.pictureBoxFrameCapture.TabStop = false;
            this.pictureBoxFrameCapture.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxFrameCapture_OnPaint);
            this.pictureBoxFrameCapture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxFrameCapture_MouseClick);
            // 
            // buttonCapture
            // 
            this.buttonCapture.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCapture.ForeColor = System.Drawing.Color.Black;
            this.buttonCapture.Location = new System.Drawing.Point(20, 13);
            this.buttonCapture.Name = "buttonCapture";
            this.buttonCapture.Size = new System.Drawing.Size(75, 23);
            this.buttonCapture.TabIndex = 114;
            this.buttonCapture.Text = "Capture";
            this.buttonCapture.UseVisualStyleBackColor = true;
            this.buttonCapture.Click += new System.EventHandler(this.buttonCapture_Click);
            // 
            // textBoxFrameCapCurrentInfoV
            // 
            this.textBoxFrameCapCurrentInfoV.Location = new System.Drawing.Point(331, 188);
            this.textBoxFrameCapCurrentInfoV.Name = "textBoxFrameCapCurrentInfoV";
            this.textBoxFrameCapCurrentInfoV.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoV.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoV.TabIndex = 113;
            this.textBoxFrameCapCurrentInfoV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFrameCapCurrentInfoS
            // 
            this.textBoxFrameCapCurrentInfoS.Location = new System.Drawing.Point(296, 188);
            this.textBoxFrameCapCurrentInfoS.Name = "textBoxFrameCapCurrentInfoS";
            this.textBoxFrameCapCurrentInfoS.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoS.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoS.TabIndex = 112;
            this.textBoxFrameCapCurrentInfoS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFrameCapCurrentInfoH
            // 
            this.textBoxFrameCapCurrentInfoH.Location = new System.Drawing.Point(261, 188);
            this.textBoxFrameCapCurrentInfoH.Name = "textBoxFrameCapCurrentInfoH";
            this.textBoxFrameCapCurrentInfoH.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoH.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoH.TabIndex = 111;
            this.textBoxFrameCapCurrentInfoH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFrameCapCurrentInfoB
            // 
            this.textBoxFrameCapCurrentInfoB.Location = new System.Drawing.Point(226, 188);
            this.textBoxFrameCapCurrentInfoB.Name = "textBoxFrameCapCurrentInfoB";
            this.textBoxFrameCapCurrentInfoB.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoB.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoB.TabIndex = 110;
            this.textBoxFrameCapCurrentInfoB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxFrameCapCurrentInfoG
            // 
            this.textBoxFrameCapCurrentInfoG.Location = new System.Drawing.Point(191, 188);
            this.textBoxFrameCapCurrentInfoG.Name = "textBoxFrameCapCurrentInfoG";
            this.textBoxFrameCapCurrentInfoG.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoG.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoG.TabIndex = 109;
            this.textBoxFrameCapCurrentInfoG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapCurrentInfo
            // 
            this.labelFrameCapCurrentInfo.AutoSize = true;
            this.labelFrameCapCurrentInfo.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapCurrentInfo.Location = new System.Drawing.Point(16, 191);
            this.labelFrameCapCurrentInfo.Name = "labelFrameCapCurrentInfo";
            this.labelFrameCapCurrentInfo.Size = new System.Drawing.Size(41, 13);
            this.labelFrameCapCurrentInfo.TabIndex = 108;
            this.labelFrameCapCurrentInfo.Text = "Current";
            // 
            // textBoxFrameCapCurrentInfoR
            // 
            this.textBoxFrameCapCurrentInfoR.Location = new System.Drawing.Point(156, 188);
            this.textBoxFrameCapCurrentInfoR.Name = "textBoxFrameCapCurrentInfoR";
            this.textBoxFrameCapCurrentInfoR.ReadOnly = true;
            this.textBoxFrameCapCurrentInfoR.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapCurrentInfoR.TabIndex = 107;
            this.textBoxFrameCapCurrentInfoR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapBrightness
            // 
            this.labelFrameCapBrightness.AutoSize = true;
            this.labelFrameCapBrightness.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapBrightness.Location = new System.Drawing.Point(341, 148);
            this.labelFrameCapBrightness.Name = "labelFrameCapBrightness";
            this.labelFrameCapBrightness.Size = new System.Drawing.Size(14, 13);
            this.labelFrameCapBrightness.TabIndex = 106;
            this.labelFrameCapBrightness.Text = "V";
            // 
            // textBoxFrameCapOriginalInfoV
            // 
            this.textBoxFrameCapOriginalInfoV.Location = new System.Drawing.Point(331, 165);
            this.textBoxFrameCapOriginalInfoV.Name = "textBoxFrameCapOriginalInfoV";
            this.textBoxFrameCapOriginalInfoV.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoV.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoV.TabIndex = 105;
            this.textBoxFrameCapOriginalInfoV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapSaturation
            // 
            this.labelFrameCapSaturation.AutoSize = true;
            this.labelFrameCapSaturation.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapSaturation.Location = new System.Drawing.Point(306, 148);
            this.labelFrameCapSaturation.Name = "labelFrameCapSaturation";
            this.labelFrameCapSaturation.Size = new System.Drawing.Size(14, 13);
            this.labelFrameCapSaturation.TabIndex = 104;
            this.labelFrameCapSaturation.Text = "S";
            // 
            // textBoxFrameCapOriginalInfoS
            // 
            this.textBoxFrameCapOriginalInfoS.Location = new System.Drawing.Point(296, 165);
            this.textBoxFrameCapOriginalInfoS.Name = "textBoxFrameCapOriginalInfoS";
            this.textBoxFrameCapOriginalInfoS.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoS.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoS.TabIndex = 103;
            this.textBoxFrameCapOriginalInfoS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapHue
            // 
            this.labelFrameCapHue.AutoSize = true;
            this.labelFrameCapHue.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapHue.Location = new System.Drawing.Point(270, 148);
            this.labelFrameCapHue.Name = "labelFrameCapHue";
            this.labelFrameCapHue.Size = new System.Drawing.Size(15, 13);
            this.labelFrameCapHue.TabIndex = 102;
            this.labelFrameCapHue.Text = "H";
            // 
            // textBoxFrameCapOriginalInfoH
            // 
            this.textBoxFrameCapOriginalInfoH.Location = new System.Drawing.Point(261, 165);
            this.textBoxFrameCapOriginalInfoH.Name = "textBoxFrameCapOriginalInfoH";
            this.textBoxFrameCapOriginalInfoH.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoH.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoH.TabIndex = 101;
            this.textBoxFrameCapOriginalInfoH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapBlue
            // 
            this.labelFrameCapBlue.AutoSize = true;
            this.labelFrameCapBlue.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapBlue.Location = new System.Drawing.Point(236, 148);
            this.labelFrameCapBlue.Name = "labelFrameCapBlue";
            this.labelFrameCapBlue.Size = new System.Drawing.Size(14, 13);
            this.labelFrameCapBlue.TabIndex = 100;
            this.labelFrameCapBlue.Text = "B";
            // 
            // textBoxFrameCapOriginalInfoB
            // 
            this.textBoxFrameCapOriginalInfoB.Location = new System.Drawing.Point(226, 165);
            this.textBoxFrameCapOriginalInfoB.Name = "textBoxFrameCapOriginalInfoB";
            this.textBoxFrameCapOriginalInfoB.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoB.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoB.TabIndex = 99;
            this.textBoxFrameCapOriginalInfoB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapGreen
            // 
            this.labelFrameCapGreen.AutoSize = true;
            this.labelFrameCapGreen.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapGreen.Location = new System.Drawing.Point(201, 148);
            this.labelFrameCapGreen.Name = "labelFrameCapGreen";
            this.labelFrameCapGreen.Size = new System.Drawing.Size(15, 13);
            this.labelFrameCapGreen.TabIndex = 98;
            this.labelFrameCapGreen.Text = "G";
            // 
            // textBoxFrameCapOriginalInfoG
            // 
            this.textBoxFrameCapOriginalInfoG.Location = new System.Drawing.Point(191, 165);
            this.textBoxFrameCapOriginalInfoG.Name = "textBoxFrameCapOriginalInfoG";
            this.textBoxFrameCapOriginalInfoG.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoG.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoG.TabIndex = 97;
            this.textBoxFrameCapOriginalInfoG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelFrameCapColorInfo
            // 
            this.labelFrameCapColorInfo.AutoSize = true;
            this.labelFrameCapColorInfo.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapColorInfo.Location = new System.Drawing.Point(17, 131);
            this.labelFrameCapColorInfo.Name = "labelFrameCapColorInfo";
            this.labelFrameCapColorInfo.Size = new System.Drawing.Size(181, 13);
            this.labelFrameCapColorInfo.TabIndex = 96;
            this.labelFrameCapColorInfo.Text = "Color Info of Region-Of-Interest (ROI)";
            // 
            // labelFrameCapRed
            // 
            this.labelFrameCapRed.AutoSize = true;
            this.labelFrameCapRed.ForeColor = System.Drawing.Color.White;
            this.labelFrameCapRed.Location = new System.Drawing.Point(165, 148);
            this.labelFrameCapRed.Name = "labelFrameCapRed";
            this.labelFrameCapRed.Size = new System.Drawing.Size(15, 13);
            this.labelFrameCapRed.TabIndex = 95;
            this.labelFrameCapRed.Text = "R";
            // 
            // textBoxFrameCapOriginalInfoR
            // 
            this.textBoxFrameCapOriginalInfoR.Location = new System.Drawing.Point(156, 165);
            this.textBoxFrameCapOriginalInfoR.Name = "textBoxFrameCapOriginalInfoR";
            this.textBoxFrameCapOriginalInfoR.ReadOnly = true;
            this.textBoxFrameCapOriginalInfoR.Size = new System.Drawing.Size(33, 20);
            this.textBoxFrameCapOriginalInfoR.TabIndex = 94;
            this.textBoxFrameCapOriginalInfoR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioButtonFrameCapSourceLM
            // 
            this.radioButtonFrameCapSourceLM.AutoSize = true;
            this.radioButtonFrameCapSourceLM.ForeColor = System.Drawing.Color.White;
            this.radioButtonFrameCapSourceLM.Location = new System.Drawing.Point(67, 6);
            this.radioButtonFrameCapSourceLM.Name = "radioButtonFrameCapSourceLM";
            this.radioButtonFrameCapSourceLM.Size = new System.Drawing.Size(40, 17);
            this.radioButtonFrameCapSourceLM.TabIndex = 1;
            this.radioButtonFrameCapSourceLM.Text = "LM";
            this.radioButtonFrameCapSourceLM.UseVisualStyleBackColor = true;
            this.radioButtonFrameCapSourceLM.CheckedChanged += new System.EventHandler(this.radioButtonFrameCapSource_CheckedChanged);
            // 
            // radioButtonFrameCapSourceDSPP
            // 
            this.radioButtonFrameCapSourceDSPP.AutoSize = true;
            this.radioButtonFrameCapSourceDSPP.Checked = true;
            this.radioButtonFrameCapSourceDSPP.ForeColor = System.Drawing.Color.White;
            this.radioButtonFrameCapSourceDSPP.Location = new System.Drawing.Point(7, 6);
            this.radioButtonFrameCapSourceDSPP.Name = "radioButtonFrameCapSourceDSPP";
            this.radioButtonFrameCapSourceDSPP.Size = new System.Drawing.Size(54, 17);
            this.radioButtonFrameCapSourceDSPP.TabIndex = 0;
            this.radioButtonFrameCapSourceDSPP.TabStop = true;
            this.radioButtonFrameCapSourceDSPP.Text = "DSPP";
            this.radioButtonFrameCapSourceDSPP.UseVisualStyleBackColor = true;
            this.radioButtonFrameCapSourceDSPP.CheckedChanged += new System.EventHandler(this.radioButtonFrameCapSource_CheckedChanged);
            // 
            // panelFrameCaptureSourceSelection
            // 
            this.panelFrameCaptureSourceSelection.Controls.Add(this.radioButtonFrameCapSourceLM);
            this.panelFrameCaptureSourceSelection.Controls.Add(this.radioButtonFrameCapSourceDSPP);
            this.panelFrameCaptureSourceSelection.Location = new System.Drawing.Point(137, 57);
            this.panelFrameCaptureSourceSelection.Name = "panelFrameCaptureSourceSelection";
            this.panelFrameCaptureSourceSelection.Size = new System.Drawing.Size(113, 26);
            this.panelFrameCaptureSourceSelection.TabIndex = 131;
            this.panelFrameCaptureSourceSelection.Visible = false;
            // 
            // tableLayoutPanelFrameCapture
            // 
            this.tableLayoutPanelFrameCapture.ColumnCount = 2;
            this.tableLayoutPanelFrameCapture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFrameCapture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 380F));
            this.tableLayoutPanelFrameCapture.Controls.Add(this.panelFrameCapture, 0, 0);
            this.tableLayoutPanelFrameCapture.Controls.Add(this.panelFrameCaptureControls, 1, 0);
            this.tableLayoutPanelFrameCapture.Dock = DockStyle.Fill;
            this.tableLayoutPanelFrameCapture.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelFrameCapture.Name = "tableLayoutPanelFrameCapture";
            this.tableLayoutPanelFrameCapture.RowCount = 1;
            this.tableLayoutPanelFrameCapture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelFrameCapture.Size = new System.Drawing.Size(768, 640);
            this.tableLayoutPanelFrameCapture.TabIndex = 132;
            // 
            // panelFrameCapture
            // 
            this.panelFrameCapture.Controls.Add(this.panelForFrameCapPictureBox);
            this.panelFrameCapture.Controls.Add(this.labelFrameCapDimensions);
            this.panelFrameCapture.Controls.Add(this.buttonFrameCapZoomFull);
            this.panelFrameCapture.Controls.Add(this.buttonFrameCapZoomFit);
            this.panelFrameCapture.Dock = DockStyle.Fill;
            this.panelFrameCapture.Location = new System.Drawing.Point(3, 3);
            this.panelFrameCapture.Name = "panelFrameCapture";
            this.panelFrameCapture.Size = new System.Drawing.Size(382, 634);
            this.panelFrameCapture.TabIndex = 115;
            // 
            // panelFrameCaptureControls
            // 
            this.panelFrameCaptureControls.Controls.Add(this.buttonRefreshCurrent);
            this.panelFrameCaptureControls.Controls.Add(this.groupBoxDebug);
            this.panelFrameCaptureControls.Controls.Add(this.buttonCapture);
            this.panelFrameCaptureControls.Controls.Add(this.panelFrameCapROIColorCurrent);
            this.panelFrameCaptureControls.Controls.Add(this.panelFrameCapROIColorOriginal);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapOriginalInfo);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapRoiSize);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoV);
            this.panelFrameCaptureControls.Controls.Add(this.trackBarFrameCapRoiSize);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoS);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoH);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoB);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoG);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapCurrentInfo);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapColorInfo);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapCurrentInfoR);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoR);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapBrightness);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapRed);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoV);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoG);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapSaturation);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapGreen);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoS);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoB);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapHue);
            this.panelFrameCaptureControls.Controls.Add(this.labelFrameCapBlue);
            this.panelFrameCaptureControls.Controls.Add(this.textBoxFrameCapOriginalInfoH);
            this.panelFrameCaptureControls.Dock = DockStyle.Fill;
            this.panelFrameCaptureControls.Location = new System.Drawing.Point(391, 3);
            this.panelFrameCaptureControls.Name = "panelFrameCaptureControls";
            this.panelFrameCaptureControls.Size = new System.Drawing.Size(374, 634);
            this.panelFrameCaptureControls.TabIndex = 116;
            // 
            // buttonRefreshCurrent
            // 
            this.buttonRefreshCurrent.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRefreshCurrent.ForeColor = System.Drawing.Color.Black;
            this.buttonRefreshCurrent.Location = new System.Drawing.Point(275, 214);
            this.buttonRefreshCurrent.Name = "buttonRefreshCurrent";
            this.buttonRefreshCurrent.Size = new System.Drawing.Size(89, 23);
            this.buttonRefreshCurrent.TabIndex = 133;
            this.buttonRefreshCurrent.Text = "Refresh Current";
            this.buttonRefreshCurrent.UseVisualStyleBackColor = true;
            this.buttonRefreshCurrent.Click += new System.EventHandler(this.buttonRefreshCurrent_Click);
            // 
            // groupBoxDebug
            // 
            this.groupBoxDebug.Controls.Add(this.buttonFrameCapOpenFile);
            this.groupBoxDebug.Controls.Add(this.radioButtonFrameCap8bit);
            this.groupBoxDebug.Controls.Add(this.buttonFrameCapSaveRaw);
            this.groupBoxDebug.Controls.Add(this.panelFrameCaptureSourceSelection);
            this.groupBoxDebug.Controls.Add(this.radioButtonFrameCap10bit);
            this.groupBoxDebug.Controls.Add(this.buttonFrameCapSavePng);
            this.groupBoxDebug.ForeColor = System.Drawing.Color.White;
            this.groupBoxDebug.Location = new System.Drawing.Point(19, 250);
            this.groupBoxDebug.Name = "groupBoxDebug";
            this.groupBoxDebug.Size = new System.Drawing.Size(345, 100);
            this.groupBoxDebug.TabIndex = 132;
            this.groupBoxDebug.TabStop = false;
            this.groupBoxDebug.Text = "Debug/Internal Options";
            this.groupBoxDebug.Visible = false;
            // 
            // FrameCaptureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(64)))), ((int)(((byte)(65)))));
            this.Controls.Add(this.tableLayoutPanelFrameCapture);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FrameCaptureControl";
            this.Size = new System.Drawing.Size(768, 640);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrameCapRoiSize)).EndInit();
            this.panelForFrameCapPictureBox.ResumeLayout(false);
            this.panelForFrameCapPictureBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrameCapture)).EndInit();
            this.panelFrameCaptureSourceSelection.ResumeLayout(false);
            this.panelFrameCaptureSourceSelection.PerformLayout();
            this.tableLayoutPanelFrameCapture.ResumeLayout(false);
            this.panelFrameCapture.ResumeLayout(false);
            this.panelFrameCapture.PerformLayout();
            this.panelFrameCaptureControls.ResumeLayout(false);
            this.panelFrameCaptureControls.PerformLayout();
            this.groupBoxDebug.ResumeLayout(false);
            this.groupBoxDebug.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Not read by any of the methods shown.
        /// </summary>
        private bool __useFrameCapture;
        /// <summary>
        /// The full-resolution sanitized bitmap from the service. Zoomed copies for display are
        /// made from it, and Fit/Full do nothing while it is null.
        /// </summary>
        private Bitmap __frameCapCapturedBmpOriginalSanitizeForDisplay;
        /// <summary>
        /// Decides whether capture, ROI-colour and save intents use the 8-bit or the 10-bit action
        /// names.
        /// </summary>
        private PIXEL_FORMAT __frameCapUISelectedPixelFormat;
        /// <summary>
        /// Passed as "capture_source" with each capture and current-colour request.
        /// </summary>
        private FRAME_CAPTURE_SOURCE_MODE __frameCapUISelectedCaptureSource;
        /// <summary>
        /// A boxed Point in original-image pixels, or null when no point has been clicked. While it
        /// is null, RefreshFrameCaptureROI does nothing, so clearing it stops all ROI updates until
        /// the next click.
        /// </summary>
        private ValueType __frameCapClickedPointForROIUIScaledToOriginalSize;
        /// <summary>
        /// Set to a 10x10 rectangle at start-up; the drawn ROI rectangle is taken from the service
        /// instead.
        /// </summary>
        private Rectangle __frameCapSelectedRectUI;
        /// <summary>
        /// ROI edge length in screen pixels, taken from the track bar. The paint handler draws the
        /// rectangle at this size.
        /// </summary>
        private int __frameCapRoiSizeUI;
        /// <summary>
        /// ROI edge length in original-image pixels: the screen size divided by the zoom. For
        /// example, 10 at zoom 0.5 gives 20. It is recomputed after each zoom or size change and
        /// sent with the original-colour queries.
        /// </summary>
        private int __frameCapRoiSizeUIScaledToOriginal;
        /// <summary>
        /// Screen pixels per original pixel for the image shown. 1.0 means full size, and a fit
        /// below 1.0 shrinks the image.
        /// </summary>
        private float __frameCapScaleFactorUI;
        /// <summary>
        /// Starts true; it stays false for the life of the control once the user ticks "don't show
        /// again" in the achromatic warning.
        /// </summary>
        private bool __frameCapShowAchromaticWarning;
        /// <summary>
        /// The four availability flags are reset on each device connection and filled in by the two
        /// availability replies. EnableFrameCapControls(true) enables only the radio buttons whose
        /// flag is set.
        /// </summary>
        private bool __canGetRGB080808;
        private bool __canGetRGB101010;
        private bool __canCaptureFromDSPP;
        private bool __canCaptureFromLM;

        /// <summary>
        /// Asks the service to load a capture from a file. No status handler is attached;
        /// LoadCaptureImageFromFile requests the sanitized bitmap as soon as this returns.
        /// </summary>
        private void __LoadCaptureImageFromFile(string file)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_LOAD_FROM_FILE";
                intent.SetData("file", file);
                intent.Run();
            }
        }

        /// <summary>
        /// Starts an 8-bit capture from the given source. Completion is handled in
        /// HandleIntentStatusDone_LoadCaptureImageFromFrameCapture, which also serves the 10-bit
        /// request below; only the action name differs.
        /// </summary>
        private void __LoadCaptureImageFromFrameCapture8bit(FRAME_CAPTURE_SOURCE_MODE captureSource)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_8BIT";
                intent.SetData("capture_source", captureSource);
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_LoadCaptureImageFromFrameCapture;
                intent.Run();
            }
        }

        private void __LoadCaptureImageFromFrameCapture10bit(FRAME_CAPTURE_SOURCE_MODE captureSource)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT";
                intent.SetData("capture_source", captureSource);
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_LoadCaptureImageFromFrameCapture;
                intent.Run();
            }
        }

        /// <summary>
        /// Returns the "bitmap" data of the reply, or null (with a debug log) when the reply
        /// carries no Bitmap.
        /// </summary>
        private Bitmap __GetFrameCapBitmapObject()
        {
            Bitmap bitmap = default(Bitmap);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_BITMAP_OBJECT";
                intent.Run();

                bitmap = intent.GetData("bitmap") as Bitmap;
                if (null == bitmap) { LOG.Debug("Frame Capture", "FRAMECAPTURE_GET_BITMAP_OBJECT returned nullptr bitmap."); }
            }

            return bitmap;
        }

        /// <summary>
        /// Returns the sanitized bitmap that the view displays, or null with a debug log. Every
        /// caller checks for null before using it.
        /// </summary>
        private Bitmap __GetFrameCapSanitizedBitmapObject()
        {
            Bitmap bitmap = default(Bitmap);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_SANITIZED_BITMAP_OBJECT";
                intent.Run();

                bitmap = intent.GetData("bitmap") as Bitmap;
                if (null == bitmap) { LOG.Debug("Frame Capture", "FRAMECAPTURE_GET_SANITIZED_BITMAP_OBJECT returned nullptr bitmap."); }
            }

            return bitmap;
        }

        /// <summary>
        /// Reads the service's ROI-set flag, with false as the fallback value. The paint handler
        /// and the current-colour refresh both test it.
        /// </summary>
        private bool __IsFrameCapRoiSet()
        {
            bool isSet = default(bool);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET";
                intent.Run();

                isSet = intent.GetData<bool>("isFrameCapRoiSet", false);
            }

            return isSet;
        }

        /// <summary>
        /// The rectangle is in original-image pixels and is unboxed directly. The paint handler
        /// calls this only after __IsFrameCapRoiSet returns true.
        /// </summary>
        private Rectangle __GetFrameCapRoiRectangle()
        {
            Rectangle roiRectangle = default(Rectangle);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_FRAME_CAP_ROI_RECTANGLE";
                intent.Run();

                roiRectangle = (Rectangle)intent.GetData("roiRectangle");
            }

            return roiRectangle;
        }

        /// <summary>
        /// Averages or samples are computed by the service. This side sends the clicked point and
        /// the ROI size, both in original pixels, and reads back one Color.
        /// </summary>
        private Color __GetOriginalFrameCapture8bitRoiColor(ValueType p, int roiSize)
        {
            Color color = default(Color);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_ORIGINAL_8BIT_ROI_COLOR";
                intent.SetData("point", p);
                intent.SetData("roiSize", roiSize);
                intent.Run();

                color = (Color)intent.GetData("color");
            }

            return color;
        }

        /// <summary>
        /// Asynchronous request; the Color reply is turned into a three-element array in
        /// HandleIntentStatusDone_RefreshFrameCaptureROICurrentColorInfo.
        /// </summary>
        private void __GetCurrentFrameCapture8bitRoiColor(FRAME_CAPTURE_SOURCE_MODE captureSource)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR";
                intent.SetData("capture_source", captureSource);
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_RefreshFrameCaptureROICurrentColorInfo;
                intent.Run();
            }
        }

        /// <summary>
        /// Returns the three 10-bit components as R, G and B, each 0 to 1023, or null with a debug
        /// log.
        /// </summary>
        private ushort[] __GetOriginalFrameCapture10bitRoiColor(ValueType p, int roiSize)
        {
            ushort[] color = default(ushort[]);
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_ORIGINAL_10BIT_ROI_COLOR";
                intent.SetData("point", p);
                intent.SetData("roiSize", roiSize);
                intent.Run();

                color = (ushort[])intent.GetData("color");
                if (null == color) { LOG.Debug("Frame Capture", "FRAMECAPTURE_GET_ORIGINAL_10BIT_ROI_COLOR returned nullptr array."); }
            }

            return color;
        }

        /// <summary>
        /// Same flow as the 8-bit request, but the reply's "color" data is already a ushort array.
        /// </summary>
        private void __GetCurrentFrameCapture10bitRoiColor(FRAME_CAPTURE_SOURCE_MODE captureSource)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR";
                intent.SetData("capture_source", captureSource);
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_RefreshFrameCaptureROICurrentColorInfo;
                intent.Run();
            }
        }

        /// <summary>
        /// Each of the four save helpers runs its action, then reads the boolean "success" reply.
        /// On false it shows a modal error box owned by this control and logs the same text.
        /// </summary>
        private void __SaveOriginalFrameCap8bitToPngFile(string file)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_PNG_FILE";
                intent.SetData("file", file);
                intent.Run();

                bool success = (bool)intent.GetData("success");
                if (!success)
                {
                    MessageBox.Show(this,
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.",
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    LOG.Error("Frame Capture",
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.");
                }
            }
        }

        private void __SaveOriginalFrameCap10bitToPngFile(string file)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_PNG_FILE";
                intent.SetData("file", file);
                intent.Run();

                bool success = (bool)intent.GetData("success");
                if (!success)
                {
                    MessageBox.Show(this,
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.",
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    LOG.Error("Frame Capture",
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.");
                }
            }
        }

        private void __SaveOriginalFrameCap8bitToRawBinaryFile(string file)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_RAW_BINARY_FILE";
                intent.SetData("file", file);
                intent.Run();

                bool success = (bool)intent.GetData("success");
                if (!success)
                {
                    MessageBox.Show(this,
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.",
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    LOG.Error("Frame Capture",
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.");
                }
            }
        }

        private void __SaveOriginalFrameCap10bitToRawBinaryFile(string file)
        {
            Intent intent = new Intent();
            {
                intent.Action = "FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_RAW_BINARY_FILE";
                intent.SetData("file", file);
                intent.Run();

                bool success = (bool)intent.GetData("success");
                if (!success)
                {
                    MessageBox.Show(this,
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.",
                                    Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    LOG.Error("Frame Capture",
                                    "Failed to save frame capture to file. Please check your folder or filename and try again.");
                }
            }
        }

        /// <summary>
        /// Asks which pixel formats the device supports; the reply arrives in the handler below.
        /// </summary>
        private void Initiate_GetFrameCapturePixelFormatAvailability()
        {
            Intent intent = new Intent();
            {
                intent.Action = "GET_FRAME_PIXELS_FORMAT_AVAILABILITY";
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_GetFrameCapturePixelFormatAvailability;
                intent.Run();
            }
        }

        /// <summary>
        /// Only a Done status is acted on; other statuses leave the controls as they were.
        /// </summary>
        private void HandleIntentStatusDone_GetFrameCapturePixelFormatAvailability(object sender, EventArgs e)
        {
            Intent intent = (Intent)sender;
            {
                if (intent.Status == IntentStatus.Done)
                {
                    this.__canGetRGB080808 = (bool)intent.GetData("can_get_rgb080808");
                    this.__canGetRGB101010 = (bool)intent.GetData("can_get_rgb101010");

                    this.radioButtonFrameCap8bit.Enabled = this.__canGetRGB080808;
                    this.radioButtonFrameCap10bit.Enabled = this.__canGetRGB101010;
                    // The 8-bit flag alone decides whether capture is possible, so a device with
                    // only 10-bit support ends up in the unavailable state below. This assigns the
                    // button outright, while the source-mode reply only ANDs into whatever state
                    // the button currently has.
                    this.buttonCapture.Enabled = this.__canGetRGB080808;
                    if (!this.buttonCapture.Enabled)
                    {
                        // display nothing.
                        this.ClearFrameCapDisplay();
                        this.labelFrameCapStatus.Text = "Frame Capture is unavailable on the current device.";
                        this.labelFrameCapStatus.Visible = true;

                        LANROREX.DBG.Log(SystemLogLevel.Error,
                                     "Frame Capture",
                                     "Frame Capture is unavailable on the current device. No Pixel Formats present.");
                        // Disables everything, including the radio buttons, so the user cannot
                        // pick a format on a device that cannot capture.
                        this.EnableFrameCapControls(false);
                    }
                }
            }
        }

        /// <summary>
        /// Asks which capture sources (DSPP, LM) the device offers; the reply arrives in the
        /// handler below.
        /// </summary>
        private void Initiate_GetFrameCaptureSourceModeAvailability()
        {
            Intent intent = new Intent();
            {
                intent.Action = "GET_FRAME_SOURCE_MODE_AVAILABILITY";
                intent.Sender = this;
                intent.StatusChanged += this.HandleIntentStatusDone_GetFrameCaptureSourceModeAvailability;
                intent.Run();
            }
        }

        private void HandleIntentStatusDone_GetFrameCaptureSourceModeAvailability(object sender, EventArgs e)
        {
            Intent intent = (Intent)sender;
            {
                if (intent.Status == IntentStatus.Done)
                {
                    this.__canCaptureFromDSPP = (bool)intent.GetData("can_capture_dspp");
                    this.__canCaptureFromLM = (bool)intent.GetData("can_capture_lm");

                    this.radioButtonFrameCapSourceDSPP.Enabled = this.__canCaptureFromDSPP;
                    this.radioButtonFrameCapSourceLM.Enabled = this.__canCaptureFromLM;

                    // Capture stays enabled only if it already was and DSPP is available. LM
                    // availability alone never enables it.
                    this.buttonCapture.Enabled = this.buttonCapture.Enabled && this.__canCaptureFromDSPP;
                    if (!this.buttonCapture.Enabled)
                    {
                        // display nothing.
                        this.ClearFrameCapDisplay();
                        this.labelFrameCapStatus.Text = "Frame Capture is unavailable on the current device.";
                        this.labelFrameCapStatus.Visible = true;

                        LANROREX.DBG.Log(SystemLogLevel.Error,
                                     "Frame Capture",
                                     "Frame Capture is unavailable on the current device. No capture mode (LM/DSPP) present.");
                        this.EnableFrameCapControls(false);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the start-up state: zoom 1.0, no clicked point, ROI 10x10 (matching the track bar's
        /// designer value), 8-bit from DSPP, and all availability flags false. The controls stay
        /// disabled until a DEVICE_CONNECTED notification arrives.
        /// </summary>
        private void InitializeFrameCaptureUI()
        {
            this.__frameCapScaleFactorUI = 1.0f;
            this.__frameCapClickedPointForROIUIScaledToOriginalSize = null;
            this.__frameCapRoiSizeUI = 10;
            this.__frameCapRoiSizeUIScaledToOriginal = 10;
            Rectangle rectTmp = new Rectangle(0, 0, 10, 10);
            this.__frameCapSelectedRectUI = rectTmp;
            this.__frameCapUISelectedPixelFormat = PIXEL_FORMAT.PIXEL_FORMAT_RGB080808; // 8bit is the default.
            this.__frameCapUISelectedCaptureSource = FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP;

            this.__frameCapShowAchromaticWarning = true;
            this.__canGetRGB080808 = false;
            this.__canGetRGB101010 = false;
            this.__canCaptureFromDSPP = false;
            this.__canCaptureFromLM = false;

            this.labelFrameCapStatus.Visible = false;
            this.EnableFrameCapControls(false);
            this.ClearFrameCapRGBHSVcolorInfoControls();
        }

        /// <summary>
        /// Starts an asynchronous capture with the currently selected format and source.
        /// </summary>
        private void buttonCapture_Click(object sender, EventArgs e)
        {
            this.Initiate_LoadCaptureImageFromFrameCapture();
        }

        /// <summary>
        /// Re-reads the current ROI colour from the device. This does nothing unless an ROI is set
        /// and an image is shown.
        /// </summary>
        private void buttonRefreshCurrent_Click(object sender, EventArgs e)
        {
            this.Initiate_RefreshFrameCaptureROICurrentColorInfo();
        }

        private void buttonFrameCapOpenFile_Click(object sender, EventArgs e)
        {
            this.LoadCaptureImageFromFile();
        }

        private void buttonFrameCapSavePngFile_Click(object sender, EventArgs e)
        {
            this.SaveOriginalFrameCapToPngFile();
        }

        private void buttonFrameCapSaveRawFile_Click(object sender, EventArgs e)
        {
            this.SaveOriginalFrameCapToRawBinaryFile();
        }

        /// <summary>
        /// Fits the full-resolution bitmap into the panel, minus one pixel of border on each side.
        /// It then rescales the ROI to original pixels at the new zoom and refreshes the ROI
        /// colours for the same clicked point.
        /// </summary>
        private void buttonFrameCapZoomFit_Click(object sender, EventArgs e)
        {
            Bitmap bmp = this.__frameCapCapturedBmpOriginalSanitizeForDisplay;
            if (bmp != null)
            {
                float scaleFactor = this.FrameCapGetScaleFactorForFit(bmp.Width,
                                                                      bmp.Height,
                                                                      (panelForFrameCapPictureBox.Width - 2),
                                                                      (panelForFrameCapPictureBox.Height - 2));

                this.__frameCapScaleFactorUI = scaleFactor;
                pictureBoxFrameCapture.Image = (Bitmap)this.FrameCapZoomBitmap(bmp, scaleFactor);
                // For example, a 10-pixel screen ROI at zoom 0.25 covers 40 original pixels.
                this.__frameCapRoiSizeUIScaledToOriginal = ((int)((float)this.__frameCapRoiSizeUI / this.__frameCapScaleFactorUI));
                this.RefreshFrameCaptureROI();
            }
        }

        /// <summary>
        /// Shows the stored bitmap itself at 1:1 rather than a copy, so the ROI size in original
        /// pixels equals its screen size.
        /// </summary>
        private void buttonFrameCapZoomFull_Click(object sender, EventArgs e)
        {
            Bitmap bmp = this.__frameCapCapturedBmpOriginalSanitizeForDisplay;
            if (bmp != null)
            {
                this.__frameCapScaleFactorUI = 1.0f;
                pictureBoxFrameCapture.Image = bmp;
                this.__frameCapRoiSizeUIScaledToOriginal = ((int)((float)this.__frameCapRoiSizeUI / this.__frameCapScaleFactorUI));
                this.RefreshFrameCaptureROI();
            }
        }

        /// <summary>
        /// Cancelling the dialog changes nothing. After a load, the sanitized bitmap is requested
        /// and, when present, shown fitted with the dimension label updated. A null result still
        /// replaces the stored bitmap, so Fit/Full do nothing until a later load.
        /// </summary>
        private void LoadCaptureImageFromFile()
        {
            Bitmap bmp;
            OpenFileDialog ofdlg = new OpenFileDialog();
            {
                ofdlg.Title = "Choose the file to import from...";
                if (ofdlg.ShowDialog() == DialogResult.OK)
                {
                    string filename = ofdlg.FileName;
                    this.__LoadCaptureImageFromFile(filename);
                    bmp = this.__GetFrameCapSanitizedBitmapObject();
                    this.__frameCapCapturedBmpOriginalSanitizeForDisplay = bmp;
                    if (null != bmp)
                    {
                        float scaleFactor = this.FrameCapGetScaleFactorForFit(bmp.Width,
                                                                              bmp.Height,
                                                                              (panelForFrameCapPictureBox.Width - 2),
                                                                              (panelForFrameCapPictureBox.Height - 2));
                        this.__frameCapScaleFactorUI = scaleFactor;
                        pictureBoxFrameCapture.Image = (Bitmap)this.FrameCapZoomBitmap(bmp, scaleFactor);
                        this.SetFrameCapDimensionLabel(bmp.Width, bmp.Height);
                    }
                }
            }
        }

        /// <summary>
        /// The buttons follow enable directly. The radio buttons are additionally gated by the
        /// availability flags, so enabling never exposes a format or source the device did not
        /// report.
        /// </summary>
        private void EnableFrameCapControls(bool enable)
        {
            pictureBoxFrameCapture.Enabled = enable;
            this.buttonCapture.Enabled = enable;
            this.buttonRefreshCurrent.Enabled = enable;
            this.buttonFrameCapOpenFile.Enabled = enable;
            this.buttonFrameCapSavePng.Enabled = enable;
            this.buttonFrameCapSaveRaw.Enabled = enable;
            this.radioButtonFrameCap8bit.Enabled = (enable ? this.__canGetRGB080808 : false);
            this.radioButtonFrameCap10bit.Enabled = (enable ? this.__canGetRGB101010 : false);
            this.radioButtonFrameCapSourceDSPP.Enabled = (enable ? this.__canCaptureFromDSPP : false);
            this.radioButtonFrameCapSourceLM.Enabled = (enable ? this.__canCaptureFromLM : false);
            this.buttonFrameCapZoomFit.Enabled = (enable);
            this.buttonFrameCapZoomFull.Enabled = (enable);
        }

        /// <summary>
        /// Drops the stored bitmap, the displayed image and the clicked point. The colour text
        /// boxes are left as they are; callers clear them separately when needed.
        /// </summary>
        private void ClearFrameCapDisplay()
        {
            this.__frameCapCapturedBmpOriginalSanitizeForDisplay = null;
            pictureBoxFrameCapture.Image = null;
            pictureBoxFrameCapture.Invalidate();

            this.__frameCapClickedPointForROIUIScaledToOriginalSize = null;
        }

        private void Initiate_LoadCaptureImageFromFrameCapture()
        {
            // The old image and clicked point are dropped, and every control is disabled, until
            // the asynchronous capture reports Done in Finish_LoadCaptureImageFromFrameCapture,
            // or reports Error.
            this.ClearFrameCapDisplay();
            this.EnableFrameCapControls(false);

            // The format is read at request time, so changing the radio button later does not
            // affect a capture already running.
            if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
            {
                this.__LoadCaptureImageFromFrameCapture8bit(this.__frameCapUISelectedCaptureSource);
            }
            else
            {
                this.__LoadCaptureImageFromFrameCapture10bit(this.__frameCapUISelectedCaptureSource);
            }

            // The status label stays up until the Done or Error status handler hides it.
            labelFrameCapStatus.Text = "Capturing and Loading... Please wait, it may take some time.";
            labelFrameCapStatus.Visible = true;
        }

        /// <summary>
        /// Runs when the capture reports Done. It shows the new sanitized bitmap fitted to the
        /// panel, recomputes the ROI size in original pixels, and clears the old colour readings.
        /// The clicked point was cleared when the capture started, so no ROI query runs here. The
        /// controls are re-enabled even when no bitmap came back.
        /// </summary>
        private void Finish_LoadCaptureImageFromFrameCapture()
        {
            this.labelFrameCapStatus.Visible = false;

            Bitmap bmp = this.__GetFrameCapSanitizedBitmapObject();
            this.__frameCapCapturedBmpOriginalSanitizeForDisplay = bmp;
            if (null != bmp)
            {
                float scaleFactor = this.FrameCapGetScaleFactorForFit(bmp.Width,
                                                                      bmp.Height,
                                                                      (this.panelForFrameCapPictureBox.Width - 2),
                                                                      (this.panelForFrameCapPictureBox.Height - 2));
                this.__frameCapScaleFactorUI = scaleFactor;
                pictureBoxFrameCapture.Image = (Bitmap)this.FrameCapZoomBitmap(bmp, scaleFactor);
                this.__frameCapRoiSizeUIScaledToOriginal = ((int)((float)this.__frameCapRoiSizeUI / this.__frameCapScaleFactorUI));
                this.SetFrameCapDimensionLabel(bmp.Width, bmp.Height);
                this.ClearFrameCapRGBHSVcolorInfoControls();
            }

            this.EnableFrameCapControls(true);
        }

        /// <summary>
        /// Done finishes the load. Error only hides the status label and re-enables the controls,
        /// leaving the view empty. Other statuses keep the controls disabled while the capture is
        /// still running.
        /// </summary>
        private void HandleIntentStatusDone_LoadCaptureImageFromFrameCapture(object sender, EventArgs e)
        {
            Intent intent = (Intent)sender;
            {
                if (intent.Status == IntentStatus.Done)
                {
                    this.Finish_LoadCaptureImageFromFrameCapture();
                }
                else if (intent.Status == IntentStatus.Error)
                {
                    this.labelFrameCapStatus.Visible = false;
                    this.EnableFrameCapControls(true);
                }
            }
        }

        /// <summary>
        /// Draws the service's ROI in screen coordinates. The origin is scaled by the zoom, for
        /// example X 200 at 0.25 becomes 50. The size uses the screen ROI size directly, because
        /// that value is already in screen pixels.
        /// </summary>
        private void pictureBoxFrameCapture_OnPaint(object sender, PaintEventArgs pe)
        {
            // The ROI-set intent runs on every repaint of the picture box.
            if (this.__IsFrameCapRoiSet() && (pictureBoxFrameCapture.Image != null))
            {
                Graphics gfx = pe.Graphics;

                Color penColor = Color.White;
                Pen pen = new Pen(penColor);

                Rectangle selRect = this.__GetFrameCapRoiRectangle();
                int x1 = (int)(this.__frameCapScaleFactorUI * (float)selRect.X);
                int y1 = (int)(this.__frameCapScaleFactorUI * (float)selRect.Y);
                int roiSize = this.__frameCapRoiSizeUI;
                Rectangle uiFrameCapRectSelection = new Rectangle(x1, y1, roiSize, roiSize);

                selRect = uiFrameCapRectSelection;
                gfx.DrawRectangle(pen, uiFrameCapRectSelection);
            }
        }

        /// <summary>
        /// The track bar value (1 to 30) is the edge length in screen pixels. For example, 20 at
        /// zoom 0.5 becomes 40 original pixels, and the original colour is re-queried if a point
        /// has been clicked.
        /// </summary>
        private void trackBarFrameCapRoiSize_ValueChanged(object sender, EventArgs e)
        {
            int size = trackBarFrameCapRoiSize.Value;
            this.__frameCapRoiSizeUI = size;
            labelFrameCapRoiSize.Text = string.Format("Region-Of-Interest Size {0}x{0}", size);
            this.__frameCapRoiSizeUIScaledToOriginal = ((int)((float)this.__frameCapRoiSizeUI / this.__frameCapScaleFactorUI));
            this.RefreshFrameCaptureROI();
        }

        /// <summary>
        /// Does nothing until a point is clicked. Otherwise it repaints the rectangle, fetches the
        /// original ROI colour at the stored point and size, fills the Original row, and broadcasts
        /// the values. It then requests the current colour and may show the achromatic warning.
        /// </summary>
        private void RefreshFrameCaptureROI()
        {
            if (this.__frameCapClickedPointForROIUIScaledToOriginalSize != null)
            {
                pictureBoxFrameCapture.Invalidate();

                Color original = default(Color);
                ushort originalR = default(ushort),
                        originalG = default(ushort),
                        originalB = default(ushort);

                // The original and current branches must use the same format as the capture;
                // switching format clears the image for that reason.
                if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
                {
                    // Retrieve original color for Region-Of-Interest from 8bit Capture.
                    original = this.__GetOriginalFrameCapture8bitRoiColor(this.__frameCapClickedPointForROIUIScaledToOriginalSize,
                                                                          this.__frameCapRoiSizeUIScaledToOriginal);

                    originalR = original.R;
                    originalG = original.G;
                    originalB = original.B;
                }
                else
                {
                    // Retrieve original color for Region-Of-Interest from 10bit Capture.
                    ushort[] rgbData = this.__GetOriginalFrameCapture10bitRoiColor(this.__frameCapClickedPointForROIUIScaledToOriginalSize,
                                                                                   this.__frameCapRoiSizeUIScaledToOriginal);
                    // Each 10-bit component becomes 8 bits for the swatch and the HSV conversion
                    // by dropping its two low bits. For example, 1023 becomes 255 and 512 becomes
                    // 128.
                    original = Color.FromArgb((byte)(rgbData[0] >> 2),
                                              (byte)(rgbData[1] >> 2),
                                              (byte)(rgbData[2] >> 2));

                    // Set rgbData BEFORE shifting!!!
                    originalR = rgbData[0];
                    // The text boxes and the notification carry the full 10-bit values. Only the
                    // swatch and the HSV values use the reduced 8-bit colour.
                    originalG = rgbData[1];
                    originalB = rgbData[2];
                }

                panelFrameCapROIColorOriginal.BackColor = original;

                int h = 0, s = 0, v = 0;
                // HSV is always computed from the 8-bit components, so it has the same scale for
                // either pixel format.
                Converter.Get().sRGB2HSV(original.R, original.G, original.B, ref h, ref s, ref v);

                textBoxFrameCapOriginalInfoR.Text = originalR.ToString();
                textBoxFrameCapOriginalInfoG.Text = originalG.ToString();
                textBoxFrameCapOriginalInfoB.Text = originalB.ToString();
                textBoxFrameCapOriginalInfoH.Text = h.ToString();
                textBoxFrameCapOriginalInfoS.Text = s.ToString();
                textBoxFrameCapOriginalInfoV.Text = v.ToString();

                // Notify QDCMViews to use the current roi on the captured image.
                Notification note = new Notification("FRAMECAPTURE_TOOL_NEW_ROI_SELECTED");
                {
                    // Other views receive R, G and B in the capture's own range (0 to 255, or 0 to
                    // 1023) together with H, S and V from the 8-bit colour.
                    note.SetData("original_r", originalR);
                    note.SetData("original_g", originalG);
                    note.SetData("original_b", originalB);
                    note.SetData("original_h", h);
                    note.SetData("original_s", s);
                    note.SetData("original_v", v);

                    note.Send();
                }

                // Refresh current after the first click!!!
                this.Initiate_RefreshFrameCaptureROICurrentColorInfo();

                // Rudimentary, Whatever, and Best Effort warning.
                if (this.__frameCapShowAchromaticWarning)
                {
                    // The warning fires when all three components are equal, for example (120,
                    // 120, 120), or when saturation is below 10. The dialog is modal, and ticking
                    // its checkbox turns the warning off for the life of the control.
                    if (((originalR == originalG) && (originalG == originalB)) || (s < 10))
                    {
                        AchromaticWarningDialogForm infoForm = new AchromaticWarningDialogForm();
                        infoForm.ShowDialog();
                        this.__frameCapShowAchromaticWarning = !infoForm.GetDontShowAgainChecked();
                    }
                }
            }
        }

        /// <summary>
        /// Disables the controls and sends the current-colour request for the selected format and
        /// source. The controls come back on in Finish_RefreshFrameCaptureROICurrentColorInfo once
        /// an array arrives.
        /// </summary>
        private void Initiate_RefreshFrameCaptureROICurrentColorInfo()
        {
            if ((__IsFrameCapRoiSet() && (null != pictureBoxFrameCapture.Image)))
            {
                this.EnableFrameCapControls(false);

                if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
                {
                    this.__GetCurrentFrameCapture8bitRoiColor(this.__frameCapUISelectedCaptureSource);
                }
                else
                {
                    this.__GetCurrentFrameCapture10bitRoiColor(this.__frameCapUISelectedCaptureSource);
                }
            }
        }

        /// <summary>
        /// Receives three components in the capture's range and fills the Current row the same way
        /// the Original row is filled: the swatch and HSV use 8-bit values, and the text boxes use
        /// the raw values.
        /// </summary>
        private void Finish_RefreshFrameCaptureROICurrentColorInfo(ushort[] rgb)
        {
            if (null == rgb)
            {
                LOG.Debug("Frame Capture", "FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR returned nullptr array.");
            }
            else
            {
                Color current = default(Color);
                ushort currentR = default(ushort),
                        currentG = default(ushort),
                        currentB = default(ushort);

                if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
                {
                    // In the 8-bit branch each element is 0 to 255, so building a Color keeps the
                    // values unchanged.
                    current = Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]);

                    currentR = current.R;
                    currentG = current.G;
                    currentB = current.B;
                }
                else
                {
                    // A shift right by two gives 8 bits, for example 800 becomes 200.
                    current = Color.FromArgb((byte)(rgb[0] >> 2),
                                             (byte)(rgb[1] >> 2),
                                             (byte)(rgb[2] >> 2));

                    // Set rgbData BEFORE shifting!!!
                    currentR = rgb[0];
                    currentG = rgb[1];
                    currentB = rgb[2];
                }

                panelFrameCapROIColorCurrent.BackColor = current;

                int h = 0, s = 0, v = 0;
                Converter.Get().sRGB2HSV(current.R, current.G, current.B, ref h, ref s, ref v);

                textBoxFrameCapCurrentInfoR.Text = currentR.ToString();
                textBoxFrameCapCurrentInfoG.Text = currentG.ToString();
                textBoxFrameCapCurrentInfoB.Text = currentB.ToString();
                textBoxFrameCapCurrentInfoH.Text = h.ToString();
                textBoxFrameCapCurrentInfoS.Text = s.ToString();
                textBoxFrameCapCurrentInfoV.Text = v.ToString();

                // For GUI bug...
                this.panelFrameCapROIColorCurrent.Refresh();
                this.textBoxFrameCapCurrentInfoR.Refresh();
                this.textBoxFrameCapCurrentInfoG.Refresh();
                this.textBoxFrameCapCurrentInfoB.Refresh();
                this.textBoxFrameCapCurrentInfoH.Refresh();
                this.textBoxFrameCapCurrentInfoS.Refresh();
                this.textBoxFrameCapCurrentInfoV.Refresh();

                // Re-enabling here ends the disabled period started in
                // Initiate_RefreshFrameCaptureROICurrentColorInfo.
                this.EnableFrameCapControls(true);
            }
        }

        /// <summary>
        /// Both current-colour requests share this handler and are told apart by their action name,
        /// compared without regard to case. The 8-bit Color reply is turned into a three-element
        /// array, so Finish receives one shape for both formats.
        /// </summary>
        private void HandleIntentStatusDone_RefreshFrameCaptureROICurrentColorInfo(object sender, EventArgs e)
        {
            Intent intent = (Intent)sender;
            {
                if (intent.Status == IntentStatus.Done)
                {
                    ushort[] rgb;

                    String taskName = intent.Action;
                    if (taskName.Equals("FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase))
                    {
                        Color c = (Color)intent.GetData("color");
                        {
                            rgb = new ushort[3];
                            rgb[0] = c.R;
                            rgb[1] = c.G;
                            rgb[2] = c.B;

                            this.Finish_RefreshFrameCaptureROICurrentColorInfo(rgb);
                        }
                    }
                    else
                    {
                        if (taskName.Equals("FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase))
                        {
                            rgb = (ushort[])intent.GetData("color");
                            this.Finish_RefreshFrameCaptureROICurrentColorInfo(rgb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The next capture uses the checked format. The image shown was captured in the other
        /// format, so it is cleared and a new capture is needed before picking a ROI.
        /// </summary>
        private void radioButtonFrameCapPixelFormat_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button losing its check and the one gaining it;
            // acting only for the checked sender runs the update once per switch.
            if (((RadioButton)sender).Checked)
            {
                this.__frameCapUISelectedPixelFormat = (this.radioButtonFrameCap8bit.Checked ? PIXEL_FORMAT.PIXEL_FORMAT_RGB080808
                                                                                              : PIXEL_FORMAT.PIXEL_FORMAT_RGB101010);
                this.ClearFrameCapDisplay();
                this.ClearFrameCapRGBHSVcolorInfoControls();
            }
        }

        /// <summary>
        /// The next capture and the current-colour queries use the checked source.
        /// </summary>
        private void radioButtonFrameCapSource_CheckedChanged(object sender, EventArgs e)
        {
            // Only the stored source changes; the image on screen is kept.
            if (((RadioButton)sender).Checked)
            {
                this.__frameCapUISelectedCaptureSource = (this.radioButtonFrameCapSourceDSPP.Checked ? FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP
                                                                                                     : FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_LM);
            }
        }

        /// <summary>
        /// The clicked point is divided by the zoom to give the ROI origin in original-image
        /// pixels, e.g. (50, 20) at 0.25 gives (200, 80).
        /// </summary>
        private void pictureBoxFrameCapture_MouseClick(object sender, MouseEventArgs e)
        {
            if (null != pictureBoxFrameCapture.Image)
            {
                // The point is boxed into the ValueType field. A non-null value is what later
                // allows RefreshFrameCaptureROI to run.
                this.__frameCapClickedPointForROIUIScaledToOriginalSize = new Point((int)((float)e.X / this.__frameCapScaleFactorUI),
                                                                                    (int)((float)e.Y / this.__frameCapScaleFactorUI));
                this.RefreshFrameCaptureROI();
            }
        }

        /// <summary>
        /// A copy of bmp scaled by scaleFactor in both directions (at least 1x1).
        /// </summary>
        private Image FrameCapZoomBitmap(Bitmap bmp, float scaleFactor)
        {
            // The floor of one pixel stops a very small zoom from producing a zero dimension,
            // which Bitmap rejects. For example, a 4-pixel side at 0.1 gives 0, which is raised to
            // 1.
            int width = Math.Max(1, (int)(bmp.Width * scaleFactor));
            int height = Math.Max(1, (int)(bmp.Height * scaleFactor));
            // The Bitmap(Image, width, height) constructor resamples into a new bitmap, leaving
            // the stored original unchanged.
            return new Bitmap(bmp, width, height);
        }

        private void SetFrameCapDimensionLabel(int width, int height)
        {
            this.labelFrameCapDimensions.Text = string.Format("Width x Height: {0} x {1}", width, height);
        }

        /// <summary>
        /// Picks the ratio from the image's longer side only. For example, 1080x2400 in a 367x594
        /// area gives 594/2400 = 0.2475, and 1920x1080 gives 367/1920 ≈ 0.191. The panel's own
        /// aspect is not compared.
        /// </summary>
        private float FrameCapGetScaleFactorForFit(int imgOriginalWidth, int imgOriginalHeight, int pictureBoxWidth, int pictureBoxHeight)
        {
            if (imgOriginalWidth >= imgOriginalHeight)
            {
                return ((float)((float)pictureBoxWidth / imgOriginalWidth));
            }
            else
            {
                return ((float)((float)pictureBoxHeight / imgOriginalHeight));
            }
        }

        /// <summary>
        /// Cancelling the dialog saves nothing. The action is chosen by the currently selected
        /// pixel format, and the save helper reports failures itself.
        /// </summary>
        private void SaveOriginalFrameCapToPngFile()
        {
            SaveFileDialog savefile = new SaveFileDialog();
            {
                savefile.Title = "Save Frame Capture to PNG File...";
                savefile.DefaultExt = ".png";
                savefile.Filter = "PNG|*.png";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    string filename = savefile.FileName;
                    if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
                    {
                        this.__SaveOriginalFrameCap8bitToPngFile(filename);
                    }
                    else
                    {
                        this.__SaveOriginalFrameCap10bitToPngFile(filename);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the PNG save, with the raw binary actions and a .bin default extension.
        /// </summary>
        private void SaveOriginalFrameCapToRawBinaryFile()
        {
            SaveFileDialog savefile = new SaveFileDialog();
            {
                savefile.Title = "Save Frame Capture Raw to File...";
                savefile.DefaultExt = ".bin";
                savefile.Filter = "Raw Binary|*.bin";
                if (savefile.ShowDialog() == DialogResult.OK)
                {
                    string filename = savefile.FileName;
                    if (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == this.__frameCapUISelectedPixelFormat)
                    {
                        this.__SaveOriginalFrameCap8bitToRawBinaryFile(filename);
                    }
                    else
                    {
                        this.__SaveOriginalFrameCap10bitToRawBinaryFile(filename);
                    }
                }
            }
        }

        /// <summary>
        /// Empties both colour rows. Setting BackColor to Color.Empty makes each swatch fall back
        /// to its parent's colour.
        /// </summary>
        private void ClearFrameCapRGBHSVcolorInfoControls()
        {
            this.textBoxFrameCapOriginalInfoR.Text = "";
            this.textBoxFrameCapOriginalInfoG.Text = "";
            this.textBoxFrameCapOriginalInfoB.Text = "";
            this.textBoxFrameCapOriginalInfoH.Text = "";
            this.textBoxFrameCapOriginalInfoS.Text = "";
            this.textBoxFrameCapOriginalInfoV.Text = "";

            this.textBoxFrameCapCurrentInfoR.Text = "";
            this.textBoxFrameCapCurrentInfoG.Text = "";
            this.textBoxFrameCapCurrentInfoB.Text = "";
            this.textBoxFrameCapCurrentInfoH.Text = "";
            this.textBoxFrameCapCurrentInfoS.Text = "";
            this.textBoxFrameCapCurrentInfoV.Text = "";

            this.panelFrameCapROIColorOriginal.BackColor = Color.Empty;
            this.panelFrameCapROIColorCurrent.BackColor = Color.Empty;
        }

        /// <summary>
        /// Synchronous query whose result is read right after Run. Any Error status, or a reply
        /// without the flag set, gives false.
        /// </summary>
        private bool DeviceHasFrameCaptureFeature()
        {
            bool hasFrameCapture = default(bool);
            Intent intent = new Intent("GET_DEVICE_INFO");
            {
                intent.Run();

                if (intent.Status != IntentStatus.Error)
                {
                    hasFrameCapture = (bool)intent.GetData("has_frame_capture");
                }
            }

            return hasFrameCapture;
        }

        /// <summary>
        /// DEVICE_CONNECTED resets the availability flags, then either enables the view and starts
        /// both availability queries, or shows the unavailable message.
        /// FRAMECAPTURE_TOOL_REFRESH_ROI_CURRENT_COLOR_INFO re-reads the current ROI colour when
        /// the device has the feature. Other notification IDs are ignored.
        /// </summary>
        private void HandleNotification(Notification note)
        {
            {
                if (note.ID == "DEVICE_CONNECTED")
                {
                    this.__canGetRGB080808 = false;
                    this.__canGetRGB101010 = false;
                    this.__canCaptureFromDSPP = false;
                    this.__canCaptureFromLM = false;
                    if (DeviceHasFrameCaptureFeature())
                    {
                        // Display it!!!
                        this.labelFrameCapStatus.Text = "";
                        this.labelFrameCapStatus.Visible = false;

                        // The flags were just reset to false, so the radio buttons stay disabled
                        // here. Each one is enabled by its availability reply.
                        this.EnableFrameCapControls(true);

                        // Query the device for available (capture) pixel formats and modes.
                        Initiate_GetFrameCapturePixelFormatAvailability();
                        Initiate_GetFrameCaptureSourceModeAvailability();
                    }
                    else
                    {
                        // display nothing.
                        this.ClearFrameCapDisplay();
                        this.labelFrameCapStatus.Text = "Frame Capture is unavailable on the current device.";
                        this.labelFrameCapStatus.Visible = true;

                        this.EnableFrameCapControls(false);
                    }
                }
                else
                {
                    if (note.ID == "FRAMECAPTURE_TOOL_REFRESH_ROI_CURRENT_COLOR_INFO")
                    {
                        if (DeviceHasFrameCaptureFeature())
                        {
                            this.Initiate_RefreshFrameCaptureROICurrentColorInfo();
                        }
                    }
                }
            }
        }
    }
}
