/*
 * Keeps a default, a custom and a working color-correction matrix, plus a list of enhancement
 * presets and the user's current pick, and serves them through named intents that all reach
 * HandleIntent. The update intents build a matrix from a source matrix, an optional 2.2 gamma and
 * the picked preset's matrix. They scale it by the diagonal of the contributed white-point matrix,
 * flatten it to 33 doubles and send it out in a SET_PCC intent. The white-point matrix is
 * refreshed only by GET_PCC_CORRECTION; until then updates use the matrix Initialize built from
 * 1.0 scale factors. All handlers share the instance fields, so the order in which intents arrive
 * decides which values each upload sees.
 */
using System;
using System.Collections.Generic;

using Talvavan.RALDALIN.Tools.Framework;
using QDCMTYPES;
using LANROREX;

namespace QdcmService
{
    /// <summary>
    /// Intent-driven service: every action it registers goes to HandleIntent, and every piece of
    /// state below is read and written only through those intents.
    /// </summary>
    public class ColorEnhPCC_Service : Service, IDisposable
    {
        #region fields

        private const string INTENT_RESET_MATRIX_VALUES = "RESET_MATRIX_VALUES";
        private const string INTENT_SET_USERPICK_COLORENHPCC_ITEM = "SET_USERPICK_COLORENHPCC_ITEM";
        private const string INTENT_SET_USERPICK_COLORENHPCC = "SET_USERPICK_COLORENHPCC";
        private const string INTENT_GET_USERPICK_COLORENHPCC = "GET_USERPICK_COLORENHPCC";
        private const string INTENT_GET_USERPICK_COLORENHPCC_PRESETS = "GET_USERPICK_COLORENHPCC_PRESETS";
        private const string INTENT_ADD_USERPICK_COLORENHPCC_EXTENSION = "ADD_USERPICK_COLORENHPCC_EXTENSION";
        private const string INTENT_SET_MATRIX_VALUES = "SET_MATRIX_VALUES";
        private const string INTENT_GET_MATRIX_VALUES = "GET_MATRIX_VALUES";
        private const string INTENT_GET_PCC_CORRECTION = "GET_PCC_CORRECTION";
        private const string INTENT_UPDATE_PCC_ADJUSTMENT = "UPDATE_PCC_ADJUSTMENT";
        private const string INTENT_UPDATE_MATRIX_ADJUSTMENT = "UPDATE_MATRIX_ADJUSTMENT";
        private const string INTENT_UPDATE_MATRIX_AND_CECM_ADJUSTMENT = "UPDATE_MATRIX_AND_CECM_ADJUSTMENT";
        private const string INTENT_UPDATE_CECM_ADJUSTMENT = "UPDATE_CECM_ADJUSTMENT";
        /// <summary>
        /// Prefix of the "response" string written back to the caller; each handled action appends
        /// its own action name, e.g. "[ColorEnhPCC Service] RECV:GET_MATRIX_VALUES".
        /// </summary>
        private const string INTENT_RECV_ = "[ColorEnhPCC Service] RECV:";

        /// <summary>
        /// Only its diagonal (r.r, g.g, b.b) is read, as the per-channel scale applied before every
        /// upload; GET_PCC_CORRECTION replaces it when the correction intent returns a PCCM.
        /// </summary>
        private PCCM __pccmContributedWhitePoint;
        /// <summary>
        /// Edited coefficient by coefficient by SET_MATRIX_VALUES with type "CUSTOM" and
        /// overwritten from the default matrix by RESET_MATRIX_VALUES.
        /// </summary>
        private PCCM __pccmCustomMatrix;
        private PCCM __pccmDefaultMatrix;
        /// <summary>
        /// Working matrix: each matrix update first copies its source into it so gamma can be
        /// applied in place, then replaces it with the product with the preset matrix.
        /// </summary>
        private PCCM __pccm;
        /// <summary>
        /// Index of the user's pick as last sent by SET_USERPICK_COLORENHPCC; the update methods
        /// only look up a preset matrix when it is zero or more.
        /// </summary>
        private int __userPickColorEnhPCC;
        /// <summary>
        /// Held as Object because the intent delivers it that way, but the update methods cast it
        /// to ItemUserPickColorEnhPCC, so it must hold one whenever an update intent runs.
        /// </summary>
        private Object __userPickColorEnhPCCItem;
        private int __initialColorEnhPCC;
        /// <summary>
        /// Preset list in insertion order; Initialize relies on index 0 existing, and
        /// ADD_USERPICK_COLORENHPCC_EXTENSION appends file-backed entries after the built-in ones.
        /// </summary>
        private List<ItemUserPickColorEnhPCC> __colorEnhPCCs;

        #endregion

        #region constructor

        public ColorEnhPCC_Service()
            : base()
        {
            this.Name = "ColorEnhPCC Service";
            // Builds the matrices and the preset list before any intent can be handled, so the
            // first-pick cast in the update methods has an item to work on.
            Initialize();
        }
        #endregion
        #region Service Implementation

