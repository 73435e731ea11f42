namespace QdcmViews
{
    /// <summary>
    /// The colour enhancement page: ColorEnhPCC_Service's presets and matrix files, the chosen one
    /// applied to the display's PCC (UPDATE_CECM_ADJUSTMENT).
    /// </summary>
    public class ColorEnhPCCControl : UserPickControl
    {
        public ColorEnhPCCControl()
            : base("Color Enhancement",
                   "The chosen preset's matrix, scaled by the white point, becomes the display's color correction matrix (PCC).\n\n" +
                   "Add lists a matrix file (one row each for red, green and blue) as a further preset.",
                   "COLORENHPCC", "UPDATE_CECM_ADJUSTMENT", "color_enhancement")
        {
        }
    }
}
