/*
 * Defines the colour-calibration service and two helpers it works with: a packer that turns a mode
 * folder into an uncompressed zip archive with a ".mode" extension and unpacks it again, and a
 * class that turns a pixel format into per-channel level counts and a display label. The service
 * answers four framework intents through one handler and keeps the custom colour set in a field
 * between calls. Its private SendMessage overloads build outgoing intents, each for exactly one
 * accepted action. The device folder is cached in a field and fetched once, via a GET_WORKSPACE
 * request, when it is first needed.
 */
using System;
using Talvavan.RALDALIN.Tools.Framework;
using Talvavan.RALDALIN.Tools.Framework.Data;

namespace QdcmService
{
    /// <summary>
    /// Carries one InterfaceTypes value; the constructor copies the given value into the public
    /// field.
    /// </summary>
    public struct HwInterfaceType
    {
        public InterfaceTypes intefaceType;
        
        public HwInterfaceType(InterfaceTypes intfType)
        {
            intefaceType = intfType;
        }
    }

    public class ModesFileGenerator
    {
        #region Interface Methods
        /// <summary>
        /// Builds the archive path as output_folder/mode_file_name.mode, for example name "night"
        /// and folder "C:/modes" giving "C:/modes/night.mode". Any existing file there is deleted
        /// first because ZipFile.CreateFromDirectory throws when the destination already exists.
        /// Entries are stored uncompressed, and the passing true makes them sit under the input
        /// folder's own name. The result is whether the archive exists afterwards, so I/O
        /// exceptions propagate rather than becoming false.
        /// </summary>
        public static bool SaveCompressedModeFile(string mode_file_name, string input_folder, string output_folder)
        {
            string file_path = output_folder + "/" + mode_file_name + ".mode";
            if (System.IO.File.Exists(file_path))
                System.IO.File.Delete(file_path);
            System.IO.Compression.ZipFile.CreateFromDirectory(input_folder, file_path, System.IO.Compression.CompressionLevel.NoCompression, true);
            return (System.IO.File.Exists(file_path) ? true : false);
        }

        /// <summary>
        /// mode_file_name is the full archive path here, not a bare name as in
        /// SaveCompressedModeFile. Returns false only when that file is missing. Extraction errors,
        /// such as an entry colliding with a file already in output_folder, are thrown rather than
        /// reported as false.
        /// </summary>
        public static bool LoadCompressedModeFile(string mode_file_name, string output_folder)
        {
            if (!System.IO.File.Exists(mode_file_name))
                return false;
            
            System.IO.Compression.ZipFile.ExtractToDirectory(mode_file_name, output_folder);
            
            return true;
        }
        #endregion Interface Functions
    }

    public partial class CustomColor_Service : Service
    {
        public CustomColor_Service()
            : base()
        {
            Name = "Calibration Custom Color Measurement Service";
        }
        #region temp global variables
        /// <summary>
        /// Holds the colour set from the last UPDATE_CUSTOM_COLOR_SET; it stays null until one
        /// arrives.
        /// </summary>
        private String[] __colorList = null;
        /// <summary>
        /// Caches the workspace path; it is filled only by a successful GET_WORKSPACE reply that is
        /// non-empty.
        /// </summary>
        private String __deviceFolder = null;
        #endregion temp global variables
        #region Base Class Methods
        protected override void RegisterHandlers()
        {
            SetIntentHandler("UPDATE_CUSTOM_COLOR_SET", HandleIntent);
            SetIntentHandler("GET_CUSTOM_COLOR_SET", HandleIntent);
            SetIntentHandler("CUSTOM_COLOR_MEASUREMENT_CONFIG", HandleIntent);
            SetIntentHandler("CUSTOM_COLOR_RGB_CONVERSION", HandleIntent);

        }

