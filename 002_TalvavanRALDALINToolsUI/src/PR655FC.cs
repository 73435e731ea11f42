namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// PhotoResearch PR-655/670/740. Its core probe (MeasuringProbe_PR655) is not in the build.
    /// </summary>
    class PR655FC : ProbeFC
    {
        public PR655FC() : base("PR655/670/740")
        {
        }
    }
}
