/*
 * Keeps one captured display frame in memory and answers intent requests about it. It loads the
 * frame from an image file or from a frame grab at 8 or 10 bits per channel, hands the frame out
 * as a bitmap and as a grayscale copy, averages the colour of a square region of interest, and
 * saves the stored pixels as PNG or as headerless raw data. Each handler bound in RegisterHandlers
 * reads its inputs from the intent, works on the shared fields, and writes its results plus a
 * "response" string back into that same intent. Frame grabs are not taken here: a GET_FRAME_PIXELS
 * intent is sent out, and HandleIntentStatusDone_GetOutputFramePixels finishes the caller's
 * request once that reply reaches Done or Error. The ROI is fixed by an original-colour request,
 * and the current-colour requests reuse that rectangle on a fresh grab, so an original-colour call
 * must come first for them to sample anything.
 */
using System;
using LANROREX;
using Talvavan.RALDALIN.Tools.Framework;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using QDCMTYPES;


namespace QdcmService {

    /// <summary>
    /// Frame Capture Services implementation.
    /// </summary>
     public partial class FrameCapture_Service : Service, IDisposable {
            
        // ----- Constructor -----
      
      private Bitmap __frameCapCapturedBmpOriginal = null;
      /// <summary>
      /// Grayscale copy of the capture bitmap, rebuilt by __SanitizeFrameCapBitmap on every load;
      /// null until the first load finishes, like the bitmap above it.
      /// </summary>
      private Bitmap __frameCapCapturedBmpOriginalSanitizeForDisplay = null;
      /// <summary>
      /// Pixels of the latest 8-bit frame grab or file load, indexed [x, y]. A 10-bit grab leaves
      /// this array as it was, so it can hold an older image than the bitmap.
      /// </summary>
      private PixelRGB[,] __frameCapCapturedPixelsOriginal8bit = null;
      /// <summary>
      /// Pixels of the latest 10-bit grab, with channel values in 0..1023 and indexed [x, y]; file
      /// loads and 8-bit grabs do not change it.
      /// </summary>
      private PixelRGB[,] __frameCapCapturedPixelsOriginal10bit = null;
      /// <summary>
      /// Boxed Point last passed to an original-colour request. Null means no ROI is set, and every
      /// load and __InitializeFrameCapture set it back to null.
      /// </summary>
      private ValueType __frameCapClickedPointForROI;
      /// <summary>
      /// ROI rectangle in image coordinates. It keeps its last value after the point is cleared and
      /// starts as the 10 by 10 square at the origin.
      /// </summary>
      private Rectangle __frameCapSelectedRect;
      private int __frameCapRoiSize;                 // ROI side length

      /// <summary>
      /// Sets the service name and the default ROI state; the bitmaps and pixel arrays stay null
      /// until a load finishes.
      /// </summary>
      public FrameCapture_Service() {
         this.Name = "Frame Capture Tool Service";
         Initialize();
      }

        // ----- Private API -----  
      
      private void ReleaseResources() {
      }
      
        // ----- Public API -----  
        /// <summary>
      /// Reimplementation of the abstract method to register all the intent handlers of
      /// Service. 
        /// </summary>
      protected override void RegisterHandlers() {
         // Each action string is bound to one handler. Every handler compares the intent's action
         // again, ignoring case, and does nothing when it differs.
         SetIntentHandler ("FRAMECAPTURE_LOAD_FROM_FILE", HandleLoadCaptureImageFromFile);
         SetIntentHandler ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_8BIT", HandleLoadCaptureImageFromFrameCapture8bit);
         SetIntentHandler ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT", HandleLoadCaptureImageFromFrameCapture10bit);
         SetIntentHandler ("FRAMECAPTURE_GET_BITMAP_OBJECT", HandleGetFrameCapBitmapObject);
         SetIntentHandler ("FRAMECAPTURE_GET_SANITIZED_BITMAP_OBJECT", HandleGetFrameCapSanitizedBitmapObject);
         SetIntentHandler ("FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET", HandleIsFrameCapRoiSet);
         SetIntentHandler ("FRAMECAPTURE_GET_FRAME_CAP_ROI_RECTANGLE", HandleGetFrameCapRoiRectangle);
         SetIntentHandler ("FRAMECAPTURE_GET_ORIGINAL_8BIT_ROI_COLOR", HandleGetOriginalFrameCapture8bitRoiColor);
         SetIntentHandler ("FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR", HandleGetCurrentFrameCapture8bitRoiColor);
         SetIntentHandler ("FRAMECAPTURE_GET_ORIGINAL_10BIT_ROI_COLOR", HandleGetOriginalFrameCapture10bitRoiColor);
         SetIntentHandler ("FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR", HandleGetCurrentFrameCapture10bitRoiColor);
         SetIntentHandler ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_PNG_FILE", HandleSaveOriginalFrameCap8bitToPngFile);
         SetIntentHandler ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_PNG_FILE", HandleSaveOriginalFrameCap10bitToPngFile);
         SetIntentHandler ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_RAW_BINARY_FILE", HandleSaveOriginalFrameCap8bitToRawBinaryFile);
         SetIntentHandler ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_RAW_BINARY_FILE", HandleSaveOriginalFrameCap10bitToRawBinaryFile);
      }
      
