/*
 * Keeps a per-display record of the QSEED3Config and the deBlend value most recently sent to the
 * device through the hw_ver_1p1p0 entry point, so they can be replayed, copied or saved as text
 * later. The value overload stores a CallTrace for every listed display in the inherited
 * _callTraces, then forwards the same arguments to the inherited _apiDevice and returns its bool
 * result. A CallTrace can send itself again through UploadSelf, clone itself, and write or read a
 * line-based text form. That form matches the plain QSEED3 uploader's text, with an extra DE_BLEND
 * section at the end.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;

namespace LANROREX
{
	/// <summary>
	/// Uploader module of GlobalQSEED3_hw_ver_1p1p0 operation
	/// </summary>
	public partial class UploaderOfGlobalQSEED3_hw_ver_1p1p0 : BaseUploaderOfGlobalCapability, IUploaderOfGlobalQSEED3_hw_ver_1p1p0
	{
		/// <summary>
		/// Passes the list straight to the inherited Upload and does not touch the stored traces
		/// itself.
		/// </summary>
		public virtual void UploadGlobalQSEED3_hw_ver_1p1p0(List<ICallTrace> callTraces)
		{
			Upload(callTraces);
		}

		/// <summary>
		/// Traces for all listed displays are stored before the device call and are kept whatever
		/// bool it returns. They share one config object and one deBlend value.
		/// </summary>
		public virtual bool UploadGlobalQSEED3_hw_ver_1p1p0(List<uint> displayIds, QSEED3Config config, uint deBlend)
		{
			foreach (UInt32 displayId in displayIds) {
				_callTraces[displayId] = new CallTrace(displayId, config, deBlend);
			}
			return _apiDevice.UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, config, deBlend);
		}

		public virtual ICallTrace GetGlobalQSEED3_hw_ver_1p1p0_callTrace(uint displayId)
		{
			// Returns the stored trace, or else a new default trace that is not stored, so the
			// deBlend of that blank trace is 0.
			return GetCallTrace(displayId) ?? CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(displayId);
		}

		public virtual Dictionary<uint, ICallTrace> GetGlobalQSEED3_hw_ver_1p1p0_callTraces()
		{
			return GetCallTraces();
		}

		public virtual ICallTrace CreateGlobalQSEED3_hw_ver_1p1p0_CallTrace(uint displayId)
		{
			return new CallTrace(displayId);
		}

		public UploaderOfGlobalQSEED3_hw_ver_1p1p0(IApiDevice device) : base(device)
		{
		}

		#region Internal classes
		public partial class CallTrace : BaseCallTrace
		{
			/// <summary>
			/// Blank trace with a newly constructed config; _deBlend is left at 0 until FromString
			/// or the other constructor sets it.
			/// </summary>
			public CallTrace(uint displayId)
			{
				_displayId = displayId;
				_cfg = new QSEED3Config();
			}

			/// <summary>
			/// The config is stored as given, so the trace holds whatever instance the caller
			/// passed in.
			/// </summary>
			public CallTrace(uint displayId, QSEED3Config cfg, uint deBlend)
			{
				_displayId = displayId;
				_cfg = cfg;
				_deBlend = deBlend;
			}

			private uint _displayId;
			private QSEED3Config _cfg;
			
			/// <summary>
			/// Sent to the device alongside the config and written under the DE_BLEND header.
			/// </summary>
			private uint _deBlend;
			public override void UploadSelf(IApiDevice device)
			{
				List<uint> displayIds = new List<uint>();
				displayIds.Add(this._displayId);
				// Sends the config and deBlend again for this one display, and the device's bool
				// result is dropped.
				device.UploadGlobalQSEED3_hw_ver_1p1p0(displayIds, this._cfg, this._deBlend);
			}
			public override ICallTrace Clone()
			{
				// Clones the config through its own Clone method; deBlend is a plain uint and is
				// copied by value.
				return new CallTrace(this._displayId, _cfg.Clone(), this._deBlend);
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
				// Example tail: with a quality of 1 and a deBlend of 4, the text ends with the
				// lines QUALITY, 1, DE_BLEND, 4. Enums are written as their numeric values because
				// of the D format.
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
				serialSnapshot = serialSnapshot + "DE_BLEND\n";
				serialSnapshot = serialSnapshot + string.Format("{0,0:D}\n", _deBlend);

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
				bool readDeBlend = false;

				// The text is split only on newline, so a header must match exactly, with no
				// trailing space or carriage return. Fields whose headers are absent keep their
				// current values, which is why this normally runs on a blank trace.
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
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
						readDeBlend = false;
						continue;
					}
					// DE_BLEND is the one header this parser accepts beyond those of the plain
					// QSEED3 trace. Text without it leaves _deBlend unchanged.
					if (keyword == "DE_BLEND")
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
						readQuality = false;
						readDeBlend = true;
						continue;
					}
					// A line that is not a header is parsed into the field of the latest header. A
					// repeated value overwrites the earlier one, and lines before the first header
					// are ignored.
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
						// A numeric flags value is cast back to the enum, so a combination of flag
						// bits returns unchanged.
						this._cfg.flags = (QSEED3_CONFIG_FLAG)System.Convert.ToUInt32(keyword);
						continue;
					}
					if (readSharp)
					{
						// Read as a signed int, so a negative sharpness written by ToString reads
						// back as the same number.
						this._cfg.sharp = System.Convert.ToInt32(keyword);
						continue;
					}
					if (readQuiet)
					{
						// Parsed as 32-bit unsigned, then cast to 16 bits. In the default
						// unchecked context 65537 becomes 1, and the following threshold and clip
						// fields are handled the same way.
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
						// Quality is restored by casting its numeric text back to the upscaling
						// enum.
						this._cfg.quality = (QSSED3_UPSCALING)System.Convert.ToUInt32(keyword);
						continue;
					}
					if (readDeBlend)
					{
						// Parsed as a full 32-bit unsigned value, with no narrowing.
						this._deBlend = System.Convert.ToUInt32(keyword);
						continue;
					}

					continue;
				}
				// Returns true once the loop finishes; a value line that is not a valid unsigned
				// number throws from Convert before this line is reached.
				return true;
			}
			public override uint GetDisplayId() { return this._displayId; }

			/// <summary>
			/// Checks only the config's enable; deBlend has no effect on whether the trace counts
			/// as disabled.
			/// </summary>
			public bool IsDisabled() { return this._cfg.enable == 0; }
		}
		#endregion
	}
}
