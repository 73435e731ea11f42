namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A hue (degrees, -179..180) with its saturation and intensity offsets (-100..100).
    /// </summary>
    public struct HSIColor
    {
        public int Hue;
        public int Saturation;
        public int Intensity;

        public HSIColor(int hue, int saturation, int intensity)
        {
            Hue = hue;
            Saturation = saturation;
            Intensity = intensity;
        }
    }
}
