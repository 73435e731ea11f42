/*
 * Declares one part of a workflow user control: its references to the charts, panels and input
 * controls used for hue, saturation and brightness editing, the default range and edge settings,
 * and per-instance state for three freedraw contexts and their ranges. The constructor builds the
 * controls first, then sets the navigation flags, the export folder and the frame capture choice,
 * then runs the freedraw setup, and subscribes HandleNotification to FrameNotifier only after all
 * of that. Dispose releases the component container before handing off to the base class.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Talvavan.RALDALIN.Tools;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;

namespace QdcmViews
{
  public partial class MultiZonePAControl_V2 : UserControl, IWorkflowView
  {
    /// <summary>
    /// Control references for the layout panels, charts, zoom and range inputs, import and export
    /// buttons and frame capture inputs, kept as fields so the rest of the class can reach them by
    /// name.
    /// </summary>
    TableLayoutPanel tableLayoutPanelViewAdjusterArea;
    TableLayoutPanel tableLayoutPanelFreedrawCharts;
    Chart chartBrightnessFreedraw;
    Chart chartSaturationFreedraw;
    Chart chartHueFreedraw;
    TableLayoutPanel tableLayoutPanelTrapezoidPlots;
    Chart chartSixZoneSatSat;
    Chart chartSixZoneBriBri;
    TableLayoutPanel tableLayoutPanelControls;
    Panel panelHue;
    GroupBox groupBoxControlPointsImportExport;
    Button buttonImport;
    Button buttonExport;
    GroupBox groupBoxHueZoomAxis;
    Label labelHueTo;
    Label labelHueX;
    NumericUpDown numericUpDownHueXAxisMin;
    Label labelHueY;
    NumericUpDown numericUpDownHueXAxisMax;
    NumericUpDown numericUpDownHueAxis;
    Button buttonToggleAll;
    Button buttonToggleHue;
    Button buttonResetHue;
    Panel panelSaturation;
    GroupBox groupBoxSaturationThresholdSoftEdge;
    CheckBox checkBoxSaturationThresholdSoftEdgeRight;
    CheckBox checkBoxSaturationThresholdSoftEdgeLeft;
    NumericUpDown numericUpDownSaturationRangeOffset;
    NumericUpDown numericUpDownSaturationRangeMax;
    NumericUpDown numericUpDownSaturationRangeMin;
    GroupBox groupBoxSaturationZoomAxis;
    Label labelSaturationTo;
    Label labelSaturationX;
    NumericUpDown numericUpDownSaturationAxis;
    NumericUpDown numericUpDownSaturationXAxisMin;
    Label labelSaturationY;
    NumericUpDown numericUpDownSaturationXAxisMax;
    Button buttonToggleSaturation;
    Button buttonResetSaturation;
    Panel panelBrightness;
    GroupBox groupBoxBrightnessThresholdSoftEdge;
    CheckBox checkBoxBrightnessThresholdSoftEdgeRight;
    CheckBox checkBoxBrightnessThresholdSoftEdgeLeft;
    NumericUpDown numericUpDownBrightnessRangeOffset;
    NumericUpDown numericUpDownBrightnessRangeMax;
    NumericUpDown numericUpDownBrightnessRangeMin;
    TextBox textBoxBrightnessRangeMax;
    GroupBox groupBoxBrightnessZoomAxis;
    Label labelBrightnessTo;
    Label labelBrightnessX;
    NumericUpDown numericUpDownBrightnessAxis;
    NumericUpDown numericUpDownBrightnessXAxisMin;
    Label labelBrightnessY;
    NumericUpDown numericUpDownBrightnessXAxisMax;
    Button buttonToggleBrightness;
    Button buttonResetBrightness;
    Panel panelAddControlPointsByCoordinates;
    Label label5;
    Label label4;
    Label label2;
    Label label6;
    TextBox textBoxHue;
    TextBox textBoxBrightness;
    Label label7;
    Label label1;
    TextBox textBoxSaturation;
    TextBox textBoxAddControlPointsByCoordinatesIntructions;
    Label labelAddControlPointsByCoordinates;
    Button buttonAddControlPointsAppend;
    Button buttonAddControlPointsNewData;
    Panel panelTitle;
    Label labelTitleHelpMsg;
    Label labelTitleHelpMsg2;
    Label labelTitle;
    TableLayoutPanel tableLayoutPanelParent;
    TabControl tabControlOtherFeatures;
    TabPage tabPageEnterControlPoints;
    TabPage tabPageFrameCapture;
    Label labelFrameCapXAxisZoomRange;
    NumericUpDown numericUpDownFrameCapXAxisZoomRange;
    GroupBox groupBoxFrameCapAddControlPoint;
    NumericUpDown numericUpDownFrameCapAddControlPointHueY;
    Button buttonFrameCapAddControlPointBrightness;
    Label labelFrameCapAddControlPointHue;
    TextBox textBoxFrameCapAddControlPointBrightnessX;
    TextBox textBoxFrameCapAddControlPointHueX;
    Label labelFrameCapAddControlPointBrightness;
    Button buttonFrameCapAddControlPointHue;
    NumericUpDown numericUpDownFrameCapAddControlPointBrightnessY;
    NumericUpDown numericUpDownFrameCapAddControlPointSaturationY;
    Button buttonFrameCapAddControlPointSaturation;
    Label labelFrameCapAddControlPointSaturation;
    TextBox textBoxFrameCapAddControlPointSaturationX;
    Label labelFrameCaptureNewLocationMsg;
    System.ComponentModel.Container components;

    /// <summary>
    /// Default saturation range is 10 to 100 with an offset of 33, and brightness is 0 to 100 with
    /// the same offset. These are static and not readonly, so a change to one is seen by every
    /// instance of the control.
    /// </summary>
    static int FREEDRAW_SATURATION_RANGE_MIN_DEFAULT = 10;
    static int FREEDRAW_SATURATION_RANGE_MAX_DEFAULT = 100;
    static int FREEDRAW_SATURATION_RANGE_OFFSET_DEFAULT = 33;
    static int FREEDRAW_BRIGHTNESS_RANGE_MIN_DEFAULT = 0;
    static int FREEDRAW_BRIGHTNESS_RANGE_MAX_DEFAULT = 100;
    static int FREEDRAW_BRIGHTNESS_RANGE_OFFSET_DEFAULT = 33;
    /// <summary>
    /// All four trapezoid edge defaults hold the same string, one for each side of the saturation
    /// and brightness ranges.
    /// </summary>
    static string FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT = "slope";
    static string FREEDRAW_SATURATION_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT = "slope";
    static string FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_LEFT_DEFAULT = "slope";
    static string FREEDRAW_BRIGHTNESS_RANGE_TRAPEZOID_EDGE_RIGHT_DEFAULT = "slope";

    /// <summary>
    /// One freedraw context for each channel: hue, saturation and brightness.
    /// </summary>
    MultiZoneFreedrawViewContext __hueFreedrawCtx;
    MultiZoneFreedrawViewContext __satFreedrawCtx;
    MultiZoneFreedrawViewContext __briFreedrawCtx;
    /// <summary>
    /// Per-instance range and edge values, held apart from the static defaults above so each
    /// control keeps its own settings.
    /// </summary>
    int __saturationRangeMin;
    int __saturationRangeMax;
    int __saturationRangeOffset;
    int __brightnessRangeMin;
    int __brightnessRangeMax;
    int __brightnessRangeOffset;
    string __saturationTrapezoidEdgeLeft;
    string __saturationTrapezoidEdgeRight;
    string __brightnessTrapezoidEdgeLeft;
    string __brightnessTrapezoidEdgeRight;
    string __deviceFolder;
    string __lastExportImportFolder;

    /// <summary>
    /// Protected, so derived classes can read and change the navigation flags; the constructor sets
    /// both to true.
    /// </summary>
    protected bool mAllowNext;
    protected bool mAllowBack;

    /* Frame capture variables */
    bool __useFrameCapture;

    int __frameCapSelectedROIHue;

    /* String repersentations of all control points */
    string hueControlPointsString;
    string satControlPointsString;
    string briControlPointsString;

    /*
     * Create a new instance of the Multi Zone PA Control view.
     *
     * @param useFrameCapture Whether or not to use frame capturing.
     */
    public MultiZonePAControl_V2(bool useFrameCapture)
    {
      // Runs first, before the flags, the freedraw setup and the subscription below.
      InitializeComponent();

      mAllowNext = true;
      mAllowBack = true;

      // Starts as an empty string rather than null.
      __lastExportImportFolder = "";

      // Stored before InitializeMultiZoneFreedraw is called, so the flag already holds the
      // caller's choice during that setup.
      __useFrameCapture = useFrameCapture;

      InitializeMultiZoneFreedraw();

      // Subscribed last, after the freedraw setup, with this instance passed alongside the
      // HandleNotification delegate.
      FrameNotifier.Subscribe(HandleNotification, this);
    }

    /* 
     * Clean up any resources being used.
     *
     * Override to clean up our instance if any of the objects that we use have been initialized.
     */
    override protected void Dispose(bool disposing)
    {
      // When disposing is false, only the base class cleanup below runs, so the component
      // container is left alone.
      if (disposing)
      {
        // The container field may never have been assigned, so it is checked before use.
        if (components != null)
        {
          components.Dispose();
        }
      }
      // Reached whether disposing is true or false, so the base class always gets its own cleanup.
      base.Dispose(disposing);
    }
  }
}
