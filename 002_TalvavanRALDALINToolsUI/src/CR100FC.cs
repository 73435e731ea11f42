namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// CR-100/CR-250. Its core probe (MeasuringProbe_CR) is not in the build.
    /// </summary>
    class CR100FC : ProbeFC
    {
        public CR100FC() : base("CR-100/CR-250")
        {
        }
    }
}
