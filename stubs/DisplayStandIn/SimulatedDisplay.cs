// STAND-IN for the display under calibration (README "Stand-ins"); it is not the product's code.
// The real display sits behind adb and two TCP sockets whose wire protocol is not in the source.
// This simulated display implements the core's IApiDevice: it keeps per display id what is
// uploaded to it, answers the Get* calls from that state, rejects what the device would reject
// with the core's DeviceException, and answers a frame capture with a frame it renders from its
// state (a test image, or the colour pattern shown, passed through the uploaded PCC and GC LUT).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using LANROREX;
using QDCMTYPES;

namespace DisplayStandIn
{
    public unsafe class SimulatedDisplay : IApiDevice
    {
        public const int GC_LUT_SIZE = 1024;
        public const int IGC_LUT_SIZE = 257;
        /// <summary>The 257 IGC entries span 0..4096 in steps of 16.</summary>
        public const int IGC_MAX = 4096;
        public const int SIX_ZONE_LUT_SIZE = 384;
        public const int DITHER_MATRIX_SIZE = 16;

        private readonly object mLock = new object();
        private readonly Dictionary<uint, SimulatedPanel> mPanels = new Dictionary<uint, SimulatedPanel>();
        private readonly Dictionary<MDP_FEATURE, MdpFeatureVersion> mFeatures = new Dictionary<MDP_FEATURE, MdpFeatureVersion>();
        private readonly Dictionary<SW_FEATURE, ApiVersion> mApis = new Dictionary<SW_FEATURE, ApiVersion>();
        private readonly List<string> mVideos = new List<string>();
        private string mUid = "SimDisplay";
        private bool mInitialized;
        private bool mConnected;
        private bool mSelected;
        private bool mMsgBoxes;
        private bool mCablDisabled;
        private string mPicture;
        private string mPlayingVideo;
        private bool mVideoPaused;
        private uint[] mUserModesPayload;
        private uint[] mWarmCoolPayload;

        /// <summary>
        /// A DPU995-class pipeline (MDP5 6.0) with two displays: id 0 (1080 x 2400) and id 1
        /// (720 x 1280), and the feature versions the core's FactoryOfApiMDP builds a full MDP for.
        /// </summary>
        public SimulatedDisplay()
        {
            mPanels[0] = new SimulatedPanel(0, 1080, 2400);
            mPanels[1] = new SimulatedPanel(1, 720, 1280);

            foreach (MDP_FEATURE f in Enum.GetValues(typeof(MDP_FEATURE)))
                mFeatures[f] = new MdpFeatureVersion(0, 0, 0);
            mFeatures[MDP_FEATURE.PA_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.MEMCOL_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.SIXZONE_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.PCC_GLOBAL] = new MdpFeatureVersion(1, 1, 0);
            mFeatures[MDP_FEATURE.GM_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.IGC_GLOBAL] = new MdpFeatureVersion(2, 0, 0);
            mFeatures[MDP_FEATURE.GC_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.DITHER_GLOBAL] = new MdpFeatureVersion(2, 0, 0);
            mFeatures[MDP_FEATURE.PA_DITHER_GLOBAL] = new MdpFeatureVersion(1, 0, 0);
            mFeatures[MDP_FEATURE.FRAME_CAPTURE] = new MdpFeatureVersion(1, 0, 2);
            mFeatures[MDP_FEATURE.QSEED3] = new MdpFeatureVersion(1, 1, 0);

            foreach (SW_FEATURE a in Enum.GetValues(typeof(SW_FEATURE)))
                mApis[a] = new ApiVersion(1, 0, 0);
            mApis[SW_FEATURE.IGC_GC_API] = new ApiVersion(1, 0, 2);
        }

        /// <summary>
        /// The simulated display the program has selected (HandleSelect) and not let go of, null
        /// while there is none: the one a probe stand-in held against the screen reads.
        /// </summary>
        public static SimulatedDisplay Selected { get; private set; }

