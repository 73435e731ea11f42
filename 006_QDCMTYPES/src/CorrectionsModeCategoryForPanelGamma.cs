namespace QDCMTYPES
{
    /// <summary>
    /// Which panel gammas the Panel GC page offers for a correction: with modulators disabled the
    /// assumed panel gammas, with a single-model modulator enabled the correction's own panel
    /// gammas. Invalid is the answer for a correction with no category.
    /// </summary>
    public enum CorrectionsModeCategoryForPanelGamma
    {
        PanelGammaCorrectionsModeCategory_Invalid = 0,
        PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled = 1,
        PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled = 2,
    }
}
