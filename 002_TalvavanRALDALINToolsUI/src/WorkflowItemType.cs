namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Where a workflow item comes from: a step the program builds, or a view an activity
    /// registered (named after the descriptor's Group).
    /// </summary>
    internal enum WorkflowItemType
    {
        Builtin,
        WorkflowItem,
        Tools
    }
}
