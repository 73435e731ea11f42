/*
 * Maps each gamut-mapping calibration target to a relative folder path under ColourCorrection,
 * built from fixed strings with Windows backslash separators. Each mode or gamut has one base
 * method that returns its folder, and the option methods append an Option subfolder to that base.
 * Renaming a base folder therefore moves all of its option paths with it. The paths carry no drive
 * or leading separator, so they resolve against whatever base directory they are joined to.
 * Nothing here touches the disk.
 */
namespace LANROREX
{
   public class CalibrationSubfolder 
    {
       
       /// <summary>
       /// The numbered sRGB modes 1 to 3 have no option methods in this class, so their paths end
       /// at the mode folder.
       /// </summary>
       public static string GamutMap_sRGB_Mode_1()
       {
           return "ColourCorrection\\GM_MODE_1";
       }

       public static string GamutMap_sRGB_Mode_2()
       {
           return "ColourCorrection\\GM_MODE_2";
       }

       /// <summary>
       /// Mode 3 has separate sibling folders for its LCD and OLED variants, and there is no shared
       /// GM_MODE_3 base method.
       /// </summary>
       public static string GamutMap_sRGB_Mode_3_LCD()
       {
           return "ColourCorrection\\GM_MODE_3_LCD";
       }

       public static string GamutMap_sRGB_Mode_3_OLED()
       {
           return "ColourCorrection\\GM_MODE_3_OLED";
       }

       public static string GamutMap_sRGB_Mode_4()
       {
            return "ColourCorrection\\GM_MODE_4";
       }

       public static string GamutMap_sRGB_Mode_5()
       {
            return "ColourCorrection\\GM_MODE_5";
       }

           /// <summary>
           /// GM_sRGB is a separate folder from the numbered GM_MODE_n folders, and its Option0 to
           /// Option3 methods build on this one.
           /// </summary>
           public static string GamutMap_sRGB()
       {
           return "ColourCorrection\\GM_sRGB";
       }
      
        /// <summary>
        /// Mode 4 has only this Option1 method, which gives ColourCorrection\GM_MODE_4\Option1;
        /// there is no Option0 method for it.
        /// </summary>
        public static string GamutMap_sRGB_Mode_4_Data_Option_1()
        {
            return GamutMap_sRGB_Mode_4() + "\\Option1";
        }

        /// <summary>
        /// Mode 5 has Option0 to Option3; this one gives ColourCorrection\GM_MODE_5\Option0.
        /// </summary>
        public static string GamutMap_sRGB_Mode_5_Data_Option_0()
        {
            return GamutMap_sRGB_Mode_5() + "\\Option0";
        }

        public static string GamutMap_sRGB_Mode_5_Data_Option_1()
        {
            return GamutMap_sRGB_Mode_5() + "\\Option1";
        }

        public static string GamutMap_sRGB_Mode_5_Data_Option_2()
        {
            return GamutMap_sRGB_Mode_5() + "\\Option2";
        }

        public static string GamutMap_sRGB_Mode_5_Data_Option_3()
        {
            return GamutMap_sRGB_Mode_5() + "\\Option3";
        }

        /// <summary>
        /// This gives ColourCorrection\GM_sRGB\Option0, which is not a path under any GM_MODE_n
        /// folder.
        /// </summary>
        public static string GamutMap_sRGB_Data_Option_0()
       {
           return GamutMap_sRGB() + "\\Option0";
       }

       public static string GamutMap_sRGB_Data_Option_1()
       {
            return GamutMap_sRGB() + "\\Option1";
       }

       public static string GamutMap_sRGB_Data_Option_2()
       {
            return GamutMap_sRGB() + "\\Option2";
       }

       public static string GamutMap_sRGB_Data_Option_3()
       {
            return GamutMap_sRGB() + "\\Option3";
       }

       public static string GamutMap_P3()
       {
           return "ColourCorrection\\GM_P3";
       }

       public static string GamutMap_P3_Data_Option_0()
       {
           return GamutMap_P3() + "\\Option0";
       }

       public static string GamutMap_P3_Data_Option_1()
       {
            return GamutMap_P3() + "\\Option1";
       }

       /// <summary>
       /// For example, this returns ColourCorrection\GM_P3\Option2: the base string plus one
       /// backslash and the option name.
       /// </summary>
       public static string GamutMap_P3_Data_Option_2()
       {
            return GamutMap_P3() + "\\Option2";
       }

       public static string GamutMap_P3_Data_Option_3()
       {
            return GamutMap_P3() + "\\Option3";
       }

       public static string GamutMap_NTSC()
       {
           return "ColourCorrection\\GM_NTSC";
       }

       public static string GamutMap_NTSC_Data_Option_0()
       {
            return GamutMap_NTSC() + "\\Option0";
       }

       public static string GamutMap_NTSC_Data_Option_1()
       {
            return GamutMap_NTSC() + "\\Option1";
       }

       public static string GamutMap_NTSC_Data_Option_2()
       {
            return GamutMap_NTSC() + "\\Option2";
       }

       public static string GamutMap_NTSC_Data_Option_3()
       {
            return GamutMap_NTSC() + "\\Option3";
       }
       /// <summary>
       /// Custom primary targets follow the same four-option layout as sRGB, P3 and NTSC.
       /// </summary>
       public static string GamutMap_Custom_Primary()
       {
           return "ColourCorrection\\GM_Custom_Primary";
       }

       public static string GamutMap_Custom_Primary_Data_Option_0()
       {
           return GamutMap_Custom_Primary() + "\\Option0";
       }

       public static string GamutMap_Custom_Primary_Data_Option_1()
       {
            return GamutMap_Custom_Primary() + "\\Option1";
       }

       public static string GamutMap_Custom_Primary_Data_Option_2()
       {
            return GamutMap_Custom_Primary() + "\\Option2";
       }

       public static string GamutMap_Custom_Primary_Data_Option_3()
       {
            return GamutMap_Custom_Primary() + "\\Option3";
       }

       /// <summary>
       /// Each HDR mode has only Option0 and Option1 methods, appended to its own GM_HDR_MODE_n
       /// folder.
       /// </summary>
       public static string GamutMap_HDR_Mode_1()
       {
           return "ColourCorrection\\GM_HDR_MODE_1";
           
       }
       public static string GamutMap_HDR_Mode_1_Data_Option_0()
       {
           return GamutMap_HDR_Mode_1() + "\\Option0";
       }

       public static string GamutMap_HDR_Mode_1_Data_Option_1()
       {
            return GamutMap_HDR_Mode_1() + "\\Option1";
       }
       public static string GamutMap_HDR_Mode_2()
       {
           return "ColourCorrection\\GM_HDR_MODE_2";
       }

       public static string GamutMap_HDR_Mode_2_Data_Option_0()
       {
           return GamutMap_HDR_Mode_2() + "\\Option0";
       }
       public static string GamutMap_HDR_Mode_2_Data_Option_1()
       {
            return GamutMap_HDR_Mode_2() + "\\Option1";
       }
       public static string GamutMap_HDR_Mode_3()
       {
           return "ColourCorrection\\GM_HDR_MODE_3";
       }

       public static string GamutMap_HDR_Mode_3_Data_Option_0()
       {
           return GamutMap_HDR_Mode_3() + "\\Option0";
       }
       public static string GamutMap_HDR_Mode_3_Data_Option_1()
       {
            return GamutMap_HDR_Mode_3() + "\\Option1";
       }
    }
}
