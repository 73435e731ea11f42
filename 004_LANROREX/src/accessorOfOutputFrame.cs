/*
 * Reads back the frame a display is sending out. It asks the device which pixel formats and
 * capture sources it supports, starts a capture of a rectangle, waits, copies the captured bytes
 * into unmanaged memory and unpacks them into an array indexed [x, y]. The public typed readers
 * always capture from DSPP. GetOutputFramePixels takes the source and a choice of full frame or
 * rectangle, and wraps the private 8- or 10-bit readers in an OutputFrameResult. When the frame
 * capture feature version is 1.0.0, DSPP is reported as available and LM as not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LANROREX
{
	public class AccessorOfOutputFrame : IAccessorOfOutputFrame
	{
		private IApiDevice _apiDevice;

		public AccessorOfOutputFrame(IApiDevice device)
		{
			this._apiDevice= device;
		}

		public virtual Rectangle GetOutputFrameRectangle(UInt32 displayId)
		{
			Dictionary<UInt32, DisplayResolution> resolutions= this._apiDevice.GetDisplayResolutions();

			// A display with no known resolution gets an empty Rectangle, with width and height 0.
			if (resolutions.ContainsKey(displayId)) {
				DisplayResolution resolution= resolutions[displayId];
				Rectangle rect = new Rectangle(0, 0, (int) resolution.width, (int) resolution.height);

				return rect;
			}
			Rectangle emptyRect = new Rectangle();
			return emptyRect;
		}

		public virtual Boolean CanGetOutputFramePixelsRGB080808(UInt32 displayId)
		{
			// The method returns true as soon as one listed capture format is RGB080808, and false
			// when none is.
			foreach (QDCMTYPES.PIXEL_FORMAT format in this._apiDevice.GetFrameCapturePixelFormats(displayId)) {
				if (format == QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB080808) {
					return true;
				}
			}
			return false;
		}

		public virtual Boolean CanGetOutputFramePixelsRGB101010(UInt32 displayId)
		{
			foreach (QDCMTYPES.PIXEL_FORMAT format in this._apiDevice.GetFrameCapturePixelFormats(displayId)) {
				if (format == QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB101010) {
					return true;
				}
			}
			return false;
		}

		public virtual unsafe PixelRGB080808[,] GetOutputFramePixelsRGB080808(UInt32 displayId, Rectangle rect)
		{
			// A failed capture or read returns this 0×0 array, never null.
			PixelRGB080808[,] pixelsRGB = new PixelRGB080808[0, 0];

			if (!this._apiDevice.CaptureFrame(displayId, rect, QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB080808,  QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP)) {
				return pixelsRGB;
			}

			// Three bytes per pixel, so a 1920×1080 rectangle needs 6,220,800 bytes.
			UInt32 bufferSize = (UInt32) (rect.Width * rect.Height * 3);// 3 bytes per rgb
			// The unmanaged buffer is freed on the failed-read path and after unpacking, so each
			// exit after this point releases it.
			byte* buffer= (byte*) Marshal.AllocHGlobal((int) bufferSize); 
			// The fixed wait makes every successful capture take at least half a second.
			System.Threading.Thread.Sleep(500); // Let the hardware to read frame pixels. 
			if (!this._apiDevice.GetCapturedFramePixels(displayId, bufferSize, buffer)) {
				Marshal.FreeHGlobal((IntPtr) buffer);
				return pixelsRGB;
			}

			pixelsRGB = new PixelRGB080808[rect.Width, rect.Height];

			UInt32 pixelComponentOffset;
			UInt32 frameWidth = (UInt32) rect.Width;
			for (pixelComponentOffset = 0; pixelComponentOffset < bufferSize; pixelComponentOffset += 3) {
				PixelRGB080808 rgb = new PixelRGB080808();
				rgb.R = buffer[pixelComponentOffset];
				rgb.G = buffer[pixelComponentOffset + 1];
				rgb.B = buffer[pixelComponentOffset + 2];
				UInt32 pixelLocationOffset = pixelComponentOffset / 3;
				// The linear pixel index n maps to x = n % width and y = n / width. With width 4,
				// byte offset 21 is pixel 7, which lands at [3, 1].
				pixelsRGB[pixelLocationOffset % frameWidth, pixelLocationOffset / frameWidth]= rgb;
			}

			Marshal.FreeHGlobal((IntPtr) buffer);
			return pixelsRGB;
		}

		public virtual unsafe PixelRGB101010[,] GetOutputFramePixelsRGB101010(UInt32 displayId, Rectangle rect)
		{
			PixelRGB101010[,] pixelsRGB = new PixelRGB101010[0, 0];

			if (!this._apiDevice.CaptureFrame(displayId, rect, QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB101010,  QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP)) {
				return pixelsRGB;
			}

			UInt32 numOfPixels = (UInt32) (rect.Width * rect.Height);
			// Each 10-bit pixel is packed into one 32-bit word, read in the machine's byte order.
			UInt32 bufferSize = numOfPixels * 4; // 4 bytes per rgb

			UInt32* buffer= (UInt32*) Marshal.AllocHGlobal((int) bufferSize); 
			System.Threading.Thread.Sleep(500); // Let the hardware to read frame pixels. 
			if (!this._apiDevice.GetCapturedFramePixels(displayId, bufferSize, (byte*) buffer)) {
				Marshal.FreeHGlobal((IntPtr) buffer);
				return pixelsRGB;
			}

			pixelsRGB = new PixelRGB101010[rect.Width, rect.Height];
			UInt32 frameWidth = (UInt32) rect.Width;

			for (UInt32 pixOrd = 0; pixOrd < numOfPixels; pixOrd++) {
				UInt32 temp = buffer[pixOrd];
				PixelRGB101010 rgb = new PixelRGB101010();
				// R is bits 0–9, G is bits 10–19 and B is bits 20–29, and the top two bits are
				// dropped. For example, word 0x000FFC01 gives R 1, G 1023 and B 0.
				rgb.R = (UInt16) (0x3FF & temp);
				rgb.G = (UInt16) (0x3FF & (temp>>10));
				rgb.B = (UInt16) (0x3FF & (temp>>20));
				pixelsRGB[pixOrd % frameWidth, pixOrd / frameWidth]= rgb;
			}

			Marshal.FreeHGlobal((IntPtr) buffer);
			return pixelsRGB;
		}

		public virtual QDCMTYPES.OutputFrameResult GetOutputFramePixels(UInt32 displayId, QDCMTYPES.PIXEL_FORMAT format, QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource, Boolean getFullFrame, Rectangle rect)
		{
			QDCMTYPES.OutputFrameResult ret_val = new QDCMTYPES.OutputFrameResult();
			// pixelsRGB stays null only when the format is neither RGB080808 nor RGB101010.
			ret_val.pixelsRGB = null;

			// System.Drawing.Rectangle is Value Type. No further error check nor memory handling needed.

			Rectangle selectedRect;
			if(getFullFrame) {
				// For a full frame, the size comes from the display resolution. An unknown display
				// therefore gets a 0×0 rectangle.
				selectedRect = GetOutputFrameRectangle(displayId);
			} else {
				selectedRect = rect;
			}

			// The width and height reported are those of the requested rectangle, even when the
			// capture later fails.
			ret_val.width=(UInt32) selectedRect.Width;
			ret_val.height=(UInt32) selectedRect.Height;

			// We should not be receiving CaptureSource other than DSPP when using v1.0 Frame Capture API. Assert just in case.
			MdpFeatureVersion FrameCaptureAPIv100 = new MdpFeatureVersion(1, 0, 0);
			if (_apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.FRAME_CAPTURE].op_Equality(FrameCaptureAPIv100)) {
				bool captureSourceIsDSPP = (QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE.FRAME_CAPTURE_SOURCE_MODE_DSPP == captureSource);
				DBG.Assert(captureSourceIsDSPP, "AccessorOfOutputFrame::GetOutputFramePixels: v1.0.0 Frame Capture API being called with capture source other than DSPP");
			}

			// Go.
			if (QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB080808 == format) {
				ret_val.pixelsRGB= GetOutputFramePixelsRGB8Bit(displayId, selectedRect, captureSource);
				ret_val.pixelFormat= QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB080808;
				// success only records that the format was handled. A failed capture still gives
				// success true with a 0×0 array, so callers must check the array size.
				ret_val.success= true;
			} else if (QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB101010 == format) {
				ret_val.pixelsRGB= GetOutputFramePixelsRGB10Bit(displayId, selectedRect, captureSource);
				ret_val.pixelFormat= QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB101010;
				ret_val.success= true;
			} else {
				DBG.Assert(false, "AccessorOfOutputFrame::GetOutputFramePixels: Missing code to handle pixel format or coding error");
				ret_val.success= false;
			}

			return ret_val;
		}

		public virtual QDCMTYPES.OutputFramePixelFormatAvailability GetOutputFramePixelFormatAvailability(UInt32 displayId)
		{
			QDCMTYPES.OutputFramePixelFormatAvailability ret_val = new QDCMTYPES.OutputFramePixelFormatAvailability();
			// Each check makes its own call to ask the device for its capture formats.
			ret_val.canGetRGB080808 = CanGetOutputFramePixelsRGB080808(displayId);
			ret_val.canGetRGB101010 = CanGetOutputFramePixelsRGB101010(displayId);
			return ret_val;
		}

		public virtual Boolean CanGetOutputFrameFromDSPP(UInt32 displayId)
		{
			MdpFeatureVersion FrameCaptureAPIv100 = new MdpFeatureVersion(1, 0, 0);
			// With version 1.0.0, DSPP counts as available without asking the device.
			if (_apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.FRAME_CAPTURE].op_Equality(FrameCaptureAPIv100)) {
				return true;
			}
			return this._apiDevice.CanCaptureFrameFromDSPP(displayId);
		}

		public virtual Boolean CanGetOutputFrameFromLM(UInt32 displayId)
		{
			MdpFeatureVersion FrameCaptureAPIv100 = new MdpFeatureVersion(1, 0, 0);
			// With version 1.0.0, LM capture counts as unavailable without asking the device.
			if (_apiDevice.GetMdpFeaturesVersions()[MDP_FEATURE.FRAME_CAPTURE].op_Equality(FrameCaptureAPIv100)) {
				return false;
			}
			return this._apiDevice.CanCaptureFrameFromLM(displayId);
		}

		/// <summary>
		/// Works like GetOutputFramePixelsRGB080808, but uses the capture source it is given and
		/// builds QDCMTYPES.PixelRGB values for GetOutputFramePixels.
		/// </summary>
		private unsafe QDCMTYPES.PixelRGB[,] GetOutputFramePixelsRGB8Bit(UInt32 displayId, Rectangle rect, QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource)
		{
			QDCMTYPES.PixelRGB[,] pixelsRGB = new QDCMTYPES.PixelRGB[0, 0];

			if (!this._apiDevice.CaptureFrame(displayId, rect, QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB080808, captureSource)) {
				return pixelsRGB;
			}

			UInt32 bufferSize = (UInt32) (rect.Width * rect.Height * 3);// 3 bytes per rgb
			byte* buffer= (byte*) Marshal.AllocHGlobal((int) bufferSize); 
			System.Threading.Thread.Sleep(500); // Let the hardware to read frame pixels. 
			if (!this._apiDevice.GetCapturedFramePixels(displayId, bufferSize, buffer)) {
				Marshal.FreeHGlobal((IntPtr) buffer);
				return pixelsRGB;
			}

			pixelsRGB = new QDCMTYPES.PixelRGB[rect.Width, rect.Height];

			UInt32 frameWidth = (UInt32) rect.Width;
			for (UInt32 pixelComponentOffset = 0; pixelComponentOffset < bufferSize; pixelComponentOffset += 3) {
				QDCMTYPES.PixelRGB rgb = new QDCMTYPES.PixelRGB(buffer[pixelComponentOffset], buffer[pixelComponentOffset + 1], buffer[pixelComponentOffset + 2]);
				UInt32 pixelLocationOffset = pixelComponentOffset / 3;
				pixelsRGB[pixelLocationOffset % frameWidth, pixelLocationOffset / frameWidth]= rgb;
			}

			Marshal.FreeHGlobal((IntPtr) buffer);
			return pixelsRGB;
		}

		private unsafe QDCMTYPES.PixelRGB[,] GetOutputFramePixelsRGB10Bit(UInt32 displayId, Rectangle rect, QDCMTYPES.FRAME_CAPTURE_SOURCE_MODE captureSource)
		{
			QDCMTYPES.PixelRGB[,] pixelsRGB = new QDCMTYPES.PixelRGB[0, 0];

			if (!this._apiDevice.CaptureFrame(displayId, rect, QDCMTYPES.PIXEL_FORMAT.PIXEL_FORMAT_RGB101010, captureSource)) {
				return pixelsRGB;
			}

			UInt32 numOfPixels = (UInt32) (rect.Width * rect.Height);
			UInt32 bufferSize = numOfPixels * 4; // 4 bytes per rgb

			UInt32* buffer= (UInt32*) Marshal.AllocHGlobal((int) bufferSize); 
			System.Threading.Thread.Sleep(500); // Let the hardware to read frame pixels. 
			if (!this._apiDevice.GetCapturedFramePixels(displayId, bufferSize, (byte*) buffer)) {
				Marshal.FreeHGlobal((IntPtr) buffer);
				return pixelsRGB;
			}

			pixelsRGB = new QDCMTYPES.PixelRGB[rect.Width, rect.Height];
			UInt32 frameWidth = (UInt32) rect.Width;

			for (UInt32 pixOrd = 0; pixOrd < numOfPixels; pixOrd++) {
				UInt32 temp = buffer[pixOrd];
				// Uses the same 10-bit packing as GetOutputFramePixelsRGB101010: R is the low 10
				// bits, then G, then B.
				QDCMTYPES.PixelRGB rgb = new QDCMTYPES.PixelRGB((UInt16) (0x3FF & temp), (UInt16) (0x3FF & (temp>>10)), (UInt16) (0x3FF & (temp>>20)));
				pixelsRGB[pixOrd % frameWidth, pixOrd / frameWidth]= rgb;
			}

			Marshal.FreeHGlobal((IntPtr) buffer);
			return pixelsRGB;
		}
	}
}
