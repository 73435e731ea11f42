using System;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Base.QDCM.PlatformManager;
using System.IO.Compression;
using Talvavan.RALDALIN.Base.QDCM.Platform;
using Talvavan.RALDALIN.Tools.Framework.Data;
using Talvavan.RALDALIN.Base.QDCM.Data;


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

        protected override void RegisterDataTypes()
        {
            // "String".GetType() and ((UInt32)0).GetType() register typeof(string) and
            // typeof(UInt32). The literal values themselves play no part.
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

            // Only the type string[] is registered for "modeList". The sample element names are
            // not used.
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

        private bool SaveMode(string mode,UInt32 modeId)
        {

            bool ret ;
            ret = true;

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
        /// mode is the full path of the .mode archive and folder is the directory it is extracted
        /// into.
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
        /// Dispose() is sealed so that this call order stays fixed. Cleanup goes in Dispose(bool).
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
