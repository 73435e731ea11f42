using System.IO;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class WhitePointContext
    {
        public PointFloat Native;
        public PointFloat Target;
        public int CTLevel;
        public int Luminloss;
        public int BacklightLevel;
        public QDCMTYPES.UserPickGamma SourceGamma;
        public QDCMTYPES.UserPickGamma PanelGamma;
        public QDCMTYPES.RgbScaleFactor ScaleFactor;
        private static WhitePointContext __instance;
        private IApiDevice __apidev;
        private string __displayfolder;
        private bool __estimateGamma;

        /// <summary>
        /// Creates the single shared instance on the first call; every caller gets the same object.
        /// </summary>
        public static WhitePointContext Get()
        {
            return (__instance != null) ? __instance :  (__instance = new WhitePointContext());
        }

        public void SetApiDevice(IApiDevice device)
        {
            __apidev = device;
        }

        public IApiDevice GetApiDevice()
        {
            return __apidev;
        }

        /// <summary>
        /// Setting the folder calls Load straight away, so state follows the new folder.
        /// </summary>
        public void SetDisplayFolder(string folder)
        {
            __displayfolder = folder;
            Load();
        }

        public string GetDisplayFolder()
        {
            return __displayfolder;
        }

        /// <summary>
        /// U1 marshals the bool as a single byte for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEstimatedGamma()
        {
            return __estimateGamma;
        }

        public void SetEstimatedGamma([MarshalAs(UnmanagedType.U1)] bool v)
        {
            __estimateGamma = v;
        }

        /// <summary>
        /// False until a display folder is set, because ResultFile is then null and File.Exists
        /// returns false for null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsCalibrated()
        {
            return File.Exists(ResultFile());
        }

        public string ResultFile()
        {
            return (__displayfolder != null) ? CalibrationResultFile.FilePathFrom(__displayfolder) : null;
        }

        /// <summary>
        /// Takes the target white point and the two gammas from the settings the display folder's
        /// white point calibration was made with; without that calibration the state is kept.
        /// </summary>
        private void Load()
        {
            Settings settings = (__displayfolder != null) ? new CalibrationDatabase().getSettingsFromFile(__displayfolder, QDCMTYPES.Correction.WhitePoint) : null;
            if (settings == null)
                return;
            Calib_data mapper = new Calib_data(settings);
            Target = new PointFloat((float)settings.target_WP.x, (float)settings.target_WP.y);
            SourceGamma = mapper.mapSrcContentGamma(settings.content_gamma);
            PanelGamma = mapper.mapSrcContentGamma(settings.panel_gamma);
        }

        /// <summary>
        /// Private, so instances come only from Get. Defaults are lumin loss 50, backlight 100,
        /// both gammas 2.2, estimated gamma on and no scale factor.
        /// </summary>
        private WhitePointContext()
        {
            Native = new PointFloat();
            Target = new PointFloat();
            Luminloss = 50;
            CTLevel =0;
            __estimateGamma = true;
            BacklightLevel = 100;
            ScaleFactor = null;
            PanelGamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2;
            SourceGamma = QDCMTYPES.UserPickGamma.USER_PICK_GAMMA_2P2;
        }
    }
}
