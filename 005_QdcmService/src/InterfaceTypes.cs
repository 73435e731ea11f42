namespace Talvavan.RALDALIN.Tools.Framework.Data
{
    /// <summary>
    /// The kind of hardware interface a HwInterfaceType names. No code names a member yet.
    /// </summary>
    public enum InterfaceTypes
    {
    }
}