        /// <summary>
        /// The 10-bit R, G and B codes a pixel of one display shows, rendered as a frame capture
        /// renders it.
        /// </summary>
        public int[] GetShownCodes(uint displayId, int x, int y)
        {
            lock (mLock)
            {
                var rgb = new int[3];
                FrameRenderer.Render(Panel(displayId), x, y, rgb);
                return rgb;
            }
        }

        /// <summary>The state of one display, for reading back what reached the device.</summary>
        public SimulatedPanel GetPanel(uint displayId)
        {
            lock (mLock)
            {
                return Panel(displayId);
            }
        }

        private SimulatedPanel Panel(uint displayId)
        {
            if (!mPanels.ContainsKey(displayId))
                throw new DeviceException("Simulated display: no display with id " + displayId);
            return mPanels[displayId];
        }

        private List<SimulatedPanel> Panels(List<uint> displayIds)
        {
            if (displayIds == null || displayIds.Count == 0)
                throw new DeviceException("Simulated display: no display ids given");
            var list = new List<SimulatedPanel>();
            foreach (uint id in displayIds)
                list.Add(Panel(id));
            return list;
        }

        private static T[] Checked<T>(T[] values, int size, string what)
        {
            if (values == null || values.Length != size)
                throw new DeviceException(string.Format("Simulated display: {0} needs {1} entries, got {2}", what, size, values == null ? 0 : values.Length));
            return (T[])values.Clone();
        }

        private static ushort[] CheckedLut(ushort[] values, int size, int max, string what)
        {
            ushort[] lut = Checked(values, size, what);
            foreach (ushort v in lut)
            {
                if (v > max)
                    throw new DeviceException(string.Format("Simulated display: {0} entry {1} is above {2}", what, v, max));
            }
            return lut;
        }

        private static void CheckRange(double value, double min, double max, string what)
        {
            if (value < min || value > max)
                throw new DeviceException(string.Format("Simulated display: {0} {1} is outside {2}..{3}", what, value, min, max));
        }

        private void Update(List<uint> displayIds, Action<SimulatedPanel> change)
        {
            lock (mLock)
            {
                foreach (SimulatedPanel p in Panels(displayIds))
                    change(p);
            }
        }

        #region IBaseDevice
        public event DisconnectedHandler disconnected;

        public void HandleInit() { Init(); }
        public void HandleDeInit() { Deinit(); }
        public void HandleSelect() { mSelected = Init(); if (mSelected) Selected = this; }
        public void HandleDeselect() { mSelected = false; if (Selected == this) Selected = null; }
        public bool IsSelected() { return mSelected; }
        public void SetEnableMsgBoxes(bool value) { mMsgBoxes = value; }
        public MdpVersion GetMdpVersion() { return new MdpVersion(Generation.MDP5, 6, 0); }
        public string GetPanelName(uint displayId) { return "Simulated panel " + GetPanel(displayId).Id; }
        public string GetUid() { return mUid; }
        public void SetUid(string val) { mUid = val; }
        public uint GetESN() { return 0x51D15000u; }

        public void SetBacklightLevel(List<uint> displayIds, uint val) { Update(displayIds, p => p.BacklightLevel = val); }
        public void SetBacklightLevelFloat(List<uint> displayIds, float val) { Update(displayIds, p => p.BrightnessLevel = val); }
        public uint GetBacklightLevel() { return GetPanel(0).BacklightLevel; }
        public void DisableCABL() { mCablDisabled = true; }

        public bool EngageForCalibration(List<uint> displayIds) { Update(displayIds, p => p.EngagedForCalibration = true); return true; }
        public bool DisengageFromCalibration(List<uint> displayIds) { Update(displayIds, p => p.EngagedForCalibration = false); return true; }
        public bool EngageForTuning(List<uint> displayIds) { Update(displayIds, p => p.EngagedForTuning = true); return true; }
        public bool DisengageFromTuning(List<uint> displayIds) { Update(displayIds, p => p.EngagedForTuning = false); return true; }

        public bool SendUserModesToTarget(uint* pPayload, uint payloadSize, bool factoryMode)
        {
            mUserModesPayload = Copy(pPayload, payloadSize);
            return true;
        }

        public bool SendWarmCoolLUTToTarget(uint* pPayload, uint payloadSize, bool factoryMode)
        {
            mWarmCoolPayload = Copy(pPayload, payloadSize);
            return true;
        }

