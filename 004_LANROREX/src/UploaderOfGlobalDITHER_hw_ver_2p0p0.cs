/*
 * Does the same record-and-forward work as UploaderOfGlobalDITHER, with one more setting, a dither
 * mode, carried through every step. The explicit upload stores one CallTrace per display id,
 * replacing any earlier trace for that id, then makes a single device call for all of the ids. The
 * list overload hands built traces to the base Upload. Each CallTrace replays itself for its own
 * display, compares, clones, and turns itself into key-and-value text and back. In that text the
 * mode is written by name through getDitherModeStr and read back through getDitherMode.
 */
using System;
using System.Collections.Generic;


namespace LANROREX
{
    public partial class UploaderOfGlobalDITHER_hw_ver_2p0p0 : BaseUploaderOfGlobalCapability, IUploaderOfGlobalDITHER_hw_ver_2p0p0
    {
        //generic
        #region IUploaderOfGlobalDITHER_hw_ver_2p0p0 Members
        public virtual void UploadGlobalDITHER_hw_ver_2p0p0(List<ICallTrace> callTraces)
        {
            // Passes traces that were already built to the shared base Upload. These traces carry
            // their own replay in UploadSelf.
            Upload(callTraces);
        }
        public virtual void UploadGlobalDITHER_hw_ver_2p0p0(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable, QDCMTYPES.DITHER_MODE ditherMode)
        {
            // Traces are stored before the device is called, so they keep the new values even if
            // that call throws. All traces from one call share the caller's matrix array, so a
            // later change to it shows in each of them.
            foreach (uint displayId in displayIds)
            {
                _callTraces[displayId] = new CallTrace(
                    displayId,
                    g_y_depth,
                    r_cr_depth,
                    b_cb_depth,
                    temporalEnable,
                    matrix,
                    enable,
                    ditherMode
                );
            }
            // One device call covers every listed display. An empty list records nothing but still
            // makes the call.
            _apiDevice.UploadGlobalDITHER_hw_ver_2p0p0(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable, ditherMode);
        }
        public virtual ICallTrace GetGlobalDITHER_hw_ver_2p0p0callTrace(uint displayId)
        {
            ICallTrace result = GetCallTrace(displayId);
            // Falls back to a fresh blank trace for a display with nothing recorded. Nothing here
            // stores that blank, so each call builds a new one.
            return (result != null) ? result : CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalDITHER_hw_ver_2p0p0callTraces()
        {
            return GetCallTraces();
        }

        #endregion
        #region IUploaderOfGlobalDITHERS Members
        public virtual ICallTrace CreateGlobalDITHER_hw_ver_2p0p0blankCallTrace(uint displayId)
        {
            return new LANROREX.UploaderOfGlobalDITHER_hw_ver_2p0p0.CallTrace(displayId);
        }
        #endregion
        //private
        public UploaderOfGlobalDITHER_hw_ver_2p0p0(IApiDevice device) : base(device) { }

        public partial class CallTrace : BaseCallTrace
        {
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                // Sizes a zeroed matrix like the default array, giving FromString slots to fill
                // and giving Clone and op_Equality a non-null array.
                _matrix = new uint[DITHER_defaults.CreateArray().Length];
            }

            /// <summary>
            /// Keeps the caller's matrix array rather than a copy. Only Clone and the blank
            /// constructor give a trace an array of its own.
            /// </summary>
            public CallTrace(uint displayId, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable, QDCMTYPES.DITHER_MODE ditherMode)
            {
                _displayId = displayId;
                _g_y_depth = g_y_depth;
                _r_cr_depth = r_cr_depth;
                _b_cb_depth = b_cb_depth;
                _temporalEnable = temporalEnable;
                _matrix = matrix;
                _enable = enable;
                _ditherMode = ditherMode;
            }

            public override void UploadSelf(IApiDevice device)
            {
                // Wraps the one display id in a list to reuse the device's list-taking upload.
                List<uint> displayIds = new List<uint>();
                displayIds.Add(_displayId);
                device.UploadGlobalDITHER_hw_ver_2p0p0(displayIds, _g_y_depth, _r_cr_depth, _b_cb_depth, _temporalEnable, _matrix, _enable, _ditherMode);
            }
            public override ICallTrace Clone()
            {
                // Copies the matrix array so the clone is independent. The mode, depths and flags
                // are value types and are copied by assignment.
                return new CallTrace(
                    _displayId, _g_y_depth, _r_cr_depth, _b_cb_depth, _temporalEnable, _matrix.Clone() as uint[], _enable, _ditherMode);
            }

            #region CALL TRACE OPERATIONS
            public override bool op_Equality(ICallTrace other)
            {
                if (other == null) { return false; }
                // The cast has no type check, so passing a trace of another kind throws
                // InvalidCastException.
                CallTrace oth = (CallTrace)other;
                if (_displayId != oth.GetDisplayId()) { return false; }
                if (_g_y_depth != oth._g_y_depth) { return false; }
                if (_r_cr_depth != oth._r_cr_depth) { return false; }
                if (_b_cb_depth != oth._b_cb_depth) { return false; }
                if (_temporalEnable != oth._temporalEnable) { return false; }
                // The mode takes part in equality, so two traces with equal numbers but different
                // modes are unequal.
                if (_ditherMode != oth._ditherMode) { return false; }
                if (_enable != oth._enable) { return false; }
                // Matrices are compared by length, then element by element.
                if (_matrix.Length != oth._matrix.Length) { return false; }
                for (ushort mat = 0; mat < _matrix.Length; ++mat)
                {
                    if (_matrix[mat] != oth._matrix[mat]) { return false; } 
                }
                return true;
            }
            #endregion

            #region TO AND FROM STRING OPERATIONS
            /// <summary>
            /// The first version's layout (a key line, then its value line), with the temporal
            /// value under TEMPORAL_ENABLE and the dither mode by name, as FromString reads it.
            /// </summary>
            public override string ToString()
            {
                string rplain = "";
                rplain += "DISPLAY ID\n";
                rplain += string.Format("{0,0:D}\n", _displayId);
                rplain += "ENABLE\n";
                // True or False, as Convert.ToBoolean reads it back in FromString.
                rplain += string.Format("{0,0:S}\n", _enable.ToString());
                rplain += "R_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _r_cr_depth);
                rplain += "G_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _g_y_depth);
                rplain += "B_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _b_cb_depth);
                rplain += "TEMPORAL_ENABLE\n";
                rplain += string.Format("{0,0:D}\n", _temporalEnable);
                rplain += "DITHER_MODE\n";
                // Only DYNAMIC_DITHER_NORMAL and DYNAMIC_DITHER_NORMAL_ENHANCED have names. Any
                // other mode is written as UNKNOWN and comes back from FromString as
                // DITHER_MODE_MAX.
                rplain += getDitherModeStr(_ditherMode) + "\n";
                rplain += "MATRIX\n";
                foreach (uint me in _matrix)
                { rplain += string.Format("{0,0:D}\n", me); }
                return rplain;
            }
            public override bool FromString(string plain)
            {
                // At most one flag is set at a time. Each key line picks the field that the
                // following value lines fill.
                bool ongotDISPLAYIDLINE = false;
                bool ongotggyDEPTHLINE = false;
                bool onrcrDEPTHLINE = false;
                bool ongotbcbDEPTHLINE = false;
                bool ongotENABLELINE = false;
                bool ongotTEMPORALLINE = false;
                bool ongotDITHERMODELINE = false;
                bool ongotMATRIXLINE = false;
                // Starts at slot zero on every call, so matrix values overwrite the array from the
                // front. Slots beyond the last value read keep their old contents.
                int matrixCount = 0;
                // Blank lines are dropped, including the empty piece after ToString's trailing
                // newline.
                string[] lines = plain.Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
                for (int c = 0; c < lines.Length; ++c)
                {
                    // Keys are matched exactly, case included, and in any order. Lines before the
                    // first key find no flag set and are ignored.
                    if (lines[c] == "DISPLAY ID")
                    { //have display id data on next line...
                        ongotDISPLAYIDLINE = true;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "ENABLE")
                    { //have enable data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = true;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "G_STRENGTH")
                    { //have ggy_depth data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = true;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "R_STRENGTH")
                    { //have rcr_depth data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = true;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "B_STRENGTH")
                    { //have bcb_depth data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = true;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "TEMPORAL_ENABLE")
                    { //have temporal data next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = true;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "DITHER_MODE")
                    { //have dither mode data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = true;
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "MATRIX")
                    { //have matrix data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
                        ongotDITHERMODELINE = false;
                        ongotMATRIXLINE = true;
                    }
                    else if (ongotDISPLAYIDLINE)
                    { _displayId = System.Convert.ToUInt32(lines[c]); }
                    else if (ongotENABLELINE)
                    { _enable = System.Convert.ToBoolean(lines[c]); }
                    else if (ongotggyDEPTHLINE)
                    { _g_y_depth = System.Convert.ToUInt32(lines[c]); }
                    else if (onrcrDEPTHLINE)
                    { _r_cr_depth = System.Convert.ToUInt32(lines[c]); }
                    else if (ongotbcbDEPTHLINE)
                    { _b_cb_depth = System.Convert.ToUInt32(lines[c]); }
                    else if (ongotTEMPORALLINE)
                    { _temporalEnable = System.Convert.ToUInt32(lines[c]); }
                    else if (ongotDITHERMODELINE)
                    { _ditherMode = getDitherMode(lines[c]); }
                    else if (ongotMATRIXLINE)
                    { _matrix[matrixCount++] = System.Convert.ToUInt32(lines[c]); }
                }
                // Always reports success. Bad numbers or booleans throw from their conversion
                // instead, leaving the fields read before them already changed.
                return true;
            }
            #endregion

            #region LANROREX SPECIFIC
            public override uint GetDisplayId()
            {
                return _displayId;
            }
            #endregion

            /// <summary>
            /// Gives INTERLEAVE and LUMA for the two named modes. getDitherMode below turns exactly
            /// those two names back into the same modes.
            /// </summary>
            public string getDitherModeStr(QDCMTYPES.DITHER_MODE ditherMode)
            {
                switch (ditherMode) {
                case QDCMTYPES.DITHER_MODE.DYNAMIC_DITHER_NORMAL:          return "INTERLEAVE";
                case QDCMTYPES.DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED: return "LUMA";
                }
                // Every other mode, DITHER_MODE_MAX included, is written as UNKNOWN.
                return "UNKNOWN";
            }
            /// <summary>
            /// Matching is exact and case-sensitive, so luma, or a name with trailing spaces, falls
            /// through.
            /// </summary>
            public QDCMTYPES.DITHER_MODE getDitherMode(string str) {
                if (str == "INTERLEAVE") {
                    return QDCMTYPES.DITHER_MODE.DYNAMIC_DITHER_NORMAL;
                }
                else if (str == "LUMA") {
                    return QDCMTYPES.DITHER_MODE.DYNAMIC_DITHER_NORMAL_ENHANCED;
                }
                // Marks an unrecognised name. The trace keeps this value and passes it to the
                // device when UploadSelf replays it.
                return QDCMTYPES.DITHER_MODE.DITHER_MODE_MAX;
            }

            private uint _displayId;
            private uint _g_y_depth;
            private uint _r_cr_depth;
            private uint _b_cb_depth;
            private uint _temporalEnable;
            /// <summary>
            /// Part of equality, cloning and replay. In text it appears as a name, not a number.
            /// </summary>
            private QDCMTYPES.DITHER_MODE _ditherMode;
            private uint[] _matrix;
            private bool _enable;
        }
    }
}
