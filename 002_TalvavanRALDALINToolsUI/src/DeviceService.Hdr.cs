/*
 * Adds the APPLY_HDR_BLOB action to the device service, which hands a tuned tone map to the core's
 * ToneMappingTuner for the selected display of the connected device. RegisterHdrHandlers is called
 * from RegisterHandlers in the main part, and the handler runs through OnDevice, so the intent
 * always ends Done or Error.
 */
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// HdrVM's blob: a tuned tone map made into the HDR configuration of the HDR correction and
    /// sent to the display as its HDR info blob.
    /// </summary>
    internal sealed partial class DeviceService
    {
        private void RegisterHdrHandlers()
        {
            SetIntentHandler("APPLY_HDR_BLOB", HandleApplyHDRBlob);
            SetDataType("APPLY_HDR_BLOB", "hdr_mode", "integer - HDR gamut mapping mode 1 to 3", "daac_option", "integer - data option",
                "hdr_tm_lut", "int[17,2] - in code, out code", "target_display", "double[2] - target peak and black, nits",
                "hdr_hlg", "bool - HLG source", "nominal_display", "double - nominal peak, nits");
        }

        private void HandleApplyHDRBlob(Intent intent)
        {
            int[,] lut = intent.GetData<int[,]>("hdr_tm_lut", null);
            double[] target = intent.GetData<double[]>("target_display", null);
            // Both the LUT and the target peak and black levels are required; without either,
            // nothing reaches the device.
            if (lut == null || target == null)
            {
                intent.PostError("APPLY_HDR_BLOB: no tone map to apply");
                return;
            }
            // hdr_mode 1 to 3 is added to WIDE_GAMUT_MAPPING_HDR_MODE_1, so mode 3 gives the
            // CalibMode value two above it. The HLG flag selects BT_2020 encoding over HDR10, the
            // nominal peak defaults to 1500 nits and the data option defaults to 0.
            OnDevice(intent, dev => ToneMappingTuner.AdjustTMLUT(dev.MDP, dev.SelectedDisplayID, lut, target[0], target[1], intent.GetData("nominal_display", 1500.0),
                intent.GetData("hdr_hlg", false) ? HDRSourceEncoding.BT_2020 : HDRSourceEncoding.HDR10, GetDataFolder(),
                CalibMode.WIDE_GAMUT_MAPPING_HDR_MODE_1 + (intent.GetData("hdr_mode", 1) - 1), (UserPickDataAppendAndContstraintOption)intent.GetData("daac_option", 0)));
        }
    }
}
