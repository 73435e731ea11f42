namespace LANROREX
{
    /// <summary>
    /// How a correction mode treats the panel gamma: modulators of any type disabled, or a single
    /// model with modulators enabled (GCLUTUtils.GetCorrectionsModeCategory).
    /// </summary>
    public enum CorrectionsModeCategoryForPanelGamma
    {
        PanelGammaCorrectionsModeCategory_Invalid,
        PanelGammaCorrectionsModeCategory_AnyTypeModulatorsDisabled,
        PanelGammaCorrectionsModeCategory_SingleModelModulatorsEnabled
    }
}
