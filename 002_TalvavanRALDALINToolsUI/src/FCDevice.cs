using System.Collections.Generic;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;

namespace Talvavan.RALDALIN.Tools.UI
{
    /// <summary>
    /// The display device the program works on: the core's device, the MDP the core builds for it,
    /// and the display (panel) id the jobs address.
    /// </summary>
    internal class FCDevice : Device
    {
        private readonly IApiDevice mApiDevice;

        public FCDevice(IApiDevice device)
        {
            mApiDevice = device;
            Name = device.GetUid();
        }

        public IApiDevice ApiDevice
        {
            get { return mApiDevice; }
        }

        /// <summary>
        /// The MDP of the connected device; null until Connect succeeds.
        /// </summary>
        public ApiMDP MDP { get; private set; }

        public MdpVersion Version { get; private set; }

        public List<uint> DisplayIds { get; private set; }

        /// <summary>
        /// The first display id the device reports, until a job picks another.
        /// </summary>
        public uint SelectedDisplayID { get; set; }

        public DeviceDescriptor Descriptor { get; private set; }

        public SourcePipeConfig SourcePipe { get; set; }

        public DestPipeConfig DestPipe { get; set; }

        /// <summary>
        /// The content gamma set for the selected display, with its IGC dither.
        /// </summary>
        public string ContentGamma { get; set; } = "Linear";
        public int IgcDitherStrength { get; set; }
        public bool EnableIgcDither { get; set; }

        /// <summary>
        /// The selected display as the list the core's upload calls take.
        /// </summary>
        public List<uint> SelectedDisplays
        {
            get { return new List<uint> { SelectedDisplayID }; }
        }

        /// <summary>
        /// Opens the session with the device and has the core build its MDP from the device's MDP
        /// version and feature versions. Stays disconnected when the session does not open, the
        /// device reports no display, or the core has no MDP for it.
        /// </summary>
        public override void Connect()
        {
            mApiDevice.HandleSelect();
            if (!mApiDevice.IsSelected())
            {
                return;
            }

            DisplayIds = mApiDevice.GetDisplayIds();
            Version = mApiDevice.GetMdpVersion();
            MDP = new FactoryOfApiMDP().CreateMdpFor(Version, mApiDevice) as ApiMDP;
            if (MDP == null || DisplayIds.Count == 0)
            {
                mApiDevice.HandleDeselect();
                return;
            }

            SelectedDisplayID = DisplayIds[0];
            Descriptor = Describe();
            base.Connect();
        }

        public override void Disconnect()
        {
            if (mApiDevice.IsSelected())
            {
                mApiDevice.HandleDeselect();
            }
            base.Disconnect();
        }

        /// <summary>
        /// The device's capabilities as the core's MDP reports them.
        /// </summary>
        private DeviceDescriptor Describe()
        {
            DeviceDescriptor desc = new DeviceDescriptor();
            desc.Name = Name;
            desc.IsAPIDevice = true;
            desc.NumberOfDisplayIDs = DisplayIds.Count;

            FeatureSupport_GM_GLOBAL gm = MDP.GetFeatureSupport_GM_GLOBAL();
            desc.Has3DLUT = gm != FeatureSupport_GM_GLOBAL.ABSENT;
            desc.Has3DLUT_5x5x5_17x17x17 = gm == FeatureSupport_GM_GLOBAL.PRESENT_5x5x5_17x17x17;
            desc.Has3DLUT_5x5x5_13x13x13_17x17x17 = gm == FeatureSupport_GM_GLOBAL.PRESENT_5x5x5_13x13x13_17x17x17;

            desc.HasPADither = MDP.GetFeatureSupport_PA_DITHER_GLOBAL() != FeatureSupport_PA_DITHER_GLOBAL.ABSENT;
            desc.HasFrameCapture = MDP.GetFeatureSupport_FRAME_CAPTURE() != FeatureSupport_FRAME_CAPTURE.ABSENT;
            desc.HasPA = MDP.GetFeatureSupport_PA_GLOBAL() != FeatureSupport_PA_GLOBAL.ABSENT;
            desc.HasPA_MEM_COL = MDP.GetFeatureSupport_PA_MEMORY_COLOR() != FeatureSupport_PA_MEMORY_COLOR.ABSENT;
            desc.HasPA_6_ZONE = MDP.GetFeatureSupport_PA_SIX_ZONE() != FeatureSupport_PA_SIX_ZONE.ABSENT;

            FeatureSupport_PCC pcc = MDP.GetFeatureSupport_PCC();
            desc.HasPCC_3x8 = pcc == FeatureSupport_PCC.PRESENT_3x8;
            desc.HasPCC_3x11 = pcc == FeatureSupport_PCC.PRESENT_3x11;

            desc.SupportHDR = MDP.GetFeatureSupport_HDR_INFO() != FeatureSupport_HDR_INFO.ABSENT;
            FeatureSupport_GAME_BLOB game = MDP.GetFeatureSupport_GAME_BLOB();
            desc.SupportGameScene = game != FeatureSupport_GAME_BLOB.ABSENT;
            desc.SupportGameSceneDeOnly = game == FeatureSupport_GAME_BLOB.PRESENT_WITH_DE_ONLY;

            foreach (uint id in DisplayIds)
            {
                FeatureSupport_QSEED3 qseed = MDP.GetFeatureSupport_QSEED3(id);
                desc.QseedInfo[id] = new QseedDescriptor()
                {
                    HasQseed = qseed != FeatureSupport_QSEED3.ABSENT,
                    SupportDE = qseed == FeatureSupport_QSEED3.PRESENT_WITH_DE_BLEND
                };
            }

            FeatureSupport_IGC_GLOBAL igc = MDP.GetFeatureSupport_IGC_GLOBAL();
            desc.IgcInfo.HasIgc = igc != FeatureSupport_IGC_GLOBAL.ABSENT;
            desc.IgcInfo.HasDither = igc == FeatureSupport_IGC_GLOBAL.PRESENT_WITH_DITHER || igc == FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF;
            desc.IgcInfo.SupportDitherEnable = igc == FeatureSupport_IGC_GLOBAL.PRESENT_257_ENTRIES_DITHER_ON_OFF;
            if (desc.IgcInfo.HasIgc)
            {
                desc.IgcInfo.LutSize = (int)IGCLUTUtils.GetIGCLUTSize(MDP);
            }

            FeatureSupport_DITHER_GLOBAL dither = MDP.GetFeatureSupport_DITHER_GLOBAL();
            desc.GlobalDither.HasDither = dither != FeatureSupport_DITHER_GLOBAL.ABSENT;
            desc.GlobalDither.SupportLumaMode = dither == FeatureSupport_DITHER_GLOBAL.PRESENT_WITH_LUMA_MODE;

            return desc;
        }
    }
}
