using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// A check box that shows either as a box with its text or as a toggle button.
    /// </summary>
    public class CheckButton : CheckBox
    {
        public enum Style
        {
            CheckBox,
            Button,
        }

        public Style ButtonStyle
        {
            get { return Appearance == Appearance.Button ? Style.Button : Style.CheckBox; }
            set { Appearance = value == Style.Button ? Appearance.Button : Appearance.Normal; }
        }
    }
}
