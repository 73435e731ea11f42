/*
 * Sends picture-adjustment commands as named Intent messages, covering global hue, saturation,
 * brightness and contrast and a six-zone mode built on three 360-point lookup tables. One shared
 * instance comes from Get. The six-zone tables must be built by InitlializeLUT or ValidateLUT
 * before SetPAProfile can write offsets into them. ApplyPAProfile then refreshes all three
 * interpolated lists before applying one hardware table.
 */
using Talvavan.RALDALIN.Tools.Framework;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace Talvavan.RALDALIN.Tools.UI
{
    class HsicVM : PropertyNotifier
    {
        #region For H/S/I/C
        /// <summary>
        /// Creates the single instance on the first call and returns that same object afterwards;
        /// the private constructor leaves this as the only way to obtain one.
        /// </summary>
        public static HsicVM Get()
        {
            if (sInstance == null)
            {
                sInstance = new HsicVM();
            }
            return sInstance;
        }
        private HsicVM()
        {

        }

        public void EnableHSIC(bool h, bool s, bool i, bool c)
        {
            // All four flags travel in one ENABLE_PA_HSIC message, and the i argument is sent
            // under the key brightness.
            Intent intent = new Intent("ENABLE_PA_HSIC");
            intent.SetData("hue", h);
            intent.SetData("saturation", s);
            intent.SetData("brightness", i);
            intent.SetData("contrast", c);
            intent.Run();
        }

        public void SetHue(int value, string flag = null)
        {
            SendIntent("SET_PA_HUE", "hue", value, flag);
        }

        public void SetSaturation(int value, int threshold, string flag = null)
        {
            // Saturation carries a second value, threshold, so it builds its own Intent;
            // SendIntent carries only one named value.
            Intent intent = new Intent("SET_PA_SATURATION");
            intent.SetData("saturation", value);
            intent.SetData("threshold", threshold);
            if (flag != null)
            {
                intent.SetData("flag", flag);     
            }
            intent.Run();
        }

        public void SetContrast(int value, string flag = null)
        {
            SendIntent("SET_PA_CONTRAST", "contrast", value, flag);
        }

        public void SetBrightness(int value, string flag = null)
        {
            SendIntent("SET_PA_BRIGHTNESS", "brightness", value, flag);
        }

        void SendIntent(string action, string name, object data, string flag = null)
        {
            // Shared sender for one-value commands: the value goes under the given key, and a flag
            // entry is added only when flag is not null, so omitting it sends no flag key at all.
            Intent intent = new Intent(action);
            intent.SetData(name, data);
            if (flag != null)
            {
                intent.SetData("flag", flag);
            }
            intent.Run();
        }

        #endregion

        #region For Six Zone

        public void InitlializeLUT()
        {
            // Rebuilds all three tables unconditionally, which replaces any offsets already set
            // through SetPAProfile.
            mHueLUT = InitlializeLUT("hue", "hue_control_points");
            mSatLUT = InitlializeLUT("saturation", "saturation_control_points");
            mValLUT = InitlializeLUT("brightness", "brightness_control_points");
        }

        public void ValidateLUT()
        {
            // Rebuilds only a table that is missing or does not hold exactly 360 points, so tables
            // already edited by SetPAProfile keep their offsets.
            if (mHueLUT == null || mHueLUT.Count != 360)
            {
                mHueLUT = InitlializeLUT("hue", "hue_control_points");
            }
            if (mSatLUT == null || mSatLUT.Count != 360)
            {
                mSatLUT = InitlializeLUT("saturation", "saturation_control_points");
            }
            if (mValLUT == null || mValLUT.Count != 360)
            {
                mValLUT = InitlializeLUT("brightness", "brightness_control_points");
            }
        }

        List<DataPoint> InitlializeLUT(string attribute, string data_tag)
        {
            List<DataPoint> lut = null;

            Intent intent = new Intent("GET_PA_MULTIZONE_CONTROL_POINT_LISTS");
            intent.SetData("attribute", attribute);
            intent.Run();

            // The reply list serves only as a container: a new list is made if none comes back,
            // and either way it is cleared and refilled below, so its returned points are not
            // kept.
            lut = intent.GetData(data_tag) as List<DataPoint>;
            if (lut == null)
            {
                lut = new List<DataPoint>();
            }

            lut.Clear();
            // One point per whole degree, with X from 0 to 359 and Y 0, which is why ValidateLUT
            // checks for 360 entries and SetPAProfile can index by degree.
            for (int i = 0; i < 360; i++)
            {
                DataPoint point = new DataPoint(i, 0);
                lut.Add(point);
            }

            return lut;
        }

        public void SetPAProfile(string attribute, int hue, int offset)
        {
            while (hue < 0) hue += 360;
            // The loop above lifts negative hues into range and the modulo wraps large ones, so
            // -30 becomes 330 and 725 becomes 5, giving an index from 0 to 359.
            int a = hue % 360;
            List<DataPoint> lut = null;

            // Takes the short tags hue, sat and val; any other tag, or a table not yet built,
            // leaves lut null, and the method returns without change.
            switch (attribute)
            {
                case "hue": lut = mHueLUT; break;
                case "sat": lut = mSatLUT; break;
                case "val": lut = mValLUT; break;
            }
            if (lut == null) return;                                    

            // Only the Y value of that degree's point is written here; nothing is sent to the
            // device until ApplyPAProfile runs.
            lut[a].YValues[0] = offset;
        }

        #region Refresh Apply PA

        private string MapAttribute(string tag)
        {
            // Converts a short tag to the attribute name used in messages; an unknown tag yields
            // an empty string.
            string attribute = string.Empty;
            switch (tag)
            {
                case "hue": attribute = "hue"; break;
                case "sat": attribute = "saturation"; break;
                case "val": attribute = "brightness"; break;
            }
            return attribute;
        }

        private void RefreshPAProfile(string tag)
        {
            string attribute = MapAttribute(tag);

            Intent intent = new Intent("REFRESH_PA_MULTIZONE_INTERPOLATED_POINTS_LIST");
            intent.SetData("attribute", attribute);
            intent.Run();
        }

        public void ApplyPAProfile(string tag)
        {
            // All three attributes are refreshed whatever tag is passed; only the final APPLY
            // message is limited to the tag's attribute.
            RefreshPAProfile("hue");
            RefreshPAProfile("sat");
            RefreshPAProfile("val");

            string attribute = MapAttribute(tag);

            Intent intent = new Intent("APPLY_PA_MULTIZONE_HWLUT");
            intent.SetData("attribute", attribute);
            intent.Run();
        }
        #endregion

        public void SetThreshold(int satMin, int satMax, int satOffset, bool satLeft, bool satRight, int valMin, int valMax, int valOffset, bool valLeft, bool valRight)
        {
            Intent intent = new Intent("SET_PA_SIX_ZONE_THRESHOLD");
            intent.SetData("sat_min", satMin);
            intent.SetData("sat_max", satMax);
            intent.SetData("sat_offset", satOffset);
            intent.SetData("val_min", valMin);
            intent.SetData("val_max", valMax);
            intent.SetData("val_offset", valOffset);
            // The edge flags are inverted on the way out: true is sent as 0 and false as 1.
            intent.SetData("sat_edge_left", satLeft ? 0 : 1);
            intent.SetData("sat_edge_right", satRight ? 0 : 1);
            intent.SetData("val_edge_left", valLeft ? 0 : 1);
            intent.SetData("val_edge_right", valRight ? 0 : 1);
            intent.Run();
        }


        #endregion


        #region For Hue
        private static HsicVM sInstance = null;
        #endregion

        #region For Six Zone
        /// <summary>
        /// Six-zone tables for hue, saturation and brightness, each holding 360 points once built;
        /// they stay null until InitlializeLUT or ValidateLUT runs.
        /// </summary>
        List<DataPoint> mHueLUT = null;
        List<DataPoint> mSatLUT = null;
        List<DataPoint> mValLUT = null;
        #endregion
    }
}
