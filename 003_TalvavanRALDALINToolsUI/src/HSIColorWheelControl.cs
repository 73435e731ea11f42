using System.ComponentModel;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The hue wheel as a component of its container: hsiColor is the hue picked on the ring with
    /// the saturation and intensity offsets the wheel shows.
    /// </summary>
    public class HSIColorWheelControl : HSIWheel
    {
        public HSIColorWheelControl(IContainer container)
        {
            container.Add(this);
        }

        public HSIColor hsiColor
        {
            get { return new HSIColor(TargetHue, SatOffset, ValOffset); }
        }
    }
}
