/*
 * Holds the decimal in mValue and keeps the text only as its formatted display. Every way in (the
 * Value setter, Commit on Enter or leaving, the arrow keys, the wheel) ends in the Value setter.
 * That setter clamps, rounds, rewrites the text and raises ValueChanged only on a real change.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A text box holding a decimal between Min and Max, shown with DecimalPlaces decimals. Typed
    /// text takes effect on Enter or when the box loses focus (text that is no number is put
    /// back); the arrow keys and the mouse wheel step by Increment.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private decimal mValue = 0;
        private decimal mMin = 0;
        private decimal mMax = 100;
        private decimal mIncrement = 1;
        private int mDecimalPlaces = 0;

        public NumericTextBox()
        {
            Text = Format(mValue);
        }

        public event EventHandler ValueChanged;

        /// <summary>
        /// Kept within Min..Max and rounded to DecimalPlaces.
        /// </summary>
        public decimal Value
        {
            get { return mValue; }
            set
            {
                // Clamps first, then rounds. Math.Round on a decimal rounds halves to even, so
                // with one decimal place 0.25 becomes 0.2. The text is rewritten even when the
                // value is unchanged, which restores the display after rejected typing.
                decimal v = Math.Round(Math.Min(Math.Max(value, mMin), mMax), mDecimalPlaces);
                bool changed = v != mValue;
                mValue = v;
                Text = Format(v);
                if (changed && ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        public decimal Min
        {
            get { return mMin; }
            set
            {
                mMin = value;
                // Narrowing a bound pulls the current value inside through the setter, which can
                // raise ValueChanged.
                if (mValue < mMin) Value = mMin;
            }
        }

        public decimal Max
        {
            get { return mMax; }
            set
            {
                mMax = value;
                if (mValue > mMax) Value = mMax;
            }
        }

        public decimal Increment
        {
            get { return mIncrement; }
            set { mIncrement = value; }
        }

        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set
            {
                mDecimalPlaces = value;
                // Setting the value again re-rounds it and reformats the text for the new number
                // of decimals.
                Value = mValue;
            }
        }

        private string Format(decimal v)
        {
            return v.ToString("F" + mDecimalPlaces, CultureInfo.CurrentCulture);
        }

        private void Commit()
        {
            decimal v;
            // Parses with the same culture as Format, so its separators round-trip. Text that
            // fails to parse is replaced by the last good value.
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out v))
                Value = v;
            else
                Text = Format(mValue);
        }

        protected override void OnLeave(EventArgs e)
        {
            Commit();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    Commit();
                    // SuppressKeyPress keeps the Enter character from reaching the box.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    // Typed text is committed first, so the step starts from what the user sees:
                    // with Increment 1, typing 7 and pressing Up gives 8.
                    Commit();
                    Value = mValue + mIncrement;
                    e.Handled = true;
                    break;
                case Keys.Down:
                    Commit();
                    Value = mValue - mIncrement;
                    e.Handled = true;
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Commit();
            // Each wheel event moves one Increment whatever the size of Delta, and only its sign
            // sets the direction.
            Value = mValue + Math.Sign(e.Delta) * mIncrement;
            base.OnMouseWheel(e);
        }
    }
}
