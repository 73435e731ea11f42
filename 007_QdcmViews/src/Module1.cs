/// <summary>
/// Module-wide state of the views.
/// </summary>
internal static class Module1
{
    /// <summary>
    /// True until the first view that shows its help on a first run has done so in this run.
    /// </summary>
    internal static bool IsFirstRun = true;
}
