namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The borderless tool window: PopForm's own title bar, drag, resize, HideOnClosing,
    /// BorderColor and mainPanel, under the name its tool windows derive from.
    /// </summary>
    public class ToolForm : PopForm
    {
    }
}
