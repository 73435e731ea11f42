using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.UI;
using System.Collections.Generic;

namespace Talvavan.RALDALIN.Tools.UI
{
    // display device descriptor
    public class DeviceDescriptor
    {
        /// <summary>
        /// Every capability starts off except SupportCoverageAdjust. One display ID and HDR mode 1
        /// are the baseline until a device sets them.
        /// </summary>
        public DeviceDescriptor()
        {
            Name = "";
            IsAPIDevice = false;

            Has3DLUT_5x5x5_17x17x17 = false;
            Has3DLUT_5x5x5_13x13x13_17x17x17 = false;
            Has3DLUT = false;

            HasPADither = false;
            HasFrameCapture = false;
            HasPA = false;
            HasPA_MEM_COL = false;
            HasPA_6_ZONE = false;
            HasPCC_3x8 = false;
            HasPCC_3x11 = false;

            SupportHDR = false;
            SupportPAOverHDR = false;
            DefaultHDRMode = 1;

            Support10BitTP = false;
            SupportCoverageAdjust = true;
            SupportGameScene = false;
            SupportGameSceneDeOnly = false;

            NumberOfDisplayIDs = 1;
        }

        /// <summary>
        /// Name of the device
        /// </summary>
        public string Name { get; set; } 

        /// <summary>
        /// Indicate this device uses QDCM APIs
        /// </summary>
        public bool IsAPIDevice { get; set; }

        /// <summary>
        /// Has 3DLUT (5x5x5 17x17x17)
        /// </summary>
        public bool Has3DLUT_5x5x5_17x17x17 { get; set; }

        /// <summary>
        /// Has 3DLUT (5x5x5 13x13x13 17x17x17)
        /// </summary>
        public bool Has3DLUT_5x5x5_13x13x13_17x17x17 { get; set; }

        /// <summary>
        /// Has 3DLUT
        /// </summary>
        public bool Has3DLUT { get; set; }

        /// <summary>
        /// Has PA/Dither
        /// </summary>
        public bool HasPADither { get; set; }

        /// <summary>
        /// Has Frame Capture
        /// </summary>
        public bool HasFrameCapture { get; set; }

        /// <summary>
        /// PA
        /// </summary>
        public bool HasPA { get; set; }

        /// <summary>
        /// PA MEM COL
        /// </summary>
        public bool HasPA_MEM_COL { get; set; }

        /// <summary>
        /// PA 6 Zone
        /// </summary>
        public bool HasPA_6_ZONE { get; set; }

        /// <summary>
        /// PCC 3x8
        /// </summary>
        public bool HasPCC_3x8 { get; set; }

        /// <summary>
        /// PCC 3x11
        /// </summary>
        public bool HasPCC_3x11 { get; set; }

        /// <summary>
        /// Support SDR/HDR
        /// </summary>
        public bool SupportHDR { get; set; }

        /// <summary>
        /// HLG does not support PA in old builds
        /// </summary>
        public bool SupportPAOverHDR { get; set; }

        public int DefaultHDRMode { get; set; }

        /// <summary>
        /// This target support 10bit uninformity test pattern
        /// </summary>
        public bool Support10BitTP { get; set; }

        /// <summary>
        /// This target support the change of coverage
        /// </summary>
        public bool SupportCoverageAdjust { get; set; }

        /// <summary>
        /// This target has game scene
        /// </summary>
        public bool SupportGameScene { get; set; }

        /// <summary>
        /// This target has game scene only decontour
        /// </summary>
        public bool SupportGameSceneDeOnly { get; set; }

        /// <summary>
        /// Some target has more than one display interface/ID. Added for CTS.
        /// </summary>
        public int NumberOfDisplayIDs { get; set; }

        /// <summary>
        /// Get-only, so callers fill this dictionary in place rather than replacing it.
        /// </summary>
        public Dictionary<uint, QseedDescriptor> QseedInfo { get; } = new Dictionary<uint, QseedDescriptor>();

        public IgcDescriptor IgcInfo { get; set; } = new IgcDescriptor();

        public GlobalDitherDescriptor GlobalDither { get; set; } = new GlobalDitherDescriptor();


        /// <summary>
        /// intent must not be null here; the child descriptors check for null but this method does
        /// not. Only the 3D LUT, frame capture, IGC and global dither flags are published; PA, PCC,
        /// HDR and QSEED are not.
        /// </summary>
        public void SetData(Intent intent)
        {
            intent.SetData("has_3dlut", Has3DLUT);
            intent.SetData("has_3dlut_5x5x5_17x17x17", Has3DLUT_5x5x5_17x17x17);
            intent.SetData("has_3dlut_5x5x5_13x13x13_17x17x17", Has3DLUT_5x5x5_13x13x13_17x17x17);
            intent.SetData("has_frame_capture", HasFrameCapture);
            IgcInfo.SetData(intent);
            GlobalDither.SetData(intent);
        }
    }

    /// <summary>
    /// IGC descriptor 
    /// </summary>
    public class IgcDescriptor
    {
        public bool HasIgc { get; set; } = false;

        public bool HasDither { get; set; } = false;

        public bool SupportDitherEnable { get; set; } = false;

        public int LutSize { get; set; } = 256;

        /// <summary>
        /// These keys are what the intent consumer reads, so renaming any of them changes what it
        /// sees.
        /// </summary>
        public void SetData(Intent intent)
        {
            if (intent == null) return;
            intent.SetData("has_igc", HasIgc);
            intent.SetData("has_igc_dither", HasDither);
            intent.SetData("support_dither_enable", SupportDitherEnable);
            intent.SetData("igc_lut_size", LutSize);
        }
    }

    /// <summary>
    /// Global Dither descriptor
    /// </summary>
    public class GlobalDitherDescriptor
    {
        public bool HasDither { get; set; } = false;

        // some targets support luma mode
        public bool SupportLumaMode { get; set; } = false;

        public void SetData(Intent intent)
        {
            if (intent == null) return;
            intent.SetData("has_dither", HasDither);
            intent.SetData("support_dither_luma", SupportLumaMode);
        }
    }

    /// <summary>
    /// Feature support of QSEED
    /// </summary>
    public class QseedDescriptor
    {
        public bool HasQseed { get; set; }
        public bool SupportDE { get; set; }
    }
}
