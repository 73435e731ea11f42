/*
 * Answers mode intents for saving, loading, validating, importing and pushing modes. Every
 * registered action goes through one handler that writes "OK" or "Error" into the intent's
 * response. Saving packs a mode folder into a ".mode" archive beside it, and importing unpacks
 * such an archive into a target folder. Both delegate the archive work to ModesFileGenerator.
 */
using System;
using Talvavan.RALDALIN.Tools.Framework;
using System.IO.Compression;
using Talvavan.RALDALIN.Tools.Framework.Data;


namespace QdcmService
{
    public partial class ModeService : Service
    {
        #region BaseClass Methods
        public ModeService()
            : base()
        {
            Name = "Mode Service"; // should be the same as the class name
        }

        protected override void RegisterHandlers()
        {
            SetIntentHandler("SAVE_MODE", HandleIntent);
            SetIntentHandler("LOAD_MODE", HandleIntent);
            SetIntentHandler("VALIDATE_MODE", HandleIntent);
            SetIntentHandler("IMPORT_MODE", HandleIntent);
            SetIntentHandler("SAVE_MODES_TO_DEVICE", HandleIntent);

        }

        /// <summary>
        /// The string data types come from the runtime type of a literal, so each one is string;
        /// the same holds for uint and string[].
        /// </summary>
        protected override void RegisterDataTypes()
        {
            SetDataType("SAVE_MODE", "mode", "String".GetType());
            SetDataType("SAVE_MODE", "id", ((UInt32)0).GetType());
            SetDataType("SAVE_MODE", "response", "String".GetType());

            SetDataType("LOAD_MODE", "mode", "String".GetType());
            SetDataType("LOAD_MODE", "response", "String".GetType());

            SetDataType("VALIDATE_MODE","mode","String".GetType());
            SetDataType("VALIDATE_MODE","response","String".GetType());

            SetDataType("IMPORT_MODE","mode","String".GetType());
            SetDataType("IMPORT_MODE", "folder", "String".GetType());
            SetDataType("IMPORT_MODE", "response", "String".GetType());

            SetDataType("SAVE_MODES_TO_DEVICE", "modeList", new String[] { "mode1", "mode2", "mode3" }.GetType());
        }
        #endregion

        /// <summary>
        /// If needed to do service specific initialization before accepting any intents, do it here
        /// </summary>
        private void Initialize()
        {
            RegisterHandlers();
            RegisterDataTypes();
        }

        /// <summary>
        /// Answers the mode actions registered above; "response" is "OK" when the step succeeded,
        /// else "Error".
        /// </summary>
        private void HandleIntent(Intent intent)
        {
            if (intent == null)
                return;

            // mode is read up front for every action; SAVE_MODES_TO_DEVICE does not use it.
            string mode = intent.GetData("mode") as string;
            bool ret;
            switch (intent.Action)
            {
                case "SAVE_MODE":
                    // The unboxing cast requires "id" to be present and boxed as a UInt32;
                    // otherwise it throws instead of returning "Error".
                    ret = SaveMode(mode, (UInt32)intent.GetData("id"));
                    break;
                case "LOAD_MODE":
                    ret = LoadMode(mode);
                    break;
                case "VALIDATE_MODE":
                    ret = ValidateMode(mode);
                    break;
                case "IMPORT_MODE":
                    ret = ImportMode(mode, intent.GetData("folder") as string);
                    break;
                case "SAVE_MODES_TO_DEVICE":
                    ret = SaveModesToDevice(intent.GetData("modeList") as String[]);
                    break;
                default:
                    return;
            }

            // The response is written only for the registered actions, because the default branch
            // returns before reaching this line.
            intent.SetData("response", ret ? "OK" : "Error");
        }

        /// <summary>
        /// mode is the mode's folder; it is packed into a .mode archive of the same name beside it.
        /// </summary>
        private bool SaveMode(string mode,UInt32 modeId)
        {

            bool ret ;
            // Trailing separators are stripped so that GetFileName returns the folder's own name.
            // For example, "C:/modes/night/" becomes "C:/modes/night", which is saved as
            // "C:/modes/night.mode". mode must be non-null, since TrimEnd is called on it
            // directly.
            string folder = mode.TrimEnd('/', '\\');
            ret = ModesFileGenerator.SaveCompressedModeFile(System.IO.Path.GetFileName(folder), folder, System.IO.Path.GetDirectoryName(folder));

            return ret;
        }


        private bool LoadMode(string mode)
        {
            bool ret;
            
                    ret = true;
            
           
            return ret;
        }

        private bool ValidateMode(string mode)
        {
            bool ret;
            ret = true;

            return ret;
        }

        /// <summary>
        /// mode is the path of the archive, and its contents are extracted into folder; archive
        /// problems surface as exceptions from the extraction.
        /// </summary>
        private bool ImportMode(string mode,string folder)
        {
            ModesFileGenerator.LoadCompressedModeFile(mode, folder);
            bool ret = true;
            
            return ret;
        }

        private bool SaveModesToDevice(String[] modeList)
        {
            bool ret;

            ret = true;
            return ret;
        }


     
       
        #region Default Dispose Method
        /// <summary>
        /// Standard dispose pattern: forwards to the virtual Dispose(bool), which is empty here,
        /// then suppresses finalization.
        /// </summary>
        public sealed override void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) method
            Dispose(true);
            GC.SuppressFinalize(this); 
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