        /// <summary>
        /// Routes all 13 action names to the same HandleIntent, which then branches on the action
        /// name itself; an action added here also needs a branch there.
        /// </summary>
        protected override void RegisterHandlers()
        {
            this.SetIntentHandler(INTENT_RESET_MATRIX_VALUES, HandleIntent);
            this.SetIntentHandler(INTENT_SET_USERPICK_COLORENHPCC_ITEM, HandleIntent);
            this.SetIntentHandler(INTENT_SET_USERPICK_COLORENHPCC, HandleIntent);
            this.SetIntentHandler(INTENT_GET_USERPICK_COLORENHPCC, HandleIntent);
            this.SetIntentHandler(INTENT_GET_USERPICK_COLORENHPCC_PRESETS, HandleIntent);
            this.SetIntentHandler(INTENT_ADD_USERPICK_COLORENHPCC_EXTENSION, HandleIntent);
            this.SetIntentHandler(INTENT_SET_MATRIX_VALUES, HandleIntent);
            this.SetIntentHandler(INTENT_GET_MATRIX_VALUES, HandleIntent);
            this.SetIntentHandler(INTENT_GET_PCC_CORRECTION, HandleIntent);
            this.SetIntentHandler(INTENT_UPDATE_PCC_ADJUSTMENT, HandleIntent);
            this.SetIntentHandler(INTENT_UPDATE_MATRIX_ADJUSTMENT, HandleIntent);
            this.SetIntentHandler(INTENT_UPDATE_MATRIX_AND_CECM_ADJUSTMENT, HandleIntent);
            this.SetIntentHandler(INTENT_UPDATE_CECM_ADJUSTMENT, HandleIntent);
        }

        /// <summary>
        /// Declares the data keys and value types for each action. The local variables exist only
        /// to supply a runtime Type through GetType(), and their values are never sent.
        /// </summary>
        protected override void RegisterDataTypes()
        {
            String strData = null;
            Object objData = null;
            List<Object> objListData = null;
            int intData = 0;
            double douData = 0.0;
            ValueType valType = null;

            strData = "";
            objData = new Object();
            objListData = new List<Object>();

            String[] host_CPUintentInputData = { "", "" };
            this.SetDataType(INTENT_RESET_MATRIX_VALUES, host_CPUintentInputData);
            // The twelve matrix keys follow row-then-column naming: rg is the green coefficient of
            // the red row, and rc, gc and bc are the c coefficients of the three rows.
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "type", strData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "rr", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "rg", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "rb", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "gr", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "gg", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "gb", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "br", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "bg", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "bb", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "rc", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "gc", douData.GetType());
            this.SetDataType(INTENT_SET_MATRIX_VALUES, "bc", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "type", strData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "rr", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "rg", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "rb", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "gr", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "gg", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "gb", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "br", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "bg", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "bb", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "rc", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "gc", douData.GetType());
            this.SetDataType(INTENT_GET_MATRIX_VALUES, "bc", douData.GetType());
            // "item" is declared as plain Object, so the type check here does not ensure it is an
            // ItemUserPickColorEnhPCC, which is what the update methods cast it to.
            this.SetDataType(INTENT_SET_USERPICK_COLORENHPCC, "index", intData.GetType());
            this.SetDataType(INTENT_SET_USERPICK_COLORENHPCC, "item", objData.GetType());
            this.SetDataType(INTENT_GET_USERPICK_COLORENHPCC, "index", intData.GetType());
            this.SetDataType(INTENT_GET_USERPICK_COLORENHPCC_PRESETS, "presets", objListData.GetType());
            this.SetDataType(INTENT_ADD_USERPICK_COLORENHPCC_EXTENSION, "file_name", strData.GetType());
            this.SetDataType(INTENT_ADD_USERPICK_COLORENHPCC_EXTENSION, "preset", objData.GetType());
            this.SetDataType(INTENT_UPDATE_PCC_ADJUSTMENT, "r", douData.GetType());
            this.SetDataType(INTENT_UPDATE_PCC_ADJUSTMENT, "g", douData.GetType());
            this.SetDataType(INTENT_UPDATE_PCC_ADJUSTMENT, "b", douData.GetType());
            this.SetDataType(INTENT_UPDATE_MATRIX_ADJUSTMENT, "type", strData.GetType());
            // Declared as a string, not a bool; HandleIntent turns on gamma only for the exact
            // text "true".
            this.SetDataType(INTENT_UPDATE_MATRIX_ADJUSTMENT, "gammaCorrection", strData.GetType());
            this.SetDataType(INTENT_UPDATE_MATRIX_AND_CECM_ADJUSTMENT, "gammaCorrection", strData.GetType());
            this.SetDataType(INTENT_UPDATE_CECM_ADJUSTMENT, "", douData.GetType());
        }

        #endregion
        #region Process Request Methods

