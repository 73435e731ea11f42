/*
 * Keeps hue, saturation and brightness adjustments for six named colour zones and sends them out
 * through outbound intents. RegisterHandlers binds every supported action to HandleIntent. Setters
 * write both the per-zone dictionary and three flat arrays indexed by zone number. They then pass
 * those arrays to Module1.ApplySixZoneInput along with 384-entry LUT arrays, which UploadLUTs
 * sends as "SET_PA_SIX_ZONE". Range setters instead change region limits and call
 * UploadThresholds, which sends the selected zone's limits. All of this reads a shared current
 * selection (zone name plus index), which starts at Reds/0 and is changed by
 * SET_PA_SIX_ZONE_SELECTED_SIX_ZONE.
 */
using Talvavan.RALDALIN.Tools.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LANROREX;

namespace QdcmService
{
    /// <summary>
    /// Service subclass that builds all its state in the constructor and routes every registered
    /// action through one handler; disposal goes through the protected Dispose(bool) overload.
    /// </summary>
    public class SixZonePA_Service : Service, IDisposable
    {
        /// <summary>
        /// Position of the selected zone, 0 to 5, which HandleIntent enforces on selection.
        /// SET_PA_SIX_ZONE_LUTS uses it directly as an array index, and GetZoneValues returns it as
        /// its last item.
        /// </summary>
        private int __sixZoneCurrentSelectionIndex;
        /// <summary>
        /// Name of the selected zone and the key into __sixZoneArray, __sixZoneArrayDefaultValues
        /// and __sixZoneArrayIndex. Nearly every method reads it, so it must be one of those keys
        /// or the dictionary lookups throw KeyNotFoundException.
        /// </summary>
        private string __sixZoneCurrentSelectionText;

        #region Six Zone PA Tuning

        /// <summary>
        /// Sizes the three adjustment arrays and the rows built by GetToggleAllZonesValues; it is a
        /// uint, so it is cast to int where an int capacity is needed.
        /// </summary>
        static uint NUMBER_OF_ZONES = 6;    // Sat/Hue/Val ADJs
        static ushort TOGGLE_DURATION = 1000;

        /// <summary>
        /// One lookup table per attribute, 384 entries each, handed to Module1.ApplySixZoneInput
        /// and sent whole by UploadLUTs.
        /// </summary>
        int[] __sixZonesHueLUT;
        int[] __sixZonesSaturationLUT;
        int[] __sixZonesBrightnessLUT;

        /// <summary>
        /// Flat per-zone adjustment values, indexed by zone slot through __sixZoneArrayIndex. These
        /// arrays, not the dictionary, are what ApplySixZoneInput receives, so every adjustment
        /// setter updates both.
        /// </summary>
        int[] __sixZonesHueAdj;
        int[] __sixZonesSaturationAdj;
        int[] __sixZonesBrightnessAdj;

        /// <summary>
        /// Working adjustments per zone name, changed by the setters and read by the get and toggle
        /// actions.
        /// </summary>
        Dictionary<string, PA_SIX_ZONE_ADJS> __sixZoneArray;
        /// <summary>
        /// Defaults per zone name, only read in this class: they are the source for the reset
        /// actions and the default half of the toggle queries.
        /// </summary>
        Dictionary<string, PA_SIX_ZONE_ADJS> __sixZoneArrayDefaultValues;
        /// <summary>
        /// Maps each zone name to its slot in the flat arrays. The loops over __sixZoneArray.Keys
        /// look every key up here, so both dictionaries must hold the same names.
        /// </summary>
        Dictionary<string, uint> __sixZoneArrayIndex;

        #endregion // Six Zone PA Tuning

        public SixZonePA_Service()
        {
            Name = "Six Zone PA Service";

            // Runs in the constructor so every field is populated before any intent is handled.
            Initialize();
        }

