using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A track bar with a label showing its value. Value is the track position divided by
    /// mFactor; derived sliders map it their own way in MapValue.
    /// </summary>
    public class LabelSlider : UserControl
    {
        protected TrackBar track;
        protected Label lbValue;
        protected float mFactor = 1;

        public LabelSlider()
        {
            track = new TrackBar();
            lbValue = new Label();

            lbValue.Dock = DockStyle.Right;
            lbValue.Width = 60;
            lbValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            track.Dock = DockStyle.Fill;
            track.TickStyle = TickStyle.None;
            track.ValueChanged += new EventHandler(HandleValueChanged);

            this.Controls.Add(track);
            this.Controls.Add(lbValue);
            this.Height = track.Height;
        }

        public float Value { get; set; }

        void HandleValueChanged(object sender, EventArgs e)
        {
            MapValue();
        }

        protected virtual void MapValue()
        {
            Value = track.Value / mFactor;
            lbValue.Text = Value.ToString();
        }
    }
}
