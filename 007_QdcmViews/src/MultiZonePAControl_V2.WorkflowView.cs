/*
 * Keeps the editing state for three freedraw curves (hue, saturation and brightness), lets the
 * user add control points to them from a frame-capture ROI, tells the workflow host when Next and
 * Back should be enabled, and writes the view's settings to XML. A
 * "FRAMECAPTURE_TOOL_NEW_ROI_SELECTED" notification stores the ROI's original hue in
 * __frameCapSelectedROIHue, copies it into the three X text boxes and re-zooms the X axis around
 * it. The three add buttons then pair that stored hue with a per-curve Y value and send the point
 * to AddControlPointFromFrameCapture for the matching context. Both the zoom handler and the add
 * path check __IsFrameCapRoiSet first, so the stored hue is only used once that check passes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Linq;
using static QdcmViews.WorkflowViewSettings;
using System.Collections.Generic;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System.Runtime.ExceptionServices;

namespace QdcmViews
{
    public partial class MultiZonePAControl_V2 : UserControl, IWorkflowView
    {
        /// <summary>
        /// Holds the state for one freedraw chart: its chart and series, the drag and mouse-move
        /// flags, the mouse-down point, the control and generated point lists, the axis bounds, the
        /// point hit buffers, the control-point limit, an attribute string and the interpolation
        /// mode. This part uses one instance each for hue, saturation and brightness.
        /// </summary>
        private class MultiZoneFreedrawViewContext : IDisposable
        {
            public Chart freedrawChart;
            public Series freedrawSeries;
            public bool freedrawDragInProgress;
            public DataPoint freedrawDragDataPoint;
            public bool freedrawMouseMoved;
            /// <summary>
            /// Because this is typed as ValueType, a struct point is boxed when stored here; the
            /// constructor doesn't set it, so it stays null until something assigns it.
            /// </summary>
            public ValueType freedrawMouseDownPoint;
            public List<DataPoint> freedrawControlDataPoints;
            public List<DataPoint> freedrawGeneratedDataPoints;

            public double FREEDRAW_X_MIN;
            public double FREEDRAW_X_MAX;
            public double FREEDRAW_Y_MIN;
            public double FREEDRAW_Y_MAX;
            public double FREEDRAW_POINT_THRESH_BUFFER_X;
            public double FREEDRAW_POINT_THRESH_BUFFER_Y;

            public int FREEDRAW_MAX_NUM_CONTROL_POINTS;

			public string attribute;

            public bool cubicInterpolation;

            /// <summary>
            /// Only the two flags are set, to the false they already hold by default; the chart,
            /// series and both lists stay null after construction.
            /// </summary>
            public MultiZoneFreedrawViewContext()
            {
                freedrawDragInProgress = false;
                freedrawMouseMoved = false;
            }

            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
            }
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

			private void Cleanup() 
			{
			}
        }

		/// <summary>
		/// Nothing happens while the ROI check fails, so changing the range before that has no
		/// effect until a new-ROI notification comes in and reads the current value.
		/// Convert.ToInt32 on a decimal rounds to the nearest integer, with ties going to the even
		/// one (2.5 gives 2, 3.5 gives 4).
		/// </summary>
		private void numericUpDownFrameCapXAxisZoomRange_ValueChanged(object sender, EventArgs e)
		{
			if (__IsFrameCapRoiSet())
			{
				int num;
				num = Convert.ToInt32(numericUpDownFrameCapXAxisZoomRange.Value);
				UpdateXAxisZoomBasedOnFrameCapROI(__frameCapSelectedROIHue, num);
			}
		}

		/// <summary>
		/// Shows a Hand-icon dialog and returns without touching the curve when the ROI check
		/// fails. Otherwise the point is formatted as "x,y" (x = 120, y = 45 gives "120,45") and
		/// passed to RestoreControlPointsListFromString. The interpolated plot is regenerated and
		/// the profile applied only after that, so both steps see the new point; button states and
		/// the ROI colour info are refreshed last.
		/// </summary>
		private void AddControlPointFromFrameCapture(MultiZoneFreedrawViewContext ctx, int x, int y)
		{
			if (!__IsFrameCapRoiSet())
			{
				MessageBox.Show(this, "Unable to add control point. A ROI has not been set.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string argPointStr;
			argPointStr = string.Format("{0:d},{1:d}", x, y);
			RestoreControlPointsListFromString(ctx, argPointStr, false);
			GenerateInterpolatedFreedrawPlot(ctx);
			ApplyFreedrawProfile(ctx);
			UpdateToggleButtonStates();
			RefreshFrameCaptureROICurrentColorInfo();
		}

		/// <summary>
		/// The X value for every curve is the stored ROI hue, not the text in the X box; only Y
		/// comes from this curve's own numeric field.
		/// </summary>
		private void buttonFrameCapAddControlPointHue_Click(object sender, EventArgs e)
		{
			int hueX;
			int hueY;
			hueX = __frameCapSelectedROIHue;
			hueY = Convert.ToInt32(numericUpDownFrameCapAddControlPointHueY.Value);
			AddControlPointFromFrameCapture(__hueFreedrawCtx, hueX, hueY);
		}

		private void buttonFrameCapAddControlPointSaturation_Click(object sender, EventArgs e)
		{
			int saturationX;
			int saturationY;
			// Saturation points also take the ROI hue as X, exactly as the hue button does.
			saturationX = __frameCapSelectedROIHue;
			saturationY = Convert.ToInt32(numericUpDownFrameCapAddControlPointSaturationY.Value);
			AddControlPointFromFrameCapture(__satFreedrawCtx, saturationX, saturationY);
		}

		private void buttonFrameCapAddControlPointBrightness_Click(object sender, EventArgs e)
		{
			int brightnessX;
			int brightnessY;
			// Brightness points likewise use the ROI hue as X.
			brightnessX = __frameCapSelectedROIHue;
			brightnessY = Convert.ToInt32(numericUpDownFrameCapAddControlPointBrightnessY.Value);
			AddControlPointFromFrameCapture(__briFreedrawCtx, brightnessX, brightnessY);
		}

		/// <summary>
		/// Turns all three add-control-point buttons on or off together, never one alone.
		/// </summary>
		private void EnableFrameCapAddControlPointButtons([MarshalAs(UnmanagedType.U1)]  bool enable)
		{
			this.buttonFrameCapAddControlPointHue.Enabled = enable;
			this.buttonFrameCapAddControlPointSaturation.Enabled = enable;
			this.buttonFrameCapAddControlPointBrightness.Enabled = enable;
		}

		/// <summary>
		/// Acts on the one notification ID below and ignores every other ID. The cast throws if a
		/// note with that ID is not a DataContainer, and the (int) unboxing needs "original_h" to
		/// hold a boxed int.
		/// </summary>
		private void HandleNotification(Notification note)
		{
			DataContainer temp;
			if (note.ID == "FRAMECAPTURE_TOOL_NEW_ROI_SELECTED")
			{
				temp = (DataContainer) note;
				int original_h = (int) temp.GetData("original_h");
				this.textBoxFrameCapAddControlPointHueX.Text = original_h.ToString();
				this.textBoxFrameCapAddControlPointSaturationX.Text = original_h.ToString();
				this.textBoxFrameCapAddControlPointBrightnessX.Text = original_h.ToString();
				// The hue is stored before the zoom call, and that call reads it back from this
				// field.
				this.__frameCapSelectedROIHue = original_h;
				int num;
				num = Convert.ToInt32(this.numericUpDownFrameCapXAxisZoomRange.Value);
				this.UpdateXAxisZoomBasedOnFrameCapROI(this.__frameCapSelectedROIHue, num);
			}
		}

        #region Workflow Constraints

        /// <summary>
        /// The intent runs only when the value actually changes, so setting the same value again
        /// sends nothing. The intent carries "ENABLE_NEXT" or "DISABLE_NEXT" and passes this view
        /// as "view".
        /// </summary>
        public virtual bool AllowNext
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mAllowNext != value)
                {
                    mAllowNext = value;
                    Talvavan.RALDALIN.Tools.Framework.Intent info = new Talvavan.RALDALIN.Tools.Framework.Intent();
                    string action2;
                    if (mAllowNext)
                    {
                        action2 = "ENABLE_NEXT";
                    }
                    else
                    {
                        action2 = "DISABLE_NEXT";
                    }
                    info.Action = action2;
                    info.SetData("view", this);
                    info.Run();
                }
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mAllowNext;
            }
        }

        /// <summary>
        /// Works like AllowNext: only a real change runs an intent, here "ENABLE_BACK" or
        /// "DISABLE_BACK" with this view attached.
        /// </summary>
        public virtual bool AllowBack
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (mAllowBack != value)
                {
                    mAllowBack = value;
                    Talvavan.RALDALIN.Tools.Framework.Intent info = new Talvavan.RALDALIN.Tools.Framework.Intent();
                    string action2;
                    if (mAllowBack)
                    {
                        action2 = "ENABLE_BACK";
                    }
                    else
                    {
                        action2 = "DISABLE_BACK";
                    }
                    info.Action = action2;
                    info.SetData("view", this);
                    info.Run();
                }
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mAllowBack;
            }
        }
        #endregion

        #region IWorkflowView

		public virtual void EnterView()
        {
        }

		public virtual void LeaveView()
        {
        }

		/// <summary>
		/// A null parent only logs an error and writes nothing. Otherwise every value is stored as
		/// a string under a new "multicolorzone" element: the control-point strings for each curve,
		/// the decimal range values, and the soft-edge flags, which Convert.ToString writes as
		/// "True" or "False".
		/// </summary>
		public virtual void SaveSetting(XElement xnode)
		{
			if (null == xnode)
			{
				LOG.Error("Multi-color Zone PA", "Error. Failed to save settings.");
			}
			else
			{
                XElement node = new XElement("multicolorzone");

                // Adding Control Points for Freedraw-Controls [Hue, Saturation, Brightness]
                // Hue Control Points
                SaveItem(node, "hueControlPoints", this.GetControlPointsString(__hueFreedrawCtx));
                
                // Saturation Control Points
                SaveItem(node, "saturationControlPoints",
				    this.GetControlPointsString(__satFreedrawCtx));
                
                // Brightness Control Points
                SaveItem(node, "brightnessControlPoints",
				    this.GetControlPointsString(__briFreedrawCtx));
                
				// Adding Range Values for Saturation
                SaveItem(node, "freedrawSaturationRangeMin", 
					Convert.ToString(this.numericUpDownSaturationRangeMin.Value));
                
				SaveItem(node, "freedrawSaturationRangeMax",
				    Convert.ToString(this.numericUpDownSaturationRangeMax.Value));
                
				SaveItem(node, "freedrawSaturationRangeOffset",
					Convert.ToString(this.numericUpDownSaturationRangeOffset.Value));
                
				// Adding Range Values for Brightness
                SaveItem(node, "freedrawBrightnessRangeMin", 
					Convert.ToString(this.numericUpDownBrightnessRangeMin.Value));
                
				SaveItem(node, "freedrawBrightnessRangeMax",
				    Convert.ToString(this.numericUpDownBrightnessRangeMax.Value));
                
				SaveItem(node, "freedrawBrightnessRangeOffset",
					Convert.ToString(this.numericUpDownBrightnessRangeOffset.Value));
                
				// Adding Range Threshold Values for Saturation
                SaveItem(node, "freedrawSaturationRangeThresholdSoftEdgeLeft",
					Convert.ToString(this.checkBoxSaturationThresholdSoftEdgeLeft.Checked));

                SaveItem(node, "freedrawSaturationRangeThresholdSoftEdgeRight",
					Convert.ToString(this.checkBoxSaturationThresholdSoftEdgeRight.Checked));
                
				// Adding Range Threshold Values for Brightness
                SaveItem(node, "freedrawBrightnessRangeThresholdSoftEdgeLeft",
					Convert.ToString(this.checkBoxBrightnessThresholdSoftEdgeLeft.Checked));

                SaveItem(node, "freedrawBrightnessRangeThresholdSoftEdgeRight",
					Convert.ToString(this.checkBoxBrightnessThresholdSoftEdgeRight.Checked));

				// The element is attached to the parent only after all its items have been added.
				xnode.Add(node);
			}
		}

		/// <summary>
		/// All three plots and both threshold sets are reset before UpdateToggleButtonStates runs,
		/// so the buttons reflect the reset state.
		/// </summary>
		public virtual void ApplyDefault()
        {
			ResetFreedrawPlot(__hueFreedrawCtx);
			ResetFreedrawPlot(__satFreedrawCtx);
			ResetFreedrawPlot(__briFreedrawCtx);
            ResetSaturationRangeThresholds();
            ResetBrightnessRangeThresholds();
			UpdateToggleButtonStates();
        }

		public virtual void ApplySettings()
        {
        }
		#endregion
    }
}
