namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Hyperion. Its core probe (MeasuringProbe_Hyperion) is not in the build.
    /// </summary>
    class HyperionFC : ProbeFC
    {
        public HyperionFC() : base("Hyperion")
        {
        }
    }
}
