/*
 * Records and uploads a per-display global IGC lookup table made of 257 red, green and blue
 * entries plus a dither configuration of strength and enable flag. A direct upload splits the
 * IGC_DITHERCONFIG into those two values, stores one CallTrace per display in the shared
 * _callTraces map, clears that display's adjustment snapshot, and then sends everything to the
 * IApiDevice in one call. The file overload loads three tables and takes the same path with
 * dithering off. Adjust snapshots a display's current trace once, remaps a copy of it through a
 * value map, and replays the copies through the shared Upload. CallTrace converts itself to and
 * from a line-based text form and compares field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using QDCMTYPES;

namespace LANROREX
{
    public partial class UploaderOfGlobalIGCLUT_hw_ver_2p0p0 : BaseUploaderOfGlobalCapability,
        IUploaderOfGlobalIGCLUT_hw_ver_2p0p0
    {
        /// <summary>
        /// Entries per colour channel; blank CallTraces allocate their three arrays with this size.
        /// </summary>
        public static int LUTSIZE = 257;

        public UploaderOfGlobalIGCLUT_hw_ver_2p0p0(IApiDevice device) : base(device)
        {
        }

        /// <summary>
        /// Replays already built traces through the shared Upload; unlike the array overload, it
        /// leaves the adjustment snapshot and flag as they are.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_2p0p0(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// The config's fields are read for each display and again for the device call, so a null
        /// config fires the assertion and then throws when it is dereferenced.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, IGC_DITHERCONFIG igcDitherConfig)
        {
            DBG.Assert(igcDitherConfig != null);
            foreach (uint current in displayIds)
            {
                // Each trace keeps the strength and enable flag as separate fields, but all the
                // traces share the caller's arrays, because the constructor keeps references.
                _callTraces[current] = new CallTrace(current, valsR, valsG, valsB, igcDitherConfig.strength, igcDitherConfig.enable);
                // Clearing the snapshot and flag makes the next Adjust start from this table
                // rather than from an older one.
                _callTraceBeforeAdjustment[current] = null;
                _adjusted[current] = false;
            }
            // One device call covers the whole display list, and it is made after the traces are
            // recorded.
            _apiDevice.UploadGlobalIGCLUT_hw_ver_2p0p0(displayIds, valsR, valsG, valsB, igcDitherConfig.strength, igcDitherConfig.enable);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, string fileR, string fileG, string fileB)
        {
            // Each channel buffer holds 257 entries, the same as LUTSIZE's initial value.
            var valsR = new ushort[257];
            var valsG = new ushort[257];
            var valsB = new ushort[257];
            // A missing file fires the debug assertion that lists all three paths, and the method
            // returns false with nothing read or uploaded.
            if (!File.Exists(fileR) || !File.Exists(fileG) || !File.Exists(fileB))
            {
                string text = "\n\n";
                DBG.Assert(false, "One of the following is missing:\n\n" + fileR + text + fileG + text + fileB + "\n\n\n\n");
                return false;
            }
            // The || chain stops at the first channel that fails to load, so later files are
            // skipped and nothing is uploaded.
            if (!Utils.GCLUTFile2Array(valsR, fileR, 256) || !Utils.GCLUTFile2Array(valsG, fileG, 256) || !Utils.GCLUTFile2Array(valsB, fileB, 256))
            {
                return false;
            }
            // This assertion fires on every successful load before the upload.
            DBG.Assert(false, "Can Dither Strength be assumed to be 0?");
            // File loads always upload with dithering disabled and a strength of 0.
            UploadGlobalIGCLUT_hw_ver_2p0p0(displayIds, valsR, valsG, valsB, new IGC_DITHERCONFIG(false, 0u));
            return true;
        }

        public virtual ICallTrace GetGlobalIGCLUT_hw_ver_2p0p0_callTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_2p0p0_callTraces()
        {
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalIGCLUT_hw_ver_2p0p0_blankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        /// <summary>
        /// Remaps each listed display's table through valsAdjustment, which maps an entry value to
        /// its replacement value.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT_hw_ver_2p0p0(List<uint> displayIds, Dictionary<ushort, ushort> valsAdjustment)
        {
            var list = new List<ICallTrace>();
            foreach (uint current in displayIds)
            {
                // The first call after a direct upload snapshots the current trace, and later
                // calls start again from that snapshot. Example: snapshot G[5]=300; adjusting with
                // {300→310} sends 310, and a second adjustment with {300→290} sends 290, not the
                // image of 310.
                if (!_adjusted.ContainsKey(current) || !_adjusted[current])
                {
                    _adjusted[current] = true;
                    _callTraceBeforeAdjustment[current] = (GetCallTrace(current).Clone() as CallTrace);
                }
                // Editing a clone keeps the snapshot intact for later adjustments.
                var clone = (_callTraceBeforeAdjustment[current].Clone() as CallTrace);
                ushort[] valsR = clone.GetValsR();
                ushort[] valsG = clone.GetValsG();
                ushort[] valsB = clone.GetValsB();
                DBG.Assert(valsR.GetLength(0) == valsG.GetLength(0) && valsG.GetLength(0) == valsB.GetLength(0));
                int length = valsR.GetLength(0);
                // Every entry value in all three channels must be a key in valsAdjustment.
                // Otherwise the dictionary indexer throws KeyNotFoundException and no display in
                // the list is uploaded.
                for (int i = 0; i < length; i++)
                {
                    valsR[i] = valsAdjustment[valsR[i]];
                    valsG[i] = valsAdjustment[valsG[i]];
                    valsB[i] = valsAdjustment[valsB[i]];
                }
                list.Add(clone);
            }
            // Going through the trace-list overload preserves _adjusted and the snapshot, so
            // repeated adjustments keep replacing each other.
            UploadGlobalIGCLUT_hw_ver_2p0p0(list);
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// A blank trace has three zero-filled arrays of LUTSIZE entries for FromString to
            /// fill, with dithering off and a strength of 0.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _valsR = new ushort[LUTSIZE];
                _valsG = new ushort[LUTSIZE];
                _valsB = new ushort[LUTSIZE];
            }

            /// <summary>
            /// Stores the array references as given; Clone makes independent copies.
            /// </summary>
            public CallTrace(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength, bool ditherEnable)
            {
                _displayId = displayId;
                _valsR = valsR;
                _valsG = valsG;
                _valsB = valsB;
                _ditherStrength = ditherStrength;
                _ditherEnable = ditherEnable;
            }

            private uint _displayId;

            private ushort[] _valsR;

            private ushort[] _valsG;

            private ushort[] _valsB;

            private uint _ditherStrength;

            private bool _ditherEnable;

            public override void UploadSelf(IApiDevice device)
            {
                var list = new List<uint>();
                list.Add(_displayId);
                // Replays this trace for its one display, including both dither fields.
                device.UploadGlobalIGCLUT_hw_ver_2p0p0(list, _valsR, _valsG, _valsB, _ditherStrength, _ditherEnable);
            }

            public override ICallTrace Clone()
            {
                // Copies the three arrays, so edits to the clone, as Adjust makes, do not reach
                // this trace.
                return new CallTrace(_displayId, _valsR.Clone() as ushort[], _valsG.Clone() as ushort[], _valsB.Clone() as ushort[], _ditherStrength, _ditherEnable);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool op_Equality(ICallTrace other)
            {
                // A null other is unequal. A non-null other of a different ICallTrace type makes
                // the cast throw.
                if (other == null)
                {
                    return false;
                }
                var callTrace = (CallTrace)other;
                if (_displayId != callTrace.GetDisplayId())
                {
                    return false;
                }
                ushort[] array = _valsR;
                ushort[] array2 = callTrace._valsR;
                // The channel lengths are checked pair by pair, and the element loop then runs up
                // to the red length.
                int num = array.Length;
                if (num != array2.Length)
                {
                    return false;
                }
                ushort[] array3 = _valsG;
                ushort[] array4 = callTrace._valsG;
                if (array3.Length != array4.Length)
                {
                    return false;
                }
                ushort[] array5 = _valsB;
                ushort[] array6 = callTrace._valsB;
                if (array5.Length != array6.Length)
                {
                    return false;
                }
                // The loop stops at the first entry that differs in red, green or blue.
                for (ushort num2 = 0; num2 < num; num2 += 1)
                {
                    int num3 = (int)num2;
                    if (array[num3] != array2[num3])
                    {
                        return false;
                    }
                    int num4 = (int)num2;
                    if (array3[num4] != array4[num4])
                    {
                        return false;
                    }
                    int num5 = (int)num2;
                    if (array5[num5] != array6[num5])
                    {
                        return false;
                    }
                }
                // After the tables match, both the strength and the enable flag must also match.
                if (_ditherStrength != callTrace._ditherStrength)
                {
                    return false;
                }
                return _ditherEnable == callTrace._ditherEnable;
            }

            /// <summary>
            /// Emits DISPLAY ID and the id, the three channels between BEGIN/END markers with one
            /// decimal per line, then DITHER STRENGTH and DITHER ENABLE headers, each followed by
            /// its value, in the layout FromString parses.
            /// </summary>
            public override string ToString()
            {
                string text = "";
                text = text + "DISPLAY ID" + "\n";
                text += $"{_displayId,0:D}\n";
                int i = 0;
                for (text = text + "RED BEGIN" + "\n"; i < _valsR.Length; i++)
                {
                    ushort num = _valsR[i];
                    text += $"{num,0:D}\n";
                }
                text = text + "RED END" + "\n";
                text = text + "GREEN BEGIN\n";
                ushort[] valsG = _valsG;
                i = 0;
                while (i < valsG.Length)
                {
                    ushort num2 = valsG[i];
                    text += $"{num2,0:D}\n";
                    i++;
                }
                text = text + "GREEN END" + "\n";
                text = text + "BLUE BEGIN\n";
                ushort[] valsB = _valsB;
                i = 0;
                while (i < valsB.Length)
                {
                    ushort num3 = valsB[i];
                    text += $"{num3,0:D}\n";
                    i++;
                }
                text = text + "BLUE END" + "\n";
                text = text + "DITHER STRENGTH" + "\n";
                text += $"{_ditherStrength,0:D}\n";
                text = text + "DITHER ENABLE" + "\n";
                return text + $"{_ditherEnable,0:S}\n";
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool FromString(string plain)
            {
                // The arrays must already be allocated, as the blank constructor does, because
                // parsing fills them in place.
                DBG.Assert(_valsR != null && _valsG != null && _valsB != null, "UploaderOfGlobalIGCLUT_hw_ver_2p0p0::CallTrace::FromString():\nThis CallTrace has not been initialized\n");
                char[] separator = { '\n' };
                // Section flags: a header sets its own flag and clears the rest, and END markers
                // clear all of them, so only value lines inside a section are stored.
                bool dISPLAY_ID = false;
                bool rED_BEGIN = false;
                bool gREEN_BEGIN = false;
                bool bLUE_BEGIN = false;
                bool dITHER_STRENGTH = false;
                bool dITHER_ENABLE = false;
                ushort num = 0;
                ushort num2 = 0;
                ushort num3 = 0;
                int num4 = 0;
                // Empty split entries are removed, so blank lines are ignored.
                while (num4 < plain.Split(separator, StringSplitOptions.RemoveEmptyEntries).Length)
                {
                    string text = plain.Split(separator, StringSplitOptions.RemoveEmptyEntries)[num4];
                    if (string.Compare(text, "DISPLAY ID") == 0)
                    {
                        dISPLAY_ID = true;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        // A DISPLAY ID header also restarts the red entry counter.
                        num = 0;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "RED BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = true;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        num = 0;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "RED END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "GREEN BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = true;
                        bLUE_BEGIN = false;
                        num2 = 0;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "GREEN END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "BLUE BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = true;
                        num3 = 0;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "BLUE END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "DITHER STRENGTH") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = true;
                        dITHER_ENABLE = false;
                    }
                    else if (string.Compare(text, "DITHER ENABLE") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                        dITHER_ENABLE = true;
                    }
                    else
                    {
                        // A 258th value in any colour section fails the parse, and values already
                        // written stay in the arrays.
                        if ((rED_BEGIN && num >= (ushort)257) ||
                            (gREEN_BEGIN && num2 >= (ushort)257) ||
                            (bLUE_BEGIN && num3 >= (ushort)257))
                        {
                            return false;
                        }
                        // Value lines are converted only inside a section branch, so a number
                        // outside every section is skipped without being parsed.
                        if (dISPLAY_ID)
                        {
                            // Display ids are read as ushort, so text above 65535 or non-numeric
                            // text throws.
                            _displayId = Convert.ToUInt16(text, 10);
                        }
                        else if (rED_BEGIN)
                        {
                            _valsR[num] = Convert.ToUInt16(text, 10);
                            num += 1;
                        }
                        else if (gREEN_BEGIN)
                        {
                            _valsG[num2] = Convert.ToUInt16(text, 10);
                            num2 += 1;
                        }
                        else if (bLUE_BEGIN)
                        {
                            _valsB[num3] = Convert.ToUInt16(text, 10);
                            num3 += 1;
                        }
                        else if (dITHER_STRENGTH)
                        {
                            // Dither strength is also read as a ushort.
                            _ditherStrength = Convert.ToUInt16(text, 10);
                        }
                        else if (dITHER_ENABLE)
                        {
                            // Convert.ToBoolean expects True or False text; anything else throws.
                            _ditherEnable = Convert.ToBoolean(text);
                        }
                    }
                    num4 += 1;
                }
                // Success requires exactly 257 entries in every channel; any shortfall returns
                // false, with the fields parsed so far left in place.
                return num == (ushort)257 && num2 == (ushort)257 && num3 == (ushort)257;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }

            /// <summary>
            /// The getters hand out the live arrays; Adjust edits its clone through them.
            /// </summary>
            public ushort[] GetValsR()
            {
                return _valsR;
            }

            public ushort[] GetValsG()
            {
                return _valsG;
            }

            public ushort[] GetValsB()
            {
                return _valsB;
            }
        }

        /// <summary>
        /// Per-display copy of the trace taken before the first adjustment; a direct upload sets it
        /// to null.
        /// </summary>
        public Dictionary<uint, CallTrace> _callTraceBeforeAdjustment = new Dictionary<uint, CallTrace>();

        /// <summary>
        /// True once a display has been adjusted since its last direct upload.
        /// </summary>
        public Dictionary<uint, bool> _adjusted = new Dictionary<uint, bool>();
    }
}
