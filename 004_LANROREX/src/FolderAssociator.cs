namespace LANROREX
{
    /// <summary>
    /// Maps device folders to an MDP hardware version and a device serial number.
    /// </summary>
    public class FolderAssociator
    {
    }
}
