using System.Collections.Generic;
using System.Linq;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The lists PipeConfigVM loads for the panel configuration pages, each a string[] under
    /// "list": the content gammas SET_CONTENT_GAMMA takes, the panel gammas a calibration aims at
    /// and the pixel formats the selected display gives out.
    /// </summary>
    internal sealed partial class DeviceService
    {
        /// <summary>
        /// The panel gamma a calibration computes itself, last in the panel gamma list.
        /// </summary>
        private const string CUSTOM_PANEL_GAMMA = "Gamma Correction";

        private void RegisterPipeHandlers()
        {
            SetIntentHandler("GET_SOURCE_GAMMA_LIST", HandleSourceGammaList);
            SetIntentHandler("GET_PANEL_GAMMA_LIST", HandlePanelGammaList);
            SetIntentHandler("GET_PANEL_PIXEL_FORMAT_LIST", HandlePixelFormatList);

            foreach (string action in new string[] { "GET_SOURCE_GAMMA_LIST", "GET_PANEL_GAMMA_LIST", "GET_PANEL_PIXEL_FORMAT_LIST" })
            {
                SetDataType(action, "list", "string[] - return value");
            }
        }

        /// <summary>
        /// The content gammas in the core's UserPickGamma order, linear first; the pages send
        /// back the index of the one chosen.
        /// </summary>
        private void HandleSourceGammaList(Intent intent)
        {
            intent.SetData("list", CONTENT_GAMMAS.Keys.ToArray());
            intent.Status = IntentStatus.Done;
        }

        /// <summary>
        /// The content gammas but the linear one (a panel left as it is), then the custom gamma.
        /// </summary>
        private void HandlePanelGammaList(Intent intent)
        {
            List<string> list = CONTENT_GAMMAS.Where(x => x.Value != UserPickGamma.USER_PICK_GAMMA_LINEAR).Select(x => x.Key).ToList();
            list.Add(CUSTOM_PANEL_GAMMA);
            intent.SetData("list", list.ToArray());
            intent.Status = IntentStatus.Done;
        }

        private void HandlePixelFormatList(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                intent.SetData("list", dev.ApiDevice.GetFrameCapturePixelFormats(dev.SelectedDisplayID).Select(x => x.ToString()).ToArray());
                return true;
            });
        }
    }
}
