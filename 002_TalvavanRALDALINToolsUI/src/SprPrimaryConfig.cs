/*
 * Stores five integer settings as one serializable object whose properties start from the
 * initializers below and can be zeroed by Reset.
 */
using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    [Serializable]
    public class SprPrimaryConfig
    {
        /// <summary>
        /// Zeroes all five properties on this same instance.
        /// </summary>
        public void Reset()
        {
            FilterTypeIndex = 0;
            FilterWidth = 0;
            SharpeningStrength = 0;
            ColorTypeA = 0;
            ColorSelector = 0;
        }

        public int FilterTypeIndex { get; set; } = 0;
        public int FilterWidth { get; set; } = 0;
        public int SharpeningStrength { get; set; } = 0;
        public int ColorTypeA { get; set; } = 1;
        public int ColorSelector { get; set; } = 0;
    }
}
