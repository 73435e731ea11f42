using System.Collections.Generic;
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
            PanelGamma = FunctionProvider_GetPanelItemUserPickGammaFromGMDescFile.GetPanelItemUserPickGammaFromGMDescFile(__displayfolder, QDCMTYPES.Correction.WhitePoint).GetUserPickGamma();
        }

        /// <summary>
        /// Runs the white point calibration of one display: the panel's native red, green, blue
        /// and white are shown through the display pipe and measured with the probe, and the RGB
        /// scale factors that move the white to the target are recorded in the display folder
        /// (PathBldr.DisplayFolderFrom(deviceFolder, displayId)) with the run's log and uploaded.
        /// An LCD run is the WhitePoint correction (estimating the panel gamma when
        /// IsEstimatedGamma()), an OLED run the WPC_OLED correction, whose target may be the
        /// native white. The run uses BacklightLevel, SourceGamma and PanelGamma and leaves its
        /// outcome in Native, Target, CTLevel, Luminloss, PanelGamma and ScaleFactor.
        /// </summary>
        public CalibrationResult Calibrate(IApiMDP mdp, uint displayId, IMeasuringProbe probe, string deviceFolder,
                                           UserPickDisplayTechnology displayTechnology, bool useNativeWhitePoint,
                                           ushort colorTemp, double x, double y, IObserverOfCalibrationRun observer)
        {
            __apidev = mdp.GetDevice();
            __displayfolder = PathBldr.DisplayFolderFrom(deviceFolder, (ushort)displayId);
            bool oled = displayTechnology == UserPickDisplayTechnology.OLED;
            RgbBitDepth depth = new RgbBitDepth(8, 8, 8);
            CommonCalibrationParams @params = new CommonCalibrationParams(probe, mdp, (ushort)displayId, QDCMTYPES.GC_ROUNDING.ROUND_10_BITS_TO_8_BITS,
                BacklightLevel, 400, depth, depth, oled ? CalibMode.WHITE_POINT_OLED : CalibMode.WHITE_POINT,
                oled ? "White Point (OLED)" : "White Point", null, observer, deviceFolder, __apidev.GetESN().ToString());
            ICalibrationSequence sequence = oled
                ? (ICalibrationSequence)new CalibrationSequence_WHITE_POINT_OLED(@params, SourceGamma, null, PanelGamma, colorTemp, x, y,
                    ColorPatchSet.COLOR_PATCH_SET_WHITE_POINT, null, false, useNativeWhitePoint, null, null, null)
                : new CalibrationSequence_WHITE_POINT(@params, SourceGamma, null, PanelGamma, colorTemp, x, y, __estimateGamma);

            List<uint> displayIds = new List<uint> { displayId };
            __apidev.EngageForCalibration(displayIds);
            CalibrationResult result = sequence.Run();
            __apidev.DisengageFromCalibration(displayIds);
            return result;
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