        /// <summary>
        /// Each data type is taken from a sample value's runtime type: string[] for the colour set,
        /// bool for the enable flags and uint for the numeric fields. The sample contents
        /// themselves do not matter.
        /// </summary>
        protected override void RegisterDataTypes()
        {
            //UPDATE_CUSTOM_COLOR_SET
            //GET_CUSTOM_COLOR_SET
            SetDataType("UPDATE_CUSTOM_COLOR_SET", "customColorSet", new String[] {" "," "," "}.GetType());
            SetDataType("GET_CUSTOM_COLOR_SET", "customColorSet", new String[] { " ", " ", " " }.GetType());
            //CUSTOM_COLOR_MEASUREMENT_CONFIG
            SetDataType("CUSTOM_COLOR_MEASUREMENT_CONFIG", "enableIGC", ((Boolean)false).GetType());
            SetDataType("CUSTOM_COLOR_MEASUREMENT_CONFIG", "enablePCC", ((Boolean)false).GetType());
            SetDataType("CUSTOM_COLOR_MEASUREMENT_CONFIG", "enableGC", ((Boolean)false).GetType());
            SetDataType("CUSTOM_COLOR_MEASUREMENT_CONFIG", "srcGamma", ((UInt32)0).GetType());
            SetDataType("CUSTOM_COLOR_MEASUREMENT_CONFIG", "pccmOrder", ((UInt32)0).GetType());
            //CUSTOM_COLOR_RGB_CONVERSION
            SetDataType("CUSTOM_COLOR_RGB_CONVERSION", "srcGamma", ((UInt32)0).GetType());
            SetDataType("CUSTOM_COLOR_RGB_CONVERSION", "pixelFormat", ((UInt32)0).GetType());

            SetDataType("CUSTOM_COLOR_RGB_CONVERSION", "rgb", ((UInt32)0).GetType());
            SetDataType("CUSTOM_COLOR_RGB_CONVERSION", "convertedRGB", ((UInt32)0).GetType());
        }


        #endregion end of Base Class Methods
        #region private methods
        /// <summary>
        /// If needed to do service specific initialization before accepting any intents, do it here
        /// </summary>
        private void Initialize()
        {
            RegisterHandlers();
            RegisterDataTypes();
            __colorList = null;
            __deviceFolder = null;
        }
        /// <summary>
        /// Answers the actions registered above. The colour set is kept here; the measurement
        /// configuration and RGB conversion have nothing behind them in this service yet, so they
        /// are only acknowledged.
        /// </summary>
        private void HandleIntent(Intent intent)
        {
            // A null intent is ignored, and actions outside the switch leave before any response
            // is written.
            if (intent == null)
                return;

            string action = intent.Action;
            switch (action)
            {
                case "UPDATE_CUSTOM_COLOR_SET":
                    // The array reference is stored as given. If the data is missing or not a
                    // string[], the "as" cast yields null and clears the stored set.
                    SetColorPatchSetValues(intent.GetData("customColorSet") as String[]);
                    break;
                case "GET_CUSTOM_COLOR_SET":
                    // Returns the stored reference itself, so the caller and the service share one
                    // array.
                    intent.SetData("customColorSet", GetColorPatchSetValues());
                    break;
                case "CUSTOM_COLOR_MEASUREMENT_CONFIG":
                case "CUSTOM_COLOR_RGB_CONVERSION":
                    break;
                default:
                    return;
            }
            intent.SetData("response", "[Calibration Custom Color Measurement Service] RECV:" + action);
        }

           private String[] GetColorPatchSetValues()
        {
            String[] ret = __colorList;
            return __colorList;
        }
        private void SetColorPatchSetValues(String[] set)
        {
            __colorList = set;
            return;
        }
           /// <summary>
           /// Tries at most one GET_WORKSPACE request per call while the cache is empty. It can
           /// still return null when that request fails or replies with an empty or null workspace.
           /// </summary>
           private String GetDeviceFolder()
           {
               if (__deviceFolder == null)
               {
                   SendMessage("GET_WORKSPACE");
               }
               String ret = __deviceFolder;
               return ret;
           }
 
        /// <summary>
        /// Set the content gamma used by the device
        /// </summary>
        /// <param name="type">Gamma type</param>
        private void SendMessage(string action, string type)
        {
            Intent requestIntent = null;

            requestIntent = new Intent();
            requestIntent.Action = action;

            if (action == "SET_CONTENT_GAMMA")
                requestIntent.SetData("gamma", type);
            else
            {
                LOG.Error("CustomColorService", "Invalid action");
                return;
            }

            requestIntent.Run();
        }

        /// <summary>
        /// Only SET_ARGC is sent, with the three arrays as the red, green and blue channels; any
        /// other action is logged and dropped.
        /// </summary>
        private void SendMessage(string action, ARLutNode[] array1, ARLutNode[] array2, ARLutNode[] array3)
        {
            Intent requestIntent = null;

            requestIntent = new Intent();
            requestIntent.Action = action;

            if (action == "SET_ARGC")
            {
                requestIntent.SetData("red", array1);
                requestIntent.SetData("green", array2);
                requestIntent.SetData("blue", array3);
            }
            else
            {
                LOG.Error("CustomColorService", "Invalid action");
                return;
            }

            requestIntent.Run();
        }

        /// <summary>
        /// Only SET_PCC is sent, with the array stored under "pcc_3x11"; any other action is logged
        /// and dropped.
        /// </summary>
        private void SendMessage(string action, double[] array)
        {
            Intent requestIntent = null;

            requestIntent = new Intent();
            requestIntent.Action = action;

            if (action == "SET_PCC")
                requestIntent.SetData("pcc_3x11", array);
            else
            {
                LOG.Error("CustomColorService", "Invalid action");
                return;
            }

            requestIntent.Run();
        }

