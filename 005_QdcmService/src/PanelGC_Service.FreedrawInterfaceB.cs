/*
 * Holds the state of one freedraw curve: its control points, the points generated from them for
 * the chart, its curve id string and whether it is linear. The static limits bound x and y to
 * 0..1023, so that a curve maps onto a 1024-entry LUT.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms.DataVisualization.Charting;
using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
	public partial class PanelGC_Service : Talvavan.RALDALIN.Tools.Framework.Service
	{
		/// <summary>
		/// PanelGC_Service keeps four of these, for Combined, R, G and B, all created by
		/// InitializeFreedraw. Dispose(true) calls ReleaseResources, which has an empty body.
		/// </summary>
		private class FreedrawContext : IDisposable
		{
			public System.Collections.Generic.List<DataPoint> freedrawControlDataPoints;
			public System.Collections.Generic.List<DataPoint> freedrawGeneratedDataPoints;
			public int FREEDRAW_MAX_NUM_CONTROL_POINTS;
			public string freedrawCurveIdString;
			public bool linearModeOn;

			public FreedrawContext()
			{
				freedrawControlDataPoints = new System.Collections.Generic.List<DataPoint>();
				freedrawGeneratedDataPoints = new System.Collections.Generic.List<DataPoint>();
			}

			private void ReleaseResources()
			{
			}

			protected virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					ReleaseResources();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}
			/// <summary>
			/// These are static fields rather than constants, so a change to any of them applies to
			/// every context at once.
			/// </summary>
			public static double FREEDRAW_X_MIN = 0.0;
			public static double FREEDRAW_X_MAX = 1023.0;
			public static double FREEDRAW_Y_MIN = 0.0;
			public static double FREEDRAW_Y_MAX = 1023.0;
			public static double FREEDRAW_POINT_THRESH_BUFFER_X = 1.0;
			public static double FREEDRAW_POINT_THRESH_BUFFER_Y = 1.0;
		}
	}
}