        /// <summary>
        /// Order matters here: the preset list must be filled before index 0 is read, or the list
        /// indexer throws ArgumentOutOfRangeException on an empty list. The pick index 0 set here
        /// matches the item stored from position 0.
        /// </summary>
        private void Initialize()
        {
            __pccmContributedWhitePoint = new PCCM(new RgbScaleFactor(1.0, 1.0, 1.0));
            __pccmCustomMatrix = new PCCM();
            __pccmDefaultMatrix = new PCCM();
            __pccm = new PCCM();
            __colorEnhPCCs = new List<ItemUserPickColorEnhPCC>();
            __userPickColorEnhPCC = 0;
            __userPickColorEnhPCCItem = new Object();

            AddUserPickColorEnhPCCPresets();
            __userPickColorEnhPCCItem = __colorEnhPCCs[0];
        }

        /// <summary>
        /// Runs a GET_CURRENT_CORRECTION intent and, only when it returns a PCCM under "pccm",
        /// replaces the white-point matrix; on error or any other data type the previous matrix
        /// stays in use for later uploads.
        /// </summary>
        private void GetContributedPCCM()
        {
            Intent getIntent = new Intent();
            getIntent.Action = "GET_CURRENT_CORRECTION";
            getIntent.Run();

            String intentResponse = null;
            if (getIntent.Status == IntentStatus.Error)
            {
                intentResponse = "Error";
            }
            else if (getIntent.GetData("pccm") is PCCM)
            {
                PCCM pccmResult = getIntent.GetData("pccm") as PCCM;
                __pccmContributedWhitePoint = pccmResult;
                intentResponse = "successfully retrieved current pccm values";
            }
            else
            {
                intentResponse = "unable to retrieve current pccm values";
            }

            // The status text is written onto the outgoing getIntent, not onto the intent that
            // HandleIntent received; that caller only gets the RECV string.
            getIntent.SetData("response", intentResponse);
        }

        /// <summary>
        /// Raises every row's r, g, b and c coefficient to the power gamma in place; the other
        /// coefficients (rg, gb, rb, rr, gg, bb, rgb) are left as they are. With gamma 2.2, 0.5
        /// becomes about 0.2176 while 0.0 and 1.0 stay unchanged, and Math.Pow returns NaN for a
        /// negative coefficient.
        /// </summary>
        private void ApplyGammaToPCCM(PCCM pccm, double gamma)
        {
            pccm.r.r = Math.Pow(pccm.r.r, gamma);
            pccm.r.g = Math.Pow(pccm.r.g, gamma);
            pccm.r.b = Math.Pow(pccm.r.b, gamma);
            pccm.r.c = Math.Pow(pccm.r.c, gamma);

            pccm.g.r = Math.Pow(pccm.g.r, gamma);
            pccm.g.g = Math.Pow(pccm.g.g, gamma);
            pccm.g.b = Math.Pow(pccm.g.b, gamma);
            pccm.g.c = Math.Pow(pccm.g.c, gamma);

            pccm.b.r = Math.Pow(pccm.b.r, gamma);
            pccm.b.g = Math.Pow(pccm.b.g, gamma);
            pccm.b.b = Math.Pow(pccm.b.b, gamma);
            pccm.b.c = Math.Pow(pccm.b.c, gamma);
        }

        /* Reset custom matrix to the default values */
        private void ResetCustomMatrixValues()
        {
            // The argument order is (source, destination): the default matrix's values go into the
            // custom matrix.
            PCCMatrixUtils.CopyPCCMValues(__pccmDefaultMatrix, __pccmCustomMatrix);
        }

        /* Set custom matrix values */
        private void SetCustomMatrixValues(Intent intent)
        {
            // Each GetData result is unboxed with a (double) cast, so a missing key or a value of
            // another boxed type such as int throws InvalidCastException or NullReferenceException
            // before later coefficients are written, leaving the matrix partly updated.
            __pccmCustomMatrix.r.r = (double)intent.GetData("rr");
            __pccmCustomMatrix.r.g = (double)intent.GetData("rg");
            __pccmCustomMatrix.r.b = (double)intent.GetData("rb");

            __pccmCustomMatrix.g.r = (double)intent.GetData("gr");
            __pccmCustomMatrix.g.g = (double)intent.GetData("gg");
            __pccmCustomMatrix.g.b = (double)intent.GetData("gb");

            __pccmCustomMatrix.b.r = (double)intent.GetData("br");
            __pccmCustomMatrix.b.g = (double)intent.GetData("bg");
            __pccmCustomMatrix.b.b = (double)intent.GetData("bb");

            __pccmCustomMatrix.r.c = (double)intent.GetData("rc");
            __pccmCustomMatrix.g.c = (double)intent.GetData("gc");
            __pccmCustomMatrix.b.c = (double)intent.GetData("bc");
        }

        /* Get custom matrix values */
        private void GetCustomMatrixValues(Intent intent)
        {
            // Writes the twelve coefficients back onto the caller's intent under the same keys
            // SET_MATRIX_VALUES reads, so a get followed by a set round-trips them.
            intent.SetData("rr", __pccmCustomMatrix.r.r);
            intent.SetData("rg", __pccmCustomMatrix.r.g);
            intent.SetData("rb", __pccmCustomMatrix.r.b);

            intent.SetData("gr", __pccmCustomMatrix.g.r);
            intent.SetData("gg", __pccmCustomMatrix.g.g);
            intent.SetData("gb", __pccmCustomMatrix.g.b);

            intent.SetData("br", __pccmCustomMatrix.b.r);
            intent.SetData("bg", __pccmCustomMatrix.b.g);
            intent.SetData("bb", __pccmCustomMatrix.b.b);

            intent.SetData("rc", __pccmCustomMatrix.r.c);
            intent.SetData("gc", __pccmCustomMatrix.g.c);
            intent.SetData("bc", __pccmCustomMatrix.b.c);
        }