        private static uint[] Copy(uint* payload, uint size)
        {
            var copy = new uint[size];
            for (uint i = 0; i < size; i++)
                copy[i] = payload[i];
            return copy;
        }

        public SHOW_PICTURE_RESULT ShowPicture(string pathFilePicture)
        {
            if (!File.Exists(pathFilePicture))
                return SHOW_PICTURE_RESULT.FAILURE_CANNOT_FIND_PICTURE_FILE;
            mPicture = pathFilePicture;
            return SHOW_PICTURE_RESULT.SUCCESS;
        }

        public PLAY_VIDEO_RESULT PlayVideo(string pathFileVideo)
        {
            if (!File.Exists(pathFileVideo))
                return PLAY_VIDEO_RESULT.FILE_NOT_FOUND;
            string name = Path.GetFileName(pathFileVideo);
            if (!mVideos.Contains(name))
                mVideos.Add(name);
            mPlayingVideo = name;
            mVideoPaused = false;
            return PLAY_VIDEO_RESULT.OK;
        }

        public PLAY_VIDEO_RESULT DeleteVideo(string video)
        {
            if (!mVideos.Remove(video))
                return PLAY_VIDEO_RESULT.DELETE_ERROR;
            if (mPlayingVideo == video)
                mPlayingVideo = null;
            return PLAY_VIDEO_RESULT.OK;
        }

        public PLAY_VIDEO_RESULT PauseVideo()
        {
            if (mPlayingVideo == null)
                return PLAY_VIDEO_RESULT.ERROR_SENDING_EVENT_PAUSE;
            mVideoPaused = !mVideoPaused;
            return PLAY_VIDEO_RESULT.OK;
        }

        public PLAY_VIDEO_RESULT StopVideo()
        {
            if (mPlayingVideo == null)
                return PLAY_VIDEO_RESULT.ERROR_SENDING_EVENT_STOP;
            mPlayingVideo = null;
            return PLAY_VIDEO_RESULT.OK;
        }

        /// <summary>
        /// Unplugs the simulated display: the session ends and the disconnected listeners hear it.
        /// </summary>
        public void Unplug()
        {
            Disconnect();
            DisconnectedHandler handler = disconnected;
            if (handler != null)
                handler(this);
        }
        #endregion

        #region IEnablerOfGlobalOPMODE
        private void Enable(List<uint> displayIds, string block, bool enable) { Update(displayIds, p => p.Enabled[block] = enable); }
        private bool IsEnabled(uint displayId, string block) { return GetPanel(displayId).IsEnabled(block); }

        public void EnableGlobalDITHER(List<uint> displayIds, bool enable) { Enable(displayIds, "DITHER", enable); }
        public bool IsEnabledGlobalDITHER(uint displayId) { return IsEnabled(displayId, "DITHER"); }
        public void EnableGlobalPA_DITHER(List<uint> displayIds, bool enable) { Enable(displayIds, "PA_DITHER", enable); }
        public bool IsEnabledGlobalPA_DITHER(uint displayId) { return IsEnabled(displayId, "PA_DITHER"); }
        public void EnableGlobalGCLUT(List<uint> displayIds, bool enable) { Enable(displayIds, "GC", enable); }
        public bool IsEnabledGlobalGCLUT(uint displayId) { return IsEnabled(displayId, "GC"); }
        public void EnableGlobalPCC(List<uint> displayIds, bool enable) { Enable(displayIds, "PCC", enable); }
        public bool IsEnabledGlobalPCC(uint displayId) { return IsEnabled(displayId, "PCC"); }
        public void EnableGlobalIGC(List<uint> displayIds, bool enable) { Enable(displayIds, "IGC", enable); }
        public bool IsEnabledGlobalIGC(uint displayId) { return IsEnabled(displayId, "IGC"); }
        public void EnableGlobalGAMUTMAP(List<uint> displayIds, bool enable) { Enable(displayIds, "GM", enable); }
        public bool IsEnabledGlobalGAMUTMAP(uint displayId) { return IsEnabled(displayId, "GM"); }
        public void EnableGlobalPA_MEM_PROTECT(List<uint> displayIds, bool enable) { Enable(displayIds, "PA_MEM_PROTECT", enable); }
        public bool IsEnabledGlobalPA_MEM_PROTECT(uint displayId) { return IsEnabled(displayId, "PA_MEM_PROTECT"); }
        public void EnableGlobalPA_MEM_COL(List<uint> displayIds, bool enable) { Enable(displayIds, "PA_MEM_COL", enable); }
        public bool IsEnabledGlobalPA_MEM_COL(uint displayId) { return IsEnabled(displayId, "PA_MEM_COL"); }
        public void EnableGlobalPA_SIX_ZONE(List<uint> displayIds, bool enable) { Enable(displayIds, "PA_SIX_ZONE", enable); }
        public bool IsEnabledGlobalPA_SIX_ZONE(uint displayId) { return IsEnabled(displayId, "PA_SIX_ZONE"); }
        public void EnableGlobalPA(List<uint> displayIds, bool enable) { Enable(displayIds, "PA", enable); }
        public bool IsEnabledGlobalPA(uint displayId) { return IsEnabled(displayId, "PA"); }
        #endregion

