namespace QDCMTYPES
{
    /// <summary>
    /// Game blob tuning: detail enhancement (sharpness, frequency, de-ringing), global hue,
    /// saturation, contrast and brightness, local tone mapping strength and the three memory
    /// colours. A null memory colour is left as it is.
    /// </summary>
    public class GameBlobParams
    {
        public int sharpness;
        public uint frequency;
        public ushort dering_strength;
        public int hue;
        public int saturation;
        public int contrast;
        public int brightness;
        public int ltm;
        public PA_MEM_COL_ADJS adjs_skin;
        public PA_MEM_COL_ADJS adjs_sky;
        public PA_MEM_COL_ADJS adjs_foliage;
    }
}
