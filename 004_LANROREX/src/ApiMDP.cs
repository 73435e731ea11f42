/*
 * Gathers one display device's hardware block handlers behind IApiMDP and routes every
 * colour-pipeline call to the right one. The constructor stores the handlers and derives a
 * capability list from those that are non-null. Callers reach a block in two ways. Per-block
 * methods forward straight to that block's handler. The capability-keyed dispatchers
 * (UploadGlobalCallTraces, GetGlobalCallTrace, GetGlobalCallTraces, CreateGlobalBlankCallTrace)
 * first choose a handler, preferring the earliest hardware version present. Enable and IsEnabled
 * calls go to one shared OPMODE enabler, and the GetFeatureSupport methods turn version numbers
 * from the device into support enums, with QSEED3 support probed by an upload and cached per
 * display. The HDR info and game blob setters keep the last blob sent, and a GetAndClear method
 * hands it over once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

using MODES_ORIGIN = LANROREX.MODES_ORIGIN;
using SW_FEATURE = LANROREX.SW_FEATURE;
using MDP_FEATURE = LANROREX.MDP_FEATURE;
using ApiVersion = LANROREX.ApiVersion;
using MdpFeatureVersion = LANROREX.MdpFeatureVersion;

namespace LANROREX
{
    /// <summary>
    /// Keeps little state of its own: the two pending blobs and the QSEED3 probe cache. Every other
    /// result comes from a handler, the enabler or the device. Every public member is virtual, so a
    /// subclass can replace one block's forwarding or one dispatcher without touching the rest.
    /// </summary>
    public class ApiMDP : IApiMDP
    {
        /// <summary>
        /// Set only in the constructor and returned unchanged by GetMarketingName.
        /// </summary>
        private string __marketingName;
        /// <summary>
        /// Supplies the feature and API version tables for every GetFeatureSupport method. It also
        /// receives the colour pattern, solid colour, warm/cool LUT and mode-saving calls that need
        /// no block handler.
        /// </summary>
        private IApiDevice __apiDevice;
        /// <summary>
        /// Shared by every Enable and IsEnabled method. Unlike the uploaders it is not tested for
        /// null anywhere in this class, so each instance needs a real enabler for those methods to
        /// work.
        /// </summary>
        private IEnablerOfGlobalOPMODE __enablerOfGlbOPMODE;
        /// <summary>
        /// IGC has three handler types, one per hardware version. Each dispatcher tries this base
        /// handler first, then 1p1p0, then 2p0p0, and uses the first one that is non-null. A later
        /// version is reached only when the earlier ones are null.
        /// </summary>
        private IUploaderOfGlobalIGCLUT __upldrGlbIGCLUT;
        private IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 __upldrGlbIGCLUT_hw_ver_1p1p0;
        /// <summary>
        /// Used by the dispatchers only when both the base and the 1p1p0 IGC handlers are null.
        /// ApplyToneAdjustment instead reaches it through GetFeatureSupport_IGC_GLOBAL.
        /// </summary>
        private IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 __upldrGlbIGCLUT_hw_ver_2p0p0;
        /// <summary>
        /// The four scalar PA handlers (hue, saturation, contrast, value) also serve
        /// UploadGlobalPACallTraces. That method calls their SaveToTarget methods rather than their
        /// upload methods.
        /// </summary>
        private IUploaderOfGlobalPA_HUE __upldrGlbPA_HUE;
        private IUploaderOfGlobalPA_SAT __upldrGlbPA_SAT;
        private IUploaderOfGlobalPA_CONT __upldrGlbPA_CONT;
        private IUploaderOfGlobalPA_VAL __upldrGlbPA_VAL;
        /// <summary>
        /// The three memory colour handlers are independent blocks. Each has its own capability
        /// entry, call traces and blank trace creator, although all of them take the same
        /// PA_MEM_COL_ADJS value type.
        /// </summary>
        private IUploaderOfGlobalPA_MEM_COL_FOL __upldrGlbMemColFol;
        private IUploaderOfGlobalPA_MEM_COL_SKY __upldrGlbMemColSky;
        private IUploaderOfGlobalPA_MEM_COL_SKIN __upldrGlbMemColSkin;
        /// <summary>
        /// Thresholds are a separate block from the six zone curves, with their own capability
        /// PA_SIX_ZONE_THRESHOLDS, so a device can report one without the other.
        /// </summary>
        private IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS __upldrGlbSixZoneThresholds;
        private IUploaderOfGlobalPA_SIX_ZONE __upldrGlbSixZone;
        private IUploaderOfGlobalPCCM __upldrGlbPCCM;
        /// <summary>
        /// DITHER has a base handler and a 2p0p0 handler, and the dispatchers prefer the base one.
        /// EnableGlobalDITHER and IsEnabledGlobalDITHER act only when at least one of the two
        /// exists.
        /// </summary>
        private IUploaderOfGlobalDITHER __upldrGlbDITHER;
        private IUploaderOfGlobalDITHER_hw_ver_2p0p0 __upldrGlbDITHER_hw_ver_2p0p0;
        /// <summary>
        /// The only handler whose enable path does extra work: disabling PA_DITHER first blanks
        /// each listed display's call trace.
        /// </summary>
        private IUploaderOfGlobalPA_DITHER __upldrGlbPA_DITHER;
        /// <summary>
        /// QSEED3 has a base handler and a 1p1p0 handler. Besides the dispatchers,
        /// GetFeatureSupport_QSEED3 uploads through one of them to probe support.
        /// </summary>
        private IUploaderOfGlobalQSEED3 __upldrGlbQSEED3;
        private IUploaderOfGlobalQSEED3_hw_ver_1p1p0 __upldrGlbQSEED3_hw_ver_1p1p0;
        private IUploaderOfGlobalGCLUT __upldrGlbGCLUT;
        private IUploaderOfGlobalGAMUTMAP __upldrGlbGAMUTMAP;
        /// <summary>
        /// Every output frame method forwards here without a null check. This accessor adds no
        /// entry to the capability list.
        /// </summary>
        private IAccessorOfOutputFrame __accessorOutFrame;
        /// <summary>
        /// Each HDR info method asserts that this accessor is present before using it. Its presence
        /// adds no capability.
        /// </summary>
        private IAccessorOfHDRInfo __accessorHDRInfo;
        /// <summary>
        /// The only accessor whose presence adds a capability, GAME_BLOB. The capability
        /// dispatchers treat it like an uploader: SetGameBlob stands in for upload.
        /// </summary>
        private IAccessorOfGameBlob __accessorGameBlob;
        /// <summary>
        /// Holds the last blob passed to SetHDRInfoBlob until GetAndClearHDRInfoBlob takes it. It
        /// is null when no blob is pending.
        /// </summary>
        private string __HDRInfoBlob;
        /// <summary>
        /// Plays the same pending-blob role for SetGameBlob(displayIds, blob, enable) and
        /// GetAndClearGameBlob. The other game blob setters leave it alone.
        /// </summary>
        private string __GameBlob;
        private Enum __GameBlobFeatureSupport;
        /// <summary>
        /// Per-display cache of QSEED3 support, keyed by display id. GetFeatureSupport_QSEED3 fills
        /// it on the first query for a display, so the probe upload runs at most once per display,
        /// except in the unknown-version case, which is not cached.
        /// </summary>
        private Dictionary<uint, FeatureSupport_QSEED3> __qseed3FeatureSupport;
        /// <summary>
        /// Built once in the constructor and returned by reference from GetGlobalHWCapabilities. No
        /// other method here changes it.
        /// </summary>
        private List<HWCapability> __globalCapabilities;

        /// <summary>
        /// Takes one handler per hardware block, in the order FactoryOfApiMDP passes them; a block
        /// the device lacks comes as null. The global capabilities are the blocks that have a
        /// handler.
        /// </summary>
        public ApiMDP(IApiDevice apiDevice, string marketingName, IEnablerOfGlobalOPMODE enablerOfGlbOPMODE,
            IUploaderOfGlobalIGCLUT upldrGlbIGCLUT, IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 upldrGlbIGCLUT_hw_ver_1p1p0, IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 upldrGlbIGCLUT_hw_ver_2p0p0,
            IUploaderOfGlobalPA_HUE upldrGlbPA_HUE, IUploaderOfGlobalPA_SAT upldrGlbPA_SAT, IUploaderOfGlobalPA_CONT upldrGlbPA_CONT, IUploaderOfGlobalPA_VAL upldrGlbPA_VAL,
            IUploaderOfGlobalPA_MEM_COL_FOL upldrGlbMemColFol, IUploaderOfGlobalPA_MEM_COL_SKIN upldrGlbMemColSkin, IUploaderOfGlobalPA_MEM_COL_SKY upldrGlbMemColSky,
            IUploaderOfGlobalPA_SIX_ZONE upldrGlbSixZone, IUploaderOfGlobalPA_SIX_ZONE_THRESHOLDS upldrGlbSixZoneThresholds,
            IUploaderOfGlobalPCCM upldrGlbPCCM, IUploaderOfGlobalDITHER upldrGlbDITHER, IUploaderOfGlobalDITHER_hw_ver_2p0p0 upldrGlbDITHER_hw_ver_2p0p0,
            IUploaderOfGlobalPA_DITHER upldrGlbPA_DITHER, IUploaderOfGlobalQSEED3 upldrGlbQSEED3, IUploaderOfGlobalQSEED3_hw_ver_1p1p0 upldrGlbQSEED3_hw_ver_1p1p0,
            IUploaderOfGlobalGCLUT upldrGlbGCLUT, IUploaderOfGlobalGAMUTMAP upldrGlbGAMUTMAP,
            IAccessorOfOutputFrame accessorOutFrame, IAccessorOfHDRInfo accessorHDRInfo, IAccessorOfGameBlob accessorGameBlob)
        {
            // Each argument is stored as passed, with no null check. A missing enabler, device or
            // accessor only shows up later, when a method uses it.
            __apiDevice = apiDevice;
            __marketingName = marketingName;
            __enablerOfGlbOPMODE = enablerOfGlbOPMODE;
            __upldrGlbIGCLUT = upldrGlbIGCLUT;
            __upldrGlbIGCLUT_hw_ver_1p1p0 = upldrGlbIGCLUT_hw_ver_1p1p0;
            __upldrGlbIGCLUT_hw_ver_2p0p0 = upldrGlbIGCLUT_hw_ver_2p0p0;
            __upldrGlbPA_HUE = upldrGlbPA_HUE;
            __upldrGlbPA_SAT = upldrGlbPA_SAT;
            __upldrGlbPA_CONT = upldrGlbPA_CONT;
            __upldrGlbPA_VAL = upldrGlbPA_VAL;
            __upldrGlbMemColFol = upldrGlbMemColFol;
            __upldrGlbMemColSkin = upldrGlbMemColSkin;
            __upldrGlbMemColSky = upldrGlbMemColSky;
            __upldrGlbSixZone = upldrGlbSixZone;
            __upldrGlbSixZoneThresholds = upldrGlbSixZoneThresholds;
            __upldrGlbPCCM = upldrGlbPCCM;
            __upldrGlbDITHER = upldrGlbDITHER;
            __upldrGlbDITHER_hw_ver_2p0p0 = upldrGlbDITHER_hw_ver_2p0p0;
            __upldrGlbPA_DITHER = upldrGlbPA_DITHER;
            __upldrGlbQSEED3 = upldrGlbQSEED3;
            __upldrGlbQSEED3_hw_ver_1p1p0 = upldrGlbQSEED3_hw_ver_1p1p0;
            __upldrGlbGCLUT = upldrGlbGCLUT;
            __upldrGlbGAMUTMAP = upldrGlbGAMUTMAP;
            __accessorOutFrame = accessorOutFrame;
            __accessorHDRInfo = accessorHDRInfo;
            __accessorGameBlob = accessorGameBlob;
            // Starts empty; GetFeatureSupport_QSEED3 adds entries one display at a time.
            __qseed3FeatureSupport = new Dictionary<uint, FeatureSupport_QSEED3>();

            // Capabilities are appended in the fixed order of the checks below, not the argument
            // order. For example, a device built with only the IGC 2p0p0 handler plus the PCCM and
            // GCLUT handlers gets the list [IGC, PCC, GC].
            __globalCapabilities = new List<HWCapability>();
            // Any one of the three IGC handler versions yields a single IGC entry. If two versions
            // are supplied, IGC is still added once.
            if (upldrGlbIGCLUT != null || upldrGlbIGCLUT_hw_ver_1p1p0 != null || upldrGlbIGCLUT_hw_ver_2p0p0 != null) __globalCapabilities.Add(HWCapability.IGC);
            if (upldrGlbPA_HUE != null) __globalCapabilities.Add(HWCapability.PA_HUE);
            if (upldrGlbPA_SAT != null) __globalCapabilities.Add(HWCapability.PA_SAT);
            if (upldrGlbPA_CONT != null) __globalCapabilities.Add(HWCapability.PA_CONT);
            if (upldrGlbPA_VAL != null) __globalCapabilities.Add(HWCapability.PA_VAL);
            if (upldrGlbMemColFol != null) __globalCapabilities.Add(HWCapability.PA_MEM_COL_FOL);
            if (upldrGlbMemColSkin != null) __globalCapabilities.Add(HWCapability.PA_MEM_COL_SKIN);
            if (upldrGlbMemColSky != null) __globalCapabilities.Add(HWCapability.PA_MEM_COL_SKY);
            if (upldrGlbSixZone != null) __globalCapabilities.Add(HWCapability.PA_SIX_ZONE);
            if (upldrGlbSixZoneThresholds != null) __globalCapabilities.Add(HWCapability.PA_SIX_ZONE_THRESHOLDS);
            if (upldrGlbPCCM != null) __globalCapabilities.Add(HWCapability.PCC);
            // As with IGC, either dither handler yields one DITH entry, so the list does not show
            // which version is present.
            if (upldrGlbDITHER != null || upldrGlbDITHER_hw_ver_2p0p0 != null) __globalCapabilities.Add(HWCapability.DITH);
            if (upldrGlbPA_DITHER != null) __globalCapabilities.Add(HWCapability.PA_DITH);
            // Either QSEED3 handler yields one QSEED entry. GetFeatureSupport_QSEED3 is what tells
            // the versions apart.
            if (upldrGlbQSEED3 != null || upldrGlbQSEED3_hw_ver_1p1p0 != null) __globalCapabilities.Add(HWCapability.QSEED);
            if (upldrGlbGCLUT != null) __globalCapabilities.Add(HWCapability.GC);
            if (upldrGlbGAMUTMAP != null) __globalCapabilities.Add(HWCapability.GM);
            // GAME_BLOB follows whether the accessor was supplied, not
            // GetFeatureSupport_GAME_BLOB. The output frame and HDR info accessors, and the OPMODE
            // enabler, add nothing to the list.
            if (accessorGameBlob != null) __globalCapabilities.Add(HWCapability.GAME_BLOB);
        }

        public virtual string GetMarketingName()
        {
            return __marketingName;
        }
        /// <summary>
        /// Forwards to the enabler only when a dither handler of either version exists. Otherwise
        /// the call does nothing, so a device without dither gets no error and no change.
        /// </summary>
        public virtual void EnableGlobalDITHER(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (__upldrGlbDITHER != null
                ||
                __upldrGlbDITHER_hw_ver_2p0p0 != null
            )
                __enablerOfGlbOPMODE.EnableGlobalDITHER(displayIds, enable);
        }
        /// <summary>
        /// Returns false without asking the enabler when neither dither handler exists, matching
        /// the guard in EnableGlobalDITHER.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalDITHER(uint displayId)
        {
            // Both handlers must be null for the early false. With only the 2p0p0 handler present,
            // the enabler answers.
            if (__upldrGlbDITHER == null
                &&
                __upldrGlbDITHER_hw_ver_2p0p0 == null
            )
                return false;
            return __enablerOfGlbOPMODE.IsEnabledGlobalDITHER(displayId);
        }
        /// <summary>
        /// Enabling forwards straight to the enabler. Disabling first writes a blank PA_DITHER
        /// trace for each listed display, then forwards. Without a PA_DITHER handler the whole call
        /// does nothing.
        /// </summary>
        public virtual void EnableGlobalPA_DITHER(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            IUploaderOfGlobalPA_DITHER uploader = __upldrGlbPA_DITHER;
            if (uploader != null)
            {
                if (!enable)
                {
                    // Entries are set through the Dictionary indexer, which adds a display that
                    // had no trace yet instead of throwing. With displayIds [0, 1] and enable
                    // false, keys 0 and 1 both end up holding freshly created blank traces before
                    // the enabler is called.
                    Dictionary<uint, ICallTrace> callTraces = uploader.GetGlobalPA_DITHERcallTraces();
                    foreach (uint displayId in displayIds)
                    {
                        callTraces[displayId] = __upldrGlbPA_DITHER.CreateGlobalPA_DITHERblankCallTrace(displayId);
                    }
                }
                // Runs after the blanking loop, so the enabler is asked to disable only once the
                // traces for those displays are blank.
                __enablerOfGlbOPMODE.EnableGlobalPA_DITHER(displayIds, enable);
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPA_DITHER(uint displayId)
        {
            // Reports false for a device without a PA_DITHER handler instead of asking the
            // enabler.
            if (__upldrGlbPA_DITHER != null)
                return __enablerOfGlbOPMODE.IsEnabledGlobalPA_DITHER(displayId);
            else
                return false;
        }
        /// <summary>
        /// GCLUT, PCC, IGC, GAMUTMAP and the PA enables below go straight to the enabler with no
        /// handler check, unlike the dither pairs above. The enabler alone decides what happens on
        /// a device lacking the block.
        /// </summary>
        public virtual void EnableGlobalGCLUT(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalGCLUT(displayIds, enable);
        }
        /// <summary>
        /// The answer comes entirely from the enabler's state for this one display.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalGCLUT(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalGCLUT(displayId);
        }
        /// <summary>
        /// PCC enable state is tracked per call by the enabler. Uploading PCCM values through this
        /// class does not call this method.
        /// </summary>
        public virtual void EnableGlobalPCC(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalPCC(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPCC(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalPCC(displayId);
        }
        /// <summary>
        /// A single IGC enable covers whichever IGC handler version the device has; the enabler is
        /// not told which one that is.
        /// </summary>
        public virtual void EnableGlobalIGC(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalIGC(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalIGC(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalIGC(displayId);
        }
        /// <summary>
        /// GAMUTMAP enable, forwarded without checking that a GAMUTMAP handler exists.
        /// </summary>
        public virtual void EnableGlobalGAMUTMAP(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalGAMUTMAP(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalGAMUTMAP(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalGAMUTMAP(displayId);
        }
        /// <summary>
        /// Memory protect has no handler or capability of its own in this class; only the enabler
        /// knows about it.
        /// </summary>
        public virtual void EnableGlobalPA_MEM_PROTECT(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalPA_MEM_PROTECT(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPA_MEM_PROTECT(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalPA_MEM_PROTECT(displayId);
        }
        /// <summary>
        /// One enable covers memory colour. None of these methods enables the FOL, SKIN or SKY
        /// zones one by one.
        /// </summary>
        public virtual void EnableGlobalPA_MEM_COL(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalPA_MEM_COL(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPA_MEM_COL(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalPA_MEM_COL(displayId);
        }
        /// <summary>
        /// Six zone enable is separate from the enable flag that UploadGlobalPA_SIX_ZONE passes to
        /// the six zone handler along with its curves.
        /// </summary>
        public virtual void EnableGlobalPA_SIX_ZONE(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalPA_SIX_ZONE(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPA_SIX_ZONE(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalPA_SIX_ZONE(displayId);
        }
        /// <summary>
        /// PA as a whole, apart from the six zone and memory colour enables above.
        /// </summary>
        public virtual void EnableGlobalPA(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __enablerOfGlbOPMODE.EnableGlobalPA(displayIds, enable);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsEnabledGlobalPA(uint displayId)
        {
            return __enablerOfGlbOPMODE.IsEnabledGlobalPA(displayId);
        }
        /// <summary>
        /// Returns the device object received by the constructor, the same one the
        /// GetFeatureSupport methods query for versions.
        /// </summary>
        public virtual IApiDevice GetDevice()
        {
            return __apiDevice;
        }
        /// <summary>
        /// Routes a list of call traces to the upload method of the handler for the capability.
        /// Single-version blocks use their handler directly, so the capability must be present.
        /// Multi-version blocks and GAME_BLOB test for null and assert when no handler fits.
        /// Passing only capabilities from GetGlobalHWCapabilities keeps every case on a present
        /// handler.
        /// </summary>
        public virtual void UploadGlobalCallTraces(HWCapability capability, List<ICallTrace> callTraces)
        {
            switch (capability)
            {
                // A break inside the nested block leaves the whole switch. Once the base handler
                // uploads, the 2p0p0 handler is not used as well.
                case HWCapability.DITH:
                    {
                        IUploaderOfGlobalDITHER uploaderGlbDITHER = __upldrGlbDITHER;
                        if (uploaderGlbDITHER != null)
                        {
                            uploaderGlbDITHER.UploadGlobalDITHER(callTraces);
                            break;
                        }
                        IUploaderOfGlobalDITHER_hw_ver_2p0p0 uploaderGlbDITHER_hw_ver_2p0p0 = __upldrGlbDITHER_hw_ver_2p0p0;
                        if (uploaderGlbDITHER_hw_ver_2p0p0 != null)
                        {
                            uploaderGlbDITHER_hw_ver_2p0p0.UploadGlobalDITHER_hw_ver_2p0p0(callTraces);
                            break;
                        }
                        // Reached only when neither dither handler exists. The assert is followed
                        // by the case's own break, so nothing is uploaded.
                        DBG.Assert(false, "ApiMDP::UploadGlobalCallTraces() : Missing code");
                    }
                    break;
                // GC through PA_DITH call their single handler directly, without the null tests
                // used for DITH, IGC, QSEED and GAME_BLOB.
                case HWCapability.GC:
                    __upldrGlbGCLUT.UploadGlobalGCLUT(callTraces);
                    break;
                case HWCapability.GM:
                    __upldrGlbGAMUTMAP.UploadGlobalGAMUTMAP(callTraces);
                    break;
                // Tried in the order base, 1p1p0, 2p0p0. For a device built with only the 2p0p0
                // handler, both earlier tests fail and the traces go to
                // UploadGlobalIGCLUT_hw_ver_2p0p0.
                case HWCapability.IGC:
                    {
                        IUploaderOfGlobalIGCLUT uploaderGlbIGCLUT = __upldrGlbIGCLUT;
                        if (uploaderGlbIGCLUT != null)
                        {
                            uploaderGlbIGCLUT.UploadGlobalIGCLUT(callTraces);
                            break;
                        }
                        IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 uploaderGlbIGCLUT_hw_ver_1p1p0 = __upldrGlbIGCLUT_hw_ver_1p1p0;
                        if (uploaderGlbIGCLUT_hw_ver_1p1p0 != null)
                        {
                            uploaderGlbIGCLUT_hw_ver_1p1p0.UploadGlobalIGCLUT_hw_ver_1p1p0(callTraces);
                            break;
                        }
                        IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 uploaderGlbIGCLUT_hw_ver_2p0p0 = __upldrGlbIGCLUT_hw_ver_2p0p0;
                        if (uploaderGlbIGCLUT_hw_ver_2p0p0 != null)
                        {
                            uploaderGlbIGCLUT_hw_ver_2p0p0.UploadGlobalIGCLUT_hw_ver_2p0p0(callTraces);
                            break;
                        }
                        // Reached only when all three IGC handlers are null.
                        DBG.Assert(false, "ApiMDP::UploadGlobalCallTraces() : Missing code");
                    }
                    break;
                // These PA cases call each handler's upload method. UploadGlobalPACallTraces sends
                // the same kind of traces to SaveToTarget instead.
                case HWCapability.PA_HUE:
                    __upldrGlbPA_HUE.UploadGlobalPA_HUE(callTraces);
                    break;
                case HWCapability.PA_SAT:
                    __upldrGlbPA_SAT.UploadGlobalPA_SAT(callTraces);
                    break;
                case HWCapability.PA_VAL:
                    __upldrGlbPA_VAL.UploadGlobalPA_VAL(callTraces);
                    break;
                case HWCapability.PA_CONT:
                    __upldrGlbPA_CONT.UploadGlobalPA_CONT(callTraces);
                    break;
                case HWCapability.PA_MEM_COL_FOL:
                    __upldrGlbMemColFol.UploadGlobalPA_MEM_COL_FOL(callTraces);
                    break;
                case HWCapability.PA_MEM_COL_SKIN:
                    __upldrGlbMemColSkin.UploadGlobalPA_MEM_COL_SKIN(callTraces);
                    break;
                case HWCapability.PA_MEM_COL_SKY:
                    __upldrGlbMemColSky.UploadGlobalPA_MEM_COL_SKY(callTraces);
                    break;
                case HWCapability.PA_SIX_ZONE:
                    __upldrGlbSixZone.UploadGlobalPA_SIX_ZONE(callTraces);
                    break;
                case HWCapability.PA_SIX_ZONE_THRESHOLDS:
                    __upldrGlbSixZoneThresholds.UploadGlobalPA_SIX_ZONE_THRESHOLDS(callTraces);
                    break;
                case HWCapability.PCC:
                    __upldrGlbPCCM.UploadGlobalPCCM(callTraces);
                    break;
                // The base QSEED3 handler is tried first, then 1p1p0, with the same early break as
                // DITH and IGC.
                case HWCapability.QSEED:
                    {
                        IUploaderOfGlobalQSEED3 uploaderQSEED3 = __upldrGlbQSEED3;
                        if (uploaderQSEED3 != null)
                        {
                            uploaderQSEED3.UploadGlobalQSEED3(callTraces);
                            break;
                        }
                        IUploaderOfGlobalQSEED3_hw_ver_1p1p0 uploaderQSEED3_hw_ver_1p1p0 = __upldrGlbQSEED3_hw_ver_1p1p0;
                        if (uploaderQSEED3_hw_ver_1p1p0 != null)
                        {
                            uploaderQSEED3_hw_ver_1p1p0.UploadGlobalQSEED3_hw_ver_1p1p0(callTraces);
                            break;
                        }
                        DBG.Assert(false, "ApiMDP::UploadGlobalCallTraces() : Missing code");
                    }
                    break;
                case HWCapability.PA_DITH:
                    __upldrGlbPA_DITHER.UploadGlobalPA_DITHER(callTraces);
                    break;
                // GAME_BLOB has no upload method, so the accessor's SetGameBlob with the traces
                // plays that role. Unlike the public SetGameBlob(displayIds, blob, enable), this
                // path does not update __GameBlob.
                case HWCapability.GAME_BLOB:
                    {
                        IAccessorOfGameBlob accessorGameBlob = __accessorGameBlob;
                        if (accessorGameBlob != null)
                        {
                            accessorGameBlob.SetGameBlob(callTraces);
                            break;
                        }
                        DBG.Assert(false, "ApiMDP::UploadGlobalCallTraces() : HWCapability::GAME_BLOB not supported");
                    }
                    break;
                // Any HWCapability value without a case here reaches this assert and uploads
                // nothing.
                default:
                    {
                        DBG.Assert(false, "ApiMDP::UploadGlobalCallTraces(...): Unexpected capability\n\n\n\n");
                    }
                    break;
            }
        }
        /// <summary>
        /// Only the four scalar PA blocks have a save-to-target path, and their traces are handed
        /// to SaveToTarget. Every other capability, including the memory colour and six zone
        /// blocks, asserts and does nothing.
        /// </summary>
        public virtual void UploadGlobalPACallTraces(HWCapability capability, List<ICallTrace> callTraces)
        {
            switch (capability)
            {
                case HWCapability.PA_HUE:
                    __upldrGlbPA_HUE.SaveToTargetGlobalPA_HUE(callTraces);
                    break;
                case HWCapability.PA_SAT:
                    __upldrGlbPA_SAT.SaveToTargetGlobalPA_SAT(callTraces);
                    break;
                case HWCapability.PA_VAL:
                    __upldrGlbPA_VAL.SaveToTargetGlobalPA_VAL(callTraces);
                    break;
                case HWCapability.PA_CONT:
                    __upldrGlbPA_CONT.SaveToTargetGlobalPA_CONT(callTraces);
                    break;
                default:
                    {
                        DBG.Assert(false, "ApiMDP::UploadGlobalPACallTraces(...): Unexpected capability\n\n\n\n");
                    }
                    break;
            }
        }
        /// <summary>
        /// Returns one display's stored trace from the same handler UploadGlobalCallTraces would
        /// pick. For DITH, IGC, QSEED and GAME_BLOB with no usable handler, and for unlisted
        /// capabilities, it asserts and returns null.
        /// </summary>
        public virtual ICallTrace GetGlobalCallTrace(uint displayId, HWCapability capability)
        {
            switch (capability)
            {
                // Each test returns at once, so the order (base, then 2p0p0) decides which handler
                // answers when both exist.
                case HWCapability.DITH:
                    {
                        IUploaderOfGlobalDITHER uploaderGlbDITHER = __upldrGlbDITHER;
                        if (uploaderGlbDITHER != null)
                            return uploaderGlbDITHER.GetGlobalDITHERcallTrace(displayId);
                        IUploaderOfGlobalDITHER_hw_ver_2p0p0 uploaderGlbDITHER_hw_ver_2p0p0 = __upldrGlbDITHER_hw_ver_2p0p0;
                        if (uploaderGlbDITHER_hw_ver_2p0p0 != null)
                            return uploaderGlbDITHER_hw_ver_2p0p0.GetGlobalDITHER_hw_ver_2p0p0callTrace(displayId);
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTrace() : Missing code");
                        return null;
                    }
                // Single-version cases return whatever the handler gives, null included. A null
                // handler here raises NullReferenceException instead of producing a null result.
                case HWCapability.GC:
                    return __upldrGlbGCLUT.GetGlobalGCLUTcallTrace(displayId);
                case HWCapability.GM:
                    return __upldrGlbGAMUTMAP.GetGlobalGAMUTMAPcallTrace(displayId);
                case HWCapability.IGC:
                    {
                        IUploaderOfGlobalIGCLUT uploaderGlbIGCLUT = __upldrGlbIGCLUT;
                        if (uploaderGlbIGCLUT != null)
                            return uploaderGlbIGCLUT.GetGlobalIGCLUTcallTrace(displayId);
                        IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 uploaderGlbIGCLUT_hw_ver_1p1p0 = __upldrGlbIGCLUT_hw_ver_1p1p0;
                        if (uploaderGlbIGCLUT_hw_ver_1p1p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_1p1p0.GetGlobalIGCLUT_hw_ver_1p1p0_callTrace(displayId);
                        IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 uploaderGlbIGCLUT_hw_ver_2p0p0 = __upldrGlbIGCLUT_hw_ver_2p0p0;
                        if (uploaderGlbIGCLUT_hw_ver_2p0p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_2p0p0.GetGlobalIGCLUT_hw_ver_2p0p0_callTrace(displayId);
                        // Reached only when all three IGC handlers are null. Callers then get null
                        // as the trace.
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTrace() : Missing code");
                        return null;
                    }
                case HWCapability.PA_HUE:
                    return __upldrGlbPA_HUE.GetGlobalPA_HUEcallTrace(displayId);
                case HWCapability.PA_SAT:
                    return __upldrGlbPA_SAT.GetGlobalPA_SATcallTrace(displayId);
                case HWCapability.PA_VAL:
                    return __upldrGlbPA_VAL.GetGlobalPA_VALcallTrace(displayId);
                case HWCapability.PA_CONT:
                    return __upldrGlbPA_CONT.GetGlobalPA_CONTcallTrace(displayId);
                case HWCapability.PA_MEM_COL_FOL:
                    return __upldrGlbMemColFol.GetGlobalPA_MEM_COL_FOLcallTrace(displayId);
                case HWCapability.PA_MEM_COL_SKIN:
                    return __upldrGlbMemColSkin.GetGlobalPA_MEM_COL_SKINcallTrace(displayId);
                case HWCapability.PA_MEM_COL_SKY:
                    return __upldrGlbMemColSky.GetGlobalPA_MEM_COL_SKYcallTrace(displayId);
                case HWCapability.PA_SIX_ZONE:
                    return __upldrGlbSixZone.GetGlobalPA_SIX_ZONEcallTrace(displayId);
                case HWCapability.PA_SIX_ZONE_THRESHOLDS:
                    return __upldrGlbSixZoneThresholds.GetGlobalPA_SIX_ZONE_THRESHOLDScallTrace(displayId);
                case HWCapability.PCC:
                    return __upldrGlbPCCM.GetGlobalPCCMcallTrace(displayId);
                // Base handler first, then 1p1p0. The 1p1p0 getter has an underscore before
                // callTrace in its name, unlike the base getter.
                case HWCapability.QSEED:
                    {
                        IUploaderOfGlobalQSEED3 uploaderGlbQSEED3 = __upldrGlbQSEED3;
                        if (uploaderGlbQSEED3 != null)
                            return uploaderGlbQSEED3.GetGlobalQSEED3callTrace(displayId);
                        IUploaderOfGlobalQSEED3_hw_ver_1p1p0 uploaderGlbQSEED3_hw_ver_1p1p0 = __upldrGlbQSEED3_hw_ver_1p1p0;
                        if (uploaderGlbQSEED3_hw_ver_1p1p0 != null)
                            return uploaderGlbQSEED3_hw_ver_1p1p0.GetGlobalQSEED3_hw_ver_1p1p0_callTrace(displayId);
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTrace() : Missing code");
                        return null;
                    }
                case HWCapability.PA_DITH:
                    return __upldrGlbPA_DITHER.GetGlobalPA_DITHERcallTrace(displayId);
                // The game blob trace comes from the accessor's own getter, the same one
                // GetGameBlobcallTrace uses.
                case HWCapability.GAME_BLOB:
                    {
                        IAccessorOfGameBlob accessorGameBlob = __accessorGameBlob;
                        if (accessorGameBlob != null)
                            return accessorGameBlob.GetGameBlobcallTrace(displayId);
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTrace() : HWCapability::GAME_BLOB not supported");
                        return null;
                    }
                default:
                    {
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTrace(...): Unexpected capability\n\n\n\n");
                        return null;
                    }
            }
        }
        /// <summary>
        /// Returns every display's trace for a capability, keyed by display id, from the handler
        /// the single-display dispatcher would pick. The returned dictionary comes from the handler
        /// as is.
        /// </summary>
        public virtual Dictionary<uint, ICallTrace> GetGlobalCallTraces(HWCapability capability)
        {
            switch (capability)
            {
                case HWCapability.DITH:
                    {
                        IUploaderOfGlobalDITHER uploaderGlbDITHER = __upldrGlbDITHER;
                        if (uploaderGlbDITHER != null)
                            return uploaderGlbDITHER.GetGlobalDITHERcallTraces();
                        IUploaderOfGlobalDITHER_hw_ver_2p0p0 uploaderGlbDITHER_hw_ver_2p0p0 = __upldrGlbDITHER_hw_ver_2p0p0;
                        if (uploaderGlbDITHER_hw_ver_2p0p0 != null)
                            return uploaderGlbDITHER_hw_ver_2p0p0.GetGlobalDITHER_hw_ver_2p0p0callTraces();
                        // Here null means no dither handler at all, not an empty dictionary, so
                        // callers that iterate the result need to test for null first.
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTraces() : Missing code");
                        return null;
                    }
                case HWCapability.GC:
                    return __upldrGlbGCLUT.GetGlobalGCLUTcallTraces();
                case HWCapability.GM:
                    return __upldrGlbGAMUTMAP.GetGlobalGAMUTMAPcallTraces();
                case HWCapability.IGC:
                    {
                        IUploaderOfGlobalIGCLUT uploaderGlbIGCLUT = __upldrGlbIGCLUT;
                        if (uploaderGlbIGCLUT != null)
                            return uploaderGlbIGCLUT.GetGlobalIGCLUTcallTraces();
                        IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 uploaderGlbIGCLUT_hw_ver_1p1p0 = __upldrGlbIGCLUT_hw_ver_1p1p0;
                        if (uploaderGlbIGCLUT_hw_ver_1p1p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_1p1p0.GetGlobalIGCLUT_hw_ver_1p1p0_callTraces();
                        IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 uploaderGlbIGCLUT_hw_ver_2p0p0 = __upldrGlbIGCLUT_hw_ver_2p0p0;
                        if (uploaderGlbIGCLUT_hw_ver_2p0p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_2p0p0.GetGlobalIGCLUT_hw_ver_2p0p0_callTraces();
                        // As with dither, a null return means no IGC handler is present.
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTraces() : Missing code");
                        return null;
                    }
                case HWCapability.PA_HUE:
                    return __upldrGlbPA_HUE.GetGlobalPA_HUEcallTraces();
                case HWCapability.PA_SAT:
                    return __upldrGlbPA_SAT.GetGlobalPA_SATcallTraces();
                case HWCapability.PA_VAL:
                    return __upldrGlbPA_VAL.GetGlobalPA_VALcallTraces();
                case HWCapability.PA_CONT:
                    return __upldrGlbPA_CONT.GetGlobalPA_CONTcallTraces();
                case HWCapability.PA_MEM_COL_FOL:
                    return __upldrGlbMemColFol.GetGlobalPA_MEM_COL_FOLcallTraces();
                case HWCapability.PA_MEM_COL_SKIN:
                    return __upldrGlbMemColSkin.GetGlobalPA_MEM_COL_SKINcallTraces();
                case HWCapability.PA_MEM_COL_SKY:
                    return __upldrGlbMemColSky.GetGlobalPA_MEM_COL_SKYcallTraces();
                case HWCapability.PA_SIX_ZONE:
                    return __upldrGlbSixZone.GetGlobalPA_SIX_ZONEcallTraces();
                case HWCapability.PA_SIX_ZONE_THRESHOLDS:
                    return __upldrGlbSixZoneThresholds.GetGlobalPA_SIX_ZONE_THRESHOLDScallTraces();
                case HWCapability.PCC:
                    return __upldrGlbPCCM.GetGlobalPCCMcallTraces();
                case HWCapability.QSEED:
                    {
                        IUploaderOfGlobalQSEED3 uploaderGlbQSEED3 = __upldrGlbQSEED3;
                        if (uploaderGlbQSEED3 != null)
                            return uploaderGlbQSEED3.GetGlobalQSEED3callTraces();
                        IUploaderOfGlobalQSEED3_hw_ver_1p1p0 uploaderGlbQSEED3_hw_ver_1p1p0 = __upldrGlbQSEED3_hw_ver_1p1p0;
                        if (uploaderGlbQSEED3_hw_ver_1p1p0 != null)
                            return uploaderGlbQSEED3_hw_ver_1p1p0.GetGlobalQSEED3_hw_ver_1p1p0_callTraces();
                        // Reached only when neither QSEED3 handler exists.
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTraces() : Missing code");
                        return null;
                    }
                case HWCapability.PA_DITH:
                    return __upldrGlbPA_DITHER.GetGlobalPA_DITHERcallTraces();
                case HWCapability.GAME_BLOB:
                    {
                        IAccessorOfGameBlob accessorGameBlob = __accessorGameBlob;
                        if (accessorGameBlob != null)
                            return accessorGameBlob.GetGameBlobcallTraces();
                        // The game blob case asserts and returns null when the accessor is absent,
                        // which is what an unsupported GAME_BLOB looks like to callers.
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTraces() : HWCapability::GAME_BLOB not supported");
                        return null;
                    }
                default:
                    {
                        DBG.Assert(false, "ApiMDP::GetGlobalCallTraces(...): Unexpected capability\n\n\n\n");
                        return null;
                    }
            }
        }
        /// <summary>
        /// Builds a new blank trace for one display through the chosen handler. This is the same
        /// kind of trace EnableGlobalPA_DITHER writes on disable. Like the other dispatchers, it
        /// returns null after an assert when the capability has no usable handler.
        /// </summary>
        public virtual ICallTrace CreateGlobalBlankCallTrace(uint displayId, HWCapability capability)
        {
            switch (capability)
            {
                case HWCapability.DITH:
                    {
                        IUploaderOfGlobalDITHER uploaderGlbDITHER = __upldrGlbDITHER;
                        if (uploaderGlbDITHER != null)
                            return uploaderGlbDITHER.CreateGlobalDITHERblankCallTrace(displayId);
                        IUploaderOfGlobalDITHER_hw_ver_2p0p0 uploaderGlbDITHER_hw_ver_2p0p0 = __upldrGlbDITHER_hw_ver_2p0p0;
                        if (uploaderGlbDITHER_hw_ver_2p0p0 != null)
                            return uploaderGlbDITHER_hw_ver_2p0p0.CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(displayId);
                        // Reached when neither dither handler exists.
                        DBG.Assert(false, "ApiMDP::CreateGlobalBlankCallTrace() : Missing code");
                        return null;
                    }
                case HWCapability.GC:
                    return __upldrGlbGCLUT.CreateGlobalGCLUTblankCallTrace(displayId);
                case HWCapability.GM:
                    return __upldrGlbGAMUTMAP.CreateGlobalGAMUTMAPblankCallTrace(displayId);
                case HWCapability.IGC:
                    {
                        IUploaderOfGlobalIGCLUT uploaderGlbIGCLUT = __upldrGlbIGCLUT;
                        if (uploaderGlbIGCLUT != null)
                            return uploaderGlbIGCLUT.CreateGlobalIGCLUTblankCallTrace(displayId);
                        IUploaderOfGlobalIGCLUT_hw_ver_1p1p0 uploaderGlbIGCLUT_hw_ver_1p1p0 = __upldrGlbIGCLUT_hw_ver_1p1p0;
                        if (uploaderGlbIGCLUT_hw_ver_1p1p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_1p1p0.CreateGlobalIGCLUT_hw_ver_1p1p0_blankCallTrace(displayId);
                        IUploaderOfGlobalIGCLUT_hw_ver_2p0p0 uploaderGlbIGCLUT_hw_ver_2p0p0 = __upldrGlbIGCLUT_hw_ver_2p0p0;
                        if (uploaderGlbIGCLUT_hw_ver_2p0p0 != null)
                            return uploaderGlbIGCLUT_hw_ver_2p0p0.CreateGlobalIGCLUT_hw_ver_2p0p0_blankCallTrace(displayId);
                        DBG.Assert(false, "ApiMDP::CreateGlobalBlankCallTrace() : Missing code");
                        return null;
                    }
                case HWCapability.PA_HUE:
                    return __upldrGlbPA_HUE.CreateGlobalPA_HUEblankCallTrace(displayId);
                case HWCapability.PA_SAT:
                    return __upldrGlbPA_SAT.CreateGlobalPA_SATblankCallTrace(displayId);
                case HWCapability.PA_VAL:
                    return __upldrGlbPA_VAL.CreateGlobalPA_VALblankCallTrace(displayId);
                case HWCapability.PA_CONT:
                    return __upldrGlbPA_CONT.CreateGlobalPA_CONTblankCallTrace(displayId);
                case HWCapability.PA_MEM_COL_FOL:
                    return __upldrGlbMemColFol.CreateGlobalPA_MEM_COL_FOLblankCallTrace(displayId);
                case HWCapability.PA_MEM_COL_SKIN:
                    return __upldrGlbMemColSkin.CreateGlobalPA_MEM_COL_SKINblankCallTrace(displayId);
                case HWCapability.PA_MEM_COL_SKY:
                    return __upldrGlbMemColSky.CreateGlobalPA_MEM_COL_SKYblankCallTrace(displayId);
                case HWCapability.PA_SIX_ZONE:
                    return __upldrGlbSixZone.CreateGlobalPA_SIX_ZONEblankCallTrace(displayId);
                case HWCapability.PA_SIX_ZONE_THRESHOLDS:
                    return __upldrGlbSixZoneThresholds.CreateGlobalPA_SIX_ZONE_THRESHOLDSblankCallTrace(displayId);
                case HWCapability.PCC:
                    return __upldrGlbPCCM.CreateGlobalPCCMblankCallTrace(displayId);
                // The QSEED case calls CreateGlobalQSEED3CallTrace and its 1p1p0 form. Their names
                // lack the word blank that every other case's creator has.
                case HWCapability.QSEED:
                    {
                        IUploaderOfGlobalQSEED3 uploaderGlbQSEED3 = __upldrGlbQSEED3;
                        if (uploaderGlbQSEED3 != null)
                            return uploaderGlbQSEED3.CreateGlobalQSEED3CallTrace(displayId);
                        IUploaderOfGlobalQSEED3_hw_ver_1p1p0 uploaderGlbQSEED3_hw_ver_1p1p0 = __upldrGlbQSEED3_hw_ver_1p1p0;
                        if (uploaderGlbQSEED3_hw_ver_1p1p0 != null)
                            return uploaderGlbQSEED3_hw_ver_1p1p0.CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(displayId);
                        DBG.Assert(false, "ApiMDP::CreateGlobalBlankCallTrace() : Missing code");
                        return null;
                    }
                case HWCapability.PA_DITH:
                    return __upldrGlbPA_DITHER.CreateGlobalPA_DITHERblankCallTrace(displayId);
                // The game blob blank trace comes from the accessor, so a device without the
                // accessor asserts and gets null.
                case HWCapability.GAME_BLOB:
                    {
                        IAccessorOfGameBlob accessorGameBlob = __accessorGameBlob;
                        if (accessorGameBlob != null)
                            return accessorGameBlob.CreateGameBlobBlankCallTrace(displayId);
                        DBG.Assert(false, "ApiMDP::CreateGlobalBlankCallTrace() : HWCapability::GAME_BLOB not supported");
                        return null;
                    }
                default:
                    {
                        // Unlisted capabilities get null after the assert.
                        DBG.Assert(false, "ApiMDP::CreateGlobalBlankCallTrace(...): Unexpected capability\n\n\n\n");
                        return null;
                    }
            }
        }
        /// <summary>
        /// Applies a tone adjustment to one display through the IGC handler that matches
        /// GetFeatureSupport_IGC_GLOBAL. The id is wrapped in a one-element list because the adjust
        /// methods take lists.
        /// </summary>
        public virtual void ApplyToneAdjustment(uint displayId, Dictionary<ushort, ushort> adjustment)
        {
            // The adjustment map is passed on unchanged to the handler. Its null check here is
            // only an assert.
            DBG.Assert((adjustment != null), "ApiMDP::ApplyToneAdjustment() : Must not be called with null adjustment");
            List<uint> diplayIds = new List<uint>();
            diplayIds.Add(displayId);
            // Support is read fresh from the device on each call. For instance, IGC hardware 1.1.0
            // with IGC_GC API 1.0.2 gives PRESENT_257_ENTRIES_DITHER_ON_OFF, so the 2p0p0 handler
            // receives the adjustment.
            switch (GetFeatureSupport_IGC_GLOBAL())
            {
                // ABSENT asserts and applies nothing.
                case FeatureSupport_IGC_GLOBAL.ABSENT:
                    {
                        DBG.Assert(false, "ApiMDP::ApplyToneAdjustment() : Must not be called for FeatureSupport_IGC_GLOBAL::ABSENT");
                    }
                    break;

                case FeatureSupport_IGC_GLOBAL.PRESENT:
                    AdjustGlobalIGCLUT(diplayIds, adjustment);
                    break;

                case FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER:
                    AdjustGlobalIGCLUT_hw_ver_1p1p0(diplayIds, adjustment);
                    break;

                case FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF:
                    AdjustGlobalIGCLUT_hw_ver_2p0p0(diplayIds, adjustment);
                    break;

                // Any other enum value is skipped silently, with no assert.
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the list built in the constructor, the same instance on every call. Any change a
        /// caller makes to it is seen by every later caller.
        /// </summary>
        public virtual List<HWCapability> GetGlobalHWCapabilities()
        {
            return __globalCapabilities;
        }
        /// <summary>
        /// Maps the DITHER_GLOBAL hardware version to support: 0.0.0 absent, 1.0.0 present, 2.0.0
        /// present with luma mode. Any other version asserts and is reported absent.
        /// </summary>
        public virtual FeatureSupport_DITHER_GLOBAL GetFeatureSupport_DITHER_GLOBAL()
        {
            // The version table is fetched from the device on every call; none of the
            // GetFeatureSupport methods except QSEED3 cache their answer.
            MdpFeatureVersion dither_global = __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.DITHER_GLOBAL];
            if (dither_global == new MdpFeatureVersion(0, 0, 0))
                return FeatureSupport_DITHER_GLOBAL.ABSENT;
            else if (dither_global == new MdpFeatureVersion(1, 0, 0))
                return FeatureSupport_DITHER_GLOBAL.PRESENT;
            else if (dither_global == new MdpFeatureVersion(2, 0, 0))
                return FeatureSupport_DITHER_GLOBAL.PRESENT_WITH_LUMA_MODE;
            else
            {
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_DITHER_GLOBAL() : Missing code");
                return FeatureSupport_DITHER_GLOBAL.ABSENT;
            }
        }
        /// <summary>
        /// Versions 1.0.0 and 1.1.0 both map to PRESENT_5x5x5_17x17x17, so callers cannot tell them
        /// apart. Any other non-zero version asserts and returns ABSENT.
        /// </summary>
        public virtual FeatureSupport_GM_GLOBAL GetFeatureSupport_GM_GLOBAL()
        {
            MdpFeatureVersion gm_global = __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.GM_GLOBAL];
            if (gm_global == new MdpFeatureVersion(0, 0, 0))
                return FeatureSupport_GM_GLOBAL.ABSENT;
            else if (gm_global == new MdpFeatureVersion(1, 0, 0))
                return FeatureSupport_GM_GLOBAL.PRESENT_5x5x5_17x17x17;
            else if (gm_global == new MdpFeatureVersion(1, 1, 0))
                return FeatureSupport_GM_GLOBAL.PRESENT_5x5x5_17x17x17;
            else
            {
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_GM_GLOBAL() : Missing code");
                return FeatureSupport_GM_GLOBAL.ABSENT;
            }
        }
        /// <summary>
        /// Only version 0.0.0 means absent. Any other version, even an unlisted one, counts as
        /// present, unlike the exact matching in the DITHER, GM and PCC methods.
        /// </summary>
        public virtual FeatureSupport_PA_DITHER_GLOBAL GetFeatureSupport_PA_DITHER_GLOBAL()
        {
            return __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.PA_DITHER_GLOBAL] != new MdpFeatureVersion(0, 0, 0) ?
                FeatureSupport_PA_DITHER_GLOBAL.PRESENT : FeatureSupport_PA_DITHER_GLOBAL.ABSENT;
        }
        /// <summary>
        /// Answers from the per-display cache when it can. Otherwise it probes support by uploading
        /// a default QSEED3Config to that one display and caches whether the upload reported
        /// success.
        /// </summary>
        public virtual FeatureSupport_QSEED3 GetFeatureSupport_QSEED3(uint dispplayId)
        {
            // A cached ABSENT is returned as well, so a probe that failed for a display is not
            // repeated for it.
            if (__qseed3FeatureSupport.ContainsKey(dispplayId))
                return __qseed3FeatureSupport[dispplayId];

            MdpFeatureVersion qseed3_global = __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.QSEED3];
            // A zero version is cached as ABSENT without any upload.
            if (qseed3_global == new MdpFeatureVersion(0, 0, 0))
            {
                __qseed3FeatureSupport[dispplayId] = FeatureSupport_QSEED3.ABSENT;
                return FeatureSupport_QSEED3.ABSENT;
            }

            List<uint> displayIds = new List<uint>();
            displayIds.Add(dispplayId);

            // Version 1.0.0 probes through the base uploader. If the upload for display 2 returns
            // true, PRESENT is stored under key 2 and returned; false stores ABSENT.
            if (qseed3_global == new MdpFeatureVersion(1, 0, 0))
            {
                // The probe goes through the same virtual UploadGlobalQSEED3 used for real
                // uploads, with a default-constructed config. Support is read only from its
                // boolean result.
                FeatureSupport_QSEED3 present = UploadGlobalQSEED3(displayIds, new QDCMTYPES.QSEED3Config()) != false ?
                    FeatureSupport_QSEED3.PRESENT : FeatureSupport_QSEED3.ABSENT;
                __qseed3FeatureSupport[dispplayId] = present;
                return __qseed3FeatureSupport[dispplayId];
            }
            // Version 1.1.0 probes through the 1p1p0 uploader with deBlend 0, and success is
            // cached as PRESENT_WITH_DE_BLEND.
            if (qseed3_global == new MdpFeatureVersion(1, 1, 0))
            {
                FeatureSupport_QSEED3 present_hw_ver_11x = UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, new QDCMTYPES.QSEED3Config(), 0) != false ?
                    FeatureSupport_QSEED3.PRESENT_WITH_DE_BLEND : FeatureSupport_QSEED3.ABSENT;
                __qseed3FeatureSupport[dispplayId] = present_hw_ver_11x;
                return __qseed3FeatureSupport[dispplayId];
            }
            
            // Unknown versions assert and return ABSENT without caching. Each later call for that
            // display reads the version table and asserts again.
            DBG.Assert(false, "ApiMDP::GetFeatureSupport_QSEED3() : Missing code");
            return FeatureSupport_QSEED3.ABSENT;
        }
        /// <summary>
        /// Only versions 1.0.0 and 1.0.2 count as present; 0.0.0, 1.0.1 or any other version give
        /// ABSENT with no assert. When the first comparison fails, the version table is fetched a
        /// second time.
        /// </summary>
        public virtual FeatureSupport_FRAME_CAPTURE GetFeatureSupport_FRAME_CAPTURE()
        {
            return __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.FRAME_CAPTURE] == new MdpFeatureVersion(1, 0, 0) ||
                __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.FRAME_CAPTURE] == new MdpFeatureVersion(1, 0, 2) ?
                FeatureSupport_FRAME_CAPTURE.PRESENT : FeatureSupport_FRAME_CAPTURE.ABSENT;
        }
        public virtual FeatureSupport_PA_GLOBAL GetFeatureSupport_PA_GLOBAL()
        {
            // Any non-zero PA_GLOBAL version is present, with no assert for unlisted versions.
            return __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.PA_GLOBAL] != new MdpFeatureVersion(0, 0, 0) ?
                FeatureSupport_PA_GLOBAL.PRESENT : FeatureSupport_PA_GLOBAL.ABSENT;
        }
        public virtual FeatureSupport_PA_MEMORY_COLOR GetFeatureSupport_PA_MEMORY_COLOR()
        {
            // Memory colour support follows MEMCOL_GLOBAL in the same non-zero way. It is not
            // derived from which memory colour handlers exist.
            return __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.MEMCOL_GLOBAL] != new MdpFeatureVersion(0, 0, 0) ?
                FeatureSupport_PA_MEMORY_COLOR.PRESENT : FeatureSupport_PA_MEMORY_COLOR.ABSENT;
        }
        public virtual FeatureSupport_PA_SIX_ZONE GetFeatureSupport_PA_SIX_ZONE()
        {
            // Six zone support follows SIXZONE_GLOBAL, independent of whether the six zone or
            // threshold handlers were supplied.
            return __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.SIXZONE_GLOBAL] != new MdpFeatureVersion(0, 0, 0) ?
                FeatureSupport_PA_SIX_ZONE.PRESENT : FeatureSupport_PA_SIX_ZONE.ABSENT;
        }
        /// <summary>
        /// The PCC version picks the coefficient layout: 1.0.0 gives PRESENT_3x8 and 1.1.0 gives
        /// PRESENT_3x11. Any other non-zero version asserts and is reported ABSENT.
        /// </summary>
        public virtual FeatureSupport_PCC GetFeatureSupport_PCC()
        {
            MdpFeatureVersion pcc_global = __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.PCC_GLOBAL];
            if (pcc_global == new MdpFeatureVersion(0, 0, 0))
                return FeatureSupport_PCC.ABSENT;
            else if (pcc_global == new MdpFeatureVersion(1, 0, 0))
                return FeatureSupport_PCC.PRESENT_3x8;
            else if (pcc_global == new MdpFeatureVersion(1, 1, 0))
                return FeatureSupport_PCC.PRESENT_3x11;
            else
            {
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_PCC() : Missing code");
                return FeatureSupport_PCC.ABSENT;
            }
        }
        /// <summary>
        /// Game blob support comes from the software API version; only 1.0.0 is recognised.
        /// </summary>
        public virtual FeatureSupport_GAME_BLOB GetFeatureSupport_GAME_BLOB()
        {
            // Any version other than 0.0.0 and 1.0.0 asserts and is reported ABSENT. This result
            // does not feed the GAME_BLOB capability, which follows the accessor instead.
            ApiVersion gameBlobApi = __apiDevice.GetApisVersions()[SW_FEATURE.GAME_BLOB_API];
            if (gameBlobApi == new ApiVersion(0, 0, 0))
                return FeatureSupport_GAME_BLOB.ABSENT;
            else if (gameBlobApi == new ApiVersion(1, 0, 0))
                return FeatureSupport_GAME_BLOB.PRESENT;
            else
            {
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_GAME_BLOB() : Missing code");
                return FeatureSupport_GAME_BLOB.ABSENT;
            }
        }
        public virtual FeatureSupport_HDR_INFO GetFeatureSupport_HDR_INFO()
        {
            // HDR info support is read from the HDR_INFO_API entry of the software version table,
            // with the same three outcomes as game blob. The HDR info methods below do not consult
            // it.
            ApiVersion hdrInfoApi = __apiDevice.GetApisVersions()[SW_FEATURE.HDR_INFO_API];
            if (hdrInfoApi == new ApiVersion(0, 0, 0))
                return FeatureSupport_HDR_INFO.ABSENT;
            else if (hdrInfoApi == new ApiVersion(1, 0, 0))
                return FeatureSupport_HDR_INFO.PRESENT;
            else
            {
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_HDR_INFO() : Missing code");
                return FeatureSupport_HDR_INFO.ABSENT;
            }
        }
        public virtual FeatureSupport_IGC_GLOBAL GetFeatureSupport_IGC_GLOBAL()
        {
            // Combines the hardware IGC version with the IGC_GC software API version. Only
            // hardware 1.1.0 looks at the API version.
            MdpFeatureVersion igc_global = __apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.IGC_GLOBAL];
            // Read on every call, even when the hardware version alone decides the answer.
            ApiVersion igc_gc_api = __apiDevice.GetApisVersions()[SW_FEATURE.IGC_GC_API];
            if (igc_global == new MdpFeatureVersion(0, 0, 0))
                return FeatureSupport_IGC_GLOBAL.ABSENT;
            else if (igc_global == new MdpFeatureVersion(1, 0, 0))
                return FeatureSupport_IGC_GLOBAL.PRESENT;
            else if (igc_global == new MdpFeatureVersion(1, 1, 0))
            {
                // For hardware 1.1.0, API 1.0.2 selects the 257-entry layout. Any other API
                // version, e.g. 1.0.0, selects PRESENT_WITH_DITHER.
                FeatureSupport_IGC_GLOBAL present = igc_gc_api != new ApiVersion(1, 0, 2) ? FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER : FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF;
                return present;
            }
            else if (igc_global == new MdpFeatureVersion(2, 0, 0))
                return FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF;
            else
            {
                // Unlisted hardware versions assert and report ABSENT, which makes
                // ApplyToneAdjustment assert too.
                DBG.Assert(false, "ApiMDP::GetFeatureSupport_IGC_GLOBAL() : Missing code");
                return FeatureSupport_IGC_GLOBAL.ABSENT;
            }
        }
        /// <summary>
        /// Colour pattern and solid colour go to the device itself, so they need no block handler
        /// or capability.
        /// </summary>
        public virtual void SetColorPattern(List<uint> displayIds, QDCMTYPES.ColorPattern colorPattern)
        {
            __apiDevice.SetColorPattern(displayIds, colorPattern);
        }
        public virtual void EnableSolidColor(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __apiDevice.EnableSolidColor(displayIds, enable);
        }

        /// <summary>
        /// The methods below forward to the base IGC handler only. On a device built with just a
        /// versioned IGC handler they raise NullReferenceException, so callers pick the method
        /// family that matches GetFeatureSupport_IGC_GLOBAL.
        /// </summary>
        public virtual void UploadGlobalIGCLUT(List<ICallTrace> callTraces)
        {
            __upldrGlbIGCLUT.UploadGlobalIGCLUT(callTraces);
        }
        public virtual void UploadGlobalIGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, [MarshalAs(UnmanagedType.U1)] bool disableBeforeUpload)
        {
            __upldrGlbIGCLUT.UploadGlobalIGCLUT(displayIds, valsR, valsG, valsB, disableBeforeUpload);
        }
        /// <summary>
        /// Returns the handler's boolean result for the three channel files. The value-array
        /// overload returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalIGCLUT(List<uint> displayIds, string fileR, string fileG, string fileB)
        {
            return __upldrGlbIGCLUT.UploadGlobalIGCLUT(displayIds, fileR, fileG, fileB);
        }
        public virtual ICallTrace GetGlobalIGCLUTcallTrace(uint displayId)
        {
            return __upldrGlbIGCLUT.GetGlobalIGCLUTcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalIGCLUTcallTraces()
        {
            return __upldrGlbIGCLUT.GetGlobalIGCLUTcallTraces();
        }
        public virtual ICallTrace CreateGlobalIGCLUTblankCallTrace(uint displayId)
        {
            return __upldrGlbIGCLUT.CreateGlobalIGCLUTblankCallTrace(displayId);
        }
        /// <summary>
        /// Target of ApplyToneAdjustment when IGC support is PRESENT.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment)
        {
            __upldrGlbIGCLUT.AdjustGlobalIGCLUT(diplayIds, valsAdjustment);
        }
        /// <summary>
        /// The 1p1p0 family mirrors the base one, but its value overload takes a ditherStrength
        /// instead of disableBeforeUpload.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_1p1p0(List<ICallTrace> callTraces)
        {
            __upldrGlbIGCLUT_hw_ver_1p1p0.UploadGlobalIGCLUT_hw_ver_1p1p0(callTraces);
        }
        public virtual void UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength)
        {
            __upldrGlbIGCLUT_hw_ver_1p1p0.UploadGlobalIGCLUT_hw_ver_1p1p0(displayIds, valsR, valsG, valsB, ditherStrength);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, string fileR, string fileG, string fileB)
        {
            return __upldrGlbIGCLUT_hw_ver_1p1p0.UploadGlobalIGCLUT_hw_ver_1p1p0(displayIds, fileR, fileG, fileB);
        }
        public virtual ICallTrace GetGlobalIGCLUT_hw_ver_1p1p0_callTrace(uint displayId)
        {
            return __upldrGlbIGCLUT_hw_ver_1p1p0.GetGlobalIGCLUT_hw_ver_1p1p0_callTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_1p1p0_callTraces()
        {
            return __upldrGlbIGCLUT_hw_ver_1p1p0.GetGlobalIGCLUT_hw_ver_1p1p0_callTraces();
        }
        public virtual ICallTrace CreateGlobalIGCLUT_hw_ver_1p1p0_blankCallTrace(uint displayId)
        {
            return __upldrGlbIGCLUT_hw_ver_1p1p0.CreateGlobalIGCLUT_hw_ver_1p1p0_blankCallTrace(displayId);
        }
        /// <summary>
        /// Target of ApplyToneAdjustment when IGC support is PRESENT_WITH_DITHER.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT_hw_ver_1p1p0(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment)
        {
            __upldrGlbIGCLUT_hw_ver_1p1p0.AdjustGlobalIGCLUT_hw_ver_1p1p0(diplayIds, valsAdjustment);
        }
        public virtual void UploadGlobalIGCLUT_hw_ver_2p0p0(List<ICallTrace> callTraces)
        {
            __upldrGlbIGCLUT_hw_ver_2p0p0.UploadGlobalIGCLUT_hw_ver_2p0p0(callTraces);
        }
        /// <summary>
        /// The 2p0p0 value overload takes an IGC_DITHERCONFIG instead of a single strength.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, QDCMTYPES.IGC_DITHERCONFIG igcDitherConfig)
        {
            __upldrGlbIGCLUT_hw_ver_2p0p0.UploadGlobalIGCLUT_hw_ver_2p0p0(displayIds, valsR, valsG, valsB, igcDitherConfig);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, string fileR, string fileG, string fileB)
        {
            return __upldrGlbIGCLUT_hw_ver_2p0p0.UploadGlobalIGCLUT_hw_ver_2p0p0(displayIds, fileR, fileG, fileB);
        }
        public virtual ICallTrace GetGlobalIGCLUT_hw_ver_2p0p0_callTrace(uint displayId)
        {
            return __upldrGlbIGCLUT_hw_ver_2p0p0.GetGlobalIGCLUT_hw_ver_2p0p0_callTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_2p0p0_callTraces()
        {
            return __upldrGlbIGCLUT_hw_ver_2p0p0.GetGlobalIGCLUT_hw_ver_2p0p0_callTraces();
        }
        public virtual ICallTrace CreateGlobalIGCLUT_hw_ver_2p0p0_blankCallTrace(uint displayId)
        {
            return __upldrGlbIGCLUT_hw_ver_2p0p0.CreateGlobalIGCLUT_hw_ver_2p0p0_blankCallTrace(displayId);
        }
        /// <summary>
        /// Target of ApplyToneAdjustment when IGC support is PRESENT_257_ENTRIES_DITHER_ON_OFF.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT_hw_ver_2p0p0(List<uint> diplayIds, Dictionary<ushort, ushort> valsAdjustment)
        {
            __upldrGlbIGCLUT_hw_ver_2p0p0.AdjustGlobalIGCLUT_hw_ver_2p0p0(diplayIds, valsAdjustment);
        }

        /// <summary>
        /// The PA_HUE, PA_SAT, PA_CONT and PA_VAL groups share one shape: replay traces, upload
        /// from values, save traces to target, read one or all traces, and create a blank trace.
        /// Each forwards to its own handler with no null check.
        /// </summary>
        public virtual void UploadGlobalPA_HUE(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_HUE.UploadGlobalPA_HUE(callTraces);
        }
        /// <summary>
        /// Hue is a short, while the other three scalar blocks take float ratios.
        /// </summary>
        public virtual void UploadGlobalPA_HUE(List<uint> displayIds, short hue)
        {
            __upldrGlbPA_HUE.UploadGlobalPA_HUE(displayIds, hue);
        }
        /// <summary>
        /// Per-block form of the PA_HUE case in UploadGlobalPACallTraces.
        /// </summary>
        public virtual void SaveToTargetGlobalPA_HUE(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_HUE.SaveToTargetGlobalPA_HUE(callTraces);
        }
        public virtual ICallTrace GetGlobalPA_HUEcallTrace(uint displayId)
        {
            return __upldrGlbPA_HUE.GetGlobalPA_HUEcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_HUEcallTraces()
        {
            return __upldrGlbPA_HUE.GetGlobalPA_HUEcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_HUEblankCallTrace(uint displayId)
        {
            return __upldrGlbPA_HUE.CreateGlobalPA_HUEblankCallTrace(displayId);
        }
        public virtual void UploadGlobalPA_SAT(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_SAT.UploadGlobalPA_SAT(callTraces);
        }
        /// <summary>
        /// Saturation takes a ratio plus a threshold ratio, the only scalar PA block with two
        /// values.
        /// </summary>
        public virtual void UploadGlobalPA_SAT(List<uint> displayIds, float satRatio, float satThreshRatio)
        {
            __upldrGlbPA_SAT.UploadGlobalPA_SAT(displayIds, satRatio, satThreshRatio);
        }
        public virtual void SaveToTargetGlobalPA_SAT(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_SAT.SaveToTargetGlobalPA_SAT(callTraces);
        }
        public virtual ICallTrace GetGlobalPA_SATcallTrace(uint displayId)
        {
            return __upldrGlbPA_SAT.GetGlobalPA_SATcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_SATcallTraces()
        {
            return __upldrGlbPA_SAT.GetGlobalPA_SATcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_SATblankCallTrace(uint displayId)
        {
            return __upldrGlbPA_SAT.CreateGlobalPA_SATblankCallTrace(displayId);
        }
        public virtual void UploadGlobalPA_CONT(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_CONT.UploadGlobalPA_CONT(callTraces);
        }
        /// <summary>
        /// Contrast takes a single ratio and forwards it unchanged.
        /// </summary>
        public virtual void UploadGlobalPA_CONT(List<uint> displayIds, float contRatio)
        {
            __upldrGlbPA_CONT.UploadGlobalPA_CONT(displayIds, contRatio);
        }
        public virtual void SaveToTargetGlobalPA_CONT(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_CONT.SaveToTargetGlobalPA_CONT(callTraces);
        }
        public virtual ICallTrace GetGlobalPA_CONTcallTrace(uint displayId)
        {
            return __upldrGlbPA_CONT.GetGlobalPA_CONTcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_CONTcallTraces()
        {
            return __upldrGlbPA_CONT.GetGlobalPA_CONTcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_CONTblankCallTrace(uint displayId)
        {
            return __upldrGlbPA_CONT.CreateGlobalPA_CONTblankCallTrace(displayId);
        }
        public virtual void UploadGlobalPA_VAL(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_VAL.UploadGlobalPA_VAL(callTraces);
        }
        /// <summary>
        /// Value takes a single ratio, like contrast.
        /// </summary>
        public virtual void UploadGlobalPA_VAL(List<uint> displayIds, float valRatio)
        {
            __upldrGlbPA_VAL.UploadGlobalPA_VAL(displayIds, valRatio);
        }
        public virtual void SaveToTargetGlobalPA_VAL(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_VAL.SaveToTargetGlobalPA_VAL(callTraces);
        }
        public virtual ICallTrace GetGlobalPA_VALcallTrace(uint displayId)
        {
            return __upldrGlbPA_VAL.GetGlobalPA_VALcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_VALcallTraces()
        {
            return __upldrGlbPA_VAL.GetGlobalPA_VALcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_VALblankCallTrace(uint displayId)
        {
            return __upldrGlbPA_VAL.CreateGlobalPA_VALblankCallTrace(displayId);
        }

        /// <summary>
        /// The memory colour blocks each forward to their own handler. Unlike the scalar PA blocks,
        /// they have no SaveToTarget path here.
        /// </summary>
        public virtual void UploadGlobalPA_MEM_COL_FOL(List<ICallTrace> callTraces)
        {
            __upldrGlbMemColFol.UploadGlobalPA_MEM_COL_FOL(callTraces);
        }
        public virtual void UploadGlobalPA_MEM_COL_FOL(List<uint> displayIds, QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs)
        {
            __upldrGlbMemColFol.UploadGlobalPA_MEM_COL_FOL(displayIds, memColoAdjs);
        }
        public virtual void UploadGlobalPA_MEM_COL_SKY(List<ICallTrace> callTraces)
        {
            __upldrGlbMemColSky.UploadGlobalPA_MEM_COL_SKY(callTraces);
        }
        public virtual void UploadGlobalPA_MEM_COL_SKY(List<uint> displayIds, QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs)
        {
            __upldrGlbMemColSky.UploadGlobalPA_MEM_COL_SKY(displayIds, memColoAdjs);
        }
        public virtual void UploadGlobalPA_MEM_COL_SKIN(List<ICallTrace> callTraces)
        {
            __upldrGlbMemColSkin.UploadGlobalPA_MEM_COL_SKIN(callTraces);
        }
        public virtual void UploadGlobalPA_MEM_COL_SKIN(List<uint> displayIds, QDCMTYPES.PA_MEM_COL_ADJS memColoAdjs)
        {
            __upldrGlbMemColSkin.UploadGlobalPA_MEM_COL_SKIN(displayIds, memColoAdjs);
        }
        /// <summary>
        /// Each memory colour zone has its own single-display and all-display trace getters,
        /// matching the separate capability entries.
        /// </summary>
        public virtual ICallTrace GetGlobalPA_MEM_COL_FOLcallTrace(uint displayId)
        {
            return __upldrGlbMemColFol.GetGlobalPA_MEM_COL_FOLcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_FOLcallTraces()
        {
            return __upldrGlbMemColFol.GetGlobalPA_MEM_COL_FOLcallTraces();
        }
        public virtual ICallTrace GetGlobalPA_MEM_COL_SKYcallTrace(uint displayId)
        {
            return __upldrGlbMemColSky.GetGlobalPA_MEM_COL_SKYcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKYcallTraces()
        {
            return __upldrGlbMemColSky.GetGlobalPA_MEM_COL_SKYcallTraces();
        }
        public virtual ICallTrace GetGlobalPA_MEM_COL_SKINcallTrace(uint displayId)
        {
            return __upldrGlbMemColSkin.GetGlobalPA_MEM_COL_SKINcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_MEM_COL_SKINcallTraces()
        {
            return __upldrGlbMemColSkin.GetGlobalPA_MEM_COL_SKINcallTraces();
        }
        /// <summary>
        /// Blank trace creators for the three memory colour zones, the same ones
        /// CreateGlobalBlankCallTrace reaches by capability.
        /// </summary>
        public virtual ICallTrace CreateGlobalPA_MEM_COL_SKYblankCallTrace(uint displayId)
        {
            return __upldrGlbMemColSky.CreateGlobalPA_MEM_COL_SKYblankCallTrace(displayId);
        }
        public virtual ICallTrace CreateGlobalPA_MEM_COL_SKINblankCallTrace(uint displayId)
        {
            return __upldrGlbMemColSkin.CreateGlobalPA_MEM_COL_SKINblankCallTrace(displayId);
        }
        public virtual ICallTrace CreateGlobalPA_MEM_COL_FOLblankCallTrace(uint displayId)
        {
            return __upldrGlbMemColFol.CreateGlobalPA_MEM_COL_FOLblankCallTrace(displayId);
        }

        /// <summary>
        /// Six zone traces and curves. The value overload carries an enable flag with the hue, sat
        /// and val curves; that flag goes to the handler, not to the enabler.
        /// </summary>
        public virtual void UploadGlobalPA_SIX_ZONE(List<ICallTrace> callTraces)
        {
            __upldrGlbSixZone.UploadGlobalPA_SIX_ZONE(callTraces);
        }
        public virtual void UploadGlobalPA_SIX_ZONE(List<uint> displayIds, [MarshalAs(UnmanagedType.U1)] bool enable, int[] pHueCurve, int[] pSatCurve, int[] pValCurve)
        {
            __upldrGlbSixZone.UploadGlobalPA_SIX_ZONE(displayIds, enable, pHueCurve, pSatCurve, pValCurve);
        }
        public virtual ICallTrace GetGlobalPA_SIX_ZONEcallTrace(uint displayId)
        {
            return __upldrGlbSixZone.GetGlobalPA_SIX_ZONEcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_SIX_ZONEcallTraces()
        {
            return __upldrGlbSixZone.GetGlobalPA_SIX_ZONEcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_SIX_ZONEblankCallTrace(uint displayId)
        {
            return __upldrGlbSixZone.CreateGlobalPA_SIX_ZONEblankCallTrace(displayId);
        }
        /// <summary>
        /// Thresholds have their own handler, traces and blank creator, separate from the six zone
        /// curves.
        /// </summary>
        public virtual void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<ICallTrace> callTraces)
        {
            __upldrGlbSixZoneThresholds.UploadGlobalPA_SIX_ZONE_THRESHOLDS(callTraces);
        }
        public virtual void UploadGlobalPA_SIX_ZONE_THRESHOLDS(List<uint> displayIds, PA_SIX_ZONE_THRESHOLDS thresholds)
        {
            __upldrGlbSixZoneThresholds.UploadGlobalPA_SIX_ZONE_THRESHOLDS(displayIds, thresholds);
        }
        public virtual ICallTrace GetGlobalPA_SIX_ZONE_THRESHOLDScallTrace(uint displayId)
        {
            return __upldrGlbSixZoneThresholds.GetGlobalPA_SIX_ZONE_THRESHOLDScallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_SIX_ZONE_THRESHOLDScallTraces()
        {
            return __upldrGlbSixZoneThresholds.GetGlobalPA_SIX_ZONE_THRESHOLDScallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_SIX_ZONE_THRESHOLDSblankCallTrace(uint displayId)
        {
            return __upldrGlbSixZoneThresholds.CreateGlobalPA_SIX_ZONE_THRESHOLDSblankCallTrace(displayId);
        }

        /// <summary>
        /// Checks a PCCM file by having the handler parse it into a throwaway PCCM, returning
        /// whether parsing succeeded. Nothing is uploaded and the parsed values are dropped.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalPCCMfrom(string filePCCM)
        {
            // Freshly constructed, so the check never writes into a caller's PCCM.
            QDCMTYPES.PCCM pccmToUpload = new QDCMTYPES.PCCM();
            return __upldrGlbPCCM.PopulatePCCMFromFile(filePCCM, pccmToUpload);
        }
        /// <summary>
        /// Uses the same parser but fills the caller's PCCM so it can be uploaded with
        /// UploadGlobalPCCM afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulatePCCMFromFile(string filePCCM, QDCMTYPES.PCCM pccm)
        {
            return __upldrGlbPCCM.PopulatePCCMFromFile(filePCCM, pccm);
        }
        public virtual void UploadGlobalPCCM(List<ICallTrace> callTraces)
        {
            __upldrGlbPCCM.UploadGlobalPCCM(callTraces);
        }
        /// <summary>
        /// The value overload takes a filled PCCM and a disableBeforeUpload flag, both passed
        /// through.
        /// </summary>
        public virtual void UploadGlobalPCCM(List<uint> displayIds, QDCMTYPES.PCCM pccm, [MarshalAs(UnmanagedType.U1)] bool disableBeforeUpload)
        {
            __upldrGlbPCCM.UploadGlobalPCCM(displayIds, pccm, disableBeforeUpload);
        }
        /// <summary>
        /// RevealUploadedGlobalPCCM and GetGlobalPCCM each return one display's PCCM from the
        /// handler by separate handler methods.
        /// </summary>
        public virtual QDCMTYPES.PCCM RevealUploadedGlobalPCCM(uint displayId)
        {
            return __upldrGlbPCCM.RevealUploadedGlobalPCCM(displayId);
        }
        public virtual ICallTrace GetGlobalPCCMcallTrace(uint displayId)
        {
            return __upldrGlbPCCM.GetGlobalPCCMcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPCCMcallTraces()
        {
            return __upldrGlbPCCM.GetGlobalPCCMcallTraces();
        }
        public virtual ICallTrace CreateGlobalPCCMblankCallTrace(uint displayId)
        {
            return __upldrGlbPCCM.CreateGlobalPCCMblankCallTrace(displayId);
        }
        public virtual QDCMTYPES.PCCM GetGlobalPCCM(uint displayId)
        {
            return __upldrGlbPCCM.GetGlobalPCCM(displayId);
        }

        /// <summary>
        /// The GAMUTMAP check and population work on two entry arrays, one fine and one coarse,
        /// which the handler fills.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalGAMUTMAPfrom(string file)
        {
            return __upldrGlbGAMUTMAP.CanUploadGlobalGAMUTMAPfrom(file);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulateGAMUTMAPfrom(string file, QDCMTYPES.GAMUTMAPEntry[] entries, QDCMTYPES.GAMUTMAPEntry[] entries_coarse)
        {
            return __upldrGlbGAMUTMAP.PopulateGAMUTMAPfrom(file, entries, entries_coarse);
        }
        public virtual void UploadGlobalGAMUTMAP(List<ICallTrace> callTraces)
        {
            __upldrGlbGAMUTMAP.UploadGlobalGAMUTMAP(callTraces);
        }
        public virtual void UploadGlobalGAMUTMAP(List<uint> displayIds, QDCMTYPES.GAMUTMAPEntry[] entries, QDCMTYPES.GAMUTMAPEntry[] entries_coarse)
        {
            __upldrGlbGAMUTMAP.UploadGlobalGAMUTMAP(displayIds, entries, entries_coarse);
        }
        public virtual ICallTrace GetGlobalGAMUTMAPcallTrace(uint displayId)
        {
            return __upldrGlbGAMUTMAP.GetGlobalGAMUTMAPcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalGAMUTMAPcallTraces()
        {
            return __upldrGlbGAMUTMAP.GetGlobalGAMUTMAPcallTraces();
        }
        public virtual ICallTrace CreateGlobalGAMUTMAPblankCallTrace(uint displayId)
        {
            return __upldrGlbGAMUTMAP.CreateGlobalGAMUTMAPblankCallTrace(displayId);
        }
        /// <summary>
        /// Fills the caller's two arrays with one display's map and returns the handler's success
        /// flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetGlobalGAMUTMAP(uint displayId, QDCMTYPES.GAMUTMAPEntry[] entries, QDCMTYPES.GAMUTMAPEntry[] entries_coarse)
        {
            return __upldrGlbGAMUTMAP.GetGlobalGAMUTMAP(displayId, entries, entries_coarse);
        }

        /// <summary>
        /// The base dither methods raise NullReferenceException on a device built with only the
        /// 2p0p0 dither handler; the capability dispatchers would pick the right version instead.
        /// </summary>
        public virtual void UploadGlobalDITHER(List<ICallTrace> callTraces)
        {
            __upldrGlbDITHER.UploadGlobalDITHER(callTraces);
        }
        /// <summary>
        /// temporalEnable is a uint while enable is a bool; both pass through unchanged with the
        /// three depths and the matrix.
        /// </summary>
        public virtual void UploadGlobalDITHER(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            __upldrGlbDITHER.UploadGlobalDITHER(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable);
        }
        public virtual ICallTrace GetGlobalDITHERcallTrace(uint displayId)
        {
            return __upldrGlbDITHER.GetGlobalDITHERcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalDITHERcallTraces()
        {
            return __upldrGlbDITHER.GetGlobalDITHERcallTraces();
        }
        public virtual ICallTrace CreateGlobalDITHERblankCallTrace(uint displayId)
        {
            return __upldrGlbDITHER.CreateGlobalDITHERblankCallTrace(displayId);
        }
        public virtual void UploadGlobalDITHER_hw_ver_2p0p0(List<ICallTrace> callTraces)
        {
            __upldrGlbDITHER_hw_ver_2p0p0.UploadGlobalDITHER_hw_ver_2p0p0(callTraces);
        }
        /// <summary>
        /// The 2p0p0 value overload adds a DITHER_MODE argument to the base parameters.
        /// </summary>
        public virtual void UploadGlobalDITHER_hw_ver_2p0p0(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, [MarshalAs(UnmanagedType.U1)] bool enable, QDCMTYPES.DITHER_MODE ditherMode)
        {
            __upldrGlbDITHER_hw_ver_2p0p0.UploadGlobalDITHER_hw_ver_2p0p0(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable, ditherMode);
        }
        public virtual ICallTrace GetGlobalDITHER_hw_ver_2p0p0callTrace(uint displayId)
        {
            return __upldrGlbDITHER_hw_ver_2p0p0.GetGlobalDITHER_hw_ver_2p0p0callTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalDITHER_hw_ver_2p0p0callTraces()
        {
            return __upldrGlbDITHER_hw_ver_2p0p0.GetGlobalDITHER_hw_ver_2p0p0callTraces();
        }
        public virtual ICallTrace CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(uint displayId)
        {
            return __upldrGlbDITHER_hw_ver_2p0p0.CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(displayId);
        }

        public virtual void UploadGlobalPA_DITHER(List<ICallTrace> callTraces)
        {
            __upldrGlbPA_DITHER.UploadGlobalPA_DITHER(callTraces);
        }
        /// <summary>
        /// The PA dither value overload takes a strength, offsetEn and a matrix. Enabling stays
        /// with EnableGlobalPA_DITHER.
        /// </summary>
        public virtual void UploadGlobalPA_DITHER(List<uint> displayIds, uint strength, uint offsetEn, uint[] matrix)
        {
            __upldrGlbPA_DITHER.UploadGlobalPA_DITHER(displayIds, strength, offsetEn, matrix);
        }
        public virtual ICallTrace GetGlobalPA_DITHERcallTrace(uint displayId)
        {
            return __upldrGlbPA_DITHER.GetGlobalPA_DITHERcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPA_DITHERcallTraces()
        {
            return __upldrGlbPA_DITHER.GetGlobalPA_DITHERcallTraces();
        }
        public virtual ICallTrace CreateGlobalPA_DITHERblankCallTrace(uint displayId)
        {
            return __upldrGlbPA_DITHER.CreateGlobalPA_DITHERblankCallTrace(displayId);
        }

        public virtual void UploadGlobalQSEED3(List<ICallTrace> callTraces)
        {
            __upldrGlbQSEED3.UploadGlobalQSEED3(callTraces);
        }
        /// <summary>
        /// Also the probe used by GetFeatureSupport_QSEED3 for version 1.0.0. Because it is
        /// virtual, an override changes how support is detected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalQSEED3(List<uint> displayIds, QDCMTYPES.QSEED3Config config)
        {
            return __upldrGlbQSEED3.UploadGlobalQSEED3(displayIds, config);
        }
        public virtual ICallTrace GetGlobalQSEED3callTrace(uint displayId)
        {
            return __upldrGlbQSEED3.GetGlobalQSEED3callTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalQSEED3callTraces()
        {
            return __upldrGlbQSEED3.GetGlobalQSEED3callTraces();
        }
        public virtual ICallTrace CreateGlobalQSEED3CallTrace(uint displayId)
        {
            return __upldrGlbQSEED3.CreateGlobalQSEED3CallTrace(displayId);
        }
        public virtual void UploadGlobalQSEED3_hw_ver_1p1p0(List<ICallTrace> callTraces)
        {
            __upldrGlbQSEED3_hw_ver_1p1p0.UploadGlobalQSEED3_hw_ver_1p1p0(callTraces);
        }
        /// <summary>
        /// Probe path for QSEED3 version 1.1.0, where GetFeatureSupport_QSEED3 calls it with
        /// deBlend 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalQSEED3_hw_ver_1p1p0(List<uint> displayIds, QDCMTYPES.QSEED3Config config, uint deBlend)
        {
            return __upldrGlbQSEED3_hw_ver_1p1p0.UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, config, deBlend);
        }
        public virtual ICallTrace GetGlobalQSEED3_hw_ver_1p1p0_callTrace(uint displayId)
        {
            return __upldrGlbQSEED3_hw_ver_1p1p0.GetGlobalQSEED3_hw_ver_1p1p0_callTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalQSEED3_hw_ver_1p1p0_callTraces()
        {
            return __upldrGlbQSEED3_hw_ver_1p1p0.GetGlobalQSEED3_hw_ver_1p1p0_callTraces();
        }
        public virtual ICallTrace CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(uint displayId)
        {
            return __upldrGlbQSEED3_hw_ver_1p1p0.CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(displayId);
        }

        public virtual void UploadGlobalGCLUT(List<ICallTrace> callTraces)
        {
            __upldrGlbGCLUT.UploadGlobalGCLUT(callTraces);
        }
        /// <summary>
        /// The two value overloads differ only by ditherStrength; the shorter one omits it and lets
        /// the handler choose.
        /// </summary>
        public virtual void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, QDCMTYPES.GC_ROUNDING rounding, uint ditherStrength)
        {
            __upldrGlbGCLUT.UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding, ditherStrength);
        }
        public virtual void UploadGlobalGCLUT(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, QDCMTYPES.GC_ROUNDING rounding)
        {
            __upldrGlbGCLUT.UploadGlobalGCLUT(displayIds, valsR, valsG, valsB, rounding);
        }
        /// <summary>
        /// The file overload returns the handler's boolean result, while the value overloads return
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalGCLUT(List<uint> displayIds, string fileR, string fileG, string fileB, QDCMTYPES.GC_ROUNDING rounding)
        {
            return __upldrGlbGCLUT.UploadGlobalGCLUT(displayIds, fileR, fileG, fileB, rounding);
        }
        /// <summary>
        /// Fills the caller's three channel arrays with one display's GCLUT and returns the
        /// handler's success flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetGlobalGCLUT(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB)
        {
            return __upldrGlbGCLUT.GetGlobalGCLUT(displayId, valsR, valsG, valsB);
        }
        public virtual ICallTrace GetGlobalGCLUTcallTrace(uint displayId)
        {
            return __upldrGlbGCLUT.GetGlobalGCLUTcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalGCLUTcallTraces()
        {
            return __upldrGlbGCLUT.GetGlobalGCLUTcallTraces();
        }
        public virtual ICallTrace CreateGlobalGCLUTblankCallTrace(uint displayId)
        {
            return __upldrGlbGCLUT.CreateGlobalGCLUTblankCallTrace(displayId);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalGCLUTfrom(string fileR, string fileG, string fileB)
        {
            return __upldrGlbGCLUT.CanUploadGlobalGCLUTfrom(fileR, fileG, fileB);
        }
        /// <summary>
        /// Size, available roundings and the default rounding all come from the handler, so the
        /// caller can size valsR, valsG and valsB from GetGlobalGCLUTSize.
        /// </summary>
        public virtual int GetGlobalGCLUTSize()
        {
            return __upldrGlbGCLUT.GetGlobalGCLUTSize();
        }
        public virtual QDCMTYPES.GC_ROUNDING[] GetAvailableGC_ROUNDINGs()
        {
            return __upldrGlbGCLUT.GetAvailableGC_ROUNDINGs();
        }
        public virtual QDCMTYPES.GC_ROUNDING GetDefaultGC_ROUNDING()
        {
            return __upldrGlbGCLUT.GetDefaultGC_ROUNDING();
        }
        /// <summary>
        /// Reads three channel files into caller arrays without uploading anything.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulateGlobalGCLUTMemFromFile(string fileR, string fileG, string fileB, ushort[] valsR, ushort[] valsG, ushort[] valsB)
        {
            return __upldrGlbGCLUT.PopulateGlobalGCLUTMemFromFile(fileR, fileG, fileB, valsR, valsG, valsB);
        }

        // Other calls
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SendWarmCoolLUT(List<uint> displayIds, float[] LUTDump)
        {
            // The warm/cool LUT and mode-saving calls go to the device, not to a block handler,
            // and return its boolean result.
            return __apiDevice.SendWarmCoolLUT(displayIds, LUTDump);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool StartSaveModesProc(List<uint> displayIds, MODES_ORIGIN modesOrigin, uint num_modes, uint default_mode_idx)
        {
            // This class keeps no state between StartSaveModesProc, SaveMode and
            // StopSaveModesProc; each call goes straight to the device with its arguments.
            return __apiDevice.StartSaveModesProc(displayIds, modesOrigin, num_modes, default_mode_idx);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool StopSaveModesProc(List<uint> displayIds, MODES_ORIGIN modesOrigin, [MarshalAs(UnmanagedType.U1)] bool saveToTarget)
        {
            return __apiDevice.StopSaveModesProc(displayIds, modesOrigin, saveToTarget);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SaveMode(List<uint> displayIds, string modeName, uint nFeatures, int ColorTempLevel)
        {
            // The unversioned SaveMode takes no ModeAttrs; the versioned forms below add it.
            return __apiDevice.SaveMode(displayIds, modeName, nFeatures, ColorTempLevel);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SaveMode_ver_1_0_1(List<uint> displayIds, string modeName, QDCMTYPES.ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel)
        {
            // The caller chooses which SaveMode version to call; nothing here checks the device's
            // API version first.
            return __apiDevice.SaveMode_ver_1_0_1(displayIds, modeName, modeAttrs, nFeatures, ColorTempLevel);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SaveMode_ver_1_0_3(List<uint> displayIds, string modeName, QDCMTYPES.ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel)
        {
            return __apiDevice.SaveMode_ver_1_0_3(displayIds, modeName, modeAttrs, nFeatures, ColorTempLevel);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SaveMode_ver_2_0_0(List<uint> displayIds, string modeName, QDCMTYPES.ModeAttrs modeAttrs, uint nFeatures, int ColorTempLevel)
        {
            return __apiDevice.SaveMode_ver_2_0_0(displayIds, modeName, modeAttrs, nFeatures, ColorTempLevel);
        }

        // Output Frame calls
        public virtual Rectangle GetOutputFrameRectangle(uint displayId)
        {
            // Every output frame call forwards to the frame accessor with no null check, and none
            // of them consults GetFeatureSupport_FRAME_CAPTURE first.
            return __accessorOutFrame.GetOutputFrameRectangle(displayId);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanGetOutputFramePixelsRGB080808(uint displayId)
        {
            return __accessorOutFrame.CanGetOutputFramePixelsRGB080808(displayId);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanGetOutputFramePixelsRGB101010(uint displayId)
        {
            return __accessorOutFrame.CanGetOutputFramePixelsRGB101010(displayId);
        }
        /// <summary>
        /// Returns a two-dimensional pixel array for the requested rectangle. The 8-bit and 10-bit
        /// forms are separate calls, each with its own Can check.
        /// </summary>
        public virtual PixelRGB080808[,] GetOutputFramePixelsRGB080808(uint displayId, Rectangle rect)
        {
            return __accessorOutFrame.GetOutputFramePixelsRGB080808(displayId, rect);
        }
        public virtual PixelRGB101010[,] GetOutputFramePixelsRGB101010(uint displayId, Rectangle rect)
        {
            return __accessorOutFrame.GetOutputFramePixelsRGB101010(displayId, rect);
        }
        public virtual QDCMTYPES.OutputFrameResult GetOutputFramePixels(uint displayId, QDCMTYPES.PIXEL_FORMAT format, QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource,
            [MarshalAs(UnmanagedType.U1)] bool getFullFrame, Rectangle rect)
        {
            // The general form passes format, capture source, the full frame flag and rect
            // together. rect is passed even when getFullFrame is true.
            return __accessorOutFrame.GetOutputFramePixels(displayId, format, captureSource, getFullFrame, rect);
        }
        public virtual QDCMTYPES.OutputFramePixelFormatAvailability GetOutputFramePixelFormatAvailability(uint displayId)
        {
            return __accessorOutFrame.GetOutputFramePixelFormatAvailability(displayId);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanGetOutputFrameFromDSPP(uint displayId)
        {
            // DSPP and LM capture availability are separate per-display queries, both answered by
            // the accessor.
            return __accessorOutFrame.CanGetOutputFrameFromDSPP(displayId);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanGetOutputFrameFromLM(uint displayId)
        {
            return __accessorOutFrame.CanGetOutputFrameFromLM(displayId);
        }

        // HDR Info
        public virtual void SetHDRInfoBlob(List<uint> displayIds, string blob)
        {
            // Sends the blob to all listed displays, then records it as pending. SaveHDRInfoBlob
            // sends the same way but records nothing.
            DBG.Assert((__accessorHDRInfo != null), "ApiMDP::SetHDRInfoBlob : Unexpected call : IAccessorOfHDRInfo not supported by this ApiMDP");
            __accessorHDRInfo.SetHDRInfoBlob(displayIds, blob);
            // Replaces any blob that GetAndClearHDRInfoBlob has not yet collected.
            __HDRInfoBlob = blob;
        }
        public virtual string GetHDRInfo(uint displayId, QDCMTYPES.HDR_INFO_TYPE infoType)
        {
            DBG.Assert((__accessorHDRInfo != null), "ApiMDP::GetHDRInfoBlob : Unexpected call : IAccessorOfHDRInfo not supported by this ApiMDP");
            // Returns the accessor's string for the requested info type; no pending blob is read
            // here.
            return __accessorHDRInfo.GetHDRInfo(displayId, infoType);
        }
        public virtual void SaveHDRInfoBlob(uint displayId, string blob)
        {
            DBG.Assert((__accessorHDRInfo != null), "ApiMDP::SaveHDRInfoBlob : Unexpected call : IAccessorOfHDRInfo not supported by this ApiMDP");
            // A single-display send through the same accessor method, leaving __HDRInfoBlob as it
            // was.
            List<uint> displayIds = new List<uint>();
            displayIds.Add(displayId);
            __accessorHDRInfo.SetHDRInfoBlob(displayIds, blob);
        }
        public virtual string GetAndClearHDRInfoBlob()
        {
            // Hands the pending blob over once. A second call with no SetHDRInfoBlob in between
            // returns null.
            string blob = __HDRInfoBlob;
            __HDRInfoBlob = null;
            return blob;
        }

        // Game blob
        public virtual void SetGameBlob(List<ICallTrace> callTraces)
        {
            // Trace replay form. Unlike the blob overload, it does not update __GameBlob.
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::SaveGameBlob(callTraces) : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            __accessorGameBlob.SetGameBlob(callTraces);
        }
        public virtual void SetGameBlob(List<uint> displayIds, string blob, [MarshalAs(UnmanagedType.U1)]bool enable)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::SetGameBlob : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            __accessorGameBlob.SetGameBlob(displayIds, blob, enable);
            // Only this overload records the blob for GetAndClearGameBlob, whatever the enable
            // flag was.
            __GameBlob = blob;
        }
        public virtual ICallTrace GetGameBlobcallTrace(uint displayId)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::GetGameBlobcallTrace : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            return __accessorGameBlob.GetGameBlobcallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGameBlobcallTraces()
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::GetGameBlobcallTraces : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            return __accessorGameBlob.GetGameBlobcallTraces();
        }
        public virtual ICallTrace CreateGameBlobBlankCallTrace(uint displayId)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::CreateGameBlobBlankCallTrace : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            return __accessorGameBlob.CreateGameBlobBlankCallTrace(displayId);
        }
        public virtual string GetGameBlob(uint displayId, QDCMTYPES.GAME_BLOB_TYPE infoType)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::GetGameBlob : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            // Returns the accessor's string for the requested game blob type, independent of
            // __GameBlob.
            return __accessorGameBlob.GetGameBlob(displayId, infoType);
        }
        public virtual void SaveGameBlob(uint displayId, string blob, [MarshalAs(UnmanagedType.U1)]bool enable)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::SaveGameBlob : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            // Single-display send with the caller's enable flag; __GameBlob is not changed.
            List<uint> displayIds = new List<uint>();
            displayIds.Add(displayId);
            __accessorGameBlob.SetGameBlob(displayIds, blob, enable);
        }
        public virtual string GetAndClearGameBlob()
        {
            // Returns the pending game blob once and resets it to null, as GetAndClearHDRInfoBlob
            // does for HDR info.
            string blob = __GameBlob;
            __GameBlob = null;
            return blob;
        }
        /// <summary>
        /// Disables by sending, with enable false, a blob written from a default GameBlobConfig to
        /// every listed display. The pending __GameBlob is left untouched.
        /// </summary>
        public virtual void DisableGameBlob(List<uint> displayIds)
        {
            DBG.Assert((__accessorGameBlob != null), "ApiMDP::DisableGameBlob : Unexpected call : IAccessorOfGameBlob not supported by this ApiMDP");
            // writeToStr is called with null and true, and that single string is what the accessor
            // receives for all listed displays.
            string blob = (new GameBlobConfig()).writeToStr(null, true);
            __accessorGameBlob.SetGameBlob(displayIds, blob, false);
        }
    }
}