        #region IApiDevice: session and description
        public bool Init()
        {
            mInitialized = true;
            AdbFiles.WriteDumpInfo(this);
            return true;
        }

        public bool Deinit()
        {
            bool was = mInitialized;
            mInitialized = false;
            return was;
        }

        public bool Connect()
        {
            mConnected = Init();
            return mConnected;
        }

        public void Disconnect()
        {
            mConnected = false;
            HandleDeselect();
            Deinit();
        }

        public Dictionary<MDP_FEATURE, MdpFeatureVersion> GetMdpFeaturesVersions() { return mFeatures; }
        public Dictionary<SW_FEATURE, ApiVersion> GetApisVersions() { return mApis; }
        public List<uint> GetDisplayIds() { lock (mLock) return new List<uint>(mPanels.Keys); }

        public Dictionary<uint, DisplayResolution> GetDisplayResolutions()
        {
            var resolutions = new Dictionary<uint, DisplayResolution>();
            lock (mLock)
            {
                foreach (SimulatedPanel p in mPanels.Values)
                    resolutions[p.Id] = p.Resolution;
            }
            return resolutions;
        }
        #endregion

        #region IApiDevice: IGC, GC, PCC, gamut map
        private void UploadIgc(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint strength, bool ditherEnable)
        {
            ushort[] r = CheckedLut(valsR, IGC_LUT_SIZE, IGC_MAX, "IGC LUT red");
            ushort[] g = CheckedLut(valsG, IGC_LUT_SIZE, IGC_MAX, "IGC LUT green");
            ushort[] b = CheckedLut(valsB, IGC_LUT_SIZE, IGC_MAX, "IGC LUT blue");
            Update(displayIds, p => { p.IgcR = r; p.IgcG = g; p.IgcB = b; p.IgcDitherStrength = strength; p.IgcDitherEnable = ditherEnable; p.Enabled["IGC"] = true; });
        }

        public void UploadGlobalIGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, bool disableBeforeUpload)
        {
            UploadIgc(displayIds, valsR, valsG, valsB, 0, false);
        }