        /// <summary>
        /// Every action name below goes to the single HandleIntent method, which tells them apart
        /// by comparing intent.Action.
        /// </summary>
        protected override void RegisterHandlers()
        {
            SetIntentHandler("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS_ALL_ZONES", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", HandleIntent);

            SetIntentHandler("GET_PA_SIX_ZONE_VALUES", HandleIntent);
            SetIntentHandler("GET_PA_SIX_ZONE_TOGGLE_ZONE_VALUES", HandleIntent);
            SetIntentHandler("GET_PA_SIX_ZONE_TOGGLE_ALL_ZONES_VALUES", HandleIntent);

            SetIntentHandler("SET_PA_SIX_ZONE_LUTS", HandleIntent);
            SetIntentHandler("UPLOAD_PA_SIX_ZONE_THRESHOLDS", HandleIntent);

            SetIntentHandler("TOGGLE_PA_SIX_ZONE_HUE_ADJUSTMENT", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_HUE_ADJUSTMENT", HandleIntent);

            SetIntentHandler("SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_SATURATION_MIN_RANGE", HandleIntent);
            SetIntentHandler("TOGGLE_PA_SIX_ZONE_SATURATION_ADJUSTMENT", HandleIntent);

            SetIntentHandler("SET_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_BRIGHTNESS_MIN_RANGE", HandleIntent);
            SetIntentHandler("SET_PA_SIX_ZONE_BRIGHTNESS_MAX_RANGE", HandleIntent);
            SetIntentHandler("TOGGLE_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", HandleIntent);
        }

        /// <summary>
        /// Declares, for each action and data key, the runtime type of the value it carries. The
        /// local sample variables exist only so GetType can produce those types: data is a boxed
        /// int, so it gives System.Int32. An empty key marks an action with one unnamed value.
        /// </summary>
        protected override void RegisterDataTypes()
        {
            #region Set Six Zone Default Adjustments

            ValueType data = 0;
            string zone_text = string.Empty;

            SetDataType("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS", string.Empty, data.GetType());
            SetDataType("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS_ALL_ZONES", string.Empty, data.GetType());

            #endregion // Set Six Zone Default Adjustments

            #region Set Six Zone LUTs

            int[] zone_lut = default(int[]);
            ValueType[] zone_lut_string = default(ValueType[]);
            ValueType[] settings_string = default(ValueType[]);

            // Only the array types matter here, not their lengths: settings_string has nine
            // entries, yet GetZoneValues returns ten.
            zone_lut_string = new ValueType[] { data, data, data, data, data, data };
            zone_lut = new int[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
            settings_string = new ValueType[] { data, data, data, data, data, data, data, data, data };

            // All six rows reference the same zone_lut array; enable_toggles is used only for its
            // int[][] type, which matches what GetToggleAllZonesValues returns.
            int[][] enable_toggles =
            {
                zone_lut,
                zone_lut,
                zone_lut,
                zone_lut,
                zone_lut,
                zone_lut,
            };

            SetDataType("SET_PA_SIX_ZONE_LUTS", "hue_zones_values", zone_lut_string.GetType());
            SetDataType("SET_PA_SIX_ZONE_LUTS", "saturation_zones_values", zone_lut_string.GetType());
            SetDataType("SET_PA_SIX_ZONE_LUTS", "brightness_zones_values", zone_lut_string.GetType());

            #endregion // Set Six Zone LUTs

            #region Get Zone Values

            SetDataType("UPLOAD_PA_SIX_ZONE_THRESHOLDS", string.Empty, data.GetType());

            // Declared as ValueType[], the type GetZoneValues builds.
            SetDataType("GET_PA_SIX_ZONE_VALUES", "zone_values", settings_string.GetType());

            #endregion // Get Zone Values

            #region Get Zone Toggle Values

            SetDataType("GET_PA_SIX_ZONE_TOGGLE_ZONE_VALUES", "zone_toggle_values", settings_string.GetType());
            SetDataType("GET_PA_SIX_ZONE_TOGGLE_ALL_ZONES_VALUES", "all_zones_toggle_values", enable_toggles.GetType());

            #endregion // Get Zone Toggle Values

            #region Hue Adjustments

            SetDataType("TOGGLE_PA_SIX_ZONE_HUE_ADJUSTMENT", "default_hue", data.GetType());
            SetDataType("TOGGLE_PA_SIX_ZONE_HUE_ADJUSTMENT", "current_hue", data.GetType());

            SetDataType("SET_PA_SIX_ZONE_HUE_ADJUSTMENT", "value", data.GetType());

            #endregion // Hue Adjustments

            #region Saturation Adjustments

            SetDataType("SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT", "value", data.GetType());

            SetDataType("SET_PA_SIX_ZONE_SATURATION_MIN_RANGE", "value", data.GetType());

            SetDataType("TOGGLE_PA_SIX_ZONE_SATURATION_ADJUSTMENT", "default_saturation", data.GetType());
            SetDataType("TOGGLE_PA_SIX_ZONE_SATURATION_ADJUSTMENT", "current_saturation", data.GetType());

            #endregion // Saturation Adjustments

            #region Brightness Adjustments

            SetDataType("SET_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", "value", data.GetType());

            SetDataType("SET_PA_SIX_ZONE_BRIGHTNESS_MIN_RANGE", "value", data.GetType());
            SetDataType("SET_PA_SIX_ZONE_BRIGHTNESS_MAX_RANGE", "value", data.GetType());

            SetDataType("TOGGLE_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", "default_brightness", data.GetType());
            SetDataType("TOGGLE_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", "current_brightness", data.GetType());

            #endregion // Brightness Adjustments

            // Selection carries the name as a string and the index as an int; HandleIntent reads
            // them back under these same keys.
            SetDataType("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", "selected_zone_text", zone_text.GetType());
            SetDataType("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", "selected_zone_index", data.GetType());
        }

        /// <summary>
        /// Called from Dispose(bool) only when disposing is true; its body is empty, so nothing is
        /// released here.
        /// </summary>
        void ReleaseResources()
        { }

        /// <summary>
        /// Sets the starting selection, loads the working and default adjustments, fills the
        /// name-to-slot map and zeroes the LUT and adjustment arrays. No LUT is computed or
        /// uploaded here, so nothing is sent until the first setter, reset or upload action runs.
        /// </summary>
        private void Initialize()
        {
            // Name and index must agree with __sixZoneArrayIndex, as here where Reds maps to slot
            // 0.
            __sixZoneCurrentSelectionText = "Reds";
            __sixZoneCurrentSelectionIndex = 0;

            // Initialize the dictionary of Six Zones ADJ settings
            __sixZoneArray = Module1.CreateDefaultSixZoneAdjustments();
            // Filled by its own call rather than by pointing at __sixZoneArray, so the working and
            // default dictionaries are separate objects.
            __sixZoneArrayDefaultValues = Module1.CreateDefaultSixZoneAdjustments();

            // Initialize the index for each six zone
            __sixZoneArrayIndex = new Dictionary<string, uint>((int)NUMBER_OF_ZONES);

            // Red Zone has an index of 0
            __sixZoneArrayIndex.Add("Reds", 0);

            // Yellow Zone has an index of 1
            __sixZoneArrayIndex.Add("Yellows", 1);

            // Green Zone has an index of 2
            __sixZoneArrayIndex.Add("Greens", 2);

            // Cyan Zone has an index of 3
            __sixZoneArrayIndex.Add("Cyans", 3);

            // Blue Zone has an index of 4
            __sixZoneArrayIndex.Add("Blues", 4);

            // Magenta Zone has an index of 5
            __sixZoneArrayIndex.Add("Magentas", 5);

            // Initialize the LUTs to 0
            __sixZonesHueLUT = new int[384];
            __sixZonesSaturationLUT = new int[384];
            __sixZonesBrightnessLUT = new int[384];

            for (int i = 0; i < 384; ++i)
            {
                __sixZonesHueLUT[i] = 0;
                __sixZonesSaturationLUT[i] = 0;
                __sixZonesBrightnessLUT[i] = 0;
            }

            // Initialize the ADJs to 0
            __sixZonesHueAdj = new int[NUMBER_OF_ZONES];
            __sixZonesSaturationAdj = new int[NUMBER_OF_ZONES];
            __sixZonesBrightnessAdj = new int[NUMBER_OF_ZONES];

            for (int i = 0; i < NUMBER_OF_ZONES; ++i)
            {
                __sixZonesHueAdj[i] = 0;
                __sixZonesSaturationAdj[i] = 0;
                __sixZonesBrightnessAdj[i] = 0;
            }
        }

        /// <summary>
        /// Resets only the selected zone. Its three adjustments, brightness min and max, and
        /// saturation min come from the defaults, while the hue region limits and saturation max
        /// keep their current values. All three LUTs and the selected zone's thresholds are then
        /// sent.
        /// </summary>
        private void SetDefaultAdjustments()
        {
            int val = 0;
            int sat = 0;
            int hue = 0;

            hue = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjHue().adj;
            sat = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjSat().adj;
            val = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjVal().adj;

            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjHue().adj = hue;
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().adj = sat;
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().adj = val;

            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().regionMax = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjVal().regionMax;
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().regionMin = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjVal().regionMin;
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().regionMin = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjSat().regionMin;

            // Turns the name into a flat-array slot, for example Greens to 2, so ApplySixZoneInput
            // sees the reset values.
            __sixZonesHueAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = hue;
            __sixZonesSaturationAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = sat;
            __sixZonesBrightnessAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = val;

            // All three attributes are rebuilt; this must follow the flat-array writes above,
            // because those arrays are what each call receives.
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.HUE, __sixZoneArrayIndex, __sixZonesHueAdj, __sixZonesHueLUT);
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.SAT, __sixZoneArrayIndex, __sixZonesSaturationAdj, __sixZonesSaturationLUT);
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.VAL, __sixZoneArrayIndex, __sixZonesBrightnessAdj, __sixZonesBrightnessLUT);

            UploadLUTs();
            UploadThresholds();
        }

