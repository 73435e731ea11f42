namespace QDCMTYPES
{
    /// <summary>
    /// Settings of the QSEED3 scaler: detail enhancement (sharpness, its four thresholds and the
    /// clip) and the upscaling quality. enable 0 means disabled. A new config is all zero.
    /// </summary>
    public class QSEED3Config
    {
        public uint enable;
        public QSEED3_CONFIG_FLAG flags;
        public int sharp;
        public ushort thr_quiet;
        public ushort thr_dieout;
        public ushort thr_low;
        public ushort thr_high;
        public ushort clip;
        public QSSED3_UPSCALING quality;

        public QSEED3Config()
            : this(0, QSEED3_CONFIG_FLAG.NONE, 0, 0, 0, 0, 0, 0, QSSED3_UPSCALING.HIGH_QUALITY_VIDEO)
        {
        }

        public QSEED3Config(uint valEnable, QSEED3_CONFIG_FLAG valFlags, int valSharp, ushort valThrQuiet, ushort valThrDieout,
            ushort valThrLow, ushort valThrHigh, ushort valClip, QSSED3_UPSCALING valQuality)
        {
            this.enable = valEnable;
            this.flags = valFlags;
            this.sharp = valSharp;
            this.thr_quiet = valThrQuiet;
            this.thr_dieout = valThrDieout;
            this.thr_low = valThrLow;
            this.thr_high = valThrHigh;
            this.clip = valClip;
            this.quality = valQuality;
        }

        public QSEED3Config Clone()
        {
            return (QSEED3Config)this.MemberwiseClone();
        }
    }
}