        public void UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength)
        {
            UploadIgc(displayIds, valsR, valsG, valsB, ditherStrength, ditherStrength != 0);
        }

        public void UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength, bool ditherEnable)
        {
            UploadIgc(displayIds, valsR, valsG, valsB, ditherStrength, ditherEnable);
        }

        public void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, GC_ROUNDING rounding)
        {
            ushort[] r = CheckedLut(valsR, GC_LUT_SIZE, GC_LUT_SIZE - 1, "GC LUT red");
            ushort[] g = CheckedLut(valsG, GC_LUT_SIZE, GC_LUT_SIZE - 1, "GC LUT green");
            ushort[] b = CheckedLut(valsB, GC_LUT_SIZE, GC_LUT_SIZE - 1, "GC LUT blue");
            Update(displayIds, p => { p.GcR = r; p.GcG = g; p.GcB = b; p.GcRounding = rounding; p.Enabled["GC"] = true; });
        }

        /// <summary>False while no GC LUT was uploaded to the display.</summary>
        public bool GetGlobalGCLUT(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB)
        {
            lock (mLock)
            {
                SimulatedPanel p = Panel(displayId);
                if (p.GcR == null)
                    return false;
                Array.Copy(p.GcR, valsR, Math.Min(valsR.Length, p.GcR.Length));
                Array.Copy(p.GcG, valsG, Math.Min(valsG.Length, p.GcG.Length));
                Array.Copy(p.GcB, valsB, Math.Min(valsB.Length, p.GcB.Length));
                return true;
            }
        }

        public void UploadGlobalPCCM(List<uint> displayIds, PCCM pccm, bool disableBeforeUpload)
        {
            if (pccm == null)
                throw new DeviceException("Simulated display: no PCC matrix given");
            PCCM copy = pccm.Clone();
            Update(displayIds, p => { p.Pccm = copy; p.Enabled["PCC"] = true; });
        }

        /// <summary>The uploaded matrix, or the unity matrix the display starts with.</summary>
        public PCCM GetGlobalPCCM(uint displayId)
        {
            lock (mLock)
            {
                SimulatedPanel p = Panel(displayId);
                return p.Pccm != null ? p.Pccm.Clone() : new PCCM(new RgbScaleFactor(1.0, 1.0, 1.0));
            }
        }

        public void UploadGlobalGAMUTMAP(List<uint> displayIds, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            GAMUTMAPEntry[] fine = Checked(entries, UploaderOfGlobalGAMUTMAP.LISTSIZE, "gamut map");
            GAMUTMAPEntry[] coarse = Checked(entries_coarse, UploaderOfGlobalGAMUTMAP.LISTSIZE_COARSE, "coarse gamut map");
            Update(displayIds, p => { p.GamutMap = fine; p.GamutMapCoarse = coarse; p.Enabled["GM"] = true; });
        }

        public void UploadGlobalGAMUTMAP_hw_ver_1p1p0(List<uint> displayIds, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            UploadGlobalGAMUTMAP(displayIds, entries, entries_coarse);
        }

        public bool GetGlobalGAMUTMAP(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            lock (mLock)
            {
                SimulatedPanel p = Panel(displayId);
                if (p.GamutMap == null)
                    return false;
                Array.Copy(p.GamutMap, entries, Math.Min(entries.Length, p.GamutMap.Length));
                Array.Copy(p.GamutMapCoarse, entries_coarse, Math.Min(entries_coarse.Length, p.GamutMapCoarse.Length));
                return true;
            }
        }
        #endregion

        #region IApiDevice: PA
        public int GetMinGlobalPA_HUE() { return -180; }
        public int GetMaxGlobalPA_HUE() { return 180; }
        public float GetMinGlobalPA_SAT() { return -1.0f; }
        public float GetMaxGlobalPA_SAT() { return 1.0f; }
        public float GetMinGlobalPA_SAT_THRESH() { return 0.0f; }
        public float GetMaxGlobalPA_SAT_THRESH() { return 1.0f; }
        public float GetMinGlobalPA_CONT() { return -1.0f; }
        public float GetMaxGlobalPA_CONT() { return 1.0f; }
        public float GetMinGlobalPA_VAL() { return -1.0f; }
        public float GetMaxGlobalPA_VAL() { return 1.0f; }

        public void UploadGlobalPA_HUE(List<uint> displayIds, short hue)
        {
            CheckRange(hue, GetMinGlobalPA_HUE(), GetMaxGlobalPA_HUE(), "PA hue");
            Update(displayIds, p => { p.PaHue = hue; p.Enabled["PA"] = true; });
        }

        public void SaveToTargetGlobalPA_HUE(List<uint> displayIds, short hue)
        {
            CheckRange(hue, GetMinGlobalPA_HUE(), GetMaxGlobalPA_HUE(), "PA hue");
            Update(displayIds, p => p.PaSaved[0] = hue);
        }

        public void UploadGlobalPA_SAT(List<uint> displayIds, float satRatio, float satThreshRatio)
        {
            CheckRange(satRatio, GetMinGlobalPA_SAT(), GetMaxGlobalPA_SAT(), "PA saturation");
            CheckRange(satThreshRatio, GetMinGlobalPA_SAT_THRESH(), GetMaxGlobalPA_SAT_THRESH(), "PA saturation threshold");
            Update(displayIds, p => { p.PaSaturation = satRatio; p.PaSaturationThreshold = satThreshRatio; p.Enabled["PA"] = true; });
        }

        public void SaveToTargetGlobalPA_SAT(List<uint> displayIds, float satRatio, float satThreshRatio)
        {
            CheckRange(satRatio, GetMinGlobalPA_SAT(), GetMaxGlobalPA_SAT(), "PA saturation");
            CheckRange(satThreshRatio, GetMinGlobalPA_SAT_THRESH(), GetMaxGlobalPA_SAT_THRESH(), "PA saturation threshold");
            Update(displayIds, p => { p.PaSaved[1] = satRatio; p.PaSaved[2] = satThreshRatio; });
        }

        public void UploadGlobalPA_CONT(List<uint> displayIds, float contRatio)
        {
            CheckRange(contRatio, GetMinGlobalPA_CONT(), GetMaxGlobalPA_CONT(), "PA contrast");
            Update(displayIds, p => { p.PaContrast = contRatio; p.Enabled["PA"] = true; });
        }

        public void SaveToTargetGlobalPA_CONT(List<uint> displayIds, float contRatio)
        {
            CheckRange(contRatio, GetMinGlobalPA_CONT(), GetMaxGlobalPA_CONT(), "PA contrast");
            Update(displayIds, p => p.PaSaved[3] = contRatio);
        }

        public void UploadGlobalPA_VAL(List<uint> displayIds, float valRatio)
        {
            CheckRange(valRatio, GetMinGlobalPA_VAL(), GetMaxGlobalPA_VAL(), "PA value");
            Update(displayIds, p => { p.PaValue = valRatio; p.Enabled["PA"] = true; });
        }

        public void SaveToTargetGlobalPA_VAL(List<uint> displayIds, float valRatio)
        {
            CheckRange(valRatio, GetMinGlobalPA_VAL(), GetMaxGlobalPA_VAL(), "PA value");
            Update(displayIds, p => p.PaSaved[4] = valRatio);
        }

        private void UploadMemoryColor(List<uint> displayIds, string kind, PA_MEM_COL_ADJS memColoAdjs)
        {
            if (memColoAdjs == null)
                throw new DeviceException("Simulated display: no " + kind + " memory colour adjustments given");
            Update(displayIds, p => { p.MemoryColors[kind] = memColoAdjs; p.Enabled["PA_MEM_COL"] = true; });
        }

        public void UploadGlobalPA_MEM_COL_FOL(List<uint> displayIds, PA_MEM_COL_ADJS memColoAdjs) { UploadMemoryColor(displayIds, "FOL", memColoAdjs); }
        public void UploadGlobalPA_MEM_COL_SKY(List<uint> displayIds, PA_MEM_COL_ADJS memColoAdjs) { UploadMemoryColor(displayIds, "SKY", memColoAdjs); }
        public void UploadGlobalPA_MEM_COL_SKIN(List<uint> displayIds, PA_MEM_COL_ADJS memColoAdjs) { UploadMemoryColor(displayIds, "SKIN", memColoAdjs); }

        public void UploadGlobalPA_SIX_ZONE(List<uint> diplayIds, bool enable, int[] pHueCurve, int[] pSatCurve, int[] pValCurve)
        {
            int[] hue = Checked(pHueCurve, SIX_ZONE_LUT_SIZE, "six zone hue curve");
            int[] sat = Checked(pSatCurve, SIX_ZONE_LUT_SIZE, "six zone saturation curve");
            int[] val = Checked(pValCurve, SIX_ZONE_LUT_SIZE, "six zone value curve");
            Update(diplayIds, p => { p.SixZoneHue = hue; p.SixZoneSaturation = sat; p.SixZoneValue = val; p.Enabled["PA_SIX_ZONE"] = enable; });
        }

        public void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<uint> diplayIds, PA_SIX_ZONE_THRESHOLDS thresholds)
        {
            if (thresholds == null)
                throw new DeviceException("Simulated display: no six zone thresholds given");
            PA_SIX_ZONE_THRESHOLDS copy = thresholds.Clone();
            Update(diplayIds, p => p.SixZoneThresholds = copy);
        }
        #endregion

        #region IApiDevice: dither, QSEED3
        private void UploadDither(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable, DITHER_MODE mode)
        {
            uint[] m = Checked(matrix, DITHER_MATRIX_SIZE, "dither matrix");
            Update(displayIds, p =>
            {
                p.DitherDepths = new uint[] { r_cr_depth, g_y_depth, b_cb_depth };
                p.DitherTemporal = temporalEnable;
                p.DitherMatrix = m;
                p.DitherMode = mode;
                p.Enabled["DITHER"] = enable;
            });
        }

        public void UploadGlobalDITHER(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable)
        {
            UploadDither(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable, DITHER_MODE.DYNAMIC_DITHER_NORMAL);
        }

        public void UploadGlobalDITHER_hw_ver_2p0p0(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable, DITHER_MODE ditherMode)
        {
            UploadDither(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable, ditherMode);
        }

        public void UploadGlobalPA_DITHER(List<uint> displayIds, uint strength, uint offsetEn, uint[] matrix)
        {
            uint[] m = Checked(matrix, DITHER_MATRIX_SIZE, "PA dither matrix");
            Update(displayIds, p => { p.PaDitherStrength = strength; p.PaDitherOffset = offsetEn; p.PaDitherMatrix = m; });
        }

        public bool UploadGlobalQSEED3(List<uint> displayIds, QSEED3Config cfg)
        {
            return UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, cfg, 0);
        }

        public bool UploadGlobalQSEED3_hw_ver_1p1p0(List<uint> displayIds, QSEED3Config cfg, uint deBlend)
        {
            if (cfg == null)
                return false;
            Update(displayIds, p => { p.Qseed3 = cfg; p.Qseed3DeBlend = deBlend; });
            return true;
        }
        #endregion

        #region IApiDevice: patterns, modes, blobs
        public void SetColorPattern(List<uint> displayIds, ColorPattern colorPattern)
        {
            if (colorPattern == null)
                throw new DeviceException("Simulated display: no colour pattern given");
            Update(displayIds, p => p.Pattern = colorPattern);
        }

        public void EnableSolidColor(List<uint> displayIds, bool enable) { Enable(displayIds, "SOLID_COLOR", enable); }

        public bool SendWarmCoolLUT(List<uint> displayIds, float[] LUTDump)
        {
            if (LUTDump == null)
                return false;
            float[] lut = (float[])LUTDump.Clone();
            Update(displayIds, p => p.WarmCoolLut = lut);
            return true;
        }

        public bool StartSaveModesProc(List<uint> displayIds, MODES_ORIGIN modesOrigin, uint num_modes, uint default_mode_idx)
        {
            if (default_mode_idx >= num_modes)
                return false;
            Update(displayIds, p => { p.SavingModes = true; p.PendingModeCount = num_modes; p.PendingModes.Clear(); });
            return true;
        }

        public bool StopSaveModesProc(List<uint> displayIds, MODES_ORIGIN modesOrigin, bool saveToTarget)
        {
            bool ok = true;
            Update(displayIds, p =>
            {
                ok &= p.SavingModes;
                if (p.SavingModes && saveToTarget)
                {
                    p.SavedModes.Clear();
                    p.SavedModes.AddRange(p.PendingModes);
                }
                p.SavingModes = false;
            });
            return ok;
        }

        private bool SaveModeNamed(List<uint> displayIds, string modeName)
        {
            bool ok = true;
            Update(displayIds, p =>
            {
                ok &= p.SavingModes && p.PendingModes.Count < p.PendingModeCount && !string.IsNullOrEmpty(modeName);
                if (ok)
                    p.PendingModes.Add(modeName);
            });
            return ok;
        }

        public bool SaveMode(List<uint> displayIds, string modeName, uint nFeatures, int ColorTempLevel) { return SaveModeNamed(displayIds, modeName); }
        public bool SaveMode_ver_1_0_1(List<uint> displayIds, string modeName, ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel) { return SaveModeNamed(displayIds, modeName); }
        public bool SaveMode_ver_1_0_3(List<uint> displayIds, string modeName, ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel) { return SaveModeNamed(displayIds, modeName); }
        public bool SaveMode_ver_2_0_0(List<uint> displayIds, string modeName, ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel) { return SaveModeNamed(displayIds, modeName); }

        public void SetHDRInfoBlob(List<uint> displayIds, string blob) { Update(displayIds, p => p.HdrInfoBlob = blob); }
        public string GetHDRInfo(uint displayId, HDR_INFO_TYPE infoType) { return GetPanel(displayId).HdrInfoBlob ?? string.Empty; }
        public void SetGameBlob(List<uint> displayIds, string blob, bool enable) { Update(displayIds, p => { p.GameBlob = blob; p.Enabled["GAME_BLOB"] = enable; }); }
        public string GetGameBlob(uint displayId, GAME_BLOB_TYPE infoType) { return GetPanel(displayId).GameBlob ?? string.Empty; }
        #endregion

        #region IApiDevice: frame capture
        public List<PIXEL_FORMAT> GetFrameCapturePixelFormats(uint displayId)
        {
            GetPanel(displayId);
            return new List<PIXEL_FORMAT> { PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, PIXEL_FORMAT.PIXEL_FORMAT_RGB101010 };
        }

        public bool CanCaptureFrameFromDSPP(uint displayId) { GetPanel(displayId); return true; }
        public bool CanCaptureFrameFromLM(uint displayId) { GetPanel(displayId); return false; }

        /// <summary>
        /// Renders the rectangle of what the display shows and keeps it for GetCapturedFramePixels:
        /// 3 bytes (R, G, B) per pixel at 8 bits, one 32-bit word R | G &lt;&lt; 10 | B &lt;&lt; 20 at 10 bits.
        /// A rectangle outside the display fails the capture.
        /// </summary>
        public bool CaptureFrame(uint displayId, Rectangle rect, PIXEL_FORMAT pixelFormat, FRAME_CAPTURE_SOURCE_MODE captureSource)
        {
            lock (mLock)
            {
                SimulatedPanel p = Panel(displayId);
                var screen = new Rectangle(0, 0, (int)p.Resolution.width, (int)p.Resolution.height);
                if (rect.Width <= 0 || rect.Height <= 0 || !screen.Contains(rect))
                    return false;

                bool tenBit = pixelFormat == PIXEL_FORMAT.PIXEL_FORMAT_RGB101010;
                int size = tenBit ? 4 : 3;
                var frame = new byte[rect.Width * rect.Height * size];
                var rgb = new int[3];
                int o = 0;
                for (int y = rect.Top; y < rect.Bottom; y++)
                {
                    for (int x = rect.Left; x < rect.Right; x++)
                    {
                        FrameRenderer.Render(p, x, y, rgb);
                        if (tenBit)
                        {
                            uint word = (uint)rgb[0] | ((uint)rgb[1] << 10) | ((uint)rgb[2] << 20);
                            BitConverter.GetBytes(word).CopyTo(frame, o);
                        }
                        else
                        {
                            frame[o] = (byte)(rgb[0] >> 2);
                            frame[o + 1] = (byte)(rgb[1] >> 2);
                            frame[o + 2] = (byte)(rgb[2] >> 2);
                        }
                        o += size;
                    }
                }
                p.CapturedFrame = frame;
                return true;
            }
        }

        public bool GetCapturedFramePixels(uint displayId, uint bufferSize, byte* buffer)
        {
            lock (mLock)
            {
                byte[] frame = Panel(displayId).CapturedFrame;
                if (frame == null || frame.Length != bufferSize)
                    return false;
                Marshal.Copy(frame, 0, (IntPtr)buffer, frame.Length);
                return true;
            }
        }
        #endregion
    }
}
