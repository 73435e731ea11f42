namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// MSE+ (Brontes). The core has no probe class for it.
    /// </summary>
    class BrontesFC : ProbeFC
    {
        public BrontesFC() : base("MSE+")
        {
        }
    }
}
