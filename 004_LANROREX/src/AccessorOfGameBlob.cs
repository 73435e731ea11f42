/*
 * Defines the nested CallTrace, which holds one display's game blob setting: a display id, an
 * enable flag and the blob text. It compares these values, writes them as "key line, value line"
 * text that FromString reads back, clones itself, and uploads itself to a device as a one-display
 * list.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
	partial class AccessorOfGameBlob
	{
		// Class CallTrace, A.K.A. BlobType0, as in QDCM callTrace semantics:
		public partial class CallTrace : BaseCallTrace
		{
			public CallTrace(UInt32 displayId)
			{
				_displayId = displayId;
			}

			public CallTrace(UInt32 displayId, String blob, Boolean enable)
			{
				_displayId = displayId;
				_blob = blob;
				_enable = enable;
			}

			private UInt32 _displayId;
			private Boolean _enable;
			private String _blob;

			/// <summary>
			/// All three fields must match. other must be an AccessorOfGameBlob.CallTrace, because
			/// any other ICallTrace implementation makes the cast throw InvalidCastException.
			/// </summary>
			public override Boolean op_Equality(ICallTrace other) {
				if (other == null) {
					return false;
				}
				AccessorOfGameBlob.CallTrace downCastedOther = (AccessorOfGameBlob.CallTrace) other;
				if (this._displayId != downCastedOther._displayId) {
					return false;
				}
				if (this._enable != downCastedOther._enable) {
					return false;
				}
				// C# string != compares by content, so two traces built from equal blob text are
				// equal.
				if (this._blob != downCastedOther._blob) {
					return false;
				}
				return true;
			}

			/* In order, data members are stored in the following pattern:

					  <KEY>\n
					  <VALUE>\n

				*** THAT IS: Each KEY on a LINE SHARED SOLELY WITH CORRESPONDING VALUE! ***

			  */
			public override String ToString()
			{
				String result = "";
				result += "DISPLAY ID\n";
				// Alignment 0 adds no padding, so display 7 is written as "7".
				result += String.Format("{0,0:D}\n", this._displayId);

				result += "ENABLE\n";
				// Boolean does not take the S format, so this writes "True" or "False", which
				// Convert.ToBoolean in FromString parses back.
				result += String.Format("{0,0:S}\n", this._enable);

				result += "BLOB\n";
				// The blob is the last value and gets no trailing newline. Blob text that holds a
				// newline comes back as only its last non-empty line, because FromString assigns
				// each data line after BLOB in turn.
				result += _blob;

				return result;
			}

			public override Boolean FromString(String plain) {
				Char[] separator= new Char[] {'\n'};
				// RemoveEmptyEntries drops blank lines. An empty blob therefore leaves no data
				// token, and _blob keeps whatever value it had before.
				String[] tokens = plain.Split(separator, StringSplitOptions.RemoveEmptyEntries);

				// The most recent key line decides which field the next data line fills. Data
				// lines that come before any key are ignored.
				Boolean nextTokenIsDisplayId= false, nextTokenIsEnable= false, nextTokenIsBlob= false ;

				for (int i= 0; i < tokens.Length; i++) {
					String token = tokens[i];

					if (token == "DISPLAY ID") {
						nextTokenIsDisplayId= true; 
						nextTokenIsEnable= false;
						nextTokenIsBlob= false;
					} else if (token == "ENABLE") {
						nextTokenIsDisplayId= false; 
						nextTokenIsEnable= true;
						nextTokenIsBlob= false;
					} else if (token == "BLOB") {
						nextTokenIsDisplayId= false; 
						nextTokenIsEnable= false;
						nextTokenIsBlob= true;
					} else {
						// DATA
						if (nextTokenIsDisplayId) {
							// Convert.ToUInt32 throws on non-numeric or out-of-range text. Every
							// input that parses ends with a true result.
							this._displayId= Convert.ToUInt32(token);
						} else if (nextTokenIsEnable) {
							this._enable= Convert.ToBoolean(token);
						} else if (nextTokenIsBlob) {
							this._blob= token;
						}
					}
				}
				return true;
			}

			public override ICallTrace Clone()
			{
				AccessorOfGameBlob.CallTrace copy= new AccessorOfGameBlob.CallTrace(_displayId, _blob, _enable);
				return copy;
			}

			/// <summary>
			/// The device call takes a list of displays, so the trace wraps its own id in a
			/// one-item list.
			/// </summary>
			public override void UploadSelf(IApiDevice device) {
				List<UInt32> displayIds= new List<UInt32>();
				displayIds.Add(this._displayId);
				device.SetGameBlob(displayIds, this._blob, this._enable);
			}

			public override UInt32 GetDisplayId() {
				return _displayId;
			}
		}
	}

} // namespace QDCM
