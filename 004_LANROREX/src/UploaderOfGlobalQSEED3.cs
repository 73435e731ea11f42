/*
 * Keeps a per-display record of the QSEED3Config most recently sent to the device, so it can be
 * replayed, copied or saved as text later. The config overload stores a CallTrace for every listed
 * display in the inherited _callTraces, then forwards the call to the inherited _apiDevice and
 * returns the device's bool result. A CallTrace holds a display id and a config. It can send
 * itself again through UploadSelf, clone itself, and write or read a line-based text form in which
 * each header line is followed by its value. Only the config fields named in ToString are written
 * or read back.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;

namespace LANROREX
{
	/// <summary>
	/// Uploader module of GlobalQSEED3 operation
	/// </summary>
	public partial class UploaderOfGlobalQSEED3 : BaseUploaderOfGlobalCapability, IUploaderOfGlobalQSEED3
	{
		/// <summary>
		/// Public, static and not readonly, so any code can change it at run time.
		/// </summary>
		public static int LUTSIZE = 1024;

		public virtual void UploadGlobalQSEED3(List<ICallTrace> callTraces)
		{
			Upload(callTraces);
		}

		/// <summary>
		/// The traces are stored before the device call and are kept whatever bool the device
		/// returns. Every listed display receives the same config object.
		/// </summary>
		public virtual bool UploadGlobalQSEED3(List<uint> displayIds, QSEED3Config config)
		{
			foreach(UInt32 displayId in displayIds) {
				_callTraces[displayId] = new CallTrace(displayId, config);
			}
			return _apiDevice.UploadGlobalQSEED3(displayIds, config);
		}

		public virtual ICallTrace GetGlobalQSEED3callTrace(uint displayId)
		{
			// Returns the stored trace, or else a new trace with a default QSEED3Config that is
			// not added to the stored set.
			return GetCallTrace(displayId) ?? CreateGlobalQSEED3CallTrace(displayId);
		}

		public virtual Dictionary<uint, ICallTrace> GetGlobalQSEED3callTraces()
		{
			return GetCallTraces();
		}

		public virtual ICallTrace CreateGlobalQSEED3CallTrace(uint displayId)
		{
			return new CallTrace(displayId);
		}

		public UploaderOfGlobalQSEED3(IApiDevice device) : base(device)
		{
		}

		#region Internal classes
		public partial class CallTrace : BaseCallTrace
		{
			/// <summary>
			/// Blank trace holding a freshly constructed QSEED3Config; FromString is meant to fill
			/// this in place.
			/// </summary>
			public CallTrace(uint displayId)
			{
				_displayId = displayId;
				_cfg = new QSEED3Config();
			}

			public CallTrace(uint displayId, QSEED3Config cfg)
			{
				_displayId = displayId;
				_cfg = cfg;
			}

			private uint _displayId;
			private QSEED3Config _cfg;
			
			public override void UploadSelf(IApiDevice device)
			{
				List<uint> displayIds = new List<uint>();
				displayIds.Add(this._displayId);
				// Sends the config again for this single display, and the device's bool result is
				// not returned.
				device.UploadGlobalQSEED3(displayIds, this._cfg);
			}
			public override ICallTrace Clone()
			{
				// The config is cloned through its own Clone method, so the copy does not depend
				// on this trace's _cfg instance.
				return new CallTrace(this._displayId, _cfg.Clone());
			}
			public override bool op_Equality(ICallTrace other)
			{
				if (other == null)
				{
					return false;
				}

				DBG.Assert(false, "\n\n\n Add CallTrace equality check code here if ever needed \n\n\n\n");
				return false;
			}
			public override string ToString()
			{
				// Each value is written in decimal; the D format turns the flags and quality enums
				// into their numeric values, so a flags value of 3 is written as 3 and cast back
				// by FromString.
				string serialSnapshot = "";

				serialSnapshot = serialSnapshot + "DISPLAY ID\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _displayId);
				serialSnapshot = serialSnapshot + "ENABLE\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.enable);
				serialSnapshot = serialSnapshot + "FLAGS\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.flags);
				serialSnapshot = serialSnapshot + "SHARP\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.sharp);
				serialSnapshot = serialSnapshot + "QUIET\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.thr_quiet);
				serialSnapshot = serialSnapshot + "DIEOUT\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.thr_dieout);
				serialSnapshot = serialSnapshot + "LOW\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.thr_low);
				serialSnapshot = serialSnapshot + "HIGH\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.thr_high);
				serialSnapshot = serialSnapshot + "CLIP\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.clip);
				serialSnapshot = serialSnapshot + "QUALITY\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _cfg.quality);

				return serialSnapshot;
			}
			public override bool FromString(string plain)
			{
				bool readDisplayId = false;
				bool readEnable = false;
				bool readFlags = false;
				bool readSharp = false;
				bool readQuiet = false;
				bool readDieout = false;
				bool readLow = false;
				bool readHigh = false;
				bool readClip = false;
				bool readQuality = false;

				// Splitting is on newline only, so a header line must match exactly, with no
				// trailing space or carriage return. A field whose header is missing from the text
				// keeps its current value.
				string[] keywords = plain.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string keyword in keywords)
				{
					if (keyword == "DISPLAY ID")
					{
						readDisplayId = true;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "ENABLE")
					{
						readDisplayId = false;
						readEnable = true;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "FLAGS")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = true;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "SHARP")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = true;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "QUIET")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = true;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "DIEOUT")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = true;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "LOW")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = true;
						readHigh = false;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "HIGH")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = true;
						readClip = false;
						readQuality = false;
						continue;
					}
					if (keyword == "CLIP")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = true;
						readQuality = false;
						continue;
					}
					if (keyword == "QUALITY")
					{
						readDisplayId = false;
						readEnable = false;
						readFlags = false;
						readSharp = false;
						readQuiet = false;
						readDieout = false;
						readLow = false;
						readHigh = false;
						readClip = false;
						readQuality = true;
						continue;
					}
					// A line that is not a header is parsed as a number into the field of the
					// latest header. A second value under the same header overwrites the first,
					// and lines before any header are skipped.
					if (readDisplayId)
					{
						this._displayId = System.Convert.ToUInt32(keyword);
						continue;
					}
					if (readEnable)
					{
						this._cfg.enable = System.Convert.ToUInt32(keyword);
						continue;
					}
					if (readFlags)
					{
						// The number is cast back to the flags enum, so a value made of several
						// flag bits returns as the same combination.
						this._cfg.flags = (QSEED3_CONFIG_FLAG)System.Convert.ToUInt32(keyword);
						continue;
					}
					if (readSharp)
					{
						// Sharp is read as a signed int, so a negative value written by ToString
						// reads back unchanged.
						this._cfg.sharp = System.Convert.ToInt32(keyword);
						continue;
					}
					if (readQuiet)
					{
						// Read as a 32-bit unsigned value, then cast down to 16 bits. In the
						// default unchecked context a number above 65535 keeps only its low 16
						// bits, so 65536 becomes 0; the same applies to the dieout, low, high and
						// clip thresholds below.
						UInt16 quiet = (UInt16)System.Convert.ToUInt32(keyword);
						this._cfg.thr_quiet = quiet;
						continue;
					}
					if (readDieout)
					{
						UInt16 dieout = (UInt16)System.Convert.ToUInt32(keyword);
						this._cfg.thr_dieout = dieout;
						continue;
					}
					if (readLow)
					{
						UInt16 low = (UInt16)System.Convert.ToUInt32(keyword);
						this._cfg.thr_low = low;
						continue;
					}
					if (readHigh)
					{
						UInt16 high = (UInt16)System.Convert.ToUInt32(keyword);
						this._cfg.thr_high = high;
						continue;
					}
					if (readClip)
					{
						UInt16 clip = (UInt16)System.Convert.ToUInt32(keyword);
						this._cfg.clip = clip;
						continue;
					}
					if (readQuality)
					{
						// Quality is cast to the upscaling enum from its numeric text.
						this._cfg.quality = (QSSED3_UPSCALING)System.Convert.ToUInt32(keyword);
						continue;
					}

					continue;
				}
				// Returns true once every line has been handled; a value line that is not a valid
				// number makes Convert throw instead.
				return true;
			}
			public override uint GetDisplayId() { return this._displayId; }

			/// <summary>
			/// Disabled means the config's enable is exactly 0.
			/// </summary>
			public bool IsDisabled() { return this._cfg.enable == 0; }
		}
		#endregion
	}
}
