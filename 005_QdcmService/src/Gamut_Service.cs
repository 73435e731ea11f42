/*
 * Holds a list of selectable gamut-map presets and user extension files, remembers which one is
 * picked, and on request turns that pick into fine and coarse gamut-map entry tables, which it
 * sends out as a SET_GAMUT_MAP intent. Every request arrives through HandleIntent. It dispatches
 * on the intent's action and writes a "[Gamut Service] RECV:<action>" text into the intent's
 * "response". The constructor fills the list with eight built-in presets and picks the first
 * (sRGB), so an update before any SET_USERPICK_GM uses sRGB. The 13x13x13 hardware flag is shared
 * state, read both when an extension file is checked and when its entries are loaded, so it only
 * affects calls made after SET_3DLUT_HW_CONFIG.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Talvavan.RALDALIN.Tools.Framework;
using LANROREX;
using QDCMTYPES;

namespace QdcmService
{
    public class Gamut_Service : Service, IDisposable
    {
        /// <summary>
        /// Listbox index from the last SET_USERPICK_GM, 0 at start. UpdateGMAdjustment only checks
        /// whether it is negative; the map itself comes from __userPickGMItem.
        /// </summary>
        private int __userPickGM;
        /// <summary>
        /// Picked entry, which must hold an ItemUserPickGM because UpdateGMAdjustment casts it.
        /// SET_USERPICK_GM stores index and item independently, so they are never checked against
        /// each other or against __GMs.
        /// </summary>
        private object __userPickGMItem;
        private int __initialGM;
        /// <summary>
        /// False until SET_3DLUT_HW_CONFIG sets it. It selects the 13x13x13 path for extension
        /// files and is passed to the upload check in AddUserPickGMExtension.
        /// </summary>
        private bool __has3DLUT_13x13x13;

        /// <summary>
        /// The eight built-in presets in AddUserPickGMPresets order, followed by accepted
        /// extensions in the order they were added. No code here removes entries.
        /// </summary>
        private List<QDCMTYPES.ItemUserPickGM> __GMs;

        public Gamut_Service()
        {
            this.Name = "Gamut Service";
            Initialize();
        }

        private void ReleaseResources()
        {
        }

        protected override void RegisterHandlers()
        {
            // All six actions share one handler; HandleIntent tells them apart by intent.Action.
            SetIntentHandler("ADD_USERPICK_GM_EXTENSION", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_USERPICK_GM_PRESETS", new IntentHandler(HandleIntent));
            SetIntentHandler("SET_USERPICK_GM", new IntentHandler(HandleIntent));
            SetIntentHandler("GET_USERPICK_GM", new IntentHandler(HandleIntent));
            SetIntentHandler("SET_3DLUT_HW_CONFIG", new IntentHandler(HandleIntent));
            SetIntentHandler("UPDATE_GM_ADJUSTMENT", new IntentHandler(HandleIntent));
        }

        protected override void RegisterDataTypes()
        {
            // Describes the data keys each action reads or writes. SET_USERPICK_GM and
            // UPDATE_GM_ADJUSTMENT are each registered with two keys.
            this.SetDataType("ADD_USERPICK_GM_EXTENSION", new string[] { "file_name", "loads extensions found in file"});
            this.SetDataType("GET_USERPICK_GM_PRESETS", new string[] { "presets", "retrieves list of presets"});
            this.SetDataType("SET_USERPICK_GM", new string[] { "index", "index of selected item in listbox"});
            this.SetDataType("SET_USERPICK_GM", new string[] { "item", "object of selected item in listbox"});
            this.SetDataType("GET_USERPICK_GM", new string[] { "index", "index of selected item in listbox"});
            this.SetDataType("SET_3DLUT_HW_CONFIG", new string[] { "3dlut_13x13x13", "flag if HW is 3DLUT with 13x13x13 coarse" });
            this.SetDataType("UPDATE_GM_ADJUSTMENT", new string[] { "entries", "gamut map entries"});
            this.SetDataType("UPDATE_GM_ADJUSTMENT", new string[] { "coarse", "gamut map coarse entries"});
        }

        private void Initialize()
        {
            __GMs = new List<ItemUserPickGM>();
            __userPickGM = 0;
            __userPickGMItem = new object();
            __has3DLUT_13x13x13 = false;

            // The presets must be added before element 0 is read. With the eight presets, the
            // default pick is the sRGB entry, which matches __userPickGM = 0.
            AddUserPickGMPresets();
            __userPickGMItem = __GMs[0];
        }

        private void SetUserPickedGM(int index, object item)
        {
            __userPickGM = index;
            __userPickGMItem = item;
        }

        private int GetUserPickedGM()
        {
            return __userPickGM;
        }

        private void AddUserPickGMPresets()
        {
            if (__GMs == null)
            {
                return;
            }

            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_SRGB));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_SNTSC));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_DCIP3));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_ADOBE_RGB));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_EBU));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_ITU_R_BT_601));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_SMPTE_169_170M));
            __GMs.Add(new ItemUserPickGM(UserPickGM.USER_PICK_GM_ITU_R_BT_709));
        }

        private List<object> GetUserPickGMPresets()
        {
            List<object> presets = null;
            ItemUserPickGM preset = null;

            // Builds a new list, so callers cannot add to or remove from __GMs through it, though
            // the items are the same objects.
            presets = new List<object>();
            foreach (ItemUserPickGM itemUserPickGM in __GMs)
            {
                preset = itemUserPickGM;
                presets.Add(preset);
            }

            return presets;
        }

        private object AddUserPickGMExtension(string file)
        {
            ItemUserPickGM itemUserPickGM = null;

            // The duplicate check compares the new item with each stored one using ==. A match
            // makes the method return null without locking the file.
            itemUserPickGM = new ItemUserPickGM(file);
            bool canAdd = true;
            foreach (ItemUserPickGM gm in __GMs)
            {
                if (itemUserPickGM == gm)
                {
                    canAdd = false;
                    break;
                }
            }

            // The file must also pass GamutMapUtils' upload check for the current 13x13x13 flag.
            // Only then is the file locked and the item appended and returned; otherwise the
            // caller receives null in "preset".
            if (canAdd && GamutMapUtils.CanUploadGlobalGAMUTMAPfrom(file, __has3DLUT_13x13x13))
            {
                itemUserPickGM.LockExtensionFile();
                __GMs.Add(itemUserPickGM);
            }
            else
            {
                return null;
            }

            return itemUserPickGM;
        }

        private void UpdateGMAdjustment()
        {
            GAMUTMAPEntry[] gmEntries = null;
            GAMUTMAPEntry[] gmEntriesCoarse = null;
            string extensionFile = null;
            UserPickGM userPickGM = UserPickGM.USER_PICK_GM_SRGB;
            ItemUserPickGM itemUserPickGM;

            // A negative index skips the update entirely; no other index value changes what is
            // uploaded.
            if (__userPickGM < 0)
            {
                return;
            }

            gmEntries = null;
            gmEntriesCoarse = null;

            // This cast needs an ItemUserPickGM to be stored. Initialize stores the sRGB preset,
            // and SET_USERPICK_GM replaces it with the selected item.
            itemUserPickGM = (ItemUserPickGM)__userPickGMItem;
            userPickGM = itemUserPickGM.GetUserPickGM();
            extensionFile = itemUserPickGM.GetExtensionFileGM();

            // Built-in presets take their fine and coarse tables from GAMUTMAPs. Only
            // USER_PICK_GM_UNKNOWN items fall through to their extension file.
            if (userPickGM != UserPickGM.USER_PICK_GM_UNKNOWN)
            {
                gmEntries = new GAMUTMAPs().GetGAMUTMAPEntriesFor(userPickGM);
                gmEntriesCoarse = new GAMUTMAPs().GetCoarseGAMUTMAPEntriesFor(userPickGM);
            }
            else if (extensionFile != null)
            {
                // On 13x13x13 hardware only the coarse table is allocated and gmEntries stays
                // null; if the file fills it, that pair is uploaded at once. If reading fails, the
                // code falls through to the 17x17x17 fine and 5x5x5 coarse layout.
                if (__has3DLUT_13x13x13)
                {
                    gmEntriesCoarse = new GAMUTMAPEntry[GamutMapUtils.GetGM13x13x13EntriesSize()];
                    if (GamutMapUtils.PopulateGMfromFile(extensionFile, gmEntries, gmEntriesCoarse, __has3DLUT_13x13x13))
                    {
                        UploadGlobalGM(gmEntries, gmEntriesCoarse);
                        return;
                    }
                }

                gmEntries = new GAMUTMAPEntry[GamutMapUtils.GetGM17x17x17EntriesSize()];
                gmEntriesCoarse = new GAMUTMAPEntry[GamutMapUtils.GetGM5x5x5EntriesSize()];
                // A failed read here logs and returns without sending SET_GAMUT_MAP.
                if (!GamutMapUtils.PopulateGMfromFile(extensionFile, gmEntries, gmEntriesCoarse, __has3DLUT_13x13x13))
                {
                    LOG.Error("Gamut", "Unable to retrieve GM Entries from extension file");
                    return;
                }

                // A file that supplies only fine entries leaves the coarse table empty, so the
                // coarse table is derived from the fine one.
                if (new GAMUTMAPs().isEmpty(gmEntriesCoarse))
                {
                    gmEntriesCoarse = new GAMUTMAPs().GetCoarseGAMUTMAPEntriesFromFine(gmEntries);
                }
            }
            else
            {
                LOG.Error("Gamut", "Extension File is not supported");
            }

            UploadGlobalGM(gmEntries, gmEntriesCoarse);
        }

        /// <summary>
        /// Sends both tables under "gm_entries" and "gm_entries_coarse", then turns the outcome
        /// into a message. Error status gives "Error", an empty reply gives "No Response", and
        /// otherwise the reply text is used, which is null if the reply is missing or not a string.
        /// The message is written back to this outgoing intent, not to the intent that asked for
        /// the update.
        /// </summary>
        private void UploadGlobalGM(GAMUTMAPEntry[] gmEntries, GAMUTMAPEntry[] gmEntriesCoarse)
        {
            Intent intent = null;
            string responseMessage = null;
            string response = null;

            intent = new Intent();
            intent.Action = "SET_GAMUT_MAP";
            intent.SetData("gm_entries", gmEntries);
            intent.SetData("gm_entries_coarse", gmEntriesCoarse);
            intent.Run();

            responseMessage = null;
            if (intent.Status == IntentStatus.Error)
            {
                responseMessage = "Error";
            }
            else
            {
                // Populating data
                response = intent.GetData("response") as string;
                responseMessage = (response == string.Empty) ? "No Response" : response;
            }

            intent.SetData("response", responseMessage);
        }

        private void HandleIntent(Intent intent)
        {
            // A null intent returns at once and gets no response.
            if (intent == null)
            {
                return;
            }

            string action = null;

            // Request Actions
            // GET_USERPICK_GM_PRESETS
            // UPDATE_GM_ADJUSTMENT
            // SET_USERPICK_GM
            // GET_USERPICK_GM
            action = intent.Action;
            // Action must be non-null, since Equals is called on it. Matching ignores case under
            // the invariant culture, and an action that matches no branch gets no response.
            if (action.Equals("GET_USERPICK_GM_PRESETS", StringComparison.InvariantCultureIgnoreCase))
            {
                string get_user_pick_gm_presets_description = null;

                get_user_pick_gm_presets_description = String.Format("[Gamut Service] RECV:{0}", action);
                
                // Populating data
                intent.SetData("presets", GetUserPickGMPresets());

                intent.SetData("response", get_user_pick_gm_presets_description);
            }
            else if (action.Equals("ADD_USERPICK_GM_EXTENSION", StringComparison.InvariantCultureIgnoreCase))
            {
                string add_gm_extension_description = null;
                string file = null;
                object preset = null;

                add_gm_extension_description = String.Format("[Gamut Service] RECV:{0}", action);

                // A missing or non-string file_name arrives as null and is passed on unchanged.
                file = intent.GetData("file_name") as string;
                preset = this.AddUserPickGMExtension(file);

                // Populating data
                intent.SetData("preset", preset);

                intent.SetData("response", add_gm_extension_description);
            }
            else if (action.Equals("SET_USERPICK_GM", StringComparison.InvariantCultureIgnoreCase))
            {
                string set_user_pick_gm_description = null;
                int index = 0;
                object item = null;

                set_user_pick_gm_description = String.Format("[Gamut Service] RECV:{0}", action);

                // The unboxing cast throws if "index" is missing or not a boxed int. The item is
                // stored with no type check.
                index = (int)intent.GetData("index");
                item = intent.GetData("item");

                this.SetUserPickedGM(index, item);

                intent.SetData("response", set_user_pick_gm_description);
            }
            else if (action.Equals("GET_USERPICK_GM", StringComparison.InvariantCultureIgnoreCase))
            {
                string get_user_pick_gm_description = null;
                int index = 0;

                get_user_pick_gm_description = String.Format("[Gamut Service] RECV:{0}", action);

                // Only the stored index is returned; the picked item is not sent back.
                index = this.GetUserPickedGM();

                // Populating data
                intent.SetData("index", index);

                intent.SetData("response", get_user_pick_gm_description);
            }
            else if (action.Equals("UPDATE_GM_ADJUSTMENT", StringComparison.InvariantCultureIgnoreCase))
            {
                string get_user_pick_gm_description = null;

                get_user_pick_gm_description = String.Format("[Gamut Service] RECV:{0}", action);

                // The update runs before the RECV response is set, and its own outcome is not
                // reported in this intent.
                this.UpdateGMAdjustment();

                intent.SetData("response", get_user_pick_gm_description);
            }
            else if (action.Equals("SET_3DLUT_HW_CONFIG", StringComparison.InvariantCultureIgnoreCase))
            {
                string iet_3dlut_hw_config_description = null;

                iet_3dlut_hw_config_description = String.Format("[Gamut Service] RECV:{0}", action);

                // Unboxing throws if the flag is missing or not a bool. Extensions that were
                // already added keep the result of a check made with the earlier value.
                __has3DLUT_13x13x13 = (bool)intent.GetData("3dlut_13x13x13");

                intent.SetData("response", iet_3dlut_hw_config_description);
            }
        }

        /// <summary>
        /// disposing is true only when called from Dispose(); a call with false releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        /// <summary>
        /// Runs the disposing path and suppresses finalization; subclasses extend cleanup by
        /// overriding Dispose(bool).
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
