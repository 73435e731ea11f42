namespace QDCMTYPES
{
    /// <summary>
    /// The default panel gamma for a correction: either an assumed panel gamma pick or the name
    /// of the correction's own panel gamma files; the other is null.
    /// </summary>
    public class PanelGCDefaultItem
    {
        public ItemUserPickGamma defaultAssumedPanelGamma;
        public string defaultCorrectionsPanelGamma;

        public PanelGCDefaultItem(ItemUserPickGamma valDefaultAssumedPanelGamma, string valDefaultCorrectionsPanelGamma)
        {
            this.defaultAssumedPanelGamma = valDefaultAssumedPanelGamma;
            this.defaultCorrectionsPanelGamma = valDefaultCorrectionsPanelGamma;
        }
    }
}
