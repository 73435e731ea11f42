/*
 * Records and replays per-display uploads of a global gamut map through the hw_ver_1p1p0 device
 * call, with a fine table of 4913 entries and a coarse table of 2197. A direct upload stores a
 * CallTrace per display id and then sends the tables; the list overload passes traces to Upload,
 * and each trace re-sends itself. The trace text layout is the same as UploaderOfGlobalGAMUTMAP's.
 * FromString here, however, sorts the parsed entries into a fine-only, fine-plus-coarse or
 * coarse-only result and trims the arrays to the counts found. The file check accepts a file that
 * fills the fine table alone or the coarse table alone.
 */
using System;
using System.Collections.Generic;
using LANROREX;
using QDCMTYPES;
using System.Runtime.InteropServices;

namespace LANROREX
{
    public partial class UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0 : BaseUploaderOfGlobalCapability, IUploaderOfGlobalGAMUTMAP
    {
        /// <summary>
        /// Fine entry count: FromString sends the first this many entries to the fine table.
        /// </summary>
        public const int LISTSIZE = 4913;
        /// <summary>
        /// Coarse entry count for this layout; a text holding exactly this many entries and nothing
        /// more is read as coarse-only.
        /// </summary>
        public const int LISTSIZE_COARSE = 2197;

        private partial class CallTrace : BaseCallTrace {
            public CallTrace(uint displayId)
            {
                _displayId = displayId;
                _entries = new GAMUTMAPEntry[LISTSIZE];
                _entries_coarse = new GAMUTMAPEntry[LISTSIZE_COARSE];
            }

            /// <summary>
            /// Keeps the caller's arrays without copying them, which is how UploadGlobalGAMUTMAP
            /// records the same arrays it sends.
            /// </summary>
            public CallTrace(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
            {
                _displayId = displayId;
                _entries = entries;
                _entries_coarse = entries_coarse;
            }

            uint _displayId;
            GAMUTMAPEntry[] _entries;
            GAMUTMAPEntry[] _entries_coarse;

            /// <summary>
            /// Re-sends this trace's tables for its single display through the hw_ver_1p1p0 device
            /// call.
            /// </summary>
            public override void UploadSelf(IApiDevice device)
            {
                var displayIds = new List<uint>(); displayIds.Add(_displayId);
                device.UploadGlobalGAMUTMAP_hw_ver_1p1p0(displayIds, _entries, _entries_coarse);
            }

            public override ICallTrace Clone() {
                // Gives the clone its own arrays, so a later FromString on either trace resizes or
                // refills only that trace's arrays.
                return new CallTrace(_displayId, _entries.Clone() as GAMUTMAPEntry[], _entries_coarse.Clone() as GAMUTMAPEntry[]);
            }

            /// <summary>
            /// A null or empty table adds no lines, so a coarse-only trace writes only its coarse
            /// entries between BEGIN and END.
            /// </summary>
            public override string ToString() {
                string ret = "";
                ret = ret + "DISPLAY ID\n";
                ret = ret + string.Format("{0,0:D}\n", _displayId);
                ret = ret + "GAMUT MAP ENTRIES BEGIN\n";
                if (_entries != null) {
                    foreach (var e in _entries) {
                        ret = ret + string.Format("{0,0:D}\n", e.@in.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.b);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.b);
                    }
                }
                if (_entries_coarse != null) {
                    foreach (var e in _entries_coarse) {
                        ret = ret + string.Format("{0,0:D}\n", e.@in.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@in.b);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.r);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.g);
                        ret = ret + string.Format("{0,0:D}\n", e.@out.b);
                    }
                }
                ret = ret + string.Format("GAMUT MAP ENTRIES END\n");

