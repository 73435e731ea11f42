/*
 * Lazily creates one MainForm with HideOnClosing set to true and returns that same form on each
 * later Get call.
 */
namespace Talvavan.RALDALIN.Tools.ColorPicker
{
    using System.Windows.Forms;

    public class ColorPickerWin
    {
        private static Form sInstance;

        public ColorPickerWin()
        {
        }

        public static Form Get()
        {
            if (sInstance == null)
            {
                sInstance = new MainForm() { HideOnClosing = true };
            }

            return sInstance;
        }
    }
}