        /// <summary>
        /// Applies the same reset as SetDefaultAdjustments to every zone in one pass. The LUTs are
        /// computed and uploaded once after the loop rather than once per zone. UploadThresholds
        /// still sends only the selected zone's limits.
        /// </summary>
        private void SetDefaultAdjustmentsAllZones()
        {
            string key = null;

            // Each key must also exist in __sixZoneArrayDefaultValues and __sixZoneArrayIndex, or
            // the lookups in the body throw.
            foreach (var item in __sixZoneArray.Keys)
            {
                key = item;

                __sixZoneArray[key].GetAdjHue().adj =  __sixZoneArrayDefaultValues[key].GetAdjHue().adj;
                __sixZoneArray[key].GetAdjSat().adj = __sixZoneArrayDefaultValues[key].GetAdjSat().adj;
                __sixZoneArray[key].GetAdjVal().adj = __sixZoneArrayDefaultValues[key].GetAdjVal().adj;

                __sixZoneArray[key].GetAdjVal().regionMax = __sixZoneArrayDefaultValues[key].GetAdjVal().regionMax;
                __sixZoneArray[key].GetAdjVal().regionMin = __sixZoneArrayDefaultValues[key].GetAdjVal().regionMin;
                __sixZoneArray[key].GetAdjSat().regionMin = __sixZoneArrayDefaultValues[key].GetAdjSat().regionMin;

                // Reads the defaults again rather than the entry just written; both give the same
                // values.
                __sixZonesHueAdj[__sixZoneArrayIndex[key]] =  __sixZoneArrayDefaultValues[key].GetAdjHue().adj;
                __sixZonesSaturationAdj[__sixZoneArrayIndex[key]] = __sixZoneArrayDefaultValues[key].GetAdjSat().adj;
                __sixZonesBrightnessAdj[__sixZoneArrayIndex[key]] = __sixZoneArrayDefaultValues[key].GetAdjVal().adj;
            }

            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.HUE, __sixZoneArrayIndex, __sixZonesHueAdj, __sixZonesHueLUT);
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.SAT, __sixZoneArrayIndex, __sixZonesSaturationAdj, __sixZonesSaturationLUT);
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.VAL, __sixZoneArrayIndex, __sixZonesBrightnessAdj, __sixZonesBrightnessLUT);

            UploadLUTs();
            UploadThresholds();
        }

        /// <summary>
        /// Sends all three LUT arrays together in one "SET_PA_SIX_ZONE" intent and runs it. The
        /// status text derived afterwards is written onto that outbound intent, not onto the intent
        /// HandleIntent is processing.
        /// </summary>
        private void UploadLUTs()
        {
            Intent intent = null;
            string response = default(string);
            string intentResponse = default(string);

            intent = new Intent();

            intent.Action = "SET_PA_SIX_ZONE";
            intent.SetData("hue_lut", __sixZonesHueLUT);
            intent.SetData("saturation_lut", __sixZonesSaturationLUT);
            intent.SetData("brightness_lut", __sixZonesBrightnessLUT);
            intent.Run();

            response = null;

            // An error status becomes "Error". Otherwise an empty reply becomes "No Response",
            // while a missing or non-string reply stays null, because the as cast yields null and
            // null is not equal to string.Empty.
            if (intent.Status == IntentStatus.Error)
            {
                response = "Error";
            }
            else
            {
                intentResponse = intent.GetData("response") as string;
                response = intentResponse == string.Empty ? "No Response" : intentResponse;
            }

            intent.SetData(@"response", response);
        }

        /// <summary>
        /// Sends the selected zone's saturation minimum, brightness minimum and brightness maximum,
        /// each narrowed from uint to ushort. Because the range setters write the same value into
        /// every zone, the selected zone's values stand for all zones after one of them runs.
        /// Result handling matches UploadLUTs.
        /// </summary>
        private void UploadThresholds()
        {
            Intent intent = null;
            string response = default(string);
            string intentResponse = default(string);

            ushort sat_min_range = (ushort)__sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().regionMin;
            ushort val_min_range = (ushort)__sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().regionMin;
            ushort val_max_range = (ushort)__sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().regionMax;

            intent = new Intent();

            intent.Action = "SET_PA_SIX_ZONE_THRESHOLD";

            intent.SetData("sat_min", sat_min_range);
            intent.SetData("val_min", val_min_range);
            intent.SetData("val_max", val_max_range);

            intent.Run();

            response = null;

            if (intent.Status == IntentStatus.Error)
            {
                response = "Error";
            }
            else
            {
                intentResponse = intent.GetData("response") as string;
                response = intentResponse == string.Empty ? "No Response" : intentResponse;
            }

            intent.SetData(@"response", response);
        }

        /// <summary>
        /// Stores both parts of the selection without checking them; HandleIntent validates
        /// afterwards and restores the previous pair if the new one is rejected.
        /// </summary>
        private void SetCurrentZone(string zone_name, int zone_index)
        {
            __sixZoneCurrentSelectionText = zone_name; // Reds, Yellows, Greens, Cyans, Blues, Magentas

            __sixZoneCurrentSelectionIndex = zone_index;   // 0, 1, 2, 3, 4, 5
        }

        /// <summary>
        /// Builds a ten-item snapshot of the selected zone. Items 0 to 2 are hue adjustment, region
        /// max and region min; 3 to 5 are the same for saturation; 6 to 8 for brightness; and 9 is
        /// the selected index. As a side effect it copies each adjustment into its flat-array slot,
        /// but it neither rebuilds nor uploads the LUTs.
        /// </summary>
        private ValueType[] GetZoneValues()
        {
            ValueType[] items = default(ValueType[]);

            PA_SIX_ZONE_ADJS adj_six_zone = null;
            adj_six_zone = __sixZoneArray[__sixZoneCurrentSelectionText];

            uint hue_region_max = default(uint);
            uint hue_region_min = default(uint);
            int hue_adj = default(int);

            uint saturation_region_min = default(uint);
            uint saturation_region_max = default(uint);
            int saturation_adj = default(int);

            uint val_region_min = default(uint);
            uint val_region_max = default(uint);
            int val_adj = default(int);

            bool enable = adj_six_zone.GetAdjEnable();

            items = new ValueType[10];

            #region Hue Adjustments

            PA_SIX_ZONE_ADJ adj_hue_local = adj_six_zone.GetAdjHue();

            hue_adj = adj_hue_local.adj;
            hue_region_min = adj_hue_local.regionMin;
            hue_region_max = adj_hue_local.regionMax;

            items[0] = hue_adj;

            // Hue limits above 180 are reported as negative angles: a stored 350 becomes -10,
            // while 180 stays 180. Only hue gets this wrap; the saturation and brightness limits
            // are cast to int unchanged.
            if (hue_region_max > 180)
                items[1] = (int)hue_region_max - 360;
            else
                items[1] = (int)hue_region_max;

            if (hue_region_min > 180)
                items[2] = (int)hue_region_min - 360;
            else
                items[2] = (int)hue_region_min;

            // Update hue ADJ
            __sixZonesHueAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = hue_adj;

            #endregion // Hue Adjustments

            #region Saturation Adjustments

            PA_SIX_ZONE_ADJ adj_sat_local = adj_six_zone.GetAdjSat();

            saturation_adj = adj_sat_local.adj;
            saturation_region_min = adj_sat_local.regionMin;
            saturation_region_max = adj_sat_local.regionMax;

            // Saturation fills items 3 to 5 in the same order as hue: adjustment, then max, then
            // min.
            items[3] = saturation_adj;
            items[4] = (int)saturation_region_max;
            items[5] = (int)saturation_region_min;

            // Update saturation ADJ
            __sixZonesSaturationAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = saturation_adj;

            #endregion // Saturation Adjustments

            #region Brightness Adjustments

            PA_SIX_ZONE_ADJ adj_brightness_local = adj_six_zone.GetAdjVal();

            val_adj = adj_brightness_local.adj;
            val_region_min = adj_brightness_local.regionMin;
            val_region_max = adj_brightness_local.regionMax;

            items[6] = val_adj;
            items[7] = (int)val_region_max;
            items[8] = (int)val_region_min;

            // Update brightness ADJ
            __sixZonesBrightnessAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = val_adj;

            #endregion // Brightness Adjustments

            // Tells the caller which zone slot the nine values describe.
            items[9] = __sixZoneCurrentSelectionIndex;

            return items;
        }

        /// <summary>
        /// Returns six values for the selected zone: the default hue, saturation and brightness
        /// adjustments, then the working ones in the same order. Both sets come from the
        /// dictionaries, unlike GetToggleAllZonesValues, whose current values come from the flat
        /// arrays.
        /// </summary>
        private ValueType[] GetToggleZoneValues()
        {
            ValueType[] toggle_values = null;
            toggle_values = new ValueType[6];

            toggle_values[0] = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjHue().adj;
            toggle_values[1] = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjSat().adj;
            toggle_values[2] = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjVal().adj;

            toggle_values[3] = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjHue().adj;
            toggle_values[4] = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().adj;
            toggle_values[5] = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().adj;

            return toggle_values;
        }

        /// <summary>
        /// Returns six rows of six, each indexed by zone slot: default hue, saturation and
        /// brightness, then current hue, saturation and brightness. Defaults come from
        /// __sixZoneArrayDefaultValues and current values from the flat arrays. The current rows
        /// therefore show whatever SET_PA_SIX_ZONE_LUTS last supplied, even for zones whose
        /// dictionary entries it left alone.
        /// </summary>
        private int[][] GetToggleAllZonesValues()
        {
            #region Arrays
            int[] default_hue_adj = new int[NUMBER_OF_ZONES];
            int[] default_sat_adj = new int[NUMBER_OF_ZONES];
            int[] default_val_adj = new int[NUMBER_OF_ZONES];

            int[] current_hue_adj = new int[NUMBER_OF_ZONES];
            int[] current_sat_adj = new int[NUMBER_OF_ZONES];
            int[] current_val_adj = new int[NUMBER_OF_ZONES];
            #endregion // Arrays

            string key, key2;

            // Looping over the names and looking up each slot puts every zone's values in its own
            // slot, whatever order the keys come in.
            foreach (var item in __sixZoneArray.Keys)
            {
                key = item;

                current_hue_adj[__sixZoneArrayIndex[key]] = __sixZonesHueAdj[__sixZoneArrayIndex[key]];
                current_sat_adj[__sixZoneArrayIndex[key]] = __sixZonesSaturationAdj[__sixZoneArrayIndex[key]];
                current_val_adj[__sixZoneArrayIndex[key]] = __sixZonesBrightnessAdj[__sixZoneArrayIndex[key]];
            }

            foreach (var item in __sixZoneArray.Keys)
            {
                key2 = item;

                default_hue_adj[__sixZoneArrayIndex[key2]] = __sixZoneArrayDefaultValues[key2].GetAdjHue().adj;
                default_sat_adj[__sixZoneArrayIndex[key2]] = __sixZoneArrayDefaultValues[key2].GetAdjSat().adj;
                default_val_adj[__sixZoneArrayIndex[key2]] = __sixZoneArrayDefaultValues[key2].GetAdjVal().adj;
            }

            // Row order is part of the all_zones_toggle_values reply format: defaults first, then
            // current values.
            int[][] adjs =
            {
                default_hue_adj,
                default_sat_adj,
                default_val_adj,
                current_hue_adj,
                current_sat_adj,
                current_val_adj
            };

            return adjs;
        }

        /// <summary>
        /// Updates the selected zone's hue in both stores, rebuilds only the hue LUT and uploads
        /// all three LUTs; thresholds are not sent.
        /// </summary>
        private void SetHueAdjustment(int hue_value)
        {
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjHue().adj = hue_value;

            __sixZonesHueAdj[(int)__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = hue_value;

            // The whole flat array is passed, so every zone's hue feeds the rebuilt LUT, not just
            // the one just changed.
            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.HUE, __sixZoneArrayIndex, __sixZonesHueAdj, __sixZonesHueLUT);

            UploadLUTs();
        }

        /// <summary>
        /// Saturation counterpart of SetHueAdjustment: both stores, the saturation LUT only, then
        /// all LUTs are uploaded.
        /// </summary>
        private void SetSaturationAdjustment(int saturation_value)
        {
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().adj = saturation_value;

            __sixZonesSaturationAdj[(int)__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = saturation_value;

            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.SAT, __sixZoneArrayIndex, __sixZonesSaturationAdj, __sixZonesSaturationLUT);

            UploadLUTs();
        }

        /// <summary>
        /// Writes the same minimum into every zone, not just the selected one, casting the int to
        /// uint as it is stored, then sends thresholds. LUTs are untouched because only region
        /// limits change.
        /// </summary>
        private void SetSaturationMinRange(int saturation_min_range_value)
        {
            string key = null;

            foreach (var item in __sixZoneArray.Keys)
            {
                key = item;
                __sixZoneArray[key].GetAdjSat().regionMin = (uint)saturation_min_range_value;
            }

            UploadThresholds();
        }

        /// <summary>
        /// Brightness counterpart of SetHueAdjustment, updating both stores before rebuilding the
        /// brightness LUT.
        /// </summary>
        private void SetBrightnessAdjustment(int brightness_value)
        {
            __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().adj = brightness_value;

            __sixZonesBrightnessAdj[__sixZoneArrayIndex[__sixZoneCurrentSelectionText]] = brightness_value;

            Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.VAL, __sixZoneArrayIndex, __sixZonesBrightnessAdj, __sixZonesBrightnessLUT);

            UploadLUTs();
        }

        /// <summary>
        /// Brightness counterpart of SetSaturationMinRange: every zone gets the new minimum, then
        /// thresholds are sent.
        /// </summary>
        private void SetBrightnessMinRange(int brightness_min_range_value)
        {
            string key = null;

            foreach (var item in __sixZoneArray.Keys)
            {
                key = item;
                __sixZoneArray[key].GetAdjVal().regionMin = (uint)brightness_min_range_value;
            }

            UploadThresholds();
        }

        /// <summary>
        /// Same as SetBrightnessMinRange, for the upper brightness limit.
        /// </summary>
        private void SetBrightnessMaxRange(int brightness_max_range_value)
        {
            string key = null;

            foreach (var item in __sixZoneArray.Keys)
            {
                key = item;
                __sixZoneArray[key].GetAdjVal().regionMax = (uint)brightness_max_range_value;
            }

            UploadThresholds();
        }

        #region Six Zone PA Handler

        /// <summary>
        /// Dispatches on intent.Action using case-insensitive comparison and writes any reply onto
        /// the same intent. Set actions change state and upload. Toggle and get actions only report
        /// values, under the data keys declared in RegisterDataTypes. An action that matches no
        /// branch is ignored.
        /// </summary>
        private void HandleIntent(Intent intent)
        {
            if (intent == null) return;

            string action = intent.Action;

            string response = null;
            int[][] toggle_all_zones_values = null;
            ValueType[] zone_values = null;
            ValueType[] zone_toggle_values = null;

            if (action.Equals("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[Six Zone PA Service] RECV:" + action;
                // The reply text is attached only after the reset returns, so a reset that throws
                // leaves no reply.
                SetDefaultAdjustments();

                intent.SetData(@"response", response);
            }
            else if (action.Equals("SET_PA_SIX_ZONE_DEFAULT_ADJUSTMENTS_ALL_ZONES", StringComparison.InvariantCultureIgnoreCase))
            {
                response = "[Six Zone PA Service] RECV:" + action;
                SetDefaultAdjustmentsAllZones();

                intent.SetData(@"response", response);
            }
            else if (action.Equals("SET_PA_SIX_ZONE_SELECTED_SIX_ZONE", StringComparison.InvariantCultureIgnoreCase))
            {
                // Saved so a rejected selection can be undone.
                string lastZoneText = __sixZoneCurrentSelectionText;
                int lastZoneIndex = __sixZoneCurrentSelectionIndex;
                // The text is read with as, so a non-string becomes null and is caught by the
                // check below. The index is unboxed directly, so a missing or non-int value
                // throws.
                SetCurrentZone(intent.GetData("selected_zone_text") as string, (int)intent.GetData("selected_zone_index"));

                // Casting to uint lets one comparison reject both negative indexes and those above
                // 5; for example -1 becomes 4294967295. An invalid zone gives the previous one back.
                if (__sixZoneCurrentSelectionText == null || !__sixZoneArray.ContainsKey(__sixZoneCurrentSelectionText) || (uint)__sixZoneCurrentSelectionIndex > 5)
                {
                    SetCurrentZone(lastZoneText, lastZoneIndex);
                    response = "[Six Zone PA Service] RECV: Invalid Zone Selected";
                    intent.SetData(@"response", response);
                }
            }
            else if (action.Equals("GET_PA_SIX_ZONE_VALUES", StringComparison.InvariantCultureIgnoreCase))
            {
                // Reading the values also syncs the selected zone's adjustments into the flat
                // arrays.
                zone_values = GetZoneValues();

                if (zone_values != null)
                {
                    response = "[Six Zone PA Service] RECV:" + action;
                    intent.SetData(@"zone_values", zone_values);
                    intent.SetData(@"response", response);
                }
            }
            else if (action.Equals("SET_PA_SIX_ZONE_LUTS", StringComparison.InvariantCultureIgnoreCase))
            {
                // The caller's arrays replace the flat arrays outright and are then indexed by the
                // selected index, so each must reach at least that index. Only the selected zone's
                // dictionary entry is updated to match; other zones keep their dictionary values
                // while the flat arrays carry the new ones. Thresholds are not sent.
                __sixZonesHueAdj = intent.GetData("hue_zones_values") as int[];
                __sixZonesSaturationAdj = intent.GetData("saturation_zones_values") as int[];
                __sixZonesBrightnessAdj = intent.GetData("brightness_zones_values") as int[];

                // Uses the stored index directly, relying on it matching the selected name's slot
                // in __sixZoneArrayIndex.
                __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjHue().adj = __sixZonesHueAdj[__sixZoneCurrentSelectionIndex];
                __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().adj = __sixZonesSaturationAdj[__sixZoneCurrentSelectionIndex];
                __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().adj = __sixZonesBrightnessAdj[__sixZoneCurrentSelectionIndex];

                Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.HUE, __sixZoneArrayIndex, __sixZonesHueAdj, __sixZonesHueLUT);
                Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.SAT, __sixZoneArrayIndex, __sixZonesSaturationAdj, __sixZonesSaturationLUT);
                Module1.ApplySixZoneInput(SIX_ZONE_ATTRIBUTE.VAL, __sixZoneArrayIndex, __sixZonesBrightnessAdj, __sixZonesBrightnessLUT);

                UploadLUTs();
            }
            else if (action.Equals("UPLOAD_PA_SIX_ZONE_THRESHOLDS", StringComparison.InvariantCultureIgnoreCase))
            {
                // Sends the selected zone's thresholds as they stand, without changing any state.
                UploadThresholds();
            }
            else
            {

                #region Six Zone Toggles

                // Toggle actions report the default and the current adjustment of the selected
                // zone under separate keys and change nothing.
                if (action.Equals("TOGGLE_PA_SIX_ZONE_HUE_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    int default_hue = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjHue().adj;
                    int current_hue = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjHue().adj;

                    intent.SetData("default_hue", default_hue);
                    intent.SetData("current_hue", current_hue);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_HUE_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Set actions expect a boxed int under "value"; any other type makes this cast
                    // throw InvalidCastException.
                    int hue_value = (int)intent.GetData("value");
                    SetHueAdjustment(hue_value);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_SATURATION_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    int saturation_value = (int)intent.GetData("value");

                    SetSaturationAdjustment(saturation_value);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_SATURATION_MIN_RANGE", StringComparison.InvariantCultureIgnoreCase))
                {
                    int saturation_min_range_value = (int)intent.GetData("value");

                    SetSaturationMinRange(saturation_min_range_value);
                }
                else if (action.Equals("TOGGLE_PA_SIX_ZONE_SATURATION_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    int default_saturation = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjSat().adj;
                    int current_saturation = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjSat().adj;

                    intent.SetData("default_saturation", default_saturation);
                    intent.SetData("current_saturation", current_saturation);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    int brightness_value = (int)intent.GetData("value");

                    SetBrightnessAdjustment(brightness_value);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_BRIGHTNESS_MIN_RANGE", StringComparison.InvariantCultureIgnoreCase))
                {
                    int brightness_min_range_value = (int)intent.GetData("value");

                    SetBrightnessMinRange(brightness_min_range_value);
                }
                else if (action.Equals("SET_PA_SIX_ZONE_BRIGHTNESS_MAX_RANGE", StringComparison.InvariantCultureIgnoreCase))
                {
                    int brightness_max_range_value = (int)intent.GetData("value");

                    SetBrightnessMaxRange(brightness_max_range_value);
                }
                else if (action.Equals("TOGGLE_PA_SIX_ZONE_BRIGHTNESS_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
                {
                    int default_brightness = __sixZoneArrayDefaultValues[__sixZoneCurrentSelectionText].GetAdjVal().adj;
                    int current_brightness = __sixZoneArray[__sixZoneCurrentSelectionText].GetAdjVal().adj;

                    intent.SetData("default_brightness", default_brightness);
                    intent.SetData("current_brightness", current_brightness);
                }
                else if (action.Equals("GET_PA_SIX_ZONE_TOGGLE_ZONE_VALUES", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The reply goes under the key registered for this action in
                    // RegisterDataTypes.
                    zone_toggle_values = GetToggleZoneValues();

                    intent.SetData(@"zone_toggle_values", zone_toggle_values);
                }
                else if (action.Equals("GET_PA_SIX_ZONE_TOGGLE_ALL_ZONES_VALUES", StringComparison.InvariantCultureIgnoreCase))
                {
                    toggle_all_zones_values = GetToggleAllZonesValues();

                    intent.SetData(@"all_zones_toggle_values", toggle_all_zones_values);
                }

                #endregion // Six Zone Toggles
            }
        }

        #endregion // Six Zone PA Handler

        /// <summary>
        /// Runs ReleaseResources only when called with disposing true, which is the path taken by
        /// the public Dispose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Sealed, so subclasses extend disposal through Dispose(bool); finalization is suppressed
        /// once clean-up has run explicitly.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
