/*
 * Holds one display mode's attributes (dynamic range, gamut, rendering-intent string, merge flag)
 * and turns the dynamic range and gamut enums into lowercase text. The two static Map overloads
 * need no instance. UNDECLARED maps to an empty string, so a caller cannot tell it apart from an
 * unhandled value.
 */
using System.Diagnostics;

namespace QDCMTYPES
{
    public class ModeAttrs
    {
        public MODE_ATTR_DYNAMIC_RANGE dynamicRange;
        public MODE_ATTR_GAMUT gamut;
        public string renderingIntent;  // See enum RENDERING_INTENT for some of the strings
        public bool isMerge;

        public ModeAttrs(MODE_ATTR_DYNAMIC_RANGE valDynamicRange, MODE_ATTR_GAMUT valGamut, string renderingIntent, bool isMerge)
        {
            this.dynamicRange = valDynamicRange;
            this.gamut = valGamut;
            this.renderingIntent = renderingIntent;
            this.isMerge = isMerge;
        }

        public static string Map(MODE_ATTR_DYNAMIC_RANGE dynamicRange)
        {
            switch (dynamicRange)
            {
                case MODE_ATTR_DYNAMIC_RANGE.UNDECLARED:    // Internal use only
                    return "";
                case MODE_ATTR_DYNAMIC_RANGE.SDR:
                    return "sdr";
                case MODE_ATTR_DYNAMIC_RANGE.HDR:
                    return "hdr";
            }
            // Reached only for a value no case covers, such as a cast integer. Debug builds stop
            // at the assert; release builds return the empty string.
            Debug.Assert(false, "Missing code for new MODE_ATTR_DYNAMIC_RANGE");
            return "";
        }


        public static string Map(MODE_ATTR_GAMUT gamut)
        {
            switch (gamut)
            {
                case MODE_ATTR_GAMUT.UNDECLARED:    // Internal use only
                    return "";
                case MODE_ATTR_GAMUT.P3:
                    return "dcip3";
                case MODE_ATTR_GAMUT.SRGB:
                    return "srgb";
                // P3 maps to "dcip3", not "p3".
                case MODE_ATTR_GAMUT.CUSTOM_DEFINED_BY_RED_GREEN_BLUE_POINTS:
                    return "custom";
            }
            Debug.Assert(false, "Missing code for new MODE_ATTR_GAMUT");
            return "";
        }

    }
}
