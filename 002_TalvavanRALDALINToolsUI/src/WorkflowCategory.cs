namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The groups the workflow list shows.
    /// </summary>
    internal enum WorkflowCategory
    {
        Calibration,
        Tuning,
        Validation
    }
}
