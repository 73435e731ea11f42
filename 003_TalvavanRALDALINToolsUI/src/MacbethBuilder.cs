/*
 * Builds a CiePlot and gives it two marker arrays: a fixed list of 48 floats and a copy of that
 * list with small random offsets. The offsets are made once, in the constructor. GenerateCIE1976
 * reuses the same plot and arrays on every call, so repeated images show the same offsets. On each
 * call it sets the size and colors, attaches both arrays and returns the plot's ToImage result.
 */
using System;
using System.Drawing;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class MacbethBuilder
    {
        private CiePlot mPlot = null;
        private float[] mBaseMarker = new float[]{
            0.4f, 0.35f, 0.377f, 0.345f, 0.247f, 0.251f,
            0.337f, 0.422f, 0.265f, 0.240f, 0.261f, 0.343f, 
            0.506f, 0.407f, 0.211f, 0.175f, 0.453f, 0.306f,
            0.285f, 0.202f, 0.380f, 0.489f, 0.473f, 0.438f,
            0.187f, 0.129f, 0.305f, 0.478f, 0.539f, 0.313f,
            0.448f, 0.470f, 0.364f, 0.233f, 0.196f, 0.252f,
            0.310f, 0.316f, 0.310f, 0.316f, 0.310f, 0.316f,
            0.310f, 0.316f, 0.310f, 0.316f, 0.310f, 0.316f};

        private float[] mRefMarker = new float[48];

        public MacbethBuilder()
        {
            this.InitializeComponent();
            Test();
        }

        private void InitializeComponent()
        {
            mPlot = new CiePlot();
            mPlot.Width = mPlot.Height = 500;
            mPlot.MaxX = 0.65f;
            mPlot.MaxY = 0.6f;
            mPlot.BMP = ControlResource.cie1976;
        }

        private void Test()
        {
            Random rand = new Random();

            int level = 0;
            for (int i = 0; i < this.mBaseMarker.Length; i++)
            {
                level = rand.Next(-100, 100);
                // rand.Next(-100, 100) excludes its upper bound, so each offset lies from -0.02 to
                // 0.0198. For example, a level of -50 turns the first entry 0.4 into 0.39.
                // mRefMarker has 48 slots, matching the base length this loop runs over.
                this.mRefMarker[i] = this.mBaseMarker[i] + (level / 5000.0f);
            }
        }

        public Bitmap GenerateCIE1976(int w, int h)
        {
            mPlot.Width = w;
            mPlot.Height = h;

            mPlot.BaseMarkers = mBaseMarker;
            mPlot.ReferenceMarkers = mRefMarker;

            mPlot.BackColor = Color.FromArgb(61, 64, 65);
            mPlot.ForeColor = Color.White;

            return mPlot.ToImage();
        }
    }
}
