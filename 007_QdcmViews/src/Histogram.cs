using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.UI;

namespace QdcmViews
{
    /// <summary>
    /// Histogram view.
    /// </summary> 
    public partial class Histogram : UserControl
    {
        #region Declarations

        private FlatButton btnCaptureFrame;
        private FlatButton btnCaptureFromImage;
        private FlatButton btnResetZoom;
        private Chart chartHistogram;
        private Panel panelHistoColorSelection;
        private RadioButton radioButtonGreen;
        private RadioButton radioButtonBlue;
        private RadioButton radioButtonRed;
        private CheckBox checkBoxEnableROI;
        private CheckBox checkBoxEnableLineProfile;
        private Label labelBit;
        private ComboBox comboBoxBitDepth;
        private GroupBox groupBoxStatistics;
        private TextBox textBoxMeanRed;
        private Label labelMinPixelValueRed;
        private Label labelMaxPixelValueRed;
        private TextBox textBoxMaxPixelValueRed;
        private TextBox textBoxMinPixelValueRed;
        private TextBox textBoxMeanBlue;
        private TextBox textBoxMaxPixelValueBlue;
        private TextBox textBoxMinPixelValueBlue;
        private TextBox textBoxMeanGreen;
        private TextBox textBoxMaxPixelValueGreen;
        private TextBox textBoxMinPixelValueGreen;
        private Label labelPercentile;
        private Label labelPixels;
        private TextBox textBoxPixels;
        private Label labelTotalPixels;
        private TextBox textBoxTotalPixels;
        private Panel panelLevelsSelection;
        private TextBox textBoxPercentile;
        private Label labelMaxPixelValue;
        private Label labelMinPixelValue;
        private Label labelMean;
        private NumericUpDown numericUpDownXStart;
        private NumericUpDown numericUpDownXEnd;
        private NumericUpDown numericUpDownXStartLP;
        private NumericUpDown numericUpDownXEndLP;
        private RadioButton radioButtonAll;
        private RadioButton radioButtonValue;
        private Label labelBlue;
        private Label labelGreen;
        private Label labelRed;
        private Label labelValue;
        private TextBox textBoxMaxPixelValueV;
        private TextBox textBoxMinPixelValueV;
        private TextBox textBoxMeanV;
        private TextBox textBoxMedianValueV;
        private TextBox textBoxLevelInfo;
        private TextBox textBoxFreqInfo;
        private TextBox textBoxMedianValueBlue;
        private TextBox textBoxMedianValueGreen;
        private Label labelMedian;
        private TextBox textBoxMedianValueRed;
        private Label labelFreqInfo;
        private Label labelLevelInfo;
        private TableLayoutPanel tableLayoutPanelChannelOptions;
        private TableLayoutPanel tableLayoutPanelParentContainer;
        private TableLayoutPanel tableLayoutPanelHistoStats;
        private TableLayoutPanel tableLayoutPanelImageOptions;
        private TableLayoutPanel tableLayoutPanelCaptureOptions;
        private TableLayoutPanel tableLayoutPanelStatistics;
        private TableLayoutPanel tableLayoutPanelOptions;
        private TableLayoutPanel tableLayoutPanelChartHistogram;
        private TableLayoutPanel tableLayoutPanelChartLineProfile;
        private TableLayoutPanel tableLayoutPanelLPStats;
        private Panel panelLevel;
        private Panel panelFreq;
        private Panel panelStatistics2;
        private Label labelMessage;
        private Label label3;
        private Label label4;
        private GroupBox groupBoxOptions;
        private Panel panelZoomedImage;
        private Panel panelCapture;
        private Panel panel1;
        private Panel panel2;
        private Panel panelROILineProfileOptions;
        private PictureBox pictureBoxCapture;
        private Label labelCaptureDimensions;
        private PictureBox pictureBoxZoomedImage;
        private FlatButton flatButtonZoomFitFull;
        private FlatButton flatButtonResetZoomLP;
        private TextBox textBoxX1Y1;
        private Label labelX1Y1;
        private TextBox textBoxX2Y2;
        private Label labelX2Y2;
        private Label labelPixelCoordinate;
        private Label labelXYCoordinate;
        private TabControl tabControlChart;
        private TabPage tabPageHistogram;
        private TabPage tabPageLineProfile;
        private Chart chartLineProfile;
        private Label label2;
        private TextBox textBoxXYCoordinate;
        private TextBox textBoxPixelCoordinate;
        private Label labelHelperMessage;
        private System.ComponentModel.Container components;

        private double __levelsOfLuminance;
        private double __numberOfChartIntervals;
        private bool __isROIEnabled;
        private bool __isLineProfileEnabled;
        private bool __isCaptureInZoomMode;
        private bool __beginLineProfileDrawing;
        private int __NumberOfROIs;
        private float __roiSize;
        private float __scaleFactorUI;
        private int __bitDepth;
        private int __captureHeight;
        private int __captureWidth;
        private int __x1Coord;
        private int __y1Coord;
        private int __x2Coord;
        private int __y2Coord;
        private int __x1Rect;
        private int __y1Rect;
        private Point __startPosition;
        private Point __endPosition;
        private List<Point> __lineProfilePoints;
        private List<XYPixelValue> __pixelValuesFromLineProfile;
        private bool __controlSettingTransactionInProgress;
        private System.Drawing.Rectangle __rect;
        private Brush __selectionBrush;
        #endregion Declarations

        #region Public Properties
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="Histogram" /> class.
        /// </summary>
        public Histogram()
            : base()
        {
            // This call is required by the Windows Form Designer.
           InitializeComponent();
           // Called after InitializeComponent, so any controls that call creates already exist
           // when Initialize runs.
           Initialize();
			// Both navigation flags are set after Initialize, so the constructor always returns
			// with them true, whatever Initialize assigned to them.
			mAllowNext = true;
			mAllowBack = true;
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Disposes only the component container. The controls declared above are not disposed by
        /// this method.
        /// </summary>
        private void DisposeComponents()
        {
            // The field is copied to a local before the null check, so the check and the Dispose
            // call see the same reference. When components was never assigned, nothing is
            // disposed.
            System.ComponentModel.Container container = components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        #endregion Methods
        

        #region Constant

        /// <summary>
        /// Protected, so derived views can change these flags after construction. The constructor
        /// sets both to true.
        /// </summary>
        protected bool mAllowNext;
        protected bool mAllowBack;

        #endregion
    }
}
