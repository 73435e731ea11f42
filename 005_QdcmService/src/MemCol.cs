namespace QdcmService
{
    /// <summary>
    /// The memory colour settings a reset returns to: the zone off, and no contrast, colour or
    /// six-zone protection, as the default adjustments are built.
    /// </summary>
    public class MemCol
    {
        public bool DefAdjEnable
        {
            get { return Module1.DefaultDisabled(); }
        }

        public bool DefAdjProtectContrast
        {
            get { return Module1.DefaultDisabled(); }
        }

        public bool DefAdjProtectColor
        {
            get { return Module1.DefaultDisabled(); }
        }

        public bool DefAdjProtectSixZone
        {
            get { return Module1.DefaultDisabled(); }
        }
    }
}