      /// <summary>
      /// Describes, per action, the data keys an intent carries, with a type and meaning text for
      /// each. These calls only register descriptions; the handlers read and write the keys
      /// themselves.
      /// </summary>
      protected override void RegisterDataTypes() {
         {
            string[] dataType = {
                  "file", 
                  "String^ - Filename of image file to load as capture image (for Debug)"};
            SetDataType ("FRAMECAPTURE_LOAD_FROM_FILE", dataType);
         };
         {
            string[] dataType = {
                  "bitmap", 
                  "Bitmap^ - The captured image, returned by this intent."};
            SetDataType ("FRAMECAPTURE_GET_BITMAP_OBJECT", dataType);
         };
         {
            string[] dataType = {
                  "bitmap", 
                  "Bitmap^ - The captured image (sanitized), returned by this intent."};
            SetDataType ("FRAMECAPTURE_GET_SANITIZED_BITMAP_OBJECT", dataType);
         };
         {
            string[] dataType = {
                  "isFrameCapRoiSet", 
                  "Boolean - True if the ROI is set, false otherwise. Returned by this intent."};
            SetDataType ("FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET", dataType);
         };
         {
            string[] dataType = {
                  "roiRectangle", 
                  "Rectangle - The ROI rectangle, returned by this intent"};
            SetDataType ("FRAMECAPTURE_GET_FRAME_CAP_ROI_RECTANGLE", dataType);
         };
         {
            string[] dataType = {
                  "point", 
                  "Point^ - Sets the point coordinates which the ROI will center aroundroiSize", 
                  "Int32 - Sets the size of the ROI square", 
                  "color", 
                  "Color - The 8-bit color (original) of the ROI, returned by this intent"};
            SetDataType ("FRAMECAPTURE_GET_ORIGINAL_8BIT_ROI_COLOR", dataType);
         };
         {
            string[] dataType = {
                  "color", 
                  "Color - The 8-bit color (current) of the ROI, returned by this intent"};
            SetDataType ("FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR", dataType);
         };
         {
            string[] dataType = {
                  "point", 
                  "Point^ - Sets the point coordinates which the ROI will center aroundroiSize", 
                  "Int32 - Sets the size of the ROI square", 
                  "color", 
                  "array<UInt16>^ - The 10-bit color (original) of the ROI, returned by this intent. [0]=Red, [1]=Green, [2]=Blue"};
            SetDataType ("FRAMECAPTURE_GET_ORIGINAL_10BIT_ROI_COLOR", dataType);
         };
         {
            string[] dataType = {
                  "color", 
                  "array<UInt16>^ - The 10-bit color (current) of the ROI, returned by this intent. [0]=Red, [1]=Green, [2]=Blue"};
            SetDataType ("FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR", dataType);
         };
         {
            string[] dataType = {
                  "file", 
                  "String^ - Filename to save PNG file to", 
                  "success", 
                  "Boolean - false if failed to save, true otherwise, returned by this intent."};
            SetDataType ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_PNG_FILE", dataType);
         };
         {
            string[] dataType = {
                  "file", 
                  "String^ - Filename to save PNG file to", 
                  "success", 
                  "Boolean - false if failed to save, true otherwise, returned by this intent."};
            SetDataType ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_PNG_FILE", dataType);
         };
         {
            string[] dataType = {
                  "file", 
                  "String^ - Filename to save raw binary file to", 
                  "success", 
                  "Boolean - false if failed to save, true otherwise, returned by this intent."};
            SetDataType ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_RAW_BINARY_FILE", dataType);
         };
         {
            string[] dataType = {
                  "file", 
                  "String^ - Filename to save raw binary file to", 
                  "success", 
                  "Boolean - false if failed to save, true otherwise, returned by this intent."};
            SetDataType ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_RAW_BINARY_FILE", dataType);
         };
      }

            /// <summary>
            /// Only resets the ROI fields; no image is loaded here.
            /// </summary>
            private void Initialize() {
         __InitializeFrameCapture();
      }
      
      /// <summary>
      /// Loads an image file within this call and replies with "response"; this handler never sets
      /// the intent status itself.
      /// </summary>
      private void HandleLoadCaptureImageFromFile(Intent intent) {
         string response = null;
         string msg_format = null;
         string file = null;
         response = null;
         msg_format = null;
         file = null;
         // Shared guard of every handler: a null intent or a different action leaves the intent
         // untouched, so no "response" is set.
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_LOAD_FROM_FILE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            // The "file" value must be a string for the cast to succeed.
            file = (String) intent.GetData ("file");
            // A missing or undecodable file makes Image.FromFile throw. Nothing catches it here,
            // so the exception leaves the handler before "response" is set.
            __LoadCaptureImageFromFile (file);
            intent.SetData ("response", msg_format);
         }
      }
      
