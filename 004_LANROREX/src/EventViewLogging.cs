/*
 * Holds one process-wide on/off flag that stays off until Enable sets it; IsEnabled reads it back.
 */
namespace LANROREX
{
    public class EventViewLogging
    {
        public static void Enable(bool flag)
        {
            s_isEnabled = flag;
        }

        public static bool IsEnabled()
        {
            return s_isEnabled;
        }

        static bool s_isEnabled = false;
    }
}
