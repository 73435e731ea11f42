namespace LANROREX
{
    /// <summary>
    /// The reference panel gammas a correction keeps as gamma files of its own in its gamma
    /// subfolder; the member name is the core of the files' names ("LUT_BT709UHD_R.txt").
    /// </summary>
    public enum PanelGamma
    {
        cGamma25,
        BT709UHD,
        ST2084nits500,
        HLG3k5k
    }
}