        /* Change Matrix to default values */
        private void SetDefaultMatrixValues(Intent intent)
        {
            // Same unboxing rules as SetCustomMatrixValues; the default matrix is also what
            // RESET_MATRIX_VALUES copies into the custom one.
            __pccmDefaultMatrix.r.r = (double)intent.GetData("rr");
            __pccmDefaultMatrix.r.g = (double)intent.GetData("rg");
            __pccmDefaultMatrix.r.b = (double)intent.GetData("rb");

            __pccmDefaultMatrix.g.r = (double)intent.GetData("gr");
            __pccmDefaultMatrix.g.g = (double)intent.GetData("gg");
            __pccmDefaultMatrix.g.b = (double)intent.GetData("gb");

            __pccmDefaultMatrix.b.r = (double)intent.GetData("br");
            __pccmDefaultMatrix.b.g = (double)intent.GetData("bg");
            __pccmDefaultMatrix.b.b = (double)intent.GetData("bb");

            __pccmDefaultMatrix.r.c = (double)intent.GetData("rc");
            __pccmDefaultMatrix.g.c = (double)intent.GetData("gc");
            __pccmDefaultMatrix.b.c = (double)intent.GetData("bc");
        }

        /* Get default matrix values */
        private void GetDefaultMatrixValues(Intent intent)
        {
            intent.SetData("rr", __pccmDefaultMatrix.r.r);
            intent.SetData("rg", __pccmDefaultMatrix.r.g);
            intent.SetData("rb", __pccmDefaultMatrix.r.b);

            intent.SetData("gr", __pccmDefaultMatrix.g.r);
            intent.SetData("gg", __pccmDefaultMatrix.g.g);
            intent.SetData("gb", __pccmDefaultMatrix.g.b);

            intent.SetData("br", __pccmDefaultMatrix.b.r);
            intent.SetData("bg", __pccmDefaultMatrix.b.g);
            intent.SetData("bb", __pccmDefaultMatrix.b.b);

            intent.SetData("rc", __pccmDefaultMatrix.r.c);
            intent.SetData("gc", __pccmDefaultMatrix.g.c);
            intent.SetData("bc", __pccmDefaultMatrix.b.c);
        }

