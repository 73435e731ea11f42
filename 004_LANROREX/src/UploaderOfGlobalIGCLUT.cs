/*
 * Keeps, per display, a record of the last input-gamma lookup table sent to the device: three
 * 256-entry red, green and blue arrays wrapped in a CallTrace. A table can come from arrays or
 * from three files, and uploading it both records the trace and calls the device. A CallTrace can
 * write itself to a line-based text form and read that form back. For adjustments, the first
 * adjustment of a display clones its current trace as a baseline. Each later adjustment remaps a
 * fresh copy of that baseline, so adjustments never compound, until a direct upload clears the
 * baseline.
 */
namespace LANROREX
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

    public partial class UploaderOfGlobalIGCLUT : BaseUploaderOfGlobalCapability, IUploaderOfGlobalIGCLUT
    {
	    /// <summary>
	    /// Sizes every array this class allocates, but FromString expects exactly 256 values per
	    /// channel regardless of this value.
	    /// </summary>
	    public static int LUTSIZE = 256;
        /// <summary>
        /// Per-display untouched trace used as the source of every adjustment; set to null by a
        /// direct upload.
        /// </summary>
        public Dictionary<System.UInt32, UploaderOfGlobalIGCLUT.CallTrace> _callTraceBeforeAdjustment = new Dictionary<System.UInt32, UploaderOfGlobalIGCLUT.CallTrace>();
        /// <summary>
        /// True once a baseline has been captured for the display; a direct upload resets it to
        /// false so the next adjustment starts from the new table.
        /// </summary>
        public Dictionary<System.UInt32, bool> _adjusted = new Dictionary<System.UInt32, bool>();
			
        public partial class CallTrace : BaseCallTrace
		{
            /// <summary>
            /// Blank trace with zero-filled arrays, meant to be filled by FromString.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _valsR = new ushort[LUTSIZE];
                _valsG = new ushort[LUTSIZE];
                _valsB = new ushort[LUTSIZE];
            }

            /// <summary>
            /// Keeps the given array references, not copies, so later changes by the caller show
            /// through this trace.
            /// </summary>
            public CallTrace(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB)
            {
                _displayId = displayId;
                _valsR = valsR;
                _valsG = valsG;
                _valsB = valsB;
            }

            private System.UInt32 _displayId;
            private System.UInt16[] _valsR;
            private System.UInt16[] _valsG;
            private System.UInt16[] _valsB;

            /// <summary>
            /// Re-sends only this trace's display, with disableBeforeUpload false.
            /// </summary>
            public override void UploadSelf(IApiDevice device) {
				List<System.UInt32> displayIds = new List<System.UInt32>();
				displayIds.Add(_displayId);
                device.UploadGlobalIGCLUT(displayIds, _valsR, _valsG, _valsB, false);
			}

            /// <summary>
            /// Array.Clone gives each channel its own copy of the ushort values, so editing the
            /// clone leaves the original unchanged.
            /// </summary>
            public override ICallTrace Clone() { return new UploaderOfGlobalIGCLUT.CallTrace(_displayId, _valsR.Clone() as UInt16[], _valsG.Clone() as UInt16[], _valsB.Clone() as UInt16[]); }

            [return: MarshalAs(UnmanagedType.U1)]
			public override bool op_Equality(ICallTrace other) {
                if ((object)other == null) { return false; }
				UploaderOfGlobalIGCLUT.CallTrace that_ = other as UploaderOfGlobalIGCLUT.CallTrace;

                if (_displayId != that_.GetDisplayId()) { return false; }
                UInt16[] pR, pG, pB;

                pR = that_._valsR;
                if (this._valsR.Length != pR.Length) { return false; }
                pG = that_._valsG;
                if (this._valsG.Length != pG.Length) { return false; }
                pB = that_._valsB;
                if (this._valsB.Length != pB.Length) { return false; }

                for (UInt16 i = 0; i < pR.Length; ++i) {
                    if (this._valsR[i] != pR[i]) { return false; }
                    if (this._valsG[i] != pG[i]) { return false; }
                    if (this._valsB[i] != pB[i]) { return false; }
				}
				return true;
			}

			/// <summary>
			/// Writes the display id, then each channel between BEGIN and END marker lines, one
			/// decimal value per line. For example, display 2 starts "DISPLAY ID\n2\nRED BEGIN\n"
			/// followed by 256 red values.
			/// </summary>
			public override string ToString() {
				string plain = "";

				plain += "DISPLAY ID\n";
				plain += string.Format("{0,0:D}\n", _displayId);
				plain += "RED BEGIN\n";
                foreach (System.UInt16 val in  _valsR) plain += string.Format("{0,0:D}\n", val);
				plain += "RED END\n";
				plain += "GREEN BEGIN\n";
                foreach (System.UInt16 val in  _valsG) plain += string.Format("{0,0:D}\n", val);
				plain += "GREEN END\n";
				plain += "BLUE BEGIN\n";
                foreach (System.UInt16 val in  _valsB) plain += string.Format("{0,0:D}\n", val);
				plain += string.Format("BLUE END\n");

				return plain;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public override bool FromString(string plain) {

                DBG.Assert(_valsR != null && _valsG != null && _valsB != null,
					"UploaderOfGlobalIGCLUT::CallTrace::FromString():\nThis CallTrace has not been initialized\n");

                bool displayIDFlag = false, redBeginFlag = false, greenBeginFlag = false, blueBeginFlag = false;
                UInt16 redCount = 0, greenCount = 0, blueCount = 0;

				char[] delimiters = { '\n' };
				string[] splitLines = plain.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < splitLines.Length; ++i) {
					string line = splitLines[i];
					if (line == "DISPLAY ID") {
                        displayIDFlag = true;
                        redBeginFlag = false;
                        greenBeginFlag = false;
                        blueBeginFlag = false;
                        redCount = 0;
					}
					else if (line == "RED BEGIN") {
                        displayIDFlag = false;
                        redBeginFlag = true;
                        greenBeginFlag = false;
                        blueBeginFlag = false;
                        redCount = 0;
					}
					else if (line == "RED END") {
                        displayIDFlag = false;
                        redBeginFlag = false;
                        greenBeginFlag = false;
                        blueBeginFlag = false;
					}
					else if (line == "GREEN BEGIN") {
                        displayIDFlag = false;
                        redBeginFlag = false;
                        greenBeginFlag = true;
                        blueBeginFlag = false;
                        greenCount = 0;
					}
					else if (line == "GREEN END") {
                        displayIDFlag = false;
                        redBeginFlag = false;
                        greenBeginFlag = false;
                        blueBeginFlag = false;
					}
					else if (line == "BLUE BEGIN") {
                        displayIDFlag = false;
                        redBeginFlag = false;
                        greenBeginFlag = false;
                        blueBeginFlag = true;
                        blueCount = 0;
					}
					else if (line == "BLUE END") {
                        displayIDFlag = false;
                        redBeginFlag = false;
                        greenBeginFlag = false;
                        blueBeginFlag = false;
					}
					else {
                        UInt16 val = Convert.ToUInt16(line, 10);
                        // A 257th value in an open channel is refused here before the array write
                        // would go out of range.
                        if (redBeginFlag && redCount == 256 || greenBeginFlag && greenCount == 256 || blueBeginFlag && blueCount == 256) { return false; }

                        // The id is parsed as UInt16 like the table entries, so only ids up to
                        // 65535 can be read back.
                        if (displayIDFlag) { this._displayId = val; }
                        else if (redBeginFlag) { this._valsR[redCount++] = val; }
                        else if (greenBeginFlag) { this._valsG[greenCount++] = val; }
                        else if (blueBeginFlag) { this._valsB[blueCount++] = val; }
					}
				}

                // Fails unless every channel received exactly 256 values; the arrays may already
                // be partly overwritten when false is returned.
                if (redCount != 256 || greenCount != 256 || blueCount != 256) { return false; }
                return true;
			}

            public override UInt32 GetDisplayId() { return _displayId; }
            public UInt16[] GetValsR() { return _valsR; }
            public UInt16[] GetValsG() { return _valsG; }
            public UInt16[] GetValsB() { return _valsB; }

		}

		/// <summary>
		/// Replays ready-made traces through the base class; it leaves the baseline and adjusted
		/// maps untouched, which is why adjustments upload through it.
		/// </summary>
		public virtual void UploadGlobalIGCLUT(List<ICallTrace> callTraces) { Upload(callTraces); }
		/// <summary>
		/// All listed displays get traces that share the same three arrays. Clearing the baseline
		/// and flag makes this table the starting point for the next adjustment. The device then
		/// gets one call for the whole list.
		/// </summary>
		public virtual void UploadGlobalIGCLUT(List<System.UInt32> displayIds, System.UInt16[] valsR, System.UInt16[] valsG, System.UInt16[] valsB, [MarshalAs(UnmanagedType.U1)] bool disableBeforeUpload) {

			foreach (UInt32 displayId in displayIds) {
				this._callTraces[displayId] = new UploaderOfGlobalIGCLUT.CallTrace(displayId, valsR, valsG, valsB);

                this._callTraceBeforeAdjustment[displayId] = null;
				this._adjusted[displayId] = false;
			}
			this._apiDevice.UploadGlobalIGCLUT(displayIds, valsR, valsG, valsB, disableBeforeUpload);
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public virtual bool UploadGlobalIGCLUT(List<System.UInt32> displayIds, string fileR, string fileG, string fileB) {
            UInt16[] valsR = new UInt16[LUTSIZE];
            UInt16[] valsG = new UInt16[LUTSIZE];
            UInt16[] valsB = new UInt16[LUTSIZE];

			if (!System.IO.File.Exists(fileR) || !System.IO.File.Exists(fileG) || !System.IO.File.Exists(fileB)) { DBG.Assert(false, "One of the following is missing:\n\n" + fileR + "\n\n" + fileG + "\n\n" + fileB + "\n\n\n\n"); return false; }
            if (false == Utils.GCLUTFile2Array(valsR, fileR, valsR.Length - 1) || false == Utils.GCLUTFile2Array(valsG, fileG, valsG.Length - 1) || false == Utils.GCLUTFile2Array(valsB, fileB, valsB.Length - 1)) { return false; }

            UploadGlobalIGCLUT(displayIds, valsR, valsG, valsB, true);
            return true;
		}

		public virtual ICallTrace GetGlobalIGCLUTcallTrace(System.UInt32 displayId) { return GetCallTrace(displayId); }
		public virtual Dictionary<System.UInt32, ICallTrace> GetGlobalIGCLUTcallTraces() { return GetCallTraces(); }
        public virtual ICallTrace CreateGlobalIGCLUTblankCallTrace(System.UInt32 displayId) { return new UploaderOfGlobalIGCLUT.CallTrace(displayId); }

        /// <summary>
        /// Each value in each channel is replaced by its entry in valsAdjustment, and a value with
        /// no key makes the Dictionary indexer throw. Example: baseline red entry 40 with map
        /// {40→50} is uploaded as 50. A second call with {40→60} yields 60, because it starts again
        /// from the baseline rather than from 50.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT(List<System.UInt32> displayIds, Dictionary<System.UInt16, System.UInt16> valsAdjustment) {
            List<ICallTrace> traces_ = new List<ICallTrace>();

            foreach (UInt32 displayId in displayIds){					
				if (!this._adjusted.ContainsKey(displayId) || _adjusted[displayId] == false) {
					_adjusted[displayId] = true;
					this._callTraceBeforeAdjustment[displayId] = GetCallTrace(displayId).Clone() as UploaderOfGlobalIGCLUT.CallTrace;
				}
				// Cloning keeps the stored baseline unmodified across repeated adjustments.
				UploaderOfGlobalIGCLUT.CallTrace trace = this._callTraceBeforeAdjustment[displayId].Clone() as UploaderOfGlobalIGCLUT.CallTrace;
				UInt16[] valsR = trace.GetValsR();
				UInt16[] valsG = trace.GetValsG();
				UInt16[] valsB = trace.GetValsB();
                DBG.Assert(valsR.GetLength(0) == valsG.GetLength(0) && valsG.GetLength(0) == valsB.GetLength(0));

                Int32 lutlength = valsR.GetLength(0);
                for (Int32 i = 0; i < lutlength; ++i) {
					valsR[i] = valsAdjustment[valsR[i]];
					valsG[i] = valsAdjustment[valsG[i]];
					valsB[i] = valsAdjustment[valsB[i]];
				}
				traces_.Add(trace);
            }

			// Sends all adjusted traces together after every display has been remapped.
			UploadGlobalIGCLUT(traces_);
		}
        /// <summary>
        /// The base class holds the device and the per-display trace map used above.
        /// </summary>
        public UploaderOfGlobalIGCLUT(IApiDevice device) : base(device) { }
    }
}