      private void HandleLoadCaptureImageFromFrameCapture8bit(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_8BIT", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            // The source is read right after this assert, with no default value when the key is
            // absent.
            DBG.Assert (intent.ContainsData ("capture_source"), "Coding Error: Missing capture_source parameter");
            FRAME_CAPTURE_SOURCE_MODE source = (FRAME_CAPTURE_SOURCE_MODE) intent.GetData ("capture_source");
            Rectangle default_rect = default(Rectangle);
            // Requests the whole frame (full_frame true, empty rectangle). The image is stored
            // only when the reply completes, in __Finish_LoadCaptureImageFromFrameCapture8bit, and
            // the caller's Done or Error status comes from the completion handler, not from this
            // method.
            Initiate_GetOutputFramePixels (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, source, true, default_rect, intent);
            intent.SetData ("response", msg_format);
         }
      }
      
      private void HandleLoadCaptureImageFromFrameCapture10bit(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            DBG.Assert (intent.ContainsData ("capture_source"), "Coding Error: Missing capture_source parameter");
            FRAME_CAPTURE_SOURCE_MODE source = (FRAME_CAPTURE_SOURCE_MODE) intent.GetData ("capture_source");
            Rectangle default_rect = default(Rectangle);
            // Same request as the 8-bit load but in RGB101010, so the reply's channels run 0..1023
            // and completion goes to __Finish_LoadCaptureImageFromFrameCapture10bit.
            Initiate_GetOutputFramePixels (PIXEL_FORMAT.PIXEL_FORMAT_RGB101010, source, true, default_rect, intent);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Replies with the current capture bitmap under "bitmap"; the value is null until a load has
      /// finished.
      /// </summary>
      private void HandleGetFrameCapBitmapObject(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         Bitmap bmp = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_BITMAP_OBJECT", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            bmp = __GetFrameCapBitmapObject ();
            intent.SetData ("bitmap", bmp);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Replies with the grayscale display copy, using the same "bitmap" key as the plain bitmap
      /// request.
      /// </summary>
      private void HandleGetFrameCapSanitizedBitmapObject(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         Bitmap bmp = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_SANITIZED_BITMAP_OBJECT", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            bmp = __GetFrameCapSanitizedBitmapObject ();
            intent.SetData ("bitmap", bmp);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Replies true only when an original-colour request has set the ROI point since the last
      /// load or initialisation.
      /// </summary>
      private void HandleIsFrameCapRoiSet(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_IS_FRAME_CAP_ROI_SET", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            Boolean isRoiSet = __IsFrameCapRoiSet ();
            intent.SetData ("isFrameCapRoiSet", isRoiSet);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Replies with the stored rectangle even when no ROI is set. In that case it is the last
      /// rectangle used, or the initial 10 by 10 square at the origin.
      /// </summary>
      private void HandleGetFrameCapRoiRectangle(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_FRAME_CAP_ROI_RECTANGLE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            Rectangle rect = __GetFrameCapRoiRectangle ();
            intent.SetData ("roiRectangle", rect);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Sets the ROI from the request and averages the stored 8-bit pixels over it, all within
      /// this call.
      /// </summary>
      private void HandleGetOriginalFrameCapture8bitRoiColor(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         ValueType point = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_ORIGINAL_8BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            // The "point" value must be a boxed Point; __SetFrameCapRoi unboxes it.
            point = (ValueType) intent.GetData ("point");
            // The unboxing cast succeeds only when "roiSize" holds a boxed Int32.
            int roiSize = (Int32) intent.GetData ("roiSize");
            Color color = __GetOriginalFrameCapture8bitRoiColor (point, roiSize);
            intent.SetData ("color", color);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Averages the ROI on a fresh 8-bit grab rather than on the stored image; the colour arrives
      /// later through the completion handler.
      /// </summary>
      private void HandleGetCurrentFrameCapture8bitRoiColor(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            DBG.Assert (intent.ContainsData ("capture_source"), "Coding Error: Missing capture_source parameter");
            FRAME_CAPTURE_SOURCE_MODE source = (FRAME_CAPTURE_SOURCE_MODE) intent.GetData ("capture_source");
            // The rectangle is used only after an original-colour request has set a point. The
            // grab then asks for just that rectangle (full_frame false).
            if (null != __frameCapClickedPointForROI) {
               Initiate_GetOutputFramePixels (PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, source, false, __frameCapSelectedRect, intent);
            } else {
               // Without an ROI no grab is made. The reply is Color.Empty, with all components
               // zero including alpha, and the intent is marked Done here.
               Color empty_color = Color.Empty;
               intent.SetData ("color", empty_color);
               intent.Status = IntentStatus.Done;
            }

            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Like the 8-bit original request but on the stored 10-bit pixels; it replies with a
      /// three-element ushort array in R, G, B order.
      /// </summary>
      private void HandleGetOriginalFrameCapture10bitRoiColor(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         ValueType point = null;
         ushort[] color = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_ORIGINAL_10BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            point = (ValueType) intent.GetData ("point");
            int roiSize = (Int32) intent.GetData ("roiSize");
            color = __GetOriginalFrameCapture10bitRoiColor (point, roiSize);
            intent.SetData ("color", color);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// 10-bit counterpart of the current-colour request. Without an ROI it replies with zeros for
      /// R, G and B and marks the intent Done at once.
      /// </summary>
      private void HandleGetCurrentFrameCapture10bitRoiColor(Intent intent) {
         string response = null;
         string msg_format = null;
         response = null;
         msg_format = null;
         ushort[] color = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            DBG.Assert (intent.ContainsData ("capture_source"), "Coding Error: Missing capture_source parameter");
            FRAME_CAPTURE_SOURCE_MODE source = (FRAME_CAPTURE_SOURCE_MODE) intent.GetData ("capture_source");
            if (null != __frameCapClickedPointForROI) {
               Initiate_GetOutputFramePixels (PIXEL_FORMAT.PIXEL_FORMAT_RGB101010, source, false, __frameCapSelectedRect, intent);
            } else {
               color = new ushort[3] {
                        0, 
                        0, 
                        0};
               intent.SetData ("color", color);
               intent.Status = IntentStatus.Done;
            }

            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Saves the stored 8-bit pixel array, not the display bitmap, as PNG and replies with the
      /// outcome under "success".
      /// </summary>
      private void HandleSaveOriginalFrameCap8bitToPngFile(Intent intent) {
         string response = null;
         string msg_format = null;
         string file = null;
         response = null;
         msg_format = null;
         file = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_PNG_FILE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            // The path goes straight to the save; a null or invalid path ends as false through the
            // catch in __SaveFrameCapPixels.
            file = (String) intent.GetData ("file");
            Boolean success = __SaveOriginalFrameCap8bitToPngFile (file);
            intent.SetData ("success", success);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Saves the stored 10-bit pixels as PNG; the result is false when no 10-bit grab has
      /// finished yet.
      /// </summary>
      private void HandleSaveOriginalFrameCap10bitToPngFile(Intent intent) {
         string response = null;
         string msg_format = null;
         string file = null;
         response = null;
         msg_format = null;
         file = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_PNG_FILE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            file = (String) intent.GetData ("file");
            Boolean success = __SaveOriginalFrameCap10bitToPngFile (file);
            intent.SetData ("success", success);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Raw output has no header, so a reader needs the width and height from elsewhere. For 8-bit
      /// data the file holds width times height times 3 bytes.
      /// </summary>
      private void HandleSaveOriginalFrameCap8bitToRawBinaryFile(Intent intent) {
         string response = null;
         string msg_format = null;
         string file = null;
         response = null;
         msg_format = null;
         file = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_SAVE_ORIGINAL_8BIT_TO_RAW_BINARY_FILE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            file = (String) intent.GetData ("file");
            Boolean success = __SaveOriginalFrameCap8bitToRawBinaryFile (file);
            intent.SetData ("success", success);
            intent.SetData ("response", msg_format);
         }
      }
      
      /// <summary>
      /// Raw 10-bit output takes two bytes per channel, width times height times 6 bytes in all,
      /// keeping the full 0..1023 values.
      /// </summary>
      private void HandleSaveOriginalFrameCap10bitToRawBinaryFile(Intent intent) {
         string response = null;
         string msg_format = null;
         string file = null;
         response = null;
         msg_format = null;
         file = null;
         if ((null == intent) || !intent.Action.Equals ("FRAMECAPTURE_SAVE_ORIGINAL_10BIT_TO_RAW_BINARY_FILE", StringComparison.InvariantCultureIgnoreCase)) {
            
         // unhandled action, then return
         } else {
            response = intent.Action;
            msg_format = "[Frame Capture for Multi Zone Service] RECV:" + response;
            file = (String) intent.GetData ("file");
            Boolean success = __SaveOriginalFrameCap10bitToRawBinaryFile (file);
            intent.SetData ("success", success);
            intent.SetData ("response", msg_format);
         }
      }

      /// <summary>
      /// Builds and runs the GET_FRAME_PIXELS request shared by the load and current-colour
      /// handlers. The requesting intent travels inside it, so one completion handler can tell the
      /// four requests apart.
      /// </summary>
      private void Initiate_GetOutputFramePixels(PIXEL_FORMAT pixelFormat, FRAME_CAPTURE_SOURCE_MODE captureSource, [MarshalAs (UnmanagedType.U1)] bool getFullFrame, Rectangle rect, Intent callerIntent) {
         Intent intent = null;
         intent = new Intent();
         intent.Action = "GET_FRAME_PIXELS";
         intent.Sender = (object) this;
         // The handler is attached before Run so that a status change raised while Run executes
         // still reaches it.
         intent.StatusChanged += HandleIntentStatusDone_GetOutputFramePixels;
         intent.SetData ("callerIntent", callerIntent);
         intent.SetData ("pixel_format", pixelFormat);
         intent.SetData ("capture_source", captureSource);
         // With full_frame true the rectangle is an empty default. With false, the current-colour
         // steps read the reply from index (0, 0) as if it held only the rectangle's pixels.
         intent.SetData ("full_frame", getFullFrame);
         intent.SetData ("rectangle", rect);
         intent.Run();
      }

      /// <summary>
      /// Completes a GET_FRAME_PIXELS request once the frame has arrived: the reply's "pixels"
      /// (PixelRGB[x, y]) go to the load or current-ROI step the caller's action names, and the
      /// caller's intent is then marked with the request's final status.
      /// </summary>
      private void HandleIntentStatusDone_GetOutputFramePixels(object sender, EventArgs e) {
         // Sender is the GET_FRAME_PIXELS intent built in Initiate_GetOutputFramePixels.
         Intent intent = (Intent) sender;
         // StatusChanged fires for every status change, so intermediate statuses are ignored and
         // only Done or Error finish the caller.
         if ((IntentStatus.Done != intent.Status) && (IntentStatus.Error != intent.Status)) {
            return;
         }
         // The caller intent stored by Initiate_GetOutputFramePixels receives the result and the
         // final status.
         Intent callerIntent = intent.GetData ("callerIntent") as Intent;
         PixelRGB[,] pixels = intent.GetData ("pixels") as PixelRGB[,];
         // A Done reply without a PixelRGB[,] under "pixels" counts as a failure, the same as an
         // Error status.
         if ((IntentStatus.Done == intent.Status) && (null != pixels)) {
            string action = callerIntent.Action;
            if (action.Equals ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_8BIT", StringComparison.InvariantCultureIgnoreCase)) {
               __Finish_LoadCaptureImageFromFrameCapture8bit (pixels);
            } else if (action.Equals ("FRAMECAPTURE_LOAD_FROM_FRAMECAPTURE_10BIT", StringComparison.InvariantCultureIgnoreCase)) {
               __Finish_LoadCaptureImageFromFrameCapture10bit (pixels);
            } else if (action.Equals ("FRAMECAPTURE_GET_CURRENT_8BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
               callerIntent.SetData ("color", __Finish_GetCurrentFrameCapture8bitRoiColor (pixels));
            } else if (action.Equals ("FRAMECAPTURE_GET_CURRENT_10BIT_ROI_COLOR", StringComparison.InvariantCultureIgnoreCase)) {
               callerIntent.SetData ("color", __Finish_GetCurrentFrameCapture10bitRoiColor (pixels));
            }
            // An action other than these four still gets Done, with no data added.
            callerIntent.Status = IntentStatus.Done;
         } else {
            callerIntent.Status = IntentStatus.Error;
         }
      }

      /// <summary>
      /// Centres a roiSize square on the point (a boxed Point in original-image coordinates); the
      /// point also marks the ROI as set.
      /// </summary>
      private void __SetFrameCapRoi(ValueType point, int roiSize) {
         // Unboxing requires a boxed Point; any other value type throws InvalidCastException
         // before any field changes.
         Point center = (Point) point;
         __frameCapClickedPointForROI = point;
         __frameCapRoiSize = roiSize;
         // Integer halving centres odd sizes exactly on the point: point (100, 50) with size 5
         // gives (98, 48, 5, 5), covering columns 98..102. Size 10 gives (95, 45, 10, 10),
         // covering 95..104, one more column right of the point than left. Parts outside the image
         // are clamped later, when averaging.
         __frameCapSelectedRect = new Rectangle(center.X - roiSize / 2, center.Y - roiSize / 2, roiSize, roiSize);
      }

      /// <summary>
      /// Unlike the current-colour path, this one samples the stored image at the rectangle's real
      /// position.
      /// </summary>
      private Color __GetOriginalFrameCapture8bitRoiColor(ValueType point, int roiSize) {
         __SetFrameCapRoi (point, roiSize);
         // With no 8-bit image stored, the average is all zeros and comes back as opaque black.
         PixelRGB rgb = CalculateROIColorFromPixelArray8bit (__frameCapCapturedPixelsOriginal8bit, __frameCapSelectedRect);
         // FromArgb with three values sets alpha to 255; the channels fit because the average is
         // masked to 0..255.
         return Color.FromArgb ((Int32) rgb.R, (Int32) rgb.G, (Int32) rgb.B);
      }

      /// <summary>
      /// Returns the raw 10-bit averages in 0..1023, without scaling them to 8 bits.
      /// </summary>
      private ushort[] __GetOriginalFrameCapture10bitRoiColor(ValueType point, int roiSize) {
         __SetFrameCapRoi (point, roiSize);
         PixelRGB rgb = CalculateROIColorFromPixelArray10bit (__frameCapCapturedPixelsOriginal10bit, __frameCapSelectedRect);
         return new ushort[3] { rgb.R, rgb.G, rgb.B };
      }

      /// <summary>
      /// Returns false when no 8-bit pixels are stored, for instance after only 10-bit grabs.
      /// </summary>
      private bool __SaveOriginalFrameCap8bitToPngFile(string file) {
         return __SaveFrameCapPixels (__frameCapCapturedPixelsOriginal8bit, false, file, true);
      }

      /// <summary>
      /// PNG through GDI+ holds 8 bits per channel, so the 10-bit values are shifted down by two,
      /// as for the displayed bitmap.
      /// </summary>
      private bool __SaveOriginalFrameCap10bitToPngFile(string file) {
         return __SaveFrameCapPixels (__frameCapCapturedPixelsOriginal10bit, true, file, true);
      }

      /// <summary>
      /// Raw 8-bit output keeps the low byte of each channel value.
      /// </summary>
      private bool __SaveOriginalFrameCap8bitToRawBinaryFile(string file) {
         return __SaveFrameCapPixels (__frameCapCapturedPixelsOriginal8bit, false, file, false);
      }

      /// <summary>
      /// Raw 10-bit output keeps each channel value whole.
      /// </summary>
      private bool __SaveOriginalFrameCap10bitToRawBinaryFile(string file) {
         return __SaveFrameCapPixels (__frameCapCapturedPixelsOriginal10bit, true, file, false);
      }

      /// <summary>
      /// Writes the pixels row by row, R, G, B per pixel: as a PNG, or raw with one byte per
      /// channel for 8-bit data and two (little-endian) for 10-bit data. False when there is no
      /// such capture or the file cannot be written.
      /// </summary>
      private bool __SaveFrameCapPixels(PixelRGB[,] pixels, bool tenBit, string file, bool png) {
         if (null == pixels) {
            return false;
         }
         // Dimension 0 is x and dimension 1 is y, matching how the loaders fill the array.
         int width = pixels.GetLength (0);
         int height = pixels.GetLength (1);
         // The shift of 2 maps 10-bit values to 8 bits for PNG only; raw output ignores it.
         // Example: 1023 >> 2 = 255 and 600 >> 2 = 150.
         int shift = tenBit ? 2 : 0;
         try {
            if (png) {
               using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb)) {
                  for (int y = 0; (y < height); y += 1) {
                     for (int x = 0; (x < width); x += 1) {
                        // Color.FromArgb throws for any channel above 255 after the shift, and the
                        // catch below turns that into false.
                        bitmap.SetPixel (x, y, Color.FromArgb (pixels[x, y].R >> shift, pixels[x, y].G >> shift, pixels[x, y].B >> shift));
                     }
                  }
                  // The using block disposes the bitmap even when Save throws.
                  bitmap.Save (file, ImageFormat.Png);
               }
            } else {
               // File.Create overwrites any existing file, and disposing the writer flushes and
               // closes the stream.
               using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create (file))) {
                  for (int y = 0; (y < height); y += 1) {
                     for (int x = 0; (x < width); x += 1) {
                        if (tenBit) {
                           writer.Write (pixels[x, y].R);
                           writer.Write (pixels[x, y].G);
                           writer.Write (pixels[x, y].B);
                        } else {
                           // The byte cast keeps the low 8 bits, so a stored value of 300 would be
                           // written as 44.
                           writer.Write ((byte) pixels[x, y].R);
                           writer.Write ((byte) pixels[x, y].G);
                           writer.Write ((byte) pixels[x, y].B);
                        }
                     }
                  }
               }
            }
            return true;
         } catch (Exception ex) {
            LOG.Debug ("Frame Capture", ex.Message);
            return false;
         }
      }

      /// <summary>
      /// Resets to no ROI, with a default side of 10 and a 10 by 10 rectangle at the origin; the
      /// stored images are left alone.
      /// </summary>
      private void __InitializeFrameCapture() {
         __frameCapClickedPointForROI = null;
         __frameCapRoiSize = 10;
         int roiSize = __frameCapRoiSize;
         int height = roiSize;
         int width = roiSize;
         int y = 0;
         int x = 0;
         Rectangle roi = new Rectangle(x, y, width, height);
         __frameCapSelectedRect = roi;
         return;
      }
      
      private void __LoadCaptureImageFromFile(string file) {
         uint pixelHeight = 0u;
         uint pixelWidth = 0u;
         // The image from Image.FromFile is copied into a new Bitmap. If decoding throws, no field
         // has changed yet, including the ROI point.
         __frameCapCapturedBmpOriginal = new Bitmap(System.Drawing.Image.FromFile (file));
         __frameCapClickedPointForROI = null;
         pixelWidth = (uint) __frameCapCapturedBmpOriginal.Width;
         pixelHeight = (uint) __frameCapCapturedBmpOriginal.Height;
         // File images fill the 8-bit array with the 0..255 channels from GetPixel; alpha is
         // dropped, and the 10-bit array stays as it was.
         PixelRGB[,] pixels = new PixelRGB[pixelWidth, pixelHeight];
         for (uint col = 0u; (col < pixelWidth); col += 1) {
            for (uint row = 0u; (row < pixelHeight); row += 1) {
               // Walks column by column, matching the [x, y] index order of the array.
               Color pixel = __frameCapCapturedBmpOriginal.GetPixel ((int) col, (int) row);
               pixels[col, row].R = pixel.R;
               pixels[col, row].G = pixel.G;
               pixels[col, row].B = pixel.B;
            }
         }

         __frameCapCapturedPixelsOriginal8bit = pixels;
         // The grayscale copy is rebuilt from the new bitmap, as in both grab loaders, so the two
         // bitmaps show the same frame.
         __frameCapCapturedBmpOriginalSanitizeForDisplay = __SanitizeFrameCapBitmap (__frameCapCapturedBmpOriginal);
         return;
      }
      
      /// <summary>
      /// Turns a completed 8-bit grab into the stored bitmap: channel values are packed in
      /// Format24bppRgb memory order and copied into the locked bitmap row by row.
      /// </summary>
      private void __Finish_LoadCaptureImageFromFrameCapture8bit(PixelRGB[,] pixels) {
         int srcIndex;
         int x;
         int y;
         byte[] array = null;
         Bitmap bitmap = null;
         int height;
         int width;
         BitmapData bitmapData = null;
         // A new image clears the ROI point, though the rectangle keeps its last value.
         __frameCapClickedPointForROI = null;
         width = pixels.GetLength (0);
         height = pixels.GetLength (1);
         IntPtr srcPtr;
         Rectangle bmpRect;
         byte blue;
         byte green;
         byte red;
         int length;
         // Three bytes per pixel, so a packed row holds width times 3 bytes with no padding.
         int multiplier = 3;
         length = width * multiplier;
         array = new byte[length * height];
         srcIndex = 0;
         for (y = 0; (y < height); y += 1) {
            for (x = 0; (x < width); x += 1) {
               // The byte cast keeps the low 8 bits of each channel, which is the whole value when
               // RGB080808 data stays within 0..255.
               red = (byte) pixels[x, y].R;
               green = (byte) pixels[x, y].G;
               blue = (byte) pixels[x, y].B;
               // Format24bppRgb stores each pixel as blue, green, red in memory, hence the
               // reversed order.
               array[srcIndex] = blue;
               srcIndex += 1;
               array[srcIndex] = green;
               srcIndex += 1;
               array[srcIndex] = red;
               srcIndex += 1;
            }
         }

         bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
         bmpRect = new Rectangle(0, 0, width, height);
         bitmapData = bitmap.LockBits (bmpRect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
         srcPtr = bitmapData.Scan0;
         // GDI+ pads each row to a multiple of 4 bytes, so rows are copied one at a time to Scan0
         // plus y times Stride instead of in one block. Example: width 101 gives 303 packed bytes
         // per row but a stride of 304.
         for (y = 0; (y < height); y += 1) {
            Marshal.Copy (array, y * length, IntPtr.Add (srcPtr, y * bitmapData.Stride), length);
         }
         // Unlocking commits the copied rows to the bitmap before it is stored and converted.
         bitmap.UnlockBits (bitmapData);
         __frameCapCapturedBmpOriginal = bitmap;
         // Only the 8-bit array is replaced; the 10-bit array keeps any earlier grab.
         __frameCapCapturedPixelsOriginal8bit = pixels;
         __frameCapCapturedBmpOriginalSanitizeForDisplay = __SanitizeFrameCapBitmap (__frameCapCapturedBmpOriginal);
         return;
      }
      
      /// <summary>
      /// Same packing as the 8-bit finish, but each channel is shifted down two bits for the 24-bit
      /// bitmap, while the full 10-bit values are kept in the pixel array.
      /// </summary>
      private void __Finish_LoadCaptureImageFromFrameCapture10bit(PixelRGB[,] pixels) {
         int srcIndex;
         int x;
         int y;
         byte[] array = null;
         Bitmap bitmap = null;
         int height;
         int width;
         BitmapData bitmapData = null;
         __frameCapClickedPointForROI = null;
         width = pixels.GetLength (0);
         height = pixels.GetLength (1);
         IntPtr srcPtr;
         Rectangle bmpRect;
         byte blue;
         byte green;
         byte red;
         int length;
         int multiplier = 3;
         length = width * multiplier;
         array = new byte[length * height];
         srcIndex = 0;
         for (y = 0; (y < height); y += 1) {
            for (x = 0; (x < width); x += 1) {
               // 1023 >> 2 = 255 and 512 >> 2 = 128; the two lowest bits are dropped only in the
               // bitmap.
               red = (byte) (pixels[x, y].R >> 2);
               green = (byte) (pixels[x, y].G >> 2);
               blue = (byte) (pixels[x, y].B >> 2);
               array[srcIndex] = blue;
               srcIndex += 1;
               array[srcIndex] = green;
               srcIndex += 1;
               array[srcIndex] = red;
               srcIndex += 1;
            }
         }

         bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
         bmpRect = new Rectangle(0, 0, width, height);
         bitmapData = bitmap.LockBits (bmpRect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
         srcPtr = bitmapData.Scan0;
         for (y = 0; (y < height); y += 1) {
            Marshal.Copy (array, y * length, IntPtr.Add (srcPtr, y * bitmapData.Stride), length);
         }
         bitmap.UnlockBits (bitmapData);
         __frameCapCapturedBmpOriginal = bitmap;
         // The 8-bit array is not updated, so 8-bit saves and original 8-bit ROI colours still use
         // the previous 8-bit image.
         __frameCapCapturedPixelsOriginal10bit = pixels;
         __frameCapCapturedBmpOriginalSanitizeForDisplay = __SanitizeFrameCapBitmap (__frameCapCapturedBmpOriginal);
         return;
      }
      
      /// <summary>
      /// Returns the field's own Bitmap object, not a copy. A later load replaces the field but
      /// does not affect bitmaps already handed out.
      /// </summary>
      private Bitmap __GetFrameCapBitmapObject() {
         Bitmap result = __frameCapCapturedBmpOriginal;
         return result;
      }
      
      /// <summary>
      /// Null until a load finishes; __SanitizeFrameCapBitmap also returns null for a null input.
      /// </summary>
      private Bitmap __GetFrameCapSanitizedBitmapObject() {
         Bitmap result = __frameCapCapturedBmpOriginalSanitizeForDisplay;
         return result;
      }
      
      /// <summary>
      /// True exactly when __frameCapClickedPointForROI is non-null.
      /// </summary>
      [return: MarshalAs (UnmanagedType.U1)]
      private bool __IsFrameCapRoiSet() {
         int isSet;
         if (null != __frameCapClickedPointForROI) {
            isSet = 1;
         } else {
            isSet = 0;
         };
         bool result = isSet != 0;
         return result;
      }
      
      /// <summary>
      /// Rectangle is a struct, so callers receive a copy and cannot change the stored ROI through
      /// it.
      /// </summary>
      private Rectangle __GetFrameCapRoiRectangle() {
         Rectangle result = __frameCapSelectedRect;
         return result;
      }
      
      /// <summary>
      /// Averages a grab that holds only the ROI. The rectangle is moved to (0, 0) with the stored
      /// width and height, so indices count from the ROI corner of the reply.
      /// </summary>
      private Color __Finish_GetCurrentFrameCapture8bitRoiColor(PixelRGB[,] pixels) {
         Color currentColor = Color.Empty;
         Color result;
         Rectangle rect;
         rect = default(Rectangle);
         rect.X = 0;
         rect.Y = 0;
         rect.Height = __frameCapSelectedRect.Height;
         rect.Width = __frameCapSelectedRect.Width;
         // If the reply is smaller than the rectangle, clamping repeats its edge pixels rather
         // than reading past the array.
         PixelRGB rgb = CalculateROIColorFromPixelArray8bit (pixels, rect);
         currentColor = Color.FromArgb ((Int32) rgb.R, (Int32) rgb.G, (Int32) rgb.B);
         result = currentColor;
         return result;
      }
      
      /// <summary>
      /// 10-bit version of the step above; returns the R, G, B averages in 0..1023 as a
      /// three-element array.
      /// </summary>
      private ushort[] __Finish_GetCurrentFrameCapture10bitRoiColor(PixelRGB[,] pixels) {
         ushort[] currentColor = null;
         ushort[] result = null;
         currentColor = null;
         currentColor = new ushort[3] {
                        0, 
                        0, 
                        0};
         Rectangle rect;
         rect = default(Rectangle);
         rect.X = 0;
         rect.Y = 0;
         rect.Height = __frameCapSelectedRect.Height;
         rect.Width = __frameCapSelectedRect.Width;
         PixelRGB rgb = CalculateROIColorFromPixelArray10bit (pixels, rect);
         currentColor[0] = rgb.R;
         currentColor[1] = rgb.G;
         currentColor[2] = rgb.B;
         result = currentColor;
         return result;
      }
      
      /// <summary>
      /// Builds a grayscale copy with a GDI+ colour matrix: every output channel becomes 0.2126 R +
      /// 0.7152 G + 0.0722 B of the source, and alpha is kept.
      /// </summary>
      private Bitmap __SanitizeFrameCapBitmap(Bitmap original) {
         float[][] colorMatrixElements = null;
         float[] redRow = null;
         float[] greenRow = null;
         float[] blueRow = null;
         float[] alphaRow = null;
         float[] translationRow = null;
         Bitmap bitmapRet = null;
         int height;
         int width;
         ImageAttributes attributes = null;
         ColorMatrix colorMatrix = null;
         Graphics graphics = null;
         Bitmap result;
         Rectangle destRect;
         // These are the Rec. 709 luma weights; they sum to 1, so white stays white and black
         // stays black.
         float redWeight = 0.2126f;
         float greenWeight = 0.7152f;
         float blueWeight = 0.0722f;
         if ((null != original)) {
            width = original.Width;
            height = original.Height;
            bitmapRet = new Bitmap(width, height);
            graphics = Graphics.FromImage (bitmapRet);
            // GDI+ multiplies the colour as a row vector by this matrix, so row 0 holds the red
            // input's share in every output channel. Example: pure red (255, 0, 0) becomes about
            // (54, 54, 54).
            redRow = new float[5] {
                        redWeight, 
                        redWeight, 
                        redWeight, 
                        0f, 
                        0f};
            greenRow = new float[5] {
                        greenWeight, 
                        greenWeight, 
                        greenWeight, 
                        0f, 
                        0f};
            blueRow = new float[5] {
                        blueWeight, 
                        blueWeight, 
                        blueWeight, 
                        0f, 
                        0f};
            // The alpha row passes alpha through unchanged, and the last row adds no offset.
            alphaRow = new float[5] {
                        0f, 
                        0f, 
                        0f, 
                        1f, 
                        0f};
            translationRow = new float[5] {
                        0f, 
                        0f, 
                        0f, 
                        0f, 
                        1f};
            colorMatrixElements = new float[5][] {
                        redRow, 
                        greenRow, 
                        blueRow, 
                        alphaRow, 
                        translationRow};
            colorMatrix = new ColorMatrix(colorMatrixElements);
            attributes = new ImageAttributes();
            attributes.SetColorMatrix (colorMatrix);
            destRect = new Rectangle(0, 0, width, height);
            // Drawing the whole source through these attributes writes the converted pixels into
            // the new bitmap, which uses 32bpp ARGB by default.
            graphics.DrawImage (original, destRect, 0, 0, width, height, GraphicsUnit.Pixel, attributes);
         }

         // A null input gives a null result.
         result = bitmapRet;
         return result;
      }
      
      /// <summary>
      /// Averages a bitmap's colour over a rectangle, working on a copy of the bitmap. Out-of-range
      /// coordinates are clamped to the nearest edge pixel and still counted.
      /// </summary>
      private Color CalculateROIColorFromBmp(Bitmap originalBmp, Rectangle rect) {
         int row;
         int count;
         int sumGreen;
         int sumBlue;
         int col;
         int sumRed;
         Color color;
         Bitmap bitmap = null;
         Color result;
         color = Color.Empty;
         if (null == originalBmp) {
            result = color;
         } else {
            bitmap = new Bitmap((Image) originalBmp);
            if (null == bitmap) {
               result = color;
            } else {
               sumRed = 0;
               sumGreen = 0;
               sumBlue = 0;
               col = 0;
               row = 0;
               count = 0;
               for (int j = 0; (j < rect.Width); j += 1) {
                  col = rect.Left + j;
                  // Clamping each coordinate makes a rectangle partly outside the image repeat
                  // edge pixels, so edge rows and columns weigh more in the average.
                  col = Clip (col, 0, bitmap.Width - 1);
                  for (int k = 0; (k < rect.Height); k += 1) {
                     row = rect.Top + k;
                     row = Clip (row, 0, bitmap.Height - 1);
                     color = bitmap.GetPixel (col, row);
                     sumRed += color.R;
                     sumGreen += color.G;
                     sumBlue += color.B;
                     count += 1;
                  }
               }

               // Integer division truncates: R values 10, 20, 30 and 41 over 4 samples give 101 /
               // 4 = 25. A zero or negative width or height leaves count at 0, and this division
               // throws DivideByZeroException.
               sumRed = (sumRed / count) & 0xff;
               sumGreen = (sumGreen / count) & 0xff;
               sumBlue = (sumBlue / count) & 0xff;
               color = Color.FromArgb (sumRed, sumGreen, sumBlue);
               result = color;
            }
         }

         return result;
      }
      
      /// <summary>
      /// Averages 8-bit channel values over a rectangle of an [x, y] pixel array, clamping
      /// coordinates as the bitmap version does; a null array gives zeros.
      /// </summary>
      private PixelRGB CalculateROIColorFromPixelArray8bit(PixelRGB[,] originalPixels, Rectangle rect) {
         int sumGreen;
         int sumRed;
         int sumBlue;
         int count;
         int row;
         int col;
         PixelRGB color;
         PixelRGB result;
         int passPixelWidth;
         int passPixelHeight;
         color = default(PixelRGB);
         PixelRGB zeroRgb = new PixelRGB((UInt16) 0, (UInt16) 0, (UInt16) 0);
         color = zeroRgb;
         if (null == originalPixels) {
            result = color;
         } else {
            passPixelWidth = originalPixels.GetLength (0);
            passPixelHeight = originalPixels.GetLength (1);
            sumRed = 0;
            sumGreen = 0;
            sumBlue = 0;
            col = 0;
            row = 0;
            count = 0;
            col = rect.Left;
            row = rect.Top;
            // The loops run over the rectangle's own size whatever the array size, so count always
            // equals width times height.
            for (int j = 0; (j < rect.Width); j += 1) {
               col = rect.Left + j;
               // Example: on a 640-wide image, a rectangle at x = 635 with width 10 samples
               // columns 635..639, then column 639 five more times.
               col = Clip (col, 0, passPixelWidth - 1);
               for (int k = 0; (k < rect.Height); k += 1) {
                  row = rect.Top + k;
                  row = Clip (row, 0, passPixelHeight - 1);
                  color = originalPixels[col, row];
                  sumRed += color.R;
                  sumGreen += color.G;
                  sumBlue += color.B;
                  count += 1;
               }
            }

            // Truncating average, masked to a byte. As in the bitmap version, an empty rectangle
            // leaves count at 0 and the division throws DivideByZeroException.
            sumRed = (sumRed / count) & 255;
            sumGreen = (sumGreen / count) & 255;
            sumBlue = (sumBlue / count) & 255;
            color.R = (byte) sumRed;
            color.G = (byte) sumGreen;
            color.B = (byte) sumBlue;
            result = color;
         }

         return result;
      }
      
      /// <summary>
      /// Same clamped average as the 8-bit version, but the results are masked to 10 bits and kept
      /// in 0..1023.
      /// </summary>
      private PixelRGB CalculateROIColorFromPixelArray10bit(PixelRGB[,] originalPixels, Rectangle rect) {
         int sumGreen;
         int sumRed;
         int sumBlue;
         int count;
         int row;
         int col;
         PixelRGB color;
         PixelRGB result;
         int passPixelWidth;
         int passPixelHeight;
         color = default(PixelRGB);
         PixelRGB zeroRgb = new PixelRGB((UInt16) 0, (UInt16) 0, (UInt16) 0);
         color = zeroRgb;
         if (null == originalPixels) {
            result = color;
         } else {
            passPixelWidth = originalPixels.GetLength (0);
            passPixelHeight = originalPixels.GetLength (1);
            sumRed = 0;
            sumGreen = 0;
            sumBlue = 0;
            col = 0;
            row = 0;
            count = 0;
            col = rect.Left;
            row = rect.Top;
            for (int j = 0; (j < rect.Width); j += 1) {
               col = rect.Left + j;
               col = Clip (col, 0, passPixelWidth - 1);
               for (int k = 0; (k < rect.Height); k += 1) {
                  row = rect.Top + k;
                  row = Clip (row, 0, passPixelHeight - 1);
                  color = originalPixels[col, row];
                  sumRed += color.R;
                  sumGreen += color.G;
                  sumBlue += color.B;
                  count += 1;
               }
            }

            // Example: R values 1000, 1001, 1002 and 1003 sum to 4006, and 4006 / 4 = 1001.
            sumRed = (sumRed / count) & 1023;
            sumGreen = (sumGreen / count) & 1023;
            sumBlue = (sumBlue / count) & 1023;
            color.R = (UInt16) sumRed;
            color.G = (UInt16) sumGreen;
            color.B = (UInt16) sumBlue;
            result = color;
         }

         return result;
      }
      
      /// <summary>
      /// Clamps v into [min, max]. When max is below min, as for an empty array where max is -1,
      /// the result is max.
      /// </summary>
      private int Clip(int v, int min, int max) {
         int clipped = Math.Max (v, min);
         clipped = Math.Min (clipped, max);
         int result = clipped;
         return result;
      }

            /// <summary>
            /// Releases resources only when called with true; the false path does nothing.
            /// </summary>
            protected virtual void Dispose([MarshalAs (UnmanagedType.U1)] bool disposing) {
         if (disposing) {
            ReleaseResources();
         }

      }

      /// <summary>
      /// Sealed override of the base Dispose: runs the disposing path, then tells the garbage
      /// collector not to finalize this object.
      /// </summary>
      public sealed override void Dispose() {
         Dispose (true);
         GC.SuppressFinalize (this);
      }
   }
}