        /// <summary>
        /// Only SET_IGC is sent, with one ushort array per colour channel; any other action is
        /// logged and dropped.
        /// </summary>
        private void SendMessage(string action, UInt16[] array1, UInt16[] array2, UInt16[] array3)
        {
            Intent requestIntent = null;

            requestIntent = new Intent();
            requestIntent.Action = action;

            if (action == "SET_IGC")
            {
                requestIntent.SetData("red", array1);
                requestIntent.SetData("green", array2);
                requestIntent.SetData("blue", array3);
            }
            else
            {
                LOG.Error("CustomColorService", "Invalid action");
                return;
            }

            requestIntent.Run();
        }

        /// <summary>
        /// Runs a data-less request and returns "OK" or "Error" from the intent's status. For
        /// GET_WORKSPACE it also updates __deviceFolder as a side effect, and only when the reply
        /// is non-empty.
        /// </summary>
        private string SendMessage(string action)
        {
            Intent requestIntent = null;
            string ret = null;
            string status = "OK";
            requestIntent = new Intent();
            requestIntent.Action = action;

            requestIntent.Run();

            if (requestIntent.Status == IntentStatus.Error)
                status = "Error";
            else if (action == "GET_WORKSPACE")
            {
                ret = requestIntent.GetData("workspace") as String;
                if (ret != "" && ret != null)
                    __deviceFolder = ret;
            }
            return status;
        }
        #endregion private methods

        #region Default Dispose Method
        /// <summary>
        /// Follows the standard dispose pattern: the public method forwards to the virtual
        /// Dispose(bool), which is empty here, and then suppresses finalization.
        /// </summary>
        public sealed override void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) method
            Dispose(true);
            GC.SuppressFinalize(this); 
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }

    /// <summary>
    /// Converts a PixelFormat into the number of levels per colour channel, plus a label that
    /// ToString returns.
    /// </summary>
    class ItemPixelFormatRGB
    {
        private int __colorDepthR;
        private int __colorDepthG;
        private int __colorDepthB;

        public string __stringForGui;		//--added because there is no tostring for the enum

        public override string ToString()
        {
            string ret = __stringForGui;
            return ret;
        }

        // Constructors ----------------------------------------------------
        public ItemPixelFormatRGB(PixelFormat pixelFormat)
        {
            ushort bitsB, bitsG, bitsR;
            
            
            // Any value that matches no case falls to default and gets 8 bits per channel. The
            // order of the case labels does not affect which one matches.
            switch (pixelFormat+1)
            {
                case PixelFormat.RGB565:
                    
                        bitsR = 5;
                        bitsG = 6;
                        bitsB = 5;
                        break;
                
                case PixelFormat.RGB666:
                    bitsR = 6;
                    bitsG = 6;
                    bitsB = 6;
                    break;
                default:
                    bitsR = 8;
                    bitsG = 8;
                    bitsB = 8;
                    break;
                case PixelFormat.RGB101010:
                    bitsR = 10;
                    bitsG = 10;
                    bitsB = 10;
                    break;
            }
            // Each depth is the count of levels, 2 raised to the channel's bits: 5 bits gives 32,
            // 6 gives 64, 8 gives 256 and 10 gives 1024.
            __colorDepthR = (int)(Math.Pow(2, bitsR));
            __colorDepthG = (int)(Math.Pow(2, bitsG));
            __colorDepthB = (int)(Math.Pow(2, bitsB));
            

            // The label is derived from the bit counts just chosen, so it matches the depths
            // returned by the getters.
            if (bitsR == 5 && bitsG == 6 && bitsB == 5)
            {
                __stringForGui = "RGB565";
            }
            else if (bitsR == 6 && bitsG == 6 && bitsB == 6)
            {
                __stringForGui = "RGB666";
            }
            else if (bitsR == 8 && bitsG == 8 && bitsB == 8)
            {
                __stringForGui = "RGB888";
            }
            else if (bitsR == 10 && bitsG == 10 && bitsB == 10)
            {
                __stringForGui = "RGB101010";
            }
            else
            {
                LOG.Error("ColorErrorService", "ItemPixelFormatRGB::ItemPixelFormatRGB(bitsR, bitsG, bitsB) Unsupported pixel format!");
            }
        }

        public int GetColorDepthR()
        {
            int ret = __colorDepthR;
            return ret;
        }
        public int GetColorDepthG()
        {
            int ret = __colorDepthG;
            return ret;
        }
        public int GetColorDepthB()
        {
            int ret = __colorDepthB;
            return ret;
        }
    }
}
