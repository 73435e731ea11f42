/*
 * Keeps one device service that owns the connection to a single display device and answers the
 * device-side calibration intents. Get creates and starts the instance once and defers connecting
 * to the first Application.Idle. ConnectDevice asks the explorer for devices, keeps the first API
 * device that connects, points the white-point context at it, and starts the calibration blocks or
 * hands them the device. Explorer and device events then reconnect or disconnect it. Each handler
 * reads mDevice once and runs through OnDevice, which turns the outcome into the intent's Done or
 * Error status; sLock guards creation, connecting and disconnecting.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using LANROREX;
using QDCMTYPES;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI.QdcmFC;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The bridge between the window and the display device. Loader.LoadExternal builds it before
    /// the plug-ins load; once the message loop first idles (the plug-ins then listen) it looks
    /// for devices through the devices explorer and connects the first one. The explorer is the
    /// type the "DevicesExplorer" setting names (environment variable, or appSettings of the
    /// exe's .config), else the core's ApiDevicesExplorer_TCPIP. As "Device Service" it answers
    /// the device-side actions through the connected device's MDP.
    /// </summary>
    internal sealed partial class DeviceService : Service
    {
        /// <summary>
        /// Read first from the environment variable of this name, then from appSettings; an empty
        /// value counts as unset.
        /// </summary>
        public const string EXPLORER_SETTING = "DevicesExplorer";
        /// <summary>
        /// Assembly-qualified type name in the form Type.GetType takes: type name, then assembly.
        /// </summary>
        private const string DEFAULT_EXPLORER = "LANROREX.ApiDevicesExplorer_TCPIP, LANROREX";
        private const string NO_DEVICE = "No device connected";
        /// <summary>
        /// Keys must match SET_CONTENT_GAMMA's "gamma" exactly, since the dictionary uses the
        /// default case-sensitive comparer; any other name makes the handler fail.
        /// </summary>
        private static readonly Dictionary<string, UserPickGamma> CONTENT_GAMMAS = new Dictionary<string, UserPickGamma>()
        {
            { "Linear", UserPickGamma.USER_PICK_GAMMA_LINEAR },
            { "HDTV REC709", UserPickGamma.USER_PICK_GAMMA_REC_709 },
            { "PC / Internet (sRGB)", UserPickGamma.USER_PICK_GAMMA_PC_INTERNET },
            { "SDTV REC601 (Gamma 2.2)", UserPickGamma.USER_PICK_GAMMA_2P2 },
        };

        private static DeviceService sInstance = null;
        /// <summary>
        /// Guards instance creation and is also held by ConnectDevice and Disconnect, so two
        /// threads cannot connect or drop the device at the same time.
        /// </summary>
        private static readonly object sLock = new object();

        /// <summary>
        /// Set once GetExplorer has built the explorer; while it stays null, each connect attempt
        /// tries to build it again.
        /// </summary>
        private IDevicesExplorer mExplorer = null;
        /// <summary>
        /// Handlers copy this into a local before using it, so a disconnect on another thread
        /// cannot null it part-way through a job.
        /// </summary>
        private FCDevice mDevice = null;
        /// <summary>
        /// Null until the first device connects; after that the same blocks are reused for every
        /// later device.
        /// </summary>
        private List<SubBlock> mBlocks = null;

        /// <summary>
        /// Private, so Get is the only way to obtain the service.
        /// </summary>
        private DeviceService()
        {
            Name = "Device Service";
        }

        public static DeviceService Get()
        {
            lock (sLock)
            {
                if (sInstance == null)
                {
                    sInstance = new DeviceService();
                    sInstance.Start();
                    // The handler removes itself on its first run, so the idle-time connect
                    // attempt happens once; later connections come from explorer events or direct
                    // calls.
                    Application.Idle += sInstance.HandleFirstIdle;
                }
            }

            return sInstance;
        }

        #region Device
        /// <summary>
        /// The connected device; null while none is.
        /// </summary>
        public FCDevice SelectedDevice
        {
            get { return mDevice; }
        }

        /// <summary>
        /// Goes through Get, so calling this also creates and starts the service if it does not
        /// exist yet.
        /// </summary>
        public static DeviceDescriptor GetDeviceInfo()
        {
            return Get().GetDeviceDescriptor();
        }

        /// <summary>
        /// What the connected device can do; null while no device is connected.
        /// </summary>
        public DeviceDescriptor GetDeviceDescriptor()
        {
            FCDevice dev = mDevice;
            return dev != null ? dev.Descriptor : null;
        }

        /// <summary>
        /// The folder of the selected display in the workspace (the workspace itself while no
        /// device is connected).
        /// </summary>
        public string GetDataFolder()
        {
            FCDevice dev = mDevice;
            string workspace = AppContext.GetWorkSpace();
            // The display ID is cast to ushort to build the display's folder path under the
            // workspace.
            return dev != null ? PathBldr.DisplayFolderFrom(workspace, (ushort)dev.SelectedDisplayID) : workspace;
        }

        /// <summary>
        /// Sets the source and destination sides of the display pipe of the connected device.
        /// </summary>
        public void ConfigPipe(SourcePipeConfig source, DestPipeConfig dest)
        {
            FCDevice dev = mDevice;
            // Without a device the pipe settings are dropped with only a warning; no exception and
            // no result reach the caller.
            if (dev == null)
            {
                LOG.Warning("Device", NO_DEVICE);
                return;
            }
            dev.SourcePipe = source;
            dev.DestPipe = dest;
        }

        private void HandleFirstIdle(object sender, EventArgs e)
        {
            // Unsubscribing first stops every later idle from trying to connect again.
            Application.Idle -= HandleFirstIdle;
            ConnectDevice();
        }

        /// <summary>
        /// Connects the first device the explorer finds, unless one is connected already. On
        /// success the calibration blocks get the device and DEVICE_CONNECTED is sent, with the
        /// device as "device".
        /// </summary>
        public bool ConnectDevice()
        {
            lock (sLock)
            {
                // An existing connection counts as success and does not send DEVICE_CONNECTED a
                // second time.
                if (mDevice != null)
                {
                    return true;
                }

                IDevicesExplorer explorer = GetExplorer();
                if (explorer == null)
                {
                    return false;
                }

                // Devices that are not IApiDevice are skipped, as are devices that fail to
                // connect; the first one that reports IsConnected is kept and the loop stops
                // there.
                foreach (IBaseDevice found in explorer.GetConnectedDevices())
                {
                    IApiDevice api = found as IApiDevice;
                    if (api == null)
                    {
                        continue;
                    }

                    FCDevice dev = new FCDevice(api);
                    dev.Connect();
                    if (!dev.IsConnected)
                    {
                        LOG.Warning("Device", "Unable to connect to " + dev.Name);
                        continue;
                    }

                    mDevice = dev;
                    // Removed again in Disconnect, so a dropped device cannot call this service
                    // after it has been replaced.
                    api.disconnected += HandleDeviceGone;
                    break;
                }

                if (mDevice == null)
                {
                    LOG.Warning("Device", "No display device found");
                    return false;
                }

                // The core reads the device's MDP version back from its folder (GC LUT sizes, HDR).
                DeviceFolderManager.AssociateFolderWithMdpHwVersion(AppContext.GetWorkSpace(), mDevice.Version);
                // Runs after mDevice is assigned, because GetDataFolder builds the folder from the
                // device that was just connected.
                WhitePointContext wp = WhitePointContext.Get();
                wp.SetApiDevice(mDevice.ApiDevice);
                wp.SetDisplayFolder(GetDataFolder());
                // The first connection creates and starts the blocks; a reconnection only hands
                // the new device to them.
                StartBlocks(mDevice);
            }

            // Logged and sent after the lock is released; listeners receive the FCDevice under the
            // key "device".
            LOG.Info("Device", "Connected to " + mDevice.Name);
            Notification note = new Notification("DEVICE_CONNECTED");
            note.SetData("device", mDevice);
            note.Send();
            return true;
        }

        /// <summary>
        /// Ends the session with the connected device.
        /// </summary>
        public void Disconnect()
        {
            FCDevice dev;
            lock (sLock)
            {
                // The field is cleared, the event detached and the blocks emptied under the lock,
                // so handlers that run afterwards see no device.
                dev = mDevice;
                if (dev == null)
                {
                    return;
                }
                mDevice = null;
                dev.ApiDevice.disconnected -= HandleDeviceGone;
                SetBlocksDevice(null);
            }
            // The session ends outside the lock, on the copy taken inside it.
            dev.Disconnect();
        }

        /// <summary>
        /// Reached from both the device's own disconnected event and the explorer's
        /// deviceDisconnected; comparing references ignores the loss of any other device. A second
        /// call is harmless because Disconnect returns once mDevice is null.
        /// </summary>
        private void HandleDeviceGone(IBaseDevice device)
        {
            FCDevice dev = mDevice;
            if (dev != null && dev.ApiDevice == device)
            {
                Disconnect();
            }
        }

        /// <summary>
        /// The list is ignored; ConnectDevice does nothing if a device is already connected.
        /// </summary>
        private void HandleDeviceArrived(List<IBaseDevice> devices)
        {
            ConnectDevice();
        }

        /// <summary>
        /// The explorer named by the setting, built once: its static Instance() where it has one
        /// (as the core's explorer does), else its public constructor.
        /// </summary>
        private IDevicesExplorer GetExplorer()
        {
            if (mExplorer != null)
            {
                return mExplorer;
            }

            // Order of precedence: environment variable, then the exe's appSettings, then the
            // core's TCP/IP explorer.
            string name = Environment.GetEnvironmentVariable(EXPLORER_SETTING);
            if (string.IsNullOrEmpty(name))
            {
                name = ConfigurationManager.AppSettings[EXPLORER_SETTING];
            }
            if (string.IsNullOrEmpty(name))
            {
                name = DEFAULT_EXPLORER;
            }

            try
            {
                Type type = Type.GetType(name, true);
                // Only a public static parameterless Instance method is used; without one, the
                // type needs a public parameterless constructor.
                MethodInfo instance = type.GetMethod("Instance", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                mExplorer = (IDevicesExplorer)(instance != null ? instance.Invoke(null, null) : Activator.CreateInstance(type));
                mExplorer.deviceConnected += HandleDeviceArrived;
                mExplorer.deviceDisconnected += HandleDeviceGone;
            }
            catch (Exception ex)
            {
                LOG.Error("Device", "Unable to use the devices explorer " + name + ": " + ex.Message);
            }

            return mExplorer;
        }

        /// <summary>
        /// The calibration blocks are created and started with the first device; later devices
        /// are handed to the running blocks.
        /// </summary>
        private void StartBlocks(FCDevice dev)
        {
            if (mBlocks != null)
            {
                SetBlocksDevice(dev);
                return;
            }

            // DataFile receives the device when it is created. The list order is also the start
            // order.
            mBlocks = new List<SubBlock>() { DataFile.Create(dev), new HelperAPI(), new Calibrator(), new QdcmFC.Mode() };
            // The device is assigned before Start, so each block already has it when it starts.
            SetBlocksDevice(dev);
            foreach (SubBlock block in mBlocks)
            {
                block.Start();
            }
        }

        private void SetBlocksDevice(FCDevice dev)
        {
            // Before the first connection there are no blocks to update.
            if (mBlocks == null)
            {
                return;
            }
            foreach (SubBlock block in mBlocks)
            {
                block.Device = dev;
            }
        }
        #endregion

        #region Service
        /// <summary>
        /// Registers the actions in this part, then those of the tool, HDR and pipe parts.
        /// </summary>
        protected override void RegisterHandlers()
        {
            SetIntentHandler("SET_GC_LUT", HandleSetGCLut);
            SetIntentHandler("SET_GC_LUT_FILE", HandleSetGCLutFile);
            SetIntentHandler("SET_IGC", HandleSetIGC);
            SetIntentHandler("SET_IGC_ADJUSTMENT", HandleSetIGCAdjustment);
            SetIntentHandler("SET_PCC", HandleSetPCC);
            SetIntentHandler("SET_GAMUT_MAP", HandleSetGamutMap);
            SetIntentHandler("SET_PA_MEM", HandleSetPAMem);
            SetIntentHandler("SET_PA_SIX_ZONE", HandleSetSixZone);
            SetIntentHandler("SET_PA_SIX_ZONE_THRESHOLD", HandleSetSixZoneThreshold);
            SetIntentHandler("SET_DITHER", HandleSetDither);
            SetIntentHandler("SET_PA_DITHER", HandleSetPADither);
            SetIntentHandler("ENABLE_DITHER", HandleEnableDither);
            SetIntentHandler("ENABLE_PA_DITHER", HandleEnablePADither);
            SetIntentHandler("SET_SHARPNESS", HandleSetSharpness);
            SetIntentHandler("SET_CONTENT_GAMMA", HandleSetContentGamma);
            SetIntentHandler("GET_CONTENT_GAMMA", HandleGetContentGamma);
            SetIntentHandler("GET_GC_INFO", HandleGCInfo);
            SetIntentHandler("GET_DEVICE_INFO", HandleDeviceInfo);
            SetIntentHandler("GET_DISPLAY_FOLDER", HandleDisplayFolder);
            SetIntentHandler("GET_WORKSPACE", HandleWorkspace);
            SetIntentHandler("GET_OPTIONS", HandleOptions);
            RegisterToolHandlers();
            RegisterHdrHandlers();
            RegisterPipeHandlers();
        }

        /// <summary>
        /// Each action is followed by pairs of data key and type description.
        /// </summary>
        protected override void RegisterDataTypes()
        {
            SetDataType("SET_GC_LUT", "valsR", "ushort[] - red GC LUT", "valsG", "ushort[] - green GC LUT", "valsB", "ushort[] - blue GC LUT",
                "rounding", "GC_ROUNDING", "ditherStrength", "uint");
            SetDataType("SET_GC_LUT_FILE", "fileR", "string - red GC LUT file", "fileG", "string - green GC LUT file", "fileB", "string - blue GC LUT file",
                "rounding", "GC_ROUNDING");
            SetDataType("SET_IGC", "red", "ushort[]", "green", "ushort[]", "blue", "ushort[]", "igc_dither_strength", "int", "enable_igc_dither", "bool");
            SetDataType("SET_IGC_ADJUSTMENT", "valsAdjustment", "Dictionary<ushort, ushort> - IGC entry value to adjusted value");
            SetDataType("SET_PCC", "pcc_3x11", "double[] - rows r, g, b of r, g, b, rg, gb, rb, rr, gg, bb, rgb, c", "pcc", "double[3] - r, g, b scale factors");
            SetDataType("SET_GAMUT_MAP", "gm_entries", "GAMUTMAPEntry[]", "gm_entries_coarse", "GAMUTMAPEntry[]");
            SetDataType("SET_PA_MEM", "subblock", "string - SKIN, SKY or foliage", "settings", "PA_MEM_COL_ADJS");
            SetDataType("SET_PA_SIX_ZONE", "hue_lut", "int[]", "saturation_lut", "int[]", "brightness_lut", "int[]");
            SetDataType("SET_PA_SIX_ZONE_THRESHOLD", "sat_min", "integer", "sat_max", "integer", "sat_offset", "integer",
                "val_min", "integer", "val_max", "integer", "val_offset", "integer",
                "sat_edge_left", "0 slope, 1 step", "sat_edge_right", "0 slope, 1 step", "val_edge_left", "0 slope, 1 step", "val_edge_right", "0 slope, 1 step");
            SetDataType("SET_DITHER", "enable", "bool", "red", "uint", "green", "uint", "blue", "uint", "temporal_enable", "uint", "matrix", "uint[]", "dither_mode", "DITHER_MODE");
            SetDataType("SET_PA_DITHER", "strength", "uint", "offset", "uint", "matrix", "uint[]");
            SetDataType("ENABLE_DITHER", "enable", "bool");
            SetDataType("ENABLE_PA_DITHER", "enable", "bool");
            SetDataType("SET_SHARPNESS", "value", "integer - QSEED3 sharpness");
            SetDataType("SET_CONTENT_GAMMA", "gamma", "string", "igc_dither_strength", "int", "enable_igc_dither", "bool", "apply_to_hw", "bool - upload the IGC LUT (default)");
        }

        /// <summary>
        /// Runs an action on the connected device's MDP for the selected display. The intent is
        /// Done when the action succeeds, and Error (PostError with the device's message) when no
        /// device is connected, the device rejects the values, or the action reports failure.
        /// </summary>
        private void OnDevice(Intent intent, Func<FCDevice, bool> action)
        {
            FCDevice dev = mDevice;
            if (dev == null)
            {
                intent.PostError(NO_DEVICE);
                return;
            }

            try
            {
                // The action's own false becomes a generic error naming the action. Only
                // DeviceException is turned into the device's message; any other exception leaves
                // OnDevice.
                if (action(dev))
                {
                    intent.Status = IntentStatus.Done;
                }
                else
                {
                    intent.PostError(intent.Action + ": the device refused the request");
                }
            }
            catch (DeviceException ex)
            {
                intent.PostError(ex.Message);
            }
        }

        private void HandleSetGCLut(Intent intent)
        {
            // Always reports success once the upload returns; failures surface only as exceptions.
            // Rounding defaults to the MDP's default and dither strength defaults to 0.
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalGCLUT(dev.SelectedDisplays,
                    intent.GetData("valsR") as ushort[], intent.GetData("valsG") as ushort[], intent.GetData("valsB") as ushort[],
                    intent.GetData("rounding", dev.MDP.GetDefaultGC_ROUNDING()), intent.GetData("ditherStrength", 0u));
                return true;
            });
        }

        private void HandleSetGCLutFile(Intent intent)
        {
            // Here the upload's own result decides Done or Error; missing file keys become empty
            // strings.
            OnDevice(intent, dev => dev.MDP.UploadGlobalGCLUT(dev.SelectedDisplays,
                intent.GetData("fileR", string.Empty), intent.GetData("fileG", string.Empty), intent.GetData("fileB", string.Empty),
                intent.GetData("rounding", dev.MDP.GetDefaultGC_ROUNDING())));
        }

        /// <summary>
        /// The IGC LUT goes to whichever IGC block the device has; the dither settings apply to
        /// the blocks that take them.
        /// </summary>
        private void HandleSetIGC(Intent intent)
        {
            // Dither strength and enable fall back to the values last stored on the device, for
            // example by SET_CONTENT_GAMMA.
            OnDevice(intent, dev => UploadIGC(dev, intent.GetData("red") as ushort[], intent.GetData("green") as ushort[], intent.GetData("blue") as ushort[],
                (uint)intent.GetData("igc_dither_strength", dev.IgcDitherStrength), intent.GetData("enable_igc_dither", dev.EnableIgcDither)));
        }

        private static bool UploadIGC(FCDevice dev, ushort[] r, ushort[] g, ushort[] b, uint strength, bool enable)
        {
            // PRESENT ignores both dither values, PRESENT_WITH_DITHER uses only the strength, and
            // the 257-entry block uses both. Any other support level returns false, which OnDevice
            // reports as refused.
            switch (dev.MDP.GetFeatureSupport_IGC_GLOBAL())
            {
                case FeatureSupport_IGC_GLOBAL.PRESENT:
                    dev.MDP.UploadGlobalIGCLUT(dev.SelectedDisplays, r, g, b, false);
                    return true;
                case FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER:
                    dev.MDP.UploadGlobalIGCLUT_hw_ver_1p1p0(dev.SelectedDisplays, r, g, b, strength);
                    return true;
                case FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF:
                    dev.MDP.UploadGlobalIGCLUT_hw_ver_2p0p0(dev.SelectedDisplays, r, g, b, new IGC_DITHERCONFIG(enable, strength));
                    return true;
                default:
                    return false;
            }
        }

        private void HandleSetIGCAdjustment(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                Dictionary<ushort, ushort> adjustment = intent.GetData("valsAdjustment") as Dictionary<ushort, ushort>;
                // A missing map, or one of another type, is refused without touching the device.
                if (adjustment == null)
                {
                    return false;
                }
                dev.MDP.ApplyToneAdjustment(dev.SelectedDisplayID, adjustment);
                return true;
            });
        }

        /// <summary>
        /// "pcc_3x11" holds the three rows of the polynomial matrix one after the other; "pcc"
        /// holds the r, g, b scale factors of a diagonal matrix.
        /// </summary>
        private void HandleSetPCC(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                PCCM pccm = null;
                double[] rows = intent.GetData("pcc_3x11") as double[];
                double[] scale = intent.GetData("pcc") as double[];
                // pcc_3x11 takes precedence over pcc. Its length must be a positive multiple of 3;
                // 33 values give 3 rows of 11. BlockCopy counts bytes and fills the 2-D array row
                // by row, so the first 11 values become the red row.
                if (rows != null && rows.Length > 0 && rows.Length % 3 == 0)
                {
                    int columns = rows.Length / 3;
                    double[,] matrix = new double[3, columns];
                    Buffer.BlockCopy(rows, 0, matrix, 0, rows.Length * sizeof(double));
                    pccm = new PCCM();
                    // A matrix the core cannot turn into a PCCM is refused before anything is
                    // uploaded.
                    if (!PCCMatrixUtils.PopulatePCCMFromPCCArrays(matrix, pccm))
                    {
                        return false;
                    }
                }
                else if (scale != null && scale.Length == 3)
                {
                    // The scale fallback needs exactly three values; anything else, with no valid
                    // pcc_3x11, is refused.
                    pccm = new PCCM(new RgbScaleFactor(scale[0], scale[1], scale[2]));
                }
                else
                {
                    return false;
                }

                dev.MDP.UploadGlobalPCCM(dev.SelectedDisplays, pccm, false);
                return true;
            });
        }

        private void HandleSetGamutMap(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalGAMUTMAP(dev.SelectedDisplays,
                    intent.GetData("gm_entries") as GAMUTMAPEntry[], intent.GetData("gm_entries_coarse") as GAMUTMAPEntry[]);
                return true;
            });
        }

        /// <summary>
        /// The "subblock" names the memory colour: SKIN, SKY or foliage.
        /// </summary>
        private void HandleSetPAMem(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                PA_MEM_COL_ADJS settings = intent.GetData("settings") as PA_MEM_COL_ADJS;
                // Upper-casing lets "foliage" and "Sky" match; a missing or unknown subblock is
                // refused.
                switch (intent.GetData("subblock", string.Empty).ToUpper())
                {
                    case "SKIN":
                        dev.MDP.UploadGlobalPA_MEM_COL_SKIN(dev.SelectedDisplays, settings);
                        return true;
                    case "SKY":
                        dev.MDP.UploadGlobalPA_MEM_COL_SKY(dev.SelectedDisplays, settings);
                        return true;
                    case "FOLIAGE":
                        dev.MDP.UploadGlobalPA_MEM_COL_FOL(dev.SelectedDisplays, settings);
                        return true;
                    default:
                        return false;
                }
            });
        }

        private void HandleSetSixZone(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                // "enable" is not among the declared data types and defaults to true.
                dev.MDP.UploadGlobalPA_SIX_ZONE(dev.SelectedDisplays, intent.GetData("enable", true),
                    intent.GetData("hue_lut") as int[], intent.GetData("saturation_lut") as int[], intent.GetData("brightness_lut") as int[]);
                return true;
            });
        }

        /// <summary>
        /// With "sat_max" the full set of thresholds and edges (0 slope, 1 step) is sent; without
        /// it, the saturation minimum and the value range.
        /// </summary>
        private void HandleSetSixZoneThreshold(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                PA_SIX_ZONE_THRESHOLDS thresholds;
                // Whether "sat_max" is present selects the constructor: all ten values, or only
                // sat_min, val_min and val_max.
                if (intent.ContainsData("sat_max"))
                {
                    thresholds = new PA_SIX_ZONE_THRESHOLDS(Threshold(intent, "sat_min"), Threshold(intent, "sat_max"), Threshold(intent, "sat_offset"),
                        Threshold(intent, "val_min"), Threshold(intent, "val_max"), Threshold(intent, "val_offset"),
                        Edge(intent, "sat_edge_left"), Edge(intent, "sat_edge_right"), Edge(intent, "val_edge_left"), Edge(intent, "val_edge_right"));
                }
                else
                {
                    thresholds = new PA_SIX_ZONE_THRESHOLDS(Threshold(intent, "sat_min"), Threshold(intent, "val_min"), Threshold(intent, "val_max"));
                }
                dev.MDP.UploadGlobalPA_SIX_ZONE_THRESHOLDS(dev.SelectedDisplays, thresholds);
                return true;
            });
        }

        private static ushort Threshold(Intent intent, string key)
        {
            // A missing key gives 0. A value outside 0 to 65535 makes Convert throw
            // OverflowException, which OnDevice does not catch.
            return Convert.ToUInt16(intent.GetData(key) ?? 0);
        }

        private static TRAPEZOID_EDGE Edge(Intent intent, string key)
        {
            // A missing key or 0 gives SLOPE; any other value, including a boolean true, gives
            // STEP.
            return Convert.ToInt32(intent.GetData(key) ?? 0) == 0 ? TRAPEZOID_EDGE.SLOPE : TRAPEZOID_EDGE.STEP;
        }

        private void HandleSetDither(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                bool enable = intent.GetData("enable", false);
                uint red = intent.GetData("red", 0u), green = intent.GetData("green", 0u), blue = intent.GetData("blue", 0u);
                uint temporal = intent.GetData("temporal_enable", 0u);
                uint[] matrix = intent.GetData("matrix") as uint[];
                // Only the luma-mode dither block takes dither_mode, which defaults to
                // DYNAMIC_DITHER_NORMAL; both uploads receive the components in the order green,
                // red, blue.
                if (dev.MDP.GetFeatureSupport_DITHER_GLOBAL() == FeatureSupport_DITHER_GLOBAL.PRESENT_WITH_LUMA_MODE)
                {
                    dev.MDP.UploadGlobalDITHER_hw_ver_2p0p0(dev.SelectedDisplays, green, red, blue, temporal, matrix, enable,
                        intent.GetData("dither_mode", DITHER_MODE.DYNAMIC_DITHER_NORMAL));
                }
                else
                {
                    dev.MDP.UploadGlobalDITHER(dev.SelectedDisplays, green, red, blue, temporal, matrix, enable);
                }
                return true;
            });
        }

        private void HandleSetPADither(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.UploadGlobalPA_DITHER(dev.SelectedDisplays, intent.GetData("strength", 0u), intent.GetData("offset", 0u), intent.GetData("matrix") as uint[]);
                return true;
            });
        }

        private void HandleEnableDither(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.EnableGlobalDITHER(dev.SelectedDisplays, intent.GetData("enable", false));
                return true;
            });
        }

        private void HandleEnablePADither(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                dev.MDP.EnableGlobalPA_DITHER(dev.SelectedDisplays, intent.GetData("enable", false));
                return true;
            });
        }

        /// <summary>
        /// Sets the QSEED3 sharpness ("value") alone, through the QSEED3 block the display has.
        /// </summary>
        private void HandleSetSharpness(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                // Only the SHARPNESS flag is set and the other numeric fields are 0. Support is
                // checked for the selected display ID, and the upload's own result decides Done or
                // Error.
                QSEED3Config config = new QSEED3Config(1, QSEED3_CONFIG_FLAG.SHARPNESS, intent.GetData("value", 0), 0, 0, 0, 0, 0, QSSED3_UPSCALING.HIGH_QUALITY_VIDEO);
                switch (dev.MDP.GetFeatureSupport_QSEED3(dev.SelectedDisplayID))
                {
                    case FeatureSupport_QSEED3.PRESENT:
                        return dev.MDP.UploadGlobalQSEED3(dev.SelectedDisplays, config);
                    case FeatureSupport_QSEED3.PRESENT_WITH_DE_BLEND:
                        return dev.MDP.UploadGlobalQSEED3_hw_ver_1p1p0(dev.SelectedDisplays, config, 0);
                    default:
                        return false;
                }
            });
        }

        /// <summary>
        /// The content gamma of the selected display ("gamma", named as the panel gamma view names
        /// it) and its IGC dither; what is not sent stays as it was. The gamma's IGC LUT is
        /// uploaded unless "apply_to_hw" is false; an unknown gamma is an error.
        /// </summary>
        private void HandleSetContentGamma(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                UserPickGamma pick;
                // Without "gamma" the stored gamma is kept, so a request that changes only the
                // dither still passes the lookup and uploads the LUT again.
                string gamma = intent.GetData("gamma", dev.ContentGamma);
                if (!CONTENT_GAMMAS.TryGetValue(gamma, out pick))
                {
                    return false;
                }
                // The gamma and dither values are stored before the upload, so they stay changed
                // even if the upload then fails.
                dev.ContentGamma = gamma;
                dev.IgcDitherStrength = intent.GetData("igc_dither_strength", dev.IgcDitherStrength);
                dev.EnableIgcDither = intent.GetData("enable_igc_dither", dev.EnableIgcDither);
                if (!intent.GetData("apply_to_hw", true))
                {
                    return true;
                }
                // The LUT is sized for this MDP, and the same curve is used for all three
                // channels.
                ushort[] lut = new IGCLUTs().GetIGCLUTEntriesFor(pick, IGCLUTUtils.GetIGCLUTSize(dev.MDP));
                return UploadIGC(dev, lut, lut, lut, (uint)dev.IgcDitherStrength, dev.EnableIgcDither);
            });
        }

        private void HandleGetContentGamma(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                // Reading the stored values still needs a connected device; without one the intent
                // ends in error.
                intent.SetData("gamma", dev.ContentGamma);
                intent.SetData("igc_dither_strength", dev.IgcDitherStrength);
                intent.SetData("enable_igc_dither", dev.EnableIgcDither);
                return true;
            });
        }

        /// <summary>
        /// Answered from a worker thread: the panel gamma view starts this request and completes
        /// it in its StatusChanged handler, which the intent hands to a sending control's UI
        /// thread only when the status changes on another thread.
        /// </summary>
        private void HandleGCInfo(Intent intent)
        {
            // Both the result data and the status, including the no-device error, are set on a
            // pool thread, never on the caller's thread.
            System.Threading.ThreadPool.QueueUserWorkItem(state => OnDevice(intent, dev =>
            {
                intent.SetData("gc_lut_size", dev.MDP.GetGlobalGCLUTSize());
                intent.SetData("gc_roundings", dev.MDP.GetAvailableGC_ROUNDINGs());
                intent.SetData("gc_default_rounding", dev.MDP.GetDefaultGC_ROUNDING());
                return true;
            }));
        }

        /// <summary>
        /// "type" API, the device "name", its "mdp" version (e.g. MDP5.6.0), the "display_id" the
        /// jobs address, and the capabilities of its descriptor.
        /// </summary>
        private void HandleDeviceInfo(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                // "type" is "API" for API devices and empty otherwise; the descriptor then adds
                // its own capability keys.
                intent.SetData("type", dev.Descriptor.IsAPIDevice ? "API" : string.Empty);
                intent.SetData("name", dev.Name);
                intent.SetData("mdp", dev.Version.ToString());
                intent.SetData("display_id", dev.SelectedDisplayID);
                dev.Descriptor.SetData(intent);
                return true;
            });
        }

        private void HandleDisplayFolder(Intent intent)
        {
            OnDevice(intent, dev =>
            {
                // Because OnDevice requires a device, this always returns the display folder,
                // never the bare workspace.
                intent.SetData("display_folder", GetDataFolder());
                return true;
            });
        }

        private void HandleWorkspace(Intent intent)
        {
            // Needs no device, so it is answered Done directly rather than through OnDevice.
            intent.SetData("workspace", AppContext.GetWorkSpace());
            intent.Status = IntentStatus.Done;
        }

        /// <summary>
        /// The program's options; "toggle_interval" in seconds where AppOptions has one.
        /// </summary>
        private void HandleOptions(Intent intent)
        {
            int interval;
            // A missing or non-integer option leaves "toggle_interval" out, and the intent is
            // still Done.
            if (int.TryParse(AppOptions.Get().GetOption("toggle_interval"), out interval))
            {
                intent.SetData("toggle_interval", interval);
            }
            intent.Status = IntentStatus.Done;
        }
        #endregion
    }
}
