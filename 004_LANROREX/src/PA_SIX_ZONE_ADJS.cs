/*
 * Groups hue, saturation and value adjustments with a six-zone enable flag. The getters return the
 * stored PA_SIX_ZONE_ADJ objects themselves, and their fields are public, so changing one through
 * a getter changes this group. Only the enable flag can be replaced.
 */
namespace LANROREX
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class PA_SIX_ZONE_ADJS
    {
        private PA_SIX_ZONE_ADJ __adjHue;
        private PA_SIX_ZONE_ADJ __adjSat;
        private PA_SIX_ZONE_ADJ __adjVal;
        private bool __adjSixZoneEnable;

        public PA_SIX_ZONE_ADJS(PA_SIX_ZONE_ADJ adjHue, PA_SIX_ZONE_ADJ adjSat, PA_SIX_ZONE_ADJ adjVal, [MarshalAs(UnmanagedType.U1)] bool adjSixZoneEnable)
        {
            // The references are kept as passed, with no null check, so a null argument comes back
            // from its getter.
            this.__adjHue = adjHue;
            this.__adjSat = adjSat;
            this.__adjVal = adjVal;
            this.__adjSixZoneEnable = adjSixZoneEnable;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetAdjEnable()
        {
            return this.__adjSixZoneEnable;
        }

        public PA_SIX_ZONE_ADJ GetAdjHue()
        {
            return this.__adjHue;
        }

        public PA_SIX_ZONE_ADJ GetAdjSat()
        {
            return this.__adjSat;
        }

        public PA_SIX_ZONE_ADJ GetAdjVal()
        {
            return this.__adjVal;
        }

        public void SetAdjEnable([MarshalAs(UnmanagedType.U1)] bool AdjEnable)
        {
            this.__adjSixZoneEnable = AdjEnable;
        }
    }
}
