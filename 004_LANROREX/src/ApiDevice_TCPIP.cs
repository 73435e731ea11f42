/*
 * Adapts a target reached over TCP/IP to IApiDevice by pairing a QDCMDevice_TCPIP transport with
 * display and capability bookkeeping. The lifecycle calls (HandleInit, HandleSelect and their
 * counterparts) open the transport and run Init. They then probe attached displays with
 * GetDisplayIds and read the global PA ranges only when at least one display is found; with no
 * display the transport is closed or deselected again. Capability queries are built on first use
 * and cached in dictionaries. Device departure reaches RaiseEvent_Disconnected through
 * DeviceDepartureListener, which deselects the device and then notifies the subscribers of the
 * disconnected event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using QDCMTYPES;
using LANROREX.MDPDataModels;

namespace LANROREX
{
    partial class ApiDevice_TCPIP : IApiDevice, IDisposable
    {
        /// <summary>
        /// Subscribers to the disconnected event are keyed by the delegate itself, and delegates to
        /// the same method and target compare equal, so a handler added twice is stored and invoked
        /// once.
        /// </summary>
        public Dictionary<DisconnectedHandler, DisconnectedHandler>   __handlersOfDisconnected;
        private String _uid;
        private String _panelName;
        /// <summary>
        /// Obtained in the constructor; OnDeviceDeparted is attached only by
        /// AddOnDeviceDepartedHandler and is detached again on disconnect and on both dispose
        /// paths.
        /// </summary>
        private DeviceDepartureListener              __deviceDepartureListener;
        private bool                                 __departed;

        /// <summary>
        /// Transport that owns the phone and TPG sockets; every selection, connect, UID and TPG
        /// call in this class is forwarded to it.
        /// </summary>
        private QDCMDevice_TCPIP                     __qdcmDevice;
        private ulong                                __hctx;

        /// <summary>
        /// HandleInit and HandleSelect read Count straight after GetDisplayIds, so that call must
        /// leave this list non-null; an empty list is taken to mean no attached display.
        /// </summary>
        private List<UInt32>                         __displayIds;
        /// <summary>
        /// GetDisplayResolutions treats null as not yet loaded and fills it through GetDisplayIds.
        /// </summary>
        private Dictionary<UInt32, DisplayResolution> __displayResolutions;
        private Dictionary<UInt32, String>            __displayPanelNames;
        /// <summary>
        /// Lazy caches for GetMdpFeaturesVersions and GetApisVersions: null means not yet queried,
        /// and once built the same dictionary instance is returned on every later call, so a caller
        /// that edits it changes the cache.
        /// </summary>
        private Dictionary<MDP_FEATURE, MdpFeatureVersion>      __mdpFeaturesVersions;
        private Dictionary<SW_FEATURE,  ApiVersion>             __apisVersions;

        /// <summary>
        /// The GetMin/GetMax getters below return these fields as stored without querying the
        /// device, so each holds zero until code in this class assigns it.
        /// </summary>
        private int __minGlobalPA_HUE;
        private int __maxGlobalPA_HUE;
        private float __minGlobalPA_CONT;
        private float __maxGlobalPA_CONT;
        private float __minGlobalPA_SAT;
        private float __maxGlobalPA_SAT;
        private float __minGlobalPA_SAT_THRESH;
        private float __maxGlobalPA_SAT_THRESH;
        private float __minGlobalPA_VAL;
        private float __maxGlobalPA_VAL;

        private int   __programmedGlobalPA_HUE;
        private float __programmedGlobalPA_CONT;
        private float __programmedGlobalPA_SAT;
        private float __programmedGlobalPA_SAT_THRESH;
        private float __programmedGlobalPA_VAL;

        private int   __SaveToTargetGlobalPA_HUE;
        private float __SaveToTargetGlobalPA_CONT;
        private float __SaveToTargetGlobalPA_SAT;
        private float __SaveToTargetGlobalPA_SAT_THRESH;
        private float __SaveToTargetGlobalPA_VAL;
        private uint  __SaveToTargetGlobalPA_ready;

        private bool  __SaveToTargetMode;
        private uint __backLightLevel;

        public virtual void HandleInit()
        {
            // Connect already runs Init, so display probing happens only on a transport that
            // opened and initialised.
            if (Connect())
            {
                // Check whether display device is attached or not.
                GetDisplayIds();
                // The link works but no display answered; only the inner device's sockets are
                // closed, through the transport rather than this.Disconnect, so Deinit is not run
                // here.
                if (__displayIds.Count == 0)
                {   // Display device is not detected
                    __qdcmDevice.Disconnect();
                }
                else
                {   // Display device is detected
                    // Ranges are read only once a display is known to exist.
                    GetRangesGlobalPA();
                }
            }
        }
        public virtual void HandleDeInit()
        {
            // Disconnect calls Deinit again and closes the transport only if that second call
            // returns true.
            Deinit();
            Disconnect();
        }

        public virtual void HandleSelect()
        {
            // Selecting the transport opens the phone socket before Init runs; a failed Init or an
            // empty display list deselects it again, which closes that socket.
            __qdcmDevice.HandleSelect();

            if (Init())
            {
                // Check whether display device is attached or not.
                GetDisplayIds();
                if (__displayIds.Count == 0)
                {   // Display device is not detected
                    __qdcmDevice.HandleDeselect();
                }
                else
                {   // Display device is detected
                    GetRangesGlobalPA();
                }

            }
            else
            {
                __qdcmDevice.HandleDeselect();
            }
        }

        public virtual void HandleDeselect()
        {
            // Deinit runs while the phone socket is still open; deselecting afterwards closes it.
            Deinit();
            __qdcmDevice.HandleDeselect();
        }
        public virtual bool IsSelected()
        {
            return __qdcmDevice.IsSelected();
        }

        public virtual void SetEnableMsgBoxes(bool value)
        {
            __qdcmDevice.SetEnableMsgBoxes(value);
        }

        public virtual MdpVersion GetMdpVersion()
        {
            // Starts from MDP_INVALID so that a caller gets an invalid generation whenever the
            // overload leaves the object unchanged.
            MdpVersion mdpVersion = new MdpVersion(Generation.MDP_INVALID);
            GetMdpVersion(mdpVersion);
            return mdpVersion;
        }

        public virtual string GetUid()
        {
            return __qdcmDevice.GetUid();
        }
        public virtual void   SetUid(string val)
        {
            __qdcmDevice.SetUid(val);
        }
        public virtual UInt32 GetESN()
        {
            return __qdcmDevice.GetESN();
        }

        public virtual UInt32 GetBacklightLevel()
        {
            // Returns the stored level; no request is made to the target.
            return __backLightLevel;
        }
        public virtual void DisableCABL()
        {
        }

        public virtual bool EngageForCalibration(List<UInt32> displayIds)
        {
            // Must be called on a selected device.
            DBG.Assert(IsSelected());

            // Returns true only when Engage succeeds, the TPG app is reported running and the TPG
            // socket connects on the app's port.
            if (!Engage(displayIds))
            {
                return false;
            }
            // With no running TPG app the result is false even though Engage already succeeded.
            if (ADB.TPGApp.IsRunning())
            {
                int iport = ADB.TPGApp.GetPortId();
                if (!__qdcmDevice.ConnectToTPG(iport))
                {
                    DBG.Log(String.Format("Error: Unable to connect to TPG app using port: {0}", iport));
                    return false;
                }
                return true;
            }
            return false;
        }
        public virtual bool DisengageFromCalibration(List<UInt32> displayIds)
        {
            // The TPG socket is closed only when the TPG app is reported running; Disengage runs
            // in either case and its result is returned.
            if (ADB.TPGApp.IsRunning()) {
                __qdcmDevice.DisconnectTPG();
            }
            return Disengage(displayIds);
        }
        public virtual bool EngageForTuning(List<UInt32> displayIds)
        {
            return Engage(displayIds);
        }
        public virtual bool DisengageFromTuning(List<UInt32> displayIds)
        {
            return Disengage(displayIds);
        }

        public virtual unsafe bool SendUserModesToTarget(UInt32 * pPayload, UInt32 payloadSize, bool factoryMode)
        {
            return true;
        }
        public virtual unsafe bool SendWarmCoolLUTToTarget(UInt32 * pPayload, UInt32 payloadSize, bool factoryMode)
        {
            return true;
        }

        public virtual SHOW_PICTURE_RESULT ShowPicture(string pathFilePicture)
        {
            // Media requests go to the static DeviceController, not through this device's sockets.
            return DeviceController.ShowPicture(pathFilePicture);
        }
        public virtual PLAY_VIDEO_RESULT PlayVideo(string pathFileVideo)
        {
            return DeviceController.PlayVideo(pathFileVideo);
        }
        public virtual PLAY_VIDEO_RESULT DeleteVideo(string video)
        {
            return DeviceController.DeleteVideo(video);
        }
        public virtual PLAY_VIDEO_RESULT PauseVideo()
        {
            return DeviceController.PauseVideo();
        }
        public virtual PLAY_VIDEO_RESULT StopVideo()
        {
            return DeviceController.StopVideo();
        }

        public virtual event DisconnectedHandler disconnected {
            // Indexer assignment overwrites any existing entry, so repeated adds of one handler
            // never throw; removing an absent handler returns false and is ignored.
            add    { __handlersOfDisconnected[value] = value; }
            remove { __handlersOfDisconnected.Remove(value); }
        }

        public virtual void EnableGlobalPA_MEM_PROTECT(List<uint> displayIds, bool enable)
        {
            DBG.Assert(false,
            "**************************************\n" +
            "*             TO BE IMPLEMENTED - IGNORE         *\n" +
            "**************************************");
        }

        public virtual bool IsEnabledGlobalPA_MEM_PROTECT(uint displayId)
        {
            DBG.Assert(false,
            "**************************************\n" +
            "*             TO BE IMPLEMENTED - IGNORE         *\n" +
            "**************************************");
            return false;
        }
        public virtual bool IsEnabledGlobalPA_SIX_ZONE(uint displayId)
        {
            DBG.Assert(false,
            "**************************************\n" +
            "*             NOT SUPPORTED BY TARGET'S API - DO NOT CALL THIS FUNCION         *\n" +
            "**************************************");
            return false;
        }

        public virtual bool Connect()
        {
            // A failed Init closes the transport again, so the method never returns false with its
            // sockets left open by the Init path.
            if (__qdcmDevice.Connect())
            {
                if (Init())
                {
                    return true;
                }
                __qdcmDevice.Disconnect();
            }

            return false;
        }

        public virtual void Disconnect()
        {
            // The transport is closed only when Deinit reports success.
            if (Deinit())
            {
                __qdcmDevice.Disconnect();
            }
        }

        public virtual Dictionary<MDP_FEATURE, MdpFeatureVersion> GetMdpFeaturesVersions()
        {
            MDP_FEATURE[] mdpFeatures;
            int iCounter;
            MDP_FEATURE eMdpFeature;
            // A feature reporting this exact version is stored as vtMdpMinusOneV2 instead.
            MdpFeatureVersion vtMdpMinusOne   = new MdpFeatureVersion((byte)5, (byte)1, (byte)(7));
            MdpFeatureVersion vtMdpMinusOneV2 = new MdpFeatureVersion((byte)1, (byte)0, (byte)(0));

            // Built once; later calls return the cached dictionary without querying the target
            // again.
            if (__mdpFeaturesVersions != null)
            {
                return __mdpFeaturesVersions;
            }

            __mdpFeaturesVersions = new Dictionary<MDP_FEATURE, MdpFeatureVersion>();

            mdpFeatures = new MDP_FEATURE[] { MDP_FEATURE.PA_GLOBAL,
                                         MDP_FEATURE.MEMCOL_GLOBAL,
                                         MDP_FEATURE.SIXZONE_GLOBAL,
                                         MDP_FEATURE.PCC_GLOBAL,
                                         MDP_FEATURE.GM_GLOBAL,
                                         MDP_FEATURE.IGC_GLOBAL,
                                         MDP_FEATURE.GC_GLOBAL,
                                         MDP_FEATURE.DITHER_GLOBAL,
                                         MDP_FEATURE.PA_DITHER_GLOBAL,
                                         MDP_FEATURE.FRAME_CAPTURE,
                                         MDP_FEATURE.QSEED3 };
            // Queries each listed feature in order; one not in this array never appears in the
            // result.
            for (iCounter = 0; iCounter < mdpFeatures.Length; iCounter++)
            {
                eMdpFeature = mdpFeatures[iCounter];
                __mdpFeaturesVersions[eMdpFeature] = GetMdpFeatureVersion(eMdpFeature);
                // Example: a feature returning 5.1.7 is stored as 1.0.0, while any other version
                // is stored as returned; the match uses the == operator of MdpFeatureVersion.
                if (__mdpFeaturesVersions[eMdpFeature] == vtMdpMinusOne)
                {
                    __mdpFeaturesVersions[eMdpFeature] = vtMdpMinusOneV2;
                }
            }


            return __mdpFeaturesVersions;
        }
        public virtual Dictionary<SW_FEATURE, ApiVersion> GetApisVersions()
        {
            SW_FEATURE[] apis;
            int iApiCounter;
            SW_FEATURE eApi;

            // Built once per instance; every API in the array below gets one entry from
            // GetApiVersion.
            if (__apisVersions != null)
            {
                return __apisVersions;
            }

            __apisVersions = new Dictionary<SW_FEATURE, ApiVersion>();

            apis = new SW_FEATURE[] { SW_FEATURE.API,
                                         SW_FEATURE.PA_API,
                                         SW_FEATURE.MEMCOLOR_API,
                                         SW_FEATURE.COLORBAL_API,
                                         SW_FEATURE.SAVEMODES_API,
                                         SW_FEATURE.ADAPT_BACKLIGHT_API,
                                         SW_FEATURE.SVI_API,
                                         SW_FEATURE.DISP_INFO_API,
                                         SW_FEATURE.QDCM,
                                         SW_FEATURE.DITHER_API,
                                         SW_FEATURE.PA_DITHER_API,
                                         SW_FEATURE.SIX_ZONE_API,
                                         SW_FEATURE.QDCM_SAVE_MODE_API,
                                         SW_FEATURE.COLOR_SOURCE_INFO_API,
                                         SW_FEATURE.IGC_GC_API,
                                         SW_FEATURE.GMLUT_API,
                                         SW_FEATURE.PCC_API,
                                         SW_FEATURE.COMP_INFO_API,
                                         SW_FEATURE.FRAME_CAPTURE_API,
                                         SW_FEATURE.VIRTUAL_PCC_GLOBAL_API,
                                         SW_FEATURE.PANEL_BRIGHTNESS_INFO_API,
                                         SW_FEATURE.ATTRIBUTE_INFO_API,
                                         SW_FEATURE.HDR_INFO_API,
                                         SW_FEATURE.GAME_BLOB_API
                                      };
            for (iApiCounter = 0; iApiCounter < apis.Length; iApiCounter++)
            {
                eApi = apis[iApiCounter];
                __apisVersions[eApi] = GetApiVersion(eApi);
            }

            return __apisVersions;
        }

        public virtual Dictionary<UInt32, DisplayResolution> GetDisplayResolutions()
        {
            // On the first call the result is whatever GetDisplayIds leaves in
            // __displayResolutions.
            if (__displayResolutions != null)
            {
                return __displayResolutions;
            }
            GetDisplayIds();

            return __displayResolutions;
        }
        public virtual int GetMinGlobalPA_HUE()
        {
            return __minGlobalPA_HUE;
        }
        public virtual int GetMaxGlobalPA_HUE()
        {
            return __maxGlobalPA_HUE;
        }
        public virtual float GetMinGlobalPA_SAT()
        {
            return __minGlobalPA_SAT;
        }
        public virtual float GetMaxGlobalPA_SAT()
        {
            return __maxGlobalPA_SAT;
        }
        public virtual float GetMinGlobalPA_SAT_THRESH()
        {
            return __minGlobalPA_SAT_THRESH;
        }
        public virtual float GetMaxGlobalPA_SAT_THRESH()
        {
            return __maxGlobalPA_SAT_THRESH;
        }
        public virtual float GetMinGlobalPA_CONT()
        {
            return __minGlobalPA_CONT;
        }
        public virtual float GetMaxGlobalPA_CONT()
        {
            return __maxGlobalPA_CONT;
        }
        public virtual float GetMinGlobalPA_VAL()
        {
            return __minGlobalPA_VAL;
        }
        public virtual float GetMaxGlobalPA_VAL()
        {
            return __maxGlobalPA_VAL;
        }

        public virtual bool CanCaptureFrameFromDSPP(uint displayId)
        {
            // Frame-capture source is chosen by the value passed to HasFrameCaptureCapability: 1u
            // here and 2u for the layer-mixer variant below.
            return HasFrameCaptureCapability(displayId, 1u);
        }

        public virtual bool CanCaptureFrameFromLM(uint displayId)
        {
            return HasFrameCaptureCapability(displayId, 2u);
        }

        public ApiDevice_TCPIP(string chip, string ipAddress, int tcpPort, int tpgPort)
        {
            // The ports given here seed the transport; its Connect later replaces them with ports
            // looked up through ADB.
            __qdcmDevice = new QDCMDevice_TCPIP(ipAddress, tcpPort, tpgPort);

            // The chip string becomes the UID, stored on the transport rather than in this object.
            SetUid(chip);

            __handlersOfDisconnected = new Dictionary<DisconnectedHandler, DisconnectedHandler>();

            // Only a reference is kept here; OnDeviceDeparted is not attached until
            // AddOnDeviceDepartedHandler is called.
            __deviceDepartureListener  = DeviceDepartureListener.Instance();
        }

        protected unsafe virtual void Dispose(bool disposing)
        {
            // Both paths detach OnDeviceDeparted; the disposing path also runs the non-disposing
            // part, so it detaches twice.
            if (disposing)
            {
                Dispose_DisposingPart();
            }
            else
            {
                Dispose_NotDisposingPart();
            }
        }
        public void     Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose_DisposingPart()
        {
            __deviceDepartureListener.deviceDeparted -= new DeviceDepartedHandler(OnDeviceDeparted);
            Dispose_NotDisposingPart();
        }

        private void Dispose_NotDisposingPart()
        {
            __deviceDepartureListener.deviceDeparted -= new DeviceDepartedHandler(OnDeviceDeparted);
        }
        /*
            AddOnDeviceDepartedHandler
        */
        public void AddOnDeviceDepartedHandler()
        {
            // Must be called after construction for device departure to reach this object.
            __deviceDepartureListener.deviceDeparted += new DeviceDepartedHandler(OnDeviceDeparted);
        }
        /*
            RaiseEvent_Disconnected
        */
        public void RaiseEvent_Disconnected()
        {
            // Disable the serice port
            HandleDeselect();
            // Unhook the deviceDeparted event handler
            __deviceDepartureListener.deviceDeparted -= new DeviceDepartedHandler(OnDeviceDeparted);

            // Just raise the device disconnected event.
            foreach (KeyValuePair<DisconnectedHandler,DisconnectedHandler> disconnectedListener in new Dictionary<DisconnectedHandler,DisconnectedHandler>(__handlersOfDisconnected))
            {
                // Handlers run over a copy of the dictionary, so a handler that unsubscribes
                // during the callback does not disturb the enumeration; by then the device is
                // already deselected and the departure hook removed.
                if (disconnectedListener.Value != null)
                {
                    disconnectedListener.Value(this);
                }
            }
        }
        /*
            DealWithDeviceFailure
        */
        public void DealWithDeviceFailure(string message)
        {
            // Never returns normally: after asserting, it notifies disconnected subscribers and
            // then throws DeviceException with the message appended.
            DBG.Assert(false, message);

            // Raise the device disconnected event
            RaiseEvent_Disconnected();
            throw new DeviceException("Device internal or communication error! | " + message);
        }

        /*
            Save_Configuration
        */
        private unsafe bool Save_Configuration(UInt32 * pPayload, UInt32 payloadSize)
        {
            return false;
        }
        private unsafe bool Send_WarmCoolLUT(UInt32* pPayload, UInt32 payloadSize)
        {
            return false;
        }
        private unsafe UInt32 Get_TargetInfo(sbyte * pTargetInfo)
        {
            return 0;
        }
        private void ShowNoConnectionMsg()
        {
        }
        private void ShowConnectionTimeOutMsg()
        {
        }
    }
}
