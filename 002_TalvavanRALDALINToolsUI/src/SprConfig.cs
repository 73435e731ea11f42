/*
 * Holds one subpixel-rendering configuration and converts it to and from an XML element using
 * XmlFunc helpers. ToXml writes child tags by name and FromXml reads the same tags back, so a
 * saved element round-trips through both. ColorSelector, LayoutSelector and SprType are not among
 * the saved tags and keep their current values across a load. The array lengths expected when
 * loading are fixed by the constants at the end.
 */
using System;
using System.Xml.Linq;


namespace Talvavan.RALDALIN.Tools.UI
{
    [Serializable]
    public class SprConfig
    {
        /// <summary>
        /// Raw slider values stored by SubPixelVM.AdjustFilterWidth and AdjustSharpeningStrength.
        /// The coefficients actually chosen are kept in FilterCoeffs.
        /// </summary>
        public int FilterWidth { get; set; } = 0;
        public int SharpeningStrength { get; set; } = 0;

        public SprColorSelectorType ColorSelector { get; set; } = SprColorSelectorType.kRgb;
        public int LayoutSelector { get; set; } = 0;
        public SprFilterType SprType { get; set; } = SprFilterType.kSprFilterPentile;
        public SprAdaptiveMode AdaptiveMode { get; set; } = SprAdaptiveMode.YYGM;
        public string FilterType { get; set; } = "Adaptive";
        /// <summary>
        /// Sixteen entries, matching SPR_FILTER_LENGTH used by FromXml. SubPixelVM swaps in one of
        /// its own sixteen-entry tables.
        /// </summary>
        public int[] FilterCoeffs { get; set; } = new int[16];
        public int PhaseInc { get; set; } = 6;
        public int PhaseRepeat { get; set; } = 2;
        /// <summary>
        /// Six offsets per colour, matching SPR_PHASE_OFFSETS_LEN. SubPixelVM writes into these
        /// arrays in place, so each must hold at least six entries.
        /// </summary>
        public int[] ColorPhaseOffsetsRed { get; set; } = new int[6];
        public int[] ColorPhaseOffsetsGreen { get; set; } = new int[6];
        public int[] ColorPhaseOffsetsBlue { get; set; } = new int[6];
        public int[] ColorPhaseOffsetsWhite { get; set; } = new int[6];
        public int[] AdaptiveFilterCoeffs { get; set; } = new int[5];


        /// <summary>
        /// Creates an element with the caller's name and adds one child per setting. FromXml finds
        /// children by tag name, so their order only affects the saved text.
        /// </summary>
        public XElement ToXml(string name)
        {
            var node = new XElement(name);

            XmlFunc.Save(node, XTAG_ADAPTIVE_MODE, AdaptiveMode);
            XmlFunc.Save(node, XTAG_FILTER_TYPE, FilterType);

            XmlFunc.SaveArray(node, XTAG_FILTER_COEFFS, FilterCoeffs);
            XmlFunc.Save(node, XTAG_PHASE_INC, PhaseInc);
            XmlFunc.Save(node, XTAG_PHASE_REPEAT, PhaseRepeat);

            XmlFunc.SaveArray(node, XTAG_PHASE_OFFSETS_RED, ColorPhaseOffsetsRed);
            XmlFunc.SaveArray(node, XTAG_PHASE_OFFSETS_GRN, ColorPhaseOffsetsGreen);
            XmlFunc.SaveArray(node, XTAG_PHASE_OFFSETS_BLU, ColorPhaseOffsetsBlue);
            XmlFunc.SaveArray(node, XTAG_PHASE_OFFSETS_WHT, ColorPhaseOffsetsWhite);

            XmlFunc.SaveArray(node, XTAG_ADAPTIVE_COEFFS, AdaptiveFilterCoeffs);

            XmlFunc.Save(node, XTAG_FILTER_WIDTH, FilterWidth);
            XmlFunc.Save(node, XTAG_SHARPENING_STRENGTH, SharpeningStrength);

            return node;
        }

        public void FromXml(XElement node)
        {
            string type = XmlFunc.LoadValue(node, XTAG_ADAPTIVE_MODE);
            // If the text names no SprAdaptiveMode member, Enum.Parse throws before any property
            // has been assigned.
            AdaptiveMode = (SprAdaptiveMode)Enum.Parse(AdaptiveMode.GetType(), type);

            FilterType = XmlFunc.LoadValue(node, XTAG_FILTER_TYPE);

            FilterCoeffs = XmlFunc.LoadArray<int>(node, XTAG_FILTER_COEFFS, SPR_FILTER_LENGTH);
            // The 6 and 2 passed here equal the initial values of PhaseInc and PhaseRepeat, and
            // the 0s further down equal those of FilterWidth and SharpeningStrength.
            PhaseInc = XmlFunc.LoadInt(node, XTAG_PHASE_INC, 6);
            PhaseRepeat = XmlFunc.LoadInt(node, XTAG_PHASE_REPEAT, 2);

            ColorPhaseOffsetsRed = XmlFunc.LoadArray<int>(node, XTAG_PHASE_OFFSETS_RED, SPR_PHASE_OFFSETS_LEN);
            ColorPhaseOffsetsGreen = XmlFunc.LoadArray<int>(node, XTAG_PHASE_OFFSETS_GRN, SPR_PHASE_OFFSETS_LEN);
            ColorPhaseOffsetsBlue = XmlFunc.LoadArray<int>(node, XTAG_PHASE_OFFSETS_BLU, SPR_PHASE_OFFSETS_LEN);
            ColorPhaseOffsetsWhite = XmlFunc.LoadArray<int>(node, XTAG_PHASE_OFFSETS_WHT, SPR_PHASE_OFFSETS_LEN);

            AdaptiveFilterCoeffs = XmlFunc.LoadArray<int>(node, XTAG_ADAPTIVE_COEFFS, ADAPTIVE_FILTER_COEFFS_LEN);

            FilterWidth = XmlFunc.LoadInt(node, XTAG_FILTER_WIDTH, 0);
            SharpeningStrength = XmlFunc.LoadInt(node, XTAG_SHARPENING_STRENGTH, 0);
        }


        #region Constants
        // SPR configuration
        const string XTAG_ADAPTIVE_MODE = "AdaptiveMode";
        const string XTAG_FILTER_TYPE = "FilterType";
        const string XTAG_FILTER_COEFFS = "FilterCoeffs";
        const string XTAG_PHASE_INC = "PhaseInc";
        const string XTAG_PHASE_REPEAT = "PhaseRepeat";
        const string XTAG_PHASE_OFFSETS_RED = "ColorPhaseOffsetsRed";
        const string XTAG_PHASE_OFFSETS_GRN = "ColorPhaseOffsetsGreen";
        const string XTAG_PHASE_OFFSETS_BLU = "ColorPhaseOffsetsBlue";
        const string XTAG_PHASE_OFFSETS_WHT = "ColorPhaseOffsetsWhite";
        const string XTAG_ADAPTIVE_COEFFS = "AdaptiveFilterCoeffs";
        const string XTAG_FILTER_WIDTH = "FilterWidth";
        const string XTAG_SHARPENING_STRENGTH = "SharpeningStrength";

        /// <summary>
        /// Expected lengths passed to LoadArray. Keep them equal to the array initialisers above
        /// and to SubPixelVM's SPR_PHASE_OFFSETS_LEN.
        /// </summary>
        const int SPR_FILTER_LENGTH = 16;
        const int SPR_PHASE_OFFSETS_LEN = 6;
        const int ADAPTIVE_FILTER_COEFFS_LEN = 5;
        #endregion
    }
}
