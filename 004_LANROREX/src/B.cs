/*
 * Keeps one process-wide selected device in a static field that Select overwrites and GetSelected
 * returns.
 */
namespace LANROREX
{
    class B
    {
        public static IQDCMDevice _selected;
        public static void Select(IQDCMDevice toBeSelected)
        {
            _selected = toBeSelected;
        }

        public static IQDCMDevice GetSelected()
        {
            return _selected;
        }
    }
}
