namespace LANROREX
{
    /// <summary>
    /// Which earlier calibration data a gamut-mapping run may reuse; NONE measures everything anew.
    /// </summary>
    public enum Data_Reuse_Options
    {
        NONE
    }
}
