/*
 * Translates a numeric ID string into a chip name string through one fixed lookup table. The
 * private constructor fills the table on the first GetInstance call, and every later call shares
 * that same table.
 */
using System.Collections.Generic;

namespace LANROREX
{
    public class ChipMapping
    {
        /// <summary>
        /// Left null until the first GetInstance call creates the instance, and never reset after
        /// that.
        /// </summary>
        private static ChipMapping sInstance;
        private Dictionary<string, string> __tableMapping;

        public static ChipMapping GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = new ChipMapping();
            }
            return sInstance;
        }
        /// <summary>
        /// Returns the empty string for any key not in the table, such as "999". A null key makes
        /// Dictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        public string GetChipIDFromSocID(string projectName)
        {
            if (!__tableMapping.ContainsKey(projectName))
            {
                return "";
            }
            return __tableMapping[projectName];
        }
        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so every new entry needs a
        /// key that is not already present. Values may repeat: "339" and "361" both map to one
        /// name.
        /// </summary>
        private ChipMapping()
        {
            __tableMapping = new Dictionary<string, string>();
            __tableMapping.Add("321", "SDM845");
            __tableMapping.Add("336", "SDM670");
            __tableMapping.Add("339", "SM8150");
            __tableMapping.Add("361", "SM8150");
            __tableMapping.Add("355", "SM6150");
            __tableMapping.Add("360", "SDM710");
            __tableMapping.Add("365", "SM7150");
            __tableMapping.Add("393", "SDM712");
            __tableMapping.Add("394", "SM6125");
            __tableMapping.Add("356", "SM8250");
            __tableMapping.Add("400", "SM7250");
            __tableMapping.Add("440", "SM7250");
            __tableMapping.Add("407", "SM6250");
            __tableMapping.Add("417", "SM4250");
            __tableMapping.Add("420", "SM4250");
            __tableMapping.Add("347", "QCS605");
            __tableMapping.Add("443", "SM7125");
            __tableMapping.Add("444", "SM6115");
            __tableMapping.Add("445", "SM6115");
            __tableMapping.Add("434", "SM6350");
            __tableMapping.Add("435", "SM6350");
            __tableMapping.Add("459", "SM7225");
            __tableMapping.Add("415", "SM8350");
            __tableMapping.Add("439", "SM8350");
            __tableMapping.Add("441", "SM4125");

        }
    }
}