                return ret;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            public override bool FromString(string plain) {
                DBG.Assert(_entries != null, "UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0::CallTrace::FromString():\nThis CallTrace has not been initialized\n");
                // Blank lines are dropped; headers switch sections, and every other line must
                // parse as a base-10 ushort.
                string[] lines = plain.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

                bool isIdHeaderFound = false;
                bool isEntriesHeaderFound = false;
                ushort iEntry = 0;
                ushort iEntry_coarse = 0;
                // Index, 0 to 5, of the component being read for the current entry.
                ushort _compSequenceCountDown = 0;
                GAMUTMAPEntry candidateEntry = new GAMUTMAPEntry();

                foreach (var line in lines) {
                    if (line == "DISPLAY ID") {
                        isIdHeaderFound = true;
                        isEntriesHeaderFound = false;
                        continue;
                    }
                    if (line == "GAMUT MAP ENTRIES BEGIN") {
                        isIdHeaderFound = false;
                        isEntriesHeaderFound = true;
                        continue;
                    }
                    if (line == "GAMUT MAP ENTRIES END") {
                        isIdHeaderFound = false;
                        isEntriesHeaderFound = false;
                        continue;
                    }
                    
                    // Convert.ToUInt16 throws on text that is not a decimal number or that exceeds
                    // 65535.
                    var val = Convert.ToUInt16(line, 10);
                    
                    if (isIdHeaderFound) {
                        _displayId = val;
                        continue;
                    }
                    
                    if (isEntriesHeaderFound)
                    {
                        switch (_compSequenceCountDown) {
                            case 0:
                                candidateEntry.@in.r = val;
                                break;
                            case 1:
                                candidateEntry.@in.g = val;
                                break;
                            case 2:
                                candidateEntry.@in.b = val;
                                break;
                            case 3:
                                candidateEntry.@out.r = val;
                                break;
                            case 4:
                                candidateEntry.@out.g = val;
                                break;
                            case 5:
                                candidateEntry.@out.b = val;
                                // Setting 0xFFFF lets the increment wrap the counter to 0, which
                                // completes the entry and restarts at in.r for the next one.
                                _compSequenceCountDown = 0xFFFF;
                                break;
                        }
                        ++_compSequenceCountDown;


                        // An entry is stored only after all six of its components have arrived;
                        // leftover components at the end of the text are dropped.
                        if (!(_compSequenceCountDown == 0)) {
                            continue;
                        }
                        
                        // Entries fill the fine table first, and those past LISTSIZE go to the
                        // coarse table.
                        if (iEntry < UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE) {
                            _entries[iEntry++] = candidateEntry;
                        }
                        else {
                            _entries_coarse[iEntry_coarse++] = candidateEntry;
                        }
                        continue;
                    }
                    
                    // A value outside the id and entries sections fails the parse before any
                    // resizing happens.
                    return false;
                }

                // This case means exactly LISTSIZE_COARSE entries landed in the fine table. The
                // coarse table is empty here, because it only starts filling after LISTSIZE fine
                // entries. The text is therefore taken as coarse-only: those 2197 entries move to
                // the coarse array and the fine count drops to 0. The coarse array must hold at
                // least 2197 slots, which the blank constructor provides.
                if (iEntry == UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE_COARSE) {
                    Array.Copy(_entries, _entries_coarse, LISTSIZE_COARSE);
                    iEntry = 0;
                    iEntry_coarse = UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE_COARSE;
                }

                // The arrays shrink to the counts read, so ToString later writes only the parsed
                // entries. This happens before the checks below, so a rejected text still leaves
                // resized arrays. Example: 4913 fine and 125 coarse entries give arrays of 4913
                // and 125.
                Array.Resize(ref this._entries, (int)iEntry);
                Array.Resize(ref this._entries_coarse, (int)iEntry_coarse);

                // A full fine table is accepted with no coarse data, with the older layout's
                // 125 coarse entries, or with this layout's 2197 coarse entries.
                if (iEntry == UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE  &&  (iEntry_coarse == 0 || iEntry_coarse == UploaderOfGlobalGAMUTMAP.LISTSIZE_COARSE || iEntry_coarse == UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE_COARSE)) {
                    return true;
                }

                // This is the coarse-only case produced by the move above: 2197 entries, or 13182
                // numbers, give an empty fine table and a full coarse one.
                if (iEntry == 0  &&  iEntry_coarse == LISTSIZE_COARSE) {
                    return true;
                }

                // Any other count, such as 4000 fine entries, is rejected.
                return false;
            }

            public override uint GetDisplayId()
            {
                return _displayId;
            }
        };

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanUploadGlobalGAMUTMAPfrom(string file)
        {
            {
                var entries = new GAMUTMAPEntry[UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0.LISTSIZE];
                var entries_coarse = (GAMUTMAPEntry[])null;
                if (PopulateGAMUTMAPfrom(file, entries, entries_coarse)) return true;
            }
            {
                var entries = (GAMUTMAPEntry[])null;
                var entries_coarse = new GAMUTMAPEntry[LISTSIZE_COARSE];
                if (PopulateGAMUTMAPfrom(file, entries, entries_coarse)) return true;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool PopulateGAMUTMAPfrom(string file, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            return GammaMapFileUtils.GammaMapFileUtils.UpdateGMfromFile17x17x17WithCoarse(file, entries, entries_coarse, true);
        }

        public virtual void UploadGlobalGAMUTMAP(List<ICallTrace> callTraces)
        {
            Upload(callTraces);
        }

        /// <summary>
        /// Records one trace per display id sharing the caller's arrays, replacing earlier traces
        /// for those ids, then uploads once through the hw_ver_1p1p0 device call.
        /// </summary>
        public virtual void UploadGlobalGAMUTMAP(List<uint> displayIds, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            DBG.Assert(displayIds != null);

            foreach (var displayId in displayIds) {
                _callTraces[displayId] = new CallTrace(displayId, entries, entries_coarse);
            }

            _apiDevice.UploadGlobalGAMUTMAP_hw_ver_1p1p0(displayIds, entries, entries_coarse);
        }

        public virtual ICallTrace GetGlobalGAMUTMAPcallTrace(uint displayId)
        {
            return GetCallTrace(displayId);
        }

        public virtual Dictionary<uint, ICallTrace> GetGlobalGAMUTMAPcallTraces() {
            return GetCallTraces();
        }

        public virtual ICallTrace CreateGlobalGAMUTMAPblankCallTrace(uint displayId)
        {
            // Returns full-size arrays for FromString to fill and then trim.
            return new CallTrace(displayId);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool GetGlobalGAMUTMAP(uint displayId, GAMUTMAPEntry[] entries, GAMUTMAPEntry[] entries_coarse)
        {
            DBG.Assert(entries != null);
            DBG.Assert(entries_coarse != null);
            return _apiDevice.GetGlobalGAMUTMAP(displayId, entries, entries_coarse);
        }

        public UploaderOfGlobalGAMUTMAP_hw_ver_1p1p0(IApiDevice device)
            : base(device)
        {
        }
    }

}
