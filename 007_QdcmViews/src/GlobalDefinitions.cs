namespace QdcmViews
{
    /// <summary>
    /// Settings shared by the views of this module.
    /// </summary>
    internal static class GlobalDefinitions
    {
        /// <summary>
        /// Set until the panel gamma view has built its panel dither matrix and strength items
        /// once (InitializePanelDither clears it).
        /// </summary>
        internal static bool loadMatrix = true;
    }
}
