using LANROREX;
using QDCMTYPES;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The memory colours VirtualPaMemPane edits, one per memory colour block of the display,
    /// starting from the core's default adjustments.
    /// </summary>
    public class VirtualPaData
    {
        public MemColor Skin { get; } = new MemColor("SKIN", "SKIN");
        public MemColor Sky { get; } = new MemColor("SKY", "SKY");
        public MemColor Foliage { get; } = new MemColor("FOLIAGE", "GREENERY");

        public MemColor[] MemColors
        {
            get { return new MemColor[] { Skin, Sky, Foliage }; }
        }

        /// <summary>
        /// One memory colour: its hue, saturation and brightness adjustments, the region each acts
        /// on and the enable, blending and protection flags.
        /// </summary>
        public class MemColor
        {
            /// <summary>
            /// The defaults of the core's memory colour named defaults.
            /// </summary>
            public MemColor(string subblock, string defaults)
            {
                Subblock = subblock;
                PA_MEM_COL_ADJS adjs = DefaultAdjustments.CreateMemColAdjs()[defaults];
                Enable = adjs.GetAdjEnable();
                EnableBlend = adjs.GetBlendingEnable();
                Blend = (int)adjs.GetBlendingStrength();
                ProtectC = adjs.GetProtectContrast();
                Hue = adjs.GetAdjHue().adj;
                Saturation = adjs.GetAdjSat().adj;
                Brightness = adjs.GetAdjVal().adj;
                ProtectH = adjs.GetAdjHue().memColorProtect;
                ProtectS = adjs.GetAdjSat().memColorProtect;
                ProtectV = adjs.GetAdjVal().memColorProtect;
                HueRange = new RangeControl(adjs.GetAdjHue());
                SatEdge = new RangeControl(adjs.GetAdjSat());
                ValEdge = new RangeControl(adjs.GetAdjVal());
            }

            /// <summary>
            /// The display's memory colour block: SKIN, SKY or FOLIAGE.
            /// </summary>
            public string Subblock { get; private set; }

            public bool Enable { get; set; }
            public bool EnableBlend { get; set; }
            public int Blend { get; set; }

            public int Hue { get; set; }
            public int Saturation { get; set; }
            public int Brightness { get; set; }

            public bool ProtectH { get; set; }
            public bool ProtectS { get; set; }
            public bool ProtectV { get; set; }
            public bool ProtectC { get; set; }

            public RangeControl HueRange { get; private set; }
            public RangeControl SatEdge { get; private set; }
            public RangeControl ValEdge { get; private set; }

            /// <summary>
            /// The adjustments the display's memory colour block takes.
            /// </summary>
            public PA_MEM_COL_ADJS ToAdjs()
            {
                PA_MEM_COL_ADJS adjs = new PA_MEM_COL_ADJS(HueRange.ToAdj(Hue, ProtectH), SatEdge.ToAdj(Saturation, ProtectS),
                    ValEdge.ToAdj(Brightness, ProtectV), Enable, EnableBlend);
                adjs.SetProtectContrast(ProtectC);
                return adjs;
            }
        }

        /// <summary>
        /// The region an adjustment acts on: Min to Max around Offset, with a sloped (true) or
        /// stepped left and right edge.
        /// </summary>
        public class RangeControl
        {
            public RangeControl(PA_MEM_COL_ADJ adj)
            {
                Min = adj.regionMin;
                Max = adj.regionMax;
                Offset = adj.regionMid;
                Left = adj.trapezoidEdgeLeft == TRAPEZOID_EDGE.SLOPE;
                Right = adj.trapezoidEdgeRight == TRAPEZOID_EDGE.SLOPE;
            }

            public bool Left { get; set; }
            public bool Right { get; set; }
            public int Min { get; set; }
            public int Max { get; set; }
            public int Offset { get; set; }

            public PA_MEM_COL_ADJ ToAdj(int value, bool protect)
            {
                PA_MEM_COL_ADJ adj = new PA_MEM_COL_ADJ(Min, Max, Offset, value);
                adj.trapezoidEdgeLeft = Left ? TRAPEZOID_EDGE.SLOPE : TRAPEZOID_EDGE.STEP;
                adj.trapezoidEdgeRight = Right ? TRAPEZOID_EDGE.SLOPE : TRAPEZOID_EDGE.STEP;
                adj.memColorProtect = protect;
                return adj;
            }
        }
    }
}
