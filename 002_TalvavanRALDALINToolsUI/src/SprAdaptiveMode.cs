namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Adaptive mode of the SPR filter, written by name into the panel's spr_cfg file.
    /// </summary>
    public enum SprAdaptiveMode
    {
        YYGM
    }
}
