/*
 * Handles PCCM matrices, one per display id. A file can be test-parsed into a throwaway matrix, or
 * parsed into a given one, through PCCMatrixUtils. UploadGlobalPCCM records one CallTrace per
 * display, replacing any earlier one, then forwards a single call for all of the ids to the
 * device. RevealUploadedGlobalPCCM returns the matrix recorded here, while GetGlobalPCCM asks the
 * device. ScalePCCMOrderTerms returns a copy with its higher-order terms scaled and its constant
 * capped. Each CallTrace replays, clones, compares and turns itself into colon-keyed text and
 * back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace LANROREX
{
    public partial class UploaderOfGlobalPCCM : BaseUploaderOfGlobalCapability, IUploaderOfGlobalPCCM
    {
        //generic
        #region IUploaderOfGlobalPCCM Members
        public virtual bool CanUploadGlobalPCCMfrom(string filePCCM)
        {
            // The parsed matrix is discarded. Only whether parsing succeeded is returned.
            QDCMTYPES.PCCM pccm = new QDCMTYPES.PCCM();
            return PopulatePCCMFromFile(filePCCM, pccm);
        }
        public virtual bool PopulatePCCMFromFile(string filePCCM, QDCMTYPES.PCCM pccm)
        {
            return PCCMatrixUtils.PopulatePCCMFromFile(filePCCM, pccm);
        }
        public virtual void UploadGlobalPCCM(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }
        public virtual void UploadGlobalPCCM(List<uint> displayIds, QDCMTYPES.PCCM pccm, bool disableBeforeUpload)
        {
            // Traces are stored before the device call. All traces from one call hold the caller's
            // matrix object itself, and RevealUploadedGlobalPCCM hands that object back, so
            // changing it later changes what is recorded.
            foreach (uint displayId in displayIds)
            {
                _callTraces[displayId] = new CallTrace(
                    displayId,
                    pccm,
                    disableBeforeUpload
                );
            }
            _apiDevice.UploadGlobalPCCM(displayIds, pccm, disableBeforeUpload);
        }
        public virtual QDCMTYPES.PCCM RevealUploadedGlobalPCCM(uint displayId)
        {
            // Null means nothing was recorded here for this display. It says nothing about what
            // the device holds, which GetGlobalPCCM asks for.
            if (!_callTraces.ContainsKey(displayId))
            {
                return null;
            }
            // The as-cast gives null for a trace of another type, which the assert then reports.
            CallTrace ct = _callTraces[displayId] as CallTrace;
            DBG.Assert(ct != null, "Coding error! _callTraces[displayId] must be a UploaderOfGlobalPCCM::CallTrace^");
            return ct.RevealPCCM();
        }
        public virtual ICallTrace GetGlobalPCCMcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }
        public virtual Dictionary<uint, ICallTrace> GetGlobalPCCMcallTraces()
        {
            return GetCallTraces();
        }
        public virtual QDCMTYPES.PCCM GetGlobalPCCM(uint displayId)
        {
            return _apiDevice.GetGlobalPCCM(displayId);
        }
        #endregion
        #region IUploaderOfGlobalPCCMS Members
        public virtual ICallTrace CreateGlobalPCCMblankCallTrace(uint displayId)
        {
            return new LANROREX.UploaderOfGlobalPCCM.CallTrace(displayId);
        }

        #endregion
        //private
        public UploaderOfGlobalPCCM(IApiDevice device) : base(device) { }
        /// <summary>
        /// Returns a new matrix and leaves the input unchanged. Linear terms are copied. Each
        /// two-factor term (rg, gb, rb, rr, gg, bb) is multiplied by 2^8 = 256, and rgb by 2^16 =
        /// 65536. For example, rg = 0.5 becomes 128, and rgb = 0.001 becomes 65.536.
        /// </summary>
        public QDCMTYPES.PCCM ScalePCCMOrderTerms(QDCMTYPES.PCCM pccm)
        {

            QDCMTYPES.PCCM scaled = new QDCMTYPES.PCCM();
            double pow8 = Math.Pow(2.0, 8.0);
            double pow16 = Math.Pow(2.0, 16.0);
            scaled.r.r = pccm.r.r;
            scaled.g.r = pccm.g.r;
            scaled.b.r = pccm.b.r;
            scaled.r.g = pccm.r.g;
            scaled.g.g = pccm.g.g;
            scaled.b.g = pccm.b.g;
            scaled.r.b = pccm.r.b;
            scaled.g.b = pccm.g.b;
            scaled.b.b = pccm.b.b;
            scaled.r.rg = pccm.r.rg * pow8;
            scaled.g.rg = pccm.g.rg * pow8;
            scaled.b.rg = pccm.b.rg * pow8;
            scaled.r.gb = pccm.r.gb * pow8;
            scaled.g.gb = pccm.g.gb * pow8;
            scaled.b.gb = pccm.b.gb * pow8;
            scaled.r.rb = pccm.r.rb * pow8;
            scaled.g.rb = pccm.g.rb * pow8;
            scaled.b.rb = pccm.b.rb * pow8;
            scaled.r.rr = pccm.r.rr * pow8;
            scaled.g.rr = pccm.g.rr * pow8;
            scaled.b.rr = pccm.b.rr * pow8;
            scaled.r.gg = pccm.r.gg * pow8;
            scaled.g.gg = pccm.g.gg * pow8;
            scaled.b.gg = pccm.b.gg * pow8;
            scaled.r.bb = pccm.r.bb * pow8;
            scaled.g.bb = pccm.g.bb * pow8;
            scaled.b.bb = pccm.b.bb * pow8;
            scaled.r.rgb = pccm.r.rgb * pow16;
            scaled.g.rgb = pccm.g.rgb * pow16;
            scaled.b.rgb = pccm.b.rgb * pow16;
            // The constant is multiplied by 16 and capped at 4095: 100 becomes 1600, while 300
            // would be 4800 and becomes 4095. Only the upper bound is applied, so a negative
            // constant stays negative.
            scaled.r.c = Math.Min(pccm.r.c * 16.0, 4095.0);
            scaled.g.c = Math.Min(pccm.g.c * 16.0, 4095.0);
            scaled.b.c = Math.Min(pccm.b.c * 16.0, 4095.0);
            return scaled;
        }

        public partial class CallTrace : BaseCallTrace
        {
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
            }

            /// <summary>
            /// Keeps the caller's matrix object rather than a copy.
            /// </summary>
            public CallTrace(uint displayId, QDCMTYPES.PCCM pccm, bool disableBeforeUpload)
            {
                _displayId = displayId;
                _pccm = pccm;
                _disableBeforeUpload = disableBeforeUpload;
            }

            /// <summary>
            /// Replays this trace on its own display only, with the stored disable flag. A trace
            /// with no matrix (a blank one, as a mode saved before any PCC upload holds) uploads
            /// nothing, so the display keeps its PCC.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                if (_pccm == null) { return; }
                List<uint> displayIds = new List<uint>();
                displayIds.Add(_displayId);
                device.UploadGlobalPCCM(displayIds, _pccm, _disableBeforeUpload);
            }
            public override ICallTrace Clone()
            {
                // The matrix is copied through its own Clone method. The id and flag are value
                // types.
                return new CallTrace(
                    _displayId, _pccm.Clone(), _disableBeforeUpload);
            }

            #region CALL TRACE OPERATIONS
            public override bool op_Equality(ICallTrace other)
            {
                if (other == null) { return false; }
                // The cast has no type check, so passing a trace of another kind throws
                // InvalidCastException.
                CallTrace oth = (CallTrace)other;
                if (_displayId != oth.GetDisplayId()) { return false; }
                // Matrices are compared with the PCCM type's == operator.
                if (!(_pccm == oth._pccm)) { return false; }
                if (_disableBeforeUpload != oth._disableBeforeUpload) { return false; }
                return true;
            }
            #endregion

            #region TO AND FROM STRING OPERATIONS
            /// <summary>
            /// Each line is a key, a colon and a value. For example: DISPLAY ID:2, then PCCM:[33
            /// comma-separated numbers], then DisableBeforeUpload:False with no trailing newline.
            /// With no matrix, PCCMToString adds nothing, not even its newline, so the flag's key
            /// follows PCCM: on the same line.
            /// </summary>
            public override string ToString()
            {
                string rplain = "";
                rplain += "DISPLAY ID"; rplain += ":";
                rplain += string.Format("{0,0:D}\n", _displayId);
                rplain += "PCCM"; rplain += ":";
                rplain += PCCMToString();
                rplain += "DisableBeforeUpload"; rplain += ":";
                rplain += _disableBeforeUpload.ToString();
                return rplain;
            }
            public override bool FromString(string plain)
            {
                string[] lines = plain.Split(new char[]{'\n'}, StringSplitOptions.RemoveEmptyEntries);
                for (int c = 0; c < lines.Length; ++c)
                {
                    // Lines without a colon, and lines with unknown keys, are skipped.
                    string[] bits = lines[c].Split(new char[]{':'});
                    if (bits != null && bits.Length >= 2)
                    {
                        if (bits[0] == "DISPLAY ID")
                        { _displayId = uint.Parse(bits[1]); }
                        else if (bits[0] == "PCCM")
                        { ParsePCCM(lines[c].Substring(bits[0].Length + 1)); }
                        else if (bits[0] == "DisableBeforeUpload")
                        { _disableBeforeUpload = bool.Parse(bits[1]); }
                    }
                }
                // Always reports success. Malformed values throw instead.
                return true;
            }
            #endregion

            #region LANROREX SPECIFIC
            public override uint GetDisplayId()
            {
                return _displayId;
            }
            /// <summary>
            /// Returns the stored object itself, so a caller changing it changes this trace.
            /// </summary>
            public QDCMTYPES.PCCM RevealPCCM() { return _pccm; }
            #endregion

            #region PRIVATE UTILITY METHODS
            private string PCCVToString(QDCMTYPES.PCCV v)
            {
                string rplain = "";
                // F15 with the invariant culture gives fifteen decimals and a point as the decimal
                // separator in any locale, so commas stay free to divide the values. For example,
                // 1 is written as 1.000000000000000.
                rplain += v.r.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.g.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.b.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.rg.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.gb.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.rb.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.rr.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.gg.ToString("F15", CultureInfo.InvariantCulture) + ",";
                rplain += v.bb.ToString("F15", CultureInfo.InvariantCulture) + ",";
                // Writes eleven values per row, in the order ParsePCCM reads them back.
                rplain += v.rgb.ToString("F15", CultureInfo.InvariantCulture) + "," + v.c.ToString("F15", CultureInfo.InvariantCulture);
                return rplain;
            }
            private string PCCMToString()
            {
                // With no matrix nothing is written. ParsePCCM recognises this case by the missing
                // bracket.
                if (_pccm == null) { return string.Empty; }
                // The three rows form one flat list of 33 values inside brackets.
                string rplain = "[";
                rplain += PCCVToString(_pccm.r) + ",";
                rplain += PCCVToString(_pccm.g) + ",";
                rplain += PCCVToString(_pccm.b);
                rplain += "]\n";
                return rplain;
            }
            /// <summary>
            /// Reads what follows "PCCM:" on its line: the bracketed list PCCMToString writes, back
            /// into a new matrix, or, for a trace with no matrix, the next key and value that
            /// ToString wrote on the same line.
            /// </summary>
            private void ParsePCCM(string plain)
            {
                if (!plain.Trim().StartsWith("["))
                {
                    _pccm = null;
                    // The remainder, such as DisableBeforeUpload:False, is parsed as a line of its
                    // own, so the flag is still read when no matrix was written.
                    FromString(plain);
                    return;
                }
                // Expects 33 values. A shorter list throws IndexOutOfRangeException partway
                // through, after _pccm has already been replaced.
                string[] vals = plain.Trim().TrimStart('[').TrimEnd(']').Split(',');
                _pccm = new QDCMTYPES.PCCM();
                QDCMTYPES.PCCV[] rows = { _pccm.r, _pccm.g, _pccm.b };
                for (int i = 0; i < rows.Length; ++i)
                {
                    QDCMTYPES.PCCV v = rows[i];
                    // Row i starts at offset i * 11: r at 0, g at 11 and b at 22. Within a row,
                    // the order matches PCCVToString.
                    int k = i * 11;
                    v.r = double.Parse(vals[k], CultureInfo.InvariantCulture); v.g = double.Parse(vals[k + 1], CultureInfo.InvariantCulture); v.b = double.Parse(vals[k + 2], CultureInfo.InvariantCulture);
                    v.rg = double.Parse(vals[k + 3], CultureInfo.InvariantCulture); v.gb = double.Parse(vals[k + 4], CultureInfo.InvariantCulture); v.rb = double.Parse(vals[k + 5], CultureInfo.InvariantCulture);
                    v.rr = double.Parse(vals[k + 6], CultureInfo.InvariantCulture); v.gg = double.Parse(vals[k + 7], CultureInfo.InvariantCulture); v.bb = double.Parse(vals[k + 8], CultureInfo.InvariantCulture);
                    v.rgb = double.Parse(vals[k + 9], CultureInfo.InvariantCulture); v.c = double.Parse(vals[k + 10], CultureInfo.InvariantCulture);
                }
            }
            #endregion

            private uint _displayId;
            /// <summary>
            /// Null in a blank trace. UploadSelf then sends nothing, and ToString writes no matrix.
            /// </summary>
            private QDCMTYPES.PCCM _pccm;
            private bool _disableBeforeUpload;
        }
    }
}
