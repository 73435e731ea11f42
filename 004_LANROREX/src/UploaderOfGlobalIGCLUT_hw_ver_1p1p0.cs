/*
 * Records and uploads a per-display global IGC lookup table made of 256 red, green and blue
 * entries plus a dither strength. A direct upload stores one CallTrace per display in the shared
 * _callTraces map, clears that display's adjustment snapshot, and then sends the values to the
 * IApiDevice in one call. The file overload loads three tables and then takes the same path.
 * Adjust snapshots a display's current trace the first time it runs, remaps a copy of that
 * snapshot through a value map, and replays the copies through the shared Upload. CallTrace writes
 * itself to and reads itself from a line-based text form, and compares itself field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class UploaderOfGlobalIGCLUT_hw_ver_1p1p0 : BaseUploaderOfGlobalCapability, IUploaderOfGlobalIGCLUT_hw_ver_1p1p0
    {
        /// <summary>
        /// Entries per colour channel; blank CallTraces allocate their three arrays with this size.
        /// </summary>
        public static int LUTSIZE = 256;

        public UploaderOfGlobalIGCLUT_hw_ver_1p1p0(IApiDevice device) : base(device)
        {
        }

        /// <summary>
        /// Replays already built traces through the shared Upload, so unlike the array overload it
        /// leaves the adjustment snapshot and flag untouched.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_1p1p0(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Every display in the list gets its own CallTrace, but all of them share the caller's
        /// three arrays, because the constructor stores references rather than copies.
        /// </summary>
        public virtual void UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength)
        {
            foreach (uint current in displayIds)
            {
                _callTraces[current] = new CallTrace(current, valsR, valsG, valsB, ditherStrength);
                // Clearing the snapshot and flag makes a later Adjust start from this new table
                // instead of the table recorded before it.
                _callTraceBeforeAdjustment[current] = null;
                _adjusted[current] = false;
            }
            // The device receives the whole display list in one call, after the traces are
            // recorded.
            _apiDevice.UploadGlobalIGCLUT_hw_ver_1p1p0(displayIds, valsR, valsG, valsB, ditherStrength);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool UploadGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, string fileR, string fileG, string fileB)
        {
            // Each channel buffer holds 256 entries, the same as LUTSIZE's initial value.
            var valsR = new ushort[256];
            var valsG = new ushort[256];
            var valsB = new ushort[256];
            // A missing file fires the debug assertion that lists all three paths, and the method
            // returns false before anything is read or uploaded.
            if (!File.Exists(fileR) || !File.Exists(fileG) || !File.Exists(fileB))
            {
                string text = "\n\n";
                DBG.Assert(false, "One of the following is missing:\n\n" + fileR + text + fileG + text + fileB + "\n\n\n\n");
                return false;
            }
            // The || chain stops at the first channel that fails to load, so later files are not
            // read and nothing is uploaded.
            if (!Utils.GCLUTFile2Array(valsR, fileR, 255) || !Utils.GCLUTFile2Array(valsG, fileG, 255) || !Utils.GCLUTFile2Array(valsB, fileB, 255))
            {
                return false;
            }
            // This assertion fires on every successful load, and the upload that follows always
            // passes dither strength 0.
            DBG.Assert(false, "Can Dither Strength be assumed to be 0?");
            UploadGlobalIGCLUT_hw_ver_1p1p0(displayIds, valsR, valsG, valsB, 0u);
            return true;
        }

        public virtual ICallTrace GetGlobalIGCLUT_hw_ver_1p1p0_callTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalIGCLUT_hw_ver_1p1p0_callTraces()
        {
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalIGCLUT_hw_ver_1p1p0_blankCallTrace(uint displayId)
        {
            return new CallTrace(displayId);
        }

        /// <summary>
        /// Remaps each listed display's table through valsAdjustment, which maps an entry value to
        /// its replacement value.
        /// </summary>
        public virtual void AdjustGlobalIGCLUT_hw_ver_1p1p0(List<uint> displayIds, Dictionary<ushort, ushort> valsAdjustment)
        {
            var list = new List<ICallTrace>();
            foreach (uint current in displayIds)
            {
                // The first adjustment after a direct upload snapshots the current trace, and
                // later adjustments reuse that snapshot, so adjustments replace each other instead
                // of compounding. Example: the snapshot has R[0]=100; adjusting with {100→120}
                // sends 120, and adjusting again with {100→130} sends 130 rather than looking up
                // 120.
                if (!_adjusted.ContainsKey(current) || !_adjusted[current])
                {
                    _adjusted[current] = true;
                    _callTraceBeforeAdjustment[current] = (GetCallTrace(current).Clone() as CallTrace);
                }
                // Working on a clone leaves the snapshot unchanged for the next adjustment.
                var clone = (_callTraceBeforeAdjustment[current].Clone() as CallTrace);
                ushort[] valsR = clone.GetValsR();
                ushort[] valsG = clone.GetValsG();
                ushort[] valsB = clone.GetValsB();
                DBG.Assert(valsR.GetLength(0) == valsG.GetLength(0) && valsG.GetLength(0) == valsB.GetLength(0));
                int length = valsR.GetLength(0);
                // Every entry value of every channel must be a key in valsAdjustment. A missing
                // key makes the dictionary indexer throw KeyNotFoundException partway through, and
                // then nothing is uploaded.
                for (int i = 0; i < length; i++)
                {
                    valsR[i] = valsAdjustment[valsR[i]];
                    valsG[i] = valsAdjustment[valsG[i]];
                    valsB[i] = valsAdjustment[valsB[i]];
                }
                list.Add(clone);
            }
            // Uploading through the trace-list overload keeps _adjusted and the snapshot as they
            // are, which the next Adjust relies on.
            UploadGlobalIGCLUT_hw_ver_1p1p0(list);
        }

        public partial class CallTrace : BaseCallTrace
        {
            /// <summary>
            /// A blank trace holds three zero-filled arrays of LUTSIZE entries, so FromString has
            /// arrays to write into; the display id and dither strength start at 0.
            /// </summary>
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _valsR = new ushort[LUTSIZE];
                _valsG = new ushort[LUTSIZE];
                _valsB = new ushort[LUTSIZE];
            }

            /// <summary>
            /// Stores the given arrays by reference; use Clone to get an independent copy.
            /// </summary>
            public CallTrace(uint displayId, ushort[] valsR, ushort[] valsG, ushort[] valsB, uint ditherStrength)
            {
                _displayId = displayId;
                _valsR = valsR;
                _valsG = valsG;
                _valsB = valsB;
                _ditherStrength = ditherStrength;
            }

            private uint _displayId;

            private ushort[] _valsR;

            private ushort[] _valsG;

            private ushort[] _valsB;

            private uint _ditherStrength;

            /// <summary>
            /// Replays this trace for its single display, with the stored tables and dither
            /// strength.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                var list = new List<uint>();
                list.Add(_displayId);
                device.UploadGlobalIGCLUT_hw_ver_1p1p0(list, _valsR, _valsG, _valsB, _ditherStrength);
            }

            public override ICallTrace Clone()
            {
                // Copies all three value arrays, so changing the clone's entries leaves this trace
                // unchanged.
                return new CallTrace(_displayId, _valsR.Clone() as ushort[], _valsG.Clone() as ushort[], _valsB.Clone() as ushort[], _ditherStrength);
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
                // The three channel lengths must match pair by pair before any entries are
                // compared, and the element loop below is bounded by the red length.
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
                // A ushort counter covers the 256-entry tables. The comparison stops at the first
                // differing entry in any channel.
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
                // Tables with identical entries still compare unequal if their dither strengths
                // differ.
                return _ditherStrength == callTrace._ditherStrength;
            }

            /// <summary>
            /// Writes a DISPLAY ID header and the id, then RED, GREEN and BLUE BEGIN/END markers
            /// around one decimal entry per line, then a DITHER STRENGTH header and its value, each
            /// line ending in a newline. FromString reads this form back.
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
                return text + $"{_ditherStrength,0:D}\n";
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool FromString(string plain)
            {
                // The arrays must already exist, as they do after the blank constructor, because
                // parsing writes into them in place.
                DBG.Assert(
                    _valsR != null && _valsG != null && _valsB != null,
                    "UploaderOfGlobalIGCLUT_hw_ver_1p1p0::CallTrace::FromString():\nThis CallTrace has not been initialized\n");
                char[] separator = { '\n' };
                // These flags track which section the current line belongs to. A header sets its
                // own flag and clears the others, and an END marker clears all of them.
                bool dISPLAY_ID = false;
                bool rED_BEGIN = false;
                bool gREEN_BEGIN = false;
                bool bLUE_BEGIN = false;
                bool dITHER_STRENGTH = false;
                ushort num = 0;
                ushort num2 = 0;
                ushort num3 = 0;
                int num4 = 0;
                // The split drops empty entries, so blank lines anywhere in the text are ignored.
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
                    }
                    else if (string.Compare(text, "RED BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = true;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        num = 0;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "RED END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "GREEN BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = true;
                        bLUE_BEGIN = false;
                        num2 = 0;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "GREEN END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "BLUE BEGIN") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = true;
                        num3 = 0;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "BLUE END") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = false;
                    }
                    else if (string.Compare(text, "DITHER STRENGTH") == 0)
                    {
                        dISPLAY_ID = false;
                        rED_BEGIN = false;
                        gREEN_BEGIN = false;
                        bLUE_BEGIN = false;
                        dITHER_STRENGTH = true;
                    }
                    else
                    {
                        // Every non-header line is parsed as a base-10 ushort before its section
                        // is checked. A non-numeric or out-of-range line therefore throws even
                        // when it sits outside any section.
                        var num5 = Convert.ToUInt16(text, 10);
                        // A 257th value in a colour section fails the whole parse, and the entries
                        // already written stay in the arrays.
                        if ((rED_BEGIN && num >= (ushort)256) ||
                            (gREEN_BEGIN && num2 >= (ushort)256) ||
                            (bLUE_BEGIN && num3 >= (ushort)256))
                        {
                            return false;
                        }
                        if (dISPLAY_ID)
                        {
                            // Display ids read from text are limited to the ushort range.
                            _displayId = num5;
                        }
                        else if (rED_BEGIN)
                        {
                            _valsR[num] = num5;
                            num += 1;
                        }
                        else if (gREEN_BEGIN)
                        {
                            _valsG[num2] = num5;
                            num2 += 1;
                        }
                        else if (bLUE_BEGIN)
                        {
                            _valsB[num3] = num5;
                            num3 += 1;
                        }
                        else if (dITHER_STRENGTH)
                        {
                            _ditherStrength = num5;
                        }
                    }
                    num4 += 1;
                }
                // Success needs exactly 256 entries in each channel. For example, 256 red, 256
                // green and 255 blue entries return false, even though the other fields were
                // already set.
                if (num == (ushort)256 && num2 == (ushort)256 && num3 == (ushort)256)
                {
                    return true;
                }
                return false;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }

            /// <summary>
            /// The getters return the live arrays, so writes through them change this trace; Adjust
            /// relies on this to edit its clone.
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
        /// Per-display copy of the trace as it stood before the first adjustment; a direct upload
        /// sets it to null.
        /// </summary>
        public Dictionary<uint, CallTrace> _callTraceBeforeAdjustment = new Dictionary<uint, CallTrace>();

        /// <summary>
        /// True once a display has been adjusted since its last direct upload.
        /// </summary>
        public Dictionary<uint, bool> _adjusted = new Dictionary<uint, bool>();
    }
}
