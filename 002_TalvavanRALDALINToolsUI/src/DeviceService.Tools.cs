using System.IO;
using System.Text;
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The device-side actions of the tuning tools: HsicVM's global PA hue, saturation, contrast
    /// and brightness, and DebugTool's fetches, each written to a file in the "folder" sent.
    /// </summary>
    internal sealed partial class DeviceService
    {
        private void RegisterToolHandlers()
        {
            SetIntentHandler("ENABLE_PA_HSIC", HandleEnableHSIC);
            SetIntentHandler("SET_PA_HUE", HandleSetHue);
            SetIntentHandler("SET_PA_SATURATION", HandleSetSaturation);
            SetIntentHandler("SET_PA_CONTRAST", HandleSetContrast);
            SetIntentHandler("SET_PA_BRIGHTNESS", HandleSetBrightness);
            SetIntentHandler("GET_GAMUT_MAP", HandleGetGamutMap);
            SetIntentHandler("GET_HDR_BLOB", HandleGetHDRBlob);
            SetIntentHandler("GET_GAME_BLOB", HandleGetGameBlob);
            SetIntentHandler("GET_PCC", HandleGetPCC);
            SetIntentHandler("GET_PANEL_GAMMA", HandleGetPanelGamma);

            SetDataType("ENABLE_PA_HSIC", "hue", "bool", "saturation", "bool", "brightness", "bool", "contrast", "bool");
            SetDataType("SET_PA_HUE", "hue", "integer - degrees");
            SetDataType("SET_PA_SATURATION", "saturation", "integer - percent", "threshold", "integer - percent");
            SetDataType("SET_PA_CONTRAST", "contrast", "integer - percent");
            SetDataType("SET_PA_BRIGHTNESS", "brightness", "integer - percent");
            foreach (string action in new string[] { "GET_GAMUT_MAP", "GET_HDR_BLOB", "GET_GAME_BLOB", "GET_PCC", "GET_PANEL_GAMMA" })
            {
                SetDataType(action, "folder", "string - folder the fetched table is written to");
            }
        }

        #region Global PA
        /// <summary>
        /// The display has one enable for its global PA: on while any of the four is.
        /// </summary>
        private void HandleEnableHSIC(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                bool enable = intent.GetData("hue", false) || intent.GetData("saturation", false)
                    || intent.GetData("brightness", false) || intent.GetData("contrast", false);
                dev.MDP.EnableGlobalPA(dev.SelectedDisplays, enable);
                return true;
            });
        }

        private void HandleSetHue(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalPA_HUE(dev.SelectedDisplays, (short)intent.GetData("hue", 0));
                return true;
            });
        }

        /// <summary>
        /// Saturation, contrast and brightness come in percent, -100 to 100 across the device's
        /// range (the core maps a ratio 0 to 1 onto it); the saturation threshold 0 to 100.
        /// </summary>
        private void HandleSetSaturation(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalPA_SAT(dev.SelectedDisplays, Ratio(intent, "saturation"), intent.GetData("threshold", 0) / 100f);
                return true;
            });
        }

        private void HandleSetContrast(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalPA_CONT(dev.SelectedDisplays, Ratio(intent, "contrast"));
                return true;
            });
        }

        private void HandleSetBrightness(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalPA_VAL(dev.SelectedDisplays, Ratio(intent, "brightness"));
                return true;
            });
        }

        private static float Ratio(Intent intent, string key)
        {
            return (intent.GetData(key, 0) + 100) / 200f;
        }
        #endregion

        #region Fetches
        /// <summary>
        /// The gamut map as GamutMapLUT.txt: one entry a line (input R G B, output R G B), the fine
        /// table then the coarse one, the layout the core's gamut map files have.
        /// </summary>
        private void HandleGetGamutMap(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                bool v1p1 = dev.ApiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.GM_GLOBAL] == new MdpFeatureVersion(1, 1, 0);
                GAMUTMAPEntry[] entries = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP.LISTSIZE];
                GAMUTMAPEntry[] coarse = new GAMUTMAPEntry[v1p1 ? UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE_COARSE : UploaderOfGlobalGAMUTMAP.LISTSIZE_COARSE];
                if (!dev.MDP.GetGlobalGAMUTMAP(dev.SelectedDisplayID, entries, coarse))
                {
                    return false;
                }

                StringBuilder text = new StringBuilder();
                foreach (GAMUTMAPEntry[] table in new GAMUTMAPEntry[][] { entries, coarse })
                {
                    foreach (GAMUTMAPEntry e in table)
                    {
                        text.AppendFormat("{0} {1} {2} {3} {4} {5}\r\n", e.@in.r, e.@in.g, e.@in.b, e.@out.r, e.@out.g, e.@out.b);
                    }
                }
                File.WriteAllText(PathFileBldr.GamutMapLUT(FetchFolder(intent)), text.ToString());
                return true;
            });
        }

        private void HandleGetHDRBlob(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                if (dev.MDP.GetFeatureSupport_HDR_INFO() == FeatureSupport_HDR_INFO.ABSENT)
                {
                    return false;
                }
                string blob = dev.MDP.GetHDRInfo(dev.SelectedDisplayID, HDR_INFO_TYPE.HDR_INFO_TYPE_CWS_UGST_ENABLE_CURRENTSTATUS);
                File.WriteAllText(FetchFolder(intent) + "\\HDRBlob.xml", blob);
                return true;
            });
        }

        /// <summary>
        /// The game blob, as plain XML under the core's game blob file name.
        /// </summary>
        private void HandleGetGameBlob(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                if (dev.MDP.GetFeatureSupport_GAME_BLOB() == FeatureSupport_GAME_BLOB.ABSENT)
                {
                    return false;
                }
                string blob = dev.MDP.GetGameBlob(dev.SelectedDisplayID, default(GAME_BLOB_TYPE));
                File.WriteAllText(Path.ChangeExtension(PathFileBldr.GameBlobFile(FetchFolder(intent)), ".xml"), blob);
                return true;
            });
        }

        /// <summary>
        /// The PCC matrix as PCCM.txt, in the core's PCC file layout of the display's matrix size
        /// (the core stores it encrypted, as it does its text files).
        /// </summary>
        private void HandleGetPCC(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                FeatureSupport_PCC support = dev.MDP.GetFeatureSupport_PCC();
                PCCM pccm = dev.MDP.GetGlobalPCCM(dev.SelectedDisplayID);
                if (support == FeatureSupport_PCC.ABSENT || pccm == null)
                {
                    return false;
                }
                PCCMatrixUtils.SavePCCMToFile(pccm, FetchFolder(intent) + "\\PCCM.txt", support == FeatureSupport_PCC.PRESENT_3x11 ? 11 : 8);
                return true;
            });
        }

        /// <summary>
        /// The panel gamma (GC LUT) as the core's three channel files of the set "PanelGamma", one
        /// value a line.
        /// </summary>
        private void HandleGetPanelGamma(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                int size = dev.MDP.GetGlobalGCLUTSize();
                ushort[][] luts = { new ushort[size], new ushort[size], new ushort[size] };
                if (!dev.MDP.GetGlobalGCLUT(dev.SelectedDisplayID, luts[0], luts[1], luts[2]))
                {
                    return false;
                }

                string folder = FetchFolder(intent);
                ColorChannel[] channels = { ColorChannel.RED, ColorChannel.GREEN, ColorChannel.BLUE };
                for (int i = 0; i < channels.Length; i++)
                {
                    File.WriteAllText(PathFileBldr.GammaPathFileFromCore(folder, "PanelGamma", channels[i]), string.Join("\r\n", luts[i]));
                }
                return true;
            });
        }

        /// <summary>
        /// The "folder" sent (the workspace when none is), made if missing.
        /// </summary>
        private static string FetchFolder(Intent intent)
        {
            string folder = intent.GetData("folder", AppContext.GetWorkSpace());
            Directory.CreateDirectory(folder);
            return folder;
        }
        #endregion
    }
}
