/*
 * Answers file-content intents for the selected display of one shared device. Each handler reads
 * the workspace folder from the app context and asks the core's HTML or text retrievers for that
 * display's files with the CONTENT marker, so the values are file bodies, not paths. The handler
 * then writes the result back into the intent. Instances come only from Create, which binds the
 * device the handlers read. A failure inside a handler is logged and leaves the intent's status as
 * it was.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI.QdcmFC
{
    class DataFile : SubBlock
    {
        /// <summary>
        /// Single shared instance; stays null until the first Create call.
        /// </summary>
        static DataFile sInstance = null;

        /// <summary>
        /// The maxCount value that makes the core's content retrievers hand out each file's
        /// content instead of its path.
        /// </summary>
        const uint CONTENT = 0xFEDCCDEF;

        private DataFile()
        {
            this.Name = "DataFile";
        }

        /// <summary>
        /// The first call builds the instance and binds dev. Later calls return that same instance
        /// and ignore their dev argument, so the device can't be swapped here.
        /// </summary>
        public static DataFile Create(FCDevice dev)
        {
            if (sInstance == null)
            {
                sInstance = new DataFile();
                sInstance.Device = dev;
            }

            return sInstance;
        }

        /// <summary>
        /// GET_FOLDER_CONTENT and GET_FILE_CONTENT share the same text retrieval; they differ in
        /// whether one file is picked out.
        /// </summary>
        protected override void RegisterHandlers()
        {
            this.SetIntentHandler("GET_CALIBRATION_CONTENT", new IntentHandler(HandleCalibrationContent));
            this.SetIntentHandler("GET_CORRECTION_CONTENT", new IntentHandler(HandleCorrectionContent));
            this.SetIntentHandler("GET_FOLDER_CONTENT", new IntentHandler(HandleFolderContent));
            this.SetIntentHandler("GET_FILE_CONTENT", new IntentHandler(HandleFileContent));
            this.SetIntentHandler("GET_EXTENSION_FOLDER", new IntentHandler(HandleExtensionFolder));
        }


        protected override void RegisterDataTypes()
        {
        }

        private void HandleCalibrationContent(Intent intent)
        {
            var ctx = AppContext.Get();
            var config = ctx.WorkSpace;
            try
            {
                ushort panelId = (ushort)mDevice.SelectedDisplayID;
                var data = HtmlContentRetriever.GetForCalibModesFrom(config, panelId, CONTENT);
                // Keys are turned into strings so the intent carries a string-to-string map,
                // whatever key type the retriever returns.
                var content = MapData(data);

                // No status is set here, unlike HandleFileContent and HandleExtensionFolder, which
                // choose Done or Error.
                intent.SetData("data", content);
            }
            catch
            {
                LOG.Error("Files", "Unable to get report files");
            }
        }

        private void HandleFolderContent(Intent intent)
        {
            var ctx = AppContext.Get();
            var config = ctx.WorkSpace;
            try
            {
                ushort panelId = (ushort)mDevice.SelectedDisplayID;
                var data = TextContentRetriever.GetForPathsFrom(config, panelId, CONTENT);
                intent.SetData("data", data);
            }
            catch
            {
                LOG.Error("Files", "Unable to get report files");
            }
        }

        private void HandleFileContent(Intent intent)
        {
            var ctx = AppContext.Get();
            var config = ctx.WorkSpace;
            try
            {
                ushort panelId = (ushort)mDevice.SelectedDisplayID;
                var data = TextContentRetriever.GetForPathsFrom(config, panelId, CONTENT);
                // Matching is by substring, not equality. With the default empty filename every
                // path contains it, so the first key's content is picked.
                var filename = intent.GetData("filename", string.Empty);
                var content = string.Empty;

                if (filename != null)
                {
                    // Stops at the first path containing the name, so when several match, the
                    // dictionary's key order decides.
                    foreach (var path in data.Keys)
                    {
                        if (path.Contains(filename))
                        {
                            content = data[path];
                            break;
                        }
                    }
                }

                // An unmatched name and a matched file whose content is empty both end as Error.
                if (content != string.Empty)
                {
                    intent.SetData("content", content);
                    intent.Status = IntentStatus.Done;
                }
                else
                {
                    intent.Status = IntentStatus.Error;
                }
            }
            catch
            {
                LOG.Error("Files", "Unable to get report files");
            }
        }

        private void HandleCorrectionContent(Intent intent)
        {
            var ctx = AppContext.Get();
            var config = ctx.WorkSpace;
            try
            {
                ushort panelId = (ushort)mDevice.SelectedDisplayID;
                var data = HtmlContentRetriever.GetForCorrectionsFrom(config, panelId, CONTENT);
                var content = MapData(data);

                // The correction map is stored before the validation lookup runs, so if that
                // lookup throws, the intent keeps "correction" but gets no "validation".
                intent.SetData("correction", content);

                data = HtmlContentRetriever.GetForGamutMappingErrorEstimationsFrom(config, panelId, CONTENT);
                content = MapData(data);

                intent.SetData("validation", content);
            }
            catch
            {
                LOG.Error("Files", "Unable to get correction files");
            }
        }

        /// <summary>
        /// Copies each entry using the key's ToString as the new key. Two keys with the same string
        /// form make Add throw, and the calling handler's catch logs it.
        /// </summary>
        private Dictionary<string, string> MapData<TKey>(Dictionary<TKey, string> data)
        {
            var content = new Dictionary<string, string>();
            foreach (var k in data.Keys)
            {
                content.Add(k.ToString(), data[k]);
            }

            return content;
        }

        private void HandleExtensionFolder(Intent intent)
        {
            try
            {
                var type = intent.GetData("type", string.Empty);
                // The folder comes from the marketing name of the device version, not from the
                // workspace or the selected display.
                var mktName = MdpVersion.GetMarketingNameFromMdpVersion(Device.Version);

                var path = string.Empty;
                switch (type)
                {
                    case "CECM":
                        path = PathBldr.GetExtensionsCECMFolderFrom(mktName);
                        break;
                    case "Gamut":
                        path = PathBldr.GetExtensionsGamutFolderFrom(mktName);
                        break;
                    case "PanelGC":
                        path = PathBldr.GetExtensionsPanelGCFolderFrom(mktName);
                        break;
                    // Any type other than the three listed leaves the path empty and so ends as
                    // Error.
                    default:
                        break;
                }

                if (path != string.Empty)
                {
                    intent.SetData("folder", path);
                    intent.Status = IntentStatus.Done;
                }
                else
                {
                    intent.Status = IntentStatus.Error;
                }
            }
            catch
            {
                LOG.Error("Files", "Unable to get extention folder");
            }
        }
    }
}
