/*
 * Keeps a per-display record of the dithering values most recently sent to the device, so they can
 * be replayed, copied or saved as text later. The value overload stores a CallTrace for every
 * listed display in the inherited _callTraces and then calls the inherited _apiDevice once with
 * the same values. Each CallTrace can send itself again through UploadSelf, clone itself, and
 * write or read a line-based text form in which a header line precedes its value lines.
 */
using System.Collections.Generic;
using LANROREX;

namespace LANROREX
{
	/// <summary>
	/// Uploader module of GlobalPA operation
	/// </summary>
	public partial class UploaderOfGlobalPA_DITHER : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPA_DITHER
	{
		/// <summary>
		/// Passes the list straight to the inherited Upload and does not touch the stored traces
		/// itself.
		/// </summary>
		public virtual void UploadGlobalPA_DITHER(List<ICallTrace> callTraces)
		{
			Upload(callTraces);
		}

		/// <summary>
		/// Records a trace for each listed display before the single device call, with enable fixed
		/// at 1. Every recorded trace and the caller share the same matrix array by reference, so
		/// later edits to that array show in all of them.
		/// </summary>
		public virtual void UploadGlobalPA_DITHER(List<uint> displayIds, uint strength, uint offsetEn, uint[] matrix)
		{
			foreach(uint displayId in displayIds)
			{
				_callTraces[displayId] = new CallTrace(displayId, strength, offsetEn, matrix, 1);
			}
			_apiDevice.UploadGlobalPA_DITHER(displayIds, strength, offsetEn, matrix);
		}

		public virtual ICallTrace GetGlobalPA_DITHERcallTrace(uint displayId)
		{
			// Returns the stored trace, or else a new blank trace that is not stored, so two calls
			// for an unrecorded id give two distinct objects.
			return GetCallTrace(displayId) ?? CreateGlobalPA_DITHERblankCallTrace(displayId);
		}

		public virtual Dictionary<uint, ICallTrace> GetGlobalPA_DITHERcallTraces()
		{
			return GetCallTraces();
		}

		public virtual ICallTrace CreateGlobalPA_DITHERblankCallTrace(uint displayId)
		{
			return new CallTrace(displayId);
		}

		public UploaderOfGlobalPA_DITHER(IApiDevice device) : base(device)
		{
		}

		#region Internal classes
		public partial class CallTrace : BaseCallTrace
		{
			/// <summary>
			/// Blank trace: enable, strength and offsetEn stay 0, and the matrix is zero-filled
			/// with as many entries as DITHER_defaults.CreateArray() returns, which gives
			/// FromString slots to fill.
			/// </summary>
			public CallTrace(uint displayId)
			{
				_displayId = displayId;
				_matrix = new uint[DITHER_defaults.CreateArray().Length];
			}

			public CallTrace(uint displayId, uint strength, uint offsetEn, uint[] matrix, uint enable)
			{
				_displayId = displayId;
				_strength = strength;
				_offsetEn = offsetEn;
				_matrix = matrix;
				_enable = enable;
			}

			private uint _displayId;
			private uint _enable;
			private uint _strength;
			private uint _offsetEn;
			private uint[] _matrix;

			public override void UploadSelf(IApiDevice device)
			{
				List<uint> displayIds = new List<uint>();
				displayIds.Add(this._displayId);
				// Only enable == 1 sends the values again; any other value, including the 0 of a
				// blank trace, switches dithering off for this display instead.
				if (this._enable == 1)
				{
					device.UploadGlobalPA_DITHER(displayIds, _strength, _offsetEn, _matrix);
				}
				else
				{
					device.EnableGlobalPA_DITHER(displayIds, false);
				}
			}

			public override ICallTrace Clone()
			{
				// The matrix array is copied, so editing the clone's matrix leaves this trace
				// unchanged.
				return new CallTrace(this._displayId, _strength, _offsetEn, _matrix.Clone() as uint[], _enable);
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
				// Example: display 2, enable 1, strength 3, offsetEn 0 and matrix {5, 6} give the
				// lines DISPLAY ID, 2, ENABLE, 1, STRENGTH, 3, OFFSETEN, 0, MATRIX, 5, 6, each
				// ending in a newline.
				string serialSnapshot = "";

				serialSnapshot += "DISPLAY ID\n";
				serialSnapshot += string.Format("{0,0:D}\n", _displayId);
				serialSnapshot += "ENABLE\n";
				serialSnapshot += string.Format("{0,0:D}\n", _enable);
				serialSnapshot += "STRENGTH\n";
				serialSnapshot += string.Format("{0,0:D}\n", _strength);
				serialSnapshot += "OFFSETEN\n";
				serialSnapshot += string.Format("{0,0:D}\n", _offsetEn);
				serialSnapshot += "MATRIX\n";
				foreach(uint mat in _matrix)
				{
					serialSnapshot += string.Format("{0,0:D}\n", mat);
				}

				return serialSnapshot;
			}

			public override bool FromString(string plain)
			{
				bool readDisplayId = false;
				bool readEnable = false;
				bool readStrength = false;
				bool readOffsetEn = false;
				bool readMat = false;
				uint cur_index = 0;

				// The text is split on newline only, so a header must match exactly, with no
				// trailing space or carriage return. A field whose header is absent keeps its
				// current value.
				string[] keywords = plain.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (string keyword in keywords)
				{
					if (keyword == "DISPLAY ID")
					{
						readDisplayId = true;
						readEnable = false;
						readStrength = false;
						readOffsetEn = false;
						readMat = false;
						continue;
					}
					if (keyword == "ENABLE")
					{
						readDisplayId = false;
						readEnable = true;
						readStrength = false;
						readOffsetEn = false;
						readMat = false;
						continue;
					}
					if (keyword == "STRENGTH")
					{
						readDisplayId = false;
						readEnable = false;
						readStrength = true;
						readOffsetEn = false;
						readMat = false;
						continue;
					}
					if (keyword == "OFFSETEN")
					{
						readDisplayId = false;
						readEnable = false;
						readStrength = false;
						readOffsetEn = true;
						readMat = false;
						continue;
					}
					if (keyword == "MATRIX")
					{
						readDisplayId = false;
						readEnable = false;
						readStrength = false;
						readOffsetEn = false;
						readMat = true;
						continue;
					}
					// A line that is not a header is parsed as a decimal number into the field of
					// the latest header. Later values under a scalar header overwrite earlier
					// ones, and lines before the first header are skipped.
					if (readDisplayId)
					{
						this._displayId = System.Convert.ToUInt32(keyword, 10);
						continue;
					}
					if (readEnable)
					{
						this._enable = System.Convert.ToUInt32(keyword, 10);
						continue;
					}
					if (readStrength)
					{
						this._strength = System.Convert.ToUInt32(keyword, 10);
						continue;
					}
					if (readOffsetEn)
					{
						this._offsetEn = System.Convert.ToUInt32(keyword, 10);
						continue;
					}
					if (readMat)
					{
						// Matrix values fill slots 0, 1, 2 and onward of the existing fixed-length
						// array, and cur_index is not reset if MATRIX appears a second time.
						_matrix[cur_index] = System.Convert.ToUInt32(keyword);
						cur_index = cur_index + 1;
						continue;
					}
					continue;
				}
				// Reaching this line always returns true; a value line that is not a valid
				// unsigned number makes Convert throw before this line is reached.
				return true;
			}
			public override uint GetDisplayId() { return this._displayId; }

			/// <summary>
			/// Only an enable of exactly 0 counts as disabled here.
			/// </summary>
			public bool IsDisabled() { return this._enable == 0; }
		}
		#endregion
	}
}
