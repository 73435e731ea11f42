/*
 * Named IGC dither strengths: range 0 to 15, default 4, and uint.MaxValue for unknown.
 */
namespace LANROREX
{
    public class IGC_DITHER_STRENGTH
    {
        public static uint UNKNOWN = uint.MaxValue;
        public static uint MIN = 0;
        public static uint MAX = 15;
        public static uint DEFAULT = 4;
    }
}
