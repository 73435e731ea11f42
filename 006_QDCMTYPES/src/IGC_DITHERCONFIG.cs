namespace QDCMTYPES
{
    /// <summary>
    /// Dither settings of the IGC (content gamma) block: on or off and a strength of 0 to 15.
    /// </summary>
    public class IGC_DITHERCONFIG
    {
        public bool enable;
        public uint strength;

        public IGC_DITHERCONFIG(bool valEnable, uint valStrength)
        {
            this.enable = valEnable;
            this.strength = valStrength;
        }
    }
}
