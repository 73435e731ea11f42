/*
 * Keeps, per display id, the last dither settings sent to the device, and sends them on. The
 * explicit UploadGlobalDITHER records one CallTrace for each listed display, replacing any earlier
 * trace for that id, then makes one device call covering all of the ids. The list overload instead
 * hands traces that were already built to the base Upload. Each CallTrace can replay its settings
 * for its one display through UploadSelf, compare itself, clone itself, and write or read itself
 * as key-and-value text, so recorded settings can be saved and restored.
 */
using System;
using System.Collections.Generic;


namespace LANROREX
{
    public partial class UploaderOfGlobalDITHER : BaseUploaderOfGlobalCapability, IUploaderOfGlobalDITHER
    {
        //generic
        #region IUploaderOfGlobalDITHER Members
        public virtual void UploadGlobalDITHER(List<ICallTrace> callTraces)
        {
            // Passes traces that were already built to the shared base Upload. The traces this
            // file builds carry their own replay in UploadSelf.
            Upload(callTraces);
        }
        public virtual void UploadGlobalDITHER(List<uint> displayIds, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable)
        {
            // Traces are written before the device call, so they hold the new values even if that
            // call throws. Every trace from one call keeps the same matrix array the caller
            // passed, so a later change to that array shows in each of them.
            foreach (uint displayId in displayIds)
            {
                _callTraces[displayId] = new CallTrace(
                    displayId,
                    g_y_depth,
                    r_cr_depth,
                    b_cb_depth,
                    temporalEnable,
                    matrix,
                    enable
                );
            }
            // A single device call covers every listed display. An empty list records nothing but
            // still makes the call.
            _apiDevice.UploadGlobalDITHER(displayIds, g_y_depth, r_cr_depth, b_cb_depth, temporalEnable, matrix, enable);
        }
        public virtual ICallTrace GetGlobalDITHERcallTrace(uint displayId)
        {
            ICallTrace result = GetCallTrace(displayId);
            // A display with no recorded trace gets a fresh blank trace. Nothing here stores it,
            // so the next call for that display builds another one.
            return (result != null) ? result : CreateGlobalDITHERblankCallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalDITHERcallTraces()
        {
            return GetCallTraces();
        }

        #endregion
        #region IUploaderOfGlobalDITHERS Members
        public virtual ICallTrace CreateGlobalDITHERblankCallTrace(uint displayId)
        {
            return new LANROREX.UploaderOfGlobalDITHER.CallTrace(displayId);
        }
        #endregion
        //private
        public UploaderOfGlobalDITHER(IApiDevice device) : base(device) { }

        public partial class CallTrace : BaseCallTrace
        {
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                // Sizes a zeroed matrix like the default array. This gives FromString slots to
                // fill, and gives Clone and op_Equality a non-null array to work on.
                _matrix = new uint[DITHER_defaults.CreateArray().Length];
            }

            /// <summary>
            /// Keeps the caller's matrix array as given. Only Clone and the blank constructor give
            /// a trace an array of its own.
            /// </summary>
            public CallTrace(uint displayId, uint g_y_depth, uint r_cr_depth, uint b_cb_depth, uint temporalEnable, uint[] matrix, bool enable)
            {
                _displayId = displayId;
                _g_y_depth = g_y_depth;
                _r_cr_depth = r_cr_depth;
                _b_cb_depth = b_cb_depth;
                _temporalEnable = temporalEnable;
                _matrix = matrix;
                _enable = enable;
            }

            public override void UploadSelf(IApiDevice device)
            {
                // Wraps the single display id in a list so the device's list-taking upload can be
                // reused.
                List<uint> displayIds = new List<uint>();
                displayIds.Add(_displayId);
                device.UploadGlobalDITHER(displayIds, _g_y_depth, _r_cr_depth, _b_cb_depth, _temporalEnable, _matrix, _enable);
            }
            public override ICallTrace Clone()
            {
                // Copies the matrix array so the clone and this trace can change independently.
                // Every other field is a value type and is copied by assignment.
                return new CallTrace(
                    _displayId, _g_y_depth, _r_cr_depth, _b_cb_depth, _temporalEnable, _matrix.Clone() as uint[], _enable);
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
                if (_enable != oth._enable) { return false; }
                // Matrices are compared by length first, then element by element, so two different
                // arrays with the same contents count as equal.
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
            /// Each key is written on its own line, followed by its value line. R_STRENGTH,
            /// G_STRENGTH and B_STRENGTH carry the r_cr, g_y and b_cb depths, and MODE carries
            /// temporalEnable. For example, display 1, enabled, depths 6, 6 and 6, mode 1 and
            /// matrix {0, 8} become DISPLAY ID, 1, ENABLE, True, R_STRENGTH, 6, G_STRENGTH, 6,
            /// B_STRENGTH, 6, MODE, 1, MATRIX, 0, 8, one item per line.
            /// </summary>
            public override string ToString()
            {
                string rplain = "";
                rplain += "DISPLAY ID\n";
                rplain += string.Format("{0,0:D}\n", _displayId);
                rplain += "ENABLE\n";
                // bool.ToString yields True or False, which Convert.ToBoolean in FromString reads
                // back.
                rplain += string.Format("{0,0:S}\n", _enable.ToString());
                rplain += "R_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _r_cr_depth);
                rplain += "G_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _g_y_depth);
                rplain += "B_STRENGTH\n";
                rplain += string.Format("{0,0:D}\n", _b_cb_depth);
                rplain += "MODE\n";
                rplain += string.Format("{0,0:D}\n", _temporalEnable);
                rplain += "MATRIX\n";
                foreach (uint me in _matrix)
                { rplain += string.Format("{0,0:D}\n", me); }
                return rplain;
            }
            public override bool FromString(string plain)
            {
                // At most one of these flags is set at a time. A key line selects which field the
                // following value lines go to.
                bool ongotDISPLAYIDLINE = false;
                bool ongotggyDEPTHLINE = false;
                bool onrcrDEPTHLINE = false;
                bool ongotbcbDEPTHLINE = false;
                bool ongotENABLELINE = false;
                bool ongotTEMPORALLINE = false;
                bool ongotMATRIXLINE = false;
                // Restarts at slot zero on each call, so matrix values overwrite the existing
                // array from the front. Slots past the last value read keep their old contents.
                int matrixCount = 0;
                // Dropping empty entries skips blank lines, including the empty piece after the
                // trailing newline that ToString writes.
                string[] lines = plain.Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
                for (int c = 0; c < lines.Length; ++c)
                {
                    // Keys are matched exactly, case included, and may come in any order. Lines
                    // before the first key find no flag set and are ignored.
                    if (lines[c] == "DISPLAY ID")
                    { //have display id data on next line...
                        ongotDISPLAYIDLINE = true;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = false;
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
                        ongotMATRIXLINE = false;
                    }
                    else if (lines[c] == "MODE")
                    { //have temporal data on next line...
                        ongotDISPLAYIDLINE = false;
                        ongotggyDEPTHLINE = false;
                        onrcrDEPTHLINE = false;
                        ongotbcbDEPTHLINE = false;
                        ongotENABLELINE = false;
                        ongotTEMPORALLINE = true;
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
                    else if (ongotMATRIXLINE)
                    { _matrix[matrixCount++] = System.Convert.ToUInt32(lines[c]); }
                }
                // Reaching this point always reports success. Bad text shows up instead as an
                // exception from a conversion, with the fields read before it already changed.
                return true;
            }
            #endregion

            #region LANROREX SPECIFIC
            public override uint GetDisplayId()
            {
                return _displayId;
            }
            #endregion

            private uint _displayId;
            private uint _g_y_depth;
            private uint _r_cr_depth;
            private uint _b_cb_depth;
            /// <summary>
            /// Written and read under the MODE key.
            /// </summary>
            private uint _temporalEnable;
            private uint[] _matrix;
            private bool _enable;
        }
    }
}
