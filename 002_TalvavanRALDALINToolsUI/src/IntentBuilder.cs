using System;
using System.Xml.Linq;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// Parse xml and run the corresponding workflow
    /// </summary>
    class IntentBuilder
    {
        public IntentBuilder() {
        }

        /// <summary>
        /// Convert XML file to QDCMWorkflow and run it
        /// Flow,
        /// 1. Find out the intent type
        /// 2. Load parameters
        /// 3. run
        /// </summary>
        public QdcmResponse RunXml(XDocument xdoc)
        {
            QdcmResponse response = new QdcmResponse();

            if (xdoc == null)
            {
                Reply(response, QdcmResponseCode.InvalidFile, "Invalid file format");
                return response;
            }

            // root is null for an empty document, and then this throws.
            XElement root = xdoc.Root;
            if (root.Name != "workflow")
            {
                Reply(response, QdcmResponseCode.NotSupported, "This file format is not supported");
                return response;
            }

            // A missing id throws a NullReferenceException on idNode.Value, but only after the
            // probe settings have loaded.
            XElement idNode = root.Element("id");
            XElement settingNode = root.Element("settings");
            var probeVM = ProbeVM.Get();
            // Probe settings must load before any workflow runs; a failure is reported as a device
            // error.
            if (probeVM.LoadSetting(settingNode))
            {
                switch (idNode.Value)
                {
                    case "WORKFLOW_WHITE_POINT":
                        WhitePointVM vm = WhitePointVM.Get();
                        // The target the settings give (wp_adjust), else the last one.
                        vm.LoadSetting(settingNode);
                        // The run ends before the reply; OK does not tell whether it succeeded.
                        vm.RunCalibration(true);
                        Reply(response, QdcmResponseCode.OK, "OK");
                        break;

                    default:
                        Reply(response, QdcmResponseCode.NotSupported, "This workflow is not supported");
                        break;
                }
            }
            else
            {
                Reply(response, QdcmResponseCode.DeviceError, "Failed to connect to color probe");
            }
            return response;
        }

        private void Reply(QdcmResponse resp, QdcmResponseCode code, string msg)
        {
            resp.Code = code;
            resp.Message = msg;
        }
    }
}
