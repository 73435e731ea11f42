/*
 * Keeps one snapped decimal in mValue and mirrors it into a track bar that holds the step index
 * and a number box that holds the value itself. A change in either control calls the Value setter,
 * which snaps the value and writes it back to both through Sync. mSyncing marks those writes so
 * the handlers ignore the events they cause.
 */
using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A decimal value from Minimum to Maximum in steps of Step, set by a track bar or typed into
    /// the number box beside it.
    /// </summary>
    public class NumericTrack : UserControl
    {
        private TrackBarEx track;
        private NumericTextBox box;
        private decimal mMin = 0;
        private decimal mMax = 100;
        private decimal mStep = 1;
        private decimal mValue = 0;
        /// <summary>
        /// True while this control itself is writing to the track or the box.
        /// </summary>
        private bool mSyncing = false;

        public NumericTrack()
        {
            track = new TrackBarEx();
            box = new NumericTextBox();
            box.Dock = DockStyle.Right;
            box.Width = 60;
            box.TextAlign = HorizontalAlignment.Right;
            track.Dock = DockStyle.Fill;
            track.ShowMinMax = false;
            track.ShowTick = false;
            this.Controls.Add(track);
            this.Controls.Add(box);

            track.ValueChanged += new EventHandler(HandleTrackChanged);
            box.ValueChanged += new EventHandler(HandleBoxChanged);
            Configure();
        }

        public event EventHandler ValueChanged;

        public decimal Minimum
        {
            get { return mMin; }
            set { mMin = value; Configure(); }
        }

        public decimal Maximum
        {
            get { return mMax; }
            set { mMax = value; Configure(); }
        }

        public decimal Step
        {
            get { return mStep; }
            set { mStep = value; Configure(); }
        }

        /// <summary>
        /// Kept within Minimum..Maximum on a whole number of steps from Minimum.
        /// </summary>
        public decimal Value
        {
            get { return mValue; }
            set
            {
                decimal v = Math.Min(Math.Max(value, mMin), mMax);
                // Snaps to the nearest whole step from Minimum. If the range is not a multiple of
                // Step, rounding can pass Maximum and is taken back one step. With 0..11 and Step
                // 4, the value 11 is 2.75 steps, rounds to 3 (which is 12), and ends at 8.
                v = mMin + Math.Round((v - mMin) / mStep) * mStep;
                if (v > mMax) v -= mStep;
                bool changed = v != mValue;
                mValue = v;
                Sync();
                if (changed && ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private void Configure()
        {
            mSyncing = true;
            track.Minimum = 0;
            // The number of steps, truncated: 0..1 with Step 0.25 gives positions 0 to 4.
            track.Maximum = (int)((mMax - mMin) / mStep);
            box.Min = mMin;
            box.Max = mMax;
            box.Increment = mStep;
            // Bits 16 to 23 of the decimal's flags word hold its scale, so Step 0.25 shows two
            // decimals and Step 1 shows none.
            box.DecimalPlaces = (decimal.GetBits(mStep)[3] >> 16) & 0xFF;
            mSyncing = false;
            // Snaps the current value again to the new range and step, and syncs both controls.
            Value = mValue;
        }

        private void Sync()
        {
            mSyncing = true;
            track.Value = (int)((mValue - mMin) / mStep);
            box.Value = mValue;
            mSyncing = false;
        }

        void HandleTrackChanged(object sender, EventArgs e)
        {
            if (mSyncing) return;
            // Track position i stands for Minimum + i × Step, so with Minimum -1 and Step 0.5,
            // position 3 gives 0.5.
            Value = mMin + track.Value * mStep;
        }

        void HandleBoxChanged(object sender, EventArgs e)
        {
            if (mSyncing) return;
            Value = box.Value;
        }
    }
}