        /// <summary>
        /// Fills the built-in presets: one entry per listed UserPickColorEnhPCC value, 29 in all,
        /// in the order the caller's pick index refers to. It returns without adding anything when
        /// the list has not been created yet.
        /// </summary>
        private void AddUserPickColorEnhPCCPresets()
        {
            if (__colorEnhPCCs == null) return;

            // Init PCC enhancement presets based on ColorEnhPCCs item order
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)1));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)5));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)6));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)7));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)8));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)9));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)10));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)11));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)12));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)13));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)14));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)15));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)16));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)17));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)18));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)19));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)20));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)21));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)22));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)23));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)24));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)25));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)26));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)27));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)28));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)29));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)30));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)31));
            __colorEnhPCCs.Add(new ItemUserPickColorEnhPCC((UserPickColorEnhPCC)32));
        }

        /// <summary>
        /// Stores index and item as given, with no check that they agree or that the index is
        /// within the preset list.
        /// </summary>
        private void SetUserPickedColorEnhPCC(int index, Object item)
        {
            __userPickColorEnhPCC = index;
            __userPickColorEnhPCCItem = item;
        }

        private int GetUserPickedColorEnhPCC()
        {
            return __userPickColorEnhPCC;
        }

        /// <summary>
        /// Builds a preset entry from a file path. It returns null when an existing entry compares
        /// equal with == or when the file cannot be loaded into a PCCM. Because &amp;&amp;
        /// short-circuits, a duplicate is rejected without reading the file.
        /// </summary>
        private Object AddUserPickColorEnhPCCExtension(string file)
        {
            ItemUserPickColorEnhPCC button = new ItemUserPickColorEnhPCC(file);
            Boolean add = true;
            foreach (ItemUserPickColorEnhPCC item in __colorEnhPCCs)
            {
                if (button == item)
                {
                    add = false;
                    break;
                }
            }

            if (add && CanUploadGlobalPCCMfrom(file))
            {
                // The extension file is locked only after it loaded successfully, and before the
                // entry becomes visible in the preset list.
                button.LockExtensionFile();
                __colorEnhPCCs.Add(button);
            }
            else
            {
                return null;
            }
            return button;
        }

        /// <summary>
        /// Returns a new list on each call, so adding to or removing from the returned list leaves
        /// the service's preset list unchanged.
        /// </summary>
        private List<Object> GetUserPickColorEnhPCCPresets()
        {

            List<Object> presets = new List<Object>();
            foreach (ItemUserPickColorEnhPCC enh in __colorEnhPCCs)
            {
                presets.Add(enh);
            }
            return presets;
        }

        private string GetExtensionFileName(ItemUserPickColorEnhPCC pick)
        {
            // A null pick yields the empty string instead of a call on null.
            return (pick == null) ? "" : pick.GetExtensionFileColorEnhPCC();
        }

        /* Update PCCM adjustment */
        private void UpdatePCCAdjustment(PCCM pccm)
        {
            PCCM pccmGlobalMatrix = null;
            RgbScaleFactor rgbScaleFactor_Mult = new RgbScaleFactor(__pccmContributedWhitePoint.r.r, __pccmContributedWhitePoint.g.g, __pccmContributedWhitePoint.b.b);
            pccmGlobalMatrix = PCCMatrixUtils.Multiply(rgbScaleFactor_Mult, pccm);
            UploadGlobalColorEnhPCC(CopyPCCMValuesToArray(pccmGlobalMatrix));
        }
        /* Update PCCM matrix adjustment */
        private void UpdateCEAdjustment()
        {
            // Obtain the user selected matrix
            PCCM apccmContributedColorEnhMod = null;
            String strExtFile = null;

            // A negative pick index means no upload at all, unlike the two matrix updates, which
            // then still upload with a default PCCM in place of the preset.
            if (__userPickColorEnhPCC < 0)
                return;

            // This cast needs an ItemUserPickColorEnhPCC to be stored. Initialize stores the
            // first preset (no enhancement), and SET_USERPICK_COLORENHPCC replaces it.
            ItemUserPickColorEnhPCC item = (ItemUserPickColorEnhPCC)__userPickColorEnhPCCItem;
            UserPickColorEnhPCC upc = item.GetUserPickColorEnhPCC();
            strExtFile = item.GetExtensionFileColorEnhPCC();
            apccmContributedColorEnhMod = new PCCM();
            // Built-in presets win: the extension file is read only when the pick's enum value is
            // USER_PICK_COLOR_ENH_PCC_UNKNOWN. With no file either, the blank PCCM made above is
            // what gets scaled and uploaded in release builds.
            if (upc != UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_UNKNOWN)
            {
                apccmContributedColorEnhMod = ColorEnhPCCs.Get3x8PCCMFor(upc);
            }
            else if (strExtFile != null)
            {
                PCCMatrixUtils.PopulatePCCMFromFile(strExtFile, apccmContributedColorEnhMod);
            }
            else
            {
                System.Diagnostics.Debug.Assert(false);
            }

            // Generate 11 element array and apply to the matrix
            RgbScaleFactor rgbScaleFactor_Mult = new RgbScaleFactor(__pccmContributedWhitePoint.r.r, __pccmContributedWhitePoint.g.g, __pccmContributedWhitePoint.b.b);
            PCCM pccmGlobalMatrix = PCCMatrixUtils.Multiply(rgbScaleFactor_Mult, apccmContributedColorEnhMod);
            UploadGlobalColorEnhPCC(CopyPCCMValuesToArray(pccmGlobalMatrix));
        }

        /* Update PCCM matrix adjustment */
        private void UpdateMatrixAdjustment(PCCM pccmMatrix, Boolean gammaCorrection)
        {
            Boolean GammaCorrection = true;
            PCCM apccmContributedColorEnhMod = null;
            String strExtFile = null;

            apccmContributedColorEnhMod = new PCCM();
            // Copying first keeps gamma from building up in the stored matrix; applied to it in
            // place, a 0.5 coefficient would become 0.2176, then about 0.035 on the next call.
            PCCMatrixUtils.CopyPCCMValues(pccmMatrix, __pccm);
            // Comparison against a local true is the same as testing gammaCorrection directly.
            if (gammaCorrection == GammaCorrection)
            {
                ApplyGammaToPCCM(__pccm, 2.2);
            }
            if (__userPickColorEnhPCC >= 0)
            {
                // Same cast rules as UpdateCEAdjustment: the stored pick must be an
                // ItemUserPickColorEnhPCC, or this throws InvalidCastException, or
                // NullReferenceException when null.
                ItemUserPickColorEnhPCC item = (ItemUserPickColorEnhPCC)__userPickColorEnhPCCItem;
                UserPickColorEnhPCC upc = item.GetUserPickColorEnhPCC();
                strExtFile = item.GetExtensionFileColorEnhPCC();
                if (upc != UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_UNKNOWN)
                {
                    apccmContributedColorEnhMod = ColorEnhPCCs.Get3x8PCCMFor(upc);
                }
                else if (strExtFile != null)
                {
                    PCCMatrixUtils.PopulatePCCMFromFile(strExtFile, apccmContributedColorEnhMod);
                }
                else
                {
                    System.Diagnostics.Debug.Assert(false);
                }
            }

            // Multiply the two coefficient matrices.
            __pccm = PCCMatrixUtils.MatrixMultiply(__pccm, apccmContributedColorEnhMod);

            // Generate 11 element array and apply to the matrix.
            RgbScaleFactor rgbScaleFactor_Mult = new RgbScaleFactor(__pccmContributedWhitePoint.r.r, __pccmContributedWhitePoint.g.g, __pccmContributedWhitePoint.b.b);
            PCCM pccmGlobalMatrix = PCCMatrixUtils.Multiply(rgbScaleFactor_Mult, __pccm);
            UploadGlobalColorEnhPCC(CopyPCCMValuesToArray(pccmGlobalMatrix));
        }

        /* Update PCCM matrix adjustment */
        private void UpdateCustomMatrixAndCECMAdjustment(Boolean gammaCorrection)
        {
            Boolean GammaCorrection = true;
            PCCM apccmContributedColorEnhMod = null;
            String strExtFile = null;

            apccmContributedColorEnhMod = new PCCM();
            // The copy protects the custom matrix from the in-place gamma step, so repeated calls
            // start from the same values.
            PCCMatrixUtils.CopyPCCMValues(__pccmCustomMatrix, __pccm);
            if (gammaCorrection == GammaCorrection)
            {
                ApplyGammaToPCCM(__pccm, 2.2);
            }
            if (__userPickColorEnhPCC >= 0)
            {
                ItemUserPickColorEnhPCC item = (ItemUserPickColorEnhPCC)__userPickColorEnhPCCItem;
                UserPickColorEnhPCC upc = item.GetUserPickColorEnhPCC();
                strExtFile = item.GetExtensionFileColorEnhPCC();
                if (upc != UserPickColorEnhPCC.USER_PICK_COLOR_ENH_PCC_UNKNOWN)
                {
                    apccmContributedColorEnhMod = ColorEnhPCCs.Get3x8PCCMFor(upc);
                }
                else if (strExtFile != null)
                {
                    PCCMatrixUtils.PopulatePCCMFromFile(strExtFile, apccmContributedColorEnhMod);
                }
                else
                {
                    System.Diagnostics.Debug.Assert(false);
                }
            }

            // Multiply the two coefficient matrices.
            __pccm = PCCMatrixUtils.MatrixMultiply(__pccm, apccmContributedColorEnhMod);

            // Generate 11 element array and apply to the matrix.
            RgbScaleFactor rgbScaleFactor_Mult = new RgbScaleFactor(__pccmContributedWhitePoint.r.r, __pccmContributedWhitePoint.g.g, __pccmContributedWhitePoint.b.b);
            PCCM pccmGlobalMatrix = PCCMatrixUtils.Multiply(rgbScaleFactor_Mult, __pccm);
            UploadGlobalColorEnhPCC(CopyPCCMValuesToArray(pccmGlobalMatrix));
        }

        /* Update exposure adjustment */
        private void UpdateExposureRedBlueAdjustment(double r, double g, double b)
        {
            PCCM mulRGBMatrix = null;
            PCCM globalMatrix = null;
            mulRGBMatrix = new PCCM();
            mulRGBMatrix.r.r = r;
            mulRGBMatrix.g.g = g;
            mulRGBMatrix.b.b = b;

            // Generate 11 element array and apply to the matrix
            RgbScaleFactor rgbScaleFactor_Mult = new RgbScaleFactor(__pccmContributedWhitePoint.r.r, __pccmContributedWhitePoint.g.g, __pccmContributedWhitePoint.b.b);
            globalMatrix = PCCMatrixUtils.Multiply(rgbScaleFactor_Mult, mulRGBMatrix);
            UploadGlobalColorEnhPCC(CopyPCCMValuesToArray(globalMatrix));
        }

        /// <summary>
        /// Test-loads the file into a scratch PCCM and reports whether that worked; the loaded
        /// values are thrown away, and the preset reads the file again when it is used.
        /// </summary>
        private Boolean CanUploadGlobalPCCMfrom(string filePCCM)
        {
            // Upload
            PCCM pccm = null;
            pccm = new PCCM();
            Boolean populatedMatrix = PCCMatrixUtils.PopulatePCCMFromFile(filePCCM, pccm);
            return populatedMatrix;
        }
        /* Upload the global matrix */
        private void UploadGlobalColorEnhPCC(double[] pccValues)
        {
            Intent setIntent = new Intent();
            setIntent.Action = "SET_PCC";  /* Set the Correction */
            setIntent.SetData("service", "PCC");
            setIntent.SetData("pcc_3x11", pccValues);
            setIntent.Run();

            String intentResponse = null;
            // Response text is "Error" on error status, "No Response" for an empty string and the
            // string itself otherwise; a non-string response leaves it null. It is stored back on
            // setIntent only.
            if (setIntent.Status == IntentStatus.Error)
            {
                intentResponse = "Error";
            }
            else if (setIntent.GetData("response") is String)
            {
                String response = setIntent.GetData("response") as String;
                intentResponse = (response == "") ? "No Response" : response;
            }

            setIntent.SetData("response", intentResponse);
        }
        /* Upload the scalefactor matrix */
        private void UploadGlobalColorEnhPCCScaleFactors(double[] rgbValues)
        {
            Intent setIntent = new Intent();
            setIntent.Action = "SET_PCC";  /* Set the Correction */
            setIntent.SetData("pcc", rgbValues);
            setIntent.Run();

            String intentResponse = null;
            if (setIntent.Status == IntentStatus.Error)
            {
                intentResponse = "Error";
            }
            else if (setIntent.GetData("response") is String)
            {
                String response = setIntent.GetData("response") as String;
                intentResponse = (response == "") ? "No Response" : response;
            }

            setIntent.SetData("response", intentResponse);
        }
        /* Copy the double array data to PCC struct */
        private PCCM CopyArrayValuesToPCCMStruct(double[] pccValues)
        {
            PCCM pccm = null;
            pccm = new PCCM();
            pccm.r.r = pccValues[0];
            pccm.r.g = pccValues[1];
            pccm.r.b = pccValues[2];
            pccm.r.rg = pccValues[3];
            pccm.r.gb = pccValues[4];
            pccm.r.rb = pccValues[5];
            pccm.r.rr = pccValues[6];
            pccm.r.gg = pccValues[7];
            pccm.r.bb = pccValues[8];
            pccm.r.rgb = pccValues[9];
            pccm.r.c = pccValues[10];
            pccm.g.r = pccValues[11];
            pccm.g.g = pccValues[12];
            pccm.g.b = pccValues[13];
            pccm.g.rg = pccValues[14];
            pccm.g.gb = pccValues[15];
            pccm.g.rb = pccValues[16];
            pccm.g.rr = pccValues[17];
            pccm.g.gg = pccValues[18];
            pccm.g.bb = pccValues[19];
            pccm.g.rgb = pccValues[20];
            pccm.g.c = pccValues[21];
            pccm.b.r = pccValues[22];
            pccm.b.g = pccValues[23];
            pccm.b.b = pccValues[24];
            pccm.b.rg = pccValues[25];
            pccm.b.gb = pccValues[26];
            pccm.b.rb = pccValues[27];
            pccm.b.rr = pccValues[28];
            pccm.b.gg = pccValues[29];
            pccm.b.bb = pccValues[30];
            pccm.b.rgb = pccValues[31];
            pccm.b.c = pccValues[32];
            return pccm;
        }
        /* Copy the PCC struct data to double array */
        private double[] CopyPCCMValuesToArray(PCCM pccm)
        {
            double[] pccValues = null;
            // 33 = 3 rows × 11 coefficients. For example, g.c lands at 11 + 10 = 21 and b.rgb at
            // 22 + 9 = 31, the layout the receiver of "pcc_3x11" reads.
            pccValues = new double[33];
            pccValues[0] = pccm.r.r;
            pccValues[1] = pccm.r.g;
            pccValues[2] = pccm.r.b;
            pccValues[3] = pccm.r.rg;
            pccValues[4] = pccm.r.gb;
            pccValues[5] = pccm.r.rb;
            pccValues[6] = pccm.r.rr;
            pccValues[7] = pccm.r.gg;
            pccValues[8] = pccm.r.bb;
            pccValues[9] = pccm.r.rgb;
            pccValues[10] = pccm.r.c;
            pccValues[11] = pccm.g.r;
            pccValues[12] = pccm.g.g;
            pccValues[13] = pccm.g.b;
            pccValues[14] = pccm.g.rg;
            pccValues[15] = pccm.g.gb;
            pccValues[16] = pccm.g.rb;
            pccValues[17] = pccm.g.rr;
            pccValues[18] = pccm.g.gg;
            pccValues[19] = pccm.g.bb;
            pccValues[20] = pccm.g.rgb;
            pccValues[21] = pccm.g.c;
            pccValues[22] = pccm.b.r;
            pccValues[23] = pccm.b.g;
            pccValues[24] = pccm.b.b;
            pccValues[25] = pccm.b.rg;
            pccValues[26] = pccm.b.gb;
            pccValues[27] = pccm.b.rb;
            pccValues[28] = pccm.b.rr;
            pccValues[29] = pccm.b.gg;
            pccValues[30] = pccm.b.bb;
            pccValues[31] = pccm.b.rgb;
            pccValues[32] = pccm.b.c;
            return pccValues;
        }
        /* Process corrections */
        private void HandleIntent(Intent intent)
        {
            // A null intent is dropped silently; nothing is written back.
            if (intent == null)
                return;
            String intentAction = intent.Action;

            // Action names match ignoring case, but the "type" values CUSTOM and DEFAULT below are
            // compared with case-sensitive string.Equals.
            if (intentAction.Equals(INTENT_RESET_MATRIX_VALUES, StringComparison.InvariantCultureIgnoreCase))
            {
                String strCPU = INTENT_RECV_ + intentAction;
                ResetCustomMatrixValues();
                intent.SetData("response", strCPU);
            }
            else if (intentAction.Equals(INTENT_GET_PCC_CORRECTION, StringComparison.InvariantCultureIgnoreCase))
            {
                /* Get contributed PCC Matrix coefficient*/
                String strCPU = INTENT_RECV_ + intentAction;
                GetContributedPCCM();
                intent.SetData("response", strCPU);
            }
            else if (intentAction.Equals(INTENT_SET_MATRIX_VALUES, StringComparison.InvariantCultureIgnoreCase))
            {
                /* Set (default or custom) values */
                String strMat = INTENT_RECV_ + intentAction;
                String strType = intent.GetData("type") as string;
                // A missing "type" key makes strType null and this call throws
                // NullReferenceException; any other text only sets the RECV response.
                if (strType.Equals("CUSTOM"))
                {
                    SetCustomMatrixValues(intent);
                }
                else if (strType.Equals("DEFAULT"))
                {
                    SetDefaultMatrixValues(intent);
                }
                else
                {
                    // In this branch "response" is set only when the type matched neither name; a
                    // successful set writes no response.
                    intent.SetData("response", strMat);    /* Match pair not found */
                }
            }
            else if (intentAction.Equals(INTENT_GET_MATRIX_VALUES, StringComparison.InvariantCultureIgnoreCase))
            {
                /* Get (default or custom) values */
                String strMat = INTENT_RECV_ + intentAction;
                String strType = intent.GetData("type") as string;
                if (strType.Equals("CUSTOM"))
                {
                    GetCustomMatrixValues(intent);
                }
                else if (strType.Equals("DEFAULT"))
                {
                    GetDefaultMatrixValues(intent);
                }
                else
                {
                    intent.SetData("response", strMat);    /* Match pair not found */
                }
            }
            else if (intentAction.Equals(INTENT_SET_USERPICK_COLORENHPCC, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                // The (int) unbox throws if "index" is missing or boxed as another numeric type.
                int index = (int)intent.GetData("index");
                Object item = intent.GetData("item");
                SetUserPickedColorEnhPCC(index, item);
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_GET_USERPICK_COLORENHPCC, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                int pid = GetUserPickedColorEnhPCC();
                intent.SetData("index", pid);
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_GET_USERPICK_COLORENHPCC_PRESETS, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                intent.SetData("presets", GetUserPickColorEnhPCCPresets());
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_ADD_USERPICK_COLORENHPCC_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                String filePCCM = intent.GetData("file_name") as string;
                Object pick = AddUserPickColorEnhPCCExtension(filePCCM);
                // "preset" is null when the file was a duplicate or could not be loaded, so
                // callers check it before adding it to their own list.
                intent.SetData("preset", pick);
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_UPDATE_MATRIX_ADJUSTMENT, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                String matrixType = intent.GetData("type") as string;
                String gammaCorrect = intent.GetData("gammaCorrection") as string;
                // An unrecognized type skips the update but still writes the RECV response, so the
                // response alone does not show that an upload happened.
                if (matrixType.Equals("CUSTOM"))
                {
                    // Only the exact lowercase text "true" turns on gamma; "True", null or any
                    // other value runs without it.
                    if (gammaCorrect == "true")
                    {
                        UpdateMatrixAdjustment(__pccmCustomMatrix, true);
                    }
                    else
                    {
                        UpdateMatrixAdjustment(__pccmCustomMatrix, false);
                    }
                }
                else if (matrixType.Equals("DEFAULT"))
                {
                    if (gammaCorrect == "true")
                    {
                        UpdateMatrixAdjustment(__pccmDefaultMatrix, true);
                    }
                    else
                    {
                        UpdateMatrixAdjustment(__pccmDefaultMatrix, false);
                    }
                }
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_UPDATE_MATRIX_AND_CECM_ADJUSTMENT, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                String gammaCorrect = intent.GetData("gammaCorrection") as string;
                if (gammaCorrect == "true")
                {
                    UpdateCustomMatrixAndCECMAdjustment(true);
                }
                else
                {
                    UpdateCustomMatrixAndCECMAdjustment(false);
                }
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_UPDATE_CECM_ADJUSTMENT, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                // Uploads the picked preset alone, scaled by the white point; neither the default
                // nor the custom matrix is involved.
                UpdateCEAdjustment();
                intent.SetData("response", strAPP);
            }
            else if (intentAction.Equals(INTENT_UPDATE_PCC_ADJUSTMENT, StringComparison.InvariantCultureIgnoreCase))
            {
                String strAPP = INTENT_RECV_ + intentAction;
                double r, g, b;
                r = (double)intent.GetData("r");
                g = (double)intent.GetData("g");
                b = (double)intent.GetData("b");
                // The three values are used as the diagonal of a new matrix, so 1.0, 1.0, 1.0
                // uploads only the white-point scaling on that diagonal.
                UpdateExposureRedBlueAdjustment(r, g, b);
                intent.SetData("response", strAPP);
            }
        }

        #endregion
        #region IDisposable Implementation

        /// <summary>
        /// Holds no work; all state is managed objects left to the garbage collector.
        /// </summary>
        private void ReleaseMemory()
        {
        }

        /// <summary>
        /// Standard dispose pattern: subclasses override this, since Dispose() below is sealed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseMemory();
            }
        }

        public override sealed void Dispose()
        {
            Dispose(true);
            // Suppresses finalization so that a finalizer, if one is defined, does not run again
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
