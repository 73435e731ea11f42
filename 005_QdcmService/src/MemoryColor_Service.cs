/*
 * Keeps memory-color adjustment settings for hue zones named SKIN, SKY and GREENERY (the last also
 * called foliage) and serves them through intents. Every registered action goes to HandleIntent,
 * which either reads data from the intent and changes state, or writes results back onto the same
 * intent object. State is a current-zone name plus per-zone dictionaries of working settings,
 * default settings and allowable hue bounds. Nearly every helper acts on the zone named by
 * __memColorSelectionText, so that name must be a key of each dictionary. Changed settings leave
 * the service by building and running a SET_PA_MEM intent for the current zone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;

namespace QdcmService
{
    public class MemoryColor_Service : Service, IDisposable
    {
        /// <summary>
        /// Key of the current zone in every per-zone dictionary. It starts as SKIN and changes only
        /// through SetCurrentZone. SetDefaultAdjustments also swaps it for a while as it walks all
        /// zones.
        /// </summary>
        private string __memColorSelectionText;
        /// <summary>
        /// Working settings per zone. ApplyDefaultValues edits the stored objects in place,
        /// SetMemoryColorSettings replaces the current zone's entry with a clone, and the current
        /// entry is what gets uploaded.
        /// </summary>
        private Dictionary<string, PA_MEM_COL_ADJS> __memColArray;
        /// <summary>
        /// Reference settings per zone, filled by its own factory call. Resets copy from it and the
        /// toggle actions report its adj values; nothing in this class assigns into it.
        /// </summary>
        private Dictionary<string, PA_MEM_COL_ADJS> __memColArrayDefaultValues;
        /// <summary>
        /// Lowest allowable hue per zone, reported by GET_PA_MEM_DEFAULT_ADJUSTMENTS along with the
        /// defaults.
        /// </summary>
        private Dictionary<string, int> __memColHueRegionMin;
        /// <summary>
        /// Highest allowable hue per zone. For SKIN it is 45 while the minimum is 315; the pair is
        /// stored and reported as given, with no ordering check.
        /// </summary>
        private Dictionary<string, int> __memColHueRegionMax;

        /// <summary>
        /// Used only as the initial capacity of the two hue-bound dictionaries, which each get
        /// three entries.
        /// </summary>
        static int MEMORY_COLOR_MAX = 3;
        static double SATURATION_MAX_FOR_CALC = 2.0;
        static double SATURATION_MIN_FOR_CALC = 0.0;
        static int DEFAULT_HUE_TICKS = 0;
        static int DEFAULT_SATURATION_TICKS = 0;
        static int DEFAULT_BRIGHTNESS_TICKS = 0;
        static uint PERMITTED_SKIN_HUE_REGION_MIN = 315;
        static uint PERMITTED_SKIN_HUE_REGION_MAX = 45;
        static uint PERMITTED_SKY_HUE_REGION_MIN = 195;
        static uint PERMITTED_SKY_HUE_REGION_MAX = 285;
        static uint PERMITTED_FOLIAGE_HUE_REGION_MIN = 75;
        static uint PERMITTED_FOLIAGE_HUE_REGION_MAX = 165;
       
        //--------------------------------------------------------------------------------------------

        public MemoryColor_Service()
        {
            // Initialize fills every dictionary and sets the current zone. All handlers index
            // these by zone, so this must happen before any intent is handled.
            Name = "Memory Color Service";
            Initialize();
        }

        //--------------------------------------------------------------------------------------------

        private void ReleaseResources()
        {
        }

        //--------------------------------------------------------------------------------------------


        protected override void RegisterHandlers()
        {
            // Every action goes to the one HandleIntent method, which tells them apart by
            // Intent.Action. An action registered here but not matched there does nothing.
            SetIntentHandler("SET_PA_MEM_DEFAULT_ADJUSTMENTS", HandleIntent);
            SetIntentHandler("GET_PA_MEM_DEFAULT_ADJUSTMENTS", HandleIntent);
            SetIntentHandler("SET_PA_MEM_SELECTED_ZONE", HandleIntent);
            SetIntentHandler("SET_PA_MEM_ZONE_SETTINGS", HandleIntent);
            SetIntentHandler("GET_PA_MEM_ZONE_SETTINGS", HandleIntent);
            SetIntentHandler("GET_PA_MEM_ZONE_SHARED_SETTINGS_ENABLED_STATE", HandleIntent);
            SetIntentHandler("GET_PA_MEM_TOGGLE_ZONE_VALUES", HandleIntent);
            SetIntentHandler("TOGGLE_PA_MEM_HUE_ADJUSTMENT", HandleIntent);
            SetIntentHandler("TOGGLE_PA_MEM_SATURATION_ADJUSTMENT", HandleIntent);
            SetIntentHandler("TOGGLE_PA_MEM_BRIGHTNESS_ADJUSTMENT", HandleIntent);
        }
        //----------------------------------------------------------- ---------------------------------

        protected override void RegisterDataTypes()
        {
            // Memory color data types
            SetDataType("SET_PA_MEM_DEFAULT_ADJUSTMENTS", new string[] { "all_zones", "Boolean - Reset all zones to defaults (true or false)" });
            // One action can carry several data keys, so SetDataType is called once per key; here
            // the defaults object comes with the zone's hue bounds.
            SetDataType("GET_PA_MEM_DEFAULT_ADJUSTMENTS", new string[] { "defaults", "PA_MEM_COL_ADJS^ - The current zone's default values" });
            SetDataType("GET_PA_MEM_DEFAULT_ADJUSTMENTS", new string[] { "hue_allowable_min", "Int32 - The current zone's allowable mininmum hue" });
            SetDataType("GET_PA_MEM_DEFAULT_ADJUSTMENTS", new string[] { "hue_allowable_max", "Int32 - The current zone's allowable maximum hue" });
            SetDataType("SET_PA_MEM_SELECTED_ZONE", new string[] { "selected_zone_text", "String^ - Set the selected zone: skin, sky, foliage" });
            SetDataType("SET_PA_MEM_ZONE_SETTINGS", new string[] { "settings", "PA_MEM_COL_ADJS^ type" });
            SetDataType("GET_PA_MEM_ZONE_SETTINGS", new string[] { "settings", "PA_MEM_COL_ADJS^ type" });
            SetDataType("GET_PA_MEM_ZONE_SETTINGS", new string[] { "settings_all_zones", "Dictionary<String^, PA_MEM_COL_ADJS^>^ type" });
            SetDataType("GET_PA_MEM_ZONE_SHARED_SETTINGS_ENABLED_STATE", new string[] { "enabled", "Boolean" });
            SetDataType("GET_PA_MEM_TOGGLE_ZONE_VALUES", new string[] { "toggle_zone_values", "array<Int32>^ - Toggle values for current zone" });
            SetDataType("TOGGLE_PA_MEM_HUE_ADJUSTMENT", new string[] { "default_hue", "Int32 - Value to toggle to" });
            SetDataType("TOGGLE_PA_MEM_HUE_ADJUSTMENT", new string[] { "current_hue", "Int32 - Value to restore to" });
            SetDataType("TOGGLE_PA_MEM_SATURATION_ADJUSTMENT", new string[] { "default_saturation", "Int32 - Value to toggle to" });
            SetDataType("TOGGLE_PA_MEM_SATURATION_ADJUSTMENT", new string[] { "current_saturation", "Int32 - Value to restore to" });
            SetDataType("TOGGLE_PA_MEM_BRIGHTNESS_ADJUSTMENT", new string[] { "default_brightness", "Int32 - Value to toggle to" });
            SetDataType("TOGGLE_PA_MEM_BRIGHTNESS_ADJUSTMENT", new string[] { "current_brightness", "Int32 - Value to restore to" });
        }
        //----------------------------------------------------------- ---------------------------------

        private void Initialize()
        {
            // current memory color zone
            __memColorSelectionText = "SKIN";

            // initialize memory color
            __memColArray = (Dictionary<string, PA_MEM_COL_ADJS>)Module1.CreateDefaultMemoryColorAdjustments();

            // copy defaults
            __memColArrayDefaultValues = (Dictionary<string, PA_MEM_COL_ADJS>)Module1.CreateDefaultMemoryColorAdjustments();

            // initialize Hue min. and max. for zones
            __memColHueRegionMin = new Dictionary<string, int>(MEMORY_COLOR_MAX);
            // Keys must match the zone names used by __memColArray and __memColorSelectionText.
            // GET_PA_MEM_DEFAULT_ADJUSTMENTS looks these up by the current zone, and a missing key
            // throws KeyNotFoundException.
            __memColHueRegionMin.Clear();
            __memColHueRegionMin.Add("SKIN", 315);
            __memColHueRegionMin.Add("SKY", 195);
            __memColHueRegionMin.Add("GREENERY", 75);

            __memColHueRegionMax = new Dictionary<string, int>(MEMORY_COLOR_MAX);
            __memColHueRegionMax.Clear();
            __memColHueRegionMax.Add("SKIN", 45);
            __memColHueRegionMax.Add("SKY", 285);
            __memColHueRegionMax.Add("GREENERY", 165);
        }

        //--------------------------------------------------------------------------------------------


        private void SetDefaultAdjustments(bool all_zones)
        {
            string memColZone;
            String return_zone = null;
            memColZone = null;

            // ApplyDefaultValues and UploadMemoryColorSettings only act on the zone in
            // __memColorSelectionText. Resetting every zone therefore means pointing that field at
            // each key in turn, after saving the caller's zone.
            if (all_zones)
            {
                return_zone = __memColorSelectionText;
                // for all the memory color zones, set defaults
                foreach (string memory_color_zone in __memColArray.Keys)
                {
                    // Each zone is reset and then uploaded before the next one, so every zone gets
                    // its own SET_PA_MEM intent.
                    memColZone = memory_color_zone;
                    __memColorSelectionText = memColZone;
                    ApplyDefaultValues();
                    UploadMemoryColorSettings();
                }
                // Restoring here keeps the user's selection; without it the selection would end on
                // whichever key was enumerated last.
                __memColorSelectionText = return_zone;
            }
            else
            {
                // Apply default values to current memory color zone
                ApplyDefaultValues();
                UploadMemoryColorSettings();
            }
        }

        //-----------------------------------------------------------------------------

        private void ApplyDefaultValues()
        {
            // Resets the current zone by copying the region min, max, mid and adj of hue,
            // saturation and value from the defaults, field by field. The values are written into
            // the working entry's own objects rather than swapping objects. The enable flag comes
            // from MemCol's default.
            bool defaultAdjEnable = true;
            string memColZoneValue;
            String memColZone = null;
            memColZoneValue = null;
            uint defaultAdjHueRegionMid;
            uint defaultAdjHueRegionMin;
            uint defaultAdjHueRegionMax;
            int defaultAdjHueAdj;
            uint defaultAdjSatRegionMid;
            uint defaultAdjSatRegionMin;
            uint defaultAdjSatRegionMax;
            int defaultAdjSatAdj;
            uint defaultAdjValRegionMid;
            uint defaultAdjValRegionMin;
            uint defaultAdjValRegionMax;
            int defaultAdjValAdj;
            int count;

            // for the current memory color zone
            defaultAdjHueRegionMid = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjHue().regionMid;
            defaultAdjHueRegionMin = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjHue().regionMin;
            defaultAdjHueRegionMax = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjHue().regionMax;
            defaultAdjHueAdj = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjHue().adj;
            defaultAdjSatRegionMid = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjSat().regionMid;
            defaultAdjSatRegionMin = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjSat().regionMin;
            defaultAdjSatRegionMax = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjSat().regionMax;
            defaultAdjSatAdj = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjSat().adj;
            defaultAdjValRegionMid = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjVal().regionMid;
            defaultAdjValRegionMin = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjVal().regionMin;
            defaultAdjValRegionMax = (uint)__memColArrayDefaultValues[__memColorSelectionText].GetAdjVal().regionMax;
            defaultAdjValAdj = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjVal().adj;

            // Writes go through the getters, so these assignments change the objects held by the
            // working entry.
            __memColArray[__memColorSelectionText].GetAdjHue().regionMid = (int)defaultAdjHueRegionMid;
            __memColArray[__memColorSelectionText].GetAdjHue().regionMin = (int)defaultAdjHueRegionMin;
            __memColArray[__memColorSelectionText].GetAdjHue().regionMax = (int)defaultAdjHueRegionMax;
            __memColArray[__memColorSelectionText].GetAdjHue().adj = (int)defaultAdjHueAdj;
            __memColArray[__memColorSelectionText].GetAdjSat().regionMid = (int)defaultAdjSatRegionMid;
            __memColArray[__memColorSelectionText].GetAdjSat().regionMin = (int)defaultAdjSatRegionMin;
            __memColArray[__memColorSelectionText].GetAdjSat().regionMax = (int)defaultAdjSatRegionMax;
            __memColArray[__memColorSelectionText].GetAdjSat().adj = (int)defaultAdjSatAdj;
            __memColArray[__memColorSelectionText].GetAdjVal().regionMid = (int)defaultAdjValRegionMid;
            __memColArray[__memColorSelectionText].GetAdjVal().regionMin = (int)defaultAdjValRegionMin;
            __memColArray[__memColorSelectionText].GetAdjVal().regionMax = (int)defaultAdjValRegionMax;
            __memColArray[__memColorSelectionText].GetAdjVal().adj = (int)defaultAdjValAdj;
            __memColArray[__memColorSelectionText].SetAdjEnable((bool)new MemCol().DefAdjEnable);
            // Counts zones whose enable flag is true, including the zone just reset. Example: if
            // DefAdjEnable is false and SKY and GREENERY are both disabled, a SKIN reset leaves
            // count at 0.
            count = 0;

            foreach (string __memColHueRegionTrans in __memColArray.Keys)
            {
                memColZone = __memColHueRegionTrans;
                if (__memColArray[memColZone].GetAdjEnable() == defaultAdjEnable)
                {
                    count = count + 1;
                }
            }

            // When no zone is enabled, the flags shared by all zones go back to MemCol defaults in
            // every zone: contrast, color and six-zone protection, with blending forced on. If any
            // zone is still enabled, those shared flags are kept.
            if (count == 0)
            {
                foreach (string __memColHueRegionTransValue in __memColArray.Keys)
                {
                    memColZoneValue = __memColHueRegionTransValue;
                    __memColArray[memColZoneValue].SetProtectContrast((bool)new MemCol().DefAdjProtectContrast);
                    __memColArray[memColZoneValue].GetAdjHue().memColorProtect = (bool)new MemCol().DefAdjProtectColor;
                    __memColArray[memColZoneValue].GetAdjSat().memColorProtect = (bool)new MemCol().DefAdjProtectColor;
                    __memColArray[memColZoneValue].GetAdjVal().memColorProtect = (bool)new MemCol().DefAdjProtectColor;
                    __memColArray[memColZoneValue].SetProtectSixZone((bool)new MemCol().DefAdjProtectSixZone);
                    __memColArray[memColZoneValue].SetBlendingEnable(true);
                }
            }
            // Trapezoid edges of saturation and value are cleared to their type's default for the
            // current zone only; hue edges are not touched here.
            __memColArray[__memColorSelectionText].GetAdjSat().trapezoidEdgeLeft = default(TRAPEZOID_EDGE);
            __memColArray[__memColorSelectionText].GetAdjSat().trapezoidEdgeRight = default(TRAPEZOID_EDGE);
            __memColArray[__memColorSelectionText].GetAdjVal().trapezoidEdgeLeft = default(TRAPEZOID_EDGE);
            __memColArray[__memColorSelectionText].GetAdjVal().trapezoidEdgeRight = default(TRAPEZOID_EDGE);
        }

        //--------------------------------------------------------------------------------------------


        private void UploadMemoryColorSettings()
        {
            // push settings
            Intent uploadSet;
            uploadSet = null;
            string zoneStr;
            zoneStr = null;

            // Builds a SET_PA_MEM intent with flag "force", the zone as subblock and the current
            // working settings, then runs it. This is the only intent this class builds.
            uploadSet = new Intent();
            uploadSet.Action = "SET_PA_MEM";
            uploadSet.SetData("flag", "force");

            // The outgoing subblock name for GREENERY is "foliage"; SKIN and SKY are passed as
            // stored, in upper case.
            if (__memColorSelectionText == "GREENERY")
            {
                zoneStr = "foliage";
            }
            else
            {
                zoneStr = __memColorSelectionText;
            }

            uploadSet.SetData("subblock", zoneStr);
            // The stored object itself is attached, not a clone.
            uploadSet.SetData("settings", __memColArray[__memColorSelectionText]);
            uploadSet.Run();
        }

        //-----------------------------------------------------------------

        private void SetCurrentZone(string zone_name)
        {
            string zone = null;
            zone = "";

            // Matching is case-insensitive through ToUpper, and FOLIAGE is an alias for GREENERY.
            // A null name throws NullReferenceException at this first ToUpper call.
            if (zone_name.ToUpper() == "SKIN")
            {
                zone = "SKIN";
            }

            else if (zone_name.ToUpper() == "SKY")
            {
                zone = "SKY";
            }

            else if (zone_name.ToUpper() == "GREENERY")
            {
                zone = "GREENERY";
            }

            else if (zone_name.ToUpper() == "FOLIAGE")
            {
                zone = "GREENERY";
            }

            // Any name that maps to no key of __memColArray leaves the current zone unchanged; for
            // example, "water" keeps the previous selection.
            if (__memColArray.ContainsKey(zone))
            {
                __memColorSelectionText = zone;
            }
        }

        //----------------------------------------------------------------------------------

        private void SetMemoryColorSettings(PA_MEM_COL_ADJS settings)
        {
            // set settings
            PA_MEM_COL_ADJS memColAdj;
            string memColZone = null;
            // The incoming object is cloned, so the stored entry is not the sender's object.
            memColAdj = settings.Clone();
            __memColArray[__memColorSelectionText] = memColAdj;

            // Contrast, color-protect, six-zone-protect and blending flags are treated as shared:
            // the values just received are copied to every zone, including the current one. Only
            // the current zone is uploaded afterwards, so the other zones' new flags are not
            // pushed here.
            foreach (string MemColZoneVal in __memColArray.Keys)
            {
                memColZone = MemColZoneVal;
                __memColArray[memColZone].SetProtectContrast(memColAdj.GetProtectContrast());
                __memColArray[memColZone].GetAdjHue().memColorProtect = memColAdj.GetAdjHue().memColorProtect;
                __memColArray[memColZone].GetAdjSat().memColorProtect = memColAdj.GetAdjSat().memColorProtect;
                __memColArray[memColZone].GetAdjVal().memColorProtect = memColAdj.GetAdjVal().memColorProtect;
                __memColArray[memColZone].SetProtectSixZone(memColAdj.GetProtectSixZone());
                __memColArray[memColZone].SetBlendingEnable(memColAdj.GetBlendingEnable());
            }

            // push settings
            UploadMemoryColorSettings();
        }

        //------------------------------------------------------------------------------

        private PA_MEM_COL_ADJS GetMemoryColorSettings()
        {
            // Hands out a clone, so callers get an object separate from the stored entry.
            PA_MEM_COL_ADJS memColAdj;
            memColAdj = null;

            // push current settings
            memColAdj = __memColArray[__memColorSelectionText].Clone();
            return memColAdj;
        }

        //-----------------------------------------------------------------

        private bool IsMemoryColorSharedSettingsEnabled()
        {
            int count;
            string memColZone;
            memColZone = null;
            count = 0;
            bool answer;

            // Returns true when at least one zone has its enable flag set. With an empty
            // dictionary the count stays 0 and the result is false.
            foreach (string _memColArray in __memColArray.Keys)
            {
                memColZone = _memColArray;
                if (__memColArray[memColZone].GetAdjEnable())
                {
                    count = count + 1;
                }
            }

            if (count > 0)
            {
                answer = true;
            }

            else
            {
                answer = false;
            }

            return answer;
        }

        //----------------------------------------------------------------------------------

        private int[] GetToggleZoneValues()
        {
            int[] valuesToReturn;
            valuesToReturn = null;

            // The array has six slots: 0 to 2 are always zero, and 3 to 5 hold the current zone's
            // hue, saturation and value adj. Example: adj values 12, -4 and 0 give [0, 0, 0, 12,
            // -4, 0].
            valuesToReturn = new int[6];
            valuesToReturn[0] = 0;
            valuesToReturn[1] = 0;
            valuesToReturn[2] = 0;
            valuesToReturn[3] = (int)__memColArray[__memColorSelectionText].GetAdjHue().adj;
            valuesToReturn[4] = (int)__memColArray[__memColorSelectionText].GetAdjSat().adj;
            valuesToReturn[5] = (int)__memColArray[__memColorSelectionText].GetAdjVal().adj;

            return valuesToReturn;
        }

        //----------------------------------------------------------------------------------

        private void HandleIntent(Intent intent)
        {
            // A null intent is ignored. Actions are compared ignoring case. The GET and TOGGLE
            // branches write results onto the same intent for the caller to read, and an unmatched
            // action falls through with no effect.
            if (intent == null)
            {
                return;
            }

            string action;
            PA_MEM_COL_ADJS memColAdj;
            PA_MEM_COL_ADJS memColAdjHueToggle;
            action = intent.Action;
            memColAdj = null;
            memColAdjHueToggle = null;

            int memColHueRegionTrans;
            int memColSatuRegionTrans;
            int memColValRegionTrans;
            int DefaultValRegionTrans;
            int DefaultSatuRegionTrans;
            int DefaultHueRegionTrans;

            if (action.Equals("SET_PA_MEM_DEFAULT_ADJUSTMENTS", StringComparison.InvariantCultureIgnoreCase))
            {
                bool all_zones;
                // The cast throws if all_zones is missing or is not a Boolean.
                all_zones = (bool)intent.GetData("all_zones");
                SetDefaultAdjustments(all_zones);
            }

            else if (action.Equals("GET_PA_MEM_DEFAULT_ADJUSTMENTS", StringComparison.InvariantCultureIgnoreCase))
            {
                // The defaults entry is passed as the stored object, not a clone.
                intent.SetData("defaults", __memColArrayDefaultValues[__memColorSelectionText]);
                intent.SetData("hue_allowable_min", __memColHueRegionMin[__memColorSelectionText]);
                intent.SetData("hue_allowable_max", __memColHueRegionMax[__memColorSelectionText]);
            }

            else if (action.Equals("SET_PA_MEM_SELECTED_ZONE", StringComparison.InvariantCultureIgnoreCase))
            {
                string zone;
                // The as cast yields null for a missing or non-string value, which SetCurrentZone
                // then meets at ToUpper.
                zone = intent.GetData("selected_zone_text") as string;
                SetCurrentZone(zone);
            }

            else if (action.Equals("SET_PA_MEM_ZONE_SETTINGS", StringComparison.InvariantCultureIgnoreCase))
            {
                // get settings
                memColAdj = intent.GetData("settings") as PA_MEM_COL_ADJS;

                // Data of the wrong type arrives as null through the as cast and is logged,
                // leaving settings unchanged.
                if (memColAdj != null)
                {
                    // set settings
                    SetMemoryColorSettings(memColAdj);
                }
                else
                {
                    LOG.Error("Memory Color Service", "SET_PA_MEM_ZONE_SETTINGS: Error, bad data received.");
                }
            }

            else if (action.Equals("GET_PA_MEM_ZONE_SETTINGS", StringComparison.InvariantCultureIgnoreCase))
            {
                // get current settings
                memColAdj = GetMemoryColorSettings();
                // fill the data
                intent.SetData("settings", memColAdj);
                // The current zone goes out as a clone, while settings_all_zones is the live
                // dictionary itself.
                intent.SetData("settings_all_zones", __memColArray);
            }

            else if (action.Equals("GET_PA_MEM_ZONE_SHARED_SETTINGS_ENABLED_STATE", StringComparison.InvariantCultureIgnoreCase))
            {
                bool bAdjEnable;

                bAdjEnable = IsMemoryColorSharedSettingsEnabled();

                // fill the data
                intent.SetData("enabled", bAdjEnable);
            }

            else if (action.Equals("TOGGLE_PA_MEM_HUE_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
            {
                // Toggle actions only report the default and current adj side by side for the
                // caller; no state in the service changes. Example: a default hue adj of 0 and a
                // current one of 15 give default_hue 0 and current_hue 15.
                DefaultHueRegionTrans = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjHue().adj;
                memColHueRegionTrans = (int)__memColArray[__memColorSelectionText].GetAdjHue().adj;
                intent.SetData("default_hue", DefaultHueRegionTrans);
                intent.SetData("current_hue", memColHueRegionTrans);
            }

            else if (action.Equals("TOGGLE_PA_MEM_SATURATION_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
            {
                DefaultSatuRegionTrans = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjSat().adj;
                memColSatuRegionTrans = (int)__memColArray[__memColorSelectionText].GetAdjSat().adj;
                intent.SetData("default_saturation", DefaultSatuRegionTrans);
                intent.SetData("current_saturation", memColSatuRegionTrans);
            }

            else if (action.Equals("TOGGLE_PA_MEM_BRIGHTNESS_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
            {
                DefaultValRegionTrans = (int)__memColArrayDefaultValues[__memColorSelectionText].GetAdjVal().adj;
                memColValRegionTrans = (int)__memColArray[__memColorSelectionText].GetAdjVal().adj;
                intent.SetData("default_brightness", DefaultValRegionTrans);
                intent.SetData("current_brightness", memColValRegionTrans);
            }

            //  toggle values 
            else if (action.Equals("GET_PA_MEM_TOGGLE_ZONE_VALUES", StringComparison.InvariantCultureIgnoreCase))
            {
                intent.SetData("toggle_zone_values", GetToggleZoneValues());
            }
        }

        //----------------------------------------------------------------------------------

        protected virtual void Dispose(bool disposing)
        {
            // ReleaseResources runs only on the call from Dispose(), not when disposing is false.
            if (disposing)
            {
                ReleaseResources();
            }
        }
        //----------------------------------------------------------------------------------
        public sealed override void Dispose()
        {
            // Dispose() is sealed, so subclasses extend cleanup by overriding Dispose(bool);
            // finalization is suppressed once release has run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        //----------------------------------------------------------------------------------
    }

}
