namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The data options a gamut mapping run makes a gamut map for, in the order of the core's
    /// UserPickDataAppendAndContstraintOption: none, greys appended, grey constraint, both.
    /// </summary>
    public enum GamutMapDataOption
    {
        Option0,
        Option1,
        Option2,
        Option3
    }
}
