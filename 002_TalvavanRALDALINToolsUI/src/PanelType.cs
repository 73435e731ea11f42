namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Display panel technology.
    /// </summary>
    public enum PanelType
    {
        LCD,
        OLED
    }
}
